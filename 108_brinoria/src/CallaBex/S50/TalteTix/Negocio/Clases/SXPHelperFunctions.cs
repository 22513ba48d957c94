using CallaBex.S50.TalteTix.Negocio;
using CallaBex.S50.TalteTix.Negocio.Exceptions;
using brinoria.functions;
using brinoria.ewbase;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Sage.DorneNo.Connector.OnPremise.BizRules.DTO;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;

namespace CallaBex.S50.TalteTix.Negocio.Clases
{
    /// <summary>
    /// Clase que expone funciones estáticas de utilidad y complementarias a otras clases dentro del área de SXP.
    /// </summary>
    public static class SXPHelperFunctions
    {
        /// <summary>
        /// The sign-in client id is chosen by environment in CreateClientSageIdInfo; any
        /// environment other than Production uses the preproduction id.
        /// </summary>
        private const string SAGE_CLIENT_ID_PRODUCTION = "<PRODUCTION_CLIENT_ID>";
        private const string SAGE_CLIENT_ID_PREPRODUCTION = "<PREPRODUCTION_CLIENT_ID>";

        /// <summary>
        /// Reads the common-database variable of the main group of the current group; it returns
        /// false when the variable is missing, null or not a valid boolean text.
        /// </summary>
        public static bool _SxpFuncionalidadOculta()
        {
            bool isSxpHidden = false;
            string gruposprincipal = brinoria.db.GrupoempTools._Obtener_CodGrupoPripal(brinoria.functions.FUNCTIONS._Grupo_Actual());

            object variablevalue = null;
            if (brinoria.@global.EW_GLOBAL._GetDbVariable(
                       @"wl_hidesxpfunctions",
                       ref variablevalue,
                       "COMU" + gruposprincipal
                       ) && variablevalue != null)
            {
                // TryParse accepts only "True"/"False" in any case, so values such as "1" leave
                // the flag false.
                bool.TryParse(variablevalue.ToString(), out isSxpHidden);
            }

            return isSxpHidden;
        }

        /// <summary>
        /// Ejecuta de forma sincrona el metodo SincronizarInformacionUsuariosCloud de la clase <see cref="SXPUsuarioBU"/>. 
        /// </summary>
        /// <param name="empresa">Empresa del usuario para el que se quiere realizar la sincronización.</param>
        /// <param name="grupo">Grupo del usuario para el que se quiere realizar la sincronización.</param>
        /// <param name="forzarSincronizacion">True para forzar la sincronizacion aunque no se hayan añadido nuevos accesos</param>
        [ExcludeFromCodeCoverage]
        public static void SincronizarInformacionUsuariosCloud(bool forzarSincronizacion = false, string empresa = "", string grupo = "", bool esperarFinalizacion = false)
        {
            // The work runs on a pool thread and its errors are logged, not rethrown, so callers
            // never see a sync failure.
            var task = Task.Run(async () =>
            {
                try
                {
                    SXPUsuarioBU sxpUsuariosBU = new SXPUsuarioBU();
                    await sxpUsuariosBU.SincronizarInformacionUsuariosCloudAsync(forzarSincronizacion, empresa, grupo);
                }
                catch (Exception ex)
                {
                    brinoria.db.DB.Registrar_Error(ex);
                }
            });
            // Blocking is optional; without it the method returns before the sync ends, and
            // calling with true from the UI thread freezes it for the whole sync.
            if (esperarFinalizacion)
                task.Wait();
        }

        /// <summary>
        ///     Encripta la licencia con el mismo método utilizado en background para obtener un valor coherente
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static string EncriptarLicenciaOnboarding()
        {
            brinoria.functions.Clases.Criptografia objCripto = new brinoria.functions.Clases.Criptografia();

            // The key and the final argument must match the ones used in background processing, or
            // stored and freshly encrypted licences will not compare equal.
            return objCripto.EncriptaSimetricaAES(brinoria.ewbase.LICENCIAS._Licencia, "<AES_KEY_PLACEHOLDER>", "", true);
        }

        /// <summary>
        ///     Desencripta la licencia con el mismo método utilizado en background para obtener un valor coherente
        /// </summary>
        /// <param name="licenciaEncriptada">Licencia a desencriptar</param>
        [ExcludeFromCodeCoverage]
        public static string DesencriptarLicenciaOnboarding(string licenciaEncriptada)
        {
            // Null, empty or blank input returns an empty string without calling the decryptor.
            if (string.IsNullOrWhiteSpace(licenciaEncriptada))
            {
                return string.Empty;
            }

            brinoria.functions.Clases.Criptografia objCripto = new brinoria.functions.Clases.Criptografia();

            return objCripto.DesencriptaSimetricaAES(licenciaEncriptada, "<AES_KEY_PLACEHOLDER>");
        }

        /// <summary>
        /// Creación de un ClientSageIdInfoDTO con los datos SXP necesarios.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static ClientSageIdInfoDTO CreateClientSageIdInfo(string userEmail, Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic.SageSXSEnvironment entorno, string locale = null)
        {
            string clientAppId = entorno.Equals(SageSXSEnvironment.Production) ? SAGE_CLIENT_ID_PRODUCTION : SAGE_CLIENT_ID_PREPRODUCTION;

            var clientSageIdInfo = new ClientSageIdInfoDTO
            {
                UserSageIdEmail = userEmail,
                UserSageIdAppClientID = clientAppId
            };

            // The locale is set only when it holds text, so the DTO otherwise keeps its own
            // default.
            if (!string.IsNullOrWhiteSpace(locale))
            {
                clientSageIdInfo.UserSageIdLocale = locale;
            }

            return clientSageIdInfo;
        }
    }
}
