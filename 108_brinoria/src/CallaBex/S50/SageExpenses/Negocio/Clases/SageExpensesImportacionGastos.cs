/*
 * Imports pending expense sheets from Sage Expenses into Sage 50 accounting entries for one
 * company, behind a progress bar and a closing dialog. The main import checks that the company is
 * connected, fetches the pending sheets, resolves a report id for each one, and looks for entries
 * that already carry those ids. If such entries exist, the user chooses to delete and recreate
 * them, to create new ones alongside, or to skip those ids; the choice travels through the _accion
 * field to the main switch. After every sheet is processed, the method sorts the entry numbers in
 * numAsientos, logs the outcome and opens a listing. The instance lists reportId_Importar and
 * numAsientos are cleared at the start of a run and read after the per-sheet loop.
 */
using Sage.DorneNo.Connector.OnPremise;
using brinoria.botones.Clases;
using brinoria.contabilidad;

using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using CallaBex.S50.SageExpenses.DataAccess;
using SN_SageExpenses_Connector.BizRules;
using System;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.Serialization.Json;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using System.Windows;
using brinoria.enumerations;
using System.Windows.Forms;
using CallaBex.S50.SageExpenses.Visual;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using CallaBex.S50.SageNetwork.Negocio;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;
using SageExpensesImportacionGastosDA = CallaBex.S50.LanteLix.DataAccess.LanteLixImportacionGastosDA;
using ISageExpensesImportacionGastosDA = CallaBex.S50.LanteLix.DataAccess.ILanteLixImportacionGastosDA;

namespace CallaBex.S50.SageExpenses.Negocio.Clases
{
    public partial class SageExpensesImportacionGastos
    {
        //Constantes
        private const int TIPO_SERVICIO_SAGE_EXPENSES = 1;

        /// <summary>
        /// Field initializers run before the constructor body, so both values are read from the
        /// global variables once, when the object is built.
        /// </summary>
        private readonly string _ejercicioActual = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
        private readonly string _divisaActual = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
        private readonly string _codigoEmpresa;
        private readonly ISageExpensesImportacionGastosDA _dataAccess;
        private readonly SageExpensesEnvironment.SageExpensesEnv _entorno;
        private readonly ISageExpensesSincroDA _dataAccessSincro;
        private SageSXSEnvironment entornoComponente;
        private SageExpensesLogic findityBizRule;
        /// <summary>
        /// Entry numbers kept as numeric strings; they feed the summary text and the first/last
        /// range of the entry listing, and each run clears them.
        /// </summary>
        private List<string> numAsientos = new List<string>();
        /// <summary>
        /// Holds the name of an AccionesAsientoImportar member as a string, so the main switch can
        /// compare it with nameof values.
        /// </summary>
        private string _accion;
        private frmProgreso _oFrmProgreso;
        private int _nValorPrcProgressBar;
        /// <summary>
        /// The report ids still due for import after the user's choice on existing entries; only a
        /// fresh copy of the run's ids is ever filtered.
        /// </summary>
        private List<string> reportId_Importar = new List<string>();

        [ExcludeFromCodeCoverage]
        public SageExpensesImportacionGastos(string codigoEmpresa)
        {
            _codigoEmpresa = codigoEmpresa;
            _dataAccess = new SageExpensesImportacionGastosDA();
            _dataAccessSincro = new SageExpensesSincroDA();
            // An enum's ToString yields the member name, so this stores "NoRecords", which no case
            // of the main switch matches; it changes only when the options dialog is shown.
            _accion = Convert.ToString(AccionesAsientoImportar.NoRecords);
            _entorno = SageExpensesEnvironment.Instance.CurrentEnv;
        }

        [ExcludeFromCodeCoverage]
        public async Task ImportarHojasGastosDesdeSageExpenses()
        {
            int lnContador = 0;
            bool incidencias = false;
            ProgressBarInicializar("Importando gastos desde Sage Expenses...", 100);
            try
            {
                // Validamos que la empresa/organización Sage 50
                // esté conectada con Sage Expenses
                if (!ValidarEmpresaConectada())
                {
                    FUNCTIONS._MessageBox("La empresa no está conectada a Sage Expenses. No se pueden importar gastos.", "Importación de gastos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ProgressBarCerrar();
                    return;
                }

                ProgressBarMover(0);

                // Obtenemos las hojas de gastos pendientes en Sage Expenses
                List<string> hojasGastosPendientes = await ObtenerHojasGastosPendientes();
                List<string> reportId = new List<string>();
                reportId_Importar.Clear();
                numAsientos.Clear();

                // A null or empty result ends the run here, before any entry is looked up or
                // deleted.
                if (hojasGastosPendientes == null || hojasGastosPendientes.Count == 0)
                {
                    FUNCTIONS._MessageBox("No existen gastos pendientes de importar.", "Importación de gastos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ProgressBarCerrar();
                    return;
                }

                List<string> reportIdBloqueados = new List<string>();
                Dictionary<string, string> AsientosWithReportIdImportados = new Dictionary<string, string>();

                string strReportID = string.Empty;
                foreach (string id in hojasGastosPendientes)
                {
                    // Sheets whose resolved id is null or empty are left out of reportId, so they
                    // never take part in the duplicate-entry check.
                    strReportID = await GestionarHojaGastos_PreviaGenerarAsientos(id);
                    if (!string.IsNullOrEmpty(strReportID))
                        reportId.Add(strReportID);
                }

                // A separate copy: later removals from reportId_Importar leave reportId whole, and
                // reportId is still needed for the deletion and VaciarSeRepid calls.
                reportId_Importar = new List<string>(reportId);

                // Si hay asientos con reportID ya existentes, se le pregunta
                // al usuario si desea eliminar los asientos o cancelar el proceso
                AsientosWithReportIdImportados = ComprobacionesCoincideReportIdAsientos(reportId);
                // With no existing entries _accion keeps its earlier value; on a new instance that
                // is "NoRecords", so no case runs and reportId_Importar keeps every id.
                switch (_accion)
                {
                    case nameof(AccionesAsientoImportar.DeleteAndNew):
                        // The blocked report ids are appended to reportIdBloqueados through the
                        // ref parameter; the returned text lists the blocked entry numbers, or is
                        // empty when none are blocked.
                        var result = ConsultaEliminarAsientos(AsientosWithReportIdImportados, ref reportIdBloqueados);
                        // Copied so that dropping the blocked ids for the deletion does not shrink
                        // reportId itself.
                        List<string> listaFiltrada = new List<string>(reportId);

                        if (!string.IsNullOrEmpty(result))
                        {
                            // Yes keeps the blocked ids in the import and only clears them with
                            // VaciarSeRepid; No deletes the unblocked entries and also removes the
                            // blocked ids from reportId_Importar, so those sheets are not imported
                            // again.
                            if (FUNCTIONS._MessageBox("Existen asientos que no se pueden eliminar porque están bloqueados por Sage 50" + Environment.NewLine + "Asientos: {" + result + "}" + Environment.NewLine + Environment.NewLine + "¿Desea añadirlos sin eliminar los ya existentes?", "Importación de gastos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                if (reportIdBloqueados != null && reportIdBloqueados.Count > 0)
                                {
                                    _dataAccess.VaciarSeRepid(reportIdBloqueados, _codigoEmpresa);
                                }

                                RemoveRegistrosLista(listaFiltrada, reportIdBloqueados);
                                if (listaFiltrada != null && listaFiltrada.Count > 0)
                                {
                                    _dataAccess.EliminarAsientosReportId(listaFiltrada, _codigoEmpresa);
                                }
                            }
                            else
                            {
                                RemoveRegistrosLista(listaFiltrada, reportIdBloqueados);
                                if (listaFiltrada != null && listaFiltrada.Count > 0)
                                {
                                    _dataAccess.EliminarAsientosReportId(listaFiltrada, _codigoEmpresa);
                                }
                                RemoveRegistrosLista(reportId_Importar, reportIdBloqueados);
                            }
                        }
                        else
                        {
                            // Nothing is blocked, so every report id that has existing entries
                            // loses them before the import.
                            if (listaFiltrada != null && listaFiltrada.Count > 0)
                            {
                                _dataAccess.EliminarAsientosReportId(listaFiltrada, _codigoEmpresa);
                            }
                        }
                        break;
                    case nameof(AccionesAsientoImportar.CreatedNew):
                        // Existing entries are kept, and VaciarSeRepid runs over every resolved
                        // report id, not just those with existing entries.
                        _dataAccess.VaciarSeRepid(reportId, _codigoEmpresa);
                        break;
                    case nameof(AccionesAsientoImportar.Cancel):
                        if (AsientosWithReportIdImportados != null && AsientosWithReportIdImportados.Count > 0)
                        {
                            // Only ids that already have entries are removed, so sheets without
                            // earlier entries are still imported.
                            List<string> reportIdUnicos = ObtenerReportIdUnicos(AsientosWithReportIdImportados);
                            RemoveRegistrosLista(reportId_Importar, reportIdUnicos);
                        }
                        break;
                }


                // This loop walks every pending sheet, not the filtered reportId_Importar list.
                foreach (string id in hojasGastosPendientes)
                {
                    lnContador++;
                    // Integer percentage of sheets done; with 3 sheets the bar moves to 33, 66 and
                    // 100.
                    ProgressBarMover((lnContador * 100) / hojasGastosPendientes.Count);
                    var result1 = await GestionarHojaGastos(id);
                    // Once any sheet returns true, incidencias stays true for the rest of the run.
                    incidencias = result1 ? result1 : incidencias;

                }

                string asientosImportados = string.Empty;
                if (numAsientos != null && numAsientos.Count > 0)
                {
                    // Ordenar la lista numéricamente
                    numAsientos.Sort((x, y) => int.Parse(x).CompareTo(int.Parse(y)));
                    asientosImportados = string.Join(",", numAsientos);
                }

                string reportName = $"Importación de asientos de gastos de Sage Expenses. Asientos de gastos importados: {asientosImportados}";
                if (!incidencias)
                {
                    SageExpensesLogDA._Log(_codigoEmpresa, (int)ELog.TIPOLOG.importacion, "", "", (int)ELog.NIVELLOG.infor, $"El proceso de importación de gastos se ha completado sin incidencias.", "");
                    // A sync-log record is written only on a run with no incidents; a run with
                    // incidents only gets the log line below.
                    _dataAccessSincro.CrearRegistroSinclog(TipoSincronizacion.ImportacionGastos, _codigoEmpresa, reportName, (int)ELog.TIPOESTADOSINCRO.sincroitodocorrecto);
                }
                else
                {
                    SageExpensesLogDA._Log(_codigoEmpresa, (int)ELog.TIPOLOG.importacion, "", "", (int)ELog.NIVELLOG.infor, "El proceso de importación de asientos ha finalizado con incidencias. Revise los datos en Sage Expenses.", "");
                }
            }
            catch (Exception ex)
            {
                SageExpensesLogDA._Log(_codigoEmpresa, (int)ELog.TIPOLOG.importacion, "", "", (int)ELog.NIVELLOG.error, $"Error al importar gastos desde Sage Expenses: {ex.Message}", ex.StackTrace);
                // incidencias keeps whatever value it had when the exception was thrown, and the
                // closing dialog below is shown with that value.
                FUNCTIONS._MessageBox("El proceso de importación de asientos ha finalizado con incidencias.Revise los datos en Sage Expenses.", "Importación de gastos", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The early returns inside the try leave the whole method, so they close the progress
            // bar themselves; these lines run after the try or the catch.
            ProgressBarMover(100);
            ProgressBarCerrar();
            MostrarFormularioMensajeLink(incidencias);
        }

        /// <summary>
        /// Muestra el mensaje de fin de importación y abre el listado correspondiente
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void MostrarFormularioMensajeLink(bool incidencia = false)
        {
            // Nothing further happens unless the dialog returns OK.
            frmImportacionGastosMensajeLink frm = new frmImportacionGastosMensajeLink(incidencia);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (incidencia == true)
                {
                    btListados btlECTListado = new btListados()
                    {
                        _NombreListado = "REG_COMUNICACIONES",
                        _ShowDialog = true,
                        _NavegacionDirecta = true,
                        _TipoServicio = TipoServicioSage.SageExpenses
                    };
                    btlECTListado._ConfiguradorListado = (listado) =>
                    {
                        if (listado is RegistroComunicacionesSC registroComunicacionesSCList)
                        {

                            // Only the CULMINADOS_ERRORES state is ticked, so the communications
                            // listing opens filtered to that state.
                            registroComunicacionesSCList._ListaTipoEstadosConfiguracion = new Dictionary<int, bool>
                                {
                                    {(int)RegistroComunicacionesSC.FiltroEstados.TERMINADOS, false},
                                    {(int)RegistroComunicacionesSC.FiltroEstados.PENDIENTES, false},
                                    {(int)RegistroComunicacionesSC.FiltroEstados.ERRORES, false},
                                    {(int)RegistroComunicacionesSC.FiltroEstados.CULMINADOS_ERRORES, true},
                                };
                        }
                    };
                    var TipoComnicado = new ConfiguradorFiltroVisual();
                    TipoComnicado._Unico = "9";
                    var cuentahasta = new ConfiguradorFiltroVisual();
                    // Sets the upper date of the filter to today's date in the current culture's
                    // short format.
                    cuentahasta._Unico = DateTime.Now.ToShortDateString();
                    btlECTListado._DefaultValues.Add("txtTipoComunicadoUnico", TipoComnicado._Unico);
                    btlECTListado._DefaultValues.Add("txtCuentaHasta", cuentahasta._Unico);
                    btlECTListado._DefaultValues.Add("ewchklistListaselecc", true);

                    btlECTListado.PerformClick();
                }
                else
                {
                    // A clean run that produced no entry numbers opens no listing.
                    if (numAsientos == null || numAsientos.Count == 0)
                        return;

                    btListados btlECTListado = new btListados()
                    {
                        _NombreListado = "L_ASSCOM",
                        _ShowDialog = true,
                        _NavegacionDirecta = true,
                        _TipoServicio = TipoServicioSage.SageExpenses
                    };
                    var aux1 = new ConfiguradorFiltroVisual();
                    // numAsientos was sorted numerically in the import, so the first and last
                    // items are its lowest and highest numbers; for 2,9,10 the range is 2 to 10.
                    aux1._Desde = numAsientos[0].ToString();
                    aux1._Hasta = numAsientos[numAsientos.Count - 1].ToString();
                    btlECTListado._DefaultValues.Add("txtAsientoDesdeHasta", aux1);
                    btlECTListado.PerformClick();

                }
            }
        }


        /// <summary>
        /// Removes from Lista1, in place, every item found in Lista2; if either list is null or
        /// empty, nothing changes.
        /// </summary>
        private void RemoveRegistrosLista(List<string> Lista1, List<string> Lista2)
        {
            if (Lista1 != null && Lista1.Count > 0 && Lista2 != null && Lista2.Count > 0)
            {
                Lista1.RemoveAll(id => Lista2.Contains(id));
            }
        }

        /// <summary>
        /// Keys are entry identifiers and values are report ids; for {A:"r1", B:"r1", C:""} the
        /// result is ["r1"], because duplicates collapse and empty ids are skipped.
        /// </summary>
        private List<string> ObtenerReportIdUnicos(Dictionary<string, string> asientosWithReportIdImportados)
        {
            if (asientosWithReportIdImportados == null)
            {
                return new List<string>();
            }

            // Usamos HashSet para garantizar que los ReportId sean únicos
            HashSet<string> reportIdUnicos = new HashSet<string>();

            foreach (var kvp in asientosWithReportIdImportados)
            {
                // kvp.Value es el ReportId
                if (!string.IsNullOrEmpty(kvp.Value))
                {
                    reportIdUnicos.Add(kvp.Value);
                }
            }

            // Devolvemos la lista
            return new List<string>(reportIdUnicos);
        }


        /// <summary>
        /// Builds an Asientos from each entry identifier and checks whether Sage 50 allows the
        /// entry to be deleted. Only a report id found blocked is marked as processed, so one
        /// blocked entry marks its whole report id and later entries with that id are skipped.
        /// Entries whose report ids are not blocked are each checked, and reportIdBloqueados gets
        /// at most one item per report id.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private string ConsultaEliminarAsientos(Dictionary<string, string> AsientosWithReportIdImportados, ref List<string> reportIdBloqueados)
        {
            // Usaremos HashSet para almacenar los números de asiento (int)
            // asegurando que no se repitan si pertenecen al mismo reportId.
            HashSet<int> numerosAsientos = new HashSet<int>();

            // Para no reintentar el mismo reportId múltiples veces:
            HashSet<string> reportIdProcesados = new HashSet<string>();

            foreach (var kvp in AsientosWithReportIdImportados)
            {
                string diario = kvp.Key;
                string reportId = kvp.Value;           // ReportId

                // Si ya procesamos ese reportId en una iteración previa, lo omitimos
                if (reportIdProcesados.Contains(reportId))
                    continue;

                Asientos asientoToEliminar = new Asientos(diario, eTipoOrigenAsiento.Defecto);
                if (asientoToEliminar != null)
                {
                    // Entries whose number is zero or below are not counted as blocked.
                    if (asientoToEliminar._Numero > 0)
                    {
                        if (!asientoToEliminar._SePuedeBorrarAsiento())
                        {
                            reportIdProcesados.Add(reportId);
                            numerosAsientos.Add(asientoToEliminar._Numero);
                            reportIdBloqueados.Add(reportId);
                        }
                    }
                }
            }

            // The caller takes an empty string to mean that no entry is blocked.
            if (numerosAsientos.Count <= 0)
            {
                return string.Empty;
            }

            string asientosResult = string.Join(",", numerosAsientos);

            return asientosResult;

        }


        /// <summary>
        /// Given an empty or null list, this returns an empty dictionary without querying and
        /// leaves _accion unchanged. When entries with those report ids exist, the modal options
        /// dialog sets _accion; any other value from the dialog leaves _accion unchanged. The
        /// result may be null when the data access returns null.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private Dictionary<string, string> ComprobacionesCoincideReportIdAsientos(List<string> reportId)
        {
            Dictionary<string, string> asientosWithReportIdImportados = new Dictionary<string, string>();
            if (reportId != null && reportId.Count > 0)
            {
                asientosWithReportIdImportados = _dataAccess.GetAsientosConReportIdsExistentes(reportId, _codigoEmpresa);

                if (asientosWithReportIdImportados == null || asientosWithReportIdImportados.Count == 0)
                {
                    return asientosWithReportIdImportados;
                }

                frmOpcionesAsientoGastoImportado frmOpciones = new frmOpcionesAsientoGastoImportado();
                frmOpciones.ShowDialog();

                switch (frmOpciones._AccionesAsientoImportar)
                {
                    case AccionesAsientoImportar.DeleteAndNew:
                        _accion = Convert.ToString(AccionesAsientoImportar.DeleteAndNew);
                        break;
                    case AccionesAsientoImportar.CreatedNew:
                        _accion = Convert.ToString(AccionesAsientoImportar.CreatedNew);
                        break;
                    case AccionesAsientoImportar.Cancel:
                        _accion = Convert.ToString(AccionesAsientoImportar.Cancel);
                        break;
                    default:
                        break;
                }
            }
            return asientosWithReportIdImportados;
        }

        /// <summary>
        /// Returns null for null or empty input; otherwise copies the characters one by one into a
        /// SecureString and makes it read-only so it cannot be changed afterwards.
        /// </summary>
        private SecureString ConvertToSecureString(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }

            var securePassword = new SecureString();

            foreach (char c in input)
            {
                securePassword.AppendChar(c);
            }

            securePassword.MakeReadOnly();

            return securePassword;
        }

        /// <summary>
        /// Comprueba si la empresa/organización Sage 50
        /// está conectada con Sage Expenses
        /// </summary>
        /// <returns></returns>
        private bool ValidarEmpresaConectada()
        {
            // The using block disposes the data-access object even when the check throws.
            using (var empresaDA = new SageExpensesEmpresaDA())
            {
                return empresaDA.EmpresaConectada(_codigoEmpresa);
            }
        }

        /// <summary>
        /// Obtiene el entorno de ejecución del componente
        /// </summary>
        /// <returns>SageSXSEnvironment</returns>
        private SageSXSEnvironment ObtenerEntornoComponente()
        {
            // Only the internal sandbox and production environments map to a component
            // environment; any other value throws NotSupportedException.
            switch (_entorno)
            {
                case SageExpensesEnvironment.SageExpensesEnv.Sandbox_internal:
                    return SageSXSEnvironment.Sandbox;
                case SageExpensesEnvironment.SageExpensesEnv.Production:
                    return SageSXSEnvironment.Production;
                default:
                    throw new NotSupportedException($"SageExpenses environment not supported {_entorno}.");
            }
        }
    }
}
