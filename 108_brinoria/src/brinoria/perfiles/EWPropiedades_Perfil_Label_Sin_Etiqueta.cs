/*
 * Property set for a label without a caption. It overrides the title and the input-order flag with
 * its own fields, hides both from the property grid, and the flag starts as No.
 */
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.perfiles
{
	public class EWPropiedades_Perfil_Label_Sin_Etiqueta	: EWPropiedades_Perfil_Label
	{
		private string _cTitulo;
		private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;

		[Category("Etiqueta")]
        [DisplayName("Título")]
        [Description("Título de la etiqueta.")]
        [Browsable(false)]
        public override string _Titulo 
		{
			get {return( _cTitulo );}
			set { _cTitulo = value;}
		}

		[Category("Introducción")]
		[DisplayName("Introducción")]
		[Description("Tener en cuenta en el orden de introducción.")]
        [Browsable(false)]
        public override _Tipos_Si_No _Tabulacion
		{
			get { return _cTabulacion; }
			set { _cTabulacion = value; }
		}
	}
}
