using brinoria.botones.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using System.Data;
using brinoria.@global;
using System.Drawing;
using brinoria.images;
using brinoria.images.Properties;
using brinoria.cliente;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.db;
using brinoria.empresa;




namespace brinoria.docventatpv.Forms
{
    /// <summary>
    /// Forma que muestra los datos en 2 grids. El primer grid es desde donde escogeremos el albarán y el segundo las líneas de detalle de éste.
    /// <para>Para ello se le requiere que para poder veer algo se le pase un objeto <see cref="Listados"/> en el constructor.</para>
    /// <para>Para la navegación se le pasa un objeto Listado más que será para los Detalles.</para>
    /// </summary>
    public partial class frmDocumentosPorCliente : FormSalirClienteArticulo
    {
        //
        // Variables miembro
        //

        #region Variables miembro

        bool _lSeleccion_Multiple;
        bool _lMostrarDefinicionArticulo;

        private bool _CargandoDatos;
        private bool _configurandoControles;
        private bool _recargaDatosRequerida;

        private bool _cargandoCabeceras;
        private bool _UsarDivisa;
        private bool _marcandoDesdeDetalle;
        private bool _traspasarPortes;
        private bool _traspasarObra;
        private bool _obraTraspasada;
        private bool _traspasarCanal;
        private bool _canalTraspasado;
        private bool _traspasarObservaciones;
        private ControladorStockCaptura _oControladorStock;

        private readonly string ERROR_FUTURO_CLIENTE = "No se permite traspasar desde documentos de clientes potenciales. " + Environment.NewLine + Environment.NewLine + "Esta operación se puede realizar desde el documento con el botón traspasar.";
        private readonly string ERROR_SOLO_LECTURA = "No se permite traspasar líneas a un documento de sólo lectura.";
        private readonly string ERROR_DOCUMENTO_FACTURADO = "No se permite traspasar líneas a un documento ya facturado";

        private bool trababaConTyC = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool trabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas"));
        private bool trabajaConObras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
        private bool esUnTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        private ewMascara _oMascaraCajas = new ewMascara("999,999");

        private string _cDesCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim();
        private string _cDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

        public string _Empresa = string.Empty;
        public string _Numero = string.Empty;
        public string _Letra = string.Empty;

        private bool _lMarcarDesmarcar = true;
        private string _cNomColSeleccionar = "Sel.";
        private List<object> _lis_Seleccion_Multiple_Resultados = new List<object>();
        private List<string> _lis_Seleccion_Multiple_Campos = new List<string>();
        private bool _lMarcarDesmarcarDetalle = true;

        private string _letraDocumentoDestino = string.Empty;
        private string _numeroDocumentoDestino = string.Empty;
        private string _empresaDocumentoDestino = string.Empty;

        private Dictionary<string, LineaCabeceraId> dicCabecerasSeleccionadas = new Dictionary<string, LineaCabeceraId>();
        private SortedDictionary<string, LineaDetalleId> dicDetallesSeleccionados = new SortedDictionary<string, LineaDetalleId>();

        private string MotivoCabeceraInvalida = string.Empty;
        private string MotivoDetalleInvalido = string.Empty;
        private string _observacionesConcatenadas = string.Empty;

        private bool NoDejarVenderEnCasoDeNoTenerStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));

        #endregion

        //
        // Propiedades de la clase
        //

        #region Propiedades de la clase

        /// <summary>
        /// <para>Objeto que contendrá los datos de las cabeceras del documento de compra.</para>
        /// </summary>
        public Listados _Cabeceras
        {
            get { return _Listado; }
            set { _Listado = value; }
        }

        /// <summary>
        /// <para>Objeto que contendrá los datos de los detalles del documento de compra.</para>
        /// </summary>
        public Listados _Detalles
        {
            get { return _ListadoDetalle; }
            set { _ListadoDetalle = value; }
        }

        public List<Object> _Seleccion_Multiple_Lista
        {
            get { return _lis_Seleccion_Multiple_Resultados; }
        }

        public List<string> _Seleccion_Multiple_Campos
        {
            set
            {
                _lis_Seleccion_Multiple_Campos = value;
                if (value != null)
                {
                    _Activar_Seleccion_Multiple();
                }
            }
        }

        public bool _MostrarDefinicionArticulo
        {
            get
            {
                return _lMostrarDefinicionArticulo;
            }
            set
            {
                _lMostrarDefinicionArticulo = value;
            }
        }

        public bool ModoCapturaParaTraspaso { get; set; }

        private bool ConfigurandoControles
        {
            get
            {
                return _configurandoControles;
            }
            set
            {
                _configurandoControles = value;
                // Clearing the flag runs any reload that was put off while it was set.
                // _Refrescar_Datos records a pending reload instead of loading while controls are
                // being configured, so exactly one load happens at the end of
                // FrmDocumentosPorCliente_Shown.
                if (!_configurandoControles && _recargaDatosRequerida)
                {
                    // The pending flag is reset before reloading. Otherwise a nested set of
                    // ConfigurandoControles during the reload could trigger a second load.
                    _recargaDatosRequerida = false;
                    _Refrescar_Datos();
                }
            }
        }

        public eTipoDocumento TipoDeDocumentoCapturable { get; set; } = eTipoDocumento.Indeterminado;

        #endregion

        //
        // Constructores de la clase
        //

        #region Constructores de la clase

        /// <summary>
        /// Constructor por defecto de la clase.
        /// </summary>
        public frmDocumentosPorCliente()
        {
            _Init();
        }

        /// <summary>
        /// Crear un formulario del mismo tipo que el que te pasan.
        /// Crea también un listado del mismo tipo para el detalle.
        /// </summary>
        /// <param name="loList"></param>
        public frmDocumentosPorCliente(Listados loList)
        {
            // The detail listing is created as a new instance of the header listing's own type, so
            // a single Listados subclass must handle both headers and lines.
            _Init(loList, (Listados)System.Activator.CreateInstance(loList.GetType()));
        }

        /// <summary>
        /// <para>Crear un formulario de este tipo pasándole como parámetros el objeto 
        /// con el listado de albaranes y detalles.</para>
        /// </summary>
        /// <param name="loCabeceras">Listado de albaranes del cliente seleccionado.</param>
        /// <param name="loDetalles">Listado del detalle de los albaranes.</param>
        public frmDocumentosPorCliente(Listados loCabeceras, Listados loDetalles)
        {
            _Init(loCabeceras, loDetalles);
        }

        #endregion

        //
        // Inicializar la clase
        //

        #region Inicializar la clase

        /// <summary>
        /// Inicializa la clase que necesiste para cargar los datos así como para navegar el detalle.
        /// </summary>
        /// <param name="toCabecera">Objeto con el que recuperarás las cabeceras de los albaranes</param>
        /// <param name="toDetalle">Objeto con el que recuperarás los detalles de los albaranes.</param>
        private void _Init(Listados toCabecera = null, Listados toDetalle = null)
        {
            InitializeComponent();

            // In the designer, no global variables or layout changes are applied.
            if (this.DesignMode)
                return;

            _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
          
            if (toCabecera != null) _Cabeceras = toCabecera;
            if (toDetalle != null) _Detalles = toDetalle;

            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;

            ConfigurarControlesHeredados();

            ewImgInfoLineasSeleccionables.Image = Resources.info_16;
        }

        private void ConfigurarControlesHeredados()
        {
            _oTablePpal.Width = this._CalcularAnchoControlCabecera();
            _FiltrarArticulo = false;

            // Incrustamos el resto de paneles del CORE en el TPV.
            this._oFiltroVertical.Controls.Add(this.panelCancel);
            this._oFiltroVertical.Controls.Add(this.panelReservas);
            this._oFiltroVertical.Controls.Add(this.panelTrasp);
            this._oFiltroVertical.Controls.Add(this.panelTipoDoc);

            // Incrustamos el panel de comentarios en el HEART.
            this.panelComentarios.Size = this.panelComentarios.PreferredSize;
            this._oFiltroHorizontal.Controls.Add(this.panelComentarios);

            //cabecéra
            this.scDatos.Location = _CalcularLocationDatos();

            // This adds back the 60 pixels taken off the top in _CalcularLocationDatos, so the
            // bottom edge stays where the base layout puts it.
            scDatos.Height = _CalcularAlturaDisponible() + 60;
        }

        protected override Point _CalcularLocationDatos()
        {
            // The data area is shifted 60 pixels up from the base position, and the height set in
            // ConfigurarControlesHeredados adds the same 60 back. Change both values together, or
            // the grids will overlap the filters or leave a gap.
            return new Point(base._CalcularLocationDatos().X, base._CalcularLocationDatos().Y - 60);
        }

        #endregion

        //
        // Eventos de la clase
        //

        #region Eventos de la clase

        bool updatingCheckComentarios = false;

        private void ChkComentarios_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked below raises this handler again. The flag stops that re-entry.
            if (this.updatingCheckComentarios)
                return;

            this.updatingCheckComentarios = true;

            // In transfer-capture mode comments must stay visible, so unchecking is reverted and a
            // warning is shown.
            if (this.ModoCapturaParaTraspaso && !this.chkComentarios.Checked)
            {
                this.chkComentarios.Checked = true;

                var msg = "Para operaciones de traspaso es necesario tener visibles los comentarios.";

                this._MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
            }

            ewcheckbox _lCheck;
            _lCheck = (ewcheckbox)sender;
            // Indicaremos si nos mostrará las líneas o la definición de los artículos.
            _MostrarDefinicionArticulo = _lCheck.Checked ? true : false;

            // The current header row is remembered so that _Refrescar_Detalle can reselect it
            // after rebuilding the detail.
            _lLastSelectedIndex = 0;

            if (this.ewgridDatos.SelectedRows.Count > 0)
            {
                this._lLastSelectedIndex = this.ewgridDatos.SelectedRows[0].Index;
            }

            this._Refrescar_Detalle();

            this.updatingCheckComentarios = false;
        }

        #endregion

        //
        // Funciones de la clase.
        //

        #region Funcionalidad de la clase
        
        /// <summary>
        /// Activa el funcionamiento para seleccionar cabeceras y devolverlas para que otra ventana las recoja.
        /// </summary>
        private void _Activar_Seleccion_Multiple()
        {
            _lSeleccion_Multiple = true;

            btNavegar.Text = "Capturar documentos";
            btNavegar.TextImageRelation = TextImageRelation.ImageBeforeText;
            btNavegar.TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Carga los datos en el momento pertinente cuando se llama a esta forma.
        /// </summary>
        protected override void _Cargar_Datos()
        {
            base._Cargar_Datos();

            if (!this.DesignMode)
            {
                _Refrescar_Datos();
            }

        }

        private Listados GetListadosInstance(bool tlCabeceras = true)
        {
            Type tip = null;
            if (tlCabeceras)
            {
                tip = _Cabeceras.GetType();
            }
            else
            {
                tip = _Detalles.GetType();
            }
            return (Listados)Activator.CreateInstance(tip);
        }

        #endregion

        private void FrmDocumentosPorCliente_Shown(object sender, EventArgs e)
        {
            // Raising this flag makes every _Refrescar_Datos call during setup only mark a reload
            // as pending. Setting chkComentarios.Checked below, for example, would otherwise load
            // the grids before the selection columns and handlers are in place.
            ConfigurandoControles = true;
            ///#########################
            /// CONFIGURACION DE DATAGRID
            ///#########################
            
            ewgridDatos.Parent = scDatos.Panel1;
            ewgridDatos.Top = lbDocumentos.Top + 20;
            ewgridDatos.Left = ewgridDetalle.Left;
            ewgridDatos.Size = ewgridDetalle.Size;
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            ewgridDatos.RowHeadersWidth = 24;
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.SelectionChanged += new System.EventHandler(EwgridDatos_SelectionChanged);
            ewgridDatos.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.EwgridDatos_CellMouseDoubleClick);
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;



            ewgridDetalle.Parent = scDatos.Panel2;
            ewgridDetalle.Top = lbDetalle.Top + 20;

            ewgridDetalle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDetalle.ReadOnly = true;

            ewgridDetalle.RowHeadersWidth = 24;
            ewgridDetalle.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDetalle.AllowUserToAddRows = false;
            ewgridDetalle.AllowUserToDeleteRows = false;


            txtImporte.ReadOnly = true;


            ///###########################
            /// CONFIGURAR BOTON DE NAVEGAR
            ///###########################

            // añadimos los iconos a los botones

            btNavegar.Image = Resources.doc_navigate;
            btNavegar.ImageAlign = ContentAlignment.MiddleLeft;
            
            btListar.Image = Resources.reports;
            btListar.ImageAlign = ContentAlignment.MiddleLeft;

            //añadimos la funcionalidad de selección en el caso de que lo haya que realizar

            if (_lSeleccion_Multiple || ModoCapturaParaTraspaso)
            {
                 // The selection column exists only when the table was built in selection or
                 // capture mode. Both flags must therefore be set before the first load, which
                 // setup defers until the flag is lowered below.
                 ewgridDatos.Columns[_cNomColSeleccionar].ReadOnly = false;
                 ewgridDatos.MultiSelect = true;
                 ewgridDatos.CellClick += Evento_ewgridDatos_CellClick;
             ewgridDatos.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(Evento_ewgridDatos_ColumnHeaderMouseClick);
                
                if (ModoCapturaParaTraspaso)
                {
                    // This runs while ConfigurandoControles is set, so the detail reload it
                    // triggers through the checkbox handler uses the capture layout.
                    chkComentarios.Checked = true;

                    this.ewgridDatos.CellValueChanged += new DataGridViewCellEventHandler(EwgridDatos_CellValueChanged);

                    this.ewgridDetalle.Columns[_cNomColSeleccionar].ReadOnly = false;
                    this.ewgridDetalle.MultiSelect = true;
                    this.ewgridDetalle.CellClick += Evento_ewgridDetalle_CellClick;
                    this.ewgridDetalle.ColumnHeaderMouseClick += Evento_ewgridDetalle_ColumnHeaderMouseClick;

                    this.btSalir1.Click += BtSalir1_Click;
                }
            }

            if (!String.IsNullOrWhiteSpace(_Cliente)) this._Refrescar_Datos();
            else _Configurar_Grid();

            //al salir del control ganará el foco el objeto indicado
            txtCliente._setTxtBoxFocus();

            ActualizarEtiquetaSimboloDivisa();

            InicializarModoCapturaParaTraspaso();

            // Lowering the flag here runs the single reload that may have been requested during
            // setup.
            ConfigurandoControles = false;
        }

        private void BtSalir1_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Refrescar los datos de las página principal.
        /// </summary>
        internal protected virtual void _Refrescar_Datos()
        {
            if (this._Cabeceras == null) return;

            // While controls are being configured, the load is deferred and replayed by the
            // ConfigurandoControles setter.
            if (this.ConfigurandoControles)
            {
                _recargaDatosRequerida = true;
                return;
            }

            this._cargandoCabeceras = true;

            // _CargandoDatos blocks re-entrant loads, such as a selection change raised by binding
            // the grid. It is cleared at the end of this block and on the early return for a null
            // table.
            if (!_CargandoDatos)
            {
                _CargandoDatos = true;

                DataTable ldtDatos = new DataTable();

                // Para TORBETRO el cliente son campos separados
                if (!String.IsNullOrWhiteSpace(_Cliente) && esUnTorbetro)
                {
                    cliente.Cliente _cliente = new cliente.Cliente(_Cliente);
                    _ClienteERP = _cliente._Codigo_Equivalente_ERP();
                }

                // A new listing instance is created on every load, so the filters and options
                // added below start empty each time.
                _Listado = this._Refrescar_Datos_Cargar_Opciones_Listado();

                // Para TORBETRO el cliente son campos separados
                if (esUnTorbetro)
                {
                    // For TORBETRO, the ERP-equivalent customer code is filtered instead of the
                    // customer code itself. If no customer is set, no customer filter is added.
                    if(!String.IsNullOrEmpty(_ClienteERP))
                        _Listado._Filtros.Add("ClienteUnico", _ClienteERP);
                }
                else
                {
                    if (!String.IsNullOrEmpty(_Cliente))
                        _Listado._Filtros.Add("ClienteUnico", _Cliente);
                }


                ldtDatos = _Listado._DataTable();

                if (ldtDatos == null)
                {
                    _CargandoDatos = false;
                    this._cargandoCabeceras = false;
                    return;
                }

                SuprimirLineasBold(ref ldtDatos);
                
                SuprimirCampos(ldtDatos);

                if (_lSeleccion_Multiple || ModoCapturaParaTraspaso)
                {
                    CrearColumnaDeSeleccion(ldtDatos);
                }

                string lsOrderBy = "";

                // The sort is built only from the columns that exist, newest first. For example,
                // with both columns present it becomes "fecha DESC,documento DESC" after the
                // trailing comma is trimmed.
                if (ldtDatos.Columns.Contains("fecha"))
                    lsOrderBy += "fecha DESC,";

                if (ldtDatos.Columns.Contains("documento"))
                    lsOrderBy += "documento DESC,";

                // If neither column exists, the string stays empty and the view keeps the
                // listing's order.
                if (!String.IsNullOrWhiteSpace(lsOrderBy))
                    ldtDatos.DefaultView.Sort = lsOrderBy.Substring(0, lsOrderBy.Length - 1);

                // The total is computed before the subclass hook filters the table, so it covers
                // the rows as loaded, not only the ones shown.
                CalcularCasillaImporte(ldtDatos);

                ldtDatos = _FiltrarDataTableCabeceras(ldtDatos);

                ewgridDatos.DataSource = ldtDatos;

                // Fill mode is used only when there are rows. An empty grid stays in
                // DisplayedCells mode.
                ewgridDatos.AutoSizeColumnsMode = (ewgridDatos.Rows.Count > 0 ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.DisplayedCells);
                _Configurar_Grid();

                // Selections stored in dicCabecerasSeleccionadas are reapplied after rebinding,
                // because a new DataTable loses the checkbox values.
                GestionarRecuperacionDeCabecerasSeleccionadas();
                
                this._Refrescar_Detalle();

                // Si no son puestos previamente en las opciones del listado, los añadimos = TRUE.
                if (!this._Listado._Opciones.ContainsKey("lMostrarlineas")) { this._Listado._Opciones.Add("lMostrarlineas", true); }
                else { this._Listado._Opciones["lMostrarlineas"] = true; }
                // Add throws if "lImpresion" is already in the options. Unlike lMostrarlineas and
                // ComentariosUnico, this key is not checked first, so the listing must be a fresh
                // instance on each load, as _Refrescar_Datos_Cargar_Opciones_Listado provides by
                // default.
                this._Listado._Opciones.Add("lImpresion", true);

                // Comentario a TRUE.
                if (!this._Listado._Filtros.ContainsKey("ComentariosUnico")) {
                    this._Listado._Filtros.Add("ComentariosUnico", chkComentarios.Checked);
                } else {
                    this._Listado._Filtros["ComentariosUnico"] = this.chkComentarios.Checked;
                }

                // This second execution of the listing, with lines and comments, feeds only the
                // print button. The grid keeps the table bound above.
                DataTable ldtDatosAlb = this._Refrescar_Datos_ExecuteListado(this._Listado);

                // Configuramos el boton de imprimir
                Cliente oCliente = new Cliente(_Cliente);
                oCliente._Load();
                this.btImprimir1._Filtros.Clear();

                this.btImprimir1._Filtros.Add("TituloDocumentoCompra", this.Text.ToUpper());
                this.btImprimir1._Filtros.Add("Titulo", this.Text.ToUpper());
                this.btImprimir1._Filtros.Add("Ejercicio", DB.Ejercicio_EW);
                
                // Para TORBETRO el cliente son campos separados
                this.btImprimir1._Filtros.Add("Cliente", String.Format("{0} - {1}", esUnTorbetro ? _ClienteERP.Trim() : _Cliente, oCliente._Nombre));
                _SetFiltrosReportDivisa();
                this.btImprimir1._Filtros.Add("Empresa", String.Format("{0} - {1}", _Empresa, brinoria.empresa.Empresa._GetNombreEmpresa(_Empresa).TrimEnd()));
                this.btImprimir1._Filtros.Add("TituloCajas", (esUnTorbetro && trabajaConCajas) ? "Nº agrup." : "Cajas");
                this.btImprimir1._Filtros.Add("lSii", false);
                this.btImprimir1._Filtros.Add("wc_TotalDocumento", txtImporte.Text);

                // The grouping columns are printed only when TORBETRO and boxes are both enabled.
                if (!esUnTorbetro || !trabajaConCajas) {
                    if (ldtDatosAlb.Columns.Contains("codagrup")) { ldtDatosAlb.Columns.Remove("codagrup"); }
                }
                if (!esUnTorbetro || !trabajaConCajas) {
                    if (ldtDatosAlb.Columns.Contains("uniagrup")) { ldtDatosAlb.Columns.Remove("uniagrup"); }
                }

                // A report already assigned to the print button is kept. Only an empty one falls
                // back to the listing's report file.
                if (String.IsNullOrEmpty(this.btImprimir1._Report))
                    this.btImprimir1._Report = this._Listado._ReportFile;

                this.btImprimir1._DataTable = _SuprimirColumnas(ldtDatosAlb.DefaultView.ToTable(), this._Listado);

                _CargandoDatos = false;
                this._cargandoCabeceras = false;
            }
        }

        /// <summary>
        /// Calcula la suma de los importes de los registros del datatable proporcionado y la muestra en la casilla de importe.
        /// </summary>
        /// <param name="ldtDatos">El datatable del que calcular la suma de importes.</param>
        private void CalcularCasillaImporte(DataTable ldtDatos)
        {
            // When every currency is shown, amounts in different currencies cannot be summed, so
            // no sum is computed here and the box is cleared in EstablecerValorCasillaImporte.
            if (this._FiltrarDivisa && this._Listado._DivisaConfig._DivisaTodas)
            {
                this.EstablecerValorCasillaImporte(0);
                return;
            }

            decimal ldTotalImporte = 0;
            // In transfer-capture mode the header sum is not used and the box starts at 0.
            // ActualizarImporteSeleccionado shows the sum of the selected lines instead.
            if (!ModoCapturaParaTraspaso)
            {
                string lsCampoImporte = DeterminarNombreDelCampoImporteCabeceras(ldtDatos);

                // Null amounts count as 0. Field<decimal> requires the column to hold decimal
                // values.
                ldTotalImporte = ldtDatos.AsEnumerable()
                                               .Select(r => Convert.ToDecimal((r.IsNull(lsCampoImporte)) ? 0 : r.Field<decimal>(lsCampoImporte)))
                                               .Sum();
            }
            this.EstablecerValorCasillaImporte(ldTotalImporte);
        }

        private void EstablecerValorCasillaImporte(decimal valor) 
        {
            if (this._FiltrarDivisa && this._Listado._DivisaConfig._DivisaTodas)
            {
                this.txtImporte.Text = "";
                return;
            }

            this.txtImporte.Text = valor.ToString(this._Listado._DivisaConfig._DivisaMascaraImporte);
        }

        string DeterminarNombreDelCampoImporteCabeceras(DataTable datos)
        {
            return DeterminarNombreDelCampoImporte_Impl(this._Listado, datos);
        }

        string DeterminarNombreDelCampoImporteDetalle()
        {
            DataTable datos = (DataTable)this.ewgridDetalle.DataSource;
            return DeterminarNombreDelCampoImporte_Impl(this._Detalles, datos);
        }

        string DeterminarNombreDelCampoImporte_Impl(Listados listado, DataTable datos)
        {
            // The specific-currency column is preferred. If it is absent, the code falls back to
            // "importe". When it is present, "importeiva" and then "total" take precedence over
            // it, so a table with importeiva always sums importeiva.
            string lsCampoImporte = listado._DivisaConfig._DivisaEspecifica ? "divisa_importe" : "importe";
            if (!datos.Columns.Contains(lsCampoImporte)) {
                lsCampoImporte = "importe";
            } else if (datos.Columns.Contains("importeiva")) {
                lsCampoImporte = "importeiva";
            } else if (datos.Columns.Contains("total")) {
                lsCampoImporte = "total";
            }
            return lsCampoImporte;
        }

        private void ActualizarImporteSeleccionado()
        {
            decimal ldTotalImporte = 0;
            // Each selected line contributes its stored Importe, so the total covers selected
            // lines across every document, not only the one shown.
            foreach (KeyValuePair<string, LineaDetalleId> item in dicDetallesSeleccionados)
            {
                ldTotalImporte += item.Value.Importe;
            }

            this.EstablecerValorCasillaImporte(ldTotalImporte);
        }

        /// <summary>
        /// Crea la columna de seleccion en los datos con los que vamos a llenar el grid para que se vean las casillas de seleccion por la izquierda
        /// </summary>
        /// <param name="ldtDatos"></param>
        private void CrearColumnaDeSeleccion(DataTable ldtDatos)
        {
            //Creamos la columna
            using (DataColumn ldcCol = new DataColumn())
            {
                // The column is non-null with a default of false, so every existing row starts
                // unselected and the value is always a valid boolean.
                ldcCol.DataType = System.Type.GetType("System.Boolean");
                ldcCol.AllowDBNull = false;
                ldcCol.Caption = _cNomColSeleccionar;
                ldcCol.ColumnName = _cNomColSeleccionar;
                ldcCol.DefaultValue = false;
                ldtDatos.Columns.Add(ldcCol);
                // The new column is added last and then moved to position 0, so the selection
                // checkbox shows as the leftmost column.
                ldtDatos.Columns[ldtDatos.Columns.Count - 1].SetOrdinal(0);
            }
        }

        /// <summary>
        /// Suprime las lineas con Bold a true.
        /// </summary>
        /// <param name="tdtDatos"></param>
        private void SuprimirLineasBold(ref DataTable tdtDatos)
        {
            if (tdtDatos.Columns.Contains("bold"))
            {
                // Rows are walked backwards so that Delete does not skip rows. Rows deleted this
                // way are left out of the DataView that the grid binds to.
                for (int i = tdtDatos.Rows.Count - 1; i >= 0; i--)
                {
                    if (tdtDatos.Columns.Contains("bold") &&
                        tdtDatos.Rows[i]["bold"] != DBNull.Value &&
                        Convert.ToBoolean(tdtDatos.Rows[i]["bold"]))
                    {
                        tdtDatos.Rows[i].Delete();
                    }
                }
            }

            // The column is dropped after the rows are removed, so the "bold" flag is no longer
            // visible in the grid.
            if (tdtDatos.Columns.Contains("bold"))
                tdtDatos.Columns.Remove("bold");
        }

        private void SuprimirCampos(DataTable ldtDatos)
        {
            List<string> lslCampos = new List<string>();
            lslCampos.Add("empresa");

            foreach (string c in lslCampos)
            {
                if (ldtDatos.Columns.Contains(c))
                    ldtDatos.Columns.Remove(c);
            }
        }

        /// <summary>
        /// Funcion a sobreescribir en heredades para el filtrado del datatable cabeceras
        /// usado en portes dinamico
        /// </summary>
        /// <param name="toDatos"></param>
        /// <returns></returns>
        protected virtual DataTable _FiltrarDataTableCabeceras(DataTable toDatos)
        {
            return toDatos;
        }

        protected virtual DataTable _Refrescar_Datos_ExecuteListado(Listados toLis)
        {
            return toLis._Execute();
        }

        protected virtual Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            if (toList == null)
                toList = GetListadosInstance();

            return toList;
        }

        /// <summary>
        /// Refrescar los datos de los detalles de alabaranes en el datagrid1 que pertoca.
        /// </summary>
        internal protected void _Refrescar_Detalle()
        {
            DataTable lDatos = (DataTable)ewgridDatos.DataSource;

            int liIndex;
            string lcDocumento = "";
            string lcLetra = "";

            // With no rows or no current cell, the document and letter stay empty, and the detail
            // listing is filtered by empty values.
            if (lDatos.Rows.Count > 0 && this.ewgridDatos.CurrentCell != null)
            {
                liIndex = this.ewgridDatos.CurrentCell.RowIndex;

                // Sales documents are keyed by "documento" and invoices by "factura". The value is
                // read from the grid cell of the current row, which reflects the sorted view and
                // not the table order.
                if (lDatos.Columns.Contains("documento"))
                    lcDocumento = ewgridDatos["Documento", liIndex].Value.ToString();
                else if (lDatos.Columns.Contains("factura"))
                    lcDocumento = ewgridDatos["Factura", liIndex].Value.ToString();

                if (lDatos.Columns.Contains("letra"))
                    lcLetra = ewgridDatos["Letra", liIndex].Value.ToString();
            }

            this._Refrescar_Detalle(lcDocumento, lcLetra);

            ///################
            /// RESTAURACIÓN DE LOS DATOS DE SELECCIÓN AL DETALLE (PASO 8)
            ///################
           
            if (!(ewgridDatos.Rows.Count > 0))
                return;

            // The previously selected row is restored if it still exists. Otherwise the first row
            // is selected, for example after a reload that returns fewer documents.
            if (this._lLastSelectedIndex >= 0 && lDatos.Rows.Count > this._lLastSelectedIndex)
            {
                this.ewgridDatos.Rows[_lLastSelectedIndex].Selected = true;
            }
            else
            {
                this.ewgridDatos.Rows[0].Selected = true;
            }
        }

        private void _Refrescar_Detalle(string tcNumero, string tcLetra)
        {
            DataTable ldtDatos = new DataTable();

            this._ListadoDetalle = this._Refrescar_Detalle_Cargar_Opciones_Listado();

            // The same number is passed both as a document number and as an invoice number, so the
            // listing can match either kind.
            this._ListadoDetalle._Filtros.Add("NumeroUnico", tcNumero);
            this._ListadoDetalle._Filtros.Add("FacturaUnico", tcNumero);
            this._ListadoDetalle._Filtros.Add("LetraUnico", tcLetra);
            this._ListadoDetalle._Filtros.Add("ComentariosUnico", this.chkComentarios.Checked);
            this._ListadoDetalle._AplicarIVAIncluido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ListIVAInc"));

            ldtDatos = _ListadoDetalle._DataTable();

            if (ldtDatos == null)
                return;

            if (ModoCapturaParaTraspaso)
            {
                CrearColumnaDeSeleccion(ldtDatos);
            }

            // The name column is renamed to "definicion" only when that column is not already
            // present, so a duplicate name never occurs.
            if (ldtDatos.Columns.Contains("nombre_articulo") && !ldtDatos.Columns.Contains("definicion"))
                ldtDatos.Columns["nombre_articulo"].ColumnName = "definicion";

            // Eliminamos las lineas en las que el campo "bold" es true.
            if (ldtDatos.Columns.Contains("bold"))
            {
                for (int i = ldtDatos.Rows.Count - 1; i >= 0; i--)
                {
                    if (ldtDatos.Rows[i]["bold"] != DBNull.Value &&
                        Convert.ToBoolean(ldtDatos.Rows[i]["bold"]))
                    {
                        ldtDatos.Rows[i].Delete();
                    }
                }
            }

            List<string> lslCampos = new List<string>() { "bold", "titulo", "titulo1", "titulo2", "titulo3", "titulo4", "titulo5", "codtitulo", "codtitulo1", "codtitulo2", "codtitulo3", "codtitulo4", "codtitulo5", "divisa", "empresa" };
            // "serie" is hidden only when "letra" also exists, so a listing that has a series but
            // no letter still shows it.
            if (ldtDatos.Columns.Contains("letra") && ldtDatos.Columns.Contains("serie")) lslCampos.Add("serie");
            foreach (string c in lslCampos)
                if (ldtDatos.Columns.Contains(c))
                    ldtDatos.Columns.Remove(c);

            if (ldtDatos == null)
                return;

            this.ewgridDetalle.DataSource = ldtDatos;

            _Configurar_Grid_Detalle();

            // Si han sido traspasados podrían estar mal marcardos
            if (this.ewgridDetalle.Columns.Contains("servidas") && this.ewgridDetalle.Columns.Contains("traspasado"))
            {
                foreach (DataGridViewRow l in this.ewgridDetalle.Rows)
                {
                    if(!String.IsNullOrWhiteSpace(Convert.ToString(l.Cells["tipo_iva"].Value)) 
                        && Convert.ToDecimal(l.Cells["unidades"].Value) != 0 
                        && Convert.ToDecimal(l.Cells["unidades"].Value) - Convert.ToDecimal(l.Cells["servidas"].Value) == 0)
                    {
                        l.Cells["traspasado"].Value = true;
                    }
                }
            }

            ///################
            /// RESTAURACIÓN DE LOS DATOS DE SELECCIÓN AL DETALLE (PASO 7)
            ///################

            GestionarRecuperacionDeDetallesSeleccionados();
        }

        protected virtual Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList = null)
        {
            if (toList == null)
                toList = GetListadosInstance(false);

            return toList;
        }
    }
}
