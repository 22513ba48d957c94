/*
 * Builds the company data sent to the Modelos451 component, turns query tables into fiscal record
 * lists, picks the settlement period, and drives that component to generate, load or delete models
 * and to upload or delete certificates. Each component call first runs InstanciarCompliance, which
 * creates the component once and detaches then reattaches its three event handlers so repeated
 * calls do not stack subscriptions. It then copies dates and options onto the component, attaches
 * Information() and makes the call. A one-minute Windows Forms timer guards a run: its tick sets
 * the TimeOut state, while ShowModelo and TooManyRequests stop it and detach the communication
 * handler. After a generation, ShowModelo records a history entry holding the encrypted model id
 * and saves it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.S50.Modelos451;
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using System.Windows.Forms;
using System.Linq;
using brinoria.@global;
using System.Web.Script.Serialization;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscal : Interficies.IModeloFiscal, IDisposable
    {
        #region "Methods"

        #region "Authorized methods"

        /// <summary>
        /// Fills _Business from _oEmpresa. The IBAN is the company IBAN concatenated with the
        /// account field, the VAT type is fixed at 1, and every flag is false except _Redeme.
        /// Additional data and territory are filled before the name split. A CIF that
        /// _PersonaFisica accepts gets name and surname; any other CIF gets _CompanyName taken from
        /// _ApellidosTC. Only a failed _BusinessAddresses returns false and sets _Mensaje_Error.
        /// The results of the activity, prorrata and representative steps are not checked.
        /// </summary>
        protected bool _BusinessData()
        {
            _Business = new Business()
            {
                _Iban = _oEmpresa._Iban + _oEmpresa._CuentaIbanTC,
                _Currency = _BusinessCurreny(),
                _VatNumberType = 1,
                _VatNumber = _oEmpresa._CifTC,
                _Redeme = true,
                _Submit347 = false,
                _Exonerated390_425 = false,
                _Booksubmission = false,
                _Operations = false,
                _SpecialRegimeMonthlyReturn = false,
                _TaxDelegation = 0,
                _TaxAdministration = ""
            };
            _BusinessAdditionalData();
            _BusinessDataTerritorio();
            if (_PersonaFisica(_oEmpresa._CifTC) == true)
            {
                _Business._PersonName = ValidateDataStringModel(_oEmpresa._NombreTC); //Antes de guardar se debe usar ValidateDataStringModel
                _Business._PersonSurname = ValidateDataStringModel(_oEmpresa._ApellidosTC); //Antes de guardar se debe usar ValidateDataStringModel

            }
            else
            {
                _Business._CompanyName = ValidateDataStringModel(_oEmpresa._ApellidosTC); //Antes de guardar se debe usar ValidateDataStringModel
            }
            // Addresses are checked before activities, prorrata and representatives, so on failure
            // those three steps are skipped and _Business is left partly built.
            if (!_BusinessAddresses())
            {
                _Mensaje_Error = "No se ha informado las direcciones de la empresa.";
                return false;
            }
            _BusinessActivities();
            _BusinessProrrata();
            _BusinessRepresentatives();
            return true;
        }

        /// <summary>
        /// Converts only strings that match ^\d+$. Any other text, including "", "-5" or "1.5",
        /// returns 0. A null argument makes Regex.IsMatch throw ArgumentNullException. A digit
        /// string beyond Int32, such as "99999999999", passes the pattern but makes Convert.ToInt32
        /// throw OverflowException.
        /// </summary>
        protected int _StringToNumber(string tcNumero)
        {
            int lnNumero = 0;
            if (System.Text.RegularExpressions.Regex.IsMatch(tcNumero, "^\\d+$"))
            {
                lnNumero = Convert.ToInt32(tcNumero);
            }
            return lnNumero;
        }

        /// <summary>
        /// Appends one RegistroFiscal per row to _lstRegistrosFiscales without clearing the list,
        /// so repeated calls accumulate records. The table is always handed to _DisposeDatatable,
        /// so the caller must not use it afterwards. A null table returns false with no message. An
        /// empty table still returns true.
        /// </summary>
        protected bool _DataTableToRegistrosFiscales(DataTable tdtModelo)
        {
            if (tdtModelo == null)
            {
                return false;
            }

            if (tdtModelo.Rows.Count > 0)
            {
                tdtModelo.AsEnumerable().ToList().ForEach(myrow => {
                    _lstRegistrosFiscales.Add(new RegistroFiscal(myrow));
                });
            }
            _DisposeDatatable(tdtModelo);
            return true;
        }

        /// <summary>
        /// Same conversion into _lstDetalleRegistrosFiscales. Passing false for tlDisposeDatatable
        /// leaves the table to the caller, who can keep reading it.
        /// </summary>
        protected bool _DataTableToDetalleRegistrosFiscales(DataTable tdtModelo, bool tlDisposeDatatable = true)
        {
            if (tdtModelo == null)
            {
                return false;
            }

            if (tdtModelo.Rows.Count > 0)
            {
                tdtModelo.AsEnumerable().ToList().ForEach(myrow => {
                    _lstDetalleRegistrosFiscales.Add(new RegistroFiscal(myrow));
                });
            }
            if (tlDisposeDatatable == true)
            {
                _DisposeDatatable(tdtModelo);
            }
            return true;
        }

        /// <summary>
        /// A zero rate is returned as the literal "0". Any other rate goes through
        /// Convert.ToString, which formats with the current culture.
        /// </summary>
        protected string _TipoImpositivo(IRegistroFiscal toRegistroFiscal)
        {
            string lctipoImp = string.Empty;
            if (toRegistroFiscal._PorcenIVA == 0)
            {
                lctipoImp = "0";
            }
            else
            {
                lctipoImp = Convert.ToString(toRegistroFiscal._PorcenIVA);
            }
            return lctipoImp;
        }

        /// <summary>
        /// The id is both key and value. Dictionary.Add throws ArgumentException if the id is
        /// already present.
        /// </summary>
        protected void _AddEditableObjectModelo(ref Dictionary<string, string> toEditableObjectsModelo, string tcId)
        {
            toEditableObjectsModelo.Add(tcId, tcId);
        }

        /// <summary>
        /// Adds one key per number in the inclusive range, zero-padded to two digits below 10. For
        /// example, 8..11 adds box08, box09, box10 and box11, each with the value "boxEditable". A
        /// start above the end adds nothing, and a key already present makes Add throw.
        /// </summary>
        protected void _BoxesEditables(ref Dictionary<string, string> toDictCasillasEditables, int tnBoxIni, int tnBoxFin)
        {
            string lc_box = string.Empty;
            for (int i = tnBoxIni; i <= tnBoxFin; i++)
            {
                lc_box = i.ToString();
                if (i < 10)
                {
                    lc_box = "0" + lc_box;
                }
                toDictCasillasEditables.Add("box" + lc_box, "boxEditable");
            }
        }

        /// <summary>
        /// The calculations JSON has two levels: an outer object of string values, whose
        /// "ResultadosDeclaracion" entry is itself a JSON string that is deserialized again. For
        /// example, {"ResultadosDeclaracion":"{\"X\":5}"} with key X returns the boxed 5. A missing
        /// section, missing key or empty object returns null. Malformed JSON, or non-string outer
        /// values, make JavaScriptSerializer throw.
        /// </summary>
        protected object _ValorResultadosDeclaracion(string tcCalculations, string tcClaveBuscar)
        {
            object loResultados = null;
            Dictionary<string, string> loResultadosList = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(tcCalculations);
            if (loResultadosList != null && loResultadosList.Count > 0 && loResultadosList.ContainsKey("ResultadosDeclaracion") == true)
            {
                Dictionary<string, Object> loResultadosListDeclaracion = new JavaScriptSerializer().Deserialize<Dictionary<string, Object>>(loResultadosList["ResultadosDeclaracion"]);
                if (loResultadosListDeclaracion != null && loResultadosListDeclaracion.Count > 0 && loResultadosListDeclaracion.ContainsKey(tcClaveBuscar) == true)
                {
                    loResultados = loResultadosListDeclaracion[tcClaveBuscar];
                }
            }
            return loResultados;
        }

        /// <summary>
        /// Same two-level lookup as _ValorResultadosDeclaracion, against the same
        /// "ResultadosDeclaracion" section, so both return the same value for the same arguments.
        /// </summary>
        protected object _ValorPagoDeclaracion(string tcCalculations, string tcClaveBuscar)
        {
            object loResultados = null;
            Dictionary<string, string> loResultadosList = new JavaScriptSerializer().Deserialize<Dictionary<string, string>>(tcCalculations);
            if (loResultadosList != null && loResultadosList.Count > 0 && loResultadosList.ContainsKey("ResultadosDeclaracion") == true)
            {
                Dictionary<string, Object> loResultadosListDeclaracion = new JavaScriptSerializer().Deserialize<Dictionary<string, Object>>(loResultadosList["ResultadosDeclaracion"]);
                if (loResultadosListDeclaracion != null && loResultadosListDeclaracion.Count > 0 && loResultadosListDeclaracion.ContainsKey(tcClaveBuscar) == true)
                {
                    loResultados = loResultadosListDeclaracion[tcClaveBuscar];
                }
            }
            return loResultados;
        }

        #endregion "Authorized methods"

        #region "Private methods"

        #region "Models"

        /// <summary>
        /// A blank _EjercicioCompliance means no restriction. Otherwise both years go through
        /// _StringToNumber, so a non-numeric _Ejercicio counts as 0 and is rejected whenever the
        /// compliance year is a positive number.
        /// </summary>
        private bool ValidEjercicioCompliance()
        {
            if (string.IsNullOrWhiteSpace(_EjercicioCompliance) == false && _StringToNumber(_Ejercicio) < _StringToNumber(_EjercicioCompliance))
            {
                _Mensaje_Error = "El modelo " + _Modelo + " no está disponible para el ejercicio " + _Ejercicio + ".";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes the first history item whose _Mod_id equals the argument. With no match,
        /// _oHistoricoGeneracion keeps whatever value it already had.
        /// </summary>
        private void FindHistorico(string tcMod_Id)
        {
            List<HistoricoModelo.Generacion> loFindList = _HistoricoModelo._Items.Where(reg => reg._Mod_id == tcMod_Id).ToList();
            if (loFindList != null && loFindList.Count > 0)
            {
                _oHistoricoGeneracion = loFindList.First();
            }
        }

        /// <summary>
        /// Removes spaces and hyphens. Null or blank input is returned unchanged.
        /// </summary>
        private string RevisarCif(string tcCif)
        {
            string lcCif = tcCif;
            if (string.IsNullOrWhiteSpace(lcCif) == false)
            {
                lcCif = lcCif.Replace(" ", "").Replace("-", "");
            }
            return lcCif;
        }

        /// <summary>
        /// Overwrites the record type and tax description of the row with "Assets". A null row is
        /// ignored. A row missing either column makes the indexer throw.
        /// </summary>
        private void AsientosLiquidacionesAssets(DataRow tdrRegistro)
        {
            if (tdrRegistro != null)
            {
                tdrRegistro["t_registro"] = "Assets";
                tdrRegistro["d_impuesto"] = "Assets";
            }
        }

        /// <summary>
        /// Builds a fragment for the i alias that starts with " AND", so the caller must append it
        /// after an existing condition. Annual or annual-summary runs take every liquidation period
        /// except 0; other runs take only _nPeriodo. For example, period 3 on a split year gives "
        /// AND i.liq_op = &lt;3&gt; AND i.ejerliq_op = &lt;year&gt;", with both values quoted by
        /// DB.SQLString.
        /// </summary>
        private string WhereLiquidacionCriterioCajaFecha()
        {
            string lcWhere;
            if (_lResumenAnual == true || _lAnual == true)
            {
                lcWhere = " AND i.liq_op <> 0 ";
            }
            else
            {
                lcWhere = " AND i.liq_op = " + DB.SQLString(_nPeriodo);
            }

            if (_lEjercicio_Partido == true)
            {
                lcWhere = lcWhere + " AND i.ejerliq_op = " + DB.SQLString(_Ejercicio);
            }
            return lcWhere;
        }

        #endregion "Models"

        #region "Compliance"

        private void Timer()
        {
            // The previous watchdog is disposed first, so only the new timer can fire the timeout.
            // A Windows Forms timer ticks through the UI message loop.
            TimerDispose();
            _oTimerModelo = new System.Windows.Forms.Timer();
            _oTimerModelo.Interval = 60000; //60000 = 1 minuto
            _oTimerModelo.Tick += TimerModelo_Tick;
            _oTimerModelo.Start();
        }

        private void TimerModelo_Tick(object sender, EventArgs e)
        {
            // The timer is disposed before anything else, so the tick runs once. Detaching then
            // attaching leaves one subscription per component event before the state is set to
            // TimeOut.
            TimerDispose();
            ExecuteComplianceEvents(false);
            ExecuteComplianceEvents(true);
            StateModelo(eComplianceStates.TimeOut);
        }

        /// <summary>
        /// Dispose stops the timer but the field keeps the reference. Later calls dispose the same
        /// object again, which Windows Forms timers allow.
        /// </summary>
        private void TimerDispose()
        {
            if (_oTimerModelo != null)
            {
                _oTimerModelo.Dispose();
            }
        }

        /// <summary>
        /// False detaches and true attaches the same three method groups, so a removal matches an
        /// earlier addition. With no component, the call does nothing.
        /// </summary>
        private void ExecuteComplianceEvents(bool tlSubscribe = false)
        {
            if (_oModelo451 == null)
            {
                return;
            }
            if (tlSubscribe == true)
            {
                _oModelo451._ComunicacionCompliance += this._ComunicacionCompliance;
                _oModelo451._FileDownloaded += this._FileDownloadedCompliance;
                _oModelo451._DeleteModelo += this._DeleteModeloCompliance;
            }
            else
            {
                _oModelo451._ComunicacionCompliance -= this._ComunicacionCompliance;
                _oModelo451._FileDownloaded -= this._FileDownloadedCompliance;
                _oModelo451._DeleteModelo -= this._DeleteModeloCompliance;
            }
        }

        private bool InstanciarCompliance()
        {
            if (_oModelo451 == null)
            {
                _oModelo451 = new Modelos451.Modelos451();
                if (_oModelo451 == null)
                {
                    _Mensaje_Error = "No se ha podido instanciar el componente para la generación del modelo.";
                }
                else
                {
                    ExecuteComplianceEvents(true);
                }
            }
            else
            {
                // An existing component is detached and then reattached, so it ends with exactly
                // one subscription per handler however many times this runs.
                ExecuteComplianceEvents(false);
                ExecuteComplianceEvents(true);
            }
            return _oModelo451 != null;
        }

        /// <summary>
        /// Copies the period dates and option flags onto the component. Generate, load and delete
        /// use it; the certificate calls set their own dates instead.
        /// </summary>
        private void ConfigurarCompliance()
        {
            _oModelo451._StartDate = _dFechaIni;
            _oModelo451._EndDate = _dFechaFin;
            _oModelo451._UniversalAPI = _lUniversalAPI;
            _oModelo451._NoOptionalData = _lNoOptionalData;
            _oModelo451._NoRepresentatives = _lNoRepresentatives;
            _oModelo451._SubmissionReportType = _SubmissionReportType();
        }

        /// <summary>
        /// Order matters: instantiate, configure, then business data and source entries, then
        /// Information, and only then _Execute. The return value only reports that _Execute was
        /// called, not what it produced.
        /// </summary>
        private bool ExecuteCompliance451()
        {
            bool llOk = false;
            if (InstanciarCompliance() == true)
            {
                ConfigurarCompliance();
                _oModelo451._Business = _Business;
                _oModelo451._SourceEntries = _SourceEntries;
                _oModelo451._Information = Information();
                _oModelo451._Execute();
                llOk = true;
            }
            return llOk;
        }

        /// <summary>
        /// Uses today's date and a fixed report type instead of ConfigurarCompliance, so the other
        /// component options keep any earlier values.
        /// </summary>
        private bool UploadCertificateCompliance451()
        {
            bool llOk = false;
            if (InstanciarCompliance() == true)
            {
                _oModelo451._StartDate = DateTime.Now.Date;
                _oModelo451._SubmissionReportType = "UPLOAD-CERTIFICATE";
                _oModelo451._Information = Information();
                _oModelo451._UploadCertificate();
                llOk = true;
            }
            return llOk;
        }

        private bool DeleteGlobalCertificateCompliance451()
        {
            bool llOk = false;
            if (InstanciarCompliance() == true)
            {
                _oModelo451._StartDate = DateTime.Now.Date;
                // Convert.ToDateTime gives DateTime.MinValue for a null variable and throws for
                // text it cannot parse.
                _oModelo451._EndDate = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
                _oModelo451._SubmissionReportType = "GLOBAL-DELETE-CERTIFICATE";
                _oModelo451._Information = Information();
                _oModelo451._DeleteGlobalCertificate();
                llOk = true;
            }
            return llOk;
        }

        /// <summary>
        /// A blank id still configures the component and returns true, but loads nothing.
        /// </summary>
        private bool LoadCompliance451(string tcMod_Id = "")
        {
            bool llOk = false;
            if (InstanciarCompliance() == true)
            {
                ConfigurarCompliance();
                if (string.IsNullOrWhiteSpace(tcMod_Id) == false)
                {
                    bool llAnterior2022 = _oHistoricoGeneracion != null && Convert.ToDateTime(_oHistoricoGeneracion._Fecha) < new DateTime(2022, 2, 9);
                    // Information must be attached before _Load, because every call to the
                    // component carries license, version and working mode.
                    _oModelo451._Information = Information();
                    _oModelo451._Load(tcMod_Id);
                }
                llOk = true;
            }
            return llOk;
        }

        /// <summary>
        /// Same flow as LoadCompliance451, with _Delete. A blank id deletes nothing but still
        /// returns true.
        /// </summary>
        private bool DeleteCompliance451(string tcMod_Id = "")
        {
            bool llOk = false;
            if (InstanciarCompliance() == true)
            {
                ConfigurarCompliance();
                if (string.IsNullOrWhiteSpace(tcMod_Id) == false)
                {
                    _oModelo451._Information = Information();
                    _oModelo451._Delete(tcMod_Id);
                }
                llOk = true;
            }
            return llOk;
        }

        /// <summary>
        /// Each call builds a new Information holding the license code, the executable version
        /// variable and the cached working mode.
        /// </summary>
        private IInformation Information()
        {
            Information loInfo = new Information();

            loInfo._BusinessId = FUNCTIONS._Codigo_Licencia();
            loInfo._VersionId = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
            loInfo._WorkingMode = WorkingMode();

            return loInfo;
        }

        /// <summary>
        /// Same as the parameterless overload, except the company code is passed to the Information
        /// constructor.
        /// </summary>
        private IInformation Information(string tcEmpresa)
        {
            Information loInfo = new Information(tcEmpresa);

            loInfo._BusinessId = FUNCTIONS._Codigo_Licencia();
            loInfo._VersionId = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
            loInfo._WorkingMode = WorkingMode();

            return loInfo;
        }

        /// <summary>
        /// The first result is cached in _oComplianceWorkingMode, so later changes to
        /// "wc_compliance" are only seen once the field is back at NoDefinida. The default is
        /// PreDebug with a debugger attached and Production otherwise. The database value overrides
        /// it only on an exact, case-sensitive match, so "pro" or an unknown code keeps the
        /// default.
        /// </summary>
        private eComplianceWorkingMode WorkingMode()
        {
            if (_oComplianceWorkingMode != eComplianceWorkingMode.NoDefinida)
            {
                return _oComplianceWorkingMode;
            }
            eComplianceWorkingMode loWorkingMode = eComplianceWorkingMode.PreDebug;
            if (System.Diagnostics.Debugger.IsAttached == false)
            {
                loWorkingMode = eComplianceWorkingMode.Production;
            }
            object loValor = string.Empty;
            EW_GLOBAL._GetDbVariable("wc_compliance", ref loValor, "");

            string lcValor = Convert.ToString(loValor);
            if (string.IsNullOrWhiteSpace(lcValor) == false)
            {
                switch (lcValor)
                {
                    case "PREDEBUGUAT5":
                        loWorkingMode = eComplianceWorkingMode.PreDebugUAT5;
                        break;
                    case "PREDEBUGUAT2":
                        loWorkingMode = eComplianceWorkingMode.PreDebugUAT2;
                        break;
                    case "PREDEBUG":
                        loWorkingMode = eComplianceWorkingMode.PreDebug;
                        break;
                    case "DEBUG":
                        loWorkingMode = eComplianceWorkingMode.Debug;
                        break;
                    case "PRE":
                        loWorkingMode = eComplianceWorkingMode.PreProduction;
                        break;
                    case "PRO":
                        loWorkingMode = eComplianceWorkingMode.Production;
                        break;
                }
            }
            _oComplianceWorkingMode = loWorkingMode;
            return loWorkingMode;
        }

        private string RutaGeneracionModelos()
        {
            return _oEmpresa._RutaGeneracionModelos;
        }

        /// <summary>
        /// Signals completion only when the pending path is blank and the downloaded count equals
        /// the total or is -1. For example, a blank path with 3 of 3 sets DownloadedFiles and
        /// returns true. Two of 3, or a non-blank path, returns false and leaves the state
        /// unchanged.
        /// </summary>
        private bool FilesDownloadaded(string tcFilePathCompliance, int tnFileDownload, int tnTotalFiles)
        {
            if (string.IsNullOrWhiteSpace(tcFilePathCompliance) == true && (tnFileDownload == tnTotalFiles || tnFileDownload == -1))
            {
                StateModelo(eComplianceStates.DownloadedFiles); //-1 cuando el fichero informativo no es un pdf
                return true;
            }
            return false;
        }
        #endregion "Compliance"

        /// <summary>
        /// Symmetric AES with a key held in this method. tlSave true encrypts the id for storage in
        /// the history; false decrypts a stored value back.
        /// </summary>
        private string Mod_id(string tcMod_id, bool tlSave)
        {
            string lcKey = "<ENCRYPTION_KEY>"; //Clave de cifrado
            string lcMod_id = string.Empty;
            var loCript = new brinoria.functions.Clases.Criptografia();
            if (tlSave == true)
            {
                lcMod_id = loCript.EncriptaSimetricaAES(tcMod_id, lcKey, "", true);
            }
            else
            {
                lcMod_id = loCript.DesencriptaSimetricaAES(tcMod_id, lcKey);
            }
            return lcMod_id;
        }

        /// <summary>
        /// Builds a new history entry from the current period fields but does not persist it;
        /// ShowModelo calls _Save right after. Convert.ToInt16 throws if _cEjercicio is not
        /// numeric. Copying the version into _nVersionHistoricoGeneracion lets later code find this
        /// generation.
        /// </summary>
        private void AddHistorico(string tcMod_Id)
        {
            _HistoricoModelo._Load(); //Necesario reload ya que el store en el histórico de generación podría tener mayor numeración de otros usuarios
            _oHistoricoGeneracion = _HistoricoModelo._NewItem(-1);
            _oHistoricoGeneracion._Empresa = _cEmpresa;
            _oHistoricoGeneracion._EjercicioNatural = _cAny;
            _oHistoricoGeneracion._Ejercicio = Convert.ToInt16(_cEjercicio);
            _oHistoricoGeneracion._Periodo = (Int16)_nPeriodo;
            _oHistoricoGeneracion._Modelo = _Modelo;
            _oHistoricoGeneracion._Fecha = DateTime.Now;
            _oHistoricoGeneracion._PeriodoIni = _dFechaIni;
            _oHistoricoGeneracion._PeriodoFin = _dFechaFin;
            _oHistoricoGeneracion._Descripcion = DescripcionHistorico();
            _oHistoricoGeneracion._Sustitutiva = _DeclaracionSustitutiva;
            _oHistoricoGeneracion._Complementaria = _DeclaracionComplementaria;
            _oHistoricoGeneracion._Numero = ComplementarySubstituteNumber();
            _oHistoricoGeneracion._Version = _oHistoricoModelo._VersionHistorico(); //Version Software de Generación
            _oHistoricoGeneracion._Mod_id = Mod_id(tcMod_Id, true);
            _oHistoricoGeneracion._AddSourceEntries(_SourceEntries); //Introducimos los posibles M147 utilizados a nivel histórico
            _oHistoricoGeneracion._DetalleHistorico = DetalleHistorico();
            _nVersionHistoricoGeneracion = _oHistoricoGeneracion._Version; //Se inicializa propieda para rastrear la nueva generación en histórico
        }

        /// <summary>
        /// A blank _cDescripcion yields "Autoliquidación periodo (start - end)", with both dates
        /// formatted by EW_GLOBAL._CustomFormatDate.
        /// </summary>
        private string DescripcionHistorico()
        {
            string lcDescripcion = string.Empty;
            if (string.IsNullOrWhiteSpace(_cDescripcion) == true)
            {
                lcDescripcion = "Autoliquidación periodo (" + Convert.ToString(_dFechaIni.Date.ToString(EW_GLOBAL._CustomFormatDate)) + " - " + Convert.ToString(_dFechaFin.Date.ToString(EW_GLOBAL._CustomFormatDate)) + ")";
            }
            else
            {
                lcDescripcion = _cDescripcion;
            }
            return lcDescripcion;
        }

        /// <summary>
        /// Snapshots the current fiscal records together with the period, the monthly flag and the
        /// year for the history entry.
        /// </summary>
        private DetalleHistorico DetalleHistorico()
        {
            DetalleHistorico loDetalle = new DetalleHistorico();
            loDetalle._AddRegistrosFiscales(_lstRegistrosFiscales);
            loDetalle._PeriodoFiscal = _cPeriodoFiscal;
            loDetalle._Mensual = _lDeclaracionMensual;
            loDetalle._Any = _cAny;
            return loDetalle;
        }

        /// <summary>
        /// Substitute wins if both declaration flags are set. For example, VAT "V1", period "03"
        /// and a complementary declaration with justificante "J9" give "V1_03_Complementaria_J9". A
        /// substitute declaration appends "_Sustitutiva" with its number and no underscore. Annual
        /// runs omit the period part.
        /// </summary>
        private string FileNameModelo()
        {
            string lcFile = string.Empty;
            lcFile = _Business._VatNumber + ((_lAnual == true) ? "" : "_" + _cPeriodoFiscal);
            if (_DeclaracionSustitutiva == true)
            {
                lcFile = lcFile + "_Sustitutiva" + ComplementarySubstituteNumber();
            }
            else if (_DeclaracionComplementaria == true)
            {
                lcFile = lcFile + "_Complementaria_" + ComplementarySubstituteNumber();
            }
            return lcFile;
        }


        /// <summary>
        /// Expects at least two parameters: the PDF path first, then the model id. Fewer make
        /// ElementAt throw. _oModelo451 must exist. The watchdog and communication handler are
        /// cleared before the state becomes Completed. Only the Generate action records history and
        /// saves, before the optional information file and the final display.
        /// </summary>
        private void ShowModelo(IEnumerable<object> toParameters)
        {
            string lcPdf = Convert.ToString(toParameters.ElementAt(0));
            string lcModId = Convert.ToString(toParameters.ElementAt(1));

            TimerDispose();
            _oModelo451._ComunicacionCompliance -= this._ComunicacionCompliance;
            StateModelo(eComplianceStates.Completed);

            if (_oAccion == eComplianceAcciones.Generate)
            {
                AddHistorico(lcModId);
                _Save();
            }

            if (_lGenerateInformation == true)
            {
                GenerateFileInformation();
            }
            _ShowModelo(lcPdf);
        }

        /// <summary>
        /// Same cleanup as ShowModelo, but the state becomes TooManyRequests and nothing is saved
        /// or shown.
        /// </summary>
        private void TooManyRequests(IEnumerable<object> toParameters)
        {
            TimerDispose();
            _oModelo451._ComunicacionCompliance -= this._ComunicacionCompliance;
            StateModelo(eComplianceStates.TooManyRequests);
            _TooManyRequests();
        }

        private void LoadTiposImpositivos()
        {
            // A non-empty list counts as already loaded. A query returning no rows leaves it
            // empty, so the next call queries again.
            if (_lstTiposImpositivos.Count > 0)
            {
                return;
            }

            string lc_sql = string.Empty;

            DataTable tdt = new DataTable();
            // Reads COMUNES.TIPOSIMP filtered by _CodigoTerritorio, ordered by code. A failed
            // query adds nothing, and the table is disposed either way.
            lc_sql = "SELECT t.codigo, t.descrip, t.porc_imp, t.tipo, t.cero, t.nosujeto"
                + " FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "TIPOSIMP") + " t "
                + " WHERE " + _CodigoTerritorio()
                + " ORDER BY t.codigo";
            if (brinoria.db.DB.SQLExec(lc_sql, ref tdt, 0) == true)
            {
                if (tdt.Rows.Count > 0)
                {
                    foreach (DataRow tdrTipoImpositivo in tdt.Rows)
                    {
                        TipoImpositivo loTipoImpositivo = new TipoImpositivo(tdrTipoImpositivo);
                        _lstTiposImpositivos.Add(loTipoImpositivo);
                    }
                }
            }
            _DisposeDatatable(tdt);
        }

        #region "Methods períodos"

        /// <summary>
        /// A cached table with rows is reused without revalidation. Any message already in
        /// _Mensaje_Error after _ConsultarPeriodos aborts, because this method does not clear it
        /// first.
        /// </summary>
        private bool LoadPeriodos()
        {
            if (_dtPeriodos != null && _dtPeriodos.Rows.Count > 0)
            {
                return true;
            }

            _dtPeriodos = _ConsultarPeriodos();

            if (string.IsNullOrWhiteSpace(_Mensaje_Error) == false)
            {
                return false;
            }

            if (_dtPeriodos == null || _dtPeriodos.Rows.Count == 0)
            {
                _Mensaje_Error = _MensajeSinPeriodos();
                return false;
            }

            if (_ValidPeriodoLiquidado(_dtPeriodos) == false)
            {
                return false;
            }

            string loCNumeroPeriodo;

            // The default period is the highest liquidated one if any exists, otherwise the lowest
            // overall. Split-year tables compare "periodoejer" as strings; natural-year tables
            // compare "periodo" as integers.
            if (_ExistenPeriodosLiquidados(_dtPeriodos) == true)
            {
                if (_lEjercicio_Partido == true)
                {
                    loCNumeroPeriodo = _dtPeriodos.AsEnumerable().Where(row => row.Field<bool>("liquidado") == true).Max(rowMax => rowMax.Field<String>("periodoejer"));
                }
                else
                {
                    loCNumeroPeriodo = Convert.ToString(_dtPeriodos.AsEnumerable().Where(row => row.Field<bool>("liquidado") == true).Max(rowMax => rowMax.Field<Int32>("periodo")));
                }
            }
            else
            {
                if (_lEjercicio_Partido == true)
                {
                    loCNumeroPeriodo = _dtPeriodos.AsEnumerable().Min(rowMax => rowMax.Field<String>("periodoejer"));
                }
                else
                {
                    loCNumeroPeriodo = Convert.ToString(_dtPeriodos.AsEnumerable().Min(rowMax => rowMax.Field<Int32>("periodo")));
                }
            }

            // _NumeroPeriodo is overwritten only when a value was found, so a blank result keeps
            // the earlier selection.
            if (string.IsNullOrWhiteSpace(loCNumeroPeriodo) == false)
            {
                _NumeroPeriodo = loCNumeroPeriodo;
            }

            return true;
        }

        private void PeriodoLiquidacionEjercicioPartido()
        {
            // Matches "periodoejer" against _cNumeroPeriodo and accepts rows that are liquidated,
            // or any row when _PresentarPeriodosNoLiquidados allows it. With no match, none of the
            // period fields change.
            List<DataRow> tdrPeriodos = _dtPeriodos.AsEnumerable().Where(row => (row.Field<bool>("liquidado") == true || _PresentarPeriodosNoLiquidados() == true) && row.Field<String>("periodoejer") == _cNumeroPeriodo).ToList();
            if (tdrPeriodos != null && tdrPeriodos.Count() > 0)
            {
                _cEjercicio = Convert.ToString(tdrPeriodos[0]["ejercicio"]);
                _dFechaIni = Convert.ToDateTime(tdrPeriodos[0]["fechaini"]);
                _dFechaFin = Convert.ToDateTime(tdrPeriodos[0]["fechafin"]);
                PeriodoLiquidacion(tdrPeriodos[0]);

                // Annual runs take the previous exercise from the first liquidated row of the same
                // "ejercicio" with a non-blank "ejercicioanterior". If there is none,
                // _cEjercicioPartido keeps its earlier value.
                if (_lAnual == true)
                {
                    List<DataRow> tdrPeriodosLiquidados = _dtPeriodos.AsEnumerable().Where(row => row.Field<bool>("liquidado") == true && Convert.ToString(row.Field<Int32>("ejercicio")) == _cEjercicio && string.IsNullOrWhiteSpace(row.Field<String>("ejercicioanterior")) == false).ToList();
                    if (tdrPeriodosLiquidados != null && tdrPeriodosLiquidados.Count() > 0)
                    {
                        _cEjercicioPartido = Convert.ToString(tdrPeriodosLiquidados[0]["ejercicioanterior"]).TrimEnd(); //En Querys
                    }
                }
                else
                {
                    _cEjercicioPartido = Convert.ToString(tdrPeriodos[0]["ejercicioanterior"]).TrimEnd(); //En Querys
                }
            }
        }

        /// <summary>
        /// All four columns must exist and convert. "periodo" goes through Convert.ToInt16, so
        /// values outside Int16 throw.
        /// </summary>
        private void PeriodoLiquidacion(DataRow tdrLiquida)
        {
            _lPeriodoLiquidado = Convert.ToBoolean(tdrLiquida["liquidado"]);
            _nPeriodo = Convert.ToInt16(tdrLiquida["periodo"]);
            _lDeclaracionMensual = Convert.ToBoolean(tdrLiquida["mensual"]);
            _cPeriodoFiscal = Convert.ToString(tdrLiquida["periodofiscal"]);
        }

        /// <summary>
        /// The natural year takes the year from _cAny and the end date from "reper" rather than
        /// "fechafin". It clears _cEjercicioPartido so queries drop the split-year filter.
        /// </summary>
        private void PeriodoLiquidacionEjercicioNatural()
        {
            List<DataRow> tdrPeriodos = _dtPeriodos.AsEnumerable().Where(row => (row.Field<bool>("liquidado") == true || _PresentarPeriodosNoLiquidados() == true) && Convert.ToString(row.Field<Int32>("periodo")) == _cNumeroPeriodo).ToList();
            if (tdrPeriodos != null && tdrPeriodos.Count() > 0)
            {
                _cEjercicio = _cAny;
                _dFechaIni = Convert.ToDateTime(tdrPeriodos[0]["fechaini"]);
                _dFechaFin = Convert.ToDateTime(tdrPeriodos[0]["reper"]);
                PeriodoLiquidacion(tdrPeriodos[0]);
                _cEjercicioPartido = string.Empty;
            }
        }

        #endregion "Methods períodos"

        /// <summary>
        /// Complementary is checked first and returns _NumeroJustificante; substitute returns
        /// _NumeroDeclaracionAnterior; neither flag returns "". FileNameModelo checks the flags in
        /// the opposite order.
        /// </summary>
        private string ComplementarySubstituteNumber()
        {
            string lcCompSubs = string.Empty;
            if (_DeclaracionComplementaria == true)
            {
                lcCompSubs = _NumeroJustificante;
            }
            else if (_DeclaracionSustitutiva == true)
            {
                lcCompSubs = _NumeroDeclaracionAnterior;
            }
            return lcCompSubs;
        }

        #region "Descripciones operaciones fiscales"
        /// <summary>
        /// These descriptors, apart from the export one, return a fixed category and ignore the
        /// record.
        /// </summary>
        private eOperacionFiscal DescOper_CuotasDevueltasRegimenViajerosDevengado(IRegistroFiscal toRegFiscal)
        {
            return eOperacionFiscal.DevolucionesRV;
        }

        private eOperacionFiscal DescOper_CorrienteNacionalDeducible(IRegistroFiscal toRegFiscal)
        {
            return eOperacionFiscal.VentasRegimenGeneral;
        }

        /// <summary>
        /// Conditions are tried in order and the first match wins, so operation 25 gives
        /// DevolucionesRV whatever the other fields hold. Example: community account 3, operation
        /// 1, no ISP, 0% rate, type "IVA_DEV" and any other configuration key give Exportaciones. A
        /// record matching nothing gives NoDefinida.
        /// </summary>
        private eOperacionFiscal DescOper_ExportacionesYOperacionesAsimuladasDevengado(IRegistroFiscal toRegFiscal)
        {
            eOperacionFiscal leOperacionFiscal = eOperacionFiscal.NoDefinida;
            if (toRegFiscal._OperacionAsiento == 25)
            {
                leOperacionFiscal = eOperacionFiscal.DevolucionesRV;
            }
            else if (toRegFiscal._OperacionNoSujeta == false && toRegFiscal._ClaveConfiguracion == "DEV_OP")
            {
                leOperacionFiscal = eOperacionFiscal.OperacionesAsimiladasExportacion;
            }
            else if (toRegFiscal._OperacionNoSujeta == true && toRegFiscal._ClaveConfiguracion == "DEV_ON")
            {
                leOperacionFiscal = eOperacionFiscal.OperacionesNoSujetasDerechoDeduccion;
            }
            else if (toRegFiscal._CuentaComunitaria == 3 && toRegFiscal._OperacionAsiento != 12 && toRegFiscal._ISP == false && toRegFiscal._PorcenIVA == 0 && toRegFiscal._TipoRegistro == "IVA_DEV")
            {
                leOperacionFiscal = eOperacionFiscal.Exportaciones;
            }

            return leOperacionFiscal;
        }

        private eOperacionFiscal DescOper_OperacionesOroInversionNoHabitualesDevengado(IRegistroFiscal toRegFiscal)
        {
            return eOperacionFiscal.OperacionesOroInversionNoHabituales;
        }

        private eOperacionFiscal DescOper_OperacionesFinancierasNoHabitualesDevengado(IRegistroFiscal toRegFiscal)
        {
            return eOperacionFiscal.OperacionesFinancierasNoHabituales;
        }
        #endregion "Descripciones operaciones fiscales"

        #endregion "Private methods"

        #endregion "Methods"
    }
}
