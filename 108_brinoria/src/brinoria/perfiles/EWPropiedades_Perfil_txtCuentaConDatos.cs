/*
 * Holds the design-time properties of a text control that shows an account together with its data.
 * These cover a default value, title height and spacing, and colours and fonts for labels, title,
 * texts and an offer label. There is also a border style and one _Tipos_Si_No visibility flag per
 * shown field. Most members just store what they are given, and their grid defaults match the
 * field initializers. Three parts do more: the constructor replaces the initial fonts, _Defecto
 * normalizes its text and derives _Codigo_Defecto from it, and _AltoTitulo refuses heights below 1
 * except while _Cargando is set.
 */
using System;
using System.Drawing;

using brinoria.functions;

namespace brinoria.perfiles 
{
	#region Documentación
	// Descripción..: Clase EWPropiedades_Perfil_txtCuentaConDatos
	#endregion Documentación
	[Serializable]
	public class EWPropiedades_Perfil_txtCuentaConDatos : EWPropiedades_Perfil_Ampliado
	{
		/// <summary>
		/// Used only as the DefaultValue of the three font properties, where the grid's font
		/// converter parses it. It is never used to build the font fields.
		/// </summary>
		private	const	string	lcFont			= "Segoe UI, 9.5pt"					;

		/// <summary>
		/// Holds the default text as stored by _Defecto; it starts null, not empty.
		/// </summary>
		private string	_cLista_Defecto		;

		/// <summary>
		/// These starting values match the DefaultValue attributes of their properties, so a new
		/// instance appears unmodified in the grid. The three fonts are the exception, since the
		/// constructor replaces them.
		/// </summary>
		private	int				_nAltoTitulo				= 16								;
		private	int				_nSeparacion				= 7									;
		private	Color			_oColorFondoOferta			= Color.Red							;
		private	Color			_oColorFuenteOferta			= Color.White						;
		private	Color			_oBackColor					= SystemColors.Control				;
		private	Font			_oFuenteEtiquetas			= new Font( "Arial", 9.5F )			;
		private	Font			_oFuenteTitulo				= new Font( "Arial", 9.5F )			;
		private	Font			_oFuenteTextos				= new Font( "Arial", 9.5F )			;
		private	Color			_oColorFuenteEtiquetas		= SystemColors.WindowText			;
		private	Color			_oColorFuenteTitulo			= Color.White						;
		private	Color			_oColorFondoTitulo			= Color.Gray						;

		/// <summary>
		/// _eBorderStyle has no declared default. The seven visibility flags start at the enum's
		/// zero value, whatever their Si default says.
		/// </summary>
		private	_Tipos_BorderStyle		_eBorderStyle						;
		private	_Tipos_Si_No			_cVisible_CIF				;
		private	_Tipos_Si_No			_cVisible_Direccion			;
		private	_Tipos_Si_No			_cVisible_CPostal			;
		private	_Tipos_Si_No			_cVisible_Poblacion			;
		private	_Tipos_Si_No			_cVisible_Provincia			;
		private	_Tipos_Si_No			_cVisible_Telefono			;
		private	_Tipos_Si_No			_cVisible_Email				;

		/// <summary>
		/// Replaces the three Arial fonts from the field initializers with fonts returned by
		/// _GetFont, so those Arial values never outlive construction.
		/// </summary>
		public EWPropiedades_Perfil_txtCuentaConDatos(	)
		{
			_oFuenteTextos			= _GetFont() ;
			_oFuenteEtiquetas		= _GetFont() ;
			_oFuenteTitulo			= _GetFont() ;
		}

		[System.ComponentModel.Category( "Valor por defecto" )]
		[System.ComponentModel.DisplayName		( "Valor por defecto"													  )]
		[System.ComponentModel.TypeConverterAttribute( typeof(EWPropiedades_Perfil_Ampliado.cmbDefecto_Perfiles)				  )]
		[System.ComponentModel.Description		( "El valor que tendrá por defecto el elemento."						  )]
		[System.ComponentModel.Browsable( true )]
		public override string _Defecto
		{
			// Returns the text as the setter stored it, which may differ from what was typed.
			get
			{
				return _cLista_Defecto ;
			}
			set
			{
				// Outside loading, the new text goes through Valores_Prefijados together with the
				// previous value, and its result is stored. While loading, the text is stored as
				// read.
				if ( !_Cargando )
				{
					_cLista_Defecto		= Valores_Prefijados( value, _cLista_Defecto ) ;
				}
				else
				{
					_cLista_Defecto		= value ;
				}

				// Runs in both branches, so _Codigo_Defecto is recomputed from the stored text on
				// every set. It is taken from Devolver_Nombre_Valor_Defecto using the "Nombre" and
				// "Codigo" keys.
				_Codigo_Defecto		= Devolver_Nombre_Valor_Defecto( "Nombre", "Codigo", _cLista_Defecto ) ;
			}
		}

		/// <summary>
		/// Bindable(false) and Localizable(false) on the appearance properties keep them out of
		/// data binding and localized resource files.
		/// </summary>
		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(int), "16" )]
		[System.ComponentModel.Description( "Alto del título." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Alto título" )]
		public int _AltoTitulo
		{
			get
			{
				return _nAltoTitulo ;
			}
			set
			{
				// Zero or negative heights are refused outside loading: the warning is shown and
				// the old height is kept. For example, setting 0 on a fresh instance leaves 16.
				// While loading, any value, 0 included, is stored.
				if ( !_Cargando && ( value <= 0 ) )
				{
					FUNCTIONS._MessageBox( "El alto del título debe de ser igual o superior a 1.", "Gestión de perfiles", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation ) ;
					value				= _nAltoTitulo ;
				}

				// Stores either the accepted value or, after a refusal, the unchanged old height.
				_nAltoTitulo		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(int), "7" )]
		[System.ComponentModel.Description( "Separación vertical entre los controles de texto." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Separación vertical" )]
		public int _Separacion
		{
			get
			{
				return _nSeparacion ;
			}
			set
			{
				// Any integer is stored here, negative included, without the check that
				// _AltoTitulo applies.
				_nSeparacion		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Color), "Red" )]
		[System.ComponentModel.Description( "Color de fondo para la etiqueta 'Cliente con oferta'." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Color fondo oferta" )]
		[System.ComponentModel.Browsable( true )]
		public Color _ColorFondoOferta
		{
			get
			{
				return _oColorFondoOferta ;
			}
			set
			{
				_oColorFondoOferta		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Color), "White" )]
		[System.ComponentModel.Description( "Color de la fuente para la etiqueta 'Cliente con oferta'." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Color fuente oferta" )]
		[System.ComponentModel.Browsable( true )]
		public Color _ColorFuenteOferta
		{
			get
			{
				return _oColorFuenteOferta ;
			}
			set
			{
				_oColorFuenteOferta		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Color), "Control" )]
		[System.ComponentModel.Description( "Color del fondo del control." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Color Fondo" )]
		[System.ComponentModel.Browsable( true )]
		public Color _BackColor
		{
			get
			{
				return _oBackColor ;
			}
			set
			{
				_oBackColor		= value ;
			}
		}

		/// <summary>
		/// The declared default comes from lcFont, while the actual starting font comes from
		/// _GetFont. The grid marks the property as changed whenever the two differ.
		/// </summary>
		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Font), lcFont )]
		[System.ComponentModel.Description( "Fuente para etiquetas." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Fuente etiquetas" )]
		[System.ComponentModel.Browsable( true )]
		public Font _FuenteEtiquetas
		{
			get
			{
				return _oFuenteEtiquetas ;
			}
			set
			{
				_oFuenteEtiquetas		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Font), lcFont )]
		[System.ComponentModel.Description( "Fuente para el título." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Fuente título" )]
		[System.ComponentModel.Browsable( true )]
		public Font _FuenteTitulo
		{
			get
			{
				return _oFuenteTitulo ;
			}
			set
			{
				_oFuenteTitulo		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Font), lcFont )]
		[System.ComponentModel.Description( "Fuente para textos." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Fuente textos" )]
		[System.ComponentModel.Browsable( true )]
		public Font _FuenteTextos
		{
			get
			{
				return _oFuenteTextos ;
			}
			set
			{
				_oFuenteTextos		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Color), "WindowText" )]
		[System.ComponentModel.Description( "Color de la fuente para etiquetas." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Color fuente etiquetas" )]
		[System.ComponentModel.Browsable( true )]
		public Color _ColorFuenteEtiquetas
		{
			get
			{
				return _oColorFuenteEtiquetas ;
			}
			set
			{
				_oColorFuenteEtiquetas		= value ;
			}
		}

		/// <summary>
		/// There is no Browsable attribute here, and Browsable defaults to true, so the grid shows
		/// this colour like the explicitly browsable ones.
		/// </summary>
		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Color), "White" )]
		[System.ComponentModel.Description( "Color de la fuente del título." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Color fuente título" )]
		public Color _ColorFuenteTitulo
		{
			get
			{
				return _oColorFuenteTitulo ;
			}
			set
			{
				_oColorFuenteTitulo		= value ;
			}
		}

		[System.ComponentModel.Bindable( false )]
		[System.ComponentModel.Category( "Varios_Apariencia" )]
		[System.ComponentModel.DefaultValue( typeof(Color), "Gray" )]
		[System.ComponentModel.Description( "Color del fondo del título." )]
		[System.ComponentModel.Localizable ( false )]
		[System.ComponentModel.DisplayName( "Color fondo título" )]
		public Color _ColorFondoTitulo
		{
			get
			{
				return _oColorFondoTitulo ;
			}
			set
			{
				_oColorFondoTitulo		= value ;
			}
		}

		/// <summary>
		/// Unlike most properties in this class, it declares no DefaultValue; the field starts at
		/// the enum's zero value.
		/// </summary>
		[System.ComponentModel.Category( "Estilos" )]
		[System.ComponentModel.Browsable( true )]
		[System.ComponentModel.DisplayName( "Estilo del borde" )]
		[System.ComponentModel.Description( "Estilo del borde del control." )]
		public _Tipos_BorderStyle _Borde
		{
			get
			{
				return _eBorderStyle ;
			}
			set
			{
				_eBorderStyle = value ;
			}
		}

		/// <summary>
		/// Each visibility flag only stores its value, with no checks. The Si default is declared
		/// for the grid but is not assigned to the fields.
		/// </summary>
		[System.ComponentModel.Category( "Visibilidad"		)]
		[System.ComponentModel.DisplayName( "CIF" )]
		[System.ComponentModel.Description( "Visibilidad del campo CIF" )]
		[System.ComponentModel.DefaultValue( typeof(_Tipos_Si_No), "Si" )]
		public _Tipos_Si_No			_Visible_CIF {
			get {
				return _cVisible_CIF		;
			}
			set {
				_cVisible_CIF		= value ;
			}
		}

		[System.ComponentModel.Category( "Visibilidad"		)]
		[System.ComponentModel.DisplayName( "Dirección" )]
		[System.ComponentModel.Description( "Visibilidad del campo Dirección" )]
		[System.ComponentModel.DefaultValue( typeof(_Tipos_Si_No), "Si" )]
		public _Tipos_Si_No			_Visible_Direccion {
			get {
				return _cVisible_Direccion		;
			}
			set {
				_cVisible_Direccion		= value ;
			}
		}

		[System.ComponentModel.Category( "Visibilidad"		)]
		[System.ComponentModel.DisplayName( "Código Postal" )]
		[System.ComponentModel.Description( "Visibilidad del campo Código Postal" )]
		[System.ComponentModel.DefaultValue( typeof(_Tipos_Si_No), "Si" )]
		public _Tipos_Si_No			_Visible_CPostal {
			get {
				return _cVisible_CPostal		;
			}
			set {
				_cVisible_CPostal		= value ;
			}
		}

		[System.ComponentModel.Category( "Visibilidad"		)]
		[System.ComponentModel.DisplayName( "Población" )]
		[System.ComponentModel.Description( "Visibilidad del campo Población" )]
		[System.ComponentModel.DefaultValue( typeof(_Tipos_Si_No), "Si" )]
		public _Tipos_Si_No			_Visible_Poblacion {
			get {
				return _cVisible_Poblacion		;
			}
			set {
				_cVisible_Poblacion		= value ;
			}
		}

		[System.ComponentModel.Category( "Visibilidad"		)]
		[System.ComponentModel.DisplayName( "Provincia" )]
		[System.ComponentModel.Description( "Visibilidad del campo Provincia" )]
		[System.ComponentModel.DefaultValue( typeof(_Tipos_Si_No), "Si" )]
		public _Tipos_Si_No			_Visible_Provincia {
			get {
				return _cVisible_Provincia		;
			}
			set {
				_cVisible_Provincia		= value ;
			}
		}

		[System.ComponentModel.Category( "Visibilidad"		)]
		[System.ComponentModel.DisplayName( "Teléfono" )]
		[System.ComponentModel.Description( "Visibilidad del campo Teléfono" )]
		[System.ComponentModel.DefaultValue(typeof( _Tipos_Si_No ), "Si")]
		public _Tipos_Si_No _Visible_Telefono
		{
			get {
				return _cVisible_Telefono;
			}
			set {
				_cVisible_Telefono	= value;
			}
		}

		[System.ComponentModel.Category( "Visibilidad"		)]
		[System.ComponentModel.DisplayName( "Email" )]
		[System.ComponentModel.Description( "Visibilidad del campo Email" )]
		[System.ComponentModel.DefaultValue( typeof(_Tipos_Si_No), "Si" )]
		public _Tipos_Si_No			_Visible_Email {
			get {
				return _cVisible_Email		;
			}
			set {
				_cVisible_Email		= value ;
			}
		}

	}
}
