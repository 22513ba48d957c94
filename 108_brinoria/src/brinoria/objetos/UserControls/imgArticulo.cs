using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;


using System.Runtime.CompilerServices;

namespace brinoria.objetos.UserControls
{
    public class imgArticulo : UserControl, IObjetoDocumento, IObjetoRefresh, IObjetoArticulo, IObjetoLinea
    {
        #region variables publicas
        private Dictionary<int, imgArticuloItem> _oDicCtrlsImagenes = new Dictionary<int, imgArticuloItem>();
        #endregion

        #region variables privadas

        private int _nMedidaItems = 0;
        private bool _lModo_Diseño = false; //indica si construimos el control en modo normal o en modo diseño(sin datos pinchados)        
        private Orientation _eOrientacion = Orientation.Horizontal;// indica si queremos las imagenes de manera horizontal o vertical
        
        private Size _oSize = new Size(0, 0);
        private bool _lGaleria = true;
        private bool _lZoom = true;
        private String _cArticulo = String.Empty;
        
        private brinoria.articulo.Articulo _oArt;

        private bool _lCargaPendiente = true;

        private object _oDocumento;
        private object _oLinea;

        private DataTable _dtImagenes = new DataTable();

        private bool _lTieneImagenes = false;
        private bool _lSinImagenCargado = false;
        private int _nNumeroImagenes = 0;

        private System.ComponentModel.IContainer components = null;
        private ewFlowLayoutPanel ewFlowLayout;
        #endregion


        #region propiedades

        /// <summary>
        /// Medidas del control
        /// </summary>
        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Medidas")]
        [Description("Tamaño del control")]
        [Localizable(false)]
        [Browsable(true)]
        public Size _Size
        {
            get
            {
                return _oSize;
            }
            set
            {
                _oSize = value;
                // The size is recalculated for a single image. It affects only items created
                // afterwards; existing items keep their size.
                this.CtrlMethod_Calcular_Imagenes(1);//calculo las imagenes en función del tamaño
                
            }
        }

        /// <summary>
        /// Indica si queremos utilizar el control en Modo Diseño o no
        /// </summary>
        [Category("Varios"), DefaultValue(false)]
        [Description("Propiedad para indicar si queremos utilizar el control en modo diseño (sin cargar datos)")]
        public bool _Modo_Diseño
        {
            get
            {
                return this._lModo_Diseño;
            }
            set
            {
                this._lModo_Diseño = value;
            }
        }

        /// <summary>
        /// Indica si queremos que el control se muestre como una galeria de imagenes o bien anclamos una sola imagen
        /// </summary>
        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Galería")]
        [DefaultValue(true)]
        [Description("Indica si el control se puede visualizar en modo galeria")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _Galeria
        {
            get
            {
                return this._lGaleria;
            }
            set
            {
                Boolean lSigueIgual = (this._lGaleria == value);
                this._lGaleria = value;

                if (lSigueIgual && this._Modo_Diseño)
                {
                    this.CtrlMethod_Modo_Diseño();
                }
            }
        }

        /// <summary>
        /// Indica si queremos que el control se muestre con la opción de zoom activada
        /// </summary>
        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Zoom")]
        [DefaultValue(true)]
        [Description("Indica si el control permite realizar Zoom")]
        [Localizable(false)]
        [Browsable(true)]
        public bool _Zoom
        {
            get
            {
                return this._lZoom;
            }
            set
            {
                this._lZoom = value;
            }
        }

        /// <summary>
        /// Indica como queremos mostrar las imagenes
        /// </summary>
        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Orientación")]
        [DefaultValue(Orientation.Horizontal)]
        [Description("Indica la orientación que tendrá el control")]
        [Localizable(false)]
        [Browsable(true)]
        public Orientation _Orientacion
        {
            get
            {
                return this._eOrientacion;
            }
            set
            {
                Boolean lSigueIgual = (this._eOrientacion == value);
                this._eOrientacion = value;
                // The flow direction is applied immediately; items already loaded are rearranged
                // by the panel, not rebuilt.
                this.CtrlMethod_Fijar_Orientacion();

                if (lSigueIgual && this._Modo_Diseño)
                {
                    this.CtrlMethod_Modo_Diseño();
                }
            }
        }

        /// <summary>
        /// Objeto artículo
        /// </summary>
        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("Objeto artículo")]
        [DefaultValue(null)]
        [Description("Objeto artículo del que mostrar las imagenes.")]
        [Localizable(false)]
        [Browsable(false)]
        public brinoria.articulo.Articulo _oArticulo
        {
            get
            {
                return this._oArt;
            }
            set
            {
                this._oArt = value;
            }
        }

        /// <summary>
        /// Código de artículo
        /// </summary>
        [Bindable(true)]
        [Category("Varios EW")]
        [DisplayName("Artículo")]
        [DefaultValue("")]
        [Description("Código de artículo del que mostrar las imagenes.")]
        [Localizable(false)]
        [Browsable(false)]
        public string _Articulo
        {
            get
            {
                return this._cArticulo;
            }
            set
            {
                if (this._cArticulo != value)
                {
                    // In the designer the code is not even stored, so no article lookup runs at
                    // design time.
                    if (this.DesignMode) return;

                    this._cArticulo = value;
                    // Loading is deferred while the control is hidden. _lCargaPendiente lets
                    // OnVisibleChanged run the load the first time the control is shown, so no
                    // images are read for controls that are never displayed.
                    if (this.Visible)
                    {
                        // Ya se está mostrando el control, se puede continuar con la carga
                        _lCargaPendiente = false;
                        procesarCargaArticulo();
                    }
                    else
                    {
                        _lCargaPendiente = true;
                    }
                }
            }
        }

        /// <summary>
        /// Procesa la carga de las imágenes del artículo establecido.
        /// </summary>
        private void procesarCargaArticulo()
        {
            //recupero las imagenes
            this._ObtenerImagenes();
            // The empty placeholder is rebuilt only if it is not already on screen. When there are
            // images the control is always cleared and refilled.
            if (this._lTieneImagenes)
            {//si tiene imagenes procedo a mostrarlas
                this.CtrlMethod_Limpiar_Control();
                this.CtrlMethod_Cargar_Imagenes();
            }
            else if (!_lSinImagenCargado)
            {
                this.CtrlMethod_Limpiar_Control();
                this.CtrlMethod_Cargar_Imagenes();
            }
        }

        /// <summary>
        /// Indica cual es el documento en el que nos encontramos
        /// </summary>
        public object _Documento
        {
            get
            {
                return this._oDocumento;
            }
            set
            {
                this._oDocumento = value;
            }
        }

        /// <summary>
        /// Indica cual es la linea en el que nos encontramos
        /// </summary>
        public object _Linea
        {
            get
            {
                return this._oLinea;
            }
            set
            {
                this._oLinea = value;
            }
        }
        #endregion





        public imgArticulo()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent because it writes to ewFlowLayout, which exists
            // only once that method has run.
            this.CtrlMethod_Fijar_Orientacion();
        }

        /// <summary>
        /// Se produce cuando cambia la visibilidad del control (si usamos Visible = true, de primeras no se dispara porque no hay cambio)
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Loading happens only when the control becomes visible and a load is still pending. A
            // control created already visible does not get this event, which is why the _Articulo
            // setter loads directly in that case.
            if (this.Visible && this._lCargaPendiente)
            {
                this.procesarCargaArticulo();
            }
        }

        /// <summary>
        /// Evento que se produce cuando se carga el control. Utilizado para dibujar el control en modo diseño
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this._Modo_Diseño)
            {
                //suscribimos los eventos
                this.CtrlMethod_Suscripcion_Eventos_Diseño();
                // Design mode draws placeholders on load and, through the Resize subscription
                // above, again on every resize.
                this.CtrlMethod_Modo_Diseño();
            }
        }

        /// <summary>
        /// Método que cancela la suscrpción de eventos utilizado en modo diseño
        /// </summary>
        private void Form_Cancelar_Suscripcion_Eventos_Diseño()
        {
            this.Resize -= this.Evento_imgArticulo_Resize;
            this.SizeChanged -= this.Evento_imgArticulo_SizeChanged;

        }

        /// <summary>
        /// Método que realiza la suscripción de eventos utilizado en modo diseño
        /// </summary>
        private void CtrlMethod_Suscripcion_Eventos_Diseño()
        {
            this.Resize += new EventHandler(this.Evento_imgArticulo_Resize);
            this.SizeChanged += new EventHandler(this.Evento_imgArticulo_SizeChanged);

        }
        /// <summary>
        /// Indica que se ha redimensionado el control en modo normal
        /// </summary>
        private void Evento_imgArticulo_SizeChanged(Object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Indica que se ha redimensionado el control en modo diseño
        /// </summary>
        private void Evento_imgArticulo_Resize(Object sender, EventArgs e)
        {
            //aplico formato al control
            if (this._Modo_Diseño)
            {
                this.CtrlMethod_Modo_Diseño();
            }
        }
        /// <summary>
        /// función que calcula las medidas de cada imagen
        /// </summary>
        private void CtrlMethod_Calcular_Imagenes(int tnNumImagenes = 1)
        {
            //calculamos las medidas de cada imagen

            //el alto y el ancho lo calculamos en función de la orientación elegida y del numero de imagenes
            int nMin_Medida = Math.Min(this.Height, this.Width);
            // Worked example for the 148x148 default: three images give 148*3 = 444 > 148, so each
            // item is 148-30 = 118; one image gives 148 > 148 false, so the item is 148-10 = 138.
            // Items are always square, sized from the shorter side.
            if (nMin_Medida * tnNumImagenes > Math.Max(this.Height, this.Width))
            {
                //si hay varias imagenes que caben en el area, restamos 30 al alto y al ancho para que quepan todas --- si no hay scroll bar horizontal aparecen imagenes cortadas
                this._nMedidaItems = nMin_Medida - 30;
            }
            else
            {
                this._nMedidaItems = nMin_Medida - 10;//el alto dependerá del máximo que se pueda (Height)
            }
        }
        /// <summary>
        /// Función que recupera las imagenes de un artículo
        /// </summary>
        private void _ObtenerImagenes()
        {
            this._lTieneImagenes = false;
            this._nNumeroImagenes = 0;

            // With a blank code and the placeholder already shown, the table is left as it was.
            // Both flags are already reset above, so procesarCargaArticulo falls through without
            // clearing or reloading.
            if (string.IsNullOrWhiteSpace(_cArticulo) && this._lSinImagenCargado)
                return;

            if (string.IsNullOrWhiteSpace(this._cArticulo))
            {
                // A blank code yields an empty table that still has the IMAGEN column, so
                // CtrlMethod_Cargar_Imagenes takes its empty branch and draws one placeholder.
                this._dtImagenes = new DataTable();
                _dtImagenes.Columns.Add("IMAGEN");
            }
            else
            {
                _oArt = new brinoria.articulo.Articulo(this._cArticulo, "", "");
                this._oArt._Load();

                this._dtImagenes = _oArt._Recuperar_Imagenes();
                // A null or empty result leaves _lTieneImagenes false, and the control then shows
                // the single placeholder instead.
                if (this._dtImagenes != null && this._dtImagenes.Rows.Count > 0)
                {
                    this._lTieneImagenes = true;
                    this._nNumeroImagenes = this._dtImagenes.Rows.Count;
                }
            }
        }

        /// <summary>
        /// Función que recorre el DataTable con las imagenes y las muestra en el UserControl flowLayout
        /// </summary>
        private void CtrlMethod_Cargar_Imagenes()
        {
            int nPadding_1 = 2;
            int nPadding_2 = 1;
            if (this._dtImagenes != null && this._dtImagenes.Rows.Count > 0)
            {
                if (this._lGaleria)
                {
                    this.CtrlMethod_Calcular_Imagenes(this._nNumeroImagenes);
                    foreach (DataRow drImg in this._dtImagenes.Rows)
                    {
                        this.CtrlMethod_Cargar_Imagen(drImg["IMAGEN"].ToString());
                    }
                }
                else
                {
                    // Forcing the count to 1 makes the padding code below take its single-image
                    // branch even if the article has several rows.
                    this._nNumeroImagenes = 1;
                    this.CtrlMethod_Calcular_Imagenes(this._nNumeroImagenes);
                    this.CtrlMethod_Cargar_Imagen(this._dtImagenes.Rows[0]["IMAGEN"].ToString());
                }

                if (this._eOrientacion == Orientation.Horizontal)
                {
                    if (this._nNumeroImagenes > 1)
                    {
                        // Padding 2 on outer edges and 1 between neighbours gives a 2-pixel gap
                        // between items (1 + 1) and 2 on the ends. In this horizontal branch the
                        // between-item sides are left and right; the vertical branch applies the
                        // same rule to top and bottom.
                        this._oDicCtrlsImagenes[1].Padding = new Padding(nPadding_1, nPadding_1, nPadding_2, nPadding_1);//la primera no necesita padding horizontal
                        this._oDicCtrlsImagenes[this._oDicCtrlsImagenes.Count].Padding = new Padding(nPadding_2, nPadding_1, nPadding_1, nPadding_1);//la última no necesita padding horizontal
                        // The loop starts at key 2 and stops before Rows.Count, so it touches only
                        // the middle items. The first and last keys were already set just above.
                        for (int i = 2; i < this._dtImagenes.Rows.Count; i++)
                        {
                            this._oDicCtrlsImagenes[i].Padding = new Padding(nPadding_2, nPadding_1, nPadding_2, nPadding_1);
                        }
                    }
                    else
                    {
                        this._oDicCtrlsImagenes[this._nNumeroImagenes].Padding = new Padding(nPadding_1);//la unica imagen no necesita padding horizontal
                    }
                }
                else
                {
                    if (this._nNumeroImagenes > 1)
                    {
                        this._oDicCtrlsImagenes[1].Padding = new Padding(nPadding_1, nPadding_1, nPadding_1, nPadding_2);
                        this._oDicCtrlsImagenes[this._oDicCtrlsImagenes.Count].Padding = new Padding(nPadding_1, nPadding_2, nPadding_1, nPadding_1);
                        for (int i = 2; i < this._dtImagenes.Rows.Count; i++)
                        {
                            this._oDicCtrlsImagenes[i].Padding = new Padding(nPadding_1, nPadding_2, nPadding_1, nPadding_2);
                        }
                    }
                    else
                    {
                        this._oDicCtrlsImagenes[this._nNumeroImagenes].Padding = new Padding(nPadding_1);//la unica imagen no necesita padding horizontal
                    }
                }
            }
            else
            {//creamos una imagen vacia
                this.CtrlMethod_Calcular_Imagenes(1);
                this.CtrlMethod_Cargar_Imagen("");
            }
        }

        /// <summary>
        /// Función que crea un control temporal para ver como quedaría la maqueta
        /// </summary>
        private void CtrlMethod_Modo_Diseño()
        {
            this.CtrlMethod_Limpiar_Control();
            if (this._lGaleria)
            {
                // In design mode the gallery is shown with ten empty items, so the size is
                // calculated for ten.
                this.CtrlMethod_Calcular_Imagenes(10);
                for (int i = 0; i < 10; i++)
                {
                    this.CtrlMethod_Cargar_Imagen("");
                }
            }
            else
            {
                this.CtrlMethod_Calcular_Imagenes(1);
                this.CtrlMethod_Cargar_Imagen("");
            }
        }

        /// <summary>
        /// Función que carga una imagen en el control
        /// </summary>
        /// <param name="tcRutaImagen">ruta de la imagen</param>
        private void CtrlMethod_Cargar_Imagen(String tcRutaImagen)
        {
            imgArticuloItem oImagenArticuloItem;
            if (string.IsNullOrWhiteSpace(tcRutaImagen))
            {
                oImagenArticuloItem = new imgArticuloItem();
            }
            else
            {
                oImagenArticuloItem = new imgArticuloItem(tcRutaImagen, this._lZoom, false);
            }
            oImagenArticuloItem._Alto = oImagenArticuloItem._Ancho = this._nMedidaItems;
            // The zoom flag is set here for empty placeholders too, whose constructor does not
            // take it.
            oImagenArticuloItem._Zoom = this._lZoom;
            oImagenArticuloItem.Padding = new Padding(0);
            oImagenArticuloItem._CodigoArticulo = _Articulo;
            this.ewFlowLayout.Controls.Add(oImagenArticuloItem);
            oImagenArticuloItem._AutoLoad = true;
            oImagenArticuloItem._RutaElemento = tcRutaImagen;

            // Only the last path loaded sets this flag. It ends up true only when the control
            // holds the empty placeholder, and _ObtenerImagenes and procesarCargaArticulo read it
            // to avoid rebuilding that placeholder again for a blank code.
            this._lSinImagenCargado = string.IsNullOrWhiteSpace(tcRutaImagen);

            //Añadimos el control al diccionario para poder modificarlo posteriormente sin necesidad de recorrer los controles del flowPanel
            this._oDicCtrlsImagenes.Add(this._oDicCtrlsImagenes.Count + 1, oImagenArticuloItem);
        }

        /// <summary>
        /// Elimina todo el contenido del control
        /// </summary>
        private void CtrlMethod_Limpiar_Control()
        {
            //si ya hay imagenes las borro
            foreach (var ctrl in this._oDicCtrlsImagenes.Values)
            {
                // Disposing a WinForms control also removes it from its parent, so the flow panel
                // is emptied without calling Controls.Clear.
                ctrl.Dispose();
            }
            // Clearing here is what restarts the dictionary keys at 1 for the next load.
            this._oDicCtrlsImagenes.Clear();
        }

        /// <summary>
        /// Establece la orientación de las imagenes
        /// </summary>
        private void CtrlMethod_Fijar_Orientacion()
        {
            switch (this._eOrientacion)
            {
                case Orientation.Horizontal:
                    this.ewFlowLayout.FlowDirection = FlowDirection.LeftToRight;
                    break;
                case Orientation.Vertical:
                    this.ewFlowLayout.FlowDirection = FlowDirection.TopDown;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Realiza un refresh del control.
        /// Utilizado para vaciar el control cuando en un documento se produce un cambio de artículo.
        /// </summary>
        public void _Refresh()
        {
            // The document is accessed through dynamic, so _Numero is resolved at run time and any
            // document type that exposes it can be used.
            if ((dynamic)this._oDocumento == null)
                return;

            // Si cambia el artículo del documento, vaciamos el control
            if (string.IsNullOrWhiteSpace(((dynamic)this._oDocumento)._Numero))
            {
                this.CtrlMethod_Limpiar_Control();
                // Resetting the stored code means that setting the same article again afterwards
                // counts as a change in the _Articulo setter and reloads the images.
                this._cArticulo = string.Empty;
            }
        }

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewFlowLayout = new ewFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // ewFlowLayout
            // 
            this.ewFlowLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayout.AutoScroll = true;
            this.ewFlowLayout.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayout.Name = "ewFlowLayout";
            this.ewFlowLayout.Size = new System.Drawing.Size(148, 148);
            this.ewFlowLayout.TabIndex = 0;
            this.ewFlowLayout.WrapContents = false;
            this.ewFlowLayout.VerticalScroll.Visible = false;
            // 
            // imgArticulo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewFlowLayout);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "imgArticulo";
            this.Size = new System.Drawing.Size(148, 148);
            this.ResumeLayout(false);
        }
    }
}
