/*
 * Decides whether one company is linked to a remote synchronisation service, and drives the
 * connect, sync, disconnect and access-management flows the user starts from the company screen.
 * Most read methods call accesoDatos.Get with the company code and then use the row whose ErpKey
 * equals the company Guid. Writes and default-exercise lookups instead open their own
 * SageNetworkEmpresaDA in a using block. Each action method runs a chain of guards that shows a
 * message box and returns early on the first failure. Only after every guard passes does it ask
 * for confirmation and hand the work to SageNetworkSincroControler, the connection wizard or a
 * modal form. User-authorisation checks go through the injected user data-access objects, which
 * default to concrete classes when none are passed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.SageNetwork.DataAccess;
using CallaBex.S50.SageNetwork.Visual;
using CallaBex.S50.SageNetwork.Visual.Forms;
using CallaBex.S50.TalteTix.DataAccess;
using CallaBex.S50.TalteTix.Negocio;
using CallaBex.S50.TalteTix.Visual;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.usuario;
using brinoria.usuario.DataAccess;

namespace CallaBex.S50.SageNetwork.Negocio
{
    /// <summary>
    /// Bound to one Empresa for its whole life. CodigoEmpresa and GuidId read from that object on
    /// every access, so later changes to the Empresa's code or Guid are seen by every query.
    /// </summary>
    public class SageNetworkEmpresaBU
    {
        /// <summary>
        /// Built in the constructor and used by Borrar and AccionesTimer to run the add-on side
        /// processes; AccionesTimer rebuilds it if it is null.
        /// </summary>
        private CallaBex.S50.AddonsVirtuales.SageNetworkAddon objAddons;
        /// <summary>
        /// These three user dependencies are never null after construction, because the main
        /// constructor replaces a null argument with a default instance.
        /// </summary>
        private readonly ISXPUsuarioDA _sxpUsuarioDA;
        private readonly brinoria.usuario.DataAccess.IUsuarioDA _usuarioDA;
        private readonly ISXPUsuarioBU _sxpUsuarioBU;

        protected readonly brinoria.empresa.Empresa _oEmpresa;
        /// <summary>
        /// Stored exactly as passed, with no null substitution, and used only by the read queries.
        /// Writes in this class open their own SageNetworkEmpresaDA.
        /// </summary>
        protected CallaBex.S50.SageNetwork.DataAccess.ISageNetworkEmpresaDA accesoDatos;

        protected string CodigoEmpresa
        {
            get { return _oEmpresa._Codigo; }
        }
        protected string GuidId
        {
            get { return _oEmpresa._Guid_Id; }
        }

        /// <summary>
        /// Starts as the string form of FrecSincroDatos.minutos30. GuardarSincronizacionDatos()
        /// later turns this text into minutes with ReordenarCadena and ConvertirATotalMinutos, so
        /// whatever the setter stores must be in a form those helpers accept.
        /// </summary>
        private string TimerSincronizacion = Convert.ToString(FrecSincroDatos.minutos30);
        public string _TimerSincronizacion
        {
            set => TimerSincronizacion = value;
            get => TimerSincronizacion;
        }

        /// <summary>
        /// The initializer runs once per instance and reads the global "wd_periodoini".
        /// Convert.ToDateTime gives DateTime.MinValue for null and throws if the value cannot be
        /// converted. FechaEnvSincroAuto uses the same value as its fallback.
        /// </summary>
        private System.DateTime FechaEnvio = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        public DateTime _FechaEnvio
        {
            set => FechaEnvio = value;
            get => FechaEnvio;
        }
        private SageNetworkEmpresaBU(brinoria.interficies.IEmpresa @object)
        {
        }
        /// <summary>
        /// Convenience chain: builds a fresh SageNetworkEmpresaDA and passes null for the user
        /// dependencies, which the main constructor then replaces with defaults.
        /// </summary>
        public SageNetworkEmpresaBU(brinoria.empresa.Empresa empresa)
            : this(empresa, new CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDA())
        { }

        /// <summary>
        /// Lets a caller supply its own company data access while keeping the default user
        /// dependencies.
        /// </summary>
        public SageNetworkEmpresaBU(brinoria.empresa.Empresa empresa, CallaBex.S50.SageNetwork.DataAccess.ISageNetworkEmpresaDA da)
            : this(empresa, da, null, null, null) { }

        public SageNetworkEmpresaBU(brinoria.empresa.Empresa empresa, CallaBex.S50.SageNetwork.DataAccess.ISageNetworkEmpresaDA da, ISXPUsuarioDA sxpUsuarioDA, brinoria.usuario.DataAccess.IUsuarioDA usuarioDA, ISXPUsuarioBU sxpUsuarioBU)
        {
            _oEmpresa = empresa;
            if (objAddons == null) { objAddons = new CallaBex.S50.AddonsVirtuales.SageNetworkAddon(); }

            accesoDatos = da;
            // With ?? a caller can inject doubles for the permission and administrator checks;
            // when nothing is passed, the concrete data-access and business classes are built.
            _sxpUsuarioDA = sxpUsuarioDA ?? new SXPUsuarioDA();
            _usuarioDA = usuarioDA ?? new brinoria.usuario.DataAccess.UsuarioDA();
            _sxpUsuarioBU = sxpUsuarioBU ?? new SXPUsuarioBU();
        }

        /// <summary>
        /// Indica si la empresa está conectada con Connect
        /// </summary>
        public bool EmpresaConectada()
        {
            // Uses the bound company's code and Guid.
            return EmpresaConectada(CodigoEmpresa, GuidId);
        }

        /// <summary>
        /// Indica si la empresa está conectada con Connect
        /// </summary>
        public bool EmpresaConectada(string codigo, string guidId)
        {
            // Consultar a la tabla sxp_empresa
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(codigo);
            // True only when some row stored under this code carries exactly this guidId as
            // ErpKey, compared with ordinal, case-sensitive string equality. Example: rows with
            // ErpKey "A" and "B" and guidId "B" give true; guidId "b" gives false.
            return dt != null
                && dt.Any()
                && dt.Any(e => (e.ErpKey == guidId));
        }

        /// <summary>
        /// Indica si la empresa está conectada con la Plataforma SXP
        /// </summary>
        public bool EmpresaConectadaPlataformaSXP()
        {
            return EmpresaConectadaPlataformaSXP(CodigoEmpresa);
        }

        /// <summary>
        /// Indica si la empresa está conectada con la Plataforma SXP
        /// </summary>
        public bool EmpresaConectadaPlataformaSXP(string codigo)
        {
            // Consultar a la tabla sxp_empresa
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(codigo);
            // Unlike EmpresaConectada, this does not filter by the company Guid: any row under the
            // code with Servicio equal to 2 makes it true. A null or empty result gives false.
            if (dt != null && dt.Any())
            {
                return dt.Any(e => (e.Servicio == 2));
            }
            return false;
        }

        public bool EmpresaConectadaSincronizada(string codigo, string guidId)
        {
            // Consultar a la tabla sxp_empresa, cuyo EstadoSinc (Estado de Sincronización) sea mayor a 0
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(codigo);
            // Same match as EmpresaConectada, but the matching row must also have EstadoSinc above
            // 0. A row with the right ErpKey and EstadoSinc 0 or below counts as not synchronised.
            return dt != null
                && dt.Any()
                && dt.Any(e => (e.ErpKey == guidId && e.EstadoSinc > 0));
        }

        /// <summary>
        /// Returns false only when confirmation is requested and refused; otherwise it returns true
        /// once the steps below have been called. tipoDesconexion and mostrarResultado go unchanged
        /// to Offboarding.
        /// </summary>
        public bool Borrar(System.Action callback, bool solicitarConfirmacion = true, int tipoDesconexion = 4, bool mostrarResultado = true)
        {
            // Thanks to short-circuit evaluation, no dialog appears when solicitarConfirmacion is
            // false. Desconectar relies on this because it has already shown its own confirmation.
            if (solicitarConfirmacion && !ConfirmarBorrado())
            {
                return false;
            }
            bool result = true;

            using (SageNetworkEmpresaDA da = new SageNetworkEmpresaDA())
            {
                // The local row is marked deleted before offboarding is requested, and only then
                // are the add-on processes run. All three calls happen while the local data-access
                // object is open, and it is disposed when the using block ends.
                da.ActualizarDeletedEmpresa(CodigoEmpresa, GuidId);
                SageNetworkSincroControler.Instance.Methods.Offboarding(CodigoEmpresa, GuidId, callback, tipoDesconexion, mostrarResultado);
                objAddons._OtrosProcesosAddons();
            }
            return result;
        }

        /// <summary>
        /// Muestra el mensaje de confirmación de borrado de empresa conectada con SageConnect
        /// </summary>
        public bool ConfirmarBorrado()
        {
            // Relabels the OK button so that the dialog's OK result means "delete".
            Dictionary<eBotonesMessagebox, string> s_Botons = new Dictionary<eBotonesMessagebox, string>        {
            {eBotonesMessagebox.Ok, "Borrar"}};

            string s_Missatge = "La empresa que quiere borrar está sincronizada con Automatizar cobros. Pulse el botón Borrar para confirmar que quiere borrar la empresa en Sage 50 y en Automatizar cobros.";
            bool procesoContinuable = false;

            // Only an OK result lets the deletion go on; Cancel or any other result gives false.
            if (FUNCTIONS._MessageBox(s_Missatge, "Mantenimiento de empresa con Automatizar cobros", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, s_Botons) == DialogResult.OK)
            {
                procesoContinuable = true;
            }
            return procesoContinuable;
        }

        /// <summary>
        /// Ejecuta el proceso de desconexión/borrado de empresa, previas validaciones.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void Desconectar(System.Action callback)
        {
            // Guard order: connectivity, then unsaved edits, then a cloud administrator email for
            // the company, then the default exercise. Each failure shows its message and returns
            // before any data is touched.
            if (!IsSageConnectOk())
            {
                FUNCTIONS._MessageBox("No es posible ejecutar la desconexión de empresa porque no hay conexión a internet o hay alguna incidencia técnica." + Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (EstaEnModificacion())
            {
                FUNCTIONS._MessageBox("Está editando la empresa. Para poder desconectar la empresa debe guardar los cambios.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Creates its own SXPUsuarioDA, so an instance injected through the constructor does
            // not affect this check.
            SXPUsuarioDA _SageNetUsuarioDA = new SXPUsuarioDA();
            // A null or empty administrator email for the company blocks disconnection.
            if (string.IsNullOrEmpty(_SageNetUsuarioDA.ObtenerEmailAdministradorSXP(this.CodigoEmpresa)))
            {
                FUNCTIONS._MessageBox("Imposible desconectar empresa. Solo el usuario propietario de datos de Servicios cloud puede desconectar servicios.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The active exercise from the global "wc_any" and the default from the database are
            // compared as plain strings. Any textual difference, even whitespace, blocks the
            // disconnect.
            string ejercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejPredeterminado = string.Empty;
            using (SageNetworkEmpresaDA da = new SageNetworkEmpresaDA())
            {
                ejPredeterminado = da.GetEjercicioPredeterminado();
            }

            if (ejercicioActivo != ejPredeterminado)
            {
                FUNCTIONS._MessageBox("No se puede desconectar la empresa porque no está situado en el ejercicio predeterminado. " + Environment.NewLine + Environment.NewLine + "La desconexión de empresa solo se puede realizar desde el ejercicio " + ejPredeterminado + ".", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            Dictionary<eBotonesMessagebox, string> s_Botons = new Dictionary<eBotonesMessagebox, string>{
                { eBotonesMessagebox.Ok, "Desconectar" }
            };

            string s_Missatge = "Pulsa 'Desconectar' para que los datos de la empresa dejen de estar disponibles en Automatizar cobros, esto implicará que ya no se sincronizarán datos y tus clientes ya no podrán ver sus facturas en Automatizar cobros.";

            // Button2 is the default, so pressing Enter picks Cancel. On OK, Borrar runs without a
            // second confirmation and with the default disconnection type 4.
            if (FUNCTIONS._MessageBox(s_Missatge, "Desconectar empresa de Automatizar cobros", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, s_Botons) == DialogResult.OK)
            {
                Borrar(callback, false);
            }
        }

        /// <summary>
        /// Ejecuta el proceso de sincronización, previas validaciones.
        /// </summary>
        public void Sincronizar(System.Action callback)
        {
            string error;
            // A true result means a problem was found; error then holds the text to show.
            if (ErroresValidacionSincronizacion(out error))
            {
                FUNCTIONS._MessageBox(error, "Conexión con Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Unlike disconnecting, a non-default exercise only triggers a Yes/No question here,
            // and the sync goes on unless the user answers No.
            if (!ValidarContinuarSincronizacion())
            {
                return;
            }

            Dictionary<eBotonesMessagebox, string> s_Botons = new Dictionary<eBotonesMessagebox, string>{
                { eBotonesMessagebox.Ok, "Sincronizar" }
            };

            string s_Missatge = "Pulsa 'Sincronizar' para enviar datos de la empresa y todos los clientes que tienes en los mantenimientos. Dicho proceso se ejecutará en segundo plano para que puedas continuar trabajando mientras se sincronizan los datos.";

            if (FUNCTIONS._MessageBox(s_Missatge, "Sincronizar datos con Automatizar cobros", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, s_Botons) == DialogResult.OK)
            {
                // The full send for the company code starts only after the OK confirmation; the
                // callback is handed to the controller.
                SageNetworkSincroControler.Instance.Methods.SincronizarTodo(CodigoEmpresa, TipoSincronizacion.EnvioDatos, callback);
            }
        }

        /// <summary>
        /// Ejecuta el proceso de conexión de empresa mediante el wizard de conexión
        /// </summary>
        [ExcludeFromCodeCoverage]
        public void AbrirAsistente()
        {
            string error;
            // A true result with an empty message happens when the administrator-selection form
            // was cancelled (see ValidarPrimeraConexionSXP). In that case the method returns
            // silently, without an empty dialog.
            if (ErroresValidacionAperturaAsistente(out error))
            {
                if (!string.IsNullOrWhiteSpace(error))
                {
                    FUNCTIONS._MessageBox(error, "Comprobaciones para conectar con Automatizar cobros", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return;
            }

            // Abrir asistente de conexión
            SageNetworkConnector sageConnect = new SageNetworkConnector();
            // The wizard is opened only after every check in ErroresValidacionAperturaAsistente
            // has passed.
            sageConnect.ConnectionWizard(CodigoEmpresa);
        }

        public void AccionesTimer()
        {
            // Rebuilds the add-on object if it was cleared, so each timer tick can run the add-on
            // processes.
            if (objAddons == null) { objAddons = new CallaBex.S50.AddonsVirtuales.SageNetworkAddon(); }
            objAddons._OtrosProcesosAddons();

        }

        public void AbrirInbox()
        {
            FUNCTIONS._MessageBox("Falta por implementar ", "Temporal durante desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void AbrirCuenta()
        {
            FUNCTIONS._MessageBox("Falta por implementar ", "Temporal durante desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void AbrirPortal()
        {
            FUNCTIONS._MessageBox("Falta por implementar ", "Temporal durante desarrollo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        [ExcludeFromCodeCoverage]
        public void GestionarAccesosUsuario()
        {
            // The trimmed code "SUPERVISOR", matched exactly and case-sensitively, bypasses the
            // permission lookup. Every other user needs TienePermisoGestionUsuarios on the
            // injected _sxpUsuarioDA.
            string codUsuario = brinoria.usuario.Usuario._This._Codigo.Trim();
            if (codUsuario == "SUPERVISOR")
            {
                AbrirFormularioAccesos();
                return;
            }

            if (!_sxpUsuarioDA.TienePermisoGestionUsuarios(codUsuario))
            {
                FUNCTIONS._MessageBox("No tienes acceso para configurar accesos de usuario. Consulta con el supervisor para solicitar dicho acceso.", "Mantenimiento de empresa", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            AbrirFormularioAccesos();
        }

        [ExcludeFromCodeCoverage]
        private void AbrirFormularioAccesos()
        {
            // Abrir pantalla de usuarios
            frmAccesosUsuariosSageConnect accesoUsuario = new frmAccesosUsuariosSageConnect(CodigoEmpresa);
            // Modal: the calling screen waits until the access form closes.
            accesoUsuario.ShowDialog();
        }

        /// <summary>
        /// Each of the getters below runs a fresh Get and reads the first row whose ErpKey equals
        /// GuidId. They differ only in the field they return and in their fallback when no row
        /// matches or the result is null: here the fallback is null.
        /// </summary>
        public DateTime? FechaUltimaSincronizacion()
        {
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
                return dt.Where(e => e.ErpKey == GuidId).First().FechaSinc;

            return null;
        }

        public DateTime? FechaUltimaSincroAuto()
        {
            // Same lookup as above, returning UltFechaSinc instead of FechaSinc.
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
                return dt.Where(e => e.ErpKey == GuidId).First().UltFechaSinc;

            return null;
        }
        public int FrecuenciaSincroAuto()
        {
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
                return dt.Where(e => e.ErpKey == GuidId).First().FreqSinc;

            // Fallback when no row matches: the integer value of FrecSincroDatos.minutos30, the
            // same default the TimerSincronizacion field starts from.
            return Convert.ToInt32(FrecSincroDatos.minutos30);
        }

        public DateTime FechaEnvSincroAuto()
        {
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
                return dt.Where(e => e.ErpKey == GuidId).First().FechaEnv;

            // Fallback when no row matches: the global "wd_periodoini" converted to a date, the
            // same default the FechaEnvio field starts from.
            return Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        }

        public string DataSetId()
        {
            // The four identifier getters share this shape: the trimmed field of the first
            // matching row, or an empty string when no row matches.
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
            {
                SageNetworkEmpresaDTO _oItem = dt.Where(e => e.ErpKey == GuidId).First();
                if (_oItem == null)
                    return string.Empty;
                return _oItem.DatasetId.Trim();
            }

            return string.Empty;
        }

        public string BusinessId()
        {
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
            {
                SageNetworkEmpresaDTO _oItem = dt.Where(e => e.ErpKey == GuidId).First();
                if (_oItem == null)
                    return string.Empty;
                return _oItem.BusinessId.Trim();
            }

            return string.Empty;
        }

        public string InstanceId()
        {
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
            {
                SageNetworkEmpresaDTO _oItem = dt.Where(e => e.ErpKey == GuidId).First();
                if (_oItem == null)
                    return string.Empty;
                return _oItem.InstanceId.Trim();
            }

            return string.Empty;
        }

        public string NetworkId()
        {
            IEnumerable<SageNetworkEmpresaDTO> dt = accesoDatos.Get(CodigoEmpresa);
            if (dt != null && dt.Any(e => e.ErpKey == GuidId))
            {
                SageNetworkEmpresaDTO _oItem = dt.Where(e => e.ErpKey == GuidId).First();
                if (_oItem == null)
                    return string.Empty;
                return _oItem.NetworkId.Trim();
            }

            return string.Empty;
        }

        /// <summary>
        /// Ejecuta el proceso de grabar las especificaciones relacionadas con la sincronización en la base de datos
        /// </summary>
        public void GuardarSincronizacionDatos()
        {
            // Uses the values currently held in the properties. The timer text is reordered and
            // converted to a total number of minutes before being stored alongside FechaEnvio.
            int masQueMin = FUNCTIONS.ConvertirATotalMinutos(FUNCTIONS.ReordenarCadena(TimerSincronizacion));
            GuardarSincronizacionDatos(FechaEnvio, masQueMin);
        }

        /// <summary>
        /// Ejecuta el proceso de grabar las especificaciones relacionadas con la sincronización en la base de datos
        /// </summary>
        public void GuardarSincronizacionDatos(DateTime fechaSincro, int frecSincroDatos)
        {
            // The write uses its own data-access object rather than accesoDatos, keyed by both the
            // company code and the Guid.
            using (SageNetworkEmpresaDA da = new SageNetworkEmpresaDA())
            {
                da.GuardarDatosSincronizacion(CodigoEmpresa, GuidId, fechaSincro, frecSincroDatos);
            }
        }

        [ExcludeFromCodeCoverage]
        public void MostrarFormularioSincronizacion()
        {
            // The modal form receives this instance and the company, so it works against the same
            // state as this object.
            frmSincronizacionDatos formSincro = new frmSincronizacionDatos(this, _oEmpresa);
            formSincro.ShowDialog();
        }

        /// <summary>
        /// Picks one of two rules. If some company is already connected, only a user check against
        /// the existing administrator is made. Otherwise the first-connection path runs, which may
        /// open a form to choose an administrator.
        /// </summary>
        public bool ValidarUsuarioAutorizado(ref string error)
        {
            // Si existen empresas Cloud SXP conectadas en el perfil, solamente puede realizar conexión a un perfil el propietario o gestor de estas
            if (ExistenEmpresasConectadasSXP())
            {
                // When any SXP company is already connected, only the current user check against
                // the administrator is run, and the administrator-selection step below is not.
                return ValidarUsuarioEsAdministrador(ref error); // Solamente puede realizar conexión a un perfil el propietario o gestor
            }

            return ValidarPrimeraConexionSXP(ref error);
        }

        [ExcludeFromCodeCoverage]
        private bool ErroresValidacionAperturaAsistente(out string error)
        {
            // Returns true on the first failing check, with error set. Order: consolidated
            // company, unsaved edits, connectivity, user authorisation, user account, sync checks,
            // fixed Guid, required company fields, default exercise. Because authorisation comes
            // early, its form can appear before later checks fail.
            error = "";

            if (_oEmpresa._EsConsolidada)
            {
                error = "Imposible conectar la empresa. No se pueden conectar empresas consolidadas con Automatizar cobros.";
                return true;
            }

            if (EstaEnModificacion())
            {
                error = "Está editando la empresa. Para poder conectar la empresa debe guardar los cambios.";
                return true;
            }

            if (!IsSageConnectOk())
            {
                error = "No se puede conectar la empresa con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica." + Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.";
                return true;
            }

            // The callee has already filled error, possibly with an empty string when the
            // selection form was cancelled.
            if (!ValidarUsuarioAutorizado(ref error))
            {
                return true;
            }

            // The current user must have a non-blank account, as returned by ObtenerCuentaSage.
            if (!EsUsuarioConCuentaSage())
            {
                error = "Imposible realizar conexión de la empresa activa con Automatizar cobros, el usuario no tiene Cuenta Sage asociada, asocie Cuenta Sage al usuario desde el mantenimiento de usuarios antes de conectar la empresa con Automatizar cobros.";
                return true;
            }

            string errSincro;
            if (ErroresValidacionSincronizacion(out errSincro))
            {
                error = errSincro;
                return true;
            }

            // NO se puede conectar DEMO
            if (_oEmpresa._Guid_Id == "A0B4CCCB-E03F-4DA9-8D75-872CC3FB523B")
            {
                error = "Imposible conectar la empresa. No se puede conectar empresas DEMO con Automatizar cobros.";
                return true;
            }

            // All four checks run before the message is built, so one dialog lists every missing
            // field. Example: a missing email and a missing country give the header, "- Email", "-
            // País", a blank line and the closing instruction.
            bool direccionEmpresaSinDefinir = !TieneDireccionDeEmpresa();
            bool emailEmpresaSinDefinir = !TieneEmailEmpresa();
            bool nombreEmpresaSinDefinir = !TieneNombreEmpresa();
            bool paisEmpresaSinDefinir = !TienePaisEmpresa();

            // COMPROBACIÓN SI EMPRESA TIENE DEFINIDOS LOS DATOS OBLIGATORIOS PARA CONECTAR
            if (direccionEmpresaSinDefinir || emailEmpresaSinDefinir || nombreEmpresaSinDefinir || paisEmpresaSinDefinir)
            {
                error = "Imposible realizar conexión de la empresa activa con Automatizar cobros. La empresa no tiene definidos los siguientes datos obligatorios:";
                error += Environment.NewLine;

                if (nombreEmpresaSinDefinir)
                    error += "- Nombre" + Environment.NewLine;

                if (direccionEmpresaSinDefinir)
                    error += "- Dirección" + Environment.NewLine;

                if (emailEmpresaSinDefinir)
                    error += "- Email" + Environment.NewLine;

                if (paisEmpresaSinDefinir)
                    error += "- País" + Environment.NewLine;

                error += Environment.NewLine + "Modifique la información en el mantenimiento de empresas y vuelva a intentar la conexión.";
                return true;
            }

            // Runs last, so the connection fails on the default exercise only after all company
            // data is complete.
            if (!ValidarEjercicioPredeterminado(ref error))
            {
                return true;
            }

            return false;
        }

        private bool EsUsuarioConCuentaSage()
        {
            // Checks the logged-in user's account, not the company's; whitespace alone counts as
            // missing.
            return !string.IsNullOrWhiteSpace(Usuario._This.ObtenerCuentaSage());
        }

        private bool TieneDireccionDeEmpresa()
        {
            return (!string.IsNullOrWhiteSpace(_oEmpresa._Direccion));
        }

        private bool TieneEmailEmpresa()
        {
            return !string.IsNullOrWhiteSpace(_oEmpresa._Email);
        }

        private bool TienePaisEmpresa()
        {
            // Reads the country from the global EW_GLOBAL._Empresa, not from _oEmpresa as the
            // other three field checks do, so it depends on which company is currently active
            // globally.
            return !string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Pais);
        }

        private bool TieneNombreEmpresa()
        {
            return !string.IsNullOrWhiteSpace(_oEmpresa._Nombre);
        }

        private bool ErroresValidacionSincronizacion(out string error)
        {
            error = "";

            // Connectivity is checked before editing state here, while AbrirAsistente checks
            // editing first; either way the first failure decides the message.
            if (!IsSageConnectOk())
            {
                error = "No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica." + Environment.NewLine + Environment.NewLine + "Revise su conexión a internet o vuelva a intentarlo más tarde.";
                return true;
            }

            if (EstaEnModificacion())
            {
                error = "Está editando la empresa. Para poder sincronizar la empresa debe guardar los cambios.";
                return true;
            }

            return false;
        }

        private bool EstaEnModificacion()
        {
            // Both editing an existing record and entering a new one count as being modified.
            return (_oEmpresa._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _oEmpresa._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo);
        }

        private bool IsSageConnectOk()
        {
            // The only check made is FUNCTIONS.InternetOk.
            return FUNCTIONS.InternetOk();
        }

        /// <summary>
        /// Static, and it opens its own data-access object. Only an explicit No stops; Yes, or a
        /// matching exercise, returns true.
        /// </summary>
        private static bool ValidarContinuarSincronizacion()
        {
            // VALIDAR QUE EJECUTA EN EJERCICIO DISTINTO AL PREDETERMINADO -> PREGUNTAR SI QUIERE CONTINUAR
            string ejercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejPredeterminado = string.Empty;
            using (SageNetworkEmpresaDA da = new SageNetworkEmpresaDA())
            {
                ejPredeterminado = da.GetEjercicioPredeterminado();
            }

            if (ejercicioActivo != ejPredeterminado)
            {
                var rtno = FUNCTIONS._MessageBox("Va a enviar clientes a Automatizar cobros desde un ejercicio que no es el predeterminado " + ejPredeterminado + ". " + Environment.NewLine + Environment.NewLine + "¿Está seguro que quiere continuar y enviar los datos?", "Conexión con Automatizar cobros", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (rtno == DialogResult.No)
                    return false;
            }

            return true;
        }

        internal SageNetworkResultadoSincro GestionTimerSincroAuto(SageNetworkEmpresaDA empresaDA)
        {
            // Returns null when the licence has expired or when both named subscriptions are
            // dropped. Keeping either one active is enough to go on.
            if (LICENCIAS._LicenciaCaducada || (LICENCIAS._BajaSuscripcion("ASF50SNETWORK") && LICENCIAS._BajaSuscripcion("ASF50SNETWORKEXT")))
            {
                return null;
            }

            // OBTENER VALORES DE SINCRONIZACIÓN
            var resultadoSincro = empresaDA.ValoresSincroAuto(CodigoEmpresa);
            if (resultadoSincro != null)
            {
                return resultadoSincro;
            }
            return null;
        }


        [ExcludeFromCodeCoverage]
        private void EmptyCallback()
        {

        }

        private bool ExistenEmpresasConectadasSXP()
        {
            // True when at least one connected company row exists, whichever company it belongs
            // to.
            var dt = _sxpUsuarioDA.BuscarEmpresasConectadasSXP();
            return dt != null && dt.Rows.Count > 0;
        }

        /// <summary>
        /// With no administrator yet, there must be at least one user with an account. The
        /// selection form must also end with OK. Then the table is read again, so the newly chosen
        /// administrator is the one compared with the current user.
        /// </summary>
        private bool ValidarPrimeraConexionSXP(ref string error)
        {
            // Comprobación si no existe usuario administrador de cuenta de Servicios cloud, forzar que se debe asignar uno
            System.Data.DataTable dt = _usuarioDA.GetUsuarioAdminCtaServiciosCloud();
            if (dt == null || dt.Rows.Count == 0)
            {
                if (!ValidarExistenUsuarios(ref error))
                {
                    return false;
                }

                if (!MostrarFormularioSeleccionAdministrador(ref error))
                {
                    error = string.Empty; // El error es por no cambiar de ventana, no por no tener permisos (hay más validaciones al solicitar el alta en la cuenta de servicios).
                    return false;
                }

                // Si se ha asignado un usuario admin, continuar con las validaciones
                dt = _usuarioDA.GetUsuarioAdminCtaServiciosCloud();
            }

            // If the table is still empty after selection, the callee returns true and the
            // connection may proceed.
            return ValidarUsuarioActualEsAdministrador(dt, ref error);
        }

        private bool ValidarExistenUsuarios(ref string error)
        {
            var dt = _usuarioDA.GetUsuariosConCuentaSage();
            if (dt == null || dt.Rows.Count == 0)
            {
                error = "Imposible ejecutar el proceso de conexión de empresa. No existen usuarios.";
                return false;
            }

            return true;
        }

        private bool ValidarUsuarioEsAdministrador(ref string error)
        {
            // With no administrator recorded, any user is allowed.
            var dtAdmin = _usuarioDA.GetUsuarioAdminCtaServiciosCloud();
            if (dtAdmin == null || dtAdmin.Rows.Count <= 0)
            {
                return true;
            }
            return ValidarUsuarioActualEsAdministrador(dtAdmin, ref error);
        }

        private bool ValidarUsuarioActualEsAdministrador(System.Data.DataTable administrador, ref string error)
        {
            if (administrador == null || administrador.Rows.Count == 0)
            {
                return true;
            }

            // Only the first row is used. Its trimmed CODIGO is compared case-sensitively with the
            // trimmed code of the current user.
            string codigoAdmin = Convert.ToString(administrador.Rows[0]["CODIGO"]).Trim();
            if (Usuario._This._Codigo.Trim() == codigoAdmin)
            {
                return true;
            }

            error = GenerarMensajeErrorAdministrador(administrador);
            return false;
        }

        private string GenerarMensajeErrorAdministrador(System.Data.DataTable administrador)
        {
            // Example: NOMBRE "N" with account "C" gives "...Solamente el usuario N - C puede
            // ejecutar este proceso."; with no account, the " - C" part is left out.
            string nombreCompletoUsuario = Convert.ToString(administrador.Rows[0]["NOMBRE"]).Trim();
            string cuentaSageUsuario = ObtenerCuentaSageAdministrador(administrador);
            string error = "Imposible ejecutar el proceso de conexión de empresa. Solamente el usuario " + nombreCompletoUsuario;
            if (!string.IsNullOrWhiteSpace(cuentaSageUsuario))
            {
                error += " - " + cuentaSageUsuario.TrimEnd();
            }
            error += " puede ejecutar este proceso.";

            return error;
        }

        private string ObtenerCuentaSageAdministrador(System.Data.DataTable administrador)
        {
            // A DBNull IDUSUARIO means there is no account to look up, so the message names the
            // user only.
            if (administrador.Rows[0]["IDUSUARIO"] != DBNull.Value)
            {
                string idUsuarioAdmin = Convert.ToString(administrador.Rows[0]["IDUSUARIO"]).Trim();
                return _usuarioDA.ObtenerCuentaSage(idUsuarioAdmin);
            }

            return string.Empty;
        }

        /// <summary>
        /// Virtual so that a subclass can replace the dialog. On OK the current user is reloaded
        /// before returning, so later checks read that user's fresh data rather than a cached
        /// state.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual bool MostrarFormularioSeleccionAdministrador(ref string error)
        {
            frmSelectAdminCloudServices usuarioAdminCtaCloudServices = new frmSelectAdminCloudServices();

            if (usuarioAdminCtaCloudServices.ShowDialog() == DialogResult.OK)
            {
                Usuario._This._Reload();
                return true;
            }

            error = "Debe seleccionar un administrador de Servicios cloud para continuar.";
            return false;
        }

        /// <summary>
        /// The same string comparison as in Desconectar and ValidarContinuarSincronizacion. Here
        /// the result is a blocking error, whereas synchronisation only asks the user.
        /// </summary>
        protected bool ValidarEjercicioPredeterminado(ref string error)
        {
            string ejercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
            string ejPredeterminado = string.Empty;
            using (SageNetworkEmpresaDA da = new SageNetworkEmpresaDA())
            {
                ejPredeterminado = da.GetEjercicioPredeterminado();
            }

            if (ejercicioActivo != ejPredeterminado)
            {
                // The message names the default exercise so the user knows which one to switch to.
                error = "No se puede conectar la empresa porque no está situado en el ejercicio predeterminado." + Environment.NewLine + Environment.NewLine + "La conexión de empresa solo se puede realizar desde el ejercicio " + ejPredeterminado + ".";
                return false;
            }

            return true;
        }
    }
}
