#pragma warning disable IDE1006
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.images.Clases;
using brinoria.objetos.Widgets;

namespace brinoria.objetos
{
	[TypeConverter(typeof(PropertyTypeConverterDesktop))]
	public class ButtonBase : ewbutton, interficies.IElemento, interficies.IElementoImagen, interficies.IElementoResizable
	{
		private int _nAlto = 70;
		private int _nAncho = 160;
		private bool _lEscalable = true;
		private bool _lResizable = true;
		private bool _lAplicarEstilos = true;
		private string _cImagen = string.Empty;
		[Browsable(false)]
		public string _ImagenSinPath = string.Empty;
		[Browsable(false)]
		private Timer _Timer = new Timer();
		private string _cPathUserGraf = string.Empty;

		#region GET AND SET

		/// <summary>
		/// Gets o sets las coordenas horizontal en pixeles.
		/// </summary>
		/// <value>The horizontal coordinate.</value>
		[Category("General"), DisplayName("X"),
		Description("Indica la posición horizontal del widget")]
		public int _X { get; set; }
		/// <summary>
		/// Gets o sets las coordenas verticales en pixeles.
		/// </summary>
		/// <value>The vertical coordinate.</value>
		[Category("General"), DisplayName("Y"),
		Description("Indica la posición vertical del widget")]
		public int _Y { get; set; }
		/// <summary>
		/// Gets o sets la altura en pixeles.
		/// </summary>
		/// <value>The height.</value>
		[Category("General"), DisplayName("Alto"), DefaultValue(70), Browsable(true)]
		[Description("Alto del botón expresado en píxeles.")]
		public int _Alto
		{
			get { return _nAlto; }
			set { _nAlto = value; }
		}
		/// <summary>
		/// Gets o sets la anchura en pixeles.
		/// </summary>
		/// <value>The width.</value>
		[Category("General"), DisplayName("Ancho"), DefaultValue(160), Browsable(true)]
		[Description("Ancho del botón expresado en píxeles.")]
		public int _Ancho
		{
			get { return _nAncho; }
			set { _nAncho = value; }
		}
		[Browsable(false)]
		public bool _Editando { get; set; }
		[Browsable(false)]
		public int _Intervalo { get; set; }
		[Browsable(false)]
		public string _NombreID { get; set; }
		[Browsable(false)]
		public bool _Refrescar { get; set; }
		[Browsable(false)]
		public ControladorDesktop _ControladorDesktop { get; set; }
		/// <summary>
		/// Indica si el widget es escalable es decir se puede
		/// cambiar el tamaño
		/// </summary>
		[Category("General"), DisplayName("Escalable"),
		Description("Indica si el widget es escalable"), Browsable(false), DefaultValue(true)]
		public bool _Escalable
		{
			get { return _lEscalable; }
			set { _lEscalable = value; }
		}
		[Category("Widget"), DisplayName("Resizable"),
		Description("Indica si el widget se puede redimensionar en tiempo de edición del escritorio"), Browsable(false), DefaultValue(true)]
		public bool _Resizable
		{
			get { return _lResizable; }
			set { _lResizable = value; }
		}
		/// <summary>
		/// Indica si el control debe aplicar los estilos por defecto a los widgets o si se personalizará y por lo tanto esta opción tendrá que estar desactivada
		/// </summary>
		/// <value><c>true</c> if aplica los estilos por defecto en el globalcontrol; otherwise, <c>false</c>.</value>
		[Category("General"), DisplayName("Estilo por defecto"), DefaultValue(true),
		Description("Indica si el control debe aplicar los estilos por defecto"), Browsable(true)]
		public bool _AplicarEstilos
		{
			get { return _lAplicarEstilos; }
			set
			{
				_lAplicarEstilos = value;
				// The setting is also copied into the style properties object so both always hold
				// the same value.
				_PropiedadesDeEstilos._AplicarEstilos = value;
			}
		}

		/// <summary>
		/// Titulo del botón a mostrar
		/// </summary>
		/// <value>The title.</value>
		[Category("Widget"), DisplayName("Texto"),
		DefaultValue("Acceso directo"), Browsable(true), Description("Indica el texto que se mostrará en el botón.")]
		public string _Titulo
		{
			get
			{
				return Text;
			}
			set
			{
				Text = value;
			}
		}
		/// <summary>
		/// Colocación del título en el botón
		/// </summary>
		/// <value>The align title.</value>
		[Category("Personalizado"), DisplayName("Alineación del texto"),
		Browsable(true), TypeConverter(typeof(EnumConverterDescription)),
		Description("Indica la posición que ocupará el texto en el botón.")]
		public eContentAlignment _TituloAlign
		{
			// The cast needs eContentAlignment to have the same numeric values as
			// ContentAlignment.
			get { return (eContentAlignment)TextAlign; }
			set { TextAlign = (ContentAlignment)value; }
		}
		/// <summary>
		/// Gets o sets la imagen del botón.
		/// </summary>
		/// <value>The image.</value>
		[RefreshProperties(RefreshProperties.All)]
		[Category("Personalizado"),
		DisplayName("Imagen"),
		DefaultValue("Imagen por defecto"),
		Description("Indica la imagen asociada al botón."),
		Browsable(true),
		Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string _Imagen
		{
			get
			{
				return _cImagen;
			}
			set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					// Setting the same path again does nothing, so the file is not uploaded or
					// recoloured a second time.
					if (value == _cImagen)
						return;

					// The helper receives both image fields by reference and may change them
					// before the file is checked.
					var lcUrl = WidgetsFunctions._UploadImage(value, ref _cImagen, ref this._ImagenSinPath);
					if (!string.IsNullOrWhiteSpace(lcUrl) && File.Exists(lcUrl))
					{
						// The new path and file name are only kept when the bitmap actually
						// loaded. Otherwise the previous values stay.
						if (_RefreshImage(lcUrl))
						{
							_cImagen = lcUrl;
							_ImagenSinPath = Path.GetFileName(lcUrl);
						}
					}
				}
				else
				{
					// A null, empty or blank value removes the image completely.
					_cImagen = "";
					_ImagenSinPath = "";
					Image = null;
				}
			}
		}
		/// <summary>
		/// Colocación de la imagen en el botón
		/// </summary>
		/// <value>The image align.</value>
		[Category("Personalizado"), DisplayName("Alineación de la imagen"),
		Browsable(true), TypeConverter(typeof(EnumConverterDescription)),
		Description("Indica la posición que ocupará la imagen en el botón.")]
		public eContentAlignment _ImageAlign
		{
			get { return (eContentAlignment)ImageAlign; }
			set { ImageAlign = (ContentAlignment)value; }
		}
		/// <summary>
		/// Colocación del texto en relación a la imagen
		/// </summary>
		/// <value>The image align.</value>
		[Category("Personalizado"), DisplayName("Ajuste de texto"),
		Browsable(true), Description("Indica la posición que ocupará el texto en el botón en relación con la imagen (en vertical con la imagen, en horizontal con la imagen, encima de la imagen, debajo de la imagen)")]
		public TextImageRelation _TextImageRelation
		{
			get
			{
				return TextImageRelation;
			}
			set
			{
				TextImageRelation = value;
			}
		}
		/// <summary>
		/// Fuente del texto
		/// </summary>
		/// <value>The font.</value>
		[Category("Personalizado"),
		DisplayName("Fuente"),
		Browsable(true),
		Description("Indica el tipo de fuente del texto del botón.")]
		public Font _Font
		{
			get { return Font; }
			set { Font = value; }
		}
		/// <summary>
		/// Indica el color de la fuente del texto del botón.
		/// </summary>
		/// <value>The color of the font.</value>
		[Category("Personalizado"),
		DisplayName("Color de fuente"),
		Browsable(true), Description("Indica el color de la fuente para el botón.")]
		public Color _FontColor
		{
			get
			{
				return ForeColor;
			}
			set
			{
				if (_CambiarAplicarEstilos())
					ForeColor = value;
			}
		}

		[Category("Personalizado"),
		DisplayName("Color de fondo"),
		Browsable(true),
		Description("Indica el color de fondo para el botón"), RefreshProperties(RefreshProperties.All)]
		public Color _BackColor
		{
			get
			{
				return BackColor;
			}
			set
			{
				// If the user cancels, the colour stays the same, but the image is still refreshed
				// with the current background.
				if(_CambiarAplicarEstilos())
				BackColor = value;
				// In flat style the image's white pixels take the background colour, so it has to
				// be redrawn after the colour changes.
				_RefreshImage();
			}
			}

		private FlatStyle _oFlatStyle = FlatStyle.Standard;
		[Category("Personalizado"),
		DisplayName("Estilo"),
		Browsable(true),
		Description("Indica el estilo del botón (3D, plano, según sistema, etc.)")]
		public FlatStyle _FlatStyle
		{
			get { return _oFlatStyle; }
			set
			{
				// When the change is cancelled, neither the stored style nor the control's
				// appearance changes.
				if(_CambiarAplicarEstilos())
				{
					
				_oFlatStyle = value;
				if (value == FlatStyle.Flat)
				{
					FlatStyle = FlatStyle.Flat;
					TabStop = false;
					// A border size of 0 hides the flat border, so the colour set below only
					// affects the mouse states.
					FlatAppearance.BorderSize = 0;
					var loColor = BackColor;
					// On a white background the hover, pressed and checked colours are fully
					// transparent white, and the border stays white. Other colours use a lighter
					// shade of the background for the border and for those states.
					if (loColor == Color.White)
					{
						FlatAppearance.BorderColor = loColor;
						loColor = Color.FromArgb(0, 255, 255, 255);
					}
					else
					{
						loColor = ControlPaint.LightLight(loColor);
						FlatAppearance.BorderColor = loColor;
					}
					FlatAppearance.MouseDownBackColor = FlatAppearance.MouseOverBackColor = FlatAppearance.CheckedBackColor = loColor;
				}
				else
					FlatStyle = value;
				}
			}
		}
		/// <summary>
		/// Texto explicativo de la función del botón
		/// </summary>
		/// <value>The title.</value>
		[Category("Widget"), DisplayName("Descripción ampliada"),
		Browsable(true), Description("Indica la descripción que se mostrará al pasar el cursor por encima del botón.")]
		public string _TooltipText
		{
			get
			{
				return _Tooltip;
			}
			set
			{
				_Tooltip = value;
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonBase"/> class.
		/// </summary>
		public ButtonBase()
      {
            Text = "Acceso Directo";
            Click += new EventHandler(ewButtonBaseDesktop_Click);
            // The interval is in milliseconds, so this is the one-second click lock.
            _Timer.Interval = 1000;
            _Timer.Tick += _Timer_Tick;
            if (!DesignMode)
                Font = new System.Drawing.Font("Segoe UI", 9.5f);

            // Opaque combined with transparent-back-colour support means the background is not
            // painted before the button paints itself.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Opaque, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            MouseHover += (object s2, EventArgs e2) =>
            {
                // On hover the image is recoloured with the mouse-over colour, so in flat style
                // its white pixels match the highlighted background.
                _RefreshImage("", new Nullable<Color>(this.FlatAppearance.MouseOverBackColor));
            };
        }
        [Browsable(false)]
		private bool _IsLoading;
		/// <summary>
		/// Indica si al cambiar el color de fondo o la fuente se aplica el estilo por defecto o la personalización.
		/// </summary>
		/// <returns>true si debe continuar con el cambio; otherwise, <c>false</c>.</returns>
		private bool _CambiarAplicarEstilos()
        {
            // Returns true when the style change may go ahead. The user is only asked when default
            // styles are on and no saved settings are being loaded. Yes turns default styles off
            // and goes ahead. No goes ahead but leaves default styles on. Cancel stops the change.
            var loReturn = true;
            if (_AplicarEstilos && !_IsLoading)
            {
                var loMensaje = "Para que su configuración de estilo y colores se aplique debe desactivar la opción \"Diseño por defecto\"" + Environment.NewLine + Environment.NewLine + "¿Desea desactivar la opción ahora?";
                var loRespuesta = functions.FUNCTIONS._MessageBox(loMensaje, "Escritorio", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                switch (loRespuesta)
                {
                    case DialogResult.Yes:
                        _AplicarEstilos = false;
                        break;
                    case DialogResult.Cancel:
                        loReturn = false;
                        break;
                }
            }
            return loReturn;
        }
        public virtual bool _OnShow()
        {
            return true;
        }

        public virtual bool _OnRefresh()
        {
            return true;
        }

        public virtual Dictionary<string, string> _Saving()
        {
            // These keys must match the ones read in _Loading. A renamed key is silently ignored
            // when loading.
            return new Dictionary<string, string>
            {
                { "titulo", _Titulo},
                { "tituloalign", functions.FUNCTIONS._ContentAlignment_To_String((ContentAlignment)_TituloAlign) },
                { "imagealign", functions.FUNCTIONS._ContentAlignment_To_String((ContentAlignment)_ImageAlign) },
                { "backcolor", functions.FUNCTIONS.Color_To_Name(_BackColor) },
                { "font", functions.FUNCTIONS._Font_To_String(_Font) },
                { "fontcolor", functions.FUNCTIONS.Color_To_Name(_FontColor) },
                { "flatstyle", functions.FUNCTIONS._Flat_To_String(_FlatStyle) },
                { "image", _Imagen},
								{ "imagesinpath", _ImagenSinPath},
                { "textimagerelation", functions.FUNCTIONS._TextImageRelation_To_String(_TextImageRelation)},
                { "tooltip", _Tooltip},
                { "aplicarestilos", _AplicarEstilos.ToString()},
            };
        }

        /// <summary>
        /// Carga de datos de la clase desde el texto XML.
        /// </summary>
        /// <param name="tdictPersonalizado">Personalizado.</param>
        public virtual bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // With an empty dictionary no settings are restored. Default styles are switched back
            // on and false tells the caller nothing was loaded.
            if (tdictPersonalizado.Count <= 0)
            {
                _AplicarEstilos = true;
                return false;
            }

                // While this flag is set, the colour and style setters skip the confirmation
                // dialog, so restoring saved settings never prompts the user.
                _IsLoading = true;
				// Clearing the image fields first makes the "imagesinpath" comparison below differ
				// from any non-empty saved name. That forces the image to be reloaded and
				// recoloured.
				_cImagen = string.Empty;
				_ImagenSinPath = string.Empty;

			// This is applied before the colour and style keys so that they are restored under the
			// saved setting for default styles.
			if (tdictPersonalizado.ContainsKey("aplicarestilos"))
			{
				if (_AplicarEstilos != Convert.ToBoolean(tdictPersonalizado["aplicarestilos"]))
				{
					_AplicarEstilos = Convert.ToBoolean(tdictPersonalizado["aplicarestilos"]);
				}
			}
			if (tdictPersonalizado.ContainsKey("titulo"))
					_Titulo = tdictPersonalizado["titulo"];
				if (tdictPersonalizado.ContainsKey("tituloalign"))
					_TituloAlign = (eContentAlignment)functions.FUNCTIONS._String_To_ContentAlignment(tdictPersonalizado["tituloalign"]);
				if (tdictPersonalizado.ContainsKey("imagealign"))
					_ImageAlign = (eContentAlignment)functions.FUNCTIONS._String_To_ContentAlignment(tdictPersonalizado["imagealign"]);
				if (tdictPersonalizado.ContainsKey("backcolor"))
					_BackColor = functions.FUNCTIONS.Name_To_Color(tdictPersonalizado["backcolor"]);
				if (tdictPersonalizado.ContainsKey("font"))
					_Font = functions.FUNCTIONS._String_To_Font(tdictPersonalizado["font"]);
				if (tdictPersonalizado.ContainsKey("fontcolor"))
					_FontColor = functions.FUNCTIONS.Name_To_Color(tdictPersonalizado["fontcolor"]);
				if (tdictPersonalizado.ContainsKey("flatstyle"))
					_FlatStyle = functions.FUNCTIONS._String_To_Flat(tdictPersonalizado["flatstyle"]);
				if (tdictPersonalizado.ContainsKey("textimagerelation"))
				{
					if (_TextImageRelation != functions.FUNCTIONS._String_To_TextImageRelation(tdictPersonalizado["textimagerelation"]))
						_TextImageRelation = functions.FUNCTIONS._String_To_TextImageRelation(tdictPersonalizado["textimagerelation"]);
				}
				if (tdictPersonalizado.ContainsKey("tooltip"))
				{
					if (_Tooltip != tdictPersonalizado["tooltip"])
						_Tooltip = tdictPersonalizado["tooltip"];
				}
				// The image must stay after backcolor and flatstyle. Loading it calls
				// _RefreshImage, which recolours the bitmap with the background already restored.
				// The bare file name wins over the full path and is rebuilt against the user's
				// graphics folder.
				if (tdictPersonalizado.ContainsKey("imagesinpath") && _ImagenSinPath != tdictPersonalizado["imagesinpath"])//esta siempre debe ir detras de backcolor para lograr hacer que la imagen recoja los colores llamando a la función refreshimage
				{
						_Imagen = PathUserGraf() + tdictPersonalizado["imagesinpath"];
				}
				else if (tdictPersonalizado.ContainsKey("image"))
				{
					if (_Imagen != tdictPersonalizado["image"])
						_Imagen = tdictPersonalizado["image"];
				}

			// This must be reset before returning, or later edits made by the user would skip the
			// confirmation dialog.
			_IsLoading = false;
			return true;
        }

        public virtual bool _Deleting()
        {
            return true;
        }

        public virtual bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }
        private void ewButtonBaseDesktop_Click(Object sender, EventArgs e)
      {
            if (this._Editando)
                return;
            // Disabling the button stops repeat clicks until the timer re-enables it one second
            // later. While the desktop is being edited, clicks do nothing.
            this.Enabled = false;
            _Timer.Start();
            // The button stays disabled while the derived handler runs, and it also stays disabled
            // if that handler throws.
            _OnClick(sender, e);
        }
        private void _Timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so the button is enabled only once for each click.
            _Timer.Stop();
            this.Enabled = true;
        }
        /// <summary>
        /// Calcula y guarda el path de la carpeta usergraf del usuario
        /// </summary>
        private string PathUserGraf()
        {
            // The folder path is looked up once and then cached. An empty result is looked up
            // again on the next call.
            if (string.IsNullOrWhiteSpace(_cPathUserGraf))
                _cPathUserGraf = Widgets.WidgetsFunctions._GetPathUserGraf();
            return _cPathUserGraf;
        }
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:System.Windows.Forms.Button"/> shows the focus rectangle when put into focus.
		/// </summary>
		/// <returns>
		/// true if the button shows the focus rectangle when it receives the focus; otherwise, false.
		/// </returns>
		protected override bool ShowFocusCues
		{
			get
			{
				// Always false, so the button never draws a focus rectangle.
				return false;
			}
		}
		public virtual void _OnClick(Object sender, EventArgs e)
      {
      }
		/// <summary>
		/// Refresca la imagen con el nuevo fondo del botón.
		/// </summary>
		protected bool _RefreshImage(string tcRuta_Y_FicheroDestino = "", Color? toColor = null)
        {
            // With no path given, the current image is reloaded, recoloured with the given colour
            // or else with BackColor.
            if (string.IsNullOrWhiteSpace(tcRuta_Y_FicheroDestino))
                tcRuta_Y_FicheroDestino = _cImagen;

            var loColorFondo = BackColor;
            if (toColor != null)
                loColorFondo = (Color)toColor;

            if (!string.IsNullOrWhiteSpace(tcRuta_Y_FicheroDestino) && WidgetsFunctions._IsValidImage(tcRuta_Y_FicheroDestino))
            {
                // Only flat style replaces white pixels with the background colour. Other styles
                // show the file unchanged.
                var loAnterior = Image;
                Bitmap loBitmap;
                using (var loFichero = Image.FromFile(tcRuta_Y_FicheroDestino))
                    loBitmap = new Bitmap(loFichero);
                if (_FlatStyle != FlatStyle.Flat)
                {
                    Image = loBitmap;
                }
                else
                {
                    Image = (Image)ExtensionesImages.__ChangePixelColor(loBitmap, Color.White, loColorFondo);
                    if (!ReferenceEquals(Image, loBitmap))
                        loBitmap.Dispose();
                }
                if (loAnterior != null && !ReferenceEquals(loAnterior, Image))
                    loAnterior.Dispose();
                // Returns false for a missing path or an invalid image, and in that case Image is
                // left unchanged.
                return true;
            }
            return false;
        }
        private bool disposed = false;

        protected override void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls harmless.
            if (disposed)
                return;

            if (disposing)
            {
                _Timer?.Dispose();
                if (_ControladorDesktop != null)
                {
                    _ControladorDesktop = null;
                }
            }

            disposed = true;

            // Call base class implementation.
            base.Dispose(disposing);
        }
    }
}
