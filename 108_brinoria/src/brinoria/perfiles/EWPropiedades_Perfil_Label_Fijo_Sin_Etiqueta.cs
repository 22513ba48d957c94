/*
 * Property set for a fixed label without a caption. It overrides the title and the border style
 * with plain fields of its own and hides both from the property grid with Browsable(false).
 */
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.perfiles
{
	public class EWPropiedades_Perfil_Label_Fijo_Sin_Etiqueta	: EWPropiedades_Perfil_Label
	{
		private string _cTitulo;
		private _Tipos_BorderStyle _tipo_Borde_Label;

		[Category("Etiqueta")]
		[DisplayName("Título")]
		[Description("Título de la etiqueta.")]
        [Browsable(false)]
        public override string _Titulo 
		{
			get {return( _cTitulo );}
			set { _cTitulo = value;}
		}
		
		[Category("Estilos")]
        [DisplayName("Estilo de borde")]
        [Description("Permite seleccionar el estilo del borde.")]
        [Browsable(false)]
        public override _Tipos_BorderStyle _Borde
		{
			get{ return _tipo_Borde_Label; }
			set { _tipo_Borde_Label = value; }
		}
	}
}
