/*
 * Handles the compliance exchange for a tax model, checks the model against a remote service and
 * local rules, works out the settlement period, and loads the fiscal records the model is built
 * from. _ComunicacionCompliance stores each incoming state in _eComplianceState, and
 * _FileDownloadedCompliance reads that state before it files each downloaded document under
 * _PathModelo. _PeriodoLiquidacion fills _cEjercicios, which _ConsultaModelo, _Devengado and
 * _Deducible then pass to DB.SQLExecEjer, so it has to run before any of those queries. Every
 * query result is appended through _DataTableToRegistrosFiscales. _ErroresAgrupados and
 * _DetalleError build summary and detail views from the same _Errores collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Interficies;
using sage._50;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.@global;

namespace CallaBex.S50.Modelos {
    public partial class ModeloFiscal : IModeloFiscal, IDisposable {

        #region Métodos IModeloFiscal

        /// <summary>
        /// Writes the history's _Detalle text to a temp file named after the company's VAT number
        /// with an .xml extension, replacing any earlier file of that name. Process.Start then
        /// opens it with whatever program the shell associates with .xml.
        /// </summary>
        public void GenerateFileInformation() {
            string _path = Path.Combine(Path.GetTempPath(), string.Concat(_Business._VatNumber, ".xml"));
            string _content = _oHistoricoGeneracion._Detalle;
            File.WriteAllText(_path, _content);

            if (File.Exists(_path)) {
                Process.Start(_path);
            }
        }

        public void _DeleteModeloCompliance(bool tlOk) {
        }

        /// <summary>
        /// Returns true straight away once the session has expired, so downloads that arrive late
        /// are neither saved nor copied. When FilesDownloadaded reports true for these arguments,
        /// the model is saved and no file is copied. Otherwise the file is sorted by extension and,
        /// for some types, copied into the model folder.
        /// </summary>
        public bool _FileDownloadedCompliance(string tcFilePathCompliance, int tnFileDownload, int tnTotalFiles) {
            if (_eComplianceState == eComplianceStates.ExpiratedSession) {
                return true;
            }
            if (FilesDownloadaded(tcFilePathCompliance, tnFileDownload, tnTotalFiles)) {
                _Save();
                return true;
            }

            FileDownloaded(tcFilePathCompliance, tnFileDownload, tnTotalFiles);
            bool lcOK = true;
            string _path = _PathModelo();
            string _file = Path.GetFileName(tcFilePathCompliance);
            string _extension = Path.GetExtension(_file).ToLower();
            // A path such as "...\Justificante_X.pdf" sets this flag, because the check lowercases
            // the whole path. The file is then renamed to FileNameModelo() + "_Justificante.pdf".
            bool _isPDF = _extension == ".pdf" && tcFilePathCompliance.ToLower().Contains("justificante"); 
            // This runs before the switch, so a PDF path containing "confirmed" is skipped even
            // when it also contains "justificante".
            if (_extension == ".pdf" && tcFilePathCompliance.ToLower().Contains("confirmed")) {
                return true;
            }
            switch (_extension) {
                case ".pdf":
                case ".dec":
                case ".txt":
                // The .pdf, .dec and .txt files are renamed to the model's base name plus their
                // extension. A receipt PDF is only copied. Any other PDF is recorded as the draft.
                // Both .dec and .txt files are recorded in _FicheroDEC.
                _file = string.Concat(FileNameModelo(), _isPDF ? "_Justificante" : "", _extension);

                    if (_isPDF) {
                        break;
                    }

                    if (_extension == ".pdf") {
                        _oHistoricoGeneracion._FicheroBorrador = _file;
                        break;
                    }

                    _oHistoricoGeneracion._FicheroDEC = _file;
                break;
                case ".xml":
                // Calculation files are handed over by their original path and are not copied.
                // Clearing _file skips the copy block below.
                _oHistoricoGeneracion._AddCalculations(tcFilePathCompliance);
                _file = string.Empty;
                break;
                case ".json":
                _oHistoricoGeneracion._AddCalculations(tcFilePathCompliance);
                _file = string.Empty;
                break;
                default:
                _file = string.Empty;
                break;
            }

            // An existing target is deleted first because File.Copy without the overwrite flag
            // throws when the destination exists. Types that are not copied leave lcOK true.
            if (!string.IsNullOrWhiteSpace(_file)) {
                string _origen = Path.Combine(_path, _file);
                if (Directory.Exists(_path)) {
                    if (File.Exists(_origen)) {
                        File.Delete(_origen);
                    }
                } else {
                    Directory.CreateDirectory(_path);
                }
                File.Copy(tcFilePathCompliance, _origen);
                lcOK = File.Exists(_origen);
            }
            return lcOK;
        }

        /// <summary>
        /// Download notifications that arrive after the session has expired are dropped without
        /// touching the stored state, so the expired state holds. Every other state is stored
        /// before the _StateModelo null check, so it is recorded even when nobody listens.
        /// </summary>
        public void _ComunicacionCompliance(eComplianceStates toeComplianceState, IEnumerable<object> toParameters) {
            if ((toeComplianceState == eComplianceStates.DownloadedFile 
                || toeComplianceState == eComplianceStates.DownloadedFiles) 
                && _eComplianceState == eComplianceStates.ExpiratedSession) {
                return;
            }

            _eComplianceState = toeComplianceState;
            if (_StateModelo == null) {
                return;
            }

            // Most states are forwarded unchanged to _StateModelo. TooManyRequests and Show go to
            // their own handlers with the parameters. States not listed here, such as the download
            // states, are only stored.
            switch (toeComplianceState) {

                case eComplianceStates.TimeOut:
                case eComplianceStates.Preparing:
                case eComplianceStates.Uploading:
                case eComplianceStates.Processing:
                case eComplianceStates.Receiving:
                case eComplianceStates.Completed:
                case eComplianceStates.ExpiratedSession:
                case eComplianceStates.ErrorUpload:
                _StateModelo(toeComplianceState);
                break;
                case eComplianceStates.TooManyRequests:
                TooManyRequests(toParameters);
                break;
                case eComplianceStates.Show:
                ShowModelo(toParameters);
                break;
                case eComplianceStates.Deleted:
                _StateModelo(toeComplianceState);
                break;
                case eComplianceStates.Refresh:
                _StateModelo(toeComplianceState);
                break;
            }
            // Only ErrorUpload and TimeOut reach TimerDispose, and only after _StateModelo has
            // been told. Completed does not reach it.
            if (toeComplianceState == eComplianceStates.ErrorUpload
                || toeComplianceState == eComplianceStates.TimeOut) {
                TimerDispose();
            }
        }

        /// <summary>
        /// Queries "statusejercicio/{_Pantalla}/{_cEjercicio}/{release}". A null response leaves
        /// the result true, so an unreachable service does not block the model. An error text
        /// returns false. When Activo is 0, the service message is kept, but only Tipo 2 makes the
        /// result false. Other types leave true with the message set.
        /// </summary>
        public bool _ValidateService() {
            string _error = string.Empty;
            var _lcOK = true;
            var _cVersionS50 = VersionNumber._Sage50VersionRelease;
            var _oServiceMds = FUNCTIONS._WebServicesS50Load<ServiceModelo>(string.Concat("statusejercicio/", _Pantalla, "/", _cEjercicio, "/", _cVersionS50), out _error);
            if (_oServiceMds != null) {
                this._oServiceModelo = _oServiceMds;
                if (!string.IsNullOrWhiteSpace(_error)) {
                    _Mensaje_Error = _error;
                    return false;
                }
                if (_oServiceModelo.Activo == 0) {
                    _Mensaje_Error = _oServiceModelo.Mensaje;
                    if (_oServiceModelo.Tipo == 2) {
                        _lcOK = false;
                    }
                }
            }
            return _lcOK;
        }

        /// <summary>
        /// With RutaGeneracionModelos() returning "C:\R", _Ejercicio "X" and _Modelo "M", the
        /// result is "C:\R\X\M".
        /// </summary>
        public string _PathModelo() {
            return Path.Combine(RutaGeneracionModelos(), string.Concat(_Ejercicio, @"\", _Modelo));
        }

        public List<IValidacionRegistroModelo> _ErroresAgrupados() {
            var lcReturn = new List<IValidacionRegistroModelo>();
            // One row is produced per (exercise, entry) pair. The other fields take the largest
            // value within the group, so they may come from different error rows. Sorting before
            // grouping keeps the groups in exercise-then-entry order, because GroupBy keeps the
            // order in which keys first appear.
            var lcTemp = from regError in _Errores.AsEnumerable()
                         orderby regError._Ejercicio, regError._Asiento
                         group regError by new { regError._Asiento, regError._Ejercicio } into nregError
                         select new ValidacionRegistro {
                             _Asiento = nregError.Key._Asiento,
                             _Ejercicio = nregError.Key._Ejercicio,
                             _Empresa = nregError.Max(max => max._Empresa),
                             _TipoIncidencia = nregError.Max(max => max._TipoIncidencia),
                             _TipoValidacion = nregError.Max(max => max._TipoValidacion),
                             _FechaAsiento = nregError.Max(max => max._FechaAsiento)
                         };

            // lcTemp is a query and is never null. Count runs it. When there are no errors, an
            // empty list is returned, never null.
            if (lcTemp != null && lcTemp.Count<ValidacionRegistro>() > 0) {
                lcReturn = lcTemp.ToList<IValidacionRegistroModelo>();
            }
            return lcReturn;
        }

        /// <summary>
        /// Takes the errors of the given row's entry and exercise. It groups them by incidence
        /// type, validation type and description, so repeated identical messages collapse into one
        /// detail line. Company, entry date and extra parameters take the group's largest value.
        /// </summary>
        public List<IValidacionRegistroModelo> _DetalleError(IValidacionRegistroModelo toIValidacionRegistroModelo) {
            var lcReturn = new List<IValidacionRegistroModelo>();
            var lcTemp = _Errores.AsEnumerable().Where<IValidacionRegistroModelo>(
                regError => regError._Asiento == toIValidacionRegistroModelo._Asiento 
                         && regError._Ejercicio == toIValidacionRegistroModelo._Ejercicio).OrderBy(
                regError => regError._Asiento).GroupBy(
                regError => new { regError._Asiento, regError._Ejercicio, regError._TipoIncidencia, regError._TipoValidacion, regError._Descripcion }).Select(
                nregError => new ValidacionRegistro {
                    _Asiento = nregError.Key._Asiento,
                    _Ejercicio = nregError.Key._Ejercicio,
                    _TipoIncidencia = nregError.Key._TipoIncidencia,
                    _TipoValidacion = nregError.Key._TipoValidacion,
                    _Empresa = nregError.Max(max => max._Empresa),
                    _FechaAsiento = nregError.Max(max => max._FechaAsiento),
                    _Descripcion = nregError.Key._Descripcion,
                    _ParametrosAdicionales = nregError.Max(max => max._ParametrosAdicionales)
                });
            if (lcTemp != null && lcTemp.Count() > 0) {
                lcReturn = lcTemp.ToList<IValidacionRegistroModelo>();
            }
            return lcReturn;
        }

        #endregion

        #region Metodos Virtuales
        /// <summary>
        /// The base version returns null, so a caller gets no table unless a derived class
        /// overrides this.
        /// </summary>
        public virtual DataTable _PeriodosVisual() {
            return null;
        }
        #endregion

        /// <summary>
        /// _cEjercicio is cleared first, so _cEjercicios is rebuilt only if the split-year or
        /// natural-year routine sets it again. Otherwise the previous array stays.
        /// </summary>
        protected virtual void _PeriodoLiquidacion() {
            _cEjercicio = string.Empty;
            if (_lEjercicio_Partido) {
                PeriodoLiquidacionEjercicioPartido();
            } else {
                PeriodoLiquidacionEjercicioNatural();
            }
            // An annual model spans the whole calendar year of the start date, and its corrected
            // transaction date is the 30th of April of that year. For a periodic model, the
            // corrected date is the day before the start, so a start on the 1st of April gives the
            // 31st of March.
            if (_lAnual) {
                _dFechaIni = new DateTime(_dFechaIni.Year, 1, 1);
                _dFechaFin = new DateTime(_dFechaIni.Year, 12, 31);
                _dCorrectedTransactionDate = new DateTime(_dFechaIni.Year, 4, 30);
            } else {
                _dCorrectedTransactionDate = _dFechaIni.AddDays(-1);
            }
            // A model counts as the last period for "4T", "12" or any annual model.
            _lUltimoPeriodo = _cPeriodoFiscal == "4T" || _cPeriodoFiscal == "12" || _lAnual;

            // With _cEjercicio "A" and _cEjercicioPartido "B", the array is ["A","B"]. If
            // _cEjercicioPartido is empty or also "A", the array is ["A"].
            if (!string.IsNullOrWhiteSpace(_cEjercicio)) {
                var _nSize = !string.IsNullOrWhiteSpace(_cEjercicioPartido) && _cEjercicioPartido != _cEjercicio
                           ? 2
                           : 1;
                _cEjercicios = new string[_nSize];
                _cEjercicios[0] = this._cEjercicio;
                if (_nSize == 2) {
                    _cEjercicios[1] = this._cEjercicioPartido;
                }
            }
        }

        protected virtual string _MensajeSinPeriodos() {
            return string.Concat("No hay periodos de " + _cIVA + " definidos." + Environment.NewLine + "Por favor defina antes los periodos de " + _cIVA + Environment.NewLine + "en la opción de periodos de " + _cIVA + " en el menú" + Environment.NewLine + "archivos de contabilidad.");
        }

        protected virtual bool _PresentarPeriodosNoLiquidados() {
            return false;
        }

        /// <summary>
        /// Counts rows whose "liquidado" column is true. The column must exist and hold non-null
        /// booleans, because Field&lt;bool&gt; cannot read DBNull. A null table counts as none
        /// liquidated.
        /// </summary>
        protected virtual bool _ExistenPeriodosLiquidados(DataTable tdtPeriodos) {
            if (tdtPeriodos != null) {
                return tdtPeriodos.AsEnumerable().Where<DataRow>(row => row.Field<bool>("liquidado") == true).Count<DataRow>() > 0;
            }
            return false;
        }

        protected virtual bool _ValidPeriodoLiquidado(DataTable tdtPeriodos) {
            if (!this._ExistenPeriodosLiquidados(tdtPeriodos)) {
                _Mensaje_Error = this._MensajeNingunPeriodoLiquidado();
                return false;
            }
            return true;
        }

        public virtual string _MensajeNingunPeriodoLiquidado() {
            return "No hay ningún periodo de " + _cIVA + " liquidado.";
        }

        protected virtual bool _LoadConfiguracion() {
            return true;
        }

        /// <summary>
        /// The checks run in order, and the first failure sets _Mensaje_Error and returns false.
        /// Consolidated companies come first, then a missing period on a non-annual model, then the
        /// receipt number for a complementary declaration, then the previous number for a
        /// substitutive one. The compliance exercise check runs only when tlExecute is true, and
        /// this method sets no message for it.
        /// </summary>
        protected virtual bool _PreValidateModel(bool tlExecute = false) {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"))) {
                _Mensaje_Error = "Opción no disponible en empresas consolidadas.";
                return false;
            }

            if (!_lAnual && string.IsNullOrWhiteSpace(_NumeroPeriodo)) {
                _Mensaje_Error = "Se ha de indicar el periodo del modelo.";
                return false;
            }

            if (_TipoDeclaracion == eTipoDeclaracion.Complementaria
                && string.IsNullOrWhiteSpace(_NumeroJustificante)) {
                _Mensaje_Error = "Es necesario especificar el número de justificante.";
                return false;
            }

            if (_TipoDeclaracion == eTipoDeclaracion.Sustitutiva
                && string.IsNullOrWhiteSpace(_NumeroDeclaracionAnterior)) {
                _Mensaje_Error = "Es necesario especificar el número de declaración anterior.";
                return false;
            }

            if (tlExecute && !ValidEjercicioCompliance()) {
                return false;
            }

            return true;
        }

        protected virtual bool _BefofePrepareData() {
            return true;
        }

        protected virtual bool _AfterPrepareData() {
            return true;
        }

        protected virtual string _BoxResultado() {
            return string.Empty;
        }

        /// <summary>
        /// The first element of _cEjercicios is overwritten with _cAny and then, for a split
        /// exercise, with _cEjercicioPartido. The array stays changed after the call.
        /// _PeriodoLiquidacion must have created it with at least one element. A fresh table for
        /// each run keeps the first result set's rows from being appended twice. Only the last
        /// query's success is returned.
        /// </summary>
        protected bool _ConsultaModelo(string tcSql) {
            var lcOk = true;
            DataTable ldtTemp = new DataTable();

            _cEjercicios[0] = _cAny;

            lcOk = DB.SQLExecEjer(tcSql, ref ldtTemp, _cEjercicios);
            _DataTableToRegistrosFiscales(ldtTemp);

            if (this._lEjercicio_Partido && !string.IsNullOrWhiteSpace(_cEjercicioPartido)) {
                ldtTemp = new DataTable();
                _cEjercicios[0] = _cEjercicioPartido;

                lcOk = DB.SQLExecEjer(tcSql, ref ldtTemp, _cEjercicios);
                _DataTableToRegistrosFiscales(ldtTemp);
            }

            return lcOk;
        }

        /// <summary>
        /// Reads ivareper rows grouped by company, invoice, type and asi, and marks them devengado.
        /// The anual column is true when a row's liq_op differs from _nPeriodo. The self-join to
        /// the invoice named in siiorifra supplies CorrectedTransactionDate from its fecha and
        /// liq_orifra, which is 0 when there is no match. The WHERE fragments are joined with
        /// single spaces and no connector is added here.
        /// </summary>
        protected virtual bool _Devengado() {
            var lcSql = string.Empty;
            DataTable ldtTemp = new DataTable();

            lcSql = string.Concat(
                        "SELECT 'IVA_DEV' As t_registro",
                        ", i.empresa, i.numfra, i.tipo_iva, MAX(i.bimpo) AS bimpo, MAX(i.porcen_iva) AS porcen_iva ",
                        ", MAX(i.iva) AS iva, MAX(i.porcen_rec) AS porcen_rec, MAX(i.recargo) AS recargo, MAX(cli.cif) AS cif, MAX(cli.nombre) AS nombre, " +
                        " MAX(i.cif) As cifiva, MAX(i.nombre) AS nombreiva, ",
                        DB.SQLBit("i.comunitari"), " AS comunitari, MAX( ", DB.SQLNvl("cli.comunitari", "pro.comunitari"), ") AS comunita_c, ",
                        DB.SQLFalse(), " AS devolucion,", DB.SQLTrue(), " AS devengado,", DB.SQLFalse(), " AS nosujeta,", DB.SQLBit("t.inmovil"),
                        " AS servicio,", DB.SQLBit("t.b_inv"), " AS bien_inv, MAX(t.tipo_imp) AS tipo_imp, MAX(ti.descrip) AS d_impuesto,",
                        DB.SQLBit("t.igic_impli"), " AS igic_impli, MAX(ti.por_real) AS por_real, ", DB.SQLBit("i.critcaja"),
                        " AS critcaja,", DB.SQLIif(string.Concat("MAX(i.liq_op) <> ", DB.SQLString(_nPeriodo)), DB.SQLTrue(), DB.SQLFalse()), " AS anual,",
                        DB.SQLFalse(), " AS proaplicar,", DB.SQLFalse(), " AS pronodeduc, MAX(i.liq_op) AS liq_op, MAX(", DB.SQLNvl("im.liq_op", "0"), ") AS liq_orifra, MAX(i.siiorifra) AS siiorifra, MAX(i.siiorieje) AS siiorieje, MAX(im.fecha) AS ",
                        "CorrectedTransactionDate, MAX(a.numero) AS asiento, MAX(a.fecha) AS fechaasiento, MAX(a.operacion) AS operacion ",
                        "FROM [multiples_ejercicios].dbo.ivareper i ",
                        " LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva",
                        " LEFT JOIN [multiples_ejercicios].dbo.clientes cli ON i.cuenta=cli.codigo",
                        " LEFT JOIN [multiples_ejercicios].dbo.proveed pro ON i.cuenta=pro.codigo",
                        " LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = i.empresa AND a.asi = i.asi AND a.factura = i.numfra",
                        " LEFT JOIN [multiples_ejercicios].dbo.ivareper im ON im.empresa = i.empresa AND im.numfra = i.siiorifra AND i.siiorieje = ", DB.SQLString(_cEjercicio),
                        " LEFT JOIN ", DB.SQLDatabase("comunes", "tiposimp"), " ti ON ti.codigo = t.tipo_imp ",
                        " WHERE ", EW_GLOBAL._Consolida("i.Empresa"),
                        " ", _WhereTiposExcluidos("i"),
                        " ", _WhereTipoTerritorio(),
                        " ", _WhereLiquidacionFecha(),
                        " GROUP BY i.empresa, i.numfra, i.tipo_iva, i.asi"
                        );

            var lcOk = DB.SQLExecEjer(lcSql, ref ldtTemp, _cEjercicios);
            _DataTableToRegistrosFiscales(ldtTemp);
            return lcOk;
        }

        /// <summary>
        /// Mirrors _Devengado on ivasopor, but grouping and the self-join also use cuenta.
        /// CorrectedTransactionDate comes from the original row's fecha_asi. Proaplicar, pronodeduc
        /// and deduce are read from the data rather than set to false. The tipo and tipo_conf
        /// columns are returned as seven-space strings.
        /// </summary>
        protected virtual bool _Deducible() {
            string lcSql = string.Empty;
            DataTable ldtTemp = new DataTable();

            lcSql = string.Concat(
                           "SELECT 'IVA_DED' As t_registro,'       ' AS tipo, '       ' AS tipo_conf",
                           ", i.empresa, i.cuenta, i.numfra, i.tipo_iva, MAX(i.bimpo) AS bimpo, MAX(i.porcen_iva) AS porcen_iva ", 
                           ", MAX(i.iva) AS iva, MAX(i.porcen_rec) AS porcen_rec, MAX(i.recargo) AS recargo, MAX(pro.cif) AS cif, MAX(pro.nombre) AS nombre, ",
                           " MAX(i.cif) As cifiva, MAX(i.nombre) AS nombreiva, ",
                           DB.SQLBit("i.comunitari") , " AS comunitari, MAX(pro.comunitari) AS comunita_c,",
                           DB.SQLFalse() , " AS devolucion, ", DB.SQLFalse(), " AS tratamientonacional, ",
                           DB.SQLFalse(), " AS devengado,", DB.SQLFalse(), " AS isp,", DB.SQLFalse(), " AS nosujeta,", DB.SQLBit("t.inmovil"),
                           " AS servicio,", DB.SQLBit("t.b_inv"), " AS bien_inv, MAX(t.tipo_imp) AS tipo_imp, MAX(ti.descrip) AS d_impuesto,",
                           DB.SQLBit("t.igic_impli"), " AS igic_impli, MAX(ti.por_real) AS por_real, ", DB.SQLBit("i.critcaja"),
                           " AS critcaja,", DB.SQLIif(string.Concat("MAX(i.liq_op) <> ", DB.SQLString(_nPeriodo)), DB.SQLTrue(), DB.SQLFalse()) ," AS anual,",
                           DB.SQLBit("i.proaplicar") ," AS proaplicar , ", DB.SQLBit("i.pronodeduc") , " AS pronodeduc,", 
                           DB.SQLBit("t.deduce"), " AS deduce,",
                           Environment.NewLine, " MAX(i.liq_op) AS liq_op, MAX(", DB.SQLNvl("im.liq_op", "0"), ") AS liq_orifra, MAX(i.siiorifra) AS siiorifra, MAX(i.siiorieje) AS siiorieje,",
                           "MAX(im.fecha_asi) AS CorrectedTransactionDate, MAX(a.numero) AS asiento, MAX(a.fecha) AS fechaasiento, MAX(a.operacion) AS operacion ",
                           "FROM [multiples_ejercicios].dbo.ivasopor i ",
                           " LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva",
                           " LEFT JOIN [multiples_ejercicios].dbo.proveed pro ON i.cuenta=pro.codigo",
                           " LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = i.empresa AND a.asi = i.asi AND a.factura = i.numfra",
                           " LEFT JOIN [multiples_ejercicios].dbo.ivasopor im ON im.empresa = i.empresa AND im.numfra = i.siiorifra AND im.cuenta = i.cuenta AND i.siiorieje = ", DB.SQLString(_cEjercicio),
                           " LEFT JOIN ", DB.SQLDatabase("comunes", "tiposimp"), " ti ON ti.codigo = t.tipo_imp ",
                           " WHERE ", EW_GLOBAL._Consolida("i.Empresa"),
                           " ", _WhereTiposExcluidos("i"),
                           " ", _WhereTipoTerritorio(),
                           " ", _WhereLiquidacionFecha(),
                           " GROUP BY i.empresa, i.numfra, i.cuenta, i.tipo_iva, i.asi "
                        );
            var lcOk = DB.SQLExecEjer(lcSql, ref ldtTemp, _cEjercicios);
            _DataTableToRegistrosFiscales(ldtTemp);
            return lcOk;
        }
    }
}
