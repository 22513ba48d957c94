/*
 * Shows the item at a path in an embedded WebView: an image, a web page or PDF, a "no image"
 * placeholder, or a generic preview-document picture. _Load, or setting _RutaElemento while
 * _AutoLoad is on, picks one of three loaders by the path's kind. Each loader sets the mode flags
 * and then navigates through ExecuteNavigateToString. The WebView's navigation events then show
 * and hide the progress bar, resize the content and attach the click action. The click action is
 * either a zoom window or opening the file with its default application. The active flags _lZoom
 * and _lPreviewDocument are switched by each loader, while their configured values live in
 * separate fields so a later image load can restore them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using CallaBex.S50.WebView;

namespace brinoria.objetos.UserControls
{

    /// <summary>
    /// A single article picture or document viewer; the host sets the path and flags, and all
    /// loading and click handling goes through the private methods below.
    /// </summary>
    public class imgArticuloItem : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// Signature of _Imgen_Cargada; the event is raised with a null EventArgs, so handlers must
        /// not read e.
        /// </summary>
        public delegate void _Imgen_Cargada_Handler (Object sender, System.EventArgs e);

        /// <summary>
        /// Active zoom flag read by the click handlers; the placeholder and preview-document
        /// loaders force it to false without touching _lZoomConfigurado.
        /// </summary>
        private bool _lZoom = true;

        /// <summary>
        /// Zoom value chosen through _Zoom or the constructor; CtrlMethod_Cargar_Imagen copies it
        /// back into _lZoom.
        /// </summary>
        private bool _lZoomConfigurado = true;


        public event _Imgen_Cargada_Handler _Imgen_Cargada;

        /// <summary>
        /// Active "open with default application" flag; CtrlMethod_Cargar_Imagen_Preview_Document
        /// forces it to true.
        /// </summary>
        private bool _lPreviewDocument = false;

        /// <summary>
        /// Configured preview value restored into _lPreviewDocument by CtrlMethod_Cargar_Imagen.
        /// </summary>
        private bool _lPreviewDocumentConfigurado = false;

        /// <summary>
        /// True while the placeholder is shown; it makes repeated CtrlMethod_Cargar_Sin_Imagen
        /// calls return early, and the other two loaders clear it.
        /// </summary>
        private bool _lMostrando_Sin_Imagen = false;

        private bool _lAutoLoad = false;

        private bool _lResizeImages = true;

        /// <summary>
        /// Current path or URL, trimmed at the end by the setter; the loaders may replace a bare
        /// file name with a full path under PathFotos, or with the placeholder file.
        /// </summary>
        private string _cRutaElemento = String.Empty;

        private string _cCodigoArticulo = String.Empty;

        private string _cDefinicionArticulo = String.Empty;

        private System.Windows.Forms.PictureBoxSizeMode _eSizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;

        /// <summary>
        /// Size captured by CtrlMethod_GuardarMedidas or the _Alto/_Ancho setters and reapplied
        /// before every content resize; -1 only until the constructor's first capture.
        /// </summary>
        private System.Int32 _nCtrlInitialHeight = -1;
    
        private System.Int32 _nCtrlInitialWidht = -1;

        private imgArticulo _oParent = null;

        /// <summary>
        /// indica si la imagen es mostrada correctamente o no
        /// </summary>
        private bool _lImgen;

        /// <summary>
        /// Control that was active on the form when an image load started, given focus back once
        /// navigation completes.
        /// </summary>
        private System.Windows.Forms.Control _oControlConFoco = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Marquee bar shown from navigation start to navigation end.
        /// </summary>
        private ewprogressbar _oProgressbar;

        private CallaBex.S50.WebView.WebView _oWebView;

        protected void OnImagenCargada()
        {
            // Raised at the end of every completed navigation, whether it succeeded or not.
            if (_Imgen_Cargada != null) _Imgen_Cargada( this, null);
        }

        private CallaBex.S50.WebView.WebView _wvtest = new CallaBex.S50.WebView.WebView();


        public imgArticuloItem() : base()
        {

            // Creates the WebView, so it must run before any _oWebView setting below.
            InitializeComponent();

            this._oWebView._AreBrowserAcceleratorKeysEnabled = true;

            this._oWebView._AutoRefreshDocument = false;
            this._oWebView._ContextMenuEnabled = true;
            this._oWebView._OpenLinkDefaultBrowser = true;
            this._oWebView._OpenNewWindowDefaultBrowser = false;
                        
            this._oWebView._ResponseReceived = true;
            // Captures the initial size; it also sets _ContextMenuEnabled to false, so the true
            // set just above does not last.
            CtrlMethod_Configurar_Control();

            if (EW_GLOBAL._EsEjecutable  && !this.DesignMode)
            {
                // This constructor only wires the navigation events when EW_GLOBAL._EsEjecutable
                // is set, whereas the parameterised one wires them whenever it is not in design
                // mode.
                CtrlMethod_Suscripcion_Eventos();
            }
        }

        /// <summary>
        /// Builds the control and optionally shows the placeholder or stores a start path.
        /// _lAutoLoad is still false here, so assigning the path only stores it and nothing is
        /// loaded until _Load is called.
        /// </summary>
        public imgArticuloItem(System.String tcRutaElemento = "", System.Boolean tlZoom = true, System.Boolean cargarImagenVacia = false) : base()
        {

            InitializeComponent();

            this._oWebView._AreBrowserAcceleratorKeysEnabled = true;

            this._oWebView._AutoRefreshDocument = false;
            this._oWebView._ContextMenuEnabled = true;
            this._oWebView._OpenLinkDefaultBrowser = true;
            this._oWebView._OpenNewWindowDefaultBrowser = false;

            this._oWebView._ResponseReceived = tlZoom;

            // Both the active and the configured zoom start from the argument so that
            // CtrlMethod_Cargar_Imagen restores the same value later.
            this._lZoom = tlZoom;
            this._lZoomConfigurado = tlZoom;
            CtrlMethod_Configurar_Control();

            if (!this.DesignMode)
            {
                CtrlMethod_Suscripcion_Eventos();
            }

            if (EW_GLOBAL._EsEjecutable && !this.DesignMode)
            {
                if (cargarImagenVacia)
                {
                    // Shows the placeholder and stores the placeholder file as _cRutaElemento when
                    // the global wl_designmode is not true.
                    this.CtrlMethod_Cargar_Sin_Imagen();
                }
                // Goes through the setter, so the stored value is trimmed; with an empty argument
                // after the placeholder was loaded, the placeholder path is overwritten by the
                // empty string.
                if (!this.DesignMode) _RutaElemento = tcRutaElemento;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Zoom")]
        [DefaultValue(true)]
        [Description("Indica si el control permite realizar Zoom")]
        [Localizable(false)]
        [Browsable(true)]

        public bool _Zoom
        {
            get { return this._lZoom; }
            // Updates both fields, so the new value takes effect at once and also survives the
            // next image load.
            set
            {
                this._lZoom = value;
                this._lZoomConfigurado = value;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Abrir documento")]
        [DefaultValue(false)]
        [Description("Indica si el control permite la apertura del documento con la aplicación predeterminada")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _PreviewDocument
        {
            get { return this._lPreviewDocument; }
            // Like _Zoom, writes both the active and the configured value.
            set
            {
                this._lPreviewDocument = value;
                this._lPreviewDocumentConfigurado = value;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Mostrando sin imagen")]
        [DefaultValue(false)]
        [Description("Indica si el control esta mostrando la imagen ficticia de 'sin imagen'")]
        [Localizable(false)]
        [Browsable(false)]

        public bool _Mostrando_Sin_Imagen
        {
            // Read-only; only the three loaders change the underlying flag.
            get { return this._lMostrando_Sin_Imagen; }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("AutoLoad")]
        [DefaultValue(false)]
        [Description("Obtiene o establece si el control debe iniciar automáticamente la carga una vez especificada la ruta.")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _AutoLoad
        {
            get { return this._lAutoLoad; }
            // When true, each change of _RutaElemento loads immediately, and new-window requests
            // are not cancelled after navigation.
            set
            {
                this._lAutoLoad = value;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Redimensionar imagenes")]
        [DefaultValue(true)]
        [Description("Obtiene o establece si el control debe redimensionar los contenidos de tipo imagen.")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _ResizeImages
        {
            // When false, CtrlMethod_RedimensionarImagen returns at once and the control is never
            // resized or restored after loading.
            get { return this._lResizeImages; }
            set
            {
                this._lResizeImages = value;
            }
        }
    /// <summary>
    /// Permite modificar la propiedad height de imgArticuloItem
    /// </summary>
    [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Alto")]
        [Description("Obtiene o establece el alto del control.")]
        [Localizable(false)]
        [Browsable(true)]
        public int _Alto
        {
            get { return this.Height; }
            set
            {
                // Also stored as the initial height, so CtrlMethod_RestablecerMedidas brings the
                // control back to this value before each resize.
                this.Height = value;
                this._nCtrlInitialHeight = value;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Ancho")]
        [Description("Obtiene o establece el ancho del control.")]
        [Localizable(false)]
        [Browsable(true)]
        public int _Ancho
        {
            get { return this.Width; }
            set
            {
                this.Width = value;
                this._nCtrlInitialWidht = value;
            }
        }

        [Bindable(true)]
        [Category("Varios EW")]
        [DisplayName("Ruta imagen")]
        [DefaultValue("")]
        [Description("Obtiene o establece la ruta de la imagen.")]
        [Localizable(false)]
        [Browsable(true)]

        public string _RutaElemento
        {
            get { return this._cRutaElemento; }
            // Only a different value is handled, so assigning the same path again does not reload;
            // a null value is stored as null.
            set
            {
                if (this._cRutaElemento != value)
                {
                    this._cRutaElemento = value;
                    if (this._cRutaElemento != null) this._cRutaElemento = this._cRutaElemento.TrimEnd();

                    if (this._lAutoLoad)
                    {
                        // Allows new-window requests again, since a completed navigation sets this
                        // flag to true whenever _AutoLoad is off.
                        this._oWebView._CancelNewWindowRequested = false;
                        this._Load();
                    }
                }
            }
        }

        [Bindable(true)]
        [Category("Varios EW")]
        [DisplayName("Artículo, código")]
        [DefaultValue("")]
        [Description("Obtiene o establece código de artículo.")]
        [Localizable(false)]
        [Browsable(true)]
        public string _CodigoArticulo
        {
            get { return this._cCodigoArticulo; }
            set
            {
                this._cCodigoArticulo = value;
            }
        }

        [Bindable(true)]
        [Category("Varios EW")]
        [DisplayName("Artículo, definición")]
        [DefaultValue("")]
        [Description("Obtiene o establece la definición del artículo.")]
        [Localizable(false)]
        [Browsable(true)]
        public string _DefinicionArticulo
        {
            get { return this._cDefinicionArticulo; }
            set
            {
                this._cDefinicionArticulo = value;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("SizeMode")]
        [Description("Obtiene o establece el tipo de redimensión a utilizar para la  imagen.")]
        [Localizable(false)]
        [Browsable(true)]
        public System.Windows.Forms.PictureBoxSizeMode _SizeMode
        {
            get { return this._eSizeMode; }
            set
            {
                this._eSizeMode = value;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Parent")]
        [Description("Obtiene o establece una referéncia al control imgArticulo")]
        [Localizable(false)]
        [Browsable(false)]
        public imgArticulo _Parent
        {
            get { return this._oParent; }
            set
            {
                this._oParent = value;
            }
        }

        /// <summary>
        /// True for paths ending in .htm or .html, ignoring case and trailing whitespace; a null
        /// path throws.
        /// </summary>
        private bool EsHtml(String tcRuta)
        {
            tcRuta = tcRuta.TrimEnd().ToLower();
            if (tcRuta.EndsWith(".htm") || tcRuta.EndsWith(".html"))
            {
                return true;
            }

            return false;
        }

        private bool EsPDF(String tcRuta)
        {
            // Callers pass lower-case extensions, since the path is lower-cased but the extension
            // is not.
            return this.TipoExtensionBuscado(tcRuta, "pdf");
        }

        /// <summary>
        /// Lists extensions that go to the preview-document picture instead of being navigated.
        /// _Load only asks this for URLs, HTML and PDF paths, so in practice it catches a URL
        /// ending in, for example, .docx or .xml.
        /// </summary>
        private bool ExtensionExcluidaParaVistaPrevia(string ruta)
        {
            //se añaden las extensiones que se quieren excluir
            List<string> extensiones = new List<string>() { ".doc", ".docx", ".xls", ".xlsx", ".json", ".guide", ".dll", ".addon", ".csb", ".xml" };
            // Example: "C:\Datos\Informe.XLSX  " is trimmed and lower-cased, giving ".xlsx", which
            // is in the list.
            string extension = System.IO.Path.GetExtension(ruta.TrimEnd().ToLowerInvariant());
            //se comprueba si la extension a abrir es una de estas 
            return extensiones.Contains(extension);
        }

        /// <summary>
        /// Compares the path's last extension with the given one after adding a leading dot; for
        /// example, "Manual.PDF\n" with "pdf" gives ".pdf" == ".pdf".
        /// </summary>
        private bool TipoExtensionBuscado(String ruta, String extension)
        {
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }
            //quitar el salto de linea final
            string file_extension = ruta.TrimEnd().ToLower();
            //comprobar si termina en algo tipo XXX.PND+++ (+ es para el salto de linea)
            return System.IO.Path.GetExtension(file_extension) == extension;
        }

        /// <summary>
        /// Builds the photos folder from the global wc_iniservidor, falling back to the user's temp
        /// folder when it is blank. For example, "D:\Servidor" gives "D:\Servidor\COMUNES\FOTOS\",
        /// always ending in a separator.
        /// </summary>
        private String PathFotos()
        {

            String lcPathFotos = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();

            if(string.IsNullOrWhiteSpace(lcPathFotos))
            {
                lcPathFotos = System.IO.Path.GetTempPath().TrimEnd();
            }
            lcPathFotos = System.IO.Path.Combine(lcPathFotos, @"COMUNES\FOTOS\");

            return lcPathFotos;
        }

        /// <summary>
        /// Writes the bitmap as JPEG only when the file is missing, so an existing file of that
        /// name is kept as it is; the folder must already exist for the save to succeed.
        /// </summary>
        private void ImageResourceToJPG(String tcFicheroAbsolutePath, System.Drawing.Bitmap toBitmap)
        {

            if (System.IO.File.Exists(tcFicheroAbsolutePath) == false)
            {
                toBitmap.Save(tcFicheroAbsolutePath, System.Drawing.Imaging.ImageFormat.Jpeg);
            }

        }

        /// <summary>
        /// Turns a bare file name into a full path in the photos folder, but only when that file
        /// exists there. For example, "A100.jpg" becomes "&lt;PathFotos&gt;A100.jpg" if present.
        /// Paths with a folder part, and URLs, are left untouched.
        /// </summary>
        private void ValidRutaElemento()
        {
            //Controlar si es una ruta, o es el nombre del fichero
            if (System.IO.Path.GetFileName(this._cRutaElemento) == this._cRutaElemento)
            {

                String cEmpresaFotos = PathFotos();


                if (System.IO.File.Exists(System.IO.Path.Combine(cEmpresaFotos, this._cRutaElemento)))
                {
                    this._cRutaElemento = System.IO.Path.Combine(cEmpresaFotos, this._cRutaElemento);
                }

            }

        }

        /// <summary>
        /// Switches the control into document mode. Zoom is turned off and preview mode on, so a
        /// click opens the file in its default application instead of the zoom window. These flags
        /// stay set until a later load of an image or page restores the configured values.
        /// </summary>
        private void CtrlMethod_Cargar_Imagen_Preview_Document()
        {
            try
            {
                // The preview picture is not the placeholder, so a later
                // CtrlMethod_Cargar_Sin_Imagen must not return early.
                _lMostrando_Sin_Imagen = false;
                this._lZoom = false;
                this._lPreviewDocument = true;

                // Resolves the real document path, because a click on the preview picture opens
                // _cRutaElemento and not the picture.
                this.ValidRutaElemento();

                String cSinImagen = System.IO.Path.Combine(PathFotos(), "preview_document.jpg");

                // Creates the preview picture from the embedded resource the first time it is
                // needed.
                this.ImageResourceToJPG(cSinImagen, brinoria.images.Properties.Resources.preview_document);

                if (System.IO.File.Exists(cSinImagen) == true)
                {
                    this.ExecuteNavigateToString(cSinImagen);


                }

            }
            catch (System.Exception e)
            {

                // Errors, including failures to write the picture, are only reported when the
                // control sits on a FormBase; otherwise they are dropped.
                brinoria.formul.FormBase loFormBase = this.FindForm() as brinoria.formul.FormBase;
                if (loFormBase != null) loFormBase._MessageBox("Error recuperando la imagen." + Environment.NewLine + e.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

            }
          
        }

        private void CtrlMethod_Cargar_Imagen()
        {
            // Must run before navigation so PrevencionDeRoboDeFoco can return focus after the
            // WebView takes it; no other loader saves focus.
            GuardarControlConFoco();


            try
            {

                _lMostrando_Sin_Imagen = false;

                // Restores the configured behaviour that placeholder or preview-document mode may
                // have switched off.
                this._lZoom = this._lZoomConfigurado;
                this._lPreviewDocument = this._lPreviewDocumentConfigurado;

                this.ValidRutaElemento();

                // ExecuteNavigateToString builds a Uri, so a name still without a folder after
                // ValidRutaElemento throws and ends in the message below.
                this.ExecuteNavigateToString(this._cRutaElemento);
            }
            catch (System.Exception e)
            {

                brinoria.formul.FormBase loFormBase = this.FindForm() as brinoria.formul.FormBase;
                if (loFormBase != null) loFormBase._MessageBox("Error recuperando la imagen." + Environment.NewLine + e.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

            }
        }

        /// <summary>
        /// Shows the placeholder picture. Zoom is turned off even on the early return, so a
        /// placeholder is never zoomable.
        /// </summary>
        private void CtrlMethod_Cargar_Sin_Imagen()
        {
            this._lZoom = false;
            if (this._lMostrando_Sin_Imagen == true) return;

            this._lMostrando_Sin_Imagen = true;

            // With the global wl_designmode true, only the flags change and nothing is navigated.
            if (!System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                try
                {

                    String cEmpresaFotos = PathFotos();
                    // Creating the folder here lets ImageResourceToJPG save into it below.
                    if (!System.IO.Directory.Exists(cEmpresaFotos))
                    {
                        System.IO.Directory.CreateDirectory(cEmpresaFotos);
                    }
                    String cSinImagen = "picture_no_available.jpg";
                    String rutaFichero = System.IO.Path.Combine(cEmpresaFotos, cSinImagen);

                    //Controlar la no existencia de ficheros
                    if (System.IO.File.Exists(rutaFichero) == false)
                    {
                        // When picture_no_available.jpg is absent, the embedded picture is written
                        // under this other name once and reused on later calls.
                        cSinImagen = "sin_imagen.jpg";
                        rutaFichero = System.IO.Path.Combine(cEmpresaFotos, cSinImagen);

                        this.ImageResourceToJPG(rutaFichero, brinoria.images.Properties.Resources.picture_no_available);
                    }

                    // The placeholder becomes the current path, so a later click or _RutaElemento
                    // read sees this file, not the requested one.
                    this._cRutaElemento = rutaFichero;
                    // Marks the content as an image so the completed navigation resizes it.
                    this._lImgen = true;

                    this.ExecuteNavigateToString(this._cRutaElemento);
                }
                catch (System.Exception e)
                {

                    brinoria.formul.FormBase loFormBase = this.FindForm() as brinoria.formul.FormBase;
                    if (loFormBase != null) loFormBase._MessageBox("Error recuperando la imagen." + Environment.NewLine + e.Message, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                }
            }

        }

        private void CtrlMethod_Suscripcion_Eventos()
        {
            // WebBrower            
            this._oWebView._NavigationStarting += this.EventoWebView__NavigationStarting;
            // Navigation start and end drive the progress bar, resizing and the click handlers, so
            // without these subscriptions the control only displays content.
            this._oWebView._NavigationCompleted += this.EventoWebView__NavigationCompleted;
        }

        public void _Resize()
        {
            //En el evento Resize de los formularios, el sistema no devuelve bien las medidas del objeto.
            //Por ello cogeremos estas medidas cuando el control este cargado correctamente, y a la hora de redimensionar restauraremos las medidas 
            //al estado inicial.

            this.CtrlMethod_GuardarMedidas();

            // The size was just captured, so the restore inside CtrlMethod_RedimensionarImagen
            // finds nothing to change and only the layout logic runs.
            if (this._lImgen || this._lPreviewDocument) CtrlMethod_RedimensionarImagen();
        }

        /// <summary>
        /// Detaches the two handlers attached by CtrlMethod_Suscripcion_Eventos.
        /// </summary>
        private void CtrlMethod_Cancelar_Eventos()
        {
            _oWebView._NavigationStarting -= this.EventoWebView__NavigationStarting;
            _oWebView._NavigationCompleted -= this.EventoWebView__NavigationCompleted;
        }

        /// <summary>
        /// Metodo que guarda las medidas del controlos imgArticuloItem
        /// </summary>
        private void CtrlMethod_Configurar_Control()
        {
            CtrlMethod_GuardarMedidas();
            _oWebView.ScriptErrorsSuppressed = true;
            _oWebView._ContextMenuEnabled = false;
        }

        private void CtrlMethod_GuardarMedidas()
        {
            // Called from the constructor, so the stored size is never -1 after construction.
            _nCtrlInitialHeight = this.Height;
            _nCtrlInitialWidht = this.Width;
        }

        private void CtrlMethod_RestablecerMedidas()
        {
            // Each dimension is only written when it differs, to avoid triggering layout
            // needlessly.
            if (this.Height != this._nCtrlInitialHeight)
            {
                this.Height = this._nCtrlInitialHeight;
            }

            if (this.Width != this._nCtrlInitialWidht)
            {
                this.Width = this._nCtrlInitialWidht;
            }
        }

        
        /// <summary>
        /// Método que trata el resize del webBrowser
        /// </summary>
        private void CtrlMethod_RedimensionarImagen()
        {
            // Restores the stored size first and then adapts the page of the first image to the
            // chosen _SizeMode.
            if (!_lResizeImages) return;

            this.CtrlMethod_RestablecerMedidas();

            if (_oWebView.Document != null && _oWebView.Document.Images.Count > 0)
            {
                // Reads the Width and Height attributes of the first image. A page with no image
                // is skipped, and non-numeric attributes are taken as 0.
                System.Windows.Forms.HtmlElement loImageElement = _oWebView.Document.Images[0];

                System.Int32 lnImageOriginalWidth;
                System.Int32 lnImageOriginalHeight;
                System.Int32.TryParse(loImageElement.GetAttribute("Width"), out lnImageOriginalWidth);
                System.Int32.TryParse(loImageElement.GetAttribute("Height"), out lnImageOriginalHeight);

                // Removes scroll bars and body margins so the image fills the view edge to edge.
                _oWebView.Document.Body.SetAttribute("SCROLL", "NO");
                _oWebView.Document.Body.SetAttribute("LEFTMARGIN", "0");
                _oWebView.Document.Body.SetAttribute("RIGHTMARGIN", "0");
                _oWebView.Document.Body.SetAttribute("TOPMARGIN", "0");
                _oWebView.Document.Body.SetAttribute("BOTTOMMARGIN", "0");

                // The returned size is not used here; only the layout changes made inside
                // CtrlMethod_DisplaySize take effect.
                this.CtrlMethod_DisplaySize(lnImageOriginalWidth, lnImageOriginalHeight, loImageElement);
            }
        }


        /// <summary>
        /// Applies _SizeMode to the WebView and returns a display size. Zoom and StretchImage
        /// return the WebView's size, CenterImage and Normal return the image size passed in, and
        /// AutoSize resizes this control to the WebView.
        /// </summary>
        private System.Drawing.Size CtrlMethod_DisplaySize(System.Int32 tnCurrentImgWidth, System.Int32 tnCurrentImgHeight, System.Windows.Forms.HtmlElement toHtmlElement)
        {
            System.Drawing.Size loNewSize = new System.Drawing.Size(tnCurrentImgWidth, tnCurrentImgHeight);

            // Reset first so that only the AutoSize case leaves automatic sizing on.
            this.AutoSize = false;

            switch (this._eSizeMode)
            {
                case System.Windows.Forms.PictureBoxSizeMode.AutoSize:
                    this.AutoSize = true;
                    this._oWebView.AutoSize = true;
                    this.Size = _oWebView.Size;
                    break;

                case System.Windows.Forms.PictureBoxSizeMode.CenterImage:
                    this._oWebView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                    break;

                case System.Windows.Forms.PictureBoxSizeMode.Zoom:
                    this._oWebView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;

                    loNewSize.Width = _oWebView.Width;
                    loNewSize.Height = _oWebView.Height;

                    break;

                case System.Windows.Forms.PictureBoxSizeMode.StretchImage:
                    this._oWebView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;


                    loNewSize.Width = _oWebView.Width;
                    loNewSize.Height = _oWebView.Height;

                    break;

                case System.Windows.Forms.PictureBoxSizeMode.Normal:
                    this._oWebView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
                    break;
            }

            return loNewSize;
        }

        /// <summary>
        /// Recomputes whether the current path is an image, which decides at completion time
        /// whether content is resized and which click action applies.
        /// </summary>
        private void EventoWebView__NavigationStarting()
        {
            string cRutaElemento = string.Empty;

            cRutaElemento = this._cRutaElemento.ToString().ToLower();

            this._lImgen = FUNCTIONS._Es_Imagen(cRutaElemento);
            this._oProgressbar.Visible = true;
        }

        private void EventoWebView__NavigationCompleted(String tcUrl, System.Boolean tlIsSuccess)
        {
            System.Boolean llCompletado = false;
            this._oProgressbar.Visible = false;
            llCompletado = tlIsSuccess;

            // With _AutoLoad off, new-window requests are cancelled from now on until
            // _RutaElemento is set while auto-loading.
            if (!_lAutoLoad) this._oWebView._CancelNewWindowRequested = true;
            // Resizes only after a successful navigation, and only for images or preview-document
            // mode.
            if ((this._lImgen || this._lPreviewDocument) && llCompletado) CtrlMethod_RedimensionarImagen();

            if (this._oWebView.Document != null)
            {
                
                // Zoom takes priority over preview mode. Each handler is removed before being
                // added so repeated navigations do not stack duplicates. Each handler rechecks its
                // flag when clicked.
                if (this._lZoom)
                {
                    this._oWebView.Document.Click -= this.Evento_oWebBrowser_Document_Click;
                    this._oWebView.Document.Click += this.Evento_oWebBrowser_Document_Click;
                }
                else 
                {
                    if (this._lPreviewDocument) 
                    {
                        this._oWebView.Document.Click -= this.Evento_oWebBrowser_PreviewDocument_Click;
                        this._oWebView.Document.Click += this.Evento_oWebBrowser_PreviewDocument_Click;
                    }
                }
                    
            }
            else
            {
                //Si no tenemos referencia al documento, ya que PB no nos devuelve documento cuando encuentra error en la carga de una pagina
                //cargaremos el evento Click en el control webBrowser.
                if (this._lZoom)
                {
                    this._oWebView._ContentClick -= this._oWebView__ContentClick;
                    this._oWebView._ContentClick += _oWebView__ContentClick;
                }
                else 
                {
                    if (this._lPreviewDocument) 
                    {
                        this._oWebView._ContentClick -= this.Evento_WebView_Click_PreviewMode;
                        this._oWebView._ContentClick += this.Evento_WebView_Click_PreviewMode;

                    }
                    
                    
                }
                

                    

            }
            // Notifies listeners before focus is handed back.
            this.OnImagenCargada();
            PrevencionDeRoboDeFoco();
        }

        /// <summary>
        /// Click action used when no document is available: with zoom on, an image path or a URL is
        /// passed to Process.Start instead of the zoom window, and any error is not caught here.
        /// </summary>
        private void _oWebView__ContentClick(object sender, EventArgs e)
        {
            if(this._lZoom) 
            { 
                if (this._lImgen || FUNCTIONS._Es_URL(this._cRutaElemento))
                {
                    System.Diagnostics.Process.Start(this._cRutaElemento);
                }
            }
        }

        /// <summary>
        /// Opens the current path with Process.Start when preview mode is on; failures are shown
        /// through FUNCTIONS._MessageBox instead of being thrown.
        /// </summary>
        private void Evento_WebView_Click_PreviewMode(Object sender, EventArgs e)
        {
            if (this._lPreviewDocument)
            {
                try
                {
                    System.Diagnostics.Process.Start(this._cRutaElemento);
                }
                catch (System.Exception ex)
                {
                    brinoria.functions.FUNCTIONS._MessageBox(ex.Message, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, null);


                }
            }
        }

        private void PrevencionDeRoboDeFoco()
        {

            /*ESTA PARTE ES PARA QUE UNA VEZ EL BROWSER HAYA CARGADO QUITAR EL FOCO QUE ME GENERA, 
              LE DEVOLVERÁ EL FOCO AL CONTROL QUE TENIA ACTIVO ANTES DE CARGAR EL BROWSER*/
            if (this.FindForm() != null && _oControlConFoco != null && this.FindForm().ActiveControl != _oControlConFoco)
            {
                this.FindForm().ActiveControl = _oControlConFoco;
            }
        }

        private void GuardarControlConFoco()
        {
            // Outside a form the previously saved control is kept.
            if (this.FindForm() != null)
            {
                _oControlConFoco = this.FindForm().ActiveControl;
            }
        }

        private void Evento_oWebBrowser_Document_Click(System.Object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
            //Poder hacer zoom en la imagen
            if(this._lZoom)
            {
                if (this._lImgen)
                {
                    // Opens a modal zoom window with the current path and article code; only the
                    // zoom click uses _cCodigoArticulo.
                    frmArtFoto zoomImg = new frmArtFoto(this._cRutaElemento, this._cCodigoArticulo);
                    zoomImg._ShowDialog();
                }
            }
        }

        private void Evento_oWebBrowser_PreviewDocument_Click(object sender, HtmlElementEventArgs e)
        {
            // Same action as Evento_WebView_Click_PreviewMode, wired to the document's click when
            // a document exists.
            if (this._lPreviewDocument)
            {
                try
                {
                    System.Diagnostics.Process.Start(this._cRutaElemento);
                }
                catch (System.Exception ex)
                {
                    FUNCTIONS._MessageBox(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }
        }

        /// <summary>
        /// Picks a loader for the current path. An empty path gives the placeholder. If
        /// FUNCTIONS._Es_Imagen accepts the path, it is resolved against the photos folder and
        /// shown if the file exists, otherwise the placeholder. Anything else is navigated when it
        /// is a URL, HTML or PDF not in the excluded list; all other paths get the preview-document
        /// picture.
        /// </summary>
        public void _Load()
        {
            // The constructors set this to true, so it only stays true until the first load.
            this._oWebView._OpenLinkDefaultBrowser = false;
            if (string.IsNullOrWhiteSpace(this._cRutaElemento))
            {
                CtrlMethod_Cargar_Sin_Imagen();
                return;
            }

            // In design mode nothing is loaded except the placeholder for an empty path.
            if (!this.DesignMode)
            {
                this._lImgen = FUNCTIONS._Es_Imagen(this._cRutaElemento);

                if (this._lImgen)
                {
                    this.ValidRutaElemento();
                    // A missing picture file falls back to the placeholder instead of navigating
                    // to a non-existent file.
                    if (System.IO.File.Exists(this._cRutaElemento))
                    {
                        this.CtrlMethod_Cargar_Imagen();
                    }
                    else
                    {
                        this.CtrlMethod_Cargar_Sin_Imagen();
                    }
                }
                else
                {
                    if (FUNCTIONS._Es_URL(this._cRutaElemento) || EsHtml(this._cRutaElemento)|| EsPDF(this._cRutaElemento))
                    {
                        if(!ExtensionExcluidaParaVistaPrevia(this._cRutaElemento))
                            this.CtrlMethod_Cargar_Imagen();
                        else
                            this.CtrlMethod_Cargar_Imagen_Preview_Document();

                    }
                    else
                    {
                        // Example: a local "datos.xlsx" that is neither URL, HTML nor PDF shows
                        // the preview picture, and a click opens the spreadsheet.
                        this.CtrlMethod_Cargar_Imagen_Preview_Document();
                    }
                }

            }
            

        }

        /// <summary>
        /// Clears the path and shows the placeholder. If the placeholder is not already shown,
        /// _RutaElemento then holds the placeholder file's path, not an empty string.
        /// </summary>
        public void UnLoad()
        {
            this._cRutaElemento = String.Empty;
            this.CtrlMethod_Cargar_Sin_Imagen();
        }

        private void ExecuteNavigateToString(string filepath)
        {
            // The Uri constructor throws for a relative path, so callers need an absolute path or
            // a URL.
            var file = new Uri(filepath);

            // An image is wrapped in a small HTML page whose CSS stretches it over the whole view.
            // The img tag sizes come from the WebView's current size. Other content is navigated
            // directly.
            if (FUNCTIONS._Es_Imagen(filepath))
            {
                string css = @"body{ overflow: hidden; margin: 0px; background: #FFFFFF; width: 100%; height: 100%; } img { width: 100%; height: 100%; }";
                // Only the file name is kept after the fixed http host, so the folder part of the
                // path does not appear in the page; for example "D:\F\COMUNES\FOTOS\A100.jpg"
                // becomes ".../A100.jpg".
                string htmlImg = @"<img src ='http://Sage50files/"+ System.IO.Path.GetFileName(file.LocalPath) + @"' 
                                    height = '" + this._oWebView.Height.ToString() + @"' width = '" + this._oWebView.Width.ToString() + @"' />";

                string html = "<head><style> " + css + " </style></head><body>" + htmlImg + "</body>";

                _oWebView.NavigateToString(html);
            }
            else
            {
                _oWebView.Navigate(file);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._oProgressbar = new ewprogressbar();
            this._oWebView = new CallaBex.S50.WebView.WebView();
            this.SuspendLayout();
            // 
            // _oProgressbar
            // 
            this._oProgressbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._oProgressbar.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oProgressbar.Location = new System.Drawing.Point(0, 140);
            this._oProgressbar.Name = "_oProgressbar";
            this._oProgressbar.Size = new System.Drawing.Size(150, 10);
            this._oProgressbar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this._oProgressbar.TabIndex = 3;
            this._oProgressbar.Visible = false;
            // 
            // _oWebView
            // 
            this._oWebView.BackColor = System.Drawing.Color.White;
            this._oWebView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this._oWebView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oWebView.Location = new System.Drawing.Point(0, 0);
            this._oWebView.Margin = new System.Windows.Forms.Padding(0);
            this._oWebView.Name = "_oWebView";
            this._oWebView.Size = new System.Drawing.Size(150, 150);
            this._oWebView.TabIndex = 6;
            // 
            // imgArticuloItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oProgressbar);
            this.Controls.Add(this._oWebView);
            this.Name = "imgArticuloItem";
            this.ResumeLayout(false);
        }
    }
}
