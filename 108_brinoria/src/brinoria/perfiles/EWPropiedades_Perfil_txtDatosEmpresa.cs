/*
 * Property set for the company-data block. It adds an image toggle, one font per address line and
 * two label colours. Inherited properties that do not apply (font, text colour, title, input
 * order, alignments) stay in effect but are hidden from the grid with Browsable(false).
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.perfiles
{
	public class EWPropiedades_Perfil_txtDatosEmpresa	: EWPropiedades_Perfil_ImagenBase
	{
		/// <summary>
		/// Each font's DefaultValue attribute converts this text into a Font. It has to describe
		/// the same Arial 9.5 font that the fields are created with, or the grid treats the initial
		/// values as changed.
		/// </summary>
		private const string lcFont = "Arial, 9.5pt";

		/// <summary>
		/// Starts as true, matching its DefaultValue(true), so the grid treats the initial state as
		/// the default.
		/// </summary>
		private bool _oVerImagen = true;
		[Category("Imagen")]
		[DefaultValue(true)]
		[DisplayName("Ver imagen")]
		[Description("Permite mostrar u ocultar la imagen de la empresa.")]
        [Browsable(true)]
        public bool _VerImagen
		{
			get{ return _oVerImagen; }
			set{ _oVerImagen = value; }
		}
		/// <summary>
		/// Each font field gets its own Font instance, so the address lines keep separate font
		/// objects.
		/// </summary>
		private Font _oFuenteNombre = new Font("Arial",9.5f);
		[Bindable(false)]
		[Category("Fuente")]
		[DefaultValue(typeof(Font),lcFont)]
		[Description("Fuente para el nombre.")]
		[Localizable(false)]
		[DisplayName("Fuente Nombre")]
        public Font _FuenteNombre
		{
			get{ return _oFuenteNombre; }
			set{ _oFuenteNombre = value; }
		}
		
		private Font _oFuenteNombre2 = new Font("Arial",9.5f);
		[Bindable(false)]
		[Category("Fuente")]
		[DefaultValue(typeof(Font),lcFont)]
		[Description("Fuente para el segundo nombre.")]
		[Localizable(false)]
		[DisplayName("Fuente Nombre 2")]
        public Font _FuenteNombre2
		{
			get{ return _oFuenteNombre2; }
			set{ _oFuenteNombre2 = value; }
		}
		
		private Font _oFuenteDireccion = new Font("Arial",9.5f);
		[Bindable(false)]
		[Category("Fuente")]
		[DefaultValue(typeof(Font),lcFont)]
		[Description("Fuente para la dirección.")]
		[Localizable(false)]
		[DisplayName("Fuente Dirección")]
        public Font _FuenteDireccion
		{
			get{ return _oFuenteDireccion; }
			set{ _oFuenteDireccion = value; }
		}
		
		private Font _oFuenteCodigoPostal = new Font("Arial",9.5f);
		[Bindable(false)]
		[Category("Fuente")]
		[DefaultValue(typeof(Font),lcFont)]
		[Description("Fuente para el código postal.")]
		[Localizable(false)]
		[DisplayName("Código Postal")]
        public Font _FuenteCodigoPostal
		{
			get{ return _oFuenteCodigoPostal; }
			set{ _oFuenteCodigoPostal = value; }
		}
		
		private Font _oFuentePoblacion = new Font("Arial",9.5f);
		[Bindable(false)]
		[Category("Fuente")]
		[DefaultValue(typeof(Font),lcFont)]
		[Description("Fuente para la población.")]
		[Localizable(false)]
		[DisplayName("Fuente Población")]
        public Font _FuentePoblacion
		{
			get{ return _oFuentePoblacion; }
			set{ _oFuentePoblacion = value; }
		}
		
		private Font _oFuenteProvincia = new Font("Arial",9.5f);
		[Bindable(false)]
		[Category("Fuente")]
		[DefaultValue(typeof(Font),lcFont)]
		[Description("Fuente para la provincia.")]
		[Localizable(false)]
		[DisplayName("Fuente Provincia")]
        public Font _FuenteProvincia
		{
			get{ return _oFuenteProvincia; }
			set{ _oFuenteProvincia = value; }
		}
		
		private Font _oFuenteTelefono = new Font("Arial",9.5f);
		[Bindable(false)]
		[Category("Fuente")]
		[DefaultValue(typeof(Font),lcFont)]
		[Description("Fuente para el teléfono.")]
		[Localizable(false)]
		[DisplayName("Fuente Teléfono")]
        public Font _FuenteTelefono
		{
			get{ return _oFuenteTelefono; }
			set{ _oFuenteTelefono = value; }
		}
		
		/// <summary>
		/// The label colour starts as SystemColors.WindowText, which matches its DefaultValue text
		/// "WindowText".
		/// </summary>
		private Color _oColorFuenteEtiquetas = System.Drawing.SystemColors.WindowText;
		[Bindable(false)]
		[Category("Color")]
		[DefaultValue(typeof(Color),"WindowText")]
		[Description("Color de la fuente para todas las etiquetas excepto la del título.")]
		[Localizable(false)]
		[DisplayName("Color fuente")]
        public Color _ColorFuenteEtiquetas
		{
			get{ return _oColorFuenteEtiquetas; }
			set{ _oColorFuenteEtiquetas = value; }
		}

		private Color _oColorFuenteTitulo = System.Drawing.SystemColors.WindowText;
		[Bindable(false)]
		[Category("Color")]
		[DefaultValue(typeof(Color),"White")]
		[Description("Color de la fuente para el título.")]
		[Localizable(false)]
		[DisplayName("Color fuente título")]
        public Color _ColorFuenteTitulo
		{
			get{ return _oColorFuenteTitulo; }
			set{ _oColorFuenteTitulo = value; }
		}
		
		[Category("Fuente")]
		[DisplayName("Fuente")]
		[Description("Permite cambiar la fuente, el tamaño y el estilo de la letra a utilizar.")]
        [Browsable(false)]
        public override Font _Fuente
		{
			get{ return base._Fuente; }
			set{ base._Fuente = value; }
		}
		
		[Category("Color")]
		[DisplayName("Color de la letra")]
		[Description("Permite definir el color a utilizar en el texto del campo.")]
        [Browsable(false)]
        public override Color _ForeColor
		{
			get { return base._ForeColor;}
			set { base._ForeColor = value; }
		}

		[Category("Etiqueta")]
		[DisplayName("Título")]
		[Description("Título de la etiqueta.")]
		[Browsable(false)]		
		public override string _Titulo
		{
			get { return( base._Titulo);}
			set { base._Titulo = value; }
		}
		
		[Category("Introducción")]
		[DisplayName("Introducción")]
		[Description("Tener en cuenta en el orden de introducción.")]
        [Browsable(false)]
        public override _Tipos_Si_No _Tabulacion
		{
			get { return base._Tabulacion; }
			set { base._Tabulacion = value; }
		}

		[Category("Imagen")]
		[DisplayName("Alineación de la imagen")]
		[Description("Alineación de la imagen.")]
        [Browsable(false)]
        public override _Tipos_Alineaciones _Alineacion
		{
			get{ return base._Alineacion; }
			set { base._Alineacion = value; }
		}

		[Category("Imagen")]
		[DisplayName("Alineación del texto")]
		[Description("Alineación del texto.")]
        [Browsable(false)]
        public override _Tipos_Alineaciones _Alineacion_Texto
		{
			get{ return base._Alineacion_Texto; }
			set { base._Alineacion_Texto = value; }
		}

	}
}
