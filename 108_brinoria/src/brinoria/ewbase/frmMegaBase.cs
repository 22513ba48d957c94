/*
 * The code supplies three pieces for the application's forms. A button switches the operator on a
 * profile-management form and lets subscribers veto or follow the change. A maintenance record
 * holds the configuration of one terminal in the common database, creating the row on first use
 * and letting the current terminal (the "wc_terminal" global) enter only its own record. A
 * controller runs a periodic timer and elects one terminal as master by storing JSON in the
 * "Master" database variable. On each tick, the controller calls its subscribers only when this
 * terminal holds or takes over that role.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using brinoria.interficies;
using brinoria.ewbase.Attributes;
using brinoria.db;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.ewbase {
    public class btSelOper : ewbutton, brinoria.interficies.IObjetoDocumento {

        /// <summary>
        /// The click handler reads this object through dynamic binding, so when the operator
        /// changes it must expose _Cabecera._lcOperarioOld or a runtime binder exception is thrown.
        /// </summary>
        private object _oDocumento = null;
        public object _Documento { get { return this._oDocumento; } set { this._oDocumento = value; } }


        /// <summary>
        /// A handler can set tlOk to false to stop the click, and in that case _Click_After is not
        /// raised either.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;


        public btSelOper() {
            this.Text = "Cambiar operario";
            this.Click += new System.EventHandler(this.btSelOper_Click);
        }


        /// <summary>
        /// The handler raises the before-event and finds the hosting profile form. It opens the
        /// operator dialog modally with the current operator. When a different operator is
        /// returned, it becomes the form's default and is written into the document header.
        /// </summary>
        public void btSelOper_Click(object sender, EventArgs e) {

            bool llOk = true;
            if (this._Click_Before != null) {
                this._Click_Before(ref llOk);
            }

            if (llOk) {
                string lcOperAct = "";
                string lcOpCambiar = "";
                // The explicit cast throws if the button sits on another type of form. A button
                // with no form gives null and skips the dialog, but the after-event still fires.
                perfiles.Forms.frmGestionPerfil loForm = (perfiles.Forms.frmGestionPerfil)this.FindForm();

                if (loForm != null) {
                    lcOperAct = loForm._Operacio_Entrar;

                    formul.Forms.frmSelOper oForm = new formul.Forms.frmSelOper(lcOperAct);
                    oForm._ShowDialog();
                    if (oForm != null) {
                        lcOpCambiar = oForm._Operario;
                        // Picking the operator already active changes nothing, so neither the form
                        // nor the document is touched.
                        if (lcOperAct != lcOpCambiar) {
                            loForm._Cambiar_Operario_Defecto(lcOpCambiar);
                            dynamic oDocumento = this._Documento;
                            oDocumento._Cabecera._lcOperarioOld = lcOpCambiar;
                        }
                    }
                    oForm = null;
                }

                // This is reached only when the before-handlers kept llOk true, so subscribers
                // always receive true here.
                if (this._Click_After != null) {
                    this._Click_After(llOk);
                }
            }

        }


    }

    /// <summary>
    /// Each property maps to a column of the "terminal" table through its FieldName attribute,
    /// which GetFieldName looks up before reading or writing through _Campo.
    /// </summary>
    public class ConfTerminal : ewMante {

        public bool _EnUso = false;


        /// <summary>
        /// The base code is always stored first. A non-blank code that differs from the current
        /// terminal is refused only while entering a new record. For example, with terminal "T01"
        /// and state EntrandoNuevo, setting "T02" shows an error and cancels. Setting " T01 "
        /// matches after trimming, and a blank value writes the CODIGO column instead.
        /// </summary>
        public override string _Codigo {
            get { return base._Codigo; }
            set {
                base._Codigo = value;

                if (!String.IsNullOrWhiteSpace(value)
                    && value.Trim() != EW_GLOBAL._GetVariable("wc_terminal").ToString().Trim()) {

                    if (base._Estado == _EstadosMantenimiento.EntrandoNuevo) {

                        string lcErrorMessage = "Solo puede modificar su propio terminal.";
                        // The message is shown and the cancel is done on the form while it is
                        // visible. Otherwise the message is kept in _Error_Message for the caller
                        // and the record cancels itself.
                        if (_FormMante != null && _FormMante.Visible) {
                            _FormMante._MessageBox(lcErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            _FormMante.Cancelar();
                        }
                        else {
                            _Error_Message = lcErrorMessage;
                            Cancelar();
                        }

                    }

                }
                else {
                    this._Campo("CODIGO", value);
                }
            }

        }

        [FieldName("Impresora")]
        [DisplayName("IMPRESORA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Impresora {
            // A blank printer (null, empty or whitespace) is normalised to an empty string
            // together with the port, so reading _Impresora can also clear _Puerto.
            get {
                if (String.IsNullOrWhiteSpace(Convert.ToString(_Campo(GetFieldName("_Impresora")))))
                {
                    _Campo(GetFieldName("_Impresora"), "");
                    _Campo(GetFieldName("_Puerto"), "");
                }
                return Convert.ToString(_Campo(GetFieldName("_Impresora")));
            }
            set { _Campo(GetFieldName("_Impresora"), value); }
        }

        [FieldName("Puerto")]
        [DisplayName("PUERTO")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Puerto {
            get { return Convert.ToString(_Campo(GetFieldName("_Puerto"))); }
            set { _Campo(GetFieldName("_Puerto"), value); }
        }

        [FieldName("Herconftpv")]
        [DisplayName("HERCONFTPV")]
        public bool _Herconftpv {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_Herconftpv"))); }
            set { _Campo(GetFieldName("_Herconftpv"), value); }
        }

        [FieldName("Imptick")]
        [DisplayName("IMPTICK")]
        public string _Imptick {
            get { return Convert.ToString(_Campo(GetFieldName("_Imptick"))); }
            set { _Campo(GetFieldName("_Imptick"), value); }
        }

        [FieldName("Impnorm")]
        [DisplayName("IMPNORM")]
        public string _Impnorm {
            get { return Convert.ToString(_Campo(GetFieldName("_Impnorm"))); }
            set { _Campo(GetFieldName("_Impnorm"), value); }
        }

        [FieldName("Imp_Coci")]
        [DisplayName("IMP_COCI")]
        public string _Imp_Coci {
            get { return Convert.ToString(_Campo(GetFieldName("_Imp_Coci"))); }
            set { _Campo(GetFieldName("_Imp_Coci"), value); }
        }

        [FieldName("Pcaja")]
        [DisplayName("PCAJA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _PCaja {
            get { return Convert.ToString(_Campo(GetFieldName("_PCaja"))); }
            set { _Campo(GetFieldName("_PCaja"), value); }
        }

        [FieldName("NomPCaja")]
        [DisplayName("NOMPCAJA")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _NomPCaja {
            get { return Convert.ToString(_Campo(GetFieldName("_NomPCaja"))); }
            set { _Campo(GetFieldName("_NomPCaja"), value); }
        }

        [FieldName("Pdisplay")]
        [DisplayName("PDISPLAY")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _PDisplay {
            get { return Convert.ToString(_Campo(GetFieldName("_PDisplay"))); }
            set { _Campo(GetFieldName("_PDisplay"), value); }
        }

        [FieldName("NomPDisp")]
        [DisplayName("NOMPDISP")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _NomPDisp {
            get { return Convert.ToString(_Campo(GetFieldName("_NomPDisp"))); }
            set { _Campo(GetFieldName("_NomPDisp"), value); }
        }

        [FieldName("Idncash")]
        [DisplayName("IDNCASH")]
        public decimal _Idncash {
            get { return Convert.ToDecimal(_Campo(GetFieldName("_Idncash"))); }
            set { _Campo(GetFieldName("_Idncash"), value); }
        }

        [FieldName("F_Epad")]
        [DisplayName("F_EPAD")]
        public bool _F_Epad {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_F_Epad"))); }
            set { _Campo(GetFieldName("_F_Epad"), value); }
        }

        [FieldName("Impr_Firma")]
        [DisplayName("IMPR_FIRMA")]
        public bool _Impr_Firma {
            get { return Convert.ToBoolean(_Campo(GetFieldName("_Impr_Firma"))); }
            set { _Campo(GetFieldName("_Impr_Firma"), value); }
        }

        [FieldName("Bascula")]
        [DisplayName("BASCULA")]
        public string _Bascula {
            get { return Convert.ToString(_Campo(GetFieldName("_Bascula"))); }
            set { _Campo(GetFieldName("_Bascula"), value); }
        }

        [FieldName("Cashxml")]
        [DisplayName("CASHXML")]
        public string _Cashxml {
            get { return Convert.ToString(_Campo(GetFieldName("_Cashxml"))); }
            set { _Campo(GetFieldName("_Cashxml"), value); }
        }

        /// <summary>
        /// The cash list is loaded on first read and kept for the object's lifetime, so later
        /// changes to the CASH table are not seen by this instance.
        /// </summary>
        private DataTable Cash;
        public DataTable _Cash {
            get {
                if (Cash == null) {
                    Cash = GetCashData();
                }
                return Cash;
            }
        }

        /// <summary>
        /// Opens the record of the terminal this program runs on.
        /// </summary>
        public ConfTerminal() : this(EW_GLOBAL._GetVariable("wc_terminal").ToString()){ }

        /// <summary>
        /// Inicializar must run first so the key, database and table are known before the code is
        /// set and loaded. Setting _Codigo here already goes through the overridden setter. A
        /// missing row is created with code and name equal to tcCodigo and Herconftpv on, then
        /// saved.
        /// </summary>
        public ConfTerminal(string tcCodigo) {
            Inicializar();
            _Codigo = tcCodigo;
            _Load();
            if (!_Existe_Registro()) {
                _New(tcCodigo);
                this._lisCampos["CODIGO"]._NewVal = tcCodigo;
                this._lisCampos["NOMBRE"]._NewVal = tcCodigo;
                this._Herconftpv = true;
                _Save();
                // For example, with terminal "T01", building "T02" without a row saves the T02
                // row, then clears the code and waits for a new one. Building "T01" leaves the new
                // row in entry mode.
                if (_Codigo.Trim() == EW_GLOBAL._GetVariable("wc_terminal").ToString().Trim()) {
                    _Estado = _EstadosMantenimiento.EntrandoNuevo;
                }else {
                    _Codigo = "";
                    _Estado = _EstadosMantenimiento.EsperandoCodigo;
                }
            } else {
                _Estado = _EstadosMantenimiento.MostrandoRegistro;
            }

            
        }

        private void Inicializar() {
           
            _Clave = "Codigo";
            _DataBase = "COMUNES";
            _Tabla = "terminal";
            _TituloMantenimiento = "Mantenimiento de terminales";
            _Pantalla = "terminal";
            _FormManteBaseType = typeof(brinoria.ewbase.Forms.frmConfTerminal);
            _Codigo = String.Empty;
        }


        private System.Data.DataTable GetCashData() {
            DataTable loTable = new DataTable();
            string lcSql = "SELECT codigo,nombre FROM " + DB.SQLDatabase("COMUNES", "CASH") + " ORDER BY codigo";
            DB.SQLExec(lcSql, ref loTable);

            // Insertamos un registro en blanco para permitir dejar campo de elección de cash en blanco (ninguno).
            DataRow loDataRow = loTable.NewRow();
            loDataRow["codigo"] = "0";
            loDataRow["nombre"] = "(Ninguno)";
            // Inserting at index 0 keeps the "(Ninguno)" row first whatever the ORDER BY returns.
            loTable.Rows.InsertAt(loDataRow, 0);

            return loTable;
        }

        /// <summary>
        /// Edits are undone first. While a new record is being entered, its number is returned with
        /// _Resta_Numero and the row is deleted. The code and state are reset only if that delete
        /// succeeds.
        /// </summary>
        private void Cancelar() {
            _Cancel();
            if (_Estado == _EstadosMantenimiento.EntrandoNuevo) {
                _Resta_Numero();
                if (_Delete()) {
                    _Codigo = "";
                    _Estado = _EstadosMantenimiento.EsperandoCodigo;
                }
            }
        }

    }

    /// <summary>
    /// A background worker creates the timer. Each tick re-runs the master election through _Master
    /// and invokes _ConnectedEvent when this terminal is master and the frequency is not zero.
    /// </summary>
    public class ConnectedController : IDisposable {

        public delegate void _ConnectedEvent_Handler(ref bool tlOk);
        public event _ConnectedEvent_Handler _ConnectedEvent;

        /// <summary>
        /// Minutes between ticks. It is also the staleness window: another terminal's master entry
        /// can be taken over once it is older than twice this value, 10 minutes by default.
        /// </summary>
        private int _nIntervalo = 5;
        public int _Intervalo { get { return _nIntervalo; } set { _nIntervalo = value; } }

        /// <summary>
        /// Reading this property is not a pure check. It clears _MensajeError, may restart the
        /// timer and, when it yields true, rewrites the "Master" variable.
        /// </summary>
        public bool _Master { get { return ValidacionMaster(); } }

        DateTime? _dUltEjecucion = null;
        public DateTime? _UltEjecucion { get { return _dUltEjecucion; } }

        string _cMensajeError = String.Empty;
        public string _MensajeError { get { return _cMensajeError; } }

        ConnectedControllerMaster _oMaster = new ConnectedControllerMaster();
        
        /// <summary>
        /// The terminal code is read once when the controller is built.
        /// </summary>
        string _cTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")).Trim();

        System.Timers.Timer _aTimer;
        System.ComponentModel.BackgroundWorker _oBackgroundWorker;
        

        /// <summary>
        /// The worker only builds the timer. System.Timers.Timer raises Elapsed on pool threads, so
        /// subscribers run off the UI thread, with the first tick after _Intervalo minutes.
        /// </summary>
        public ConnectedController() {
            if (_oBackgroundWorker != null && _oBackgroundWorker.IsBusy) {
                return;
            }

            _oBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            _oBackgroundWorker.WorkerSupportsCancellation = false;
            _oBackgroundWorker.WorkerReportsProgress = false;
            _oBackgroundWorker.DoWork += _oBackgroundWorker_DoWork;

            _oBackgroundWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Reading _Master first rewrites the variable when this terminal qualifies, and the
        /// variable is then deleted in its own transaction. Errors are rolled back and kept in
        /// _MensajeError.
        /// </summary>
        public void _Delete() {
            if (_Master) {
                try {
                    DB.SQLBegin();
                    EW_GLOBAL._DeleteDbVariable("Master", "");
                    DB.SQLCommit();
                }
                catch (Exception ex) {
                    DB.SQLRollback();
                    _cMensajeError = ex.Message;
                }
            }
        }


        private bool ValidacionMaster() {
            bool llOk;
            _cMensajeError = String.Empty;

            string lcMensaje = String.Empty;
            // The result is true when the variable is missing or blank, so a free slot is claimed
            // at once.
            llOk = !EW_GLOBAL._GetDbVariableString("Master", ref lcMensaje, "") || String.IsNullOrWhiteSpace(lcMensaje);

            if (!llOk) {

                try {
                    // If the JSON fails to parse, _oMaster keeps its previous value and the error
                    // is recorded.
                    _oMaster = Newtonsoft.Json.JsonConvert.DeserializeObject<ConnectedControllerMaster>(lcMensaje);
                }
                catch (Exception ex) {
                    _cMensajeError = ex.Message;
                }

                if (_oMaster != null) {
                    ConfigurarTimer();

                    llOk = _oMaster._Terminal == _cTerminal;
                    if (!llOk) {
                        // For example, with a 5-minute interval, another terminal's entry 11
                        // minutes old gives 11 > 10 and is taken over. At exactly 10 minutes it is
                        // not.
                        llOk = (DateTime.Now - _oMaster._Fecha).TotalMinutes > (_Intervalo * 2);
                    }

                }


            }

            // Because of short-circuit evaluation, the master record is rewritten only when this
            // terminal qualifies.
            return llOk && ActualizarMaster();

        }

        /// <summary>
        /// _Get is called on the record before it is serialised to JSON and saved inside a
        /// transaction. The method returns true even when the save is rolled back, leaving the
        /// error only in _MensajeError.
        /// </summary>
        private bool ActualizarMaster() {

            _oMaster._Get();

            try {
                DB.SQLBegin();
                EW_GLOBAL._SaveDbVariable("Master", Newtonsoft.Json.JsonConvert.SerializeObject(_oMaster), "C", "");
                DB.SQLCommit();
            }
            catch (Exception ex) {
                DB.SQLRollback();
                _cMensajeError = ex.Message;
            }

            return true;
        }


        private bool ActivarInvoke() {
            // _Master runs first, so every tick also refreshes the election. A null _oMaster
            // compares as not equal to 0 and does not block the call.
            return _Master && _oMaster?._Frecuencia != 0;
        }


        private void ConfigurarTimer() {
            if (_oMaster == null) {
                return;
            }

            // Only the master's own terminal applies its _Frecuencia. For example, 2 gives 120000
            // ms. Stop followed by Start also restarts the countdown.
            if (_oMaster._Terminal == _cTerminal && _oMaster._Frecuencia != 0 && _oMaster._Frecuencia != _Intervalo) {
                int Tiempo = _oMaster._Frecuencia * 60 * 1000;
                _aTimer.Stop();
                _aTimer.Interval = Tiempo;
                _aTimer.Start();
            }
        }


        private void _oBackgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            SetTimer();
        }

        private void SetTimer() {
            // Minutes to milliseconds: the default 5 gives 300000.
            int lTiempo = _Intervalo * 60 * 1000;

            _aTimer = new System.Timers.Timer(lTiempo);
            _aTimer.Elapsed += _aTimer_Elapsed;
            _aTimer.Enabled = true;
        }


        private void _aTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {

            if (ActivarInvoke()) {

                try {
                    bool llOk = false;
                    _ConnectedEvent?.Invoke(ref llOk);
                }
                catch (Exception ex) {
                    _cMensajeError = "Se ha producido un error en la invocación de los eventos suscritos a ConnectedController: " + ex.Message;
                    DB.Escribir_En_Log_Error(DB.Modo_Registro.AppErrorLog, ex, _cMensajeError);
                }

            }
        }


        private void CloseTimer() {
            if (_aTimer != null) {
                _aTimer.Enabled = false;
            }
        }


        /// <summary>
        /// The timer is disabled before the reference is dropped, so no further ticks call
        /// subscribers.
        /// </summary>
        public void Dispose() {
            _oMaster = null;
            CloseTimer();
            _aTimer = null;
        }
    }

}
