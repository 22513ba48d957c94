/*
 * Property set for the document-profit field. It hides the title and offers separate text and
 * background colours for positive and negative profit.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.formul;

namespace brinoria.perfiles
{
	public class EWPropiedades_Perfil_ctDocBeneficio : EWPropiedades_Perfil_ewSelloEnUso
	{
		private string _cTitulo;
		private Color _colForeColor;
		private Color _colBackColor;
        private Color _colForeColorNegativo;
        private Color _colBackColorNegativo;

		[Category("Etiqueta")]
        [DisplayName("Título")]
        [Description("Título de la etiqueta.")]
        [Browsable(false)]
        public override string _Titulo 
		{
			get {return( _cTitulo );}
			set { _cTitulo = value;}
		}

		[Category("Color beneficio positivo")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo si el beneficio del documento es positivo.")]
        [Browsable(true)]
        public override Color _ForeColor
		{
			get { return _colForeColor; }
			set { _colForeColor = value; }
		}

		[Category("Color beneficio positivo")]
		[DisplayName("Color del fondo")]
		[Description("Permite definir el color a utilizar como fondo del campo si el beneficio del documento es positivo.")]
        [Browsable(true)]
        public override Color _BackColor
		{
			get{ return _colBackColor; }
			set { _colBackColor = value; }
		}

        [Category("Color beneficio negativo")]
        [DisplayName("Color de la letra")]
        [Description("Permite definir el color a utilizar en el texto del campo si el beneficio del documento es negativo.")]
        [Browsable(true)]
        public virtual Color _ForeColorNegativo
        {
            get { return _colForeColorNegativo; }
            set { _colForeColorNegativo = value; }
        }

        [Category("Color beneficio negativo")]
        [DisplayName("Color del fondo")]
        [Description("Permite definir el color a utilizar como fondo del campo si el beneficio del documento es negativo.")]
        [Browsable(true)]
        public virtual Color _BackColorNegativo
        {
            get { return _colBackColorNegativo; }
            set { _colBackColorNegativo = value; }
        }
	}
}
