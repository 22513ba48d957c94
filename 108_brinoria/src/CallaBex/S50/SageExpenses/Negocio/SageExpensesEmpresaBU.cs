/*
 * Manages one company's link to the expenses service. It reports whether the company is connected
 * and reads sync values from the rows that the data access object returns for the company code. It
 * also drives the user-facing flows for onboarding, disconnecting, sending data and importing
 * expenses. Each flow runs its checks in a fixed order: internet access, whether the company is
 * being edited, user rights, and whether the current exercise is the default one. On the first
 * failure it shows a message box and stops; otherwise it hands the work to
 * SageExpensesSincroControler.Instance.Methods or SageExpensesConnectorWizard. Among the rows, the
 * one with an empty ErpKey supplies the company-level dates, frequency and ids.
 * GestionExpiracionLicencia disconnects the connected companies when the licence lapses, marks
 * them with an autobaja flag, and reconnects the flagged ones once the licence check passes again.
 */
using CallaBex.S50.AddonsVirtuales;
using CallaBex.S50.SageExpenses.DataAccess;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Visual;
using Sage.DorneNo.Connector.OnPremise.BizRules;
using Sage.DorneNo.Connector.OnPremise.TextPersonalization;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CallaBex.S50.SageNetwork.Negocio;
using Sage.DorneNo.Connector.OnPremise.BizRules;

namespace CallaBex.S50.SageExpenses.Negocio
{
    /// <summary>
    /// Each instance is bound to one company, and every parameterless query uses that company's
    /// code. DesconectarYBorrarEmpresa builds a separate instance for each code it processes.
    /// </summary>
    public class SageExpensesEmpresaBU
    {
        /// <summary>
        /// Read live on every call, so the state, required fields and Guid checks always see the
        /// company's current values, including unsaved edit state.
        /// </summary>
        private readonly brinoria.empresa.Empresa _oEmpresa;
        /// <summary>
        /// Runs _OtrosProcesosAddons after each Borrar and on each timer tick.
        /// </summary>
        private SageExpensesAddon objAddons;
        /// <summary>
        /// Only the read queries go through this field. Writes such as ActualizarDeletedEmpresa,
        /// GuardarDatosSincronizacion and GetEjercicioPredeterminado use their own
        /// SageExpensesEmpresaDA, so an injected double does not receive them.
        /// </summary>
        private ISageExpensesEmpresaDA accesoDatos;
        private string CodigoEmpresa => _oEmpresa._Codigo;
        [ExcludeFromCodeCoverage]
        protected string GuidId => _oEmpresa._Guid_Id;
        public DateTime _FechaEnvio { get { return FechaEnvio; } set { FechaEnvio = value; } }

        /// <summary>
        /// Starts as the moment the instance was created, unless it is set through _FechaEnvio.
        /// </summary>
        private DateTime FechaEnvio = DateTime.Now;

        private SageExpensesEmpresaBU(brinoria.interficies.IEmpresa @object) { }
        /// <summary>
        /// Pairs the company with a new SageExpensesEmpresaDA as the query source.
        /// </summary>
        public SageExpensesEmpresaBU(brinoria.empresa.Empresa empresa) : this(empresa, new SageExpensesEmpresaDA()) { }
        /// <summary>
        /// Takes the data access object as a parameter, so the read queries can run against a
        /// replacement implementation.
        /// </summary>
        public SageExpensesEmpresaBU(brinoria.empresa.Empresa empresa, ISageExpensesEmpresaDA da) {

            _oEmpresa = empresa;
            if (objAddons == null) objAddons = new SageExpensesAddon();
            accesoDatos = da;
        }
        public bool EmpresaConectada() { return EmpresaConectada(CodigoEmpresa); }
        /// <summary>
        /// Connected means Get returned at least one row and the first row is not Deleted. Later
        /// rows are ignored: rows [Deleted=false, Deleted=true] give true, and [Deleted=true,
        /// Deleted=false] give false. A null or empty result gives false.
        /// </summary>
        public bool EmpresaConectada(string codigo)
        {
            var empresaConectada = accesoDatos.Get(codigo);
            if (empresaConectada != null && empresaConectada.Any() && !empresaConectada.First().Deleted) return true;
            return false;
        }
        /// <summary>
        /// True only when some row has an empty ErpKey and EstadoSinc greater than zero. Deleted is
        /// not checked here, so a row with Deleted=true and EstadoSinc=1 still counts. A null or
        /// empty result gives false.
        /// </summary>
        public bool EmpresaConectadaSincronizada(string codigo)
        {
            var empresaConectada = accesoDatos.Get(codigo);
            if (empresaConectada != null && empresaConectada.Any())
            {
                return empresaConectada.Any(e => e.ErpKey == "" && e.EstadoSinc > 0);
            }
            return false;
        }

        [ExcludeFromCodeCoverage]
        public bool Borrar(Action callback, bool solicitarConfirmacion = true, int tipoDesconexion = 4, bool mostrarResultado = true, bool borrarEmpresa = false)
        {
            // Desconectar passes false here because it has already asked its own question, so the
            // user is not asked twice.
            if (solicitarConfirmacion && !ConfirmarBorrado()) return false;

            bool desconectado = true;

            // Writes go through a local data access object that is disposed at the end of the
            // block, independent of accesoDatos.
            using (SageExpensesEmpresaDA empresaDA = new SageExpensesEmpresaDA())
            {
                // The local Deleted flag is set before the remote offboarding starts. From that
                // point EmpresaConectada() already reports the company as disconnected, unless
                // the offboarding fails and the flag is restored.
                empresaDA.ActualizarDeletedEmpresa(CodigoEmpresa, true);
                try
                {
                    // Blocks the calling thread until Offboarding finishes. Task.Run starts the
                    // async work on a thread-pool thread, so its continuations do not need the
                    // blocked UI thread. GetResult rethrows the original exception rather than an
                    // AggregateException, and the catch below handles it.
                    Task.Run(async () => await SageExpensesSincroControler.Instance.Methods.Offboarding(CodigoEmpresa, GuidId, callback, tipoDesconexion, mostrarResultado, borrarEmpresa).ConfigureAwait(false)).GetAwaiter().GetResult();
                }
                catch (Exception ex)
                {
                    brinoria.db.DB.Registrar_Error(ex);
                    // Clearing Deleted again makes EmpresaConectada report the company as
                    // connected, matching the failed remote state.
                    empresaDA.ActualizarDeletedEmpresa(CodigoEmpresa, false);
                    desconectado = false;
                }
                // Runs after the offboarding whether it succeeded or failed, and before the add-on
                // processes.
                callback.Invoke();
                objAddons._OtrosProcesosAddons();
            }
            return desconectado;
        }

        /// <summary>
        /// Shows an OK/Cancel question whose OK button is relabelled "Borrar" through the
        /// dictionary. Only DialogResult.OK gives true; Cancel or closing the box gives false.
        /// </summary>
        public bool ConfirmarBorrado()
        {
            Dictionary<brinoria.formul.eBotonesMessagebox, string> dictionary = new Dictionary<brinoria.formul.eBotonesMessagebox, string>
            {
                { brinoria.formul.eBotonesMessagebox.Ok, "Borrar" }
            };
            string message = "La empresa que quieres borrar está conectada con Sage Expenses." +
                    " El proceso de borrar la empresa, realizará de forma" +
                    " automática la desconexión de Sage Expenses como paso previo." +
                    Environment.NewLine + Environment.NewLine +
                    "Pulsa el botón Borrar para confirmar que quieres borrar la empresa en Sage 50 y en Sage Expenses.";
            bool confirmado = false;
            if (brinoria.functions.FUNCTIONS._MessageBox(message, "Mantenimiento de empresa con Sage Expenses", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, dictionary) == DialogResult.OK)
            {
                confirmado = true;
            }

            return confirmado;
        }

        [ExcludeFromCodeCoverage]
        public void Desconectar(Action callback)
        {
            if (!IsSageExpensesOk())
            {
                string descripcionLog = "No se ha podido desconectar la empresa. Vuelva a intentarlo más tarde.";
                // The failed attempt is logged as an error under the SincroManual operation before
                // the user is warned.
                SageExpensesLogDA._Log(CodigoEmpresa, (int)SageExpensesLogDA.Operacion.SincroManual, "", "", (int)SageExpensesLogDA.TipoLog.error, descripcionLog, "");
                brinoria.functions.FUNCTIONS._MessageBox("No es posible ejecutar la desconexión de empresa" +
                        " porque no hay conexión a internet o hay alguna incidencia técnica." +
                        Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.",
                        "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                return;
            }

            if (EstaEnModificacion())
            {
                brinoria.functions.FUNCTIONS._MessageBox("Está editando la empresa." +
                            " Para poder desconectar la empresa" +
                            " debe guardar los cambios.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                return;
            }

            SXPUsuarioDA sxpUsuarioDA = new SXPUsuarioDA();

            // Null or empty means no administrator is registered for this company code, and the
            // disconnect is refused.
            string emailUsuarioAdmin = sxpUsuarioDA.ObtenerEmailAdministradorSXP(CodigoEmpresa);
            if (string.IsNullOrEmpty(emailUsuarioAdmin))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible desconectar empresa. Solo el usuario propietario de datos de Servicios cloud puede desconectar servicios.",
                        "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                return;
            }

            // wc_any and the default exercise are compared as strings. Any other value than the
            // default exercise refuses the disconnect and names the exercise to switch to.
            string anyo = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejercicioPredeterminado = string.Empty;
            using (SageExpensesEmpresaDA empresaDA = new SageExpensesEmpresaDA())
            {
                ejercicioPredeterminado = empresaDA.GetEjercicioPredeterminado();
            }
            if (anyo != ejercicioPredeterminado)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se puede desconectar la empresa porque no está situado en el ejercicio predeterminado. " +
                            Environment.NewLine + Environment.NewLine + "La desconexión de empresa solo" +
                            " se puede realizar desde el ejercicio " + ejercicioPredeterminado + ".",
                            "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Dictionary<brinoria.formul.eBotonesMessagebox, string> labelDictionary = new Dictionary<brinoria.formul.eBotonesMessagebox, string>
            {
                { brinoria.formul.eBotonesMessagebox.Ok, "Desconectar" }
            };
            string descConfirmacion = "Pulsa 'Desconectar' para que la empresa deje de estar conectada" +
                        " con el servicio de Sage Expenses, esto implicará que ya no" +
                        " podrás enviar datos ni importar gastos. " +
                        Environment.NewLine + Environment.NewLine + "Antes de realizar" +
                        " la desconexión asegúrate que has importado todos los gastos.";
            // Button2, Cancel, is the default, so pressing Enter does not disconnect.
            if (brinoria.functions.FUNCTIONS._MessageBox(descConfirmacion,
                "Desconectar empresa de Sage Expenses", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, labelDictionary) == DialogResult.OK)
            {
                Borrar(callback, false);
            }
        }

        /// <summary>
        /// Validation errors are shown as an information box. ValidarContinuarImportarGastos then
        /// checks that the service is reachable and that the current exercise is the default one;
        /// only after both does the import start.
        /// </summary>
        public void ImportarGastos(Action callback)
        {
            string error;
            if (ErroresValidacionImportarGastos(out error))
            {
                brinoria.functions.FUNCTIONS._MessageBox(error, "Conexión con Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                return;
            }

            if (!ValidarContinuarImportarGastos()) return;
            SageExpensesSincroControler.Instance.Methods.ImportarGastos(CodigoEmpresa, callback);
        }

        /// <summary>
        /// Same first checks as the import. A non-default exercise only asks for confirmation here
        /// instead of refusing. The data is sent with TipoSincronizacion.EnvioDatos.
        /// </summary>
        public void Sincronizar( Action callback)
        {
            string error;
            if (ErroresValidacionSincronizacion(out error))
            {
                brinoria.functions.FUNCTIONS._MessageBox(error, "Conexión con Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                return;
            }

            if (!ValidarContinuarSincronizacion()) return;

            SageExpensesSincroControler.Instance.Methods.SincronizarTodo(CodigoEmpresa, TipoSincronizacion.EnvioDatos, callback);

        }

        /// <summary>
        /// Called periodically; it creates the add-on object if needed and then runs its pending
        /// processes.
        /// </summary>
        public void AccionesTimer()
        {
            if (objAddons == null)
            {
                objAddons = new SageExpensesAddon();
            }
            objAddons._OtrosProcesosAddons();
        }
        public void AbrirInbox()
        {
            brinoria.functions.FUNCTIONS._MessageBox("Falta por implementar ", "Temporal durante desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public void AbrirCuenta()
        {
            brinoria.functions.FUNCTIONS._MessageBox("Falta por implementar ", "Temporal durante desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public void AbrirPortal()
        {
            brinoria.functions.FUNCTIONS._MessageBox("Falta por implementar ", "Temporal durante desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Uses the first row whose ErpKey is exactly "". A null ErpKey does not match. Returns
        /// null when Get returns null or no row matches.
        /// </summary>
        public DateTime? FechaUltimaSincronizacion()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null)
            {
                if (temp.Any(e => e.ErpKey == ""))
                {
                    return temp.Where(e => e.ErpKey == "").First().FechaSinc;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike the neighbouring getters, this one takes the first row whatever its ErpKey is. It
        /// returns null when the result is null or empty.
        /// </summary>
        public DateTime? FechaUltimaSincroAuto()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null && temp.Any())
            {
                return temp.First().UltFechaSinc;
            }

            return null;
        }

        /// <summary>
        /// Reads FreqSinc from the company-level row. Without such a row it falls back to the
        /// numeric value of FrecSincroDatos.minutos30.
        /// </summary>
        public int FrecuenciaSincroAuto()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null)
            {
                if (temp.Any(e => e.ErpKey == ""))
                {
                    return temp.Where(e => e.ErpKey == "").First().FreqSinc;
                }
            }

            return Convert.ToInt32(brinoria.functions.FrecSincroDatos.minutos30); //por defecto
        }

        /// <summary>
        /// Without a company-level row it returns the current time, so callers cannot tell a stored
        /// date from a missing one.
        /// </summary>
        public DateTime FechaEnvSincroAuto()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null)
            {
                if (temp.Any(e => e.ErpKey == ""))
                {
                    return temp.Where(e => e.ErpKey == "").First().FechaEnv;
                }

            }

            return System.DateTime.Now;
        }

        /// <summary>
        /// Returns the trimmed DatasetId of the first row with an empty ErpKey, or an empty string
        /// when there is no such row.
        /// </summary>
        public string DataSetId()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null)
            {
                if (temp.Any(e => e.ErpKey == ""))
                {
                    var se = temp.Where(e => e.ErpKey == "").First();

                    if (se == null) return string.Empty;

                    return se.DatasetId.Trim();
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// Same lookup as DataSetId, returning the trimmed BusinessId.
        /// </summary>
        public string BusinessId()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null)
            {
                if (temp.Any(e => e.ErpKey == ""))
                {
                    var se = temp.Where(e => e.ErpKey == "").First();

                    if (se == null) return string.Empty;

                    return se.BusinessId.Trim();
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// Same lookup as DataSetId, returning the trimmed InstanceId.
        /// </summary>
        public string InstanceId()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null)
            {
                if (temp.Any(e => e.ErpKey == ""))
                {
                    var se = temp.Where(e => e.ErpKey == "").First();

                    if (se == null) return string.Empty;

                    return se.InstanceId.Trim();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same lookup as DataSetId, returning the trimmed NetworkId.
        /// </summary>
        public string NetworkId()
        {
            var temp = accesoDatos.Get(CodigoEmpresa);

            if (temp != null)
            {
                if (temp.Any(e => e.ErpKey == ""))
                {
                    var se = temp.Where(e => e.ErpKey == "").First();

                    if (se == null) return string.Empty;

                    return se.NetworkId.Trim();
                }
            }

            return string.Empty;
        }
        public void GuardarSincronizacionDatos()
        {
        }

        /// <summary>
        /// Stores the sync date and frequency for this company through a new SageExpensesEmpresaDA,
        /// not through accesoDatos.
        /// </summary>
        public void GuardarSincronizacionDatos(DateTime fechaSincro, int frecSincroDatos)
        {
            using (SageExpensesEmpresaDA sedA = new SageExpensesEmpresaDA())
            {
                sedA.GuardarDatosSincronizacion(CodigoEmpresa, fechaSincro, frecSincroDatos);
            }
        }

        [ExcludeFromCodeCoverage]
        public bool ValidacionesPreviasOnboardingExpenses()
        {
            // A company whose Guid_Id equals this fixed value is refused, with the demo-company
            // message.
            if (_oEmpresa._Guid_Id == "A0B4CCCB-E03F-4DA9-8D75-872CC3FB523B")
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible conectar la empresa." + Environment.NewLine + Environment.NewLine +
                                                        "No se puede conectar empresas DEMO con TalteTix/SXS.",
                                                        "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (_oEmpresa._EsConsolidada)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible conectar con Sage Expenses." + Environment.NewLine + Environment.NewLine +
                                                        "La empresa está definida como empresa consolidada.",
                                                        "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (_oEmpresa._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro
                || _oEmpresa._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible configurar empresa." + Environment.NewLine + Environment.NewLine +
                                                        "Está editando la empresa." +
                                                        " Para configurar la empresa" +
                                                        " debe guardar los cambios.",
                                                        "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            bool hayEmpresasConServicio = false;

            using (SageExpensesEmpresaDA sedA = new SageExpensesEmpresaDA())
            {
                hayEmpresasConServicio = sedA.AlgunaEmpresaConServicio((int)brinoria.enumerations.TipoServicioSage.ServicioSXP);
            }
            // The ownership check applies only while no company has the ServicioSXP service yet
            // and the current user is not _SxpAdmin. Once any company has the service, this whole
            // block is skipped.
            if (!hayEmpresasConServicio && !brinoria.usuario.Usuario._This._SxpAdmin)
            {
                string idUsuarioSIC = string.Empty;
                string Codigo = string.Empty;
                string Alias = string.Empty;
                string NombreCompleto = string.Empty;

                brinoria.usuario.Usuario._This._GetUsuarioAdminCtaServiciosCloud(out idUsuarioSIC, out Codigo, out Alias, out NombreCompleto);
                string descripcionErrorLog = string.Empty;

                // When no cloud administrator is configured, the user must pick one in the dialog.
                // Cancelling aborts. After OK, the user is reloaded so the administrator that was
                // just chosen is read back.
                if (string.IsNullOrWhiteSpace(idUsuarioSIC))
                {
                    frmSelectAdminCloudServices controlshows = new frmSelectAdminCloudServices();
                    if (controlshows.ShowDialog() == DialogResult.OK)
                    {
                        brinoria.usuario.Usuario._This._Reload();
                        brinoria.usuario.Usuario._This._GetUsuarioAdminCtaServiciosCloud(out idUsuarioSIC, out Codigo, out Alias, out NombreCompleto);
                    }
                    else
                    {
                        return false;
                    }
                }

                // Codes are compared after trimming. When the chosen administrator is someone
                // else, the current user is refused and told which user may run the process.
                if (brinoria.usuario.Usuario._This._Codigo.Trim() != idUsuarioSIC.Trim())
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Imposible ejecutar el proceso de configuración de empresa." +
                                                            " Sólamente el usuario " + Codigo.Trim() + " - " + NombreCompleto.Trim() + " puede ejecutar este proceso.",
                                                            "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            if (!brinoria.functions.FUNCTIONS.InternetOk())
            {
                brinoria.functions.FUNCTIONS._MessageBox("No es posible ejecutar el proceso de configuración de empresa" +
                        " porque no hay conexión a internet o hay alguna incidencia técnica." +
                        Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.",
                        "Conexión con Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Information, null);
                return false;
            }

            if (string.IsNullOrWhiteSpace(brinoria.usuario.Usuario._This.ObtenerCuentaSage()))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible ejecutar el proceso de configuración de empresa." + Environment.NewLine + Environment.NewLine +
                                                        "Revise que el usuario tenga asociada una Cuenta Sage válida.",
                                                        "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // All four fields come from _oEmpresa, and one blank field is enough to refuse. The
            // message always lists all four.
            if (string.IsNullOrWhiteSpace(_oEmpresa._Nombre)
                || string.IsNullOrWhiteSpace(_oEmpresa._Direccion)
                || string.IsNullOrWhiteSpace(_oEmpresa._Email)
                || string.IsNullOrWhiteSpace(_oEmpresa._Pais))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible realizar configuración de Servicios cloud. " +
                        "La empresa no tiene definidos los siguientes datos obligatorios: " + Environment.NewLine
                        + Environment.NewLine + "Nombre" + Environment.NewLine + "Dirección" + Environment.NewLine + "Email" + Environment.NewLine + "País",
                        "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            string descripError = string.Empty;
            // ValidarEjercicioPredeterminado fills descripError only when the exercise differs,
            // and that text becomes the message shown.
            if (!ValidarEjercicioPredeterminado(ref descripError))
            {
                brinoria.functions.FUNCTIONS._MessageBox(descripError, "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        // Onboarding wizard Expenses
        public bool AsistenteOnboardingExpenses(bool tlEmpresaYaConectadaSXP)
        {
            try
            {
                // Any exception from building the wizard or from Connect is caught below, logged
                // and turned into false.
                SageExpensesConnectorWizard connector = new SageExpensesConnectorWizard();
                // A thrown exception or a false result makes this return false. Connect has already
                // logged the exception it returns through the out parameter.
                if (!connector.Connect(CodigoEmpresa, tlEmpresaYaConectadaSXP, out Exception connectExpenseResult))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when there is an error, with the text in error. The checks run in a fixed
        /// order and the first failure wins.
        /// </summary>
        private bool ErroresValidacionAperturaAsistente(out string error)
        {
            error = "";

            // A new record without a name means the company has not been created yet.
            if (_oEmpresa._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo
                && string.IsNullOrWhiteSpace(_oEmpresa._Nombre))
            {
                error = "Imposible ejecutar el proceso de conexión de empresa." +
                            " No se ha completado el alta de la empresa.";
                return true;
            }

            if (!EsUsuarioSupervisor())
            {
                error = "Imposible ejecutar el proceso de conexión de empresa." +
                            " Solamente el usuario SUPERVISOR puede ejecutar" +
                            " este proceso.";
                return true;
            }

            if (!EsUsuarioConCuentaSage())
            {
                error = "Imposible realizar conexión de la empresa activa con Sage Expenses, el usuario no" +
                                    " tiene Cuenta Sage asociada, asocie Cuenta Sage al usuario desde" +
                                    " el mantenimiento de usuarios antes de conectar la empresa con Sage Expenses.";
                return true;
            }

            // Reuses the sync checks. Because they also reject EntrandoNuevo, a new company that
            // already has a name still fails here with the editing message.
            if (ErroresValidacionSincronizacion(out string errorSinc))
            {
                error = errorSinc;
                return true;
            }

            if (_oEmpresa._EsConsolidada)
            {
                error = "Imposible conectar la empresa. No se pueden conectar" +
                            " empresas consolidadas con Sage Expenses.";
                return true;
            }

            if (_oEmpresa._Guid_Id == "A0B4CCCB-E03F-4DA9-8D75-872CC3FB523B")
            {
                error = "Imposible conectar la empresa. No se puede conectar empresas DEMO con Sage Expenses.";
                return true;
            }

            // All four field checks run before the message is built, so one message lists every
            // missing field. For example, a missing email and country add "- Email" and "- País",
            // in that order.
            bool tlSinDireccion = !TieneDireccionDeEmpresa();
            bool tlSinEmail = !TieneEmailEmpresa();
            bool tlSinNombre = !TieneNombreEmpresa();
            bool tlSinPais = !TienePaisEmpresa();

            if (tlSinDireccion || tlSinEmail || tlSinNombre || tlSinPais)
            {
                error = "Imposible realizar conexión de la empresa activa con Sage Expenses." +
                    " La empresa no tiene definidos los siguientes datos obligatorios:";

                error += Environment.NewLine;
                if (tlSinNombre) error += "- Nombre" + Environment.NewLine;
                if (tlSinDireccion) error += "- Dirección" + Environment.NewLine;
                if (tlSinEmail) error += "- Email" + Environment.NewLine;
                if (tlSinPais) error += "- País" + Environment.NewLine;

                error += Environment.NewLine + "Modifique la información en el" +
                    " mantenimiento de empresas y vuelva a" +
                    " intentar la conexión.";
                return true;
            }

            // On a mismatch the call writes its own text into error, replacing the empty string.
            if (!ValidarEjercicioPredeterminado(ref error))
            {
                return true;
            }

            return false;
        }

        private bool EsUsuarioSupervisor() => brinoria.usuario.Usuario._This._IsSuperUser;

        private bool EsUsuarioConCuentaSage() => !string.IsNullOrWhiteSpace(brinoria.usuario.Usuario._This.ObtenerCuentaSage());

        /// <summary>
        /// wc_any is read again on every call and compared as a string with the default exercise
        /// from the database. error is left unchanged when they match.
        /// </summary>
        private bool ValidarEjercicioPredeterminado(ref string error)
        {
            string anyo = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejercicioPredeterminado = string.Empty;
            using (SageExpensesEmpresaDA empresaDA = new SageExpensesEmpresaDA())
            {
                ejercicioPredeterminado = empresaDA.GetEjercicioPredeterminado();
            }
            if (anyo != ejercicioPredeterminado)
            {
                error = "No se puede conectar la empresa porque no está situado en el ejercicio predeterminado." +
                            Environment.NewLine + Environment.NewLine +
                            "La conexión de empresa solo" +
                            " se puede realizar desde el ejercicio " + ejercicioPredeterminado + ".";
                return false;
            }

            return true;
        }

        private bool TieneDireccionDeEmpresa() => !string.IsNullOrWhiteSpace(_oEmpresa._Direccion);
        private bool TieneEmailEmpresa() => !string.IsNullOrWhiteSpace(_oEmpresa._Email);
        /// <summary>
        /// Reads the country from the global active company, not from _oEmpresa, unlike the other
        /// three field checks.
        /// </summary>
        private bool TienePaisEmpresa() => (!string.IsNullOrWhiteSpace(brinoria.@global.EW_GLOBAL._Empresa._Pais));

        private bool TieneNombreEmpresa() => !string.IsNullOrWhiteSpace(_oEmpresa._Nombre);
        /// <summary>
        /// Returns true when there is an error. Internet is checked before edit state, so with no
        /// connection the editing message is never shown.
        /// </summary>
        private bool ErroresValidacionSincronizacion(out string error)
        {
            error = "";

            if (!IsSageExpensesOk())
            {
                error = "No se puede sincronizar datos con Sage Expenses" +
                                " en este momento porque no hay conexión a internet o hay alguna incidencia técnica." +
                                Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.";
                return true;
            }

            if (EstaEnModificacion())
            {
                error = "Está editando la empresa." +
                            " Para poder sincronizar la empresa" +
                            " debe guardar los cambios.";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same checks and order as ErroresValidacionSincronizacion, with import-specific text for
        /// the internet case.
        /// </summary>
        private bool ErroresValidacionImportarGastos(out string error)
        {
            error = "";

            if (!IsSageExpensesOk())
            {
                error = "Imposible ejecutar el proceso de importación de gastos." +
                        " No hay conexión a internet." +
                        Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.";
                return true;
            }

            if (EstaEnModificacion())
            {
                error = "Está editando la empresa." +
                            " Para poder sincronizar la empresa" +
                            " debe guardar los cambios.";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both editing an existing record and entering a new one count as being modified.
        /// </summary>
        private bool EstaEnModificacion() => (_oEmpresa._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro
                                            || _oEmpresa._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo);
        /// <summary>
        /// Only internet availability is checked here; whether the service itself responds is
        /// checked by IsFindityOk.
        /// </summary>
        private bool IsSageExpensesOk() { return brinoria.functions.FUNCTIONS.InternetOk(); }

        /// <summary>
        /// True only when internet is available and constructing SageExpensesLogic for the current
        /// environment does not throw. An unsupported environment makes EnvironmentComponente
        /// throw, which is logged and gives false.
        /// </summary>
        private bool IsFindityOk()
        {
            if (!brinoria.functions.FUNCTIONS.InternetOk()) return false;
            var exito = false;
            try
            {
                SageExpensesLogic logic = new SageExpensesLogic(EnvironmentComponente(SageExpensesEnvironment.Instance.CurrentEnv),
                    string.Empty, new DorneNoConnectorTextPersonalizationExpenses(), "", "", false, true);
                exito = true;
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                exito = false;
            }
            return exito;
        }
        /// <summary>
        /// For example, Sandbox_internal maps to Sandbox and Production to Production. Any other
        /// value throws NotSupportedException naming the value.
        /// </summary>
        private static SageSXSLogic.SageSXSEnvironment EnvironmentComponente(SageExpensesEnvironment.SageExpensesEnv entornoActual)
        {
            switch (entornoActual)
            {
                case SageExpensesEnvironment.SageExpensesEnv.Sandbox_internal:
                    return SageSXSLogic.SageSXSEnvironment.Sandbox;
                case SageExpensesEnvironment.SageExpensesEnv.Production:
                    return SageSXSLogic.SageSXSEnvironment.Production;
                default:
                    throw new NotSupportedException(string.Format("SageExpenses environment not supported {0}.", entornoActual));
            }
        }

        /// <summary>
        /// The service check runs before the exercise check. Unlike sync, a non-default exercise
        /// refuses the import outright.
        /// </summary>
        private bool ValidarContinuarImportarGastos()
        {
            string anyo = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejercicioPredeterminado = string.Empty;
            if (!IsFindityOk())
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible ejecutar el proceso de importación de gastos." +
                                                        " Hay un problema para conectar con Sage Expenses," +
                                                        " inténtalo de nuevo más tarde.",
                                                        "Conexión con Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            using (SageExpensesEmpresaDA empresaDA = new SageExpensesEmpresaDA())
            {
                ejercicioPredeterminado = empresaDA.GetEjercicioPredeterminado();
            }
            if (anyo != ejercicioPredeterminado)
            {
                brinoria.functions.FUNCTIONS._MessageBox("Imposible ejecutar el proceso de importación" +
                            " de gastos. Solo se puede realizar importación de gastos desde el" +
                            " ejercicio predeterminado.",
                            "Conexión con Sage Expenses", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// With a non-default exercise the user gets a Yes/No question with Yes as the default.
        /// Only an explicit No stops the sync.
        /// </summary>
        private bool ValidarContinuarSincronizacion()
        {
            string anyo = brinoria.@global.EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejercicioPredeterminado = string.Empty;

            using (SageExpensesEmpresaDA empresaDA = new SageExpensesEmpresaDA())
            {
                ejercicioPredeterminado = empresaDA.GetEjercicioPredeterminado();
            }

            if (anyo != ejercicioPredeterminado)
            {
                if (brinoria.functions.FUNCTIONS._MessageBox("Va a enviar clientes a Sage Expenses desde un ejercicio que no es el" +
                                                        " predeterminado " + ejercicioPredeterminado + ". " +
                                                        Environment.NewLine + Environment.NewLine +
                                                        "¿Está seguro que quiere continuar y enviar los datos?",
                                                        "Conexión con Sage Expenses", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Has two branches. The lapsed-licence branch runs only when _EsEjecutable is false;
        /// otherwise the call falls through to the reconnect check.
        /// </summary>
        internal void GestionExpiracionLicencia(SageExpensesEmpresaDA empresaDA)
        {
            if (!brinoria.@global.EW_GLOBAL._EsEjecutable)
            {
                // The licence counts as lapsed when it has expired or when both subscriptions are
                // dropped; dropping only one is not enough.
                if (brinoria.ewbase.LICENCIAS._LicenciaCaducada || (brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50EXPENSES")
                            && brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50EXPENSESEXT")))
                {
                    //Comprobar previamente qué empresas existen en BD
                    if (!empresaDA.AutobajaEmpresa())
                    {
                        // Only companies still marked SinAutobaja are processed, so a second call
                        // does not disconnect the same company again.
                        List<string> empresasConectadas = empresaDA.EmpresasConectadas((int)DatosAddAutoBaja.SinAutobaja);

                        foreach (var codigoEmpresa in empresasConectadas)
                        {
                            DesconectarYBorrarEmpresa(codigoEmpresa);
                            // The flag is set whatever DesconectarYBorrarEmpresa returned, so the
                            // reconnect branch later picks the company up.
                            empresaDA.ActualizarAutobaja(codigoEmpresa, (int)DatosAddAutoBaja.Autobaja);
                        }
                    }
                    // Returning here keeps the reconnect branch from running while the licence is
                    // lapsed.
                    return;
                }
            }

            // Si se renueva la licencia hay que comprobar aver si hay empresas con AUTOBAJA=1 y reconectarlas.

            //comprobar si se ha renovado la licencia de SXS y reconectar empresas autodesconectadas
            if (empresaDA.AutobajaEmpresa())
            {
                // One wizard instance is reused for every company that was disconnected
                // automatically.
                List<string> empresasConectadas = empresaDA.EmpresasConectadas((int)DatosAddAutoBaja.Autobaja);
                SageExpensesConnectorWizard connector = new SageExpensesConnectorWizard();

                foreach (string codigoEmpresa in empresasConectadas)
                {
                    // The licence is checked again before each reconnect attempt.
                    brinoria.ewbase.LICENCIAS._ComprobarLicenciaActual();
                    if (ReconectarEmpresa(connector, codigoEmpresa))
                    {
                        // The flag is cleared only after a successful reconnect, so a failed
                        // company is tried again on the next call.
                        empresaDA.ActualizarAutobaja(codigoEmpresa, (int)DatosAddAutoBaja.SinAutobaja);
                    }
                }
            }
        }

        internal SageExpensesResultadoSincro GestionTimerSincroAuto(SageExpensesEmpresaDA empresaDA)
        {
            // Returns null while the licence is expired or both subscriptions are dropped; unlike
            // GestionExpiracionLicencia, _EsEjecutable is not checked here.
            if (brinoria.ewbase.LICENCIAS._LicenciaCaducada
                        || (brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50EXPENSES")
                        && brinoria.ewbase.LICENCIAS._BajaSuscripcion("ASF50EXPENSESEXT")))
            {
                return null;
            }

            // Otherwise returns the auto-sync values stored for this company, which may themselves
            // be null.
            SageExpensesResultadoSincro resultadoSincro = empresaDA.ValoresSincroAuto(CodigoEmpresa);
            if (resultadoSincro != null)
            {
                return resultadoSincro;
            }
            return null;
        }

        /// <summary>
        /// A no-op callback for disconnects that run without a form to refresh.
        /// </summary>
        private void EmptyCallback() { }
        /// <summary>
        /// Builds a new company object and a new instance for the given code. A company that is not
        /// connected is left alone and counts as success (true).
        /// </summary>
        private bool DesconectarYBorrarEmpresa(string codigoEmpresa)
        {
            bool tlEmpresaBorrada = true;

            brinoria.empresa.Empresa empresa = new brinoria.empresa.Empresa(codigoEmpresa);
            SageExpensesEmpresaBU saBU = new SageExpensesEmpresaBU(empresa);

            if (saBU.EmpresaConectada())
            {
                // Disconnects without a confirmation prompt and without showing the result, using
                // the TokenInvalido disconnection type; borrarEmpresa keeps its default of false.
                tlEmpresaBorrada = saBU.Borrar(EmptyCallback, false, (int)SXPEmpresaHelper.TipoDesconexionSXP.TokenInvalido, false);
            }
            return tlEmpresaBorrada;
        }

        private bool ReconectarEmpresa(SageExpensesConnectorWizard wizard, string codigoEmpresa)
        {
            // Passes true for the already-connected flag.
            bool exito = wizard.Connect(codigoEmpresa, true, out Exception error);

            if (exito)
            {
                //Log para indicar resultado final del proceso de conexion y sincronización de datos iniciales
                string mensajeLog = "Empresa conectada tras estar de baja de suscripción '" + codigoEmpresa + " - " + brinoria.db.DB.SQLValor("EMPRESA", "CODIGO", codigoEmpresa, "NOMBRE", "GESTION").ToString().TrimEnd() + "'.";

                // A successful reconnect is logged under ConexionEmpresa; a failed one leaves no
                // log entry here.
                SageExpensesLogDA._Log(codigoEmpresa, (int)SageExpensesLogDA.Operacion.ConexionEmpresa, "", "", (int)SageExpensesLogDA.TipoLog.normal, mensajeLog, "");
            }
            return exito;
        }
    }
}
