using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows.Forms;

using CallaBex.S50.Addons;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.formul.Forms;
using File = System.IO.File;

namespace brinoria.functions
{
    public partial class SageBankFeeds
    {
        #region Constantes SageBankFeeds

        /// <summary>
        ///     Considera el nombre del producto que se mostrará en la tienda integrada de S50c.
        /// </summary>
        public static string BANKFEEDS_PRODUCTNAME_SPAIN = "Comunicación Bancaria";
        public static string ADDON_VARNAME = "wl_sagebankfeeds";

        /// <summary>
        ///     Nomenclatura del addon. 
        /// </summary>
        public static string ADDON_NAME = "ASF50BANKINGC";

        /// <summary>
        ///     Identificador de la propiedad del producto en tiendo de CalleVan.
        /// </summary>
        public static string PRODUCTPROPERTYID_SAGELIC = "11800240";

        /// <summary>
        ///     Url de la ayuda con más información sobre el addon.
        /// </summary>
        public static string LEARNMORE_URL = "https://help.example/Content/ADDONS/comunicacion-bancaria/comunicacion-bancaria.htm";
        #endregion

        #region Variables públicas

        /// <summary>
        ///     Objeto con los datos de acceso de los servicios AuthService y BankingService
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class VariableBankingComunes
        {
            // Indica si se relaciona con el Grupo principal o hay una relación de accesos parcial a nivel online
            public bool EsGrupoPrincipal { get; set; }

            // Id de la organización de banking service
            public string OrganizationId { get; set; } = string.Empty;

            // Id de la compañía principal de la organización
            public string CompanyId { get; set; } = string.Empty;

            // Signing Key vinculada a la organización bancaria
            public string SigningKey { get; set; } = string.Empty;

            // Correo administrativo contratado
            public string EmailAdmin { get; set; } = string.Empty;

            // Id de la organización de banking service encriptado
            public string OrganizationIdEncrip { get; set; } = string.Empty;

            // Id de la compañía principal de la organización encriptado
            public string CompanyIdEncrip { get; set; } = string.Empty;

            // Signing Key vinculada a la organización bancaria encriptado
            public string SigningKeyEncrip { get; set; } = string.Empty;
        }

        [ExcludeFromCodeCoverage]
        public class VariableCompanyBankingService
        {
            /// <summary>
            /// Lista que indica que bases de datos imputadas están asociadas a una compañía BankingService
            /// </summary>
            public List<string> BdComunesGrupo { get; set; } = new List<string>();
            
            /// <summary>
            /// Identificador de la organización bancaria
            /// </summary>
            public string CompanyIdBankingServiceEncrip { get; set; } = string.Empty;
            
            /// <summary>
            /// Identificador de la compañía de AuthService
            /// </summary>
            public string CompanyIdAuthService { get; set; } = string.Empty;

            /// <summary>
            ///  Identificador de la compañía de AuthService encriptada
            /// </summary>
            public string CompanyIdAuthServiceEncrip { get; set; } = string.Empty;
        }
        #endregion

        #region Metodos Publicos  

        [ExcludeFromCodeCoverage]
        public bool _MigrationBankinServiceToAuthServiceControl()
        {
            bool llMigracionNecesaria;
            bool MigrationBankinServiceToAuthServiceIsRuning;
            string lcErrorMessage;
            bool llOk = _CheckMigrationFromBankingSrvToAuthServNeeded(out llMigracionNecesaria, out MigrationBankinServiceToAuthServiceIsRuning,
                out lcErrorMessage);
            // A failed check counts as failure even if the flags were set, so nothing is migrated
            // on an uncertain state.
            if (!llOk)
            {
                FUNCTIONS._MessageBox("No se pudo verificar la necesidad de actualización del servicio de comunicación bancaria." +
                    (!string.IsNullOrWhiteSpace(lcErrorMessage) ? (Environment.NewLine + Environment.NewLine + lcErrorMessage) : ""), "Actualización del servicio de comunicación bancaria",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                _Loguear("Hubo un error, abandonando proceso de control de migración de banking service a auth service _MigrationBankinServiceToAuthServiceControl.");
                return false;
            }
            // Another terminal is already migrating; a notice is shown and false is returned so
            // the caller does not go on with a half-migrated organisation.
            if (MigrationBankinServiceToAuthServiceIsRuning)
            {
                new frmBankingMigrationInProgres()._ShowDialog();
                _Loguear("Ya se está realizando la migración en otro terminal, abandonando proceso de control de migración de banking service a auth service _MigrationBankinServiceToAuthServiceControl.");
                return false;
            }
            // No migration pending counts as success, so the caller can carry on normally.
            if (!llMigracionNecesaria)
            {
                _Loguear("No hay necesidad de ejecutar migración, abandonando proceso de control de migración de banking service a auth service _MigrationBankinServiceToAuthServiceControl.");
                return true;
            }
            // The error text is reset before each call so a message from the earlier check is not
            // logged again with this step.
            lcErrorMessage = string.Empty;
            _Loguear("Guardando variable de inicio de ejecución de proceso de migración 'wl_sbfmigratingtoauthservice' en COMUNES!VARIABLE del grupo principal.");
            // The start marker is saved in the main group's shared variables before migrating, so
            // other terminals see the migration as running and stop at the check above.
            llOk = setVariable_MigrationToAuthServiceProcess_Started(out lcErrorMessage);
            _Loguear($"llOk: {llOk};" + (!string.IsNullOrWhiteSpace(lcErrorMessage) ? $"messageError: {lcErrorMessage}" : ""));
            // If the marker cannot be saved, the migration is not started, because other terminals
            // would not know it is running.
            if (!llOk)
            {
                FUNCTIONS._MessageBox("No se ha podido guardar la variable 'wl_sbfmigratingtoauthservice' de marcado de inicio de ejecución de proceso de migración en COMUNES!VARIABLE del grupo principal.",
                    "Actualización del servicio de comunicación bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                _Loguear("Abandonando proceso de control de migración de banking service a auth service _MigrationBankinServiceToAuthServiceControl.");
                return false;
            }
            // The migration form runs modally, so the start marker stays set for its whole run;
            // the marker is then removed whatever the outcome, and the result returned is the
            // form's own success flag.
            var frmMigrationInProgress = new frmBankingMigration() { StartPosition = FormStartPosition.CenterScreen };
            frmMigrationInProgress._ShowDialog();
            _Loguear("Borrando variable 'wl_sbfmigratingtoauthservice' conforme ya ha finalizado el proceso de migración de organización y compañías de banking a Auth Service, de COMUNES!VARIABLE del grupo principal.");
            lcErrorMessage = string.Empty;
            llOk = deleteVariable_MigrationToAuthServiceProcess_Started(out lcErrorMessage);
            _Loguear($"llOk: {llOk};" + (!string.IsNullOrWhiteSpace(lcErrorMessage) ? $"messageError: {lcErrorMessage}" : ""));
            _Loguear(Environment.NewLine + Environment.NewLine + Environment.NewLine);
            return frmMigrationInProgress._MigrationDone;
        }

        /// <summary>
        ///     Vuelca toda la información del proceso de loggin de SageBankFeedss en el logger del addon.
        /// </summary>
        /// <param name="tcMensaje"></param>
        public static void _Loguear(string tcMensaje)
        {
            // Logging goes through the add-on's own module logger; if the add-on is not loaded the
            // message is silently dropped.
            var botonBankingAuto = AddonsController.Instance.AddonsManager.GetAddon(ADDON_NAME);
            if (botonBankingAuto != null)
            {
                ((IModulo)botonBankingAuto).Log(TipoMensaje.Info, tcMensaje);
            }
        }

        /// <summary>
        ///     Comprueba la suscripción al addon SageBankFeedss: si el addon no está activo y la suscripción es correcta, lo activa;
        ///     si está activo y la suscripción ya no es correcta, lo desactiva.
        /// </summary>
        public static void _ActivarAddonBankingAuto()
        {
            // Subscription sync only runs for the DEMO, Standard and AsesorContable editions;
            // every other edition returns here and leaves the flag untouched.
            if ((EW_GLOBAL._SaborCallevan != EW_GLOBAL.SaboresCallevan.DEMO)
                && (EW_GLOBAL._SaborCallevan != EW_GLOBAL.SaboresCallevan.Standard)
                && (EW_GLOBAL._SaborCallevan != EW_GLOBAL.SaboresCallevan.AsesorContable)
                )
            {
                return;
            }
            object varGlob = null;
            EW_GLOBAL._GetDbVariable(ADDON_VARNAME, ref varGlob);
            // Enabling applies when the flag is missing, false or ".F."; the value is written both
            // to the database and to the in-memory global table so this session and later ones
            // agree.
            if (varGlob == null
                || !Convert.ToBoolean(varGlob)
                || Convert.ToString(varGlob).ToUpper() == ".F.")
            {
                if (_SubscripcionOkAddon())
                {
                    EW_GLOBAL._SaveDbVariable(ADDON_VARNAME, ".T.");
                    EW_GLOBAL.ValorEnClave_VarGlob(ADDON_VARNAME, true);
                }
            }
            else if ((Convert.ToBoolean(varGlob)
                    || Convert.ToString(varGlob).ToUpper() == ".T.")
                    && !_SubscripcionOkAddon())
            {
                EW_GLOBAL._SaveDbVariable(ADDON_VARNAME, ".F.");
                EW_GLOBAL.ValorEnClave_VarGlob(ADDON_VARNAME, false);
            }
        }

        /// <summary>
        ///     Comprueba si existen cuentas conectadas en la tabla de bancos del ejercicio actual o del ejercicio predeterminado del grupo indicado.
        /// </summary>
        /// <param name="numeroCuentasConectadas"></param>
        /// <param name="tcGrupo"></param>
        /// <returns></returns>
        public static bool ExistenCuentasConectadasSageBankFeeds(out int numeroCuentasConectadas, string tcGrupo = "")
        {
            bool llRetorno = false;
            string tcBancosEjercicio = "";
            DataTable loTable = new DataTable();
            // With no group given, the banks table of the current exercise is used; with a group,
            // the banks table of that group's default exercise, found through the group's shared
            // database "COMU" + group.
            if (string.IsNullOrWhiteSpace(tcGrupo))
            {
                tcBancosEjercicio = DB.SQLDatabase("gestion", "bancos");
            }
            else
            {
                string tcBBDD = $"COMU{tcGrupo}";
                DataTable loTableX = new DataTable();
                DB.SQLExec("select conexion from " + DB.SQLDatabaseReal(tcBBDD, "ejercici") + " where predet=" + DB.SQLTrue(), ref loTableX, 0, false);
                // If the group has no default exercise, the table name stays empty and the method
                // reports zero connected accounts instead of querying.
                if (loTableX != null && loTableX.Rows.Count > 0)
                {
                    tcBancosEjercicio = DB.SQLDatabaseReal(Convert.ToString(loTableX.Rows[0]["conexion"]).Trim(), "bancos");
                }
            }

            if (!string.IsNullOrWhiteSpace(tcBancosEjercicio))
            {
                DB.SQLExec("select count(*) as cuantos from " + tcBancosEjercicio + " where bcconected=" + DB.SQLTrue(), ref loTable, 0, false);
                // True only when at least one bank row is marked as connected; the count is given
                // out only in that case, otherwise it is 0.
                llRetorno = (loTable != null) && (loTable.Rows.Count > 0) && (Convert.ToInt32(loTable.Rows[0]["cuantos"]) > 0);
                numeroCuentasConectadas = llRetorno ? Convert.ToInt32(loTable.Rows[0]["cuantos"]) : 0;
            }
            else
            {
                llRetorno = false;
                numeroCuentasConectadas = 0;
            }
            return llRetorno;
        }

        /// <summary>
        ///     Realiza la baja en la tienda de S50c de la suscripción de la licencia del addon SageBankFeedss, si está suscrito.
        /// </summary>
        public static void _ComprobarModuloSuscripcion()
        {
            // Without internet the store cannot be reached, so the subscription and the local flag
            // are left unchanged.
            if (!FUNCTIONS.InternetOk())
            {
                return;
            }
            bool llOk = LICENCIAS._BajaSuscripcionWeb(ADDON_NAME);
            if (llOk)
            {
                // The in-memory flag is cleared only after the database save succeeds, so both
                // stay in step.
                if (EW_GLOBAL._SaveDbVariable(ADDON_VARNAME, false))
                {
                    EW_GLOBAL.ValorEnClave_VarGlob(ADDON_VARNAME, false);
                }
            }
        }

        #endregion

        #region Metodos Privados      

        public bool _ControlInstallVisualCPlusPlusRuntimeLibreries(out string tcMensajeError)
        {
            bool llExisteDescarga = false;
            string tcPath = "";
            tcMensajeError = "";
            // An already installed runtime needs neither download nor install.
            if (isInstalledVisualCPlusPlusRedistributableRuntime())
            {
                return true;
            }
            // The installer is first looked for under the server's Visores\BankingCloud folder;
            // only when it is missing there is it downloaded to a new temporary folder.
            if (!File.Exists((FUNCTIONS._AddBS(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))) + @"Visores\BankingCloud\vc_redist.x64.exe")))
            {
                tcPath = FUNCTIONS._CrearCarpetaTemp();

                if (!downLoadVisualCPlusPlusRedistributableRuntime(tcPath, out tcMensajeError))
                {
                    return false;
                }
                // Marks that a temporary folder was created, so only that folder is deleted after
                // installing and the server copy is never touched.
                llExisteDescarga = true;
            }
            string tcMensajeErrorInstallation = "";
            bool llOk = installVisualCPlusPlusRedistributableRuntime(ref tcMensajeErrorInstallation);
            // The temporary download is removed whether or not the installation succeeded.
            if (llExisteDescarga && !string.IsNullOrWhiteSpace(tcPath) && Directory.Exists(tcPath))
            {
                FUNCTIONS._EliminarCarpeta(tcPath);
            }
            return llOk;
        }

        #endregion

        #region MigrationBankingServiceToAuthService Result classes

        /// <summary>
        /// Objeto que retorna los resultados del proceso de migración de la organización y compañías de banking service a Auth Service
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class MigrationBankingServiceToAuthServiceResult
        {
            public bool Success { get; set; }
            public string MessageError { get; set; } = string.Empty;
            public string NewOrganizationId { get; set; } = string.Empty;
            public string NewSigningKey { get; set; } = string.Empty;
        }
        #endregion
    }
}
