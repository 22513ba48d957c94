/*
 * Runs a dialog where the user reviews candidate SEPA mandate rows, one per client and quota,
 * picks rows and completes their concept, template, end date and bank account, then either creates
 * mandates or creates them and sends communications. The grid is bound to the shared list
 * _oClientesGenerarMandatos, so cell edits, header actions and the bulk checkboxes all change the
 * same objects that validation and generation later read. Construction prepares the header
 * controls, OnLoad builds the grid columns and then attaches every handler, and OnShown closes the
 * dialog for a consolidated company. Generation goes through crearMandato per row inside
 * generarMandatos, with a progress window that those helpers create, step and close. The
 * communication path sends one communication per distinct template and then, depending on the
 * user's answer, deletes the new mandates or stamps them with today's sending date.
 */
using brinoria.contabilidad;
using brinoria.db;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using brinoria.listados.Procesos;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Comunicados.Negocio.Clases;
using CallaBex.S50.Comunicados.Visual.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    public class frmGeneradorMandatos : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Progress window for the current generate, delete or date-stamp run.
        /// progressBarInicializar replaces it with a new instance each run, notificarEstadoProceso
        /// shows it on the first real step, and progressBarCerrar fills and closes it.
        /// </summary>
        private frmProgreso _oFrmProgreso;
        /// <summary>
        /// Last percentage passed to the progress window. notificarEstadoProceso steps the bar only
        /// when a new percentage differs from this one, so several clients that round to the same
        /// percentage produce a single step; progressBarInicializar resets it to 0.
        /// </summary>
        private int _nValorPrcProgressBar;
        /// <summary>
        /// Guard flag: while it is true, ewGridMandatos_CellValueChanged returns at once. Bulk
        /// writers set it around their cell writes so padding, lookups, validation and message
        /// boxes do not run per written cell, and each one resets it to false afterwards, otherwise
        /// later user edits would go unchecked.
        /// </summary>
        private bool _lNoCellValueChanged;
        /// <summary>
        /// List bound to the grid. Cell edits and direct property writes (bulk checkboxes, the
        /// account combo) land on these same objects, and validation and generation read them from
        /// here rather than from grid cells.
        /// </summary>
        private List<InfoClienteGenerarMandatos> _oClientesGenerarMandatos;
        private System.ComponentModel.IContainer components;
        private ewPanelTitulo ewPanelTituloMandatosGenerar;
        private ewpanel ewpanelAcciones;
        private ewlabel ewLblConceptoMandato;
        private ewdate ewdateFechaFinMandato;
        private ewlabel ewlblFechaFinMandato;
        private ewcombobox ewcmbTipoEnvio;
        private ewlabel ewlblTipoEnvio;
        private ewlabel ewlblPlantilla;
        private txtPlantillasComunicados txtPlantillaComunicado;
        private ewcheckbox ewChTodos;
        private ewcheckbox ewChDefecto;
        private Panel ewPanelGrid;
        private ewgrid ewGridMandatos;
        private ewbutton btGenerarComunicado;
        private brinoria.txtbox.UserControls.txtConceptoMandato txtConceptoMandato;
        private ewPanelTitulo ewPanelTituloAcciones;
        private ewlabel ewlblDescripcionAcciones;
        private brinoria.botones.btBrowser btBrowser;
        private brinoria.botones.btMante btMante;
        /// <summary>
        /// Source of _BancosClientes, used by bancosCli while the grid is built, and of _Opciones,
        /// used by crearMandato; it has to be set before the form loads.
        /// </summary>
        public GeneradorMandatos _Listado { get; set; }
        /// <summary>
        /// Exposes the bound list. The grid's DataSource is assigned only once, in
        /// configurarGridClientes, so replacing the list through the setter after loading does not
        /// rebind the grid.
        /// </summary>
        public List<InfoClienteGenerarMandatos> _ClientesGenerarMandatos
        {
            get { return _oClientesGenerarMandatos; }
            set { _oClientesGenerarMandatos = value; }
        }

        /// <summary>
        /// Read once when the form is constructed; OnShown cancels and closes the dialog when this
        /// is false.
        /// </summary>
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Never shown on screen; ewGridMandatos_CellEnter copies its key, database, table, field
        /// and title settings into btBrowser when a template cell is entered.
        /// </summary>
        private btBrowPlantillasComunicados btbrowplantillascomunicados = new btBrowPlantillasComunicados();

        public frmGeneradorMandatos()
        {
        }

        /// <summary>
        /// The chained constructor runs first with the listing's client list, and only then is
        /// _Listado assigned; nothing in constructorVarios reads _Listado, but
        /// configurarGridClientes and crearMandato do later.
        /// </summary>
        public frmGeneradorMandatos(GeneradorMandatos toListado) : this(toListado._ClientesGenerarMandatos)
        {
            _Listado = toListado;
        }

        /// <summary>
        /// Builds the controls, sets the screen identifier, hides the base form's favourites,
        /// shortcut, scheduled-task and access options, and prepares the header controls outside
        /// the designer; the grid itself is only built in OnLoad.
        /// </summary>
        public frmGeneradorMandatos(List<InfoClienteGenerarMandatos> toData)
        {
            InitializeComponent();
            _Pantalla = "MANDGEN2";
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            if (!DesignMode)
            {
                constructorVarios(toData);
            }
        }

        /// <summary>
        /// Stores the client list and prepares the header controls: access-dependent buttons, the
        /// send-type combo, the template lookup filter and an empty end-date picker.
        /// </summary>
        private void constructorVarios(List<InfoClienteGenerarMandatos> toData)
        {
            _oClientesGenerarMandatos = toData;

            // Read-only access disables both generation buttons; the grid and header controls stay
            // usable, so rows can still be edited but nothing is generated.
            bool lbConAcceso = _NivelAcceso != _TiposAccesosPantalla.SoloLectura;
            btDocAceptar1.Enabled = lbConAcceso;
            btGenerarComunicado.Enabled = lbConAcceso;

            DataTable dtTipoEnvio = new DataTable();
            dtTipoEnvio.Columns.Add("id", typeof(int));
            dtTipoEnvio.Columns.Add("nombre", typeof(string));
            // A blank entry with id 1 and a name of 50 spaces comes first; elsewhere a selected
            // value of 1 means that templates are filtered by template type only, without a
            // send-type condition.
            dtTipoEnvio.Rows.Add(1, "".PadLeft(50));
            // One entry follows for each TipoEnvioComunicados value, keyed by its integer value
            // and shown by its enum description.
            foreach (TipoEnvioComunicados item in Enum.GetValues(typeof(TipoEnvioComunicados)))
            {
                dtTipoEnvio.Rows.Add((int)item, item._GetEnumDescription());
            }
            ewcmbTipoEnvio.DataSource = dtTipoEnvio;
            ewcmbTipoEnvio.ValueMember = "id";
            ewcmbTipoEnvio.DisplayMember = "nombre";

            // Initial lookup filter for the header template box: only templates of type
            // CartaAutorizacionSepa, matching the blank send type selected first.
            txtPlantillaComunicado._Browser_Condicion = "tipo_plan = " + Convert.ToString((int)TipoPlantillaComunicados.CartaAutorizacionSepa);

            // MinDate is used as the "no date" marker: the picker starts on it, and
            // ewdateFechaFinMandato_Leave, copiarDatosEnRegistro and the date columns' handler
            // treat a value equal to it as empty.
            ewdateFechaFinMandato.AllowsFormatEmpty = true;
            ewdateFechaFinMandato.MinDate = DateTime.MinValue;
            ewdateFechaFinMandato.Value = ewdateFechaFinMandato.MinDate;
        }

        /// <summary>
        /// Builds one SEPA communication request and hands it to SepaComunicadosManager. The
        /// client, mandate, email and quota-name lists are read as parallel lists, so index i of
        /// each must describe the same mandate; generarMandatos fills them together for that
        /// reason.
        /// </summary>
        private IRespuestaComunicado emitirComunicadoSepaMandato(string tcPlantilla, List<Cliente> tlstClientes, List<string> tlstMandatos, List<string> tlstEmails, List<string> tlstNombresCuotas)
        {
            SepaSolicitudComunicado loSolicitudComu = new SepaSolicitudComunicado();
            loSolicitudComu._NombreOrigen = "mandgen";
            loSolicitudComu._CodigoPlantilla = tcPlantilla;
            loSolicitudComu._Mantenimientos = tlstClientes;
            loSolicitudComu._TypeMante = typeof(Cliente);
            loSolicitudComu._Mandatos = tlstMandatos;
            loSolicitudComu._Emails = tlstEmails;
            loSolicitudComu._NombresCuotas = tlstNombresCuotas;
            SepaComunicadosManager loComunicadosMng = new SepaComunicadosManager();
            return loComunicadosMng._EnviarComunicado(loSolicitudComu);
        }

        /// <summary>
        /// Creates a fresh, still hidden progress window with the given caption and maximum and
        /// resets the last reported percentage. Callers pass 100 because generarMandatos reports
        /// percentages from 0 to 100.
        /// </summary>
        private void progressBarInicializar(string tcCaption = "Progreso", int tnValorMaximo = 100)
        {
            _oFrmProgreso = new frmProgreso();
            _oFrmProgreso._ValorMaximo = tnValorMaximo;
            _oFrmProgreso._CaptionProgreso = tcCaption;
            _nValorPrcProgressBar = 0;
        }

        /// <summary>
        /// Shows the window on the first percentage above zero and then steps it once per change.
        /// Example with 200 clients: after the first client 1/200*100 = 0.5 rounds to 0 and is
        /// ignored, the second gives 1 and steps, the third gives 1.5, rounded to 2, and steps
        /// again.
        /// </summary>
        private void notificarEstadoProceso(ref int tnTantoPorCiento)
        {
            if (tnTantoPorCiento > 0)
            {
                if (tnTantoPorCiento != _nValorPrcProgressBar)
                {
                    if (!_oFrmProgreso.Visible)
                    {
                        _oFrmProgreso.WindowState = FormWindowState.Normal;
                        _oFrmProgreso._Show();
                        _oFrmProgreso.BringToFront();
                    }
                    // Each distinct step adds a 20 ms pause; with percentages capped at 100 this
                    // adds at most about two seconds to a run.
                    System.Threading.Thread.Sleep(20);
                    _nValorPrcProgressBar = tnTantoPorCiento;
                    _oFrmProgreso._PerformStep();
                }
            }
        }

        /// <summary>
        /// Changes the progress caption; when no progress window has been created yet the call does
        /// nothing.
        /// </summary>
        private void progressBarCambiarCaption(string tcCaption)
        {
            if (_oFrmProgreso is object)
            {
                _oFrmProgreso._CaptionProgreso = tcCaption;
            }
        }

        /// <summary>
        /// Forces the bar to its maximum, redraws it, keeps it visible for half a second and closes
        /// it. Nothing happens if no progress window exists.
        /// </summary>
        private void progressBarCerrar()
        {
            if (_oFrmProgreso is object)
            {
                ewprogressbar _progressbar = _oFrmProgreso._ewprogressbar;
                if (_progressbar.Value != _progressbar.Maximum)
                {
                    _progressbar.Value = _progressbar.Maximum;
                }

                _progressbar.Refresh();
                System.Threading.Thread.Sleep(500);
                _oFrmProgreso.Close();
            }
        }

        /// <summary>
        /// Rebuilds all grid columns by hand, binds the grid to the client list and then gives
        /// every row's bank-account cell its own list of that client's accounts. Column Name values
        /// are the keys that every handler below switches on, so renaming one means changing those
        /// handlers too.
        /// </summary>
        private void configurarGridClientes()
        {
            ewGridMandatos.Columns.Clear();

            // Selection checkbox: the only column created as editable, and frozen together with
            // Cliente and Nombre so these three stay visible while scrolling sideways.
            ewDataGridViewCheckBoxColumn _olSel = new ewDataGridViewCheckBoxColumn();
            _olSel.DataPropertyName = "_Sel";
            _olSel.Name = "_Sel";
            _olSel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olSel.HeaderText = "Sel";
            _olSel.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olSel.ValueType = typeof(bool);
            _olSel.Visible = true;
            _olSel._NoParar = true;
            _olSel.ReadOnly = false;
            _olSel.DisplayIndex = 0;
            _olSel.Width = 51;
            _olSel.Frozen = true;
            ewGridMandatos.Columns.Add(_olSel);

            ewDataGridViewTextBoxColumn _olCliente = new ewDataGridViewTextBoxColumn();
            _olCliente.Name = "_Cliente";
            _olCliente.DataPropertyName = "_Cliente";
            _olCliente.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olCliente.HeaderText = "Cliente";
            _olCliente.ValueType = typeof(string);
            _olCliente.Visible = true;
            _olCliente._NoParar = false;
            _olCliente.ReadOnly = true;
            _olCliente.DisplayIndex = 1;
            _olCliente.Width = 85;
            _olCliente.Frozen = true;
            ewGridMandatos.Columns.Add(_olCliente);

            ewDataGridViewTextBoxColumn _olNombre = new ewDataGridViewTextBoxColumn();
            _olNombre.Name = "_Nombre";
            _olNombre.DataPropertyName = "_Nombre";
            _olNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olNombre.HeaderText = "Nombre";
            _olNombre.ValueType = typeof(string);
            _olNombre.Visible = true;
            _olNombre._NoParar = false;
            _olNombre.ReadOnly = true;
            _olNombre.Width = 269;
            _olNombre.DisplayIndex = 2;
            _olNombre.Frozen = true;
            ewGridMandatos.Columns.Add(_olNombre);

            ewDataGridViewTextBoxColumn _olEmail = new ewDataGridViewTextBoxColumn();
            _olEmail.Name = "_Email";
            _olEmail.DataPropertyName = "_Email";
            _olEmail.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olEmail.HeaderText = "Email";
            _olEmail.ValueType = typeof(string);
            _olEmail.Visible = true;
            _olEmail._NoParar = false;
            _olEmail.ReadOnly = true;
            _olEmail.Width = 332;
            _olEmail.DisplayIndex = 3;
            ewGridMandatos.Columns.Add(_olEmail);

            // Bank-account combo column with no DataSource of its own; the loop at the end of this
            // method assigns each row's cell a table with only that client's accounts.
            ewDataGridViewComboBoxColumn _olCuentaBancaria = new ewDataGridViewComboBoxColumn();
            _olCuentaBancaria.Name = "_CuentaBancaria";
            _olCuentaBancaria.DataPropertyName = "_CuentaBancaria";
            _olCuentaBancaria.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olCuentaBancaria.HeaderText = "Cuenta bancaria";
            _olCuentaBancaria.ValueType = typeof(string);
            _olCuentaBancaria.FlatStyle = FlatStyle.Flat;
            _olCuentaBancaria.Visible = true;
            _olCuentaBancaria._NoParar = false;
            _olCuentaBancaria.ReadOnly = true;
            _olCuentaBancaria.Width = 332;
            _olCuentaBancaria.DisplayIndex = 4;
            ewGridMandatos.Columns.Add(_olCuentaBancaria);

            ewDataGridViewCheckBoxColumn _olDefecto = new ewDataGridViewCheckBoxColumn();
            _olDefecto.DataPropertyName = "_Defecto";
            _olDefecto.Name = "_Defecto";
            _olDefecto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olDefecto.HeaderText = "Defecto";
            _olDefecto.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olDefecto.ValueType = typeof(bool);
            _olDefecto.Visible = true;
            _olDefecto._NoParar = false;
            _olDefecto.ReadOnly = true;
            _olDefecto.DisplayIndex = 5;
            _olDefecto.Width = 75;
            ewGridMandatos.Columns.Add(_olDefecto);

            // Date columns use CalendarColumn; the value handler turns empty-looking dates
            // (DBNull, MinValue, 1 January 1753, the picker's MinDate) into null.
            CalendarColumn _olMandatoFechaFin = new CalendarColumn();
            _olMandatoFechaFin.Name = "_MandatoFechaFin";
            _olMandatoFechaFin.DataPropertyName = "_MandatoFechaFin";
            _olMandatoFechaFin.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olMandatoFechaFin.HeaderText = "Fecha fin mandato";
            _olMandatoFechaFin.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olMandatoFechaFin.ValueType = typeof(DateTime);
            _olMandatoFechaFin.Visible = true;
            _olMandatoFechaFin._NoParar = false;
            _olMandatoFechaFin.ReadOnly = true;
            _olMandatoFechaFin.Width = 140;
            _olMandatoFechaFin.DisplayIndex = 6;
            ewGridMandatos.Columns.Add(_olMandatoFechaFin);

            ewDataGridViewTextBoxColumn _olFormaPago = new ewDataGridViewTextBoxColumn();
            _olFormaPago.Name = "_FpagoNombre";
            _olFormaPago.DataPropertyName = "_FpagoNombre";
            _olFormaPago.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olFormaPago.HeaderText = "Forma de pago";
            _olFormaPago.ValueType = typeof(string);
            _olFormaPago.Visible = true;
            _olFormaPago._NoParar = false;
            _olFormaPago.ReadOnly = true;
            _olFormaPago.Width = 230;
            _olFormaPago.DisplayIndex = 7;
            ewGridMandatos.Columns.Add(_olFormaPago);

            ewDataGridViewTextBoxColumn _olCuota = new ewDataGridViewTextBoxColumn();
            _olCuota.Name = "_Cuota";
            _olCuota.DataPropertyName = "_Cuota";
            _olCuota.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olCuota.HeaderText = "Cuota";
            _olCuota.ValueType = typeof(string);
            _olCuota.Visible = true;
            _olCuota._NoParar = false;
            _olCuota.ReadOnly = true;
            _olCuota.Width = 65;
            _olCuota.DisplayIndex = 8;
            ewGridMandatos.Columns.Add(_olCuota);

            ewDataGridViewTextBoxColumn _olCuotaNombre = new ewDataGridViewTextBoxColumn();
            _olCuotaNombre.Name = "_CuotaNombre";
            _olCuotaNombre.DataPropertyName = "_CuotaNombre";
            _olCuotaNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olCuotaNombre.HeaderText = "Descripción cuota";
            _olCuotaNombre.ValueType = typeof(string);
            _olCuotaNombre.Visible = true;
            _olCuotaNombre._NoParar = false;
            _olCuotaNombre.ReadOnly = true;
            _olCuotaNombre.Width = 280;
            _olCuotaNombre.DisplayIndex = 9;
            ewGridMandatos.Columns.Add(_olCuotaNombre);

            CalendarColumn _olFechaCarta = new CalendarColumn();
            _olFechaCarta.Name = "_MandatoFechaCarta";
            _olFechaCarta.DataPropertyName = "_MandatoFechaCarta";
            _olFechaCarta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olFechaCarta.HeaderText = "Fecha envío";
            _olFechaCarta.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olFechaCarta.ValueType = typeof(DateTime);
            _olFechaCarta.Visible = true;
            _olFechaCarta._NoParar = false;
            _olFechaCarta.ReadOnly = true;
            _olFechaCarta.Width = 100;
            _olFechaCarta.DisplayIndex = 10;
            ewGridMandatos.Columns.Add(_olFechaCarta);

            ewDataGridViewTextBoxColumn _olConcepto = new ewDataGridViewTextBoxColumn();
            _olConcepto.Name = "_MandatoConcepto";
            _olConcepto.DataPropertyName = "_MandatoConcepto";
            _olConcepto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olConcepto.HeaderText = "Concepto mandato";
            _olConcepto.ValueType = typeof(string);
            _olConcepto.Visible = true;
            _olConcepto._NoParar = false;
            _olConcepto.ReadOnly = true;
            _olConcepto.Width = 150;
            // Two characters, matching the PadLeft(2, '0') applied to concept codes in
            // ewGridMandatos_CellValueChanged.
            _olConcepto.MaxInputLength = 2;
            _olConcepto.DisplayIndex = 11;
            ewGridMandatos.Columns.Add(_olConcepto);

            ewDataGridViewTextBoxColumn _olConceptoNombre = new ewDataGridViewTextBoxColumn();
            _olConceptoNombre.Name = "_MandatoConceptoNombre";
            _olConceptoNombre.DataPropertyName = "_MandatoConceptoNombre";
            _olConceptoNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olConceptoNombre.HeaderText = "Descripción concepto mandato";
            _olConceptoNombre.ValueType = typeof(string);
            _olConceptoNombre.Visible = true;
            _olConceptoNombre._NoParar = false;
            _olConceptoNombre.ReadOnly = true;
            _olConceptoNombre.Width = 269;
            _olConceptoNombre.DisplayIndex = 12;
            ewGridMandatos.Columns.Add(_olConceptoNombre);

            ewDataGridViewTextBoxColumn _olPlantilla = new ewDataGridViewTextBoxColumn();
            _olPlantilla.Name = "_Plantilla";
            _olPlantilla.DataPropertyName = "_Plantilla";
            _olPlantilla.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olPlantilla.HeaderText = "Plantilla";
            _olPlantilla.ValueType = typeof(string);
            _olPlantilla.Visible = true;
            _olPlantilla._NoParar = false;
            _olPlantilla.ReadOnly = true;
            _olPlantilla.Width = 80;
            // Six characters, matching the PadLeft(6, '0') applied to template codes in
            // ewGridMandatos_CellValueChanged.
            _olPlantilla.MaxInputLength = 6;
            _olPlantilla.DisplayIndex = 13;
            ewGridMandatos.Columns.Add(_olPlantilla);

            ewDataGridViewTextBoxColumn _olPlantillaNombre = new ewDataGridViewTextBoxColumn();
            _olPlantillaNombre.Name = "_PlantillaNombre";
            _olPlantillaNombre.DataPropertyName = "_PlantillaNombre";
            _olPlantillaNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olPlantillaNombre.HeaderText = "Descripción plantilla";
            _olPlantillaNombre.ValueType = typeof(string);
            _olPlantillaNombre.Visible = true;
            _olPlantillaNombre._NoParar = false;
            _olPlantillaNombre.ReadOnly = true;
            _olPlantillaNombre.Width = 269;
            _olPlantillaNombre.DisplayIndex = 14;
            ewGridMandatos.Columns.Add(_olPlantillaNombre);

            // Mandate-type combo fed by getTiposMandatos; both display and value use the "tipo"
            // column, so the bound string property receives the enum name itself.
            ewDataGridViewComboBoxColumn _olTipoMandato = new ewDataGridViewComboBoxColumn();
            _olTipoMandato.Name = "_TipoVisual"; // nombre de la propiedad visual del objeto
            _olTipoMandato.DataPropertyName = "_TipoVisual"; // nombre de la propiedad del objeto
            _olTipoMandato.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olTipoMandato.HeaderText = "Tipo mandato";
            _olTipoMandato.ValueType = typeof(string);
            _olTipoMandato.DisplayMember = "tipo";
            _olTipoMandato.ValueMember = "tipo";
            _olTipoMandato.DataSource = getTiposMandatos();
            _olTipoMandato.Visible = true;
            _olTipoMandato._NoParar = false;
            _olTipoMandato.ReadOnly = true;
            _olTipoMandato.Width = 160;
            _olTipoMandato.FlatStyle = FlatStyle.Flat;
            _olTipoMandato.DisplayIndex = 15;
            ewGridMandatos.Columns.Add(_olTipoMandato);

            // Payment-type combo built the same way from getTiposPagoMandatos, storing the enum
            // name as a string.
            ewDataGridViewComboBoxColumn _olTipoPago = new ewDataGridViewComboBoxColumn();
            _olTipoPago.Name = "_TipoPagoVisual"; // nombre de la propiedad visual del objeto
            _olTipoPago.DataPropertyName = "_TipoPagoVisual"; // nombre de la propiedad del objeto
            _olTipoPago.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olTipoPago.HeaderText = "Tipo pago";
            _olTipoPago.ValueType = typeof(string);
            _olTipoPago.DisplayMember = "tipo";
            _olTipoPago.ValueMember = "tipo";
            _olTipoPago.DataSource = getTiposPagoMandatos();
            _olTipoPago.FlatStyle = FlatStyle.Flat;
            _olTipoPago.Visible = true;
            _olTipoPago._NoParar = false;
            _olTipoPago.ReadOnly = true;
            _olTipoPago.Width = 151;
            _olTipoPago.DisplayIndex = 16;
            ewGridMandatos.Columns.Add(_olTipoPago);

            CalendarColumn _olFechaFirma = new CalendarColumn();
            _olFechaFirma.Name = "_MandatoFechaFirma";
            _olFechaFirma.DataPropertyName = "_MandatoFechaFirma";
            _olFechaFirma.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olFechaFirma.HeaderText = "Fecha firma";
            _olFechaFirma.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _olFechaFirma.ValueType = typeof(DateTime);
            _olFechaFirma.Visible = true;
            _olFechaFirma._NoParar = false;
            _olFechaFirma.ReadOnly = true;
            // Only a minimum width is set here, unlike the other columns, which set a fixed Width.
            _olFechaFirma.MinimumWidth = 100;
            _olFechaFirma.DisplayIndex = 17;
            ewGridMandatos.Columns.Add(_olFechaFirma);

            ewDataGridViewTextBoxColumn _olPoblacionFirma = new ewDataGridViewTextBoxColumn();
            _olPoblacionFirma.Name = "_PoblacionFirma";
            _olPoblacionFirma.DataPropertyName = "_PoblacionFirma";
            _olPoblacionFirma.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olPoblacionFirma.HeaderText = "Población firma";
            _olPoblacionFirma.ValueType = typeof(string);
            _olPoblacionFirma.Visible = true;
            _olPoblacionFirma._NoParar = false;
            _olPoblacionFirma.ReadOnly = true;
            _olPoblacionFirma.Width = 250;
            _olPoblacionFirma.DisplayIndex = 18;
            ewGridMandatos.Columns.Add(_olPoblacionFirma);

            ewDataGridViewTextBoxColumn _olPersonaPago = new ewDataGridViewTextBoxColumn();
            _olPersonaPago.Name = "_PersPago";
            _olPersonaPago.DataPropertyName = "_PersPago";
            _olPersonaPago.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _olPersonaPago.HeaderText = "Persona en nombre de la cual se realiza el pago";
            _olPersonaPago.ValueType = typeof(string);
            _olPersonaPago.Visible = true;
            _olPersonaPago._NoParar = false;
            _olPersonaPago.ReadOnly = true;
            _olPersonaPago.Width = 340;
            _olPersonaPago.DisplayIndex = 19;
            ewGridMandatos.Columns.Add(_olPersonaPago);

            // With automatic generation off, binding the list adds no extra columns for other
            // properties of InfoClienteGenerarMandatos; only the columns created above are shown.
            ewGridMandatos.AutoGenerateColumns = false;
            ewGridMandatos.AllowUserToAddRows = false;
            ewGridMandatos.AllowUserToDeleteRows = false;
            ewGridMandatos.AllowUserToResizeRows = false;
            // Binding happens after all columns exist so each DataPropertyName finds its column;
            // rows exist only from here on, which the loop below relies on.
            ewGridMandatos.DataSource = _oClientesGenerarMandatos;
            ewGridMandatos._FiltrarPorColumna = true;

            // For each bound row, looks up that client's accounts and attaches them to the row's
            // combo cell; display and value are both "cuentabanc", so the cell value is the
            // account text stored in _CuentaBancaria.
            for (int i = 0; i <= ewGridMandatos.Rows.Count - 1; i++)
            {
                var loRow = (InfoClienteGenerarMandatos)ewGridMandatos.Rows[i].DataBoundItem;
                var bancGrid = (DataGridViewComboBoxCell)ewGridMandatos.Rows[i].Cells["_CuentaBancaria"];
                DataTable ldtBancosCliente = new DataTable();
                bancosCli(loRow._Cliente, ref ldtBancosCliente);
                bancGrid.DataSource = ldtBancosCliente;
                bancGrid.DisplayMember = "cuentabanc";
                bancGrid.ValueMember = "cuentabanc";
            }
        }

        /// <summary>
        /// Filters the listing's bank-account table by client code, quoting the code with
        /// DB.SQLString, and replaces the caller's table through the ref parameter with a new table
        /// holding only the matching rows.
        /// </summary>
        private void bancosCli(string tcCliente, ref DataTable tdtBancosCliente)
        {
            tdtBancosCliente = _Listado._BancosClientes.Select("cliente=" + DB.SQLString(tcCliente)).CopyToDataTable();
        }

        /// <summary>
        /// Attaches all grid, button, header and checkbox handlers; OnClosed detaches exactly the
        /// same set, so a handler added here must also be removed there.
        /// </summary>
        private void eventos()
        {
            ewChTodos.Click += ewChTodos_Click;
            ewChDefecto.Click += ewChDefecto_Click;
            btDocAceptar1.Click += btDocAceptar1_Click;
            btGenerarComunicado.Click += btGenerarComunicados_Click;
            ewGridMandatos.CellEnter += ewGridMandatos_CellEnter;
            ewGridMandatos.CellLeave += ewGridMandatos_CellLeave;
            ewGridMandatos.CellValueChanged += ewGridMandatos_CellValueChanged;
            ewGridMandatos.CellContentClick += ewGridMandatos_CellContentClick;
            ewGridMandatos.CellDoubleClick += ewGridMandatos_CellDoubleClick;
            ewGridMandatos.EditingControlShowing += ewGridMandatos_EditingControlShowing;
            ewGridMandatos.RowPrePaint += ewGridMandatos_RowPrePaint;
            btBrowser.Click += btBrowser_Click;
            btMante._Click_Before += btMante__Click_Before;
            txtPlantillaComunicado._Codigo_Cambiado += txtPlantillaComunicado__Codigo_Cambiado;
            txtPlantillaComunicado._Codigo_Cambiado_Before_Extended += txtPlantillaComunicado__Codigo_Cambiado_Before_Extended;
            txtConceptoMandato._Codigo_Cambiado += txtConceptoMandato__Codigo_Cambiado;
            ewdateFechaFinMandato.Enter += ewdateFechaFinMandato_Enter;
            ewdateFechaFinMandato.Leave += ewdateFechaFinMandato_Leave;
            ewcmbTipoEnvio.SelectedIndexChanged += ewcmbTipoEnvio_SelectedIndexChanged;
        }

        /// <summary>
        /// Runs before btMante acts. On a client cell it opens the account maintenance itself, on
        /// the conditions tab and its SEPA mandates subpage, and sets tlOk to false so btMante does
        /// not open its own form; on any other cell, or with no current cell, tlOk stays true.
        /// </summary>
        private void btMante__Click_Before(ref bool tlOk)
        {
            tlOk = true;
            if (ewGridMandatos.CurrentCell is null)
                return;
            if (ewGridMandatos.CurrentCell.OwningColumn.Name == "_Cliente")
            {
                Cuenta loCli = new Cuenta();
                loCli._Codigo = Convert.ToString(ewGridMandatos.CurrentCell.Value);
                loCli._TabSeleccionado = "tpCondiciones";
                loCli._SubPaginaSeleccion = "tpCondiPagoMandatosSepaCliente";
                loCli._Show();
                tlOk = false;
                return;
            }
        }

        /// <summary>
        /// Builds the mandate-type list from the MandatosTipo enum, with its integer value in
        /// "codigo" and its name in "tipo"; the grid column reads only "tipo".
        /// </summary>
        private DataTable getTiposMandatos()
        {
            DataTable ldtMandatos = new DataTable();
            ldtMandatos.Columns.Add("codigo", typeof(int));
            ldtMandatos.Columns.Add("tipo", typeof(string));
            foreach (Cliente.MandatosCliente.MandatosTipo item in Enum.GetValues(typeof(Cliente.MandatosCliente.MandatosTipo)))
            {
                ldtMandatos.Rows.Add((int)item, Convert.ToString(item));
            }

            return ldtMandatos;
        }

        /// <summary>
        /// Builds the payment-type list from the MandatosTipoPago enum in the same layout as
        /// getTiposMandatos.
        /// </summary>
        private DataTable getTiposPagoMandatos()
        {
            DataTable ldtTipoPagMandatos = new DataTable();
            ldtTipoPagMandatos.Columns.Add("codigo", typeof(int));
            ldtTipoPagMandatos.Columns.Add("tipo", typeof(string));
            foreach (Cliente.MandatosCliente.MandatosTipoPago item in Enum.GetValues(typeof(Cliente.MandatosCliente.MandatosTipoPago)))
            {
                ldtTipoPagMandatos.Rows.Add((int)item, Convert.ToString(item));
            }

            return ldtTipoPagMandatos;
        }

        /// <summary>
        /// Rebuilds the template filter from the chosen send type. Example: a value of 3 gives
        /// "tipo_envio=3 and tipo_plan = N", with N the CartaAutorizacionSepa value, while the
        /// blank entry with id 1 keeps only the template-type condition.
        /// </summary>
        private void ewcmbTipoEnvio_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox loCombo = (ewcombobox)sender;
            if (Convert.ToInt32(loCombo.SelectedValue) == 1)
            {
                txtPlantillaComunicado._Browser_Condicion = "tipo_plan = " + Convert.ToString((int)TipoPlantillaComunicados.CartaAutorizacionSepa);
            }
            else
            {
                txtPlantillaComunicado._Browser_Condicion = "tipo_envio=" + Convert.ToString(loCombo.SelectedValue) + " and tipo_plan = " + Convert.ToString((int)TipoPlantillaComunicados.CartaAutorizacionSepa);
            }

            // btBrowser's condition is otherwise only set on entering a cell, so an editable
            // template cell that is already current gets the new condition here as well.
            if (ewGridMandatos.CurrentCell is object)
            {
                if (ewGridMandatos.Columns[ewGridMandatos.CurrentCell.ColumnIndex].Name == "_Plantilla" && ewGridMandatos.CurrentCell.ReadOnly == false)
                {
                    if (Convert.ToInt32(loCombo.SelectedValue) == 1)
                    {
                        btBrowser._Condicion = "tipo_plan = " + Convert.ToString((int)TipoPlantillaComunicados.CartaAutorizacionSepa);
                    }
                    else
                    {
                        btBrowser._Condicion = "tipo_envio=" + Convert.ToString(loCombo.SelectedValue) + " and tipo_plan = " + Convert.ToString((int)TipoPlantillaComunicados.CartaAutorizacionSepa);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the date shown on entry so Leave can tell whether the user changed it.
        /// </summary>
        private void ewdateFechaFinMandato_Enter(object sender, EventArgs e)
        {
            ewdateFechaFinMandato.Tag = ewdateFechaFinMandato.Value;
        }

        /// <summary>
        /// When the header end date has changed, copies it into every selected row that has no end
        /// date yet; rows that already have a date keep it.
        /// </summary>
        private void ewdateFechaFinMandato_Leave(object sender, EventArgs e)
        {
            // lbCandidatoNoVacio is true when the date on entry was empty (no stored value or the
            // MinDate marker); lbDateMinVacio is true when the current date is the marker.
            bool lbCandidatoNoVacio = ewdateFechaFinMandato.Tag is null || Convert.ToDateTime(ewdateFechaFinMandato.Tag) == ewdateFechaFinMandato.MinDate;
            bool lbDateMinVacio = Convert.ToDateTime(ewdateFechaFinMandato.Value) == ewdateFechaFinMandato.MinDate;
            bool lbOrigenDateValueChanged = false;
            // Counts as changed when it went from empty to a date, from a date to empty, or from
            // one date to a different date; empty to empty and an unchanged date do nothing.
            if (lbCandidatoNoVacio && !lbDateMinVacio || (!lbCandidatoNoVacio & lbDateMinVacio || !lbCandidatoNoVacio && !lbDateMinVacio && Convert.ToDateTime(ewdateFechaFinMandato.Tag) != ewdateFechaFinMandato.Value))
            {
                lbOrigenDateValueChanged = true;
            }

            if (lbOrigenDateValueChanged)
            {
                // Only rows whose selection cell is checked are visited, and the guard flag keeps
                // these writes from running the grid's value handler for each row.
                var x = ewGridMandatos.Rows.Cast<DataGridViewRow>().Where(row => Convert.ToBoolean(row.Cells["_Sel"].Value)).ToList();
                _lNoCellValueChanged = true;
                foreach (var loRow in x)
                {
                    if (Convert.ToBoolean(loRow.Cells["_Sel"].Value))
                    {
                        // A row's end date counts as empty when it is null, DBNull or the picker's
                        // MinDate; a marker date in the header writes null into such rows rather
                        // than a date.
                        if (loRow.Cells["_MandatoFechaFin"].Value is null || loRow.Cells["_MandatoFechaFin"].Value == DBNull.Value || Convert.ToDateTime(loRow.Cells["_MandatoFechaFin"].Value) == ewdateFechaFinMandato.MinDate)
                        {
                            if (ewdateFechaFinMandato.Value != ewdateFechaFinMandato.MinDate)
                            {
                                loRow.Cells["_MandatoFechaFin"].Value = ewdateFechaFinMandato.Value;
                            }
                            else
                            {
                                loRow.Cells["_MandatoFechaFin"].Value = null;
                            }
                        }
                    }
                }

                _lNoCellValueChanged = false;
            }
        }

        /// <summary>
        /// When a concept code is chosen in the header, writes it and its name into every selected
        /// row whose concept is blank; rows that already have a concept are left as they are, and
        /// an empty header code does nothing.
        /// </summary>
        private void txtConceptoMandato__Codigo_Cambiado()
        {
            if (string.IsNullOrWhiteSpace(txtConceptoMandato._Codigo))
                return;
            // The concept name is read right after _Codigo is assigned, and the same object serves
            // every row.
            ConceptoMandato loConcepto = new ConceptoMandato();
            loConcepto._Codigo = txtConceptoMandato._Codigo;
            var x = ewGridMandatos.Rows.Cast<DataGridViewRow>().Where(row => Convert.ToBoolean(row.Cells["_Sel"].Value)).ToList();
            _lNoCellValueChanged = true;
            foreach (var loRow in x)
            {
                if (Convert.ToBoolean(loRow.Cells["_Sel"].Value) && string.IsNullOrWhiteSpace(Convert.ToString(loRow.Cells["_MandatoConcepto"].Value)))
                {
                    loRow.Cells["_MandatoConcepto"].Value = loConcepto._Codigo;
                    loRow.Cells["_MandatoConceptoNombre"].Value = loConcepto._Nombre;
                }
            }

            _lNoCellValueChanged = false;
            loConcepto = null;
        }

        /// <summary>
        /// When a template is chosen in the header, writes its code and name into selected rows
        /// whose template is blank, then moves the send-type combo to the template's send type.
        /// </summary>
        private void txtPlantillaComunicado__Codigo_Cambiado()
        {
            if (string.IsNullOrWhiteSpace(txtPlantillaComunicado._Codigo))
                return;
            PlantillasComunicados loPlantilla = new PlantillasComunicados(txtPlantillaComunicado._Codigo);
            var x = ewGridMandatos.Rows.Cast<DataGridViewRow>().Where(row => Convert.ToBoolean(row.Cells["_Sel"].Value)).ToList();
            _lNoCellValueChanged = true;
            foreach (var loRow in x)
            {
                if (Convert.ToBoolean(loRow.Cells["_Sel"].Value) && string.IsNullOrWhiteSpace(Convert.ToString(loRow.Cells["_Plantilla"].Value)))
                {
                    loRow.Cells["_Plantilla"].Value = loPlantilla._Codigo;
                    loRow.Cells["_PlantillaNombre"].Value = loPlantilla._Nombre;
                }
            }

            _lNoCellValueChanged = false;
            if (loPlantilla._TipoEnvio != TipoEnvioPlantillas.Seleccionar)
            {
                // Changing SelectedValue raises ewcmbTipoEnvio_SelectedIndexChanged, which
                // rebuilds the lookup filters for the new send type; a template whose send type is
                // Seleccionar leaves the combo unchanged.
                ewcmbTipoEnvio.SelectedValue = Convert.ToInt32(loPlantilla._TipoEnvio);
            }
        }

        /// <summary>
        /// Runs before the header template changes: an empty candidate is allowed, and a code
        /// failing validarPlantilla sets tlOk to false to refuse the change.
        /// </summary>
        private void txtPlantillaComunicado__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(tcValorCandidato))
                return;
            if (!validarPlantilla(tcValorCandidato))
            {
                tlOk = false;
                return;
            }
        }

        /// <summary>
        /// Accepts a template only when its type is CartaAutorizacionSepa and, when the send-type
        /// combo holds EMail or Impreso, when the template has that same send type. Example: combo
        /// on EMail and a printed template shows an error and returns false; for any other combo
        /// value only the template type is checked.
        /// </summary>
        private bool validarPlantilla(string tcPlantilla)
        {
            PlantillasComunicados loPlantilla = new PlantillasComunicados(tcPlantilla);
            if (loPlantilla._TipoPlantilla != TipoPlantillaComunicados.CartaAutorizacionSepa)
            {
                string lcEnumDescTipoPlantCarta = TipoPlantillaComunicados.CartaAutorizacionSepa._GetEnumDescription();
                FUNCTIONS._MessageBox("La plantilla introducida no es de tipo plantilla '" + lcEnumDescTipoPlantCarta + "'", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                loPlantilla = null;
                return false;
            }

            if ((Convert.ToInt32(ewcmbTipoEnvio.SelectedValue) == Convert.ToInt32(TipoEnvioComunicados.EMail) || Convert.ToInt32(ewcmbTipoEnvio.SelectedValue) == Convert.ToInt32(TipoEnvioComunicados.Impreso)) && Convert.ToInt32(loPlantilla._TipoEnvio) != Convert.ToInt32(ewcmbTipoEnvio.SelectedValue))
            {
                string lcEnumDescTipoEnvio = ((TipoEnvioComunicados)Enum.ToObject(typeof(TipoEnvioComunicados), Convert.ToInt32(ewcmbTipoEnvio.SelectedValue)))._GetEnumDescription();
                FUNCTIONS._MessageBox("La plantilla introducida no es de tipo de envío '" + lcEnumDescTipoEnvio + "'", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                loPlantilla = null;
                return false;
            }

            loPlantilla = null;
            return true;
        }

        /// <summary>
        /// Commits checkbox edits at the click itself, so CellValueChanged runs for _Sel and
        /// _Defecto straight away instead of only when the cell loses focus.
        /// </summary>
        private void ewGridMandatos_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            string lcColName = ewGridMandatos.Columns[e.ColumnIndex].Name;
            if (lcColName == "_Sel" || lcColName == "_Defecto")
                ewGridMandatos.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Fills a selected row's blank concept, template and end date from the header controls;
        /// values already in the row are kept, and an unselected row is left untouched.
        /// </summary>
        private void copiarDatosEnRegistro(DataGridViewRow loRow)
        {
            // Si no existe el registro de la grid en la colección de objetos enlazada a la grid, se sale.
            if (loRow is null)
                return;
            string lcConceptoReg;
            string lcPlantillaReg;
            DateTime? ldFMandatoFechaFin;

            if (Convert.ToBoolean(loRow.Cells["_Sel"].Value))
            {
                lcConceptoReg = Convert.ToString(loRow.Cells["_MandatoConcepto"].Value);
                lcPlantillaReg = Convert.ToString(loRow.Cells["_Plantilla"].Value);
                // The end date is read once before any write, so the header date is used only when
                // the row had no end date beforehand.
                ldFMandatoFechaFin = loRow.Cells["_MandatoFechaFin"].Value is null ? null : Convert.ToDateTime(loRow.Cells["_MandatoFechaFin"].Value);
                _lNoCellValueChanged = true;
                if (!string.IsNullOrWhiteSpace(txtConceptoMandato._Codigo) && string.IsNullOrWhiteSpace(lcConceptoReg))
                {
                    loRow.Cells["_MandatoConcepto"].Value = txtConceptoMandato._Codigo;
                    ConceptoMandato loConcepto = new ConceptoMandato();
                    loConcepto._Codigo = txtConceptoMandato._Codigo;
                    loRow.Cells["_MandatoConceptoNombre"].Value = loConcepto._Nombre;
                }

                if (!string.IsNullOrWhiteSpace(txtPlantillaComunicado._Codigo) && string.IsNullOrWhiteSpace(lcPlantillaReg))
                {
                    loRow.Cells["_Plantilla"].Value = txtPlantillaComunicado._Codigo;
                    PlantillasComunicados loPlantilla = new PlantillasComunicados(txtPlantillaComunicado._Codigo);
                    loRow.Cells["_PlantillaNombre"].Value = loPlantilla._Nombre;
                }

                // The header date is copied only when it is not the MinDate marker and the row had
                // no end date.
                if (ewdateFechaFinMandato.Value != ewdateFechaFinMandato.MinDate && !ldFMandatoFechaFin.HasValue)
                {
                    loRow.Cells["_MandatoFechaFin"].Value = ewdateFechaFinMandato.Value;
                }

                _lNoCellValueChanged = false;
            }
        }

        /// <summary>
        /// Reacts to user edits per column: selection copies header defaults, default marks are
        /// kept unique per client and account, date columns are normalised, and concept and
        /// template codes are padded, looked up and validated. Bulk writes are skipped through
        /// _lNoCellValueChanged.
        /// </summary>
        private void ewGridMandatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            if (_lNoCellValueChanged)
            {
                return;
            }

            string lcColName = ewGridMandatos.Columns[e.ColumnIndex].Name;
            switch (lcColName ?? "")
            {
                case "_Sel":
                    {
                        // Checking a row fills its blanks from the header; unchecking keeps
                        // everything already written in the row.
                        if (Convert.ToBoolean(ewGridMandatos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == true)
                        {
                            copiarDatosEnRegistro(ewGridMandatos.Rows[e.RowIndex]);
                        }

                        break;
                    }

                case "_Defecto":
                    {
                        if (Convert.ToBoolean(ewGridMandatos.Rows[e.RowIndex].Cells["_Sel"].Value) == true && Convert.ToBoolean(ewGridMandatos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == true)
                        {
                            //Cuando marco un defecto en un registro ponemos a false el resto de registros del mismo cliente y cuenta bancaria
                            InfoClienteGenerarMandatos loClienteReg = (InfoClienteGenerarMandatos)ewGridMandatos.Rows[e.RowIndex].DataBoundItem;
                            // Example: a client with quotas 01 and 02 on the same bank account;
                            // marking quota 01 as default sets _Defecto to false on the quota 02
                            // object, and rows with other accounts or clients keep their marks.
                            _oClientesGenerarMandatos.Where(x => x._Cliente == loClienteReg._Cliente && x._Banc_Cli == loClienteReg._Banc_Cli && x._Cuota != loClienteReg._Cuota).ToList().ForEach(x => x._Defecto = false);
                        }

                        break;
                    }

                case "_MandatoFechaFin":
                case "_MandatoFechaCarta":
                case "_MandatoFechaFirma":
                    {
                        object val = ewGridMandatos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                        // A null value ends the case directly. DBNull, DateTime.MinValue, 1
                        // January 1753 or the picker's MinDate are replaced by null, which raises
                        // this handler again and then stops at the null check.
                        if (val is null || val != DBNull.Value && !(Convert.ToDateTime(val) == DateTime.MinValue) && !(Convert.ToDateTime(val) == new DateTime(1753, 1, 1)) && !(Convert.ToDateTime(val) == ewdateFechaFinMandato.MinDate))
                        {
                            break;
                        }

                        ewGridMandatos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
                        break;
                    }

                case "_MandatoConcepto":
                    {
                        // The concept value is read from the current cell, so this case acts on
                        // the cell the user is editing; programmatic writes into other rows are
                        // screened out by the guard flag before reaching here.
                        string lcMandatoConcepto = Convert.ToString(ewGridMandatos.CurrentCell.Value);
                        if (!string.IsNullOrWhiteSpace(lcMandatoConcepto))
                        {
                            // Example: "7" becomes "07" and is looked up as a mandate concept; a
                            // record in MostrandoRegistro state counts as found.
                            lcMandatoConcepto = lcMandatoConcepto.Trim().PadLeft(2, '0');
                            ConceptoMandato loConcepto = new ConceptoMandato();
                            loConcepto._Codigo = lcMandatoConcepto;
                            if (loConcepto._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                            {
                                // The handler is detached while the padded code is written back,
                                // so that write does not start this case again for the same cell.
                                ewGridMandatos.CellValueChanged -= ewGridMandatos_CellValueChanged;
                                ewGridMandatos.CurrentCell.Value = lcMandatoConcepto;
                                ewGridMandatos.CellValueChanged += ewGridMandatos_CellValueChanged;
                                ewGridMandatos.Rows[ewGridMandatos.CurrentCell.RowIndex].Cells["_MandatoConceptoNombre"].Value = loConcepto._Nombre;
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("El concepto de mandato introducido no existe.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                ewGridMandatos.CellValueChanged -= ewGridMandatos_CellValueChanged;
                                // An unknown code restores the value the cell held on entry, which
                                // ewGridMandatos_CellEnter saved in the cell's Tag.
                                ewGridMandatos.CurrentCell.Value = ewGridMandatos.CurrentCell.Tag;
                                ewGridMandatos.CellValueChanged += ewGridMandatos_CellValueChanged;
                            }

                            loConcepto = null;
                        }
                        else
                        {
                            // A cleared concept also clears its description column.
                            ewGridMandatos.Rows[ewGridMandatos.CurrentCell.RowIndex].Cells["_MandatoConceptoNombre"].Value = "";
                        }

                        break;
                    }

                case "_Plantilla":
                    {
                        string lcPlantilla = Convert.ToString(ewGridMandatos.CurrentCell.Value);
                        if (!string.IsNullOrWhiteSpace(lcPlantilla))
                        {
                            // Example: "123" becomes "000123". A template that exists but fails
                            // validarPlantilla and one that does not exist both end with lbKO set,
                            // which restores the value saved on entry.
                            lcPlantilla = lcPlantilla.Trim().PadLeft(6, '0');
                            PlantillasComunicados loPlantilla = new PlantillasComunicados(lcPlantilla);
                            bool lbKO = false;
                            if (loPlantilla._Estado == ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                            {
                                if (validarPlantilla(lcPlantilla))
                                {
                                    ewGridMandatos.CellValueChanged -= ewGridMandatos_CellValueChanged;
                                    ewGridMandatos.CurrentCell.Value = lcPlantilla;
                                    ewGridMandatos.CellValueChanged += ewGridMandatos_CellValueChanged;
                                    ewGridMandatos.Rows[ewGridMandatos.CurrentCell.RowIndex].Cells["_PlantillaNombre"].Value = loPlantilla._Nombre;
                                }
                                else
                                {
                                    lbKO = true;
                                }
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("La plantilla introducida no existe.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                lbKO = true;
                            }

                            if (lbKO)
                            {
                                ewGridMandatos.CellValueChanged -= ewGridMandatos_CellValueChanged;
                                ewGridMandatos.CurrentCell.Value = ewGridMandatos.CurrentCell.Tag;
                                ewGridMandatos.CellValueChanged += ewGridMandatos_CellValueChanged;
                            }

                            loPlantilla = null;
                        }
                        else
                        {
                            ewGridMandatos.Rows[ewGridMandatos.CurrentCell.RowIndex].Cells["_PlantillaNombre"].Value = "";
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// On every cell entry, saves the cell's value for later restoring, sets up the lookup and
        /// maintenance buttons for the column and makes the cell editable only when its row is
        /// selected.
        /// </summary>
        private void ewGridMandatos_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Clears the maintenance code first so a code from the previous cell is never carried
            // over, even when the method returns early.
            btMante._Codigo = "";
            if (ewGridMandatos.CurrentCell is null || e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            // This saved value is what ewGridMandatos_CellValueChanged writes back when a concept
            // or template code is rejected.
            ewGridMandatos.CurrentCell.Tag = ewGridMandatos.CurrentCell.Value;
            // The selection column keeps the editable state set when its column was created, and
            // the buttons keep whatever state they had before.
            if (ewGridMandatos.Columns[e.ColumnIndex].Name == "_Sel")
                return;
            bool lbSeleccionado;
            lbSeleccionado = Convert.ToBoolean(ewGridMandatos.Rows[e.RowIndex].Cells["_Sel"].Value);
            switch (ewGridMandatos.Columns[e.ColumnIndex].Name ?? "")
            {
                case "_Cliente":
                    {
                        btBrowser.Enabled = false;

                        btMante.Enabled = true;
                        btMante._Form = "CUENTAS";
                        btMante._NombreManteNet = "CUENTAS";
                        btMante._Tooltip = "Mantenimiento de cuentas contables";
                        btMante._Codigo = Convert.ToString(ewGridMandatos.CurrentCell.Value);
                        break;
                    }

                case "_MandatoConcepto":
                    {
                        // The lookup is enabled only for a selected row; its target is the
                        // MAND_CONCE table in the COMUNES database, keyed by code.
                        btBrowser.Enabled = lbSeleccionado;
                        btBrowser._Clave = "codigo";
                        btBrowser._DataBase = "COMUNES";
                        btBrowser._Campo_Predet = "NOMBRE";
                        btBrowser._Campos = "CODIGO,NOMBRE";
                        btBrowser._Condicion = "";
                        btBrowser._Tabla = "MAND_CONCE";
                        btBrowser._Titulos_Campos = "Código,Nombre";
                        btBrowser._Titulo = "Listado de conceptos de mandatos";
                        btBrowser._Tooltip = "Consultar conceptos de mandatos";

                        btMante.Enabled = true;
                        btMante._Form = "MANDCONCEP";
                        btMante._NombreManteNet = "MANDCONCEP";
                        btMante._Tooltip = "Mantenimiento de conceptos de mandatos";
                        btMante._Codigo = Convert.ToString(ewGridMandatos.CurrentCell.Value);
                        break;
                    }

                case "_Plantilla":
                    {
                        btBrowser.Enabled = lbSeleccionado;
                        // Template lookup settings are copied from btbrowplantillascomunicados,
                        // and the condition is then set from the send type, as in
                        // ewcmbTipoEnvio_SelectedIndexChanged.
                        btBrowser._Clave = btbrowplantillascomunicados._Clave;
                        btBrowser._DataBase = btbrowplantillascomunicados._DataBase;
                        btBrowser._Campo_Predet = btbrowplantillascomunicados._Campo_Predet;
                        btBrowser._Campos = btbrowplantillascomunicados._Campos;
                        btBrowser._Condicion = "";
                        btBrowser._Tabla = btbrowplantillascomunicados._Tabla;
                        btBrowser._Titulos_Campos = btbrowplantillascomunicados._Titulos_Campos;
                        btBrowser._Titulo = btbrowplantillascomunicados._Titulo;
                        btBrowser._Tooltip = "Consultar plantillas de comunicados";
                        if (Convert.ToInt32(ewcmbTipoEnvio.SelectedValue) == 1)
                        {
                            btBrowser._Condicion = "tipo_plan = " + Convert.ToString((int)TipoPlantillaComunicados.CartaAutorizacionSepa);
                        }
                        else
                        {
                            btBrowser._Condicion = "tipo_envio=" + Convert.ToString(ewcmbTipoEnvio.SelectedValue) + " and tipo_plan = " + Convert.ToString((int)TipoPlantillaComunicados.CartaAutorizacionSepa);
                        }

                        btMante.Enabled = true;
                        btMante._Form = "PLTCOMU";
                        btMante._NombreManteNet = "PLTCOMU";
                        btMante._Tooltip = "Mantenimiento de plantillas de comunicados";
                        btMante._Codigo = Convert.ToString(ewGridMandatos.CurrentCell.Value);
                        break;
                    }

                default:
                    {
                        btBrowser.Enabled = false;
                        btMante.Enabled = false;
                        break;
                    }
            }

            // Each column in this list is editable only while its row's selection box is checked;
            // every other column, such as client, name or quota, is always read-only.
            switch (ewGridMandatos.Columns[e.ColumnIndex].Name ?? "")
            {
                case "_Email":
                case "_CuentaBancaria":
                case "_TipoPagoVisual":
                case "_PoblacionFirma":
                case "_Defecto":
                case "_MandatoFechaFin":
                case "_MandatoConcepto":
                case "_MandatoFechaCarta":
                case "_MandatoFechaFirma":
                case "_Plantilla":
                case "_TipoVisual":
                case "_PersPago":
                    {
                        bool lbCheck = Convert.ToBoolean(ewGridMandatos.Rows[e.RowIndex].Cells["_Sel"].Value);
                        ewGridMandatos.CurrentCell.ReadOnly = !lbCheck;
                        break;
                    }

                default:
                    {
                        ewGridMandatos.CurrentCell.ReadOnly = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Leaving a concept, template or client cell leaves the buttons as CellEnter set them;
        /// leaving any other cell disables both.
        /// </summary>
        private void ewGridMandatos_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (ewGridMandatos.Columns[e.ColumnIndex].Name == "_MandatoConcepto" || ewGridMandatos.Columns[e.ColumnIndex].Name == "_Plantilla" || ewGridMandatos.Columns[e.ColumnIndex].Name == "_Cliente")
                return;
            btBrowser.Enabled = false;
            btMante.Enabled = false;
        }

        /// <summary>
        /// Paints a selected row's background with a fixed highlight colour and an unselected one
        /// white, reading the flag from the bound object rather than from the cell.
        /// </summary>
        private void ewGridMandatos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (ewGridMandatos.Rows[e.RowIndex] is null)
                return;
            var loReg = (InfoClienteGenerarMandatos)ewGridMandatos.Rows[e.RowIndex].DataBoundItem;
            ewGridMandatos.Rows[e.RowIndex].DefaultCellStyle.BackColor = loReg._Sel ? Color.FromArgb(92, 216, 92) : Color.White;
        }

        /// <summary>
        /// When the bank-account combo goes into edit mode, its commit handler is removed and added
        /// again, so a reused editing control never ends up with the handler attached twice.
        /// </summary>
        private void ewGridMandatos_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ewgrid lsender = (ewgrid)sender;
            if (lsender.CurrentCell is null)
                return;
            if (lsender.Columns[lsender.CurrentCell.ColumnIndex].Name == "_CuentaBancaria")
            {
                DataGridViewComboBoxEditingControl comboCreedito = e.Control as DataGridViewComboBoxEditingControl;
                if (comboCreedito is object)
                {
                    comboCreedito.SelectionChangeCommitted -= comboCuentaBancaria_SelectionChangeCommitted;
                    comboCreedito.SelectionChangeCommitted += comboCuentaBancaria_SelectionChangeCommitted;
                }
            }
        }

        /// <summary>
        /// Tells the user why a double-clicked cell cannot be edited: either its row is not
        /// selected or the column is never editable.
        /// </summary>
        private void ewGridMandatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            switch (ewGridMandatos.Columns[e.ColumnIndex].Name ?? "")
            {
                case "_Email":
                case "_CuentaBancaria":
                case "_TipoPagoVisual":
                case "_PoblacionFirma":
                case "_Defecto":
                case "_MandatoFechaFin":
                case "_MandatoConcepto":
                case "_MandatoFechaCarta":
                case "_MandatoFechaFirma":
                case "_Plantilla":
                case "_TipoVisual":
                case "_PersPago":
                    {
                        if (ewGridMandatos.CurrentCell.ReadOnly)
                        {
                            FUNCTIONS._MessageBox("Para poder modificar este dato el registro tiene que estar seleccionado.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        break;
                    }

                default:
                    {
                        FUNCTIONS._MessageBox("Esta columna de datos no es editable.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
            }
        }

        /// <summary>
        /// Applies a committed bank-account choice to the bound row object: stores the account
        /// text, looks up its banc_cli, IBAN and BIC in the cell's own account table and rejects
        /// the choice when it would give the client two default mandates on one account.
        /// </summary>
        private void comboCuentaBancaria_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (ewGridMandatos.Columns[ewGridMandatos.CurrentCell.ColumnIndex].Name != "_CuentaBancaria")
                return;

            DataGridViewComboBoxEditingControl _combo = (DataGridViewComboBoxEditingControl)sender;
            if (_combo is null)
                return;
            var lrowActivo = ewGridMandatos.CurrentRow;
            InfoClienteGenerarMandatos loClienteReg = (InfoClienteGenerarMandatos)lrowActivo.DataBoundItem;
            if (loClienteReg is null)
                return;
            // The previous account and number are kept so a rejected choice can be rolled back on
            // both the combo and the object.
            int lnBanc_Cli_Antiguo = loClienteReg._Banc_Cli;
            string lccuentabanc_Antiguo = loClienteReg._CuentaBancaria;
            loClienteReg._CuentaBancaria = _combo.Text;
            // The cell's DataSource is the per-client table built by bancosCli; the selected text
            // is matched against its "Cuentabanc" column, quoted with DB.SQLString.
            DataRow[] llrow = ((DataTable)_combo.DataSource).Select("Cuentabanc=" + DB.SQLString(_combo.Text));
            loClienteReg._Banc_Cli = Convert.ToInt32(llrow[0]["banc_cli"]);
            // Stays true unless the default-uniqueness check below rejects the new account.
            bool lbCuentaCorrecta = true;

            // Si el registro seleccionado forma parte de los mandatos a generar y tiene seleccionado ser un mandato defecto.
            if (loClienteReg._Sel && loClienteReg._Defecto)
            {
                // Si se detecta que la cuenta bancaria seleccionada ya existe en algún otro mandato defecto seleccionado, se informa de la situación y se deja seleccionada la cuenta bancaria anterior.
                if (_oClientesGenerarMandatos.Where(x => x._Cliente == loClienteReg._Cliente && x._Banc_Cli == loClienteReg._Banc_Cli && x._Cuota != loClienteReg._Cuota && x._Defecto == true).FirstOrDefault() is object)
                {
                    FUNCTIONS._MessageBox("Ya existe otro mandato a generar en esta pantalla de este cliente (" + loClienteReg._Cliente + ") marcado como mandato defecto con la misma cuenta bancaria que la que acaba de seleccionar." + Environment.NewLine + Environment.NewLine + loClienteReg._CuentaBancaria + Environment.NewLine + Environment.NewLine + "Para cada cuenta bancaria solo puede existir un único mandato marcado como mandato defecto.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _combo.Text = lccuentabanc_Antiguo;
                    loClienteReg._CuentaBancaria = lccuentabanc_Antiguo;
                    loClienteReg._Banc_Cli = lnBanc_Cli_Antiguo;
                    lbCuentaCorrecta = false;
                }
            }

            // IBAN and BIC are copied only for an accepted account; after a rollback the row keeps
            // the previous IBAN and BIC, which the pre-generation checks then read.
            if (lbCuentaCorrecta)
            {
                loClienteReg._Iban = Convert.ToString(llrow[0]["iban"]);
                loClienteReg._Bic = Convert.ToString(llrow[0]["bic"]);
            }
        }

        /// <summary>
        /// Writes the code picked in the lookup into the current concept or template cell and fills
        /// its description; an empty pick, no current cell or any other column does nothing.
        /// </summary>
        private void btBrowser_Click(object sender, EventArgs e)
        {
            string lcCodigo = btBrowser._Codigo;
            if (string.IsNullOrWhiteSpace(lcCodigo))
                return;
            if (ewGridMandatos.CurrentCell is null || ewGridMandatos.CurrentCell.RowIndex < 0 || ewGridMandatos.CurrentCell.ColumnIndex < 0)
                return;
            if (ewGridMandatos.Columns[ewGridMandatos.CurrentCell.ColumnIndex].Name != "_MandatoConcepto" && ewGridMandatos.Columns[ewGridMandatos.CurrentCell.ColumnIndex].Name != "_Plantilla")
                return;
            // This write raises ewGridMandatos_CellValueChanged, since the guard flag is not set,
            // so the code is also padded and checked there before the description is set below.
            ewGridMandatos.CurrentCell.Value = lcCodigo;
            switch (ewGridMandatos.Columns[ewGridMandatos.CurrentCell.ColumnIndex].Name)
            {
                case "_MandatoConcepto":
                    {
                        ConceptoMandato loConcepto = new ConceptoMandato();
                        loConcepto._Codigo = lcCodigo;
                        ewGridMandatos.Rows[ewGridMandatos.CurrentCell.RowIndex].Cells["_MandatoConceptoNombre"].Value = loConcepto._Nombre;
                        loConcepto = null;
                        break;
                    }

                case "_Plantilla":
                    {
                        PlantillasComunicados loPlantilla = new PlantillasComunicados(lcCodigo);
                        ewGridMandatos.Rows[ewGridMandatos.CurrentCell.RowIndex].Cells["_PlantillaNombre"].Value = loPlantilla._Nombre;
                        loPlantilla = null;
                        break;
                    }
            }
        }

        /// <summary>
        /// Generates mandates only, without sending any communication, for selected rows that have
        /// a template, after validation and a confirmation that defaults to No.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Resetting DialogResult keeps this click from closing a modally shown dialog, so the
            // form only ends through the cancel button at the end or stays open after a failed
            // check.
            DialogResult = DialogResult.None;
            if (!validPreviasGenMandatos())
            {
                return;
            }

            if (FUNCTIONS._MessageBox("¿Está seguro de iniciar el proceso de generación de mandatos?" + Environment.NewLine + Environment.NewLine + "No se imprimiran cartas, solo se generarán mandatos.", "Mandatos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }

            // Selected rows without a template are left out here, whereas the communication path
            // rejects them.
            List<InfoClienteGenerarMandatos> tlstClientesGenerar = _ClientesGenerarMandatos.Where(cliente => cliente._Sel && !string.IsNullOrWhiteSpace(cliente._Plantilla)).ToList();
            int numMandatosGenerados;
            int numMandatosNoGenerados;
            List<string> lstCliNoGen = new List<string>();
            // On success reports the number of mandates; otherwise reports both counts and the
            // comma-separated codes of clients whose mandate failed to save.
            if (generarMandatos(tlstClientesGenerar, out numMandatosGenerados, out numMandatosNoGenerados, out lstCliNoGen))
            {
                FUNCTIONS._MessageBox("Generación de mandatos realizada con éxito." + Environment.NewLine + Environment.NewLine + string.Format("Se generaron {0} mandatos.", numMandatosGenerados), "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string lcCliNoGen = string.Join(",", lstCliNoGen);
                FUNCTIONS._MessageBox("Hubo algún mandato que no se pudo generar correctamente." + Environment.NewLine + Environment.NewLine + string.Format("Se generaron {0} mandatos correctamente.", numMandatosGenerados) + Environment.NewLine + Environment.NewLine + string.Format("No se pudieron generar {0} mandatos, correspondientes a los clientes: ", numMandatosNoGenerados) + lcCliNoGen, "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Whatever the result, the dialog is then ended through the cancel button's click.
            btDocCancelar1.PerformClick();
        }

        /// <summary>
        /// Checks for the mandate-only path: at least one selected row with a template, and every
        /// selected row with an IBAN whose first two characters are letters. Example: "ES91…"
        /// passes, "1234…" fails and the IBAN is shown.
        /// </summary>
        private bool validPreviasGenMandatos()
        {
            if (_ClientesGenerarMandatos.Where(x => x._Sel && !string.IsNullOrWhiteSpace(x._Plantilla)).Count() == 0)
            {
                FUNCTIONS._MessageBox("No existe ningún registro seleccionado con plantilla de comunicado declarada.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            InfoClienteGenerarMandatos loRegMandato = _ClientesGenerarMandatos.Where(x => x._Sel && string.IsNullOrWhiteSpace(x._Iban)).FirstOrDefault();
            if (loRegMandato is object)
            {
                FUNCTIONS._MessageBox("El mandato seleccionado para el cliente '" + loRegMandato._Cliente + "' no tiene declarada cuenta bancaria IBAN.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Only IBANs with at least two characters after trimming are checked here; blank IBANs
            // were already rejected by the previous check.
            loRegMandato = _ClientesGenerarMandatos.Where(x => x._Sel && !string.IsNullOrWhiteSpace(x._Iban) && x._Iban.Trim().Length >= 2 && (!char.IsLetter(Convert.ToChar(x._Iban.Substring(0, 1))) || !char.IsLetter(Convert.ToChar(x._Iban.Substring(1, 1))))).FirstOrDefault();
            if (loRegMandato is object)
            {
                FUNCTIONS._MessageBox("El mandato para el cliente '" + loRegMandato._Cliente + "' tiene declarada una cuenta bancaria que no parece estar bien formateada." + Environment.NewLine + Environment.NewLine + "Los dos primeros dígitos deberían ser las siglas del país." + Environment.NewLine + Environment.NewLine + loRegMandato._Iban, "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates and saves one mandate for the row's client and, on success, links it to the
        /// row's quota. The new mandate code is returned through tcMandato whether or not the save
        /// worked.
        /// </summary>
        private bool crearMandato(InfoClienteGenerarMandatos cliente, out string tcMandato)
        {
            Cliente loCliente = new Cliente(cliente._Cliente);
            object valor;
            bool llUtilizarCodigoCl = false;
            // The listing option lUtilizarcodigodecl, when present, picks the code format; when
            // missing it counts as false.
            if (_Listado._Opciones.TryGetValue("lUtilizarcodigodecl", out valor))
            {
                llUtilizarCodigoCl = Convert.ToBoolean(valor);
            }

            // True maps to the format enum value 1 and false to 0.
            Cliente.MandatosCliente.MandatosFormatosCodigo lMndFormatoCodigo = (Cliente.MandatosCliente.MandatosFormatosCodigo)(llUtilizarCodigoCl ? 1 : 0);
            int lnLinia = loCliente._TRelMandatos._Items.Count > 0 ? loCliente._TRelMandatos._Items.Max(x => x._Linia) : 0;
            Cliente.MandatosCliente.MandatoCliente loMandato = loCliente._TRelMandatos._NewItem();
            loMandato._Cliente = cliente._Cliente;
            loMandato._Linia = lnLinia + 1;
            // The new item's other fields are filled from the row's data, marked as created by
            // bulk generation and using the chosen code format.
            loCliente._TRelMandatos._RellenarRegistroNuevoMandato(Cliente.MandatosCliente.MandatosFormasCreacion.GeneracionMasivaMandatos, lMndFormatoCodigo, cliente);
            // The code is read before saving, so generarMandatos can record it for the
            // communication, deletion or date stamp.
            tcMandato = loCliente._TRelMandatos._CurrentItem._Mandato;
            bool lbOk = loCliente._TRelMandatos._Save();
            if (!lbOk)
            {
                FUNCTIONS._MessageBox("No se ha podido generar correctamente el mandato para el cliente " + cliente._Cliente + " " + cliente._Nombre, "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!string.IsNullOrWhiteSpace(cliente._Cuota))
            {
                // The quota is updated only after a successful save and only for rows that have a
                // quota code, passing the quota's start and end dates and the new mandate.
                SEPA._ActualizarMandatoCuota(cliente._Cliente, cliente._Cuota, cliente._CuotaFechaIni, cliente._CuotaFechaFin, tcMandato);
            }

            loCliente = null;
            return lbOk;
        }

        /// <summary>
        /// Groups selected rows by template; for each template it creates the mandates, sends one
        /// communication for them, asks whether sending worked and then either deletes those
        /// mandates or stamps their sending date.
        /// </summary>
        private void btGenerarComunicados_Click(object sender, EventArgs e)
        {
            // As in btDocAceptar1_Click, keeps this click from closing the dialog by itself.
            DialogResult = DialogResult.None;
            if (!validPreviasGenComunicados())
            {
                return;
            }

            // Distinct template codes among selected rows; each one gets its own round of
            // generation and its own communication.
            var x = _ClientesGenerarMandatos.Where(cliente => cliente._Sel && !string.IsNullOrWhiteSpace(cliente._Plantilla)).GroupBy(cliente => cliente._Plantilla).Select(g => g.Key).ToList();
            if (x.Count == 0)
            {
                FUNCTIONS._MessageBox("No existe ningún registro seleccionado con plantilla de comunicado declarada.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult laDialogResult;
            // With more than one template, the confirmation says how many separate communications
            // will be produced.
            if (x.Count == 1)
            {
                laDialogResult = FUNCTIONS._MessageBox("¿Está seguro de iniciar el proceso de generación de mandatos y envío de comunicado?", "Mandatos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }
            else
            {
                laDialogResult = FUNCTIONS._MessageBox(string.Format("Atención, se han detectado {0} plantillas diferentes para envío de comunicados.", x.Count) + Environment.NewLine + Environment.NewLine + string.Format("Se generarán {0} comunicados diferentes.", x.Count) + Environment.NewLine + Environment.NewLine + "¿Está seguro de iniciar el proceso de generación de mandatos y envío de comunicados?", "Mandatos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }

            if (laDialogResult == DialogResult.No)
            {
                return;
            }

            // Working table of the mandates created for the current template; the client column
            // length comes from the global field-length setting.
            int mand_lon = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            DataTable tdtMandatosGenerados = DBfunctions._Crear_DtTable(new object[,] { { "cliente", "string", mand_lon, "n" }, { "cuota", "string", 2, "n" }, { "mandato", "string", 35, "n" } });

            // Generamos los mandatos por cada plantilla en cada iteracción
            foreach (string lcPlantilla in x)
            {
                // Emptied at the start of every template, so deleting or stamping only touches the
                // mandates of the template just sent.
                tdtMandatosGenerados.Clear();
                // Ordered by client, so the parallel lists passed to the communication follow
                // client order.
                List<InfoClienteGenerarMandatos> tlstClientesGenerar = _ClientesGenerarMandatos.Where(cliente => cliente._Sel && cliente._Plantilla == lcPlantilla).OrderBy(cliente => cliente._Cliente).ToList();
                List<Cliente> tlstClientes = new List<Cliente>();
                List<string> tlstMandatos = new List<string>();
                List<string> tlstEmails = new List<string>();
                List<string> tlstNombresCuotas = new List<string>();
                int numMandatosGenerados;
                int numMandatosNoGenerados;
                List<string> lstCliNoGen = new List<string>();
                // Only successfully created mandates are added to the lists and the table, so
                // failed rows are neither sent nor later deleted or stamped.
                generarMandatos(tlstClientesGenerar, out numMandatosGenerados, out numMandatosNoGenerados, out lstCliNoGen, tlstClientes, tlstMandatos, tlstEmails, tlstNombresCuotas, tdtMandatosGenerados);
                emitirComunicadoSepaMandato(lcPlantilla, tlstClientes, tlstMandatos, tlstEmails, tlstNombresCuotas);
                PlantillasComunicados loPlantRegSelAct = new PlantillasComunicados(lcPlantilla);
                // The user is asked about the result only for email and printed templates. For any
                // other send type, laDialogResult is reset to Yes here, so the mandates are
                // kept and stamped.
                laDialogResult = DialogResult.Yes;
                switch (loPlantRegSelAct._TipoEnvio)
                {
                    case TipoEnvioPlantillas.EMail:
                        {
                            laDialogResult = FUNCTIONS._MessageBox("¿Se enviaron los emails correctamente sin incidencias?" + Environment.NewLine + Environment.NewLine + "Si responde NO, se eliminarán todos los mandatos generados en este comunicado y podrá volver a generarlos de nuevo." + Environment.NewLine + Environment.NewLine + "Responda SI, si el envío de emails se realizó sin incidencias.", "Mandatos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            break;
                        }

                    case TipoEnvioPlantillas.Impreso:
                        {
                            laDialogResult = FUNCTIONS._MessageBox("¿Se imprimieron correctamente las cartas sin incidencias?" + Environment.NewLine + Environment.NewLine + "Si responde NO, se eliminarán todos los mandatos generados en este comunicado y podrá volver a generarlos de nuevo." + Environment.NewLine + Environment.NewLine + "Responda SI, si la impresión de las cartas se realizó sin incidencias.", "Mandatos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            break;
                        }
                }

                // No deletes every mandate created for this template; Yes, including the forced
                // Yes for other send types, stamps today's date as their sending date.
                if (laDialogResult == DialogResult.No)
                {
                    eliminarMandatos(tdtMandatosGenerados);
                }
                else
                {
                    actualizarFechasMandatos(tdtMandatosGenerados);
                }

                // Una vez realizado el envío de los comunicados (independientemente de que se hayan borrado los mandatos generados), vaciar las listas
                tlstClientes.Clear();
                tlstMandatos.Clear();
            }

            // The working table is released once all templates are handled, and the dialog then
            // ends through the cancel button.
            FUNCTIONS._DisposeDatatable(tdtMandatosGenerados);
            btDocCancelar1.PerformClick();
        }

        /// <summary>
        /// Stricter checks for the communication path: every selected row needs a template, an
        /// account, an IBAN and an IBAN starting with two letters. The first failing row is
        /// reported and nothing is generated.
        /// </summary>
        private bool validPreviasGenComunicados()
        {
            InfoClienteGenerarMandatos loRegMandato = _ClientesGenerarMandatos.Where(x => x._Sel && string.IsNullOrWhiteSpace(x._Plantilla)).FirstOrDefault();
            if (loRegMandato is object)
            {
                FUNCTIONS._MessageBox("El registro seleccionado del cliente '" + loRegMandato._Cliente + "' no tiene declarado 'Código de plantilla' de comunicado.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            loRegMandato = _ClientesGenerarMandatos.Where(x => x._Sel && string.IsNullOrWhiteSpace(x._CuentaBancaria)).FirstOrDefault();
            if (loRegMandato is object)
            {
                FUNCTIONS._MessageBox("El registro seleccionado del cliente '" + loRegMandato._Cliente + "' no tiene declarada cuenta bancaria.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            loRegMandato = _ClientesGenerarMandatos.Where(x => x._Sel && string.IsNullOrWhiteSpace(x._Iban)).FirstOrDefault();
            if (loRegMandato is object)
            {
                FUNCTIONS._MessageBox("El registro seleccionado del cliente '" + loRegMandato._Cliente + "' no tiene declarada cuenta bancaria IBAN.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            loRegMandato = _ClientesGenerarMandatos.Where(x => x._Sel && !string.IsNullOrWhiteSpace(x._Iban) && x._Iban.Trim().Length >= 2 && (!char.IsLetter(Convert.ToChar(x._Iban.Substring(0, 1))) || !char.IsLetter(Convert.ToChar(x._Iban.Substring(1, 1))))).FirstOrDefault();
            if (loRegMandato is object)
            {
                FUNCTIONS._MessageBox("El mandato para el cliente '" + loRegMandato._Cliente + "' tiene declarada una cuenta bancaria que no parece estar bien formateada." + Environment.NewLine + Environment.NewLine + "Los dos primeros dígitos deberían ser las siglas del país." + Environment.NewLine + Environment.NewLine + loRegMandato._Iban, "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates one mandate per given row, counts successes and failures, collects codes of
        /// failed clients and shows progress. The optional lists and table receive an entry for
        /// each success only, index-aligned; it returns false if any row failed.
        /// </summary>
        private bool generarMandatos(List<InfoClienteGenerarMandatos> tlstClientesGenerar, out int numMandatosGenerados, out int numMandatosNoGenerados, out List<string> lstCliNoGen, List<Cliente> tlstClientes = null, List<string> tlstMandatos = null, List<string> tlstEmails = null, List<string> tlstNombresCuotas = null, DataTable tdtMandatosGenerar = null)
        {
            bool lbOK = true;
            bool lbOkCreacionMandato = false;
            string lcMandato = "";
            Cursor.Current = Cursors.WaitCursor;
            progressBarInicializar("Generando mandatos", 100);
            int i = 0;
            int lnPorcentaje = 0;
            numMandatosGenerados = 0;
            numMandatosNoGenerados = 0;
            lstCliNoGen = new List<string>();
            foreach (InfoClienteGenerarMandatos cliente in tlstClientesGenerar)
            {
                progressBarCambiarCaption("Generando mandato para cliente " + cliente._Cliente);
                lbOkCreacionMandato = crearMandato(cliente, out lcMandato);
                if (lbOkCreacionMandato)
                {
                    numMandatosGenerados = numMandatosGenerados + 1;
                }
                else
                {
                    numMandatosNoGenerados = numMandatosNoGenerados + 1;
                    lstCliNoGen.Add(cliente._Cliente);
                }

                // Any single failure makes the overall result false without stopping the remaining
                // rows.
                lbOK &= lbOkCreacionMandato;
                i += 1;
                // Example with 3 rows: 1/3*100 = 33.33 gives 33, then 66.67 gives 67, then 100,
                // each of which steps the progress bar.
                lnPorcentaje = Convert.ToInt32(i / (decimal)tlstClientesGenerar.Count * 100);
                if (lbOkCreacionMandato)
                {
                    if (tdtMandatosGenerar is object)
                    {
                        var ldrMandatoGenerado = tdtMandatosGenerar.NewRow();
                        ldrMandatoGenerado["cliente"] = cliente._Cliente;
                        ldrMandatoGenerado["cuota"] = cliente._Cuota;
                        ldrMandatoGenerado["mandato"] = lcMandato;
                        tdtMandatosGenerar.Rows.Add(ldrMandatoGenerado);
                    }

                    if (tlstClientes is object)
                    {
                        // A fresh Cliente is loaded per mandate for the communication request,
                        // separate from the one used in crearMandato.
                        tlstClientes.Add(new Cliente(cliente._Cliente));
                    }

                    if (tlstMandatos is object)
                    {
                        tlstMandatos.Add(lcMandato);
                    }

                    if (tlstEmails is object)
                    {
                        tlstEmails.Add(cliente._Email);
                    }

                    if (tlstNombresCuotas is object)
                    {
                        tlstNombresCuotas.Add(cliente._CuotaNombre);
                    }
                }

                notificarEstadoProceso(ref lnPorcentaje);
            }

            Cursor.Current = Cursors.Default;
            progressBarCerrar();
            return lbOK;
        }

        /// <summary>
        /// Deletes the mandates listed in the table, reloading each client, finding the mandate by
        /// its code and saving the client's mandate list; a code that is not found is skipped.
        /// </summary>
        private void eliminarMandatos(DataTable tdtMandatosGenerados)
        {
            Cursor.Current = Cursors.WaitCursor;
            progressBarInicializar("Eliminando mandatos", 100);
            string lcCliente = "";
            string lcMandato = "";
            foreach (DataRow ldrMandatoGenerado in tdtMandatosGenerados.Rows)
            {
                lcCliente = Convert.ToString(ldrMandatoGenerado["cliente"]);
                lcMandato = Convert.ToString(ldrMandatoGenerado["mandato"]);
                progressBarCambiarCaption("Eliminando mandato '" + lcMandato + "' para cliente '" + lcCliente + "'");
                Cliente loCliente = new Cliente(lcCliente);
                Cliente.MandatosCliente.MandatoCliente loMandato = loCliente._TRelMandatos._Items.Where(x => x._Mandato == lcMandato).FirstOrDefault();
                if (loMandato is object)
                {
                    loCliente._TRelMandatos._DeleteItem(loMandato);
                    loCliente._TRelMandatos._Save();
                }

                loCliente = null;
            }

            Cursor.Current = Cursors.Default;
            progressBarCerrar();
        }

        /// <summary>
        /// Sets today's date as the sending date on each listed mandate and saves it; the stored
        /// code is trimmed before it is compared, and a code that is not found is skipped.
        /// </summary>
        private void actualizarFechasMandatos(DataTable tdtMandatosGenerados)
        {
            Cursor.Current = Cursors.WaitCursor;
            progressBarInicializar("Actualizando fecha de envío en mandatos", 100);
            string lcCliente = "";
            string lcMandato = "";
            foreach (DataRow ldrMandatoGenerado in tdtMandatosGenerados.Rows)
            {
                lcCliente = Convert.ToString(ldrMandatoGenerado["cliente"]);
                lcMandato = Convert.ToString(ldrMandatoGenerado["mandato"]).Trim();
                progressBarCambiarCaption("Actualizando fecha de envío en mandato '" + lcMandato + "' para cliente '" + lcCliente + "'");
                Cliente loCliente = new Cliente(lcCliente);
                Cliente.MandatosCliente.MandatoCliente loMandato = loCliente._TRelMandatos._Items.Where(x => x._Mandato == lcMandato).FirstOrDefault();
                if (loMandato is object)
                {
                    loMandato._FechaCarta = DateTime.Today.Date;
                    loCliente._TRelMandatos._Save();
                }
            }

            Cursor.Current = Cursors.Default;
            progressBarCerrar();
        }

        /// <summary>
        /// Sets or clears selection on every bound object; since these property writes raise no
        /// cell events, header defaults are copied here by hand into the rows now checked.
        /// </summary>
        private void ewChTodos_Click(object sender, EventArgs e)
        {
            ewcheckbox loCheck = (ewcheckbox)sender;
            _oClientesGenerarMandatos.ForEach(x => x._Sel = loCheck.Checked);
            // Volvemos a ejecutar la pintura de forma manual al no poder disparar el cambio de valor en la propiedad
            if (loCheck.Checked)
            {
                foreach (DataGridViewRow loRow in ewGridMandatos.Rows)
                {
                    if (Convert.ToBoolean(loRow.Cells["_Sel"].Value))
                    {
                        copiarDatosEnRegistro(loRow);
                    }
                }
            }

            // Refresh repaints the rows so RowPrePaint shows the new selection colours.
            ewGridMandatos.Refresh();
        }

        /// <summary>
        /// Checked: marks as default only the first row of each client and bank-account pair and
        /// leaves the remaining rows of that pair as they were. Unchecked: clears the mark on every
        /// row. Selection state is not considered.
        /// </summary>
        private void ewChDefecto_Click(object sender, EventArgs e)
        {
            ewcheckbox loCheck = (ewcheckbox)sender;
            int i;
            int j = _oClientesGenerarMandatos.Count;
            List<string> lstClienteBanco = new List<string>();
            string lcClienteBanco = "";
            for (i = 0; i < j; i++)
            {
                // Key made by joining client code and account number as text. Example: client
                // "C001" with account 2 gives "C0012".
                lcClienteBanco = _oClientesGenerarMandatos[i]._Cliente + _oClientesGenerarMandatos[i]._Banc_Cli.ToString().Trim();
                if (loCheck.Checked)
                {
                    if (!lstClienteBanco.Contains(lcClienteBanco))
                    {
                        lstClienteBanco.Add(lcClienteBanco);
                        _oClientesGenerarMandatos[i]._Defecto = true;
                    }
                }
                else
                {
                    _oClientesGenerarMandatos[i]._Defecto = false;
                }
            }

            ewGridMandatos.Refresh();
        }

        /// <summary>
        /// Inside the grid, F4 opens the lookup and F5 the maintenance for concept, template and
        /// client cells, and Enter moves on as Tab does; every other key goes to the base form.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            DataGridViewColumn DataGridViewColumn = null;
            if (ewGridMandatos.ContainsFocus)
            {
                if (ewGridMandatos.CurrentCell != null)
                {
                    DataGridViewColumn = ewGridMandatos.CurrentCell.OwningColumn;
                }

                if (!object.Equals(DataGridViewColumn, null))
                {
                    switch (keyData)
                    {
                        case Keys.F4:
                        case Keys.F5:
                            {
                                if (DataGridViewColumn.Name == "_MandatoConcepto" || DataGridViewColumn.Name == "_Plantilla" || DataGridViewColumn.Name == "_Cliente")
                                {
                                    // F4 on a read-only cell is passed to the base form; F5 still
                                    // reaches the maintenance button even for a read-only cell.
                                    if (ewGridMandatos.CurrentCell.ReadOnly && keyData == Keys.F4)
                                    {
                                        return base.ProcessCmdKey(ref msg, keyData);
                                    }
                                    else
                                    {
                                        switch (keyData)
                                        {
                                            case Keys.F4:
                                                {
                                                    // F4 on a client cell does nothing, because client
                                                    // cells have no lookup; other cells press the lookup
                                                    // button.
                                                    if (!(DataGridViewColumn.Name != "_Cliente"))
                                                    {
                                                        break;
                                                    }

                                                    btBrowser.PerformClick();
                                                    break;
                                                }

                                            case Keys.F5:
                                                {
                                                    // For a client cell this ends up in
                                                    // btMante__Click_Before, which opens the account
                                                    // maintenance.
                                                    btMante.PerformClick();
                                                    break;
                                                }
                                        }
                                    }
                                }

                                break;
                            }

                        case Keys.Return:
                            {
                                // Enter is turned into Tab and marked as handled, so it moves to
                                // the next cell and never reaches the form's accept button.
                                SendKeys.Send("{TAB}");
                                return true;
                            }
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Detaches every handler attached in eventos once the form has closed.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            btDocAceptar1.Click -= btDocAceptar1_Click;
            btGenerarComunicado.Click -= btGenerarComunicados_Click;
            ewChTodos.Click -= ewChTodos_Click;
            ewChDefecto.Click -= ewChDefecto_Click;
            ewGridMandatos.CellEnter -= ewGridMandatos_CellEnter;
            ewGridMandatos.CellLeave -= ewGridMandatos_CellLeave;
            ewGridMandatos.CellValueChanged -= ewGridMandatos_CellValueChanged;
            ewGridMandatos.CellContentClick -= ewGridMandatos_CellContentClick;
            ewGridMandatos.EditingControlShowing -= ewGridMandatos_EditingControlShowing;
            ewGridMandatos.RowPrePaint -= ewGridMandatos_RowPrePaint;
            ewGridMandatos.CellDoubleClick -= ewGridMandatos_CellDoubleClick;
            btBrowser.Click -= btBrowser_Click;
            btMante._Click_Before -= btMante__Click_Before;
            txtPlantillaComunicado._Codigo_Cambiado -= txtPlantillaComunicado__Codigo_Cambiado;
            txtPlantillaComunicado._Codigo_Cambiado_Before_Extended -= txtPlantillaComunicado__Codigo_Cambiado_Before_Extended;
            txtConceptoMandato._Codigo_Cambiado -= txtConceptoMandato__Codigo_Cambiado;
            ewdateFechaFinMandato.Enter -= ewdateFechaFinMandato_Enter;
            ewdateFechaFinMandato.Leave -= ewdateFechaFinMandato_Leave;
            ewcmbTipoEnvio.SelectedIndexChanged -= ewcmbTipoEnvio_SelectedIndexChanged;
        }

        /// <summary>
        /// The grid is built and bound before any handler is attached, so binding and the per-row
        /// account setup run without the grid handlers. Nothing runs in the designer.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                configurarGridClientes();
                eventos();
            }
        }

        /// <summary>
        /// Refuses consolidated companies before anything else. Otherwise it enlarges the window
        /// towards the primary screen size and centres it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!DesignMode)
            {
                if (!_lEmpresaNormal)
                {
                    FUNCTIONS._MessageBox("No se pueden generar mandatos desde una empresa consolidada.", "Mandatos", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // The window grows by a third of the missing width and height and is then centred.
                // Example: screen 1920×1080 and form 1024×768 give 896/3 = 298 and 312/3 = 104, so
                // 1322×872 placed at (299, 104).
                if (Screen.PrimaryScreen.Bounds.Width > Size.Width)
                {
                    int lnWidthFaltante = Screen.PrimaryScreen.Bounds.Width - Size.Width;
                    int lnHeightFaltante = Screen.PrimaryScreen.Bounds.Height - Size.Height;
                    Size = new Size(Size.Width + Convert.ToInt32(lnWidthFaltante / 3), Size.Height + Convert.ToInt32(lnHeightFaltante / 3));
                    int x = Screen.PrimaryScreen.Bounds.Width / 2 - Size.Width / 2;
                    int y = Screen.PrimaryScreen.Bounds.Height / 2 - Size.Height / 2;
                    Location = new Point(x, y);
                }
                else
                {
                    CenterToScreen();
                }
            }
        }

        /// <summary>
        /// Disposes the designer component container before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls: title panels, the grid panel, the actions panel with
        /// the bulk checkboxes and header defaults, the lookup and maintenance buttons and the
        /// communication button, plus the base form's accept, cancel and exit buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeneradorMandatos));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewPanelTituloMandatosGenerar = new ewPanelTitulo();
            this.ewpanelAcciones = new ewpanel();
            this.ewChTodos = new ewcheckbox();
            this.ewChDefecto = new ewcheckbox();
            this.ewlblDescripcionAcciones = new ewlabel();
            this.ewlblFechaFinMandato = new ewlabel();
            this.ewdateFechaFinMandato = new ewdate();
            this.ewLblConceptoMandato = new ewlabel();
            this.txtConceptoMandato = new brinoria.txtbox.UserControls.txtConceptoMandato();
            this.ewlblPlantilla = new ewlabel();
            this.txtPlantillaComunicado = new txtPlantillasComunicados();
            this.ewlblTipoEnvio = new ewlabel();
            this.ewcmbTipoEnvio = new ewcombobox();
            this.ewPanelGrid = new Panel();
            this.ewGridMandatos = new ewgrid();
            this.btGenerarComunicado = new ewbutton();
            this.ewPanelTituloAcciones = new ewPanelTitulo();
            this.btBrowser = new brinoria.botones.btBrowser();
            this.btMante = new brinoria.botones.btMante();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloMandatosGenerar.SuspendLayout();
            this.ewpanelAcciones.SuspendLayout();
            this.ewPanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridMandatos)).BeginInit();
            this.ewPanelTituloAcciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocCancelar1._Tooltip = "Abandonar la pantalla";
            this.btDocCancelar1.Image = ((Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new Point(876, 673);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new Point(390, 499);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocAceptar1._Tooltip = "Generar mandatos a los clientes seleccionados";
            this.btDocAceptar1.Image = ((Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new Point(751, 673);
            // 
            // ewPanelTituloMandatosGenerar
            // 
            this.ewPanelTituloMandatosGenerar._Panel.Location = new Point(0, 0);
            this.ewPanelTituloMandatosGenerar._Panel.Name = "_Panel";
            this.ewPanelTituloMandatosGenerar._Panel.Size = new Size(999, 26);
            this.ewPanelTituloMandatosGenerar._Panel.TabIndex = 1;
            this.ewPanelTituloMandatosGenerar._Titulo = "Mandatos a generar";
            this.ewPanelTituloMandatosGenerar.AllowDrop = true;
            this.ewPanelTituloMandatosGenerar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloMandatosGenerar.BackColor = SystemColors.Control;
            this.ewPanelTituloMandatosGenerar.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloMandatosGenerar.Location = new Point(4, 4);
            this.ewPanelTituloMandatosGenerar.Margin = new Padding(0);
            this.ewPanelTituloMandatosGenerar.Name = "ewPanelTituloMandatosGenerar";
            this.ewPanelTituloMandatosGenerar.Size = new Size(1001, 26);
            this.ewPanelTituloMandatosGenerar.TabIndex = 7;
            this.ewPanelTituloMandatosGenerar.TabStop = false;
            // 
            // ewpanelAcciones
            // 
            this.ewpanelAcciones.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewpanelAcciones.Controls.Add(this.ewChTodos);
            this.ewpanelAcciones.Controls.Add(this.ewChDefecto);
            this.ewpanelAcciones.Controls.Add(this.ewlblDescripcionAcciones);
            this.ewpanelAcciones.Controls.Add(this.ewlblFechaFinMandato);
            this.ewpanelAcciones.Controls.Add(this.ewdateFechaFinMandato);
            this.ewpanelAcciones.Controls.Add(this.ewLblConceptoMandato);
            this.ewpanelAcciones.Controls.Add(this.txtConceptoMandato);
            this.ewpanelAcciones.Controls.Add(this.ewlblPlantilla);
            this.ewpanelAcciones.Controls.Add(this.txtPlantillaComunicado);
            this.ewpanelAcciones.Controls.Add(this.ewlblTipoEnvio);
            this.ewpanelAcciones.Controls.Add(this.ewcmbTipoEnvio);
            this.ewpanelAcciones.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelAcciones.Location = new Point(3, 476);
            this.ewpanelAcciones.Name = "ewpanelAcciones";
            this.ewpanelAcciones.Size = new Size(997, 191);
            this.ewpanelAcciones.TabIndex = 10;
            // 
            // ewChTodos
            // 
            this.ewChTodos._DescripcionError = "";
            this.ewChTodos._DescripcionOpcional = null;
            this.ewChTodos._EditMode = false;
            this.ewChTodos._EsOpcionalConfigUser = false;
            this.ewChTodos._GuardarEnSettings = false;
            this.ewChTodos._OpcionConfiguracion = "";
            this.ewChTodos._PermitirConfigUser = true;
            this.ewChTodos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewChTodos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewChTodos._UsuarioPermiteConfigUser = false;
            this.ewChTodos.AutoSize = true;
            this.ewChTodos.Font = new Font("Segoe UI", 9.5F);
            this.ewChTodos.Location = new Point(12, 9);
            this.ewChTodos.Name = "ewChTodos";
            this.ewChTodos.Size = new Size(131, 21);
            this.ewChTodos.TabIndex = 0;
            this.ewChTodos.Text = "Seleccionar todos";
            this.ewChTodos.UseVisualStyleBackColor = true;
            // 
            // ewChDefecto
            // 
            this.ewChDefecto._DescripcionError = "";
            this.ewChDefecto._DescripcionOpcional = null;
            this.ewChDefecto._EditMode = false;
            this.ewChDefecto._EsOpcionalConfigUser = false;
            this.ewChDefecto._GuardarEnSettings = false;
            this.ewChDefecto._OpcionConfiguracion = "";
            this.ewChDefecto._PermitirConfigUser = true;
            this.ewChDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewChDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewChDefecto._UsuarioPermiteConfigUser = false;
            this.ewChDefecto.AutoSize = true;
            this.ewChDefecto.Font = new Font("Segoe UI", 9.5F);
            this.ewChDefecto.Location = new Point(149, 9);
            this.ewChDefecto.Name = "ewChDefecto";
            this.ewChDefecto.Size = new Size(325, 21);
            this.ewChDefecto.TabIndex = 1;
            this.ewChDefecto.Text = "Marcar/Desmarcar Defecto en todos los mandatos";
            this.ewChDefecto.UseVisualStyleBackColor = true;
            // 
            // ewlblDescripcionAcciones
            // 
            this.ewlblDescripcionAcciones._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblDescripcionAcciones.AutoSize = true;
            this.ewlblDescripcionAcciones.Font = new Font("Segoe UI", 9.5F);
            this.ewlblDescripcionAcciones.Location = new Point(9, 54);
            this.ewlblDescripcionAcciones.Name = "ewlblDescripcionAcciones";
            this.ewlblDescripcionAcciones.Size = new Size(384, 17);
            this.ewlblDescripcionAcciones.TabIndex = 19;
            this.ewlblDescripcionAcciones.Text = "Actualizar los registros seleccionados con los siguientes valores:";
            // 
            // ewlblFechaFinMandato
            // 
            this.ewlblFechaFinMandato._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblFechaFinMandato.AutoSize = true;
            this.ewlblFechaFinMandato.Font = new Font("Segoe UI", 9.5F);
            this.ewlblFechaFinMandato.Location = new Point(87, 87);
            this.ewlblFechaFinMandato.Name = "ewlblFechaFinMandato";
            this.ewlblFechaFinMandato.Size = new Size(118, 17);
            this.ewlblFechaFinMandato.TabIndex = 15;
            this.ewlblFechaFinMandato.Text = "Fecha fin mandato:";
            // 
            // ewdateFechaFinMandato
            // 
            this.ewdateFechaFinMandato._ErrorValidation = false;
            this.ewdateFechaFinMandato._FechaFinIntervalo = new DateTime(0L);
            this.ewdateFechaFinMandato._FechaIniIntervalo = new DateTime(0L);
            this.ewdateFechaFinMandato._Intervalo_Ejercicio = false;
            this.ewdateFechaFinMandato.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewdateFechaFinMandato.Font = new Font("Segoe UI", 9.5F);
            this.ewdateFechaFinMandato.Format = DateTimePickerFormat.Custom;
            this.ewdateFechaFinMandato.Location = new Point(214, 83);
            this.ewdateFechaFinMandato.Name = "ewdateFechaFinMandato";
            this.ewdateFechaFinMandato.Size = new Size(107, 24);
            this.ewdateFechaFinMandato.TabIndex = 2;
            // 
            // ewLblConceptoMandato
            // 
            this.ewLblConceptoMandato._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLblConceptoMandato.AutoSize = true;
            this.ewLblConceptoMandato.Font = new Font("Segoe UI", 9.5F);
            this.ewLblConceptoMandato.Location = new Point(82, 123);
            this.ewLblConceptoMandato.Name = "ewLblConceptoMandato";
            this.ewLblConceptoMandato.Size = new Size(123, 17);
            this.ewLblConceptoMandato.TabIndex = 17;
            this.ewLblConceptoMandato.Text = "Concepto mandato:";
            // 
            // txtConceptoMandato
            // 
            this.txtConceptoMandato._Alto_Despleg_Combo = 106;
            this.txtConceptoMandato._Ancho_Despleg_Combo = 197;
            this.txtConceptoMandato._AnchoCombo = 0;
            this.txtConceptoMandato._Autoload_Mante_FirstValue = false;
            this.txtConceptoMandato._CaracterAncho = ' ';
            this.txtConceptoMandato._ColumnasMultiLine = ((Dictionary<string, int>)(resources.GetObject("txtConceptoMandato._ColumnasMultiLine")));
            this.txtConceptoMandato._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConceptoMandato._CrearManteSiCodigoNoExiste = true;
            this.txtConceptoMandato._DescripcionError = "";
            this.txtConceptoMandato._DescripcionOpcional = null;
            this.txtConceptoMandato._EditMode = false;
            this.txtConceptoMandato._EsOpcionalConfigUser = false;
            this.txtConceptoMandato._Font = new Font("Segoe UI", 9.5F);
            this.txtConceptoMandato._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtConceptoMandato._ListaTodosCodigos")));
            this.txtConceptoMandato._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConceptoMandato._Mostrar_Mensaje = true;
            this.txtConceptoMandato._PermitirConfigUser = true;
            this.txtConceptoMandato._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConceptoMandato._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConceptoMandato._UsuarioPermiteConfigUser = false;
            this.txtConceptoMandato.Font = new Font("Segoe UI", 9.5F);
            this.txtConceptoMandato.Location = new Point(214, 119);
            this.txtConceptoMandato.Margin = new Padding(2);
            this.txtConceptoMandato.Name = "txtConceptoMandato";
            this.txtConceptoMandato.Size = new Size(330, 25);
            this.txtConceptoMandato.TabIndex = 3;
            // 
            // ewlblPlantilla
            // 
            this.ewlblPlantilla._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblPlantilla.AutoSize = true;
            this.ewlblPlantilla.Font = new Font("Segoe UI", 9.5F);
            this.ewlblPlantilla.Location = new Point(150, 160);
            this.ewlblPlantilla.Name = "ewlblPlantilla";
            this.ewlblPlantilla.Size = new Size(55, 17);
            this.ewlblPlantilla.TabIndex = 2;
            this.ewlblPlantilla.Text = "Plantilla:";
            // 
            // txtPlantillaComunicado
            // 
            this.txtPlantillaComunicado._Alto_Despleg_Combo = 106;
            this.txtPlantillaComunicado._Ancho_Despleg_Combo = 197;
            this.txtPlantillaComunicado._AnchoCombo = 0;
            this.txtPlantillaComunicado._Autoload_Mante_FirstValue = false;
            this.txtPlantillaComunicado._CaracterAncho = ' ';
            this.txtPlantillaComunicado._ColumnasMultiLine = ((Dictionary<string, int>)(resources.GetObject("txtPlantillaComunicado._ColumnasMultiLine")));
            this.txtPlantillaComunicado._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaComunicado._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillaComunicado._DescripcionError = "";
            this.txtPlantillaComunicado._DescripcionOpcional = null;
            this.txtPlantillaComunicado._EditMode = false;
            this.txtPlantillaComunicado._EsOpcionalConfigUser = false;
            this.txtPlantillaComunicado._Font = new Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicado._ListaTodosCodigos = ((List<string>)(resources.GetObject("txtPlantillaComunicado._ListaTodosCodigos")));
            this.txtPlantillaComunicado._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaComunicado._Mostrar_Mensaje = true;
            this.txtPlantillaComunicado._PermitirConfigUser = true;
            this.txtPlantillaComunicado._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaComunicado._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaComunicado._UsuarioPermiteConfigUser = false;
            this.txtPlantillaComunicado.Font = new Font("Segoe UI", 9.5F);
            this.txtPlantillaComunicado.Location = new Point(214, 156);
            this.txtPlantillaComunicado.Margin = new Padding(2);
            this.txtPlantillaComunicado.Name = "txtPlantillaComunicado";
            this.txtPlantillaComunicado.Size = new Size(382, 25);
            this.txtPlantillaComunicado.TabIndex = 4;
            // 
            // ewlblTipoEnvio
            // 
            this.ewlblTipoEnvio._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblTipoEnvio.AutoSize = true;
            this.ewlblTipoEnvio.Font = new Font("Segoe UI", 9.5F);
            this.ewlblTipoEnvio.Location = new Point(613, 160);
            this.ewlblTipoEnvio.Name = "ewlblTipoEnvio";
            this.ewlblTipoEnvio.Size = new Size(72, 17);
            this.ewlblTipoEnvio.TabIndex = 13;
            this.ewlblTipoEnvio.Text = "Tipo envío:";
            // 
            // ewcmbTipoEnvio
            // 
            this.ewcmbTipoEnvio._DescripcionError = "";
            this.ewcmbTipoEnvio._DescripcionOpcional = null;
            this.ewcmbTipoEnvio._EditMode = false;
            this.ewcmbTipoEnvio._ErrorValidation = false;
            this.ewcmbTipoEnvio._EsOpcionalConfigUser = false;
            this.ewcmbTipoEnvio._Localizacion = LocalizacionOpcion.Bottom;
            this.ewcmbTipoEnvio._PermitirConfigUser = true;
            this.ewcmbTipoEnvio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcmbTipoEnvio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcmbTipoEnvio._UsuarioPermiteConfigUser = false;
            this.ewcmbTipoEnvio.BackColor = SystemColors.Window;
            this.ewcmbTipoEnvio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcmbTipoEnvio.Font = new Font("Segoe UI", 9.5F);
            this.ewcmbTipoEnvio.ForeColor = SystemColors.ControlText;
            this.ewcmbTipoEnvio.FormattingEnabled = true;
            this.ewcmbTipoEnvio.Location = new Point(691, 156);
            this.ewcmbTipoEnvio.Name = "ewcmbTipoEnvio";
            this.ewcmbTipoEnvio.Size = new Size(121, 24);
            this.ewcmbTipoEnvio.TabIndex = 5;
            // 
            // ewPanelGrid
            // 
            this.ewPanelGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelGrid.Controls.Add(this.ewGridMandatos);
            this.ewPanelGrid.Location = new Point(4, 63);
            this.ewPanelGrid.Margin = new Padding(0);
            this.ewPanelGrid.Name = "ewPanelGrid";
            this.ewPanelGrid.Size = new Size(999, 381);
            this.ewPanelGrid.TabIndex = 11;
            // 
            // ewGridMandatos
            // 
            this.ewGridMandatos._BackgroundColor = SystemColors.Window;
            this.ewGridMandatos._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridMandatos._DescripcionOpcional = null;
            this.ewGridMandatos._EditMode = false;
            this.ewGridMandatos._EsOpcionalConfigUser = false;
            this.ewGridMandatos._PermitirConfigUser = false;
            this.ewGridMandatos._UsuarioPermiteConfigUser = false;
            this.ewGridMandatos.BackgroundColor = SystemColors.Window;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewGridMandatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridMandatos.Dock = DockStyle.Fill;
            this.ewGridMandatos.EnableHeadersVisualStyles = false;
            this.ewGridMandatos.Font = new Font("Segoe UI", 9.5F);
            this.ewGridMandatos.Location = new Point(0, 0);
            this.ewGridMandatos.Name = "ewGridMandatos";
            this.ewGridMandatos.RowHeadersVisible = false;
            this.ewGridMandatos.Size = new Size(999, 381);
            this.ewGridMandatos.TabIndex = 2;
            // 
            // btGenerarComunicado
            // 
            this.btGenerarComunicado._Localizacion = LocalizacionOpcion.Bottom;
            this.btGenerarComunicado._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btGenerarComunicado._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btGenerarComunicado._Tooltip = "Imprimir carta o enviar email de autorización SEPA a los clientes seleccionados";
            this.btGenerarComunicado.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btGenerarComunicado.Font = new Font("Segoe UI", 9.5F);
            this.btGenerarComunicado.Location = new Point(617, 673);
            this.btGenerarComunicado.Name = "btGenerarComunicado";
            this.btGenerarComunicado.Size = new Size(129, 44);
            this.btGenerarComunicado.TabIndex = 12;
            this.btGenerarComunicado.Text = "Enviar comunicado";
            this.btGenerarComunicado.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloAcciones
            // 
            this.ewPanelTituloAcciones._Panel.Location = new Point(0, 0);
            this.ewPanelTituloAcciones._Panel.Name = "_Panel";
            this.ewPanelTituloAcciones._Panel.Size = new Size(999, 26);
            this.ewPanelTituloAcciones._Panel.TabIndex = 1;
            this.ewPanelTituloAcciones._Titulo = "Acciones";
            this.ewPanelTituloAcciones.AllowDrop = true;
            this.ewPanelTituloAcciones.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloAcciones.BackColor = SystemColors.Control;
            this.ewPanelTituloAcciones.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAcciones.Location = new Point(4, 444);
            this.ewPanelTituloAcciones.Margin = new Padding(0);
            this.ewPanelTituloAcciones.Name = "ewPanelTituloAcciones";
            this.ewPanelTituloAcciones.Size = new Size(1001, 26);
            this.ewPanelTituloAcciones.TabIndex = 13;
            this.ewPanelTituloAcciones.TabStop = false;
            // 
            // btBrowser
            // 
            this.btBrowser._AbrirConTeclaF4 = true;
            this.btBrowser._CampoCondicionAutomatica = null;
            this.btBrowser._ColumnasMultiLine = null;
            this.btBrowser._Localizacion = LocalizacionOpcion.Bottom;
            this.btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btBrowser._Tooltip = "";
            this.btBrowser.Enabled = false;
            this.btBrowser.FlatAppearance.BorderSize = 0;
            this.btBrowser.FlatStyle = FlatStyle.Flat;
            this.btBrowser.Font = new Font("Segoe UI", 9.5F);
            this.btBrowser.Image = ((Image)(resources.GetObject("btBrowser.Image")));
            this.btBrowser.Location = new Point(7, 34);
            this.btBrowser.Name = "btBrowser";
            this.btBrowser.NombreMantenimiento = "";
            this.btBrowser.Size = new Size(23, 23);
            this.btBrowser.TabIndex = 14;
            this.btBrowser.UseVisualStyleBackColor = true;
            // 
            // btMante
            // 
            this.btMante._Codigo = null;
            this.btMante._CrearNuevoCodigo = false;
            this.btMante._Form = null;
            this.btMante._Localizacion = LocalizacionOpcion.Bottom;
            this.btMante._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btMante._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btMante._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btMante._ShowDialog = false;
            this.btMante._Tooltip = "";
            this.btMante.Enabled = false;
            this.btMante.FlatAppearance.BorderSize = 0;
            this.btMante.FlatStyle = FlatStyle.Flat;
            this.btMante.Font = new Font("Segoe UI", 9.5F);
            this.btMante.Image = ((Image)(resources.GetObject("btMante.Image")));
            this.btMante.Location = new Point(35, 34);
            this.btMante.Name = "btMante";
            this.btMante.Size = new Size(23, 23);
            this.btMante.TabIndex = 15;
            this.btMante.UseVisualStyleBackColor = true;
            // 
            // frmGeneradorMandatos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1008, 729);
            this.Controls.Add(this.ewPanelTituloMandatosGenerar);
            this.Controls.Add(this.btBrowser);
            this.Controls.Add(this.btMante);
            this.Controls.Add(this.ewPanelGrid);
            this.Controls.Add(this.ewPanelTituloAcciones);
            this.Controls.Add(this.ewpanelAcciones);
            this.Controls.Add(this.btGenerarComunicado);
            this.MaximizeBox = true;
            this.MinimumSize = new Size(1024, 768);
            this.Name = "frmGeneradorMandatos";
            this.Text = "Generador de mandatos";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btGenerarComunicado, 0);
            this.Controls.SetChildIndex(this.ewpanelAcciones, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloAcciones, 0);
            this.Controls.SetChildIndex(this.ewPanelGrid, 0);
            this.Controls.SetChildIndex(this.btMante, 0);
            this.Controls.SetChildIndex(this.btBrowser, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloMandatosGenerar, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloMandatosGenerar.ResumeLayout(false);
            this.ewpanelAcciones.ResumeLayout(false);
            this.ewpanelAcciones.PerformLayout();
            this.ewPanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridMandatos)).EndInit();
            this.ewPanelTituloAcciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
