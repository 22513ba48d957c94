/*
 * Builds a WinForms tab page that edits the point-of-sale options of the company held in _ewMante,
 * reached through _oEmpresa. The argument constructor wires control events, stores the company and
 * form, and then ConstructorVarios sets limits, the per-series counter grid, the reader-type combo
 * and which controls are visible. Most click handlers write straight into _oEmpresa._ConfigTPV,
 * while ChangeOpcFlag marks rows of _oEmpresa._OpcionesGenerales as changed. The page listens for
 * option-page changes to rename its tax labels. It also forwards changes of the SageReports
 * checkbox to observers registered through Subscribe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using brinoria.ewbase;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.functions;
using brinoria.@global;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using brinoria.formul.UserControls;

using brinoria.tpv;
using brinoria.empresa.Forms;
using brinoria.interficies;

namespace brinoria.empresa.UserControls {
    public partial class EmpresaPaginaAddonsTpv : PaginaManteBase, ITabMante, IObserver<CambiosPgOpciones>, IObservable<CambiosPgAddonTpv> {
        /// <summary>
        /// Observers of this page: Subscribe adds an observer at most once, UnSubscribe removes it,
        /// and the SageReports checkbox handler calls OnNext on each one in list order.
        /// </summary>
        protected List<IObserver<CambiosPgAddonTpv>> _lisObservadoresCambiosPgAddonTpv = new List<IObserver<CambiosPgAddonTpv>>();

        /// <summary>
        /// Casts the shared _ewMante on each access, so it is only usable after the argument
        /// constructor has stored an Empresa there; any other ewMante type makes the cast throw.
        /// </summary>
        public Empresa _oEmpresa => (Empresa)_ewMante;
        public string _Empresa => _ewMante._Codigo;

        #region Necesario propiedades para interficie ITabMante
        protected bool _lReadOnly = false;

        /// <summary>
        /// Created on first use by the payment-method check and then reused for every later
        /// candidate code.
        /// </summary>
        private FormasCobro _oFormasCob;

        private IContainer components;
        private ewpanel ewpanelAddonsTpv;
        private ewtabcontrol ewtabcontrolTpv;
        private TabPage tabContadores;
        private TabPage tabGeneral;
        private ewtablelayoutpanel ewtablelayoutGeneral;
        private ewPanelTitulo ewPanelDefTras;
        private TabPage tabOpciones;
        private TableLayoutPanel tableLayoutOpciones;
        private ewPanelTitulo ewPanelAviso;
        private ewlabel ewlabel13;
        private ewcheckbox chAvisoNoExista;
        private ewbutton btSelectFichero;
        private ewPanelTitulo ewPanelCajon;
        private ewlabel ewlabel11;
        private ewradiobutton rbEntrar;
        private ewradiobutton rbSalir;
        private ewPanelTitulo ewPanelDesVale;
        private txtDefVales txtVale;
        private ewlabel ewlabel8;
        private txtFormaCobro txtFCobro;
        private ewcheckbox chEfectivo;
        private ewlabel ewlabel10;
        private ewlabel ewlabel9;
        private ewnumericupdown spCaduca;
        private ewPanelTitulo ewPanelHorario;
        private ewlabel ewlabel6;
        private ewdatetime horaFin;
        private ewlabel ewlabel5;
        private ewdatetime horaIni;
        private TabPage tabTPVImpresion;
        private ewtablelayoutpanel ewtablelayoutpanel6;
        private ewPanelTitulo ewPanelTitulo25;
        private ewlabel ewlblCopiasComprobante;
        private ewnumericupdown spCopiasComprobante;
        private ewlabel ewlabel4;
        private ewnumericupdown spCopiasEnt;
        private ewnumericupdown spCopiasVar;
        private ewnumericupdown spCopiasVal;
        private ewlabel ewlabel3;
        private ewlabel ewlabel2;
        private ewPanelTitulo ewPanelTitulo26;
        private Panel panel11;
        private ewlabel ewlabel40;
        private ewradiobutton rbSi;
        private ewradiobutton rbPreguntar;
        private ewradiobutton rbNo;
        private ewcheckbox chImpFCobros;
        private ewlabel ewlabel1;
        private ewnumericupdown spCopiasTic;
        private ewcheckbox chAgrupArt;
        private ewcheckbox chImpTicEnt;
        private ewcheckbox chImpEnvio;
        private ewcheckbox chImpTicVal;
        private ewcheckbox chImpEntregas;
        private ewPanelTitulo ewPanelTitulo27;
        private ewcheckbox ewcheckboxSageReports;
        private ewcheckbox chLisIvaInc;
        private TabPage tabDisplay;
        private TabPage tabPayTef;
        private ewtablelayoutpanel ewtablelayoutPaytef;
        private ewPanelTitulo ewPanelConfLocal;
        private ewtextbox txtTCOD;
        private ewlabel ewlabel29;
        private ewlabel ewlabel31;
        private ewtextbox txtLectorPinPad;
        private ewlabel ewlabel30;
        private ewtextbox txtEquipoLocal;
        private ewPanelTitulo ewPanelServidor;
        private ewnumericupdown spNTemps;
        private ewlabel ewlabel32;
        private ewlabel ewlabel35;
        private ewtextbox txtEquipoServer;
        private ewnumericupdown spPortServer;
        private ewlabel ewlabel34;
        private ewPanelTitulo ewPanelLector;
        private ewcombobox cmbTipoLec;
        private ewlabel ewlabel39;
        private ewlabel ewlabel37;
        private ewtextbox txtCarDel;
        private ewnumericupdown cntLector;
        private ewlabel ewlabel38;
        private ewlabel ewlabel36;
        private ewnumericupdown spNTempsTar;
        private ewPanelTitulo ewPanelCont;
        private ewnumericupdown spnOper;
        private ewlabel ewlabel33;
        private ewPanelTitulo ewPanelConfPaytef;
        private ewcheckbox chkPaylink;
        private ewtextbox txtFicheroSonido;
        private ewtextbox txtDefinicion;
        private ewlabel ewlabel14;
        private ewpanel ewpanelGenerales;
        private Panel panel1;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        private ewcheckbox chCredito;
        private ewcheckbox chCtaContable;
        private ewcheckbox chAbrir;
        private ewcheckbox chAbrirCaja;
        private ewcheckbox chCliVarios;
        private ewcheckbox chDesgFam;
        private ewcheckbox chSolicitarOperario;
        private ewcheckbox chPreguntarEntrar;
        private ewcheckbox chNoImprimirTicketDefecto;
        private Panel panel2;
        private ewFlowLayoutPanel ewFlowLayoutPanel4;
        private ewcheckbox chTrasAuto;
        private ewcheckbox chTickCaja;
        private ewcheckbox chDescuen;
        private ewcheckbox chFactTick;
        private ewcheckbox chImpAbo;
        private ewcheckbox chCobroDefecto0Entregas;
        private ewcheckbox chNoGenerarAsientosCuentasPuente;
        private ewcheckbox chNoGenerarAsientosEntregas;
        private ewPanelTitulo ewPanelTituloOpcGenerales;
        private ewPanelTitulo ewPanelTitulo24;
        private ewlabel lblPedInt;
        private ewnumericupdown spPedInt;
        private ewlabel lblFrasTickets;
        private ewnumericupdown spFactick;
        private ewlabel ewlabel19;
        private ewgrid ewgridSeriesTPV;
        private ewnumericupdown spArqueo;
        private ewPanelTitulo ewPanelTitDis;
        private ewtextbox txtImporte;
        private ewlabel ewlabel16;
        private ewtextbox txtEntrega;
        private ewlabel ewlabel18;
        private ewtextbox txtCambio;
        private ewlabel ewlabel17;
        private ewtextbox txtTotalizacion;
        private ewlabel ewlabel22;
        private ewtextbox txtNuevoCliente;
        private ewlabel ewlabel23;
        private ewradiobutton rbEmv;
        private ewlabel ewlabel27;
        private ewradiobutton rbTipoHttpv;
        private ewpanel ewpanelSerieFact;
        private ewlabel lblSerieFact;
        private txtSerie txtSerieFact;

        /// <summary>
        /// Only builds the controls; events, the company and the option setup come from the other
        /// constructor.
        /// </summary>
        public EmpresaPaginaAddonsTpv() {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: ConstructorVarios runs after _ewMante is set because it reads _oEmpresa
        /// for the currency filter and the grid option. In design mode nothing beyond
        /// InitializeComponent runs.
        /// </summary>
        public EmpresaPaginaAddonsTpv(ewMante toEmpresa, FormBase loForm = null) : this() {
            if (!DesignMode) {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;

                ConstructorVarios();
            }
        }

        private void ConstructorVarios() {
            // Under _lTorbetro the cash count is limited to 30000; otherwise it can reach
            // int.MaxValue.
            spArqueo.Maximum = _lTorbetro ? 30000 : int.MaxValue;
            ConfigGridContadoresPorSerieTpv();
            chCtaContable.Visible = !_lTorbetro;

            chNoImprimirTicketDefecto.Visible = _lSage50; // Por ahora solo lo forzamos en Sage50. Miraremos si es interesable con SageReports... 

            //Tipo Lector
            System.Data.DataTable loTable = new System.Data.DataTable();
            // Two-row lookup for the reader type: the combo shows nombre and returns valor, so
            // picking "USB/Puerto serie" gives 2, and DropDownList stops free text that would have
            // no value.
            loTable.Columns.Add("nombre");
            loTable.Columns.Add("valor");
            loTable.Rows.Add("Teclado", 1);
            loTable.Rows.Add("USB/Puerto serie", 2);

            cmbTipoLec.DisplayMember = "nombre";
            cmbTipoLec.ValueMember = "valor";
            cmbTipoLec.DataSource = loTable;
            cmbTipoLec.DropDownStyle = ComboBoxStyle.DropDownList;

            // Limits the payment-method browser to rows in the company currency; with _Moneda
            // "EUR" the condition is moneda = 'EUR'.
            txtFCobro._Browser_Condicion = string.Format("moneda = '{0}'", _oEmpresa._Moneda); //Formas de cobro por divisa
            txtFCobro._PrimeraVez = true;
            txtFCobro.Refresh();

            if (_lTorbetro) {
                chNoGenerarAsientosCuentasPuente.Visible = false; //TORBETRO); NO HAY CUENTAS PUENTE. 
                chNoGenerarAsientosEntregas.Visible = false; //TORBETRO); NO HAY GENERACION DE ASIENTOS
            }

            // The folder button shows only the image from the resources, with no text and a
            // transparent background.
            btSelectFichero.Text = "";
            btSelectFichero.Image = brinoria.images.Properties.Resources.open_folder;
            btSelectFichero.BackColor = Color.Transparent;

            ewcheckboxSageReports.Visible = _lTorbetro;
            ewlblCopiasComprobante.Visible = true;
            spCopiasComprobante.Visible = true;

            // Uses the same TrabajarConSeriesDeFacturas test that gates the invoice-counter check
            // in ewgridSeriesTPV_CellValidated.
            ewpanelSerieFact.Visible = TrabajarConSeriesDeFacturas();

            // Start and end of the schedule are edited as times only.
            horaIni.SetCustomFormat(ewdatetimebase.TypeFormat.TIME);
            horaFin.SetCustomFormat(ewdatetimebase.TypeFormat.TIME);

            ewlabel27.Visible = false;   //Temporalmente hasta que se desarrolle esta interfaz
            rbEmv.Visible = false;       //Temporalmente hasta que se desarrolle esta interfaz
            rbTipoHttpv.Visible = false; //Temporalmente hasta que se desarrolle esta interfaz
            // The card-reader panel is hidden along with the interface-type buttons above.
            ewPanelLector.Visible = false;
        }

        /// <summary>
        /// Clears and re-adds the columns on each call, so repeated calls do not stack columns. The
        /// three columns bind by DataPropertyName to nombre (read-only, fills the width), contador
        /// and facturas (whole-number spinners from 0 to 999999999).
        /// </summary>
        private void ConfigGridContadoresPorSerieTpv() {
            ewgridSeriesTPV.Columns.Clear();

            #region Declaracion de columnas
            using (ewDataGridViewTextBoxColumn dgvcCodigo = new ewDataGridViewTextBoxColumn()) {
                dgvcCodigo.Name = "nombre";
                dgvcCodigo.HeaderText = "Serie de documento";
                dgvcCodigo.DataPropertyName = "nombre";
                dgvcCodigo.ValueType = typeof(System.String);
                dgvcCodigo.ReadOnly = true;
                dgvcCodigo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewgridSeriesTPV.Columns.Add(dgvcCodigo);
            }

            using (DataGridViewNumericUpDownColumn dgvcCod = new DataGridViewNumericUpDownColumn()) {
                dgvcCod.Name = "contador";
                dgvcCod.HeaderText = "Tickets";
                dgvcCod.DataPropertyName = "contador";
                dgvcCod.ValueType = typeof(System.Decimal);
                dgvcCod.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvcCod.DecimalPlaces = 0;
                dgvcCod.Minimum = 0;
                dgvcCod.Increment = 1;
                dgvcCod.Maximum = 999999999;
                dgvcCod.ThousandsSeparator = false;
                dgvcCod.Width = 80;
                dgvcCod.MinimumWidth = 80;
                ewgridSeriesTPV.Columns.Add(dgvcCod);
            }

            using (DataGridViewNumericUpDownColumn dgvcFactura = new DataGridViewNumericUpDownColumn()) {
                dgvcFactura.Name = "facturas";
                dgvcFactura.HeaderText = "Facturas";
                dgvcFactura.DataPropertyName = "facturas";
                dgvcFactura.ValueType = typeof(System.Decimal);
                dgvcFactura.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvcFactura.DecimalPlaces = 0;
                dgvcFactura.Minimum = 0;
                dgvcFactura.Increment = 1;
                dgvcFactura.Maximum = 999999999;
                dgvcFactura.ThousandsSeparator = false;
                dgvcFactura.Width = 80;
                dgvcFactura.MinimumWidth = 80;
                ewgridSeriesTPV.Columns.Add(dgvcFactura);
            }
            #endregion


            // Grid visibility comes from the company option read with code 9003.
            // AutoGenerateColumns is off so a bound source adds no extra columns, and hand-added
            // rows are blocked so the grid only lists existing series.
            bool llVisibleSeriesTPV = _oEmpresa._GetOpcEmpMemory(9003);
            ewgridSeriesTPV.Visible = llVisibleSeriesTPV;
            ewgridSeriesTPV.AutoGenerateColumns = false;
            ewgridSeriesTPV.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Attaches each handler once per page; handlers read the company only when they fire, so
        /// running this before _ewMante is set is fine.
        /// </summary>
        protected override void eventosControles() {
            chNoImprimirTicketDefecto.Click += new EventHandler(ChNoImprimirTicketDefecto_Click);
            btSelectFichero.Click += new EventHandler(BtSelectFichero_Click);
            chAvisoNoExista.Click += new EventHandler(ChAvisoNoExista_Click);
            txtFCobro._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtFCobro__Codigo_Cambiado_Before_Extended);
            ewgridSeriesTPV.CellEnter += new DataGridViewCellEventHandler(ewgridSeriesTPV_CellEnter);
            ewgridSeriesTPV.CellValidated += new DataGridViewCellEventHandler(ewgridSeriesTPV_CellValidated);

            chkPaylink.Click += new EventHandler(ChkPaylink_Click);
            rbTipoHttpv.Click += new EventHandler(RbTipoHttpv_Click);
            rbEmv.Click += new EventHandler(RbEmv_Click);

            rbSi.Click += new EventHandler(RbSi_Click);
            rbNo.Click += new EventHandler(RbNo_Click);
            rbPreguntar.Click += new EventHandler(RbPreguntar_Click);
            rbEntrar.Click +=new EventHandler(RbEntrar_Click);
            rbSalir.Click +=new EventHandler(RbSalir_Click);

            // The SageReports handler is attached only under _lTorbetro, matching the checkbox being
            // visible only there.
            if (_lTorbetro) {
                ewcheckboxSageReports.CheckedChanged += new EventHandler(EwcheckboxSageReports_CheckedChanged);
            }
        }

        #region Eventos GridTpv

        /// <summary>
        /// Keeps the value held on entry in the cell's Tag so CellValidated can restore it when a
        /// new value is refused; with no current cell nothing is stored.
        /// </summary>
        private void ewgridSeriesTPV_CellEnter(object sender, DataGridViewCellEventArgs e) {
            DataGridViewCell loCell = ((ewgrid)sender).CurrentCell;
            if (loCell is null)
                return;
            loCell.Tag = loCell.Value;
        }

        /// <summary>
        /// Checks only while invoice series are in use and a cell is current. In the facturas
        /// column the value may not exceed 9999999, a lower ceiling than the spinner's 999999999.
        /// For example, 12000000 shows the warning and restores the Tag saved on CellEnter.
        /// Convert.ToInt32 turns a null value into 0, so an emptied cell passes.
        /// </summary>
        private void ewgridSeriesTPV_CellValidated(object sender, DataGridViewCellEventArgs e) {
            if (!TrabajarConSeriesDeFacturas())
                return;

            if (ewgridSeriesTPV.CurrentCell == null)
            {
                return;
            }
            DataGridViewRow row = ewgridSeriesTPV.Rows[e.RowIndex];

            if(ewgridSeriesTPV.CurrentCell.ColumnIndex == ewgridSeriesTPV.Columns["facturas"].Index)
            {
                if (Convert.ToInt32(ewgridSeriesTPV.CurrentCell.Value) > 9999999)
                {
                    FUNCTIONS._MessageBox("El contador de facturas no puede ser superior a 9999999.", "Contador de facturas", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    ewgridSeriesTPV.CurrentCell.Value = ewgridSeriesTPV.CurrentCell.Tag;
                    return;
                }
            }

        }
        #endregion

        #region Observadores
        /// <summary>
        /// Reacts only to "Igic" change messages and treats _Valores as the new tax name for the
        /// labels; other change types are ignored.
        /// </summary>
        public void OnNext(CambiosPgOpciones toCambiosPgOpciones) {
            if (toCambiosPgOpciones._TipoCambio == "Igic") {
                ActualizarLabelsIva((string)toCambiosPgOpciones._Valores);
            }
        }
        public void OnCompleted() {
        }

        public void OnError(Exception error) {
        }

        #endregion

        #region Observables
        // METODO DE SUSCRICCION DE OTROS FORMULARIOS EXTERNOS 
        public IDisposable Subscribe(IObserver<CambiosPgAddonTpv> toObservador) {
            // Interface IObservable
            if (!_lisObservadoresCambiosPgAddonTpv.Contains(toObservador)) {
                // Adding only unlisted observers keeps a repeated Subscribe from causing duplicate
                // notifications.
                _lisObservadoresCambiosPgAddonTpv.Add(toObservador);
            } else if (_lisObservadoresCambiosPgAddonTpv.Contains(toObservador)) {
                _lisObservadoresCambiosPgAddonTpv[_lisObservadoresCambiosPgAddonTpv.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresCambiosPgAddonTpv as IDisposable;
        }
        // METODO DE SUSCRICCION A EVENTOS
        public void UnSubscribe(IObserver<CambiosPgAddonTpv> toObservador) {
            if (_lisObservadoresCambiosPgAddonTpv.Contains(toObservador)) { _lisObservadoresCambiosPgAddonTpv.Remove(toObservador); }
        }
        #endregion

        #region Metodos Extended
        /// <summary>
        /// Swaps the tax word in ewlabel40 and chLisIvaInc. With tcTextoIva "IGIC", "IVA incluido"
        /// becomes "IGIC incluido". The Contains test ignores case, but Replace only matches the
        /// upper-case word followed by a space, so a lower-case word or one without a trailing
        /// space stays.
        /// </summary>
        private void ActualizarLabelsIva(string tcTextoIva) {
            if (ewlabel40.Text.ToUpper().Contains("IVA")) {
                ewlabel40.Text = ewlabel40.Text.Replace("IVA ", string.Format("{0} ", tcTextoIva));
            } else if (ewlabel40.Text.ToUpper().Contains("IGIC")) {
                ewlabel40.Text = ewlabel40.Text.Replace("IGIC ", string.Format("{0} ", tcTextoIva));
            }

            if (chLisIvaInc.Text.ToUpper().Contains("IVA")) {
                chLisIvaInc.Text = chLisIvaInc.Text.Replace("IVA ", string.Format("{0} ", tcTextoIva));
            } else if (chLisIvaInc.Text.ToUpper().Contains("IGIC")) {
                chLisIvaInc.Text = chLisIvaInc.Text.Replace("IGIC ", string.Format("{0} ", tcTextoIva));
            }
        }

        /// <summary>
        /// Finds the option row whose VARIABLE equals the upper-cased flag and returns quietly if
        /// there is none. Only when ESTADO differs from tlCheck does it toggle MODIFICADO (1
        /// becomes 0, 0 becomes 1) and store the new ESTADO. Flipping the box twice therefore
        /// returns MODIFICADO to its starting value. Only the first matching row is touched.
        /// </summary>
        private void ChangeOpcFlag(string tcOpcFlag, bool tlCheck) {
            DataRow[] larrOpcionesCheck = _oEmpresa._OpcionesGenerales.Select(string.Format("VARIABLE = '{0}'", tcOpcFlag.ToUpper()));

            if (!larrOpcionesCheck.Any())
                return;

            bool llValorActual = Convert.ToBoolean(larrOpcionesCheck[0]["ESTADO"]);
            if (llValorActual != tlCheck) {
                larrOpcionesCheck[0]["MODIFICADO"] = Convert.ToBoolean(larrOpcionesCheck[0]["MODIFICADO"]) ? 0 : 1; //Para que se actualize en los settings
                larrOpcionesCheck[0]["ESTADO"] = tlCheck; //Para que se muestra en el browse de opciones generales
            }
        }
        #endregion Metodos Extended

        #region Eventos Controles


        /// <summary>
        /// The three tax-on-ticket buttons are kept exclusive by hand and store a code in
        /// _IVAEnTickets: 1 for rbSi, 2 for rbNo, 3 for rbPreguntar.
        /// </summary>
        private void RbSi_Click(object sender, EventArgs e) {
            rbPreguntar.Checked = rbNo.Checked = !rbSi.Checked;
            _oEmpresa._ConfigTPV._IVAEnTickets = 1;
        }

        private void RbNo_Click(object sender, EventArgs e) {
            rbPreguntar.Checked = rbSi.Checked = !rbNo.Checked;
            _oEmpresa._ConfigTPV._IVAEnTickets = 2;
        }

        private void RbPreguntar_Click(object sender, EventArgs e) {
            rbSi.Checked = rbNo.Checked = !rbPreguntar.Checked;
            _oEmpresa._ConfigTPV._IVAEnTickets = 3;
        }

        /// <summary>
        /// The drawer buttons uncheck each other and store 1 for rbEntrar or 2 for rbSalir in
        /// _AbriCajon.
        /// </summary>
        private void RbEntrar_Click(object sender, EventArgs e)
        {
            rbSalir.Checked = !rbEntrar.Checked;
            _oEmpresa._ConfigTPV._AbriCajon = 1;
        }

        private void RbSalir_Click(object sender, EventArgs e)
        {
            rbEntrar.Checked = !rbSalir.Checked;
            _oEmpresa._ConfigTPV._AbriCajon = 2;
        }

        /// <summary>
        /// The stored flag is the inverse of the box, so checking it sets _ImprimirSageReports to
        /// false. Observers, by contrast, receive the checked state itself under the "SageReports"
        /// change type.
        /// </summary>
        private void EwcheckboxSageReports_CheckedChanged(object sender, EventArgs e) {
            if (sender != null) {
                bool llChecked = ewcheckboxSageReports.Checked;
                _oEmpresa._ImprimirSageReports = !llChecked;

                // Notificar a las pantallas externas del cambio de flag 
                _lisObservadoresCambiosPgAddonTpv.ForEach(loEle => { loEle.OnNext(new CambiosPgAddonTpv(this, "SageReports", ewcheckboxSageReports.Checked)); });
            }
        }

        /// <summary>
        /// Evento que detecta el cambio de codigo en subformulario de forma de pago
        ///     y comprueba que no coincide la divisa de la forma de cobro con la divisa de la empresa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tcValorCandidato">Codigo de la forma de cobro</param>
        /// <param name="tlOk"></param>
        private void TxtFCobro__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk) {
            // The candidate is refused (tlOk false) only when it exists and its currency differs
            // from that of EW_GLOBAL._Empresa; unknown codes are left for the control to handle.
            if (_oFormasCob is null)
                _oFormasCob = new FormasCobro();

            _oFormasCob._Codigo = tcValorCandidato;
            if (_oFormasCob._Existe_Registro() && _oFormasCob._Moneda != EW_GLOBAL._Empresa._Moneda) {
                FUNCTIONS._MessageBox("Esta forma de cobro no se puede utilizar porque su divisa es distinta a la divisa base de la empresa", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                tlOk = false;
            }
        }


        /// <summary>
        /// Mirrors the box into the WL_NOTDEF row of the general options, which marks it modified
        /// only on a real change.
        /// </summary>
        private void ChNoImprimirTicketDefecto_Click(object sender, EventArgs e) {
            ChangeOpcFlag("WL_NOTDEF", chNoImprimirTicketDefecto.Checked);
        }

        /// <summary>
        /// After an .mp3, .wav or any other file is chosen, WriteValue pushes the path into the
        /// bound source at once when a binding exists, instead of waiting for the box to validate.
        /// </summary>
        private void BtSelectFichero_Click(object sender, EventArgs e) {
            var fDialog = new OpenFileDialog() {
                Filter = "Sound Files (.mp3, *.wav)|*.mp3; *.wav| All Files (*.*)|*.*"
            };
            if (fDialog.ShowDialog() == DialogResult.OK) {
                txtFicheroSonido.Text = fDialog.FileName;
                if (txtFicheroSonido.DataBindings.Count > 0) {
                    txtFicheroSonido.DataBindings[0].WriteValue();
                }
            }
        }

        /// <summary>
        /// The file button and path box are usable only while the warning is checked. The old
        /// binding is always cleared first so the later Add never binds Text twice. Unchecking
        /// blanks the box while it is unbound, so that blank does not reach _FicheroAviso; checking
        /// rebinds the box to _ConfigTPV._FicheroAviso and shows its value.
        /// </summary>
        private void ChAvisoNoExista_Click(object sender, EventArgs e) {
            btSelectFichero.Enabled = chAvisoNoExista.Checked;
            txtFicheroSonido.ReadOnly = !chAvisoNoExista.Checked;

            txtFicheroSonido.DataBindings.Clear();
            if (!chAvisoNoExista.Checked) {
                txtFicheroSonido.Text = "";
                return;
            }

            txtFicheroSonido.DataBindings.Add("Text", _oEmpresa._ConfigTPV, "_FicheroAviso", true);
        }

        /// <summary>
        /// Switching payment integration on stores interface 2 and switching it off stores 0. The
        /// radio buttons are then reset before the controls are unlocked and rebound.
        /// </summary>
        private void ChkPaylink_Click(object sender, EventArgs e) {

            _oEmpresa._ConfigTPV._TrabajarPayTef = chkPaylink.Checked;
            if (!chkPaylink.Checked)
                _oEmpresa._ConfigTPV._PayTefInterface = 0;
            else
                _oEmpresa._ConfigTPV._PayTefInterface = 2;


            rbTipoHttpv.Checked = true;
            rbEmv.Checked = false;

            BloquearControlesPayTef(false);
            BindingPayTef();
        }

        private void RbTipoHttpv_Click(object sender, EventArgs e) {
            InterfaceTipo_Click(true);
        }

        private void RbEmv_Click(object sender, EventArgs e) {
            InterfaceTipo_Click(false);
        }

        /// <summary>
        /// Stores 1 when rbTipoHttpv is checked and 2 otherwise, then unlocks the payment controls.
        /// </summary>
        private void InterfaceTipo_Click(bool tlValor) {
            if (rbTipoHttpv.Checked)
                _oEmpresa._ConfigTPV._PayTefInterface = 1;
            else
                _oEmpresa._ConfigTPV._PayTefInterface = 2;

            BloquearControlesPayTef(false);
        }

        #endregion Eventos Controles
        #endregion Metodos Extended
    }
}
