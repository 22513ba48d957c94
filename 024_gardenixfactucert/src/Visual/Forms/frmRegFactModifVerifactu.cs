/*
 * Shows, in a read-only grid, the invoice modification records of the current company that match a
 * set of range filters, and opens a detail form for the selected row. The constructor runs
 * InitializeComponent, then constructorVarios fills default filter values and programarEventos
 * wires the buttons, Load and Shown. Load builds the grid columns. Shown may then pre-fill the
 * filters from a sales document and query at once, and only after that subscribes the
 * client-change and Resize handlers. ObtenerDatos turns the filters into a parameterised condition
 * string for RegistroModFactura._GetModificaFacturas and binds the returned list to the grid.
 * OnClosing unhooks every handler.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using brinoria.db;
using brinoria.ewbase.DataAccess;
using gardenix.factucert.Negocio.Clases;
using static brinoria.objetos.UserControls.Mantegrid;
namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// La clase frmRegFactModifVerifactu hereda de FormSalir. Cuando lance el formulario carga los datos 
    /// dependiendo del objeto documento que traiga.
    /// 
    /// A fecha 14/06/2022, filtros existentes:
    /// Por rango de cliente
    /// Por rango de fechas 
    /// En función de si el registro ha sido anulado o no
    /// </summary>
    public partial class frmRegFactModifVerifactu : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// Objeto para lanzar en caso de que nos lancen desde un documento
        /// </summary>
        private object _privateDocumento;
        /// <summary>
        /// Only an obveVanFRA whose _Numero is not blank changes what Shown does; null or any other
        /// object is ignored, and the form opens with its default filters.
        /// </summary>
        public object _oDocumento { get { return _privateDocumento; } set { _privateDocumento = value; } }
        /// <summary>
        /// When true, Shown runs ObtenerDatos straight away instead of waiting for Refrescar. Shown
        /// also sets it to true whenever a usable document was passed in.
        /// </summary>
        public bool _MostrarDatosAlEntrar { get; set; }

        RegistroModFactura _oNegocio;
        /// <summary>
        /// Created on first access and reused afterwards, both for the record-type dictionary in
        /// InicializarFiltros and for every query in ObtenerDatos.
        /// </summary>
        private RegistroModFactura _Negocio
        {
            get
            {
                if (_oNegocio == null)
                {
                    _oNegocio = new RegistroModFactura();
                }
                return _oNegocio;
            }
        }

        /// <summary>
        /// Filled from the global wc_terminal variable in constructorVarios.
        /// </summary>
        private string _cTerminal = string.Empty;
        /// <summary>
        /// Supplies the decimal places, maximum, minimum and display format used by both the amount
        /// filters and the two amount columns of the grid.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImporte = new brinoria.ewbase.ewMascara(); 
        /// <summary>
        /// Field initialisers run before the constructor body, so these global session values are
        /// read once per form instance. _cEmpresa becomes the one condition every query always
        /// carries, and the period dates seed the four date pickers.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        private DateTime _dPeriodoIni = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dPeriodoFin = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));
        private bool _lEmpresaNormal = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public frmRegFactModifVerifactu()
        {
            // Must run first, because constructorVarios and InicializarFiltros write to controls
            // that this call creates.
            InitializeComponent();
            if (!DesignMode)
            {
                // Default filter values are filled before any handler is attached, so the initial
                // assignments raise no client-change warnings.
                constructorVarios();
                programarEventos();
            }
        }

        /// <summary>
        /// Inicializa ciertas propiedades y variables
        /// </summary>
        private void constructorVarios()
        {
            //Atributos no disponibles
            _MostrarAccesoFavoritos = false;
            _MostrarCrearTareaProgramada = false;
            //Atributos disponibles
            _MostrarGestionAccesos = true;
            _MostrarCrearAccesoDirecto = false;
            //Identificador para permisos=>debe coincidir con idWeb y con el MANUSU
            _Pantalla = "REGFRAMODVERIFACTU";
            // The same image and alignment are applied again in Shown.
            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;
            _cTerminal = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_terminal"));
            //Inicializar filtros
            InicializarFiltros();
        }
        /// <summary>
        /// Asignar valores iniciales por defecto a los filtros
        /// </summary>
        private void InicializarFiltros()
        {
            //Clientes
            string cMax = string.Empty; string cMin = string.Empty;
            // _MaxMin returns the CODIGO extremes of CLIENTES through its two ref arguments. cMax
            // goes to the start field and cMin to the end field, exactly as written here.
            brinoria.functions.FUNCTIONS._MaxMin("CODIGO", "CLIENTES", ref cMax, ref cMin, "GESTION", "", "");
            txtCliente._Codigo = cMax; txtClienteFin._Codigo = cMin;
            //Fechas
            dtFechaDesde.Value = _dPeriodoIni; dtFechaHasta.Value = _dPeriodoFin;
            dtFechaDocDesde.Value = _dPeriodoIni; dtFechaDocHasta.Value = _dPeriodoFin;
            //Documentos: máximo y mínimo
            cMax = cMin = string.Empty;
            // Only cMin from the MODOCERT numbers is used, and it goes to the end field. The start
            // field is left blank, which ObtenerDatos reads as no lower document bound.
            brinoria.functions.FUNCTIONS._MaxMin("NUMERO", "MODOCERT", ref cMax,
                                                ref cMin,
                                                FACTUCERT._NombreAddOn, "", "");
            txtDocumentoHasta._Factura = cMin;
            txtDocumentoDesde._Factura = string.Empty;
            txtDocumentoDesde._Letra = string.Empty;
            //Importe
            txtImporteDesde.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            txtImporteHasta.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            // The default amount range runs from minus to plus the mask maximum. For a maximum of
            // 999999.99 it is -999999.99 to 999999.99, so amount excludes nothing until the user
            // narrows it.
            txtImporteDesde.Text = Convert.ToString(-_oMascaraImporte._Rango_Max);
            txtImporteHasta.Text = Convert.ToString(_oMascaraImporte._Rango_Max);
            //Nº modificaciones
            txtNumModifDesde.DecimalPlaces = 0;
            txtNumModifHasta.DecimalPlaces = 0;
            // Both counters refuse values below 1. The default range of 1 to 999 therefore covers
            // every modification count from the first one upwards.
            txtNumModifDesde.Minimum = 1;
            txtNumModifHasta.Minimum = 1;
            txtNumModifDesde.Text = Convert.ToString(1);
            txtNumModifHasta.Text = Convert.ToString(999);
            //Tipo de registro: alta, anulación o todas
            cmbTipoRegistro.DataSource = new BindingSource(_Negocio._dicTipoReg, null);
            cmbTipoRegistro.DisplayMember = "Value";
            cmbTipoRegistro.ValueMember = "Key";

        }

        /// <summary>
        /// Asocia los eventos de los botones y del formulario
        /// </summary>
        private void programarEventos()
        {
            // Load and Shown are attached here; the client and Resize handlers wait until the end
            // of Shown.
            btRefrescar.Click += btRefrescar_Click;
            btVerDetalle.Click += btVerDetalle_Click;
            Shown += frmRegFactModifVerifactu_Shown;
            Load += frmRegFactModifVerifactu_Load;
        }
        /// <summary>
        /// Deshacer eventos que se hayan asociado en programarEventos()
        /// </summary>
        private void cancelarEventos()
        {
            // Mirrors programarEventos exactly. It is called from OnClosing so the form's own
            // handlers do not keep firing while it closes.
            btRefrescar.Click -= btRefrescar_Click;
            btVerDetalle.Click -= btVerDetalle_Click;
            Load -= frmRegFactModifVerifactu_Load;
            Shown -= frmRegFactModifVerifactu_Shown;
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Handlers are removed before base.OnClosing runs, so nothing tied to them fires
            // during the close.
            cancelarEventos();
            // The clear happens only when the grid is bound to a DataTable. ObtenerDatos binds a
            // List of ModificaFactura, which this check passes over.
            if (ewgridDatos != null &&
                ewgridDatos.DataSource != null &&
                ewgridDatos.DataSource is DataTable)
            {
                (ewgridDatos.DataSource as DataTable).Clear();
            }
            base.OnClosing(e);
            // The handlers added in suscribirEventos are removed after the base call. Removing a
            // delegate that was never added, as when the form closes before Shown, has no effect
            // on a .NET event.
            CancelarSuscripcionEventos();
        }

        private void btVerDetalle_Click(object sender, EventArgs e)
        {
            // If there is no current cell, or it sits on a header row (index below 0), there is no
            // record to open.
            if ((ewgridDatos.CurrentCell == null) || (ewgridDatos.CurrentCell.RowIndex < 0))
            {
                return;
            }
            // DataBoundItem is the ModificaFactura instance that ObtenerDatos put in the bound
            // list for that row.
            ModificaFactura oDatosDetalle = (ModificaFactura)ewgridDatos.Rows[ewgridDatos.CurrentCell.RowIndex].DataBoundItem;
            //Verificar si no hay datos de detalle en el registro
            if (oDatosDetalle == null)
            {
                return;
            }
            // The detail form gets the selected record and is shown modally. The using block
            // disposes it once _ShowDialog returns.
            using (frmRegFactModDetVerifactu oFormDetalle = new frmRegFactModDetVerifactu())
            {
                oFormDetalle._ModificaFactura = oDatosDetalle;
                oFormDetalle._ShowDialog();
            }
        }
        private void frmRegFactModifVerifactu_Load(object sender, EventArgs e)
        {
            // Columns are created here, and AutoGenerateColumns is turned off there. This runs
            // before Shown binds any data, so only the hand-built columns appear.
            configurarGrid();
        }


        private void frmRegFactModifVerifactu_Shown(object sender, EventArgs e)
        {
            // All three conditions are required: a non-null value, the obveVanFRA type, and a
            // non-blank number. Each later cast relies on the type test.
            if (_oDocumento != null &&
                _oDocumento is brinoria.docsven.obveVanFRA &&
                !string.IsNullOrWhiteSpace(((brinoria.docsven.obveVanFRA)_oDocumento)._Numero))
            {
                // Setting the same client on both bounds, and the same letter and number on both
                // document bounds, narrows the query to the records of this single invoice.
                txtCliente._Codigo = ((brinoria.docsven.obveVanFRA)_oDocumento)._Cabecera._Cliente;
                txtClienteFin._Codigo = ((brinoria.docsven.obveVanFRA)_oDocumento)._Cabecera._Cliente;
                txtDocumentoDesde._Letra = ((brinoria.docsven.obveVanFRA)_oDocumento)._Letra;
                txtDocumentoDesde._Numero = ((brinoria.docsven.obveVanFRA)_oDocumento)._Numero;
                txtDocumentoHasta._Letra = ((brinoria.docsven.obveVanFRA)_oDocumento)._Letra;
                txtDocumentoHasta._Numero = ((brinoria.docsven.obveVanFRA)_oDocumento)._Numero;

                // The current currency is saved first. If assigning the document's currency
                // throws, the error is logged and the control gets its earlier code back.
                string cDivAux = cmbDivisa1._Codigo;
                bool lError = false;
                try
                {
                    if (((brinoria.docsven.obveVanFRA)_oDocumento)._Divisa != cmbDivisa1._Codigo)
                    {
                        cmbDivisa1._Codigo = ((brinoria.docsven.obveVanFRA)_oDocumento)._Divisa;
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    lError = true;
                }
                if (lError)
                {
                    cmbDivisa1._Codigo = cDivAux;
                }
                // Forces the immediate query below, whatever the caller set.
                _MostrarDatosAlEntrar = true;
            }
            if (_MostrarDatosAlEntrar)
            {
                ObtenerDatos();
            }
            //Formateo de un botón concreto
            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = ContentAlignment.MiddleLeft;
            // Puts the inherited exit button on the same row and at the same height as the detail
            // button.
            btSalir1.Top = btVerDetalle.Top;
            btSalir1.Height = btVerDetalle.Height;
            //suscribir eventos a controles que lancen errores
            suscribirEventos();
        }

        #region SUSCRIBIR/CANCELAR EVENTOS básicos
        /// <summary>
        /// Suscribe a eventos de objetos que lancen mensajes de error si se deja el foco en ellos.
        /// </summary>
        private void suscribirEventos()
        {
            // These handlers are attached only at the end of Shown. Pre-filling from a document
            // therefore raises no warnings, and the Terminal column that Resize needs already
            // exists after Load.
            txtCliente._Codigo_Cambiado += TxtCliente_Codigo_Cambiado;
            txtClienteFin._Codigo_Cambiado += TxtClienteFin_Codigo_Cambiado;
            Resize += frmRegFactModifVerifactu_Resize;
        }

        /// <summary>
        /// Cancela la suscripción a eventos de objetos que lanzen errores en pantalla.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            // Counterpart of suscribirEventos, called from OnClosing after the base call.
            txtCliente._Codigo_Cambiado -= TxtCliente_Codigo_Cambiado;
            txtClienteFin._Codigo_Cambiado -= TxtClienteFin_Codigo_Cambiado;
            Resize -= frmRegFactModifVerifactu_Resize;
        }
        #endregion

        private void TxtCliente_Codigo_Cambiado()
        {
            // A non-blank start code is always copied to the end code, so choosing a start client
            // turns the range into that one client until the end is changed.
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                txtClienteFin._Codigo = txtCliente._Codigo;
            }

            // Because the end has just been set equal to a non-blank start, the warning here fires
            // when the start is blank while the end is not. It also fires when the end compares
            // lower than the start with the default string.Compare.
            if (!string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim()))
            {
                if ((string.IsNullOrWhiteSpace(txtCliente._Codigo.Trim()) )||
                    string.Compare(txtClienteFin._Codigo.Trim(), txtCliente._Codigo.Trim()) < 0)
                {

                    string cMensaje = "El cliente inicial no puede ser mayor al cliente final";
                    _MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                   MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }
            // Reached with a non-blank start only when the end is still blank, and then the end is
            // filled with the start code.
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo) && string.IsNullOrWhiteSpace(txtClienteFin._Codigo))
            {
                txtClienteFin._Codigo = txtCliente._Codigo;
            }
        }
        private void TxtClienteFin_Codigo_Cambiado()
        {
            // The outer test passes when both codes are filled or when the end is blank. Inside, a
            // blank end always warns. A filled end warns when it sorts below the start: a start of
            // "000200" with an end of "000150" gives a negative comparison and the message.
            if ((!string.IsNullOrWhiteSpace(txtCliente._Codigo.Trim()) && 
                !string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim())) ||
                string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim()))
            {
                if (string.IsNullOrWhiteSpace(txtClienteFin._Codigo.Trim()) ||
                    string.Compare(txtClienteFin._Codigo.Trim(), txtCliente._Codigo.Trim()) < 0)
                {

                    string cMensaje = "El cliente inicial no puede ser mayor al cliente final";
                    _MessageBox(cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                   MessageBoxDefaultButton.Button2, DialogResult.None);
                }
            }            
        }

        /// <summary>
        /// Controlar para que en la columna designada sea igual al ancho de la ventana
        /// SOLO cuando se maximiza.
        /// </summary>
        private void frmRegFactModifVerifactu_Resize(object sender, EventArgs e)
        {
            // Maximised, the Terminal column stretches to take up the spare width. In any other
            // state it returns to the fixed 220 pixels that configurarGrid gives it.
            if (WindowState == FormWindowState.Maximized)
            {
                ewgridDatos.Columns["Terminal"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            else
            {
                ewgridDatos.Columns["Terminal"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                ewgridDatos.Columns["Terminal"].Width = 220;
            }
        }

        #region FUNCIONES tipo GRID

        /// <summary>
        /// Realiza toda la configuración del grid y crea sus columnas
        /// </summary>
        private void configurarGrid()
        {
            #region CONFIGURACIÓN GENERAL
            // The grid is read-only with no add or delete rows, so the user can only browse and
            // select records.
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridDatos.ReadOnly = true;
            ewgridDatos.AutoGenerateColumns = false;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;
            #endregion
            #region CREAR NUEVAS COLUMNAS
            // Clearing first means a repeat call rebuilds the columns instead of adding a second
            // copy of each.
            ewgridDatos.Columns.Clear();
            //Cliente
            ewDataGridViewTextBoxColumn oCliente = new ewDataGridViewTextBoxColumn();
            oCliente.Name = "Cliente";
            oCliente.DataPropertyName = "Cliente";
            oCliente.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oCliente.HeaderText = "Cliente";
            oCliente.ValueType = typeof(string);
            oCliente.Visible = true;
            oCliente._NoParar = false;
            oCliente.ReadOnly = true;
            oCliente.Width = 90;
            oCliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(oCliente);

            //Nombre cliente
            ewDataGridViewTextBoxColumn oNombreCliente = new ewDataGridViewTextBoxColumn();
            oNombreCliente.Name = "Nombre";
            oNombreCliente.DataPropertyName = "Nombre";
            oNombreCliente.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oNombreCliente.HeaderText = "Nombre";
            oNombreCliente.ValueType = typeof(string);
            oNombreCliente.Visible = true;
            oNombreCliente._NoParar = false;
            oNombreCliente.ReadOnly = true;
            oNombreCliente.Width = 160;
            oNombreCliente.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(oNombreCliente);

            //Tipo de registro
            ewDataGridViewTextBoxColumn oTipoRegistro = new ewDataGridViewTextBoxColumn();
            oTipoRegistro.Name = "TipoRegistro";
            // DataPropertyName must match a property of ModificaFactura. This column and the
            // Divisa and Estado columns bind the text properties TipoRegistroTexto, DivisaTexto
            // and EstadoTexto rather than raw codes.
            oTipoRegistro.DataPropertyName = "TipoRegistroTexto";
            oTipoRegistro.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oTipoRegistro.HeaderText = "Tipo de registro";
            oTipoRegistro.ValueType = typeof(string);
            oTipoRegistro.Visible = true;
            oTipoRegistro._NoParar = false;
            oTipoRegistro.ReadOnly = true;
            oTipoRegistro.Width = 130;
            ewgridDatos.Columns.Add(oTipoRegistro);

            //Documento
            ewDataGridViewTextBoxColumn oDocumento = new ewDataGridViewTextBoxColumn();
            oDocumento.Name = "Documento";
            oDocumento.DataPropertyName = "Documento";
            oDocumento.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oDocumento.HeaderText = "Documento";
            oDocumento.ValueType = typeof(string);
            oDocumento.Visible = true;
            oDocumento._NoParar = false;
            oDocumento.ReadOnly = true;
            oDocumento.Width = 110;
            ewgridDatos.Columns.Add(oDocumento);

            //Fecha documento
            ewDataGridViewTextBoxColumn oFecha = new ewDataGridViewTextBoxColumn();
            oFecha.Name = "Fecha";
            oFecha.DataPropertyName = "Fecha";
            oFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oFecha.HeaderText = "Fecha";
            oFecha.ValueType = typeof(string);
            oFecha.Visible = true;
            oFecha._NoParar = false;
            oFecha.ReadOnly = true;
            oFecha.Width = 120;
            ewgridDatos.Columns.Add(oFecha);


            //Divisa
            ewDataGridViewTextBoxColumn oCodDivisa = new ewDataGridViewTextBoxColumn();
            oCodDivisa.Name = "Divisa";
            oCodDivisa.DataPropertyName = "DivisaTexto";
            oCodDivisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oCodDivisa.HeaderText = "Divisa";
            oCodDivisa.ValueType = typeof(string);
            oCodDivisa.Visible = true;
            oCodDivisa._NoParar = false;
            oCodDivisa.ReadOnly = true;
            oCodDivisa.Width = 100;
            ewgridDatos.Columns.Add(oCodDivisa);


            //Importe
            DataGridViewNumericUpDownColumn oImporte = new DataGridViewNumericUpDownColumn();
            oImporte.Name = "Importe";
            oImporte.DataPropertyName = "Importe";
            oImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oImporte.HeaderText = "Importe";
            oImporte.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            oImporte.ValueType = typeof(decimal);
            oImporte.Visible = true;
            oImporte._NoParar = false;
            oImporte.ReadOnly = true;
            oImporte.Width = 120;
            // Both amount columns take their format, decimal places and range from the same mask
            // as the amount filters, so the grid and the filters show amounts the same way.
            oImporte.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            oImporte.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            oImporte.Maximum = _oMascaraImporte._Rango_Max;
            oImporte.Minimum = _oMascaraImporte._Rango_Min;
            oImporte.Increment = 1;
            oImporte.ThousandsSeparator = false;

            ewgridDatos.Columns.Add(oImporte);

            //Importe divisa
            DataGridViewNumericUpDownColumn oImporteDiv = new DataGridViewNumericUpDownColumn();
            oImporteDiv.Name = "ImporteDiv";
            oImporteDiv.DataPropertyName = "ImporteDiv";
            oImporteDiv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oImporteDiv.HeaderText = "Importe divisa";
            oImporteDiv.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            oImporteDiv.ValueType = typeof(decimal);
            oImporteDiv.Visible = true;
            oImporteDiv._NoParar = false;
            oImporteDiv.ReadOnly = true;
            oImporteDiv.Width = 120;
            oImporteDiv.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
            oImporteDiv.DecimalPlaces = _oMascaraImporte._Num_Decimales;
            oImporteDiv.Maximum = _oMascaraImporte._Rango_Max;
            oImporteDiv.Minimum = _oMascaraImporte._Rango_Min;
            oImporteDiv.Increment = 1;
            oImporteDiv.ThousandsSeparator = false;

            ewgridDatos.Columns.Add(oImporteDiv);

            //Fecha modificación
            ewDataGridViewTextBoxColumn oFechaMod = new ewDataGridViewTextBoxColumn();
            oFechaMod.Name = "FechaMod";
            oFechaMod.DataPropertyName = "FechaMod";
            oFechaMod.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            oFechaMod.HeaderText = "Fecha modificación";
            oFechaMod.ValueType = typeof(string);
            oFechaMod.Visible = true;
            oFechaMod._NoParar = false;
            oFechaMod.ReadOnly = true;
            oFechaMod.Width = 150;
            ewgridDatos.Columns.Add(oFechaMod);

            //Número modificación
            ewDataGridViewTextBoxColumn oNumModif = new ewDataGridViewTextBoxColumn();
            oNumModif.Name = "NumeroMod";
            oNumModif.DataPropertyName = "NumeroMod";
            oNumModif.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            oNumModif.HeaderText = "Número modificación";
            oNumModif.ValueType = typeof(string);
            oNumModif.Visible = true;
            oNumModif._NoParar = false;
            oNumModif.ReadOnly = true;
            oNumModif.Width = 170;
            ewgridDatos.Columns.Add(oNumModif);

            //Estado
            ewDataGridViewTextBoxColumn oEstado = new ewDataGridViewTextBoxColumn();
            oEstado.Name = "Estado";
            oEstado.DataPropertyName = "EstadoTexto";
            oEstado.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oEstado.HeaderText = "Estado certificación";
            oEstado.ValueType = typeof(string);
            oEstado.Visible = true;
            oEstado._NoParar = false;
            oEstado.ReadOnly = true;
            oEstado.Width = 190;
            ewgridDatos.Columns.Add(oEstado);

            //Terminal
            ewDataGridViewTextBoxColumn oTerminal = new ewDataGridViewTextBoxColumn();
            // The name "Terminal" is looked up by the Resize handler. Renaming or removing this
            // column makes that lookup fail.
            oTerminal.Name = "Terminal";
            oTerminal.DataPropertyName = "Terminal";
            oTerminal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oTerminal.HeaderText = "Terminal";
            oTerminal.ValueType = typeof(string);
            oTerminal.Visible = true;
            oTerminal._NoParar = false;
            oTerminal.ReadOnly = true;
            oTerminal.Width = 220;
            ewgridDatos.Columns.Add(oTerminal);

            #endregion


            //Que el control de las columnas sea por columna
            ewgridDatos._FiltrarPorColumna = true;
        }


        /// <summary>
        /// Obtiene las modificaciones que cumplen los filtros y las asigna al grid.
        /// </summary>
        private void ObtenerDatos()
        {

            #region Parámetros de filtrado
            // cSql is built as a condition fragment that starts with the company and grows by one
            // " and ..." clause per active filter. Every value travels in oParametros under a
            // matching @ name and is never concatenated into the text.
            string cSql = string.Empty;
            List<IQueryParams> oParametros = new List<IQueryParams>();
            oParametros.Add(new QueryParams("@empresa", _cEmpresa, SqlDbType.Char));
            cSql = "empresa = @empresa";
            // Blank client codes leave that side of the range open. If both are blank, client does
            // not restrict the query at all.
            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                oParametros.Add(new QueryParams("@clientedesde", txtCliente._Codigo, SqlDbType.Char));
                cSql = cSql + " and cliente >= @clientedesde";
            }
            if (!string.IsNullOrWhiteSpace(txtClienteFin._Codigo))
            {
                oParametros.Add(new QueryParams("@clientehasta", txtClienteFin._Codigo, SqlDbType.Char));
                cSql = cSql + " and cliente <= @clientehasta";
            }

            // Dates are sent as dd/MM/yyyy strings typed DateTime. CONVERT(date, hora, 103) drops
            // the time, so a record stamped 15/03 at 18:00 still passes an end date of 15/03.
            oParametros.Add(new QueryParams("@fechadesde", dtFechaDesde.Value.ToString(("dd/MM/yyyy")), SqlDbType.DateTime));
            cSql = cSql + " and (CONVERT(date, hora, 103)) >= @fechadesde";
            oParametros.Add(new QueryParams("@fechahasta", dtFechaHasta.Value.ToString(("dd/MM/yyyy")), SqlDbType.DateTime));
            cSql = cSql + " and (CONVERT(date, hora, 103)) <= @fechahasta";

            // Each document bound is added only when _Factura is not blank, so the blank start set
            // in InicializarFiltros means no lower bound.
            if (!string.IsNullOrWhiteSpace(txtDocumentoDesde._Factura.ToString()))
            {
                oParametros.Add(new QueryParams("@facturadesde", txtDocumentoDesde._Factura.ToString(), SqlDbType.Char));
                cSql = cSql + " and numero >= @facturadesde";
            }
            if (!string.IsNullOrWhiteSpace(txtDocumentoHasta._Factura.ToString()))
            {
                oParametros.Add(new QueryParams("@facturahasta", txtDocumentoHasta._Factura.ToString(), SqlDbType.Char));
                cSql = cSql + " and numero <= @facturahasta";
            }

            // The document dates use the same day-only comparison as the modification dates,
            // applied to the fecha column.
            oParametros.Add(new QueryParams("@fechadocdesde", dtFechaDocDesde.Value.ToString(("dd/MM/yyyy")), SqlDbType.DateTime));
            cSql = cSql + " and (CONVERT(date, fecha, 103))  >= @fechadocdesde";
            oParametros.Add(new QueryParams("@fechadochasta", dtFechaDocHasta.Value.ToString(("dd/MM/yyyy")), SqlDbType.DateTime));
            cSql = cSql + " and (CONVERT(date, fecha, 103))  <= @fechadochasta";

            // F6 writes six decimal places, so 12.5 is sent as 12.500000 and compared with
            // totaldoc.
            oParametros.Add(new QueryParams("@importedesde", txtImporteDesde.Value.ToString("F6"), SqlDbType.Decimal));
            cSql = cSql + " and totaldoc >= @importedesde";
            oParametros.Add(new QueryParams("@importehasta", txtImporteHasta.Value.ToString("F6"), SqlDbType.Decimal));
            cSql = cSql + " and totaldoc <= @importehasta";

            oParametros.Add(new QueryParams("@modificadesde", txtNumModifDesde.Value.ToString(), SqlDbType.Int));
            cSql = cSql + " and modificado >= @modificadesde";
            // The upper count goes through ConvertInt, which caps it at 32767, while the lower one
            // is sent as the decimal's plain text.
            oParametros.Add(new QueryParams("@modificahasta", ConvertInt(txtNumModifHasta.Value), SqlDbType.Int));
            cSql = cSql + " and modificado <= @modificahasta";


            // A selected key of "0" sends "true" and any other key sends "false"; the value is
            // compared with modanula.
            oParametros.Add(new QueryParams("@tiporegistro", (cmbTipoRegistro.SelectedValue.ToString() == "0" ? "true" : "false"), SqlDbType.Char));
            cSql = cSql + " and modanula = @tiporegistro";

            // A blank currency adds no condition, so records in every currency are returned.
            if (!string.IsNullOrWhiteSpace(cmbDivisa1._Codigo))
            {
                oParametros.Add(new QueryParams("@divisa", cmbDivisa1._Codigo, SqlDbType.Char));
                cSql = cSql + " and divisa = @divisa";
            }
            #endregion


            // The business object runs the query with the condition text and parameters and
            // returns one ModificaFactura per record. btVerDetalle_Click later reads those items
            // back from the rows.
            List<ModificaFactura> lstModificaFacturas = _Negocio._GetModificaFacturas(oParametros, cSql);


            // Binding the new list replaces any earlier result completely.
            ewgridDatos.DataSource = lstModificaFacturas;

        }


        /// <summary>
        /// decimal.ToInt16 drops the fractional part, so 12.7 gives "12". A value too large for a
        /// short, such as 40000, throws, and the catch returns "32767" instead.
        /// </summary>
        private string ConvertInt(decimal tnValorDec)
        {
            short tnResult = 0;
            try
            {
                tnResult = decimal.ToInt16(tnValorDec);
            }
            catch (Exception)
            {
                //Devuelvo el máximo ya se lanzó el error
                short tnMaximo = 32767;
                return tnMaximo.ToString();
            }
            return tnResult.ToString();
        }

        #endregion

        #region CONTROLADORES DE EVENTOS
        private void btRefrescar_Click(object sender, EventArgs e)
        {
            // After reloading, the grid is scrolled to the top and the first row is selected. Both
            // steps are skipped when there are no rows, where Rows[0] would not exist.
            ObtenerDatos();
            if (ewgridDatos.Rows.Count > 0)
            {
                ewgridDatos.FirstDisplayedScrollingRowIndex = 0;
                ewgridDatos.Rows[0].Selected = true;
            }
            // Focus moves to the grid so the keyboard can browse the new results straight away.
            ewgridDatos.Focus();
        }
        #endregion
    }
}
