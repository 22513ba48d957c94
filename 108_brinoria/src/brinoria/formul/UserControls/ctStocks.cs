/*
 * Shows stock figures for the article on the current document line: units in stock, pending to
 * receive and pending to serve, plus box and weight figures when company variables turn them on.
 * _Refresh copies the line's article, size and colour into a shared StockArt request and stamps it
 * with a new Guid. It then recalculates either synchronously on the calling thread or through up
 * to three delegate calls on the thread pool, whose callbacks marshal their results back with
 * Invoke. The Guid lets late results from an earlier line be recognised and dropped. Company
 * variables read in the constructor decide visibility and which boxes are hidden, and the headings
 * and panels let the user drag the whole control around its form.
 */
#pragma warning disable 168, 169, 219, 612
namespace brinoria.formul.UserControls {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.CSharp.RuntimeBinder;
    using brinoria.interficies;
    using brinoria.objetos;
    using velnetor;
    using brinoria.txtbox.UserControls;
    using brinoria.@global;
    using brinoria.@global.Diccionarios;
    
    /// <summary>
    /// _Refresh dereferences _Documento at the line-count check, so a document must be assigned
    /// before it is called. _Linea may stay null, which only clears the boxes.
    /// </summary>
    public class ctStocks : UserControl, IObjetoDocumento, IObjetoRefresh, IObjetoLinea {
        
        /// <summary>
        /// Set from company variable wl_peso. It keeps the weight panel in the layout and enables
        /// the Peso calculation for articles whose _Con_Peso is true.
        /// </summary>
        protected internal bool _lPeso;
        
        private bool _lReservas;
        
        private bool _lRespend;
        
        private bool _lEstadoPed;
        
        private bool _lSeries;
        
        private bool _lPdtesAsignar;
        
        private bool _lRecanvis;
        
        /// <summary>
        /// _lColor, _lCajas and _lStockCaja together decide the box columns. The box boxes stay
        /// only when _lColor is false and both _lCajas and _lStockCaja are true. _lStockCaja on its
        /// own also triggers the Cajas calculation.
        /// </summary>
        protected internal bool _lColor;
        
        protected internal bool _lCajas;
        
        protected internal bool _lStockCaja;
        
        /// <summary>
        /// Single request object reused for every calculation. Its article, size, colour, date,
        /// warehouse and calculation type are rewritten before each run, and the synchronous path
        /// also reads its totals back from it.
        /// </summary>
        private StockArt _oStockArt;
        
        private bool _Fase2;
        
        /// <summary>
        /// Numeric format string from the units mask. Every ToString that fills a figure box uses
        /// it, so all figures share one format.
        /// </summary>
        private string _cMascaraUnitats;
        
        /// <summary>
        /// Almacena el dataTable con los almacenes.
        /// </summary>
        private System.Data.DataTable _dtAlmacenes = new System.Data.DataTable();
        
        /// <summary>
        /// Dynamic line object. _Articulo, _Color, _Talla and _oArticulo are resolved at run time,
        /// so a missing member only fails when that statement is reached.
        /// </summary>
        private dynamic _oLinea;
        
        private dynamic _oDocumento;
        
        private bool _bReadOnly;
        
        /// <summary>
        /// Each kind of async request keeps its own delegate instance, so its callback can call
        /// EndInvoke on the same instance that started it. Starting a new request of the same kind
        /// replaces the field.
        /// </summary>
        private CreateStockArtAsync _oDelegadoStockArtAsync;
        
        private CreateStockArtPesoAsync _oDelegadoStockArtPesoAsync;
        
        private CreateStockArtCajasAsync _oDelegadoStockArtCajasAsync;
        
        /// <summary>
        /// Stamp of the latest request, renewed only in _Refresh. Callbacks compare the returned
        /// _Guid against it and ignore any result carrying an older stamp.
        /// </summary>
        private System.Guid _oCurrentGuid;

        /// <summary>
        /// Chooses between the pool-based path and the synchronous path in _Refresh and in the
        /// warehouse change handler. It starts false until set.
        /// </summary>
        private bool _lAsincronismo;

        private System.Drawing.Color _oColorFuenteTitulo = System.Drawing.SystemColors.ControlLightLight;
        
        private System.Drawing.Color _oColorFondoTitulo = System.Drawing.SystemColors.ControlDark;
        
        private System.Diagnostics.Stopwatch _oRendimientoReal = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Warehouse code the user last picked in the selector, paired with the document header
        /// warehouse at that moment. _Refresh keeps the pick only while the document has a number
        /// and its header warehouse still equals _lTempAlmacenDoc.
        /// </summary>
        private string _lTempAlmacen;
        private string _lTempAlmacenDoc;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Obtiene o establece el color de la fuente de los títulos.
        /// </summary>
        /// <value>Color del texto en formato Color</value>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(System.Drawing.Color), "ControlLightLight")]
        [Description("Color de la fuente de títulos.")]
        [Localizable(false)]
        [DisplayName("Color fuente títulos")]
        public System.Drawing.Color _ColorFuenteTitulo {
            get {
                return this._oColorFuenteTitulo;
            }
            // Pushes the colour to all ten heading labels at once. A label added to the layout
            // needs adding here and in _ColorFondoTitulo too.
            set {
                this._oColorFuenteTitulo = value;
                // Asigno el color a todos los labels de encarbezado
                this.lblAlmacen.ForeColor = value;
                this.lblStockArticulo.ForeColor = value;
                this.lblPendienteRecibir.ForeColor = value;
                this.lblPendienteServir.ForeColor = value;
                this.lblStockPeso.ForeColor = value;
                this.lblModelos.ForeColor = value;
                this.lblPendienteAsignar.ForeColor = value;
                this.lblPedido.ForeColor = value;
                this.lblReservadas.ForeColor = value;
                this.lblStockVirtual.ForeColor = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el color del fondo de los títulos.
        /// </summary>
        /// <value>Color del fondo en formato Color</value>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(System.Drawing.Color), "Gray")]
        [Description("Color del fondo de títulos.")]
        [Localizable(false)]
        [DisplayName("Color fondo títulos")]
        public System.Drawing.Color _ColorFondoTitulo {
            get {
                return this._oColorFondoTitulo;
            }
            // Same ten labels as _ColorFuenteTitulo, here for the background. The designer starts
            // them at ControlDark.
            set {
                this._oColorFondoTitulo = value;
                // Asigno el color a todos los labels de encarbezado
                this.lblAlmacen.BackColor = value;
                this.lblStockArticulo.BackColor = value;
                this.lblPendienteRecibir.BackColor = value;
                this.lblPendienteServir.BackColor = value;
                this.lblStockPeso.BackColor = value;
                this.lblModelos.BackColor = value;
                this.lblPendienteAsignar.BackColor = value;
                this.lblPedido.BackColor = value;
                this.lblReservadas.BackColor = value;
                this.lblStockVirtual.BackColor = value;
            }
        }
        
        public object _Linea {
            get {
                return this._oLinea;
            }
            set {
                this._oLinea = value;
            }
        }
        
        public dynamic _Documento {
            get {
                return this._oDocumento;
            }
            set {
                this._oDocumento = value;
                if (this._oDocumento != null) {
                    if (this._oDocumento._StockArt != null) {
                    }
                }
            }
        }
        
        public bool _ReadOnly {
            get {
                return this._bReadOnly;
            }
            // True disables the warehouse selector and all thirteen value boxes, and false
            // re-enables them. The heading labels and panels are left as they are, so dragging
            // still works.
            set {
                this._bReadOnly = value;
                this.txtAlmacen1.Enabled = !value;
                this.txtStockCajas.Enabled = !value;
                this.txtStockUnidades.Enabled = !value;
                this.txtRecibirCajas.Enabled = !value;
                this.txtRecibirUnidades.Enabled = !value;
                this.txtServirCajas.Enabled = !value;
                this.txtServirUnidades.Enabled = !value;
                this.txtStockPeso.Enabled = !value;
                this.txtModelos.Enabled = !value;
                this.txtPendieteAsignar.Enabled = !value;
                this.txtLineaPedido.Enabled = !value;
                this.txtPedido.Enabled = !value;
                this.txtReservadasUnidades.Enabled = !value;
                this.txtStockVirtual.Enabled = !value;
            }
        }
        
        /// <summary>
        /// Obtiene o establece si la consulta de stocks se realiza de forma síncrona o asíncrona
        /// </summary>
        /// <value>True o False</value>
        [DefaultValue(true)]
        [Browsable(false)]
        [Description("Obtiene o establece si la consulta de stocks se realiza de forma síncrona o asíncrona")]
        public bool _Asincronismo {
            get {
                return this._lAsincronismo;
            }
            set {
                this._lAsincronismo = value;
            }
        }

        /// <summary>
        /// Static, so one setting covers every ctStocks instance. The backing field starts true,
        /// which keeps ClassMethod_WriteTrace silent until it is set to false.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(false)]
        [Description("Obtiene o establece si se graban líneas en la traza")]
        public static bool _OmitirTraza {
            get {
                return _lOmitirTraza;
            }
            set {
                _lOmitirTraza = value;
            }
        }

        private static bool _lOmitirTraza = true;

        /// <summary>
        /// Fallback warehouse read from wc_almacen. _Refresh uses it when the document header has
        /// no warehouse, and it can be empty.
        /// </summary>
        private string _lcAlmacen = "";

        private void cmbAlmacen_SelectedIndexChanged(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// TextBox whose Text setter runs on the thread that owns the handle. From a pool thread it
        /// blocks in Invoke until the UI thread has applied the value.
        /// </summary>
        private class ewtxtboxSafe : System.Windows.Forms.TextBox {

            // Sobre escrives el campo Text
            public override string Text {
                get {
                    return base.Text;
                }
                set {

                    // The anonymous method captures value, so the text applied on the UI thread is
                    // the one passed to the setter.
                    MethodInvoker x = delegate () {
                        base.Text = value;
                    };

                    if (this.InvokeRequired) {
                        this.Invoke(x);
                    } else {
                        x();
                    }
                }
            }
        }

        /// <summary>
        /// Reads company variables and lays out the panels only in the running executable. In the
        /// designer the control keeps its designer layout and visibility.
        /// </summary>
        public ctStocks() {

            this.InitializeComponent();

            if (!this.DesignMode) {
                if ((EW_GLOBAL._EsEjecutable)
                            && (!this.DesignMode)) {

                    // Runs before any document has been assigned, so here _oStockArt always comes
                    // from the new StockArt branch.
                    _Leer_Variables_Publicas();

                    // Comprobamos si es un perfil o si el control ha de salir en el gasto
                    if ((EW_GLOBAL._EdicionPerfiles == false)
                                && ((Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_EXIS")) == false))) {
                        // Hidden when profiles are not being edited and WL_EXIS is false. Because
                        // _Refresh and Recalcular_StockArtAsync return at once while invisible, a
                        // hidden control never calculates stock.
                        this.Visible = false;
                    } else {
                        // Panels are packed before the control is shown, so the first paint
                        // already has the final width and height.
                        this._Ocultar_Mover_Controles();
                        this.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Entry point after the current line or document changes. It resolves the warehouse,
        /// returns early with blanked boxes when there is nothing to calculate, fills the request
        /// and starts a synchronous or async recalculation.
        /// </summary>
        public void _Refresh() {

            if (!this.Visible) {
                return;
            }
            
            // A thread name can be assigned only once, so it is set only when still empty. Pool
            // threads are skipped because they are reused across requests.
            if(String.IsNullOrWhiteSpace(Thread.CurrentThread.Name) && (!Thread.CurrentThread.IsThreadPoolThread)) {
                Thread.CurrentThread.Name = "ctStocks => MAIN";
            }

            Stopwatch VarStopwatch = Stopwatch.StartNew();

            if ((this._Documento != null)) {
                // Forgets the user's warehouse pick for an unnumbered document, or when the header
                // warehouse differs from the one stored with the pick. Example: pick "02" while
                // the header is "01", then change the header to "03". The pick is dropped and the
                // selector returns to "03".
                if (string.IsNullOrWhiteSpace(this._Documento._Numero) || this._Documento._Cabecera._Almacen != _lTempAlmacenDoc) {
                    _lTempAlmacen = null;
                }

                if(_lTempAlmacen == null) {
                    if(!String.IsNullOrWhiteSpace(this._Documento._Cabecera._Almacen)) {
                        // With no pick in force, the selector follows the header warehouse, or
                        // wc_almacen when the header is blank.
                        this.txtAlmacen1._Codigo = this._Documento._Cabecera._Almacen;
                    } else {
                        this.txtAlmacen1._Codigo = _lcAlmacen;
                    }
                }
            }

            // A document with no lines makes the selector read-only and blanks every figure. The
            // read-only state is lifted again further down, once a line with an article is found.
            if (this._oDocumento._Lineas.Count == 0) {
                txtAlmacen1._ReadOnly = true;

                if(this._lAsincronismo) {
                    this.Limpiar_ControlesAsync();
                } else {
                    this.Limpiar_Controles();
                }
                return;
            }

            // No current line, or a line without an article, leaves all boxes blank and starts no
            // calculation.
            if ((this._oLinea == null)) {
                if(this._lAsincronismo) {
                    this.Limpiar_ControlesAsync();
                } else {
                    this.Limpiar_Controles();
                }
                return;
            } else if ((string.IsNullOrWhiteSpace(this._oLinea._Articulo))) {
                if (this._lAsincronismo) {
                    this.Limpiar_ControlesAsync();
                } else {
                    this.Limpiar_Controles();
                }
                return;
            }

            // Date is always today. Warehouse and calculation type are filled later inside the
            // recalculation methods, because they depend on the selector and the article.
            this._oStockArt._Articulo = this._oLinea._Articulo;
            this._oStockArt._Fecha = System.DateTime.Today;
            this._oStockArt._Color = this._oLinea._Color;
            this._oStockArt._Talla = this._oLinea._Talla;
            // New stamp for this round, so async results still in flight from the previous line no
            // longer match and are discarded.
            this._oCurrentGuid = Guid.NewGuid();

            this.txtAlmacen1._ReadOnly = false;

            // Comprobar que la llamada a este procedimiento es viable   
            if(this._lAsincronismo) {
                this.Recalcular_StockArtAsync();               
            } else {
                this.Recalcular_StockArt();
            }
            
        }

        
        /// <summary>
        /// Each box is set through _ewTextBoxSetText, so every box makes its own thread check and
        /// its own Invoke when called off the UI thread.
        /// </summary>
        private void Limpiar_Controles() {
            this._ewTextBoxSetText(this.txtRecibirUnidades, "");
            this._ewTextBoxSetText(this.txtServirUnidades, "");
            this._ewTextBoxSetText(this.txtStockUnidades, "");
            this._ewTextBoxSetText(this.txtStockPeso, "");
            this._ewTextBoxSetText(this.txtRecibirCajas, "");
            this._ewTextBoxSetText(this.txtServirCajas, "");
            this._ewTextBoxSetText(this.txtStockCajas, "");
            this._ewTextBoxSetText(this.txtLineaPedido, "");
            this._ewTextBoxSetText(this.txtModelos, "");
            this._ewTextBoxSetText(this.txtPedido, "");
            this._ewTextBoxSetText(this.txtPendieteAsignar, "");
            this._ewTextBoxSetText(this.txtReservadasUnidades, "");
            this._ewTextBoxSetText(this.txtStockVirtual, "");
        }

        /// <summary>
        /// All thirteen boxes are blanked in one marshalled call. InvokeRequired is checked on
        /// txtStockUnidades alone because every box lives on the same UI thread.
        /// </summary>
        private void Limpiar_ControlesAsync() {
            MethodInvoker delegado = delegate () {
                this.txtRecibirUnidades.Text = "";
                this.txtServirUnidades.Text = "";
                this.txtStockUnidades.Text = "";
                this.txtStockPeso.Text = "";
                this.txtRecibirCajas.Text = "";
                this.txtServirCajas.Text = "";
                this.txtStockCajas.Text = "";
                this.txtLineaPedido.Text = "";
                this.txtModelos.Text = "";
                this.txtPedido.Text = "";
                this.txtPendieteAsignar.Text = "";
                this.txtReservadasUnidades.Text = "";
                this.txtStockVirtual.Text = "";
            };

            if (this.txtStockUnidades.InvokeRequired) {
                this.txtStockUnidades.Invoke(delegado);
            } else {
                delegado();
            }
        }

        // Wrapper - Llamaremos a está expresión que se encargará de generar el hilo y llamar a nuestra función asíncrona

        public void Recalcular_StockArtAsync() {

            // Also reached from the warehouse change handler, so it repeats the visibility check
            // made by _Refresh.
            if(!this.Visible) {
                return;
            }

            Stopwatch VarStopwatch = Stopwatch.StartNew();

            // Restarted at the start of every async round; the local stopwatch above is separate.
            this._oRendimientoReal = Stopwatch.StartNew();

            // Limpiamos los controles
            this.Limpiar_ControlesAsync();

            // Si el campo Articulo está en blanco, no realizamos el cálculo de stock
            if (String.IsNullOrWhiteSpace(_oStockArt._Articulo)) {
                return;
            }

            if (this._oLinea == null) {
                return;
            }

            // Si en el combo, se ha seleccionado TODOS, dejamos en blanco el campo Almacén para que busque en todos
            if (this.txtAlmacen1._Codigo == "ST") {
                // "ST" in the selector stands for every warehouse, sent to the calculation as an
                // empty warehouse code.
                this._oStockArt._Almacen = "";
            } else {
                this._oStockArt._Almacen = this.txtAlmacen1._Codigo;
            }

            // Si el artículo usa series, calculamos por modelos o por series
            if ((this._oLinea._oArticulo != null) && this._oLinea._oArticulo._UsaSeries) {
                // For series articles, one with a model asks for Modelos and one without asks for
                // Series. The synchronous path uses Stocks or Stocks2 for the second case instead.
                if (!String.IsNullOrWhiteSpace(this._oLinea._oArticulo._Modelo)) {
                    // Calculamos los modelos pendientes de asignar según el stock total del artículo
                    this._oStockArt._TipoCalculo = Stock.TipoCalculo.Modelos;

                } else {

                    this._oStockArt._TipoCalculo = Stock.TipoCalculo.Series;
                }

            } else {

                // Variable para lanzar el stock alternativo.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock"))) {
                    // wl_optmstock switches non-series articles to the Stocks2 calculation.
                    this._oStockArt._TipoCalculo = Stock.TipoCalculo.Stocks2;
                } else {
                    this._oStockArt._TipoCalculo = Stock.TipoCalculo.Stocks;
                }
            }


            // Starts the main request at once. The box and weight requests below run in parallel
            // with it, so their results may reach the boxes in any order.
            ExecuteGetStockAsync();

            // Comprobamos si el artículo es bloqueado por cajones
            if (this._lStockCaja) {
                // The box calculation depends only on _lStockCaja, not on the article.
                ExecuteGetStockCajasAsync();
            }

            // Comprobamos si el artículo está informado como ancho variable
            if (this._lPeso && (this._oLinea._oArticulo != null) && this._oLinea._oArticulo._Con_Peso) {
                // Weight needs both the company flag and an article marked _Con_Peso. A line
                // without a loaded _oArticulo skips it.
                ExecuteGetStockPesoAsync();
            }

            // Comprobamos que la FASE2 esté activa
            if (this._Fase2) {
                // These boxes belong to the hidden second-row panels. Here they are blanked
                // through the marshalling helper, which is needed if this method is ever called
                // off the UI thread.
                this._ewTextBoxSetText(this.txtLineaPedido, "");
                this._ewTextBoxSetText(this.txtModelos, "");
                this._ewTextBoxSetText(this.txtPedido, "");
                this._ewTextBoxSetText(this.txtPendieteAsignar, "");
                this._ewTextBoxSetText(this.txtReservadasUnidades, "");
                this._ewTextBoxSetText(this.txtStockVirtual, "");
            }
        }

        /// <summary>
        /// Runs on the calling thread. BeginInvoke hands StockArt.GetCalculatedStockArt to the
        /// thread pool and CallBackStockAsync receives the result.
        /// </summary>
        private void ExecuteGetStockAsync() {

            Stopwatch VarStopwatch = Stopwatch.StartNew();

            // This runs before BeginInvoke, so it names the caller's thread, not the pool thread.
            // Once _Refresh has named the main thread, this does nothing there.
            if(String.IsNullOrWhiteSpace(Thread.CurrentThread.Name)) {
                Thread.CurrentThread.Name = "ExecuteGetStock => " + this._oCurrentGuid.ToString();
            }

            // Por parámetros, le asignamos la fecha de hoy y los datos del artículo y la fase
            this._oDelegadoStockArtAsync = new CreateStockArtAsync(StockArt.GetCalculatedStockArt);

            // Guid, date, warehouse, article, size, colour and type are passed as values when the
            // call starts. Later changes to _oStockArt do not affect a request already in flight.
            this._oDelegadoStockArtAsync.BeginInvoke(this._oCurrentGuid, this._oStockArt._Fecha, this._oStockArt._Almacen, this._oStockArt._Articulo, this._oStockArt._Talla, this._oStockArt._Color, this._oStockArt._TipoCalculo, new AsyncCallback(CallBackStockAsync), null);
        }

        /// <summary>
        /// Función CallBack que será llamada una vez el BeginInvoke haya finalizado con la nueva gestión asíncrona
        /// </summary>
        /// <param name="toIAsyncResult">Es la interfaz IAsyncResult que nos devolverá el BeginInvoke</param>
        private void CallBackStockAsync(System.IAsyncResult toIAsyncResult) {

            // Runs on a pool thread when the main calculation ends. It writes the units figures
            // for serve, receive and stock.
            StockArt loStock;
            try {

                // EndInvoke rethrows any exception raised in the calculation. The empty catch then
                // leaves the boxes as the earlier clear left them.
                loStock = this._oDelegadoStockArtAsync.EndInvoke(toIAsyncResult);

                // Example: the user moves from line A to line B before A's result arrives.
                // _Refresh has already replaced the Guid, so A's figures are ignored and only B's
                // reach the boxes.
                if(loStock._Guid == this._oCurrentGuid) {
                    // Método a efectuar para actualizar la UI
                    MethodInvoker loLocDelegate = delegate () {
                        this.txtServirUnidades.Text = loStock._Total_Pedidos_Venta.ToString(this._cMascaraUnitats);
                        this.txtRecibirUnidades.Text = loStock._Total_Pedidos_Compra.ToString(this._cMascaraUnitats);
                        this.txtStockUnidades.Text = loStock._Total_Existencias.ToString(this._cMascaraUnitats);
                    };

                    // Pool thread here, so the update is marshalled with Invoke and waits until
                    // the UI thread has run it.
                    if (this.txtServirUnidades.InvokeRequired) {
                        this.txtServirUnidades.Invoke(loLocDelegate);
                    } else {
                        loLocDelegate();
                    }
                }

            } catch (Exception) {

            } finally {
                // Cerramos el handle
                toIAsyncResult.AsyncWaitHandle.Close();
            }
        }

        // Cálculo pendiente recibir
        private void ExecuteGetStockCajasAsync() {
            // Same flow as the main request, with its own delegate field and callback so both can
            // be in flight at once.
            Stopwatch VarStopwatch = Stopwatch.StartNew();

            this._oDelegadoStockArtCajasAsync = new CreateStockArtCajasAsync(StockArt.GetCalculatedStockArt);
            
            // The type is fixed to Cajas here rather than read from _oStockArt._TipoCalculo, so
            // the box figures do not follow the Modelos, Series or Stocks choice.
            this._oDelegadoStockArtCajasAsync.BeginInvoke(this._oCurrentGuid, this._oStockArt._Fecha, this._oStockArt._Almacen, this._oStockArt._Articulo, this._oStockArt._Talla, this._oStockArt._Color, Stock.TipoCalculo.Cajas, new System.AsyncCallback(CallBackCajasAsync), null);
        }

        /// <summary>
        /// Writes the box-column figures. Any exception from EndInvoke or the update is discarded.
        /// </summary>
        private void CallBackCajasAsync(System.IAsyncResult toIAsyncResult) {
            StockArt loStock;
            try {
                loStock = this._oDelegadoStockArtCajasAsync.EndInvoke(toIAsyncResult);

                // Same Guid rule as the main callback: box results from an older round are
                // ignored.
                if(loStock._Guid == this._oCurrentGuid) {
                    // Método a efectuar para actualizar la UI
                    MethodInvoker loLocDelegate = delegate () {
                        this.txtServirCajas.Text = loStock._Total_Pedidos_Venta.ToString(this._cMascaraUnitats);
                        this.txtRecibirCajas.Text = loStock._Total_Pedidos_Compra.ToString(this._cMascaraUnitats);
                        this.txtStockCajas.Text = loStock._Total_Existencias.ToString(this._cMascaraUnitats);
                    };

                    // txtServirUnidades serves only as the thread probe; the boxes written are the
                    // box-column ones, all on the same UI thread.
                    if (this.txtServirUnidades.InvokeRequired) {
                        this.txtServirUnidades.Invoke(loLocDelegate);
                    } else {
                        loLocDelegate();
                    }
                }
            } catch (Exception) {
            } 
        }

        /// <summary>
        /// Same flow as the other two requests, with the calculation type fixed to Peso.
        /// </summary>
        public void ExecuteGetStockPesoAsync() {
            Stopwatch VarStopwatch = Stopwatch.StartNew();

            // Por parámetros, le asignamos la fecha de hoy y los datos del artículo y la fase
            this._oDelegadoStockArtPesoAsync = new CreateStockArtPesoAsync(StockArt.GetCalculatedStockArt);
            
            this._oDelegadoStockArtPesoAsync.BeginInvoke(this._oCurrentGuid, this._oStockArt._Fecha, this._oStockArt._Almacen, this._oStockArt._Articulo, this._oStockArt._Talla, this._oStockArt._Color, Stock.TipoCalculo.Peso, new System.AsyncCallback(CallBackPesoAsync), null);
        }

        /// <summary>
        /// Only _Total_Existencias is used from the weight result, because the weight panel has a
        /// single box.
        /// </summary>
        private void CallBackPesoAsync(System.IAsyncResult toIAsyncResult) {
            StockArt loStock;
            try {
                loStock = this._oDelegadoStockArtPesoAsync.EndInvoke(toIAsyncResult);

                // Weight results from an older round are ignored by the same Guid comparison.
                if (loStock._Guid == this._oCurrentGuid) {
                    // Método a efectuar para actualizar la UI
                    MethodInvoker loLocDelegate = delegate () {
                        this.txtStockPeso.Text = loStock._Total_Existencias.ToString(this._cMascaraUnitats);
                    };

                    if (this.txtServirUnidades.InvokeRequired) {
                        this.txtServirUnidades.Invoke(loLocDelegate);
                    } else {
                        loLocDelegate();
                    }
                }
            } catch(Exception) {

            }
        }

        /// <summary>
        /// Sets one box's text on the thread that owns it, either directly or through a blocking
        /// Invoke.
        /// </summary>
        private void _ewTextBoxSetText(ewtextbox toControl, string tcNuevoTexto) {
            MethodInvoker delegado = delegate () {
                toControl.Text = tcNuevoTexto;
            };

            if (toControl.InvokeRequired) {
                toControl.Invoke(delegado);
            } else {
                delegado();
            }
        }

        /// <summary>
        /// Calls to this method are removed from builds without the DEBUG symbol. In DEBUG builds
        /// it still prints nothing while _OmitirTraza is true.
        /// </summary>
        [Conditional("DEBUG")]
        private static void ClassMethod_WriteTrace(string tcMissatge) {

            if(_OmitirTraza) {
                return;
            }

            // Example output: "msg por el Thread nº : 7 ThreadState: Running ThreadPool: False".
            tcMissatge = tcMissatge + " por el Thread nº : " + Thread.CurrentThread.ManagedThreadId.ToString();
            tcMissatge += " ThreadState: " + Thread.CurrentThread.ThreadState.ToString();
            tcMissatge += " ThreadPool: " + Thread.CurrentThread.IsThreadPoolThread.ToString();

            Trace.WriteLine(tcMissatge);
        }

        /// <summary>
        /// Método que recalcula stock del artículo y Series, según los parámetros seleccionados.
        /// </summary>
        public void Recalcular_StockArt() {
            // Runs every calculation one after another on the calling thread, reusing _oStockArt
            // for each. Each set of totals must be copied to the boxes before the next _GetStock
            // overwrites them.
            Stopwatch VarStopwatch = Stopwatch.StartNew();

            // Limpiamos los controles
            this.Limpiar_Controles();

            // Si el campo Articulo está en blanco, no realizamos el cálculo de stock
            if (String.IsNullOrWhiteSpace(_oStockArt._Articulo)) {
                return;
            }

            if (this._oLinea == null) {
                return;
            }

            // Si en el combo, se ha seleccionado TODOS, dejamos en blanco el campo Almacén para que busque en todos
            if (this.txtAlmacen1._Codigo == "ST") {
                // "ST" again means all warehouses and becomes an empty code.
                this._oStockArt._Almacen = "";
            } else {
                this._oStockArt._Almacen = this.txtAlmacen1._Codigo;
            }

            // Si el artículo usa series y tiene modelo, calculamos los modelos pendientes de asignar
            if ((this._oLinea._oArticulo != null) && this._oLinea._oArticulo._UsaSeries && !String.IsNullOrWhiteSpace(this._oLinea._oArticulo._Modelo)) {
                // Only series articles with a model get Modelos here. Series articles without one
                // fall through to Stocks2 or Stocks, unlike the async path.
                this._oStockArt._TipoCalculo = Stock.TipoCalculo.Modelos;

            } else if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_optmstock"))) {
                // Variable para lanzar el stock alternativo.
                this._oStockArt._TipoCalculo = Stock.TipoCalculo.Stocks2;
                
            } else {
                this._oStockArt._TipoCalculo = Stock.TipoCalculo.Stocks;
            }

            // Desactivamos el cálculo automático de costes y calculamos el stock
            this._oStockArt._CalcularCostes = false;
            // Cost calculation is off only for this first units call and is switched back on
            // afterwards. The box and weight calls below therefore run with _CalcularCostes true.
            this._oStockArt._GetStock();
            this._oStockArt._CalcularCostes = true;
            
            // These must be read now: the box and weight calls below reuse _oStockArt and replace
            // its totals.
            this.txtServirUnidades.Text = this._oStockArt._Total_Pedidos_Venta.ToString(this._cMascaraUnitats);
            this.txtRecibirUnidades.Text = this._oStockArt._Total_Pedidos_Compra.ToString(this._cMascaraUnitats);
            this.txtStockUnidades.Text = this._oStockArt._Total_Existencias.ToString(this._cMascaraUnitats); 

            // Comprobamos si el artículo es bloqueado por cajones
            if (this._lStockCaja) {
                // Switching _TipoCalculo on the shared object leaves it set to Cajas or Peso after
                // this method, until the next recalculation sets it again.
                this._oStockArt._TipoCalculo = Stock.TipoCalculo.Cajas;
                this._oStockArt._GetStock();

                this.txtServirCajas.Text = this._oStockArt._Total_Pedidos_Venta.ToString(this._cMascaraUnitats);
                this.txtRecibirCajas.Text = this._oStockArt._Total_Pedidos_Compra.ToString(this._cMascaraUnitats);
                this.txtStockCajas.Text = this._oStockArt._Total_Existencias.ToString(this._cMascaraUnitats); 
            }

            // Comprobamos si el artículo está informado como ancho variable
            if (this._lPeso && (this._oLinea._oArticulo != null) && this._oLinea._oArticulo._Con_Peso) {
                // Weight needs the company flag and an article marked _Con_Peso, as in the async
                // path.
                this._oStockArt._TipoCalculo = Stock.TipoCalculo.Peso;
                this._oStockArt._GetStock();
                this.txtStockPeso.Text = this._oStockArt._Total_Existencias.ToString(this._cMascaraUnitats); 
            }

            //Comprobamos que la FASE2 esté activa
            if (this._Fase2) {
                // Runs on the calling thread, so the second-row boxes are written directly.
                this.txtLineaPedido.Text = "";
                this.txtModelos.Text = "";
                this.txtPedido.Text = "";
                this.txtPendieteAsignar.Text = "";
                this.txtReservadasUnidades.Text = "";
                this.txtStockVirtual.Text = "";
            }
           
        }

        /// <summary>
        /// Loads the company flags, the units mask and the default warehouse that the layout and
        /// recalculations read later.
        /// </summary>
        private void _Leer_Variables_Publicas() {

            if(this._Documento != null) {
                // Reuses the document's StockArt when a document is already assigned.
                this._oStockArt = this._Documento._StockArt;
            }

            // Variables que utilizaremos para saber si están informados los campos a mostrar
            if(_oStockArt == null) {
                // Without a document's StockArt, a new request object is created for this control.
                _oStockArt = new StockArt(true, 1000);
            }
            
            // Recuperamos el estado de las variables de empresa
            this._lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            this._lReservas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_reservas"));
            this._lRespend = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_respend"));
            this._lEstadoPed = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_estadoped"));
            this._lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
            this._lPdtesAsignar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pdtesasignar"));
            this._lRecanvis = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recanvis"));
            this._lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            this._lCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            this._lStockCaja = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock_caja"));
            // Fetched once here. Later changes to the mask are not seen until a new control is
            // built.
            this._cMascaraUnitats = EW_GLOBAL._GetMascaraNet(KeyDiccionarioMascara.wc_unidades);
            // May be empty. _Refresh then writes an empty code into the selector when the header
            // has none either.
            this._lcAlmacen = Convert.ToString(EW_GLOBAL._GetVariable("wc_almacen"));

        }

        /// <summary>
        /// Packs the panels left to right, removing space for hidden columns and sizing the control
        /// to what remains. It runs in the constructor and on every SizeChanged.
        /// </summary>
        protected internal virtual void _Ocultar_Mover_Controles() {
            // En ambos perfiles de diseño y Exe, no afecta a esta función
            if ((DesignMode) || (EW_GLOBAL._EsEjecutable == false))
                return;

            // Box columns go whenever colour is on, or when either box flag is off.
            if (this._lColor || !this._lCajas || !this._lStockCaja) {
                // Ocultamos los controles para stock de cajas
                if (this.txtStockCajas.Visible) {
                    this.txtStockCajas.Visible = false;
                    // Example: the stock panel shrinks from 143 to 103, and txtStockUnidades moves
                    // to x=3 with width 103-8=95. Guarded by the box's Visible state, so a repeat
                    // call after it is hidden changes nothing.
                    this.txtStockUnidades.Left = 3;
                    this.panelStockArticulo.Width = this.panelStockArticulo.Width - 40;
                    this.txtStockUnidades.Width = this.txtStockUnidades.Parent.Width - 8;
                }

                if (this.txtRecibirCajas.Visible) {
                    this.txtRecibirCajas.Visible = false;
                    // Each panel starts one pixel inside the previous one so their borders
                    // overlap. Example: 137+103-1 gives 239 for panelRecibir.
                    this.panelRecibir.Left = this.panelStockArticulo.Left + this.panelStockArticulo.Width - 1;
                    this.txtRecibirUnidades.Left = 3;
                    this.panelRecibir.Width = this.panelRecibir.Width - 40;
                    this.txtRecibirUnidades.Width = this.panelRecibir.Width - 8;
                }

                if (this.txtServirCajas.Visible) {
                    this.txtServirCajas.Visible = false;
                    this.panelServir.Left = this.panelRecibir.Left + this.panelRecibir.Width - 1;
                    this.txtServirUnidades.Left = 3;
                    this.panelServir.Width = this.panelServir.Width - 40;
                    this.txtServirUnidades.Width = this.panelServir.Width - 8;
                }
            }

            // Comprobamos si el stock con peso está informado
            if (!this._lPeso) {
                // Without weight the control ends at the serve panel. Example with box columns
                // hidden: 341+103 gives a width of 444.
                this.panelStockPeso.Visible = false;
                this.Width = this.panelServir.Left + this.panelServir.Width;
            } else {
                // With weight the panel follows the serve panel. Example: Left 341+103-1=443 and
                // control width 443+95=538.
                this.panelStockPeso.Left = this.panelServir.Left + this.panelServir.Width - 1;
                this.Width = this.panelStockPeso.Left + this.panelStockPeso.Width;
            }

            // Fijamos la altura máxima del control
            this.Height = this.panelStockArticulo.Height;

            //Comprobaciones especiales para un cliente
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) {
                // wl_torbetro hides the receive panel and shifts the serve and weight panels left.
                // Example from the packed layout: serve moves to 239 and weight to 341, giving a
                // width of 436 with weight or 342 without.
                if (this.panelRecibir.Visible) {
                    this.panelRecibir.Visible = false;
                    this.panelStockPeso.Left = this.panelServir.Left;
                    this.panelServir.Left = this.panelRecibir.Left;

                    if (this.panelStockPeso.Visible) {
                        this.Width = this.panelStockPeso.Left + this.panelStockPeso.Width;
                    } else {
                        this.Width = this.panelServir.Left + this.panelServir.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Fires when the selector's code changes. It records a user pick, then recalculates with
        /// the new warehouse on the same path _Refresh would use.
        /// </summary>
        private void txtAlmacen1__Codigo_Cambiado() {
            
            // While the selector reports _PrimeraVez, the change is not stored as a user pick, so
            // _Refresh can still replace it with the header warehouse.
            if (!this.txtAlmacen1._PrimeraVez) {
                // Guardamos el código del almacén seleccionado en una variable y si el .Exe tiene el check de seleccionar almacen al crear un documento, 
                // recalcularemos el stock con el código del alamcen seleccionado para así no generar Issues. 
                _lTempAlmacen = this.txtAlmacen1._Codigo;
                // The header warehouse is saved with the pick so _Refresh can tell when the
                // document's warehouse changes.
                _lTempAlmacenDoc = this._oDocumento._Cabecera._Almacen;
            }

            // Idéntico al código de refresco de controles, repetimos código para evitar fallos en casos de calendarios sin almacén seleccionado
            // por defecto, la variable wc_almacen puede estar en blanco.
            if (this._lAsincronismo) {
                // The Guid is not renewed here, so results from this round share the stamp set by
                // the last _Refresh.
                this.Recalcular_StockArtAsync();
            } else {
                this.Recalcular_StockArt();
            }
        }

        /// <summary>
        /// Setting Width inside _Ocultar_Mover_Controles can raise this event again. The Visible
        /// guards there keep a repeat call from shrinking panels twice.
        /// </summary>
        private void ctStocks_SizeChanged(object sender, EventArgs e) {
            this._Ocultar_Mover_Controles();
        }

        /// <summary>
        /// Método relacionado con la pantalla. Permite que el control muevanle por la pantalla con el MouseMove.
        /// </summary>
        /// <param name="tctrlControl_Mover">Control que se desplazará por la pantalla.</param>
        /// <param name="toForm">Formulario donde reside el control.</param>
        private void _Control_En_Limites_Pantalla(System.Windows.Forms.Control tctrlControl_Mover, System.Windows.Forms.Form toForm, int tnInzquierda = 0, int tnTop = 0) {
            int lnxPos = 0;
            int lnyPos = 0;
            int weladowide = (tctrlControl_Mover.Width / 2);
            int heightchild = (tctrlControl_Mover.Height / 2);
            int lninizontalpadre = toForm.ClientSize.Width;
            int lnverticalpadre = toForm.ClientSize.Height;

            // Places the control so the mouse point, given in control coordinates, becomes its
            // centre. Example: Left 100, Width 659 and mouse X 50 give 100-(329-50)=-179.
            lnxPos = tctrlControl_Mover.Left - ((tctrlControl_Mover.Width / 2) - tnInzquierda);
            lnyPos = tctrlControl_Mover.Top - ((tctrlControl_Mover.Height / 2) - tnTop);

            // comprobamos que el movimiento esté dentro de los límites del padre
            if (lnxPos > lninizontalpadre - weladowide) { lnxPos = lninizontalpadre - weladowide; }

            // Clamps so at least half the control stays inside the form's client area. Example:
            // client width 800 and Width 659 keep x between -329 and 471.
            if (lnxPos < -weladowide) { lnxPos = -weladowide; }
            if (lnyPos > lnverticalpadre - heightchild) { lnyPos = lnverticalpadre - heightchild; }

            if (lnyPos < -heightchild) { lnyPos = -heightchild; }

            tctrlControl_Mover.Left = lnxPos;
            tctrlControl_Mover.Top = lnyPos;
        }

        /// <summary>
        /// Dragging from a heading label. It does nothing while profiles are being edited.
        /// </summary>
        private void Labels_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            //Si estamos en perfiles, no permitimos mover el control
            if (EW_GLOBAL._EdicionPerfiles == true)
                return;

            // Permitimos que el control se desplace por el form de manera libre
            Form loForm = this.FindForm();
            Control loCtrl = (Control)sender;
            if (loForm == null)
                return;

            if (e.Button == MouseButtons.Left) {

                this.BringToFront();

                // Obtenemos la posición del control 
                int lnxPos = e.X + loCtrl.Parent.Location.X;
                int lnyPos = e.Y + loCtrl.Parent.Location.Y;
                // e.X and e.Y are relative to the label, so its panel's location is added to turn
                // them into coordinates within this control.
                this._Control_En_Limites_Pantalla(this, loForm, tnInzquierda: lnxPos, tnTop: lnyPos);
            }
        }

        /// <summary>
        /// Dragging from a panel. Unlike the label handler, it has no profile-editing check.
        /// </summary>
        private void Panels_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Permitimos que el control se desplace por el form de manera libre
            Form loForm = this.FindForm();
            Control loCtrl = (Control)sender;
            if (loForm == null)
                return;

            if (e.Button == MouseButtons.Left) {
                this.BringToFront();

                // Obtenemos la posición del control
                int lnxPos = e.X + loCtrl.Location.X;
                int lnyPos = e.Y + loCtrl.Location.Y;
                // e.X and e.Y are relative to the panel, so the panel's own location converts them
                // to this control's coordinates.
                this._Control_En_Limites_Pantalla(this, loForm, tnInzquierda: lnxPos, tnTop: lnyPos);
            }
        }

        /// <summary>
        /// Configures and reloads the warehouse selector in the executable, then puts back the code
        /// it held before the reload when that code was not blank.
        /// </summary>
        private void ctStocks_Load(object sender, EventArgs e) {
            // En el caso de ser el ejecutable
            if (EW_GLOBAL._EsEjecutable == true) {

                // Guardamos el almacén por si tiene que estar seleccionado
                string lcAlmacenDoc = this.txtAlmacen1._Codigo.Trim();

                // Establecemos que muestre el control de consulta
                this.txtAlmacen1._PrimeraVez = true;
                //Consulta es controlada por los parametros de globales
                this.txtAlmacen1._Stock_Total = true;
                //Forzamos que no se muestre la palabra todos(los codigos)
                this.txtAlmacen1._Valor_Vacio = false;
                // Reloads the selector after the three settings above so they apply to its
                // contents.
                this.txtAlmacen1._Refresh();

                //Comprobación en multempresa que no permite que el código esté dentro de un 
                //cliente y luego este otro (ej. El primero ok el siguiente no)
                if (!string.IsNullOrEmpty(lcAlmacenDoc)) {
                    // Restores the code read before _Refresh so a warehouse already chosen
                    // survives the reload.
                    this.txtAlmacen1._Codigo = lcAlmacenDoc;
                }
            }
        }

        /// <summary>
        /// Keeps the control above overlapping controls when it gains focus, as dragging does.
        /// </summary>
        private void ctStocks_Enter(object sender, EventArgs e) {
            //Este evento se lanza a nivel de formulario
            this.BringToFront();
        }

        /// <summary>
        /// Delegate que nos permitirá ejecutar el Asíncronismo
        /// </summary>
        /// <param name="tdFecha">Parámetros de entrada que serán utilizados por otro procedimiento externo.</param>
        /// <returns>Objeto stockArt.</returns>
        private delegate StockArt CreateStockArtAsync(Guid toGuid, System.Nullable<System.DateTime> tdFecha, string tcAlmacen, string tcArticulo, string tcTalla, string tcColor, Stock.TipoCalculo teTipoCalculo);

        /// <summary>
        /// Same signature as CreateStockArtAsync. A separate type gives the box request its own
        /// delegate field, so its EndInvoke never uses the main request's instance.
        /// </summary>
        private delegate StockArt CreateStockArtCajasAsync(Guid toGuid, System.Nullable<System.DateTime> tdFecha, string tcAlmacen, string tcArticulo, string tcTalla, string tcColor, Stock.TipoCalculo teTipoCalculo);

        /// <summary>
        /// Separate type and field for the weight request, for the same reason.
        /// </summary>
        private delegate StockArt CreateStockArtPesoAsync(Guid toGuid, System.Nullable<System.DateTime> tdFecha, string tcAlmacen, string tcArticulo, string tcTalla, string tcColor, Stock.TipoCalculo teTipoCalculo);

        /// <summary>
        /// Disposes the designer container, which holds toolTip1, then lets the base class dispose
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {

            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctStocks));
            this.panelAlmacen = new System.Windows.Forms.Panel();
            this.lblAlmacen = new System.Windows.Forms.Label();
            this.txtAlmacen1 = new brinoria.txtbox.UserControls.txtAlmacen();
            this.panelStockArticulo = new System.Windows.Forms.Panel();
            this.txtStockUnidades = new brinoria.objetos.ewtextbox();
            this.txtStockCajas = new brinoria.objetos.ewtextbox();
            this.lblStockArticulo = new System.Windows.Forms.Label();
            this.panelRecibir = new System.Windows.Forms.Panel();
            this.txtRecibirUnidades = new brinoria.objetos.ewtextbox();
            this.txtRecibirCajas = new brinoria.objetos.ewtextbox();
            this.lblPendienteRecibir = new System.Windows.Forms.Label();
            this.panelServir = new System.Windows.Forms.Panel();
            this.txtServirUnidades = new brinoria.objetos.ewtextbox();
            this.txtServirCajas = new brinoria.objetos.ewtextbox();
            this.lblPendienteServir = new System.Windows.Forms.Label();
            this.panelReservadas = new System.Windows.Forms.Panel();
            this.lblReservadas = new System.Windows.Forms.Label();
            this.txtReservadasUnidades = new brinoria.objetos.ewtextbox();
            this.panelAsignar = new System.Windows.Forms.Panel();
            this.lblPendienteAsignar = new System.Windows.Forms.Label();
            this.txtPendieteAsignar = new brinoria.objetos.ewtextbox();
            this.panelStockPeso = new System.Windows.Forms.Panel();
            this.lblStockPeso = new System.Windows.Forms.Label();
            this.txtStockPeso = new brinoria.objetos.ewtextbox();
            this.panelStockVirtual = new System.Windows.Forms.Panel();
            this.lblStockVirtual = new System.Windows.Forms.Label();
            this.txtStockVirtual = new brinoria.objetos.ewtextbox();
            this.panelPedido = new System.Windows.Forms.Panel();
            this.txtPedido = new brinoria.objetos.ewtextbox();
            this.txtLineaPedido = new brinoria.objetos.ewtextbox();
            this.lblPedido = new System.Windows.Forms.Label();
            this.panelModelos = new System.Windows.Forms.Panel();
            this.lblModelos = new System.Windows.Forms.Label();
            this.txtModelos = new brinoria.objetos.ewtextbox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelAlmacen.SuspendLayout();
            this.panelStockArticulo.SuspendLayout();
            this.panelRecibir.SuspendLayout();
            this.panelServir.SuspendLayout();
            this.panelReservadas.SuspendLayout();
            this.panelAsignar.SuspendLayout();
            this.panelStockPeso.SuspendLayout();
            this.panelStockVirtual.SuspendLayout();
            this.panelPedido.SuspendLayout();
            this.panelModelos.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAlmacen
            // 
            this.panelAlmacen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAlmacen.Controls.Add(this.lblAlmacen);
            this.panelAlmacen.Controls.Add(this.txtAlmacen1);
            this.panelAlmacen.Location = new System.Drawing.Point(0, 0);
            this.panelAlmacen.Name = "panelAlmacen";
            this.panelAlmacen.Size = new System.Drawing.Size(138, 46);
            this.panelAlmacen.TabIndex = 14;
            this.panelAlmacen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panels_MouseMove);
            // 
            // lblAlmacen
            // 
            this.lblAlmacen.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblAlmacen.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblAlmacen.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblAlmacen.Location = new System.Drawing.Point(0, 0);
            this.lblAlmacen.Name = "lblAlmacen";
            this.lblAlmacen.Size = new System.Drawing.Size(136, 15);
            this.lblAlmacen.TabIndex = 0;
            this.lblAlmacen.Text = "Almacén";
            this.lblAlmacen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            // 
            // txtAlmacen1
            // 
            this.txtAlmacen1._Alto_Despleg_Combo = 106;
            this.txtAlmacen1._Ancho_Despleg_Combo = 130;
            this.txtAlmacen1._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen1._Browser_Clave = "CODIGO";
            this.txtAlmacen1._Browser_Database = "GESTION";
            this.txtAlmacen1._Browser_Tabla = "ALMACEN";
            this.txtAlmacen1._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen1._Clave = "CODIGO";
            this.txtAlmacen1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen1._Database = "GESTION";
            this.txtAlmacen1._Documento = null;
            this.txtAlmacen1._Expandir = false;
            this.txtAlmacen1._Font = new System.Drawing.Font("Arial", 9.75F);
            this.txtAlmacen1._Len = 2;
            this.txtAlmacen1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen1._ListaTodosCodigos")));
            this.txtAlmacen1._Mante = "ALMACEN";
            this.txtAlmacen1._Mensaje_No_Existe = "El código de almacén no existe.";
            this.txtAlmacen1._Mostrar_Mante = false;
            this.txtAlmacen1._Mostrar_Mensaje = true;
            this.txtAlmacen1._Nombre = "NOMBRE";
            this.txtAlmacen1._Relleno = '0';
            this.txtAlmacen1._Tabla = "ALMACEN";
            this.txtAlmacen1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtAlmacen1.Location = new System.Drawing.Point(3, 18);
            this.txtAlmacen1.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen1.Name = "txtAlmacen1";
            this.txtAlmacen1.Size = new System.Drawing.Size(130, 25);
            this.txtAlmacen1.TabIndex = 1;
            this.txtAlmacen1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtAlmacen1__Codigo_Cambiado);
            // 
            // panelStockArticulo
            // 
            this.panelStockArticulo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStockArticulo.Controls.Add(this.txtStockUnidades);
            this.panelStockArticulo.Controls.Add(this.txtStockCajas);
            this.panelStockArticulo.Controls.Add(this.lblStockArticulo);
            this.panelStockArticulo.Location = new System.Drawing.Point(137, 0);
            this.panelStockArticulo.Name = "panelStockArticulo";
            this.panelStockArticulo.Size = new System.Drawing.Size(143, 46);
            this.panelStockArticulo.TabIndex = 15;
            this.panelStockArticulo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panels_MouseMove);
            // 
            // txtStockUnidades
            // 
            this.txtStockUnidades._CanChangeStyle = false;
            this.txtStockUnidades._NoMostrarTecladoTactil = false;
            this.txtStockUnidades._PasswordChar = '\0';
            this.txtStockUnidades._SoloNumeros = false;
            this.txtStockUnidades._Tactil_Teclat_Numeric = false;
            this.txtStockUnidades.Font = new System.Drawing.Font("Arial", 9F);
            this.txtStockUnidades.Location = new System.Drawing.Point(51, 19);
            this.txtStockUnidades.Name = "txtStockUnidades";
            this.txtStockUnidades.ReadOnly = true;
            this.txtStockUnidades.Size = new System.Drawing.Size(87, 21);
            this.txtStockUnidades.TabIndex = 2;
            this.txtStockUnidades.TabStop = false;
            this.txtStockUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtStockUnidades, "Stock por unidades");
            // 
            // txtStockCajas
            // 
            this.txtStockCajas._CanChangeStyle = false;
            this.txtStockCajas._NoMostrarTecladoTactil = false;
            this.txtStockCajas._PasswordChar = '\0';
            this.txtStockCajas._SoloNumeros = false;
            this.txtStockCajas._Tactil_Teclat_Numeric = false;
            this.txtStockCajas.Font = new System.Drawing.Font("Arial", 9F);
            this.txtStockCajas.Location = new System.Drawing.Point(3, 19);
            this.txtStockCajas.Name = "txtStockCajas";
            this.txtStockCajas.ReadOnly = true;
            this.txtStockCajas.Size = new System.Drawing.Size(46, 21);
            this.txtStockCajas.TabIndex = 1;
            this.txtStockCajas.TabStop = false;
            this.txtStockCajas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtStockCajas, "Stock por cajas");
            // 
            // lblStockArticulo
            // 
            this.lblStockArticulo.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblStockArticulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStockArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblStockArticulo.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblStockArticulo.Location = new System.Drawing.Point(0, 0);
            this.lblStockArticulo.Name = "lblStockArticulo";
            this.lblStockArticulo.Size = new System.Drawing.Size(141, 15);
            this.lblStockArticulo.TabIndex = 0;
            this.lblStockArticulo.Text = "Stock Artículo";
            this.lblStockArticulo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            // 
            // panelRecibir
            // 
            this.panelRecibir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelRecibir.Controls.Add(this.txtRecibirUnidades);
            this.panelRecibir.Controls.Add(this.txtRecibirCajas);
            this.panelRecibir.Controls.Add(this.lblPendienteRecibir);
            this.panelRecibir.Location = new System.Drawing.Point(279, 0);
            this.panelRecibir.Name = "panelRecibir";
            this.panelRecibir.Size = new System.Drawing.Size(143, 46);
            this.panelRecibir.TabIndex = 16;
            this.panelRecibir.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panels_MouseMove);
            // 
            // txtRecibirUnidades
            // 
            this.txtRecibirUnidades._CanChangeStyle = false;
            this.txtRecibirUnidades._NoMostrarTecladoTactil = false;
            this.txtRecibirUnidades._PasswordChar = '\0';
            this.txtRecibirUnidades._SoloNumeros = false;
            this.txtRecibirUnidades._Tactil_Teclat_Numeric = false;
            this.txtRecibirUnidades.Font = new System.Drawing.Font("Arial", 9F);
            this.txtRecibirUnidades.Location = new System.Drawing.Point(51, 19);
            this.txtRecibirUnidades.Name = "txtRecibirUnidades";
            this.txtRecibirUnidades.ReadOnly = true;
            this.txtRecibirUnidades.Size = new System.Drawing.Size(87, 21);
            this.txtRecibirUnidades.TabIndex = 2;
            this.txtRecibirUnidades.TabStop = false;
            this.txtRecibirUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRecibirUnidades, "Stock por unidades");
            // 
            // txtRecibirCajas
            // 
            this.txtRecibirCajas._CanChangeStyle = false;
            this.txtRecibirCajas._NoMostrarTecladoTactil = false;
            this.txtRecibirCajas._PasswordChar = '\0';
            this.txtRecibirCajas._SoloNumeros = false;
            this.txtRecibirCajas._Tactil_Teclat_Numeric = false;
            this.txtRecibirCajas.Font = new System.Drawing.Font("Arial", 9F);
            this.txtRecibirCajas.Location = new System.Drawing.Point(3, 19);
            this.txtRecibirCajas.Name = "txtRecibirCajas";
            this.txtRecibirCajas.ReadOnly = true;
            this.txtRecibirCajas.Size = new System.Drawing.Size(46, 21);
            this.txtRecibirCajas.TabIndex = 1;
            this.txtRecibirCajas.TabStop = false;
            this.txtRecibirCajas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtRecibirCajas, "Stock por cajas");
            // 
            // lblPendienteRecibir
            // 
            this.lblPendienteRecibir.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblPendienteRecibir.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPendienteRecibir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPendienteRecibir.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPendienteRecibir.Location = new System.Drawing.Point(0, 0);
            this.lblPendienteRecibir.Name = "lblPendienteRecibir";
            this.lblPendienteRecibir.Size = new System.Drawing.Size(141, 15);
            this.lblPendienteRecibir.TabIndex = 0;
            this.lblPendienteRecibir.Text = "Pdte. de Recibir";
            this.lblPendienteRecibir.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            // 
            // panelServir
            // 
            this.panelServir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelServir.Controls.Add(this.txtServirUnidades);
            this.panelServir.Controls.Add(this.txtServirCajas);
            this.panelServir.Controls.Add(this.lblPendienteServir);
            this.panelServir.Location = new System.Drawing.Point(421, 0);
            this.panelServir.Name = "panelServir";
            this.panelServir.Size = new System.Drawing.Size(143, 46);
            this.panelServir.TabIndex = 17;
            this.panelServir.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panels_MouseMove);
            // 
            // txtServirUnidades
            // 
            this.txtServirUnidades._CanChangeStyle = false;
            this.txtServirUnidades._NoMostrarTecladoTactil = false;
            this.txtServirUnidades._PasswordChar = '\0';
            this.txtServirUnidades._SoloNumeros = false;
            this.txtServirUnidades._Tactil_Teclat_Numeric = false;
            this.txtServirUnidades.Font = new System.Drawing.Font("Arial", 9F);
            this.txtServirUnidades.Location = new System.Drawing.Point(51, 19);
            this.txtServirUnidades.Name = "txtServirUnidades";
            this.txtServirUnidades.ReadOnly = true;
            this.txtServirUnidades.Size = new System.Drawing.Size(87, 21);
            this.txtServirUnidades.TabIndex = 2;
            this.txtServirUnidades.TabStop = false;
            this.txtServirUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtServirUnidades, "Stock por unidades");
            // 
            // txtServirCajas
            // 
            this.txtServirCajas._CanChangeStyle = false;
            this.txtServirCajas._NoMostrarTecladoTactil = false;
            this.txtServirCajas._PasswordChar = '\0';
            this.txtServirCajas._SoloNumeros = false;
            this.txtServirCajas._Tactil_Teclat_Numeric = false;
            this.txtServirCajas.Font = new System.Drawing.Font("Arial", 9F);
            this.txtServirCajas.Location = new System.Drawing.Point(3, 19);
            this.txtServirCajas.Name = "txtServirCajas";
            this.txtServirCajas.ReadOnly = true;
            this.txtServirCajas.Size = new System.Drawing.Size(46, 21);
            this.txtServirCajas.TabIndex = 1;
            this.txtServirCajas.TabStop = false;
            this.txtServirCajas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtServirCajas, "Stock por cajas");
            // 
            // lblPendienteServir
            // 
            this.lblPendienteServir.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblPendienteServir.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPendienteServir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPendienteServir.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPendienteServir.Location = new System.Drawing.Point(0, 0);
            this.lblPendienteServir.Name = "lblPendienteServir";
            this.lblPendienteServir.Size = new System.Drawing.Size(141, 15);
            this.lblPendienteServir.TabIndex = 0;
            this.lblPendienteServir.Text = "Pdte. de Servir";
            this.lblPendienteServir.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            // 
            // panelReservadas
            // 
            this.panelReservadas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelReservadas.Controls.Add(this.lblReservadas);
            this.panelReservadas.Controls.Add(this.txtReservadasUnidades);
            this.panelReservadas.Location = new System.Drawing.Point(316, 52);
            this.panelReservadas.Name = "panelReservadas";
            this.panelReservadas.Size = new System.Drawing.Size(104, 46);
            this.panelReservadas.TabIndex = 18;
            this.panelReservadas.Visible = false;
            // 
            // lblReservadas
            // 
            this.lblReservadas.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblReservadas.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblReservadas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblReservadas.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblReservadas.Location = new System.Drawing.Point(0, 0);
            this.lblReservadas.Name = "lblReservadas";
            this.lblReservadas.Size = new System.Drawing.Size(102, 15);
            this.lblReservadas.TabIndex = 0;
            this.lblReservadas.Text = "Reservadas";
            // 
            // txtReservadasUnidades
            // 
            this.txtReservadasUnidades._CanChangeStyle = false;
            this.txtReservadasUnidades._NoMostrarTecladoTactil = false;
            this.txtReservadasUnidades._PasswordChar = '\0';
            this.txtReservadasUnidades._SoloNumeros = false;
            this.txtReservadasUnidades._Tactil_Teclat_Numeric = false;
            this.txtReservadasUnidades.Font = new System.Drawing.Font("Arial", 9F);
            this.txtReservadasUnidades.Location = new System.Drawing.Point(3, 19);
            this.txtReservadasUnidades.Name = "txtReservadasUnidades";
            this.txtReservadasUnidades.ReadOnly = true;
            this.txtReservadasUnidades.Size = new System.Drawing.Size(92, 21);
            this.txtReservadasUnidades.TabIndex = 1;
            this.txtReservadasUnidades.TabStop = false;
            this.txtReservadasUnidades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtReservadasUnidades, "Unidades reservadas");
            // 
            // panelAsignar
            // 
            this.panelAsignar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAsignar.Controls.Add(this.lblPendienteAsignar);
            this.panelAsignar.Controls.Add(this.txtPendieteAsignar);
            this.panelAsignar.Location = new System.Drawing.Point(102, 52);
            this.panelAsignar.Name = "panelAsignar";
            this.panelAsignar.Size = new System.Drawing.Size(104, 46);
            this.panelAsignar.TabIndex = 19;
            this.panelAsignar.Visible = false;
            // 
            // lblPendienteAsignar
            // 
            this.lblPendienteAsignar.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblPendienteAsignar.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPendienteAsignar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPendienteAsignar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPendienteAsignar.Location = new System.Drawing.Point(0, 0);
            this.lblPendienteAsignar.Name = "lblPendienteAsignar";
            this.lblPendienteAsignar.Size = new System.Drawing.Size(102, 15);
            this.lblPendienteAsignar.TabIndex = 0;
            this.lblPendienteAsignar.Text = "Pdte. de Asignar";
            // 
            // txtPendieteAsignar
            // 
            this.txtPendieteAsignar._CanChangeStyle = false;
            this.txtPendieteAsignar._NoMostrarTecladoTactil = false;
            this.txtPendieteAsignar._PasswordChar = '\0';
            this.txtPendieteAsignar._SoloNumeros = false;
            this.txtPendieteAsignar._Tactil_Teclat_Numeric = false;
            this.txtPendieteAsignar.Font = new System.Drawing.Font("Arial", 9F);
            this.txtPendieteAsignar.Location = new System.Drawing.Point(3, 19);
            this.txtPendieteAsignar.Name = "txtPendieteAsignar";
            this.txtPendieteAsignar.ReadOnly = true;
            this.txtPendieteAsignar.Size = new System.Drawing.Size(92, 21);
            this.txtPendieteAsignar.TabIndex = 1;
            this.txtPendieteAsignar.TabStop = false;
            this.txtPendieteAsignar.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtPendieteAsignar, "Series pendientes de asignar");
            // 
            // panelStockPeso
            // 
            this.panelStockPeso.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStockPeso.Controls.Add(this.lblStockPeso);
            this.panelStockPeso.Controls.Add(this.txtStockPeso);
            this.panelStockPeso.Location = new System.Drawing.Point(563, 0);
            this.panelStockPeso.Name = "panelStockPeso";
            this.panelStockPeso.Size = new System.Drawing.Size(95, 46);
            this.panelStockPeso.TabIndex = 19;
            this.panelStockPeso.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panels_MouseMove);
            // 
            // lblStockPeso
            // 
            this.lblStockPeso.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblStockPeso.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStockPeso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblStockPeso.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblStockPeso.Location = new System.Drawing.Point(0, 0);
            this.lblStockPeso.Name = "lblStockPeso";
            this.lblStockPeso.Size = new System.Drawing.Size(93, 15);
            this.lblStockPeso.TabIndex = 0;
            this.lblStockPeso.Text = "Stock Peso";
            this.lblStockPeso.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Labels_MouseMove);
            // 
            // txtStockPeso
            // 
            this.txtStockPeso._CanChangeStyle = false;
            this.txtStockPeso._NoMostrarTecladoTactil = false;
            this.txtStockPeso._PasswordChar = '\0';
            this.txtStockPeso._SoloNumeros = false;
            this.txtStockPeso._Tactil_Teclat_Numeric = false;
            this.txtStockPeso.Font = new System.Drawing.Font("Arial", 9F);
            this.txtStockPeso.Location = new System.Drawing.Point(3, 19);
            this.txtStockPeso.Name = "txtStockPeso";
            this.txtStockPeso.ReadOnly = true;
            this.txtStockPeso.Size = new System.Drawing.Size(87, 21);
            this.txtStockPeso.TabIndex = 1;
            this.txtStockPeso.TabStop = false;
            this.txtStockPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtStockPeso, "Stock por peso");
            // 
            // panelStockVirtual
            // 
            this.panelStockVirtual.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStockVirtual.Controls.Add(this.lblStockVirtual);
            this.panelStockVirtual.Controls.Add(this.txtStockVirtual);
            this.panelStockVirtual.Location = new System.Drawing.Point(418, 52);
            this.panelStockVirtual.Name = "panelStockVirtual";
            this.panelStockVirtual.Size = new System.Drawing.Size(104, 46);
            this.panelStockVirtual.TabIndex = 20;
            this.panelStockVirtual.Visible = false;
            // 
            // lblStockVirtual
            // 
            this.lblStockVirtual.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblStockVirtual.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStockVirtual.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblStockVirtual.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblStockVirtual.Location = new System.Drawing.Point(0, 0);
            this.lblStockVirtual.Name = "lblStockVirtual";
            this.lblStockVirtual.Size = new System.Drawing.Size(102, 15);
            this.lblStockVirtual.TabIndex = 0;
            this.lblStockVirtual.Text = "Stock Virtual";
            // 
            // txtStockVirtual
            // 
            this.txtStockVirtual._CanChangeStyle = false;
            this.txtStockVirtual._NoMostrarTecladoTactil = false;
            this.txtStockVirtual._PasswordChar = '\0';
            this.txtStockVirtual._SoloNumeros = false;
            this.txtStockVirtual._Tactil_Teclat_Numeric = false;
            this.txtStockVirtual.Font = new System.Drawing.Font("Arial", 9F);
            this.txtStockVirtual.Location = new System.Drawing.Point(3, 19);
            this.txtStockVirtual.Name = "txtStockVirtual";
            this.txtStockVirtual.ReadOnly = true;
            this.txtStockVirtual.Size = new System.Drawing.Size(92, 21);
            this.txtStockVirtual.TabIndex = 1;
            this.txtStockVirtual.TabStop = false;
            this.txtStockVirtual.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtStockVirtual, "Stock por virtual por unidades");
            // 
            // panelPedido
            // 
            this.panelPedido.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPedido.Controls.Add(this.txtPedido);
            this.panelPedido.Controls.Add(this.txtLineaPedido);
            this.panelPedido.Controls.Add(this.lblPedido);
            this.panelPedido.Location = new System.Drawing.Point(205, 52);
            this.panelPedido.Name = "panelPedido";
            this.panelPedido.Size = new System.Drawing.Size(112, 46);
            this.panelPedido.TabIndex = 17;
            this.panelPedido.Visible = false;
            // 
            // txtPedido
            // 
            this.txtPedido._CanChangeStyle = false;
            this.txtPedido._NoMostrarTecladoTactil = false;
            this.txtPedido._PasswordChar = '\0';
            this.txtPedido._SoloNumeros = false;
            this.txtPedido._Tactil_Teclat_Numeric = false;
            this.txtPedido.Font = new System.Drawing.Font("Arial", 9F);
            this.txtPedido.Location = new System.Drawing.Point(32, 19);
            this.txtPedido.Name = "txtPedido";
            this.txtPedido.ReadOnly = true;
            this.txtPedido.Size = new System.Drawing.Size(75, 21);
            this.txtPedido.TabIndex = 2;
            this.txtPedido.TabStop = false;
            this.txtPedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtPedido, "Número de pedido");
            // 
            // txtLineaPedido
            // 
            this.txtLineaPedido._CanChangeStyle = false;
            this.txtLineaPedido._NoMostrarTecladoTactil = false;
            this.txtLineaPedido._PasswordChar = '\0';
            this.txtLineaPedido._SoloNumeros = false;
            this.txtLineaPedido._Tactil_Teclat_Numeric = false;
            this.txtLineaPedido.Font = new System.Drawing.Font("Arial", 9F);
            this.txtLineaPedido.Location = new System.Drawing.Point(4, 19);
            this.txtLineaPedido.Name = "txtLineaPedido";
            this.txtLineaPedido.ReadOnly = true;
            this.txtLineaPedido.Size = new System.Drawing.Size(25, 21);
            this.txtLineaPedido.TabIndex = 1;
            this.txtLineaPedido.TabStop = false;
            this.txtLineaPedido.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtLineaPedido, "Linea del pedido");
            // 
            // lblPedido
            // 
            this.lblPedido.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblPedido.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblPedido.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPedido.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblPedido.Location = new System.Drawing.Point(0, 0);
            this.lblPedido.Name = "lblPedido";
            this.lblPedido.Size = new System.Drawing.Size(110, 15);
            this.lblPedido.TabIndex = 0;
            this.lblPedido.Text = "Pedido";
            // 
            // panelModelos
            // 
            this.panelModelos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelModelos.Controls.Add(this.lblModelos);
            this.panelModelos.Controls.Add(this.txtModelos);
            this.panelModelos.Location = new System.Drawing.Point(0, 52);
            this.panelModelos.Name = "panelModelos";
            this.panelModelos.Size = new System.Drawing.Size(104, 46);
            this.panelModelos.TabIndex = 20;
            this.panelModelos.Visible = false;
            // 
            // lblModelos
            // 
            this.lblModelos.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblModelos.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblModelos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblModelos.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblModelos.Location = new System.Drawing.Point(0, 0);
            this.lblModelos.Name = "lblModelos";
            this.lblModelos.Size = new System.Drawing.Size(102, 15);
            this.lblModelos.TabIndex = 0;
            this.lblModelos.Text = "Pdte de Modelos";
            // 
            // txtModelos
            // 
            this.txtModelos._CanChangeStyle = false;
            this.txtModelos._NoMostrarTecladoTactil = false;
            this.txtModelos._PasswordChar = '\0';
            this.txtModelos._SoloNumeros = false;
            this.txtModelos._Tactil_Teclat_Numeric = false;
            this.txtModelos.Font = new System.Drawing.Font("Arial", 9F);
            this.txtModelos.Location = new System.Drawing.Point(3, 19);
            this.txtModelos.Name = "txtModelos";
            this.txtModelos.ReadOnly = true;
            this.txtModelos.Size = new System.Drawing.Size(92, 21);
            this.txtModelos.TabIndex = 1;
            this.txtModelos.TabStop = false;
            this.txtModelos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.txtModelos, "Modelos pendientes de asignar");
            // 
            // ctStocks
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelAlmacen);
            this.Controls.Add(this.panelModelos);
            this.Controls.Add(this.panelPedido);
            this.Controls.Add(this.panelStockVirtual);
            this.Controls.Add(this.panelStockPeso);
            this.Controls.Add(this.panelAsignar);
            this.Controls.Add(this.panelReservadas);
            this.Controls.Add(this.panelServir);
            this.Controls.Add(this.panelRecibir);
            this.Controls.Add(this.panelStockArticulo);
            this.Name = "ctStocks";
            this.Size = new System.Drawing.Size(659, 98);
            this.Load += new System.EventHandler(this.ctStocks_Load);
            this.SizeChanged += new System.EventHandler(this.ctStocks_SizeChanged);
            this.Enter += new System.EventHandler(this.ctStocks_Enter);
            this.panelAlmacen.ResumeLayout(false);
            this.panelStockArticulo.ResumeLayout(false);
            this.panelStockArticulo.PerformLayout();
            this.panelRecibir.ResumeLayout(false);
            this.panelRecibir.PerformLayout();
            this.panelServir.ResumeLayout(false);
            this.panelServir.PerformLayout();
            this.panelReservadas.ResumeLayout(false);
            this.panelReservadas.PerformLayout();
            this.panelAsignar.ResumeLayout(false);
            this.panelAsignar.PerformLayout();
            this.panelStockPeso.ResumeLayout(false);
            this.panelStockPeso.PerformLayout();
            this.panelStockVirtual.ResumeLayout(false);
            this.panelStockVirtual.PerformLayout();
            this.panelPedido.ResumeLayout(false);
            this.panelPedido.PerformLayout();
            this.panelModelos.ResumeLayout(false);
            this.panelModelos.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        public System.Windows.Forms.Panel panelAlmacen;

        public System.Windows.Forms.Label lblAlmacen;

        public System.Windows.Forms.Panel panelStockArticulo;

        public brinoria.objetos.ewtextbox txtStockUnidades;

        public brinoria.objetos.ewtextbox txtStockCajas;

        public System.Windows.Forms.Label lblStockArticulo;

        public System.Windows.Forms.Panel panelRecibir;

        public brinoria.objetos.ewtextbox txtRecibirUnidades;

        public brinoria.objetos.ewtextbox txtRecibirCajas;

        public System.Windows.Forms.Label lblPendienteRecibir;

        public System.Windows.Forms.Panel panelServir;

        public brinoria.objetos.ewtextbox txtServirUnidades;

        public brinoria.objetos.ewtextbox txtServirCajas;

        public System.Windows.Forms.Label lblPendienteServir;

        /// <summary>
        /// Reservations, pending-to-assign, order, virtual stock and model panels form a second row
        /// created with Visible false in the designer. The code here only blanks their boxes.
        /// </summary>
        public System.Windows.Forms.Panel panelReservadas;

        public System.Windows.Forms.Label lblReservadas;

        public brinoria.objetos.ewtextbox txtReservadasUnidades;

        public System.Windows.Forms.Panel panelAsignar;

        public System.Windows.Forms.Label lblPendienteAsignar;

        public brinoria.objetos.ewtextbox txtPendieteAsignar;

        public System.Windows.Forms.Panel panelStockPeso;

        public System.Windows.Forms.Label lblStockPeso;

        public brinoria.objetos.ewtextbox txtStockPeso;

        public System.Windows.Forms.Panel panelStockVirtual;

        public System.Windows.Forms.Label lblStockVirtual;

        public brinoria.objetos.ewtextbox txtStockVirtual;

        public System.Windows.Forms.Panel panelPedido;

        public brinoria.objetos.ewtextbox txtPedido;

        public brinoria.objetos.ewtextbox txtLineaPedido;

        public System.Windows.Forms.Label lblPedido;

        public System.Windows.Forms.Panel panelModelos;

        public System.Windows.Forms.Label lblModelos;

        public brinoria.objetos.ewtextbox txtModelos;

        /// <summary>
        /// Holds the hover texts for every value box; it is owned by components and disposed with
        /// them.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Warehouse selector. Its _Codigo_Cambiado event drives recalculation, and its code "ST"
        /// means every warehouse.
        /// </summary>
        public brinoria.txtbox.UserControls.txtAlmacen txtAlmacen1;
    }
}
#pragma warning restore 168, 169, 219, 612
