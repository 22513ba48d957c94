using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using brinoria.@global;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.db;
using brinoria.ewbase;

using CallaBex.S50.AddonsVirtuales.Clases;

namespace CallaBex.S50.AddonsVirtuales
{
    /// <summary>
    /// Add-on that links bank accounts online. On backup it writes its cloud banking settings to a
    /// JSON file, and on restore or group merge it reads them back. It refuses to uninstall while
    /// accounts are still connected.
    /// </summary>
    public class SageBankFeedsAddOn : ModuloVirtual
    {
        private string _NombreVariable = "wl_sagebankfeeds";

        public SageBankFeedsAddOn() : base()
        {
            Id = 15;
            Nombre = "ASF50BANKINGC";
            Revision = 1;
            Nombre2 = "Comunicación Bancaria";
            Activo = true;
            Libreria = "Sage.50";
            Clase = "SageBankFeedsAddOn";
            //al activarlo el addon, en el _Instalar se establece Visible a true pero se deja aquí dicha asignación también, pues es la realmente determinante,
            //si se activa el addon y el _Instalar se ejecuta de forma asíncrona no le ha dado tiempo a esta clase de informar como visible el addon.
            Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds"));
            Instalado = true;
            Tipo = 2;
            Solucion = 1;
            SmallProf = 5;
            Descripcion = "Conecta con tus bancos y concilia los movimientos bancarios con la contabilidad";
            Observaciones = "Permite conectar con tus entidades bancarias para consultar de forma online " +
                "sus extractos bancarios y conciliarlos con los apuntes contables existentes. " +
                "En caso de no existir el apunte contable Comunicación Bancaria permite crearlo " +
                "automáticamente en la contabilidad.";
        }

        /// <summary>
        /// Saves the flag to the database first and updates the in-memory global only if that save
        /// succeeded, so the two never disagree on failure.
        /// </summary>
        private bool setVariable(bool tlActivar)
        {
            if (EW_GLOBAL._SaveDbVariable(SageBankFeeds.ADDON_VARNAME, tlActivar, "L", ""))
            {
                EW_GLOBAL.ValorEnClave_VarGlob(SageBankFeeds.ADDON_VARNAME, tlActivar);
                return true;
            }
            return false;
        }


        [ExcludeFromCodeCoverage]
        private bool obtenerConfigBcDeInstalacion(ref string tcOrganizationId, ref string tcCompanyId, ref string tcEmailAdmin, ref string tcSigningKey, ref bool tlOrgCmpInAuthService)
        {
            bool llRetorno = true;
            object loVarOrganizationId = null, loVarCompanyId = null, loVarEmailAdmin = null, loVarSigningKey = null, loVarHadInAuthService = null;

            //26/11/2025 si estamos en contexto de instalación es forzoso que no exista grupo empresa (pantalla de login con empresa nueva o con localcontasoft bd db_ce),
            //por lo tanto se obtendrá la configuración bankingcloud de comunes ya que serán los datos suministrados en la instalación y donde se hará el grabado,
            //por lo tanto que la configuración obtenida y la posible pérdida de la misma en serán las mismas
            try
            {
                string lcGrupo = GrupoEmpresa._CodigoGrupoActual();
                string lcCodGrupoComuReal = "COMU" + lcGrupo;

                var loGe = new GrupoEmpresa(lcGrupo);
                string lcCodGrupoPripal = loGe._CodPripal.Trim();
                // Without a main group code there is no COMU store to read from, so the method
                // fails instead of reading from "COMU".
                if (string.IsNullOrWhiteSpace(lcCodGrupoPripal))
                {
                    _Error_Message = "No se pudo detectar el código del grupo principal de la instalación.";
                    return false;
                }
                //COMU + codigo grupo principal
                string lcCodGrupoPripalComuReal = "COMU" + lcCodGrupoPripal;

                //organizationId
                EW_GLOBAL._GetDbVariable("wc_sbforganization", ref loVarOrganizationId, lcCodGrupoPripalComuReal);
                if (loVarOrganizationId != null)
                {
                    tcOrganizationId = Convert.ToString(loVarOrganizationId);
                    if (!string.IsNullOrWhiteSpace(tcOrganizationId))
                        tcOrganizationId = tcOrganizationId.Trim();
                }

                //emailAdmin
                EW_GLOBAL._GetDbVariable("wc_sbfemailadmin", ref loVarEmailAdmin, lcCodGrupoPripalComuReal);
                if (loVarEmailAdmin != null)
                {
                    tcEmailAdmin = Convert.ToString(loVarEmailAdmin);
                    if (!string.IsNullOrWhiteSpace(tcEmailAdmin))
                        tcEmailAdmin = tcEmailAdmin.Trim();
                }

                //singKey
                EW_GLOBAL._GetDbVariable("wc_sbfsigningkey", ref loVarSigningKey, lcCodGrupoPripalComuReal);
                if (loVarSigningKey != null)
                {
                    tcSigningKey = Convert.ToString(loVarSigningKey);
                    if (!string.IsNullOrWhiteSpace(tcSigningKey))
                        tcSigningKey = tcSigningKey.Trim();
                }

                //orgcmpinauthservice
                tlOrgCmpInAuthService = EW_GLOBAL._GetDbVariable("wl_sbforgcmpinauthservice", ref loVarHadInAuthService, lcCodGrupoPripalComuReal);

                //companyId
                EW_GLOBAL._GetDbVariable("wc_sbfcompany", ref loVarCompanyId, lcCodGrupoComuReal);
                if (loVarCompanyId != null)
                {
                    tcCompanyId = Convert.ToString(loVarCompanyId);
                    if (!string.IsNullOrWhiteSpace(tcCompanyId))
                        tcCompanyId = tcCompanyId.Trim();
                }
            }
            catch (Exception ex)
            {
                llRetorno = false;
                _Error_Message = ex.Message;
            }
            return llRetorno;
        }//obtenerConfigBcDeInstalacion


        [ExcludeFromCodeCoverage]
        private bool backupCnfSageBankFeeds(string tcRutaCopia)
        {
            bool llRetorno = true;
            string lcOrganizationId = "", lcCompanyId = "", lcEmailAdmin = "", lcSigningKey = "";
            bool llOrgCmpInAuthService = false;
            string lcRutaCopiaBc, lcCheRutaCopiaBc, lcData;
            string lcGrupo = GrupoEmpresa._CodigoGrupoActual();

            SageBankFeeds._Loguear("Copia de seguridad grupo " + lcGrupo + ", preparación de archivo JSON de configuración de BankingCloud para incluirlo en la copia.");

            llRetorno = obtenerConfigBcDeInstalacion(ref lcOrganizationId, ref lcCompanyId, ref lcEmailAdmin, ref lcSigningKey, ref llOrgCmpInAuthService);
            // Stops before writing anything, so a backup never carries a file filled with partial
            // or default values.
            if (!llRetorno)
            {
                SageBankFeeds._Loguear("Copia de seguridad grupo " + lcGrupo + ", no se pudieron obtener las variables de bankingcloud para generar el fichero JSON de configuración de BankingCloud para incluirlo en la copia.");
                return false;
            }

            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("organizationid", typeof(string));
                dt.Columns.Add("companyid", typeof(string));
                dt.Columns.Add("emailadmin", typeof(string));
                dt.Columns.Add("signingkey", typeof(string));
                dt.Columns.Add("orgcmpinauthservice", typeof(bool));
                DataRow dr1 = dt.NewRow();
                dr1["organizationid"] = lcOrganizationId;
                dr1["companyid"] = lcCompanyId;
                dr1["emailadmin"] = lcEmailAdmin;
                dr1["signingkey"] = lcSigningKey;
                dr1["orgcmpinauthservice"] = llOrgCmpInAuthService;
                dt.Rows.Add(dr1);
                lcData = FUNCTIONS._DataTableToJson(dt);

                //la carpeta y el fichero se generan en el momento de ejecutar la copia,
                //en la ruta de la copia del banco seleccionada en el momento de la copia de seguridad
                lcRutaCopiaBc = tcRutaCopia + "\\BANKINGCLOUD_CFG";
                if (!Directory.Exists(lcRutaCopiaBc))
                {
                    Directory.CreateDirectory(lcRutaCopiaBc);
                }
                lcCheRutaCopiaBc = Path.Combine(lcRutaCopiaBc, "bankingcloudcfg.json");
                if (File.Exists(lcCheRutaCopiaBc))
                    File.Delete(lcCheRutaCopiaBc);
                var loFile = File.CreateText(lcCheRutaCopiaBc);
                loFile.WriteLine(lcData);
                loFile.Close();

                SageBankFeeds._Loguear("Copia de seguridad grupo " + lcGrupo + ", fichero JSON de configuración de BankingCloud generado correctamente para incluirlo en la copia de seguridad del grupo.");
            }
            catch (Exception ex)
            {
                llRetorno = false;
                _Error_Message = ex.Message;
                SageBankFeeds._Loguear("Copia de seguridad grupo " + lcGrupo + ", no se pudo generar el fichero JSON de configuración de BankingCloud para incluirlo en la copia. Error: " + _Error_Message);
            }

            return llRetorno;
        }//backupCnfSageBankFeeds

        /// <summary>
        /// Returns false without throwing when the folder or file is missing, so the caller can
        /// treat older backups that lack the file as a normal case. Each line is joined with a
        /// trailing space before parsing, so line breaks inside the JSON become whitespace.
        /// </summary>
        private bool obtenerConfigBcDeCopia(string tcRutaCopia, ref string tcOrganizationId, ref string tcCompanyId, ref string tcEmailAdmin, ref string tcSigningKey, ref bool tlOrgCmpInAuthService)
        {
            bool llRetorno = true;
            string lcRutaCopiaBc, lcCheRutaCopiaBc, lcData = "", lcLinea;

            try
            {
                //28/11/2025 lectura y obtención de las variables bankingcloud a partir del fichero JSON incluido en la copia de seguridad
                lcRutaCopiaBc = tcRutaCopia + "\\BANKINGCLOUD_CFG";
                if (!Directory.Exists(lcRutaCopiaBc))
                {
                    return false;
                }
                lcCheRutaCopiaBc = Path.Combine(lcRutaCopiaBc, "bankingcloudcfg.json");
                if (!File.Exists(lcCheRutaCopiaBc))
                {
                    return false;
                }

                StreamReader loArchivoLeido = File.OpenText(lcCheRutaCopiaBc);
                while ((lcLinea = loArchivoLeido.ReadLine()) != null)
                {
                    lcData = lcData + lcLinea + " ";
                }
                loArchivoLeido.Close();

                DataTable dt = FUNCTIONS._JsonToDataTable(lcData);
                tcOrganizationId = Convert.ToString(dt.Rows[0]["organizationid"]).Trim();
                tcCompanyId = Convert.ToString(dt.Rows[0]["companyid"]).Trim();
                tcEmailAdmin = Convert.ToString(dt.Rows[0]["emailadmin"]).Trim();
                tcSigningKey = Convert.ToString(dt.Rows[0]["signingkey"]).Trim();
                // Files written before the auth-service column existed leave the flag false.
                if (dt.Columns.Contains("orgcmpinauthservice"))
                {
                    tlOrgCmpInAuthService = Convert.ToBoolean(dt.Rows[0]["orgcmpinauthservice"]);
                }
                else
                {
                    tlOrgCmpInAuthService = false;
                }
            }
            catch (Exception ex)
            {
                llRetorno = false;
                _Error_Message = ex.Message;
            }

            return llRetorno;
        }//obtenerConfigBcDeCopia

        [ExcludeFromCodeCoverage]
        private bool restoreCnfSageBankFeeds(string tcRutaCopia)
        {
            string bcOrganizationId = "", bcCompanyId = "", bcEmailAdmin = "", bcSigningKey = "";
            bool bcOrgCmpInAuthService = false;

            try
            {
                string lcGrupo = GrupoEmpresa._CodigoGrupoActual();
                string lcGrupoComuReal = "COMU" + lcGrupo;

                var loGe = new GrupoEmpresa(lcGrupo);
                string lcCodGrupoPripal = loGe._CodPripal.Trim();

                // inicio tema de cambio config datos Bankingcloud al anexionar grupo nuevo, en una as es necesario cambiar en empresa la variable para indicar uso de nuevos endpoints
                string lcCodGrupoPripalComuReal = "COMU" + lcCodGrupoPripal;
                SageBankFeeds._Loguear("Restauración copia seguridad, restauración de configuración de BankingCloud: inicio, grupo actual: " + lcGrupo + ", grupo principal: " + lcCodGrupoPripal + ".");

                if (string.IsNullOrWhiteSpace(lcCodGrupoPripal))
                {
                    _Error_Message = "No se ha podido detectar el código del grupo principal.";
                    SageBankFeeds._Loguear("Restauración copia seguridad, restauración de configuración de BankingCloud: " + _Error_Message);
                    return false;
                }

                //28/11/2025 lectura y obtención de las variables bankingcloud a partir del fichero JSON incluido en la copia de seguridad
                if (!obtenerConfigBcDeCopia(tcRutaCopia, ref bcOrganizationId, ref bcCompanyId, ref bcEmailAdmin, ref bcSigningKey, ref bcOrgCmpInAuthService))
                {
                    //.json no disponible, lo más seguro es que las backups se hayan hecho antes de que exista este fichero de configuración en la copia,
                    // se eliminan las variables bankingcloud de comunes del grupo si no es el grupo principal
                    if (lcGrupo != lcCodGrupoPripal)
                    {
                        borrarVarBankingNoGrupoPrincipal(lcGrupo);
                    }
                    SageBankFeeds._Loguear("Restauración copia seguridad, restauración de configuración de BankingCloud: no se ha detectado fichero JSON de configuración de BankingCloud en el archivo de copia o hubo algún problema al gestionar el mismo.");
                    return true;
                }

                //26/11/2025 configuración bankingcloud que tenía la instalación antes de empezar la restauración
                object loVarBankingConfigGroupPriorRestore = EW_GLOBAL._GetVariable("wo_bankingconfiggroup_prior_restore");
                // The value saved before the restore started must be a Dictionary<string, object>.
                // Without it the earlier state is unknown and the method cannot decide whether to
                // overwrite.
                if ((loVarBankingConfigGroupPriorRestore == null) || (loVarBankingConfigGroupPriorRestore != null && !(loVarBankingConfigGroupPriorRestore is Dictionary<string, object>)))
                {
                    _Error_Message = "No se ha detectado la configuración de bankingcloud obtenida teóricamente al inicio de la restauración del grupo.";
                    SageBankFeeds._Loguear("Restauración copia seguridad, restauración de configuración de BankingCloud: " + _Error_Message);
                    return false;
                }

                //convirtiendo el objeto en el tipo real, porque al alojarse en EW_GLOBAL no se alamacena directamente a su tipo real, forzándolo luego es posible hacer uso de él
                Dictionary<string, object> toBankingConfigGroupPriorRestore = (Dictionary<string, object>)loVarBankingConfigGroupPriorRestore;
                bool llInstallationWasBcAllInOrgInBsInitially = false;
                object loVarWcSbfOrganization = null;
                if (toBankingConfigGroupPriorRestore.TryGetValue("wc_sbforganization", out loVarWcSbfOrganization))
                {
                    llInstallationWasBcAllInOrgInBsInitially = !string.IsNullOrWhiteSpace(Convert.ToString(loVarWcSbfOrganization));
                }
                bool llInstallationWasBcAllInOrgInAuthServiceInitially = false;
                object loVarWlSbfOrgCmpInAuthService = null;
                if (toBankingConfigGroupPriorRestore.TryGetValue("wl_sbforgcmpinauthservice", out loVarWlSbfOrgCmpInAuthService))
                {
                    llInstallationWasBcAllInOrgInAuthServiceInitially = Convert.ToBoolean(loVarWlSbfOrgCmpInAuthService);
                }

                string tcMsgLoguear;
                //30/11/2025 si la instalación antes de restaurar estaba en auth service (quicktype) y lo que viene en la copia es de banking service (fulltype), esto no es válido, pues supondría para la instalación anexionar a un grupo con config bankingcloud de banking service siendo la instalación de quicktype (auth service)
                if (llInstallationWasBcAllInOrgInBsInitially && llInstallationWasBcAllInOrgInAuthServiceInitially && !bcOrgCmpInAuthService)
                {
                    _Error_Message = "Configuración de bankingcloud en la instalación actual antes de restaurar la copia está en Auth Service, pero la configuración de bankingcloud existente en la copia de seguridad es más antigua y está aún en Banking Service, imposible sobreescribir configuración de banking.";
                    SageBankFeeds._Loguear("Restauración copia seguridad, restauración de configuración de BankingCloud: " + _Error_Message);

                    //volcando configuración inicial al el grupo principal, si existía configuración previa al inicio de la copia y no está disponible aún en esta backup
                    string lcOrganizationIdBeforeRestore2, lcCompanyIdBeforeRestore2, lcEmailAdminBeforeRestore2, lcSigningKeyBeforeRestore2;
                    bool llInstallationWasOrgCmpInAuthServiceInitially2;
                    getBankingConfigBeforeRestore(toBankingConfigGroupPriorRestore, out lcOrganizationIdBeforeRestore2, out lcCompanyIdBeforeRestore2
                        , out lcEmailAdminBeforeRestore2, out lcSigningKeyBeforeRestore2, out llInstallationWasOrgCmpInAuthServiceInitially2);
                    if (!string.IsNullOrWhiteSpace(lcOrganizationIdBeforeRestore2))
                    {
                        actualizarVariable("wc_sbforganization", lcOrganizationIdBeforeRestore2, "C", lcCodGrupoPripalComuReal);
                    }
                    if (!string.IsNullOrWhiteSpace(lcEmailAdminBeforeRestore2))
                    {
                        actualizarVariable("wc_sbfemailadmin", lcEmailAdminBeforeRestore2, "C", lcCodGrupoPripalComuReal);
                    }
                    if (!string.IsNullOrWhiteSpace(lcSigningKeyBeforeRestore2))
                    {
                        actualizarVariable("wc_sbfsigningkey", lcSigningKeyBeforeRestore2, "C", lcCodGrupoPripalComuReal);
                    }
                    if (!string.IsNullOrWhiteSpace(lcCompanyIdBeforeRestore2))
                    {
                        actualizarVariable("wc_sbfcompany", lcCompanyIdBeforeRestore2, "C", lcGrupoComuReal);
                    }
                    // The flag is written as ".T." when true and its variable is deleted when
                    // false, so a missing variable means false.
                    if (llInstallationWasOrgCmpInAuthServiceInitially2)
                    {
                        actualizarVariable("wl_sbforgcmpinauthservice", ".T.", "L", lcCodGrupoPripalComuReal);
                    }
                    else
                    {
                        EW_GLOBAL._DeleteDbVariable("wl_sbforgcmpinauthservice", lcCodGrupoPripalComuReal);
                    }

                    //si el grupo al que se ha anexionado es distinto al principal se quitan sus variables bankingcloud de comunes
                    if (lcGrupo != lcCodGrupoPripal)
                    {
                        borrarVarBankingNoGrupoPrincipal(lcGrupo);
                    }
                    return false;
                }

                //27/11/2025 actualiza en comunes la configuración de bankingcloud recibida en la copia
                if (!string.IsNullOrWhiteSpace(bcOrganizationId))
                {
                    actualizarVariable("wc_sbforganization", bcOrganizationId, "C", lcCodGrupoPripalComuReal);
                }
                if (!string.IsNullOrWhiteSpace(bcEmailAdmin))
                {
                    actualizarVariable("wc_sbfemailadmin", bcEmailAdmin, "C", lcCodGrupoPripalComuReal);
                }
                if (!string.IsNullOrWhiteSpace(bcSigningKey))
                {
                    actualizarVariable("wc_sbfsigningkey", bcSigningKey, "C", lcCodGrupoPripalComuReal);
                }
                if (!string.IsNullOrWhiteSpace(bcCompanyId))
                {
                    actualizarVariable("wc_sbfcompany", bcCompanyId, "C", lcGrupoComuReal);
                }
                if (bcOrgCmpInAuthService)
                {
                    actualizarVariable("wl_sbforgcmpinauthservice", ".T.", "L", lcCodGrupoPripalComuReal);
                }
                else
                {
                    EW_GLOBAL._DeleteDbVariable("wl_sbforgcmpinauthservice", lcCodGrupoPripalComuReal);
                }

                //si el grupo al que se ha anexionado es distinto al principal se quitan sus variables bankingcloud de comunes
                if (lcGrupo != lcCodGrupoPripal)
                {
                    borrarVarBankingNoGrupoPrincipal(lcGrupo);
                }

                Criptografia loCriptografia = new Criptografia();
                tcMsgLoguear = "Restauración copia seguridad, restauración de configuración de BankingCloud: actualizada configuración de banking a partir de la configuración recibida en la copia, grupo actual " + lcGrupo + ", grupo principal " + lcCodGrupoPripal;
                // The logged ids come from the decryption routine applied to the stored values.
                if (!string.IsNullOrWhiteSpace(bcOrganizationId))
                {
                    string tcOrganizationIdEncrypt = loCriptografia.DesencriptaSimetricaAES(bcOrganizationId, "YOUR_ENCRYPTION_KEY");
                    tcMsgLoguear += ", organizationId: " + tcOrganizationIdEncrypt;
                }
                if (!string.IsNullOrWhiteSpace(bcCompanyId))
                {
                    string tcCompanyIdEncrypt = loCriptografia.DesencriptaSimetricaAES(bcCompanyId, "YOUR_ENCRYPTION_KEY");
                    tcMsgLoguear += ", `companyId: " + tcCompanyIdEncrypt;
                }
                if (!string.IsNullOrWhiteSpace(bcEmailAdmin))
                {
                    tcMsgLoguear += ", emailAdmin: " + bcEmailAdmin;
                }
                SageBankFeeds._Loguear(tcMsgLoguear);
                
                //fin tema de cambio config datos Bankingcloud al anexionar grupo nuevo, en una as es necesario cambiar en empresa la variable para indicar uso de nuevos endpoints
            }
            catch (Exception ex)
            {
                _Error_Message = ex.Message;
                return false;
            }

            return true;
        }//restoreCnfSageBankFeeds

        /// <summary>
        /// durante el contexto de la restauración de la copia se suprimirán las variables de bankingcloud de 
        /// comunes del grupo correspondiente al grupo que se quiere anexionar, para que cuando se salga de la restauración
        /// al proceder al boot login en el que se creará/actualizará entidad bankingcloud de comunes, detecte que
        /// debe crearla en comunes (ya que no existe la variable en el grupo que se quiere anexionar)
        /// </summary>
        /// <param name="tcGrupoNoPrincipal"></param>
        private void borrarVarBankingNoGrupoPrincipal(string tcGrupoNoPrincipal)
        {
            string lcGrupoComuReal = "COMU" + tcGrupoNoPrincipal;

            EW_GLOBAL._DeleteDbVariable("wc_sbforganization", lcGrupoComuReal);
            EW_GLOBAL._DeleteDbVariable("wc_sbfsigningkey", lcGrupoComuReal);
            EW_GLOBAL._DeleteDbVariable("wc_sbfemailadmin", lcGrupoComuReal);
            EW_GLOBAL._DeleteDbVariable("wl_sbforgcmpinauthservice", lcGrupoComuReal);
        }

        /// <summary>
        /// Each key that is missing from the dictionary leaves its output empty, or false for the
        /// flag.
        /// </summary>
        private void getBankingConfigBeforeRestore(Dictionary<string, object> toBankingConfigGroupPriorRestore, out string tcOrganizationIdBeforeRestore, out string tcCompanyIdBeforeRestore
            , out string tcEmailAdminBeforeRestore, out string tcSigningKeyBeforeRestore, out bool tlOrgCmpInAuthService)
        {
            tcOrganizationIdBeforeRestore = string.Empty;
            tcCompanyIdBeforeRestore = string.Empty;
            tcEmailAdminBeforeRestore = string.Empty;
            tcSigningKeyBeforeRestore = string.Empty;
            tlOrgCmpInAuthService = false;
            object loVarWcSbforganization = null;
            if (toBankingConfigGroupPriorRestore.TryGetValue("wc_sbforganization", out loVarWcSbforganization))
            {
                tcOrganizationIdBeforeRestore = Convert.ToString(loVarWcSbforganization);
            }
            object loVarWcSbfcompany = null;
            if (toBankingConfigGroupPriorRestore.TryGetValue("wc_sbfcompany", out loVarWcSbfcompany))
            {
                tcCompanyIdBeforeRestore = Convert.ToString(loVarWcSbfcompany);
            }
            object loVarWcSbfemailadmin = null;
            if (toBankingConfigGroupPriorRestore.TryGetValue("wc_sbfemailadmin", out loVarWcSbfemailadmin))
            {
                tcEmailAdminBeforeRestore = Convert.ToString(loVarWcSbfemailadmin);
            }
            object loVarWcSbfsigningkey = null;
            if (toBankingConfigGroupPriorRestore.TryGetValue("wc_sbfsigningkey", out loVarWcSbfsigningkey))
            {
                tcSigningKeyBeforeRestore = Convert.ToString(loVarWcSbfsigningkey);
            }
            object loVarWlSbforgcmpinauthservice = null;
            if (toBankingConfigGroupPriorRestore.TryGetValue("wl_sbforgcmpinauthservice", out loVarWlSbforgcmpinauthservice))
            {
                tlOrgCmpInAuthService = Convert.ToBoolean(loVarWlSbforgcmpinauthservice);
            }
        }

        [ExcludeFromCodeCoverage]
        private void actualizarVariable(string tcNombreVariable, string tcValorVariable, string tcTipoVariable, string tcDbComunesReal = "")
        {
            // An empty or blank store name is passed as "".
            EW_GLOBAL._SaveDbVariable(tcNombreVariable, tcValorVariable, tcTipoVariable, !string.IsNullOrWhiteSpace(tcDbComunesReal) ? tcDbComunesReal : "");
        }

        protected override bool Condition()
        {
            bool lbRetorno = false;
            object loVar = null;
            try
            {
                // Any failure while reading, including a value that cannot be converted, counts as
                // not active.
                EW_GLOBAL._GetDbVariable("wl_sagebankfeeds", ref loVar, "");
                lbRetorno = Convert.ToBoolean(loVar);
            }
            catch (Exception)
            {
                lbRetorno = false;
            }
            
            return lbRetorno;
        }

        public override List<brinoria.interficies.IOpcFlag> _OpcFlags()
        {
            List<brinoria.interficies.IOpcFlag> llstRetorno = new List<brinoria.interficies.IOpcFlag>();
            brinoria.interficies.IOpcFlag loOpcFlagActual = new brinoria.ewbase.OpcFlag();
            loOpcFlagActual.Codigo = "BNKCL_CONECTADOS";
            // Reports how many accounts are connected to bankingCloud as an OpcFlag value.
            loOpcFlagActual.Valor = SageBankFeeds.NumCuentasContactadasBC(); //cuentas conectadas a bankingCloud
            llstRetorno.Add(loOpcFlagActual);

            return llstRetorno;
        }

        public override bool _Instalar(brinoria.interficies.TipoExecute tcExecute)
        {
            bool lbRetorno = true;

            lbRetorno = base._Instalar(tcExecute);

            // The variable is set only after the base install succeeds, and only in the After
            // phase.
            if (lbRetorno && tcExecute == brinoria.interficies.TipoExecute.After)
            {
                lbRetorno = setVariable(true);
            }

            return lbRetorno;
        }

        public override bool _CopiaSeguridad(int tnCopiaRestauracion, string tcRutaLocalCopia)
        {
            bool llRetorno = false;
            // Any phase value other than 1 or 2 returns false.
            switch (tnCopiaRestauracion)
            {
                case 1: //al preparar la copia de seguridad
                    llRetorno = backupCnfSageBankFeeds(tcRutaLocalCopia);
                    break;
                case 2: //tras copia de seguridad, al restaurar o anexionar grupo
                    llRetorno = restoreCnfSageBankFeeds(tcRutaLocalCopia);
                    break;
            }
            return llRetorno;
        }

        public override bool _Desinstalar(brinoria.interficies.TipoExecute tcExecute)
        {
            bool lbRetorno = true;
            if (lbRetorno = base._Desinstalar(tcExecute))
            {
                // In the Before phase, uninstall is blocked while any account is connected, so
                // active links are not lost. The variable is cleared only in the After phase.
                if (tcExecute == brinoria.interficies.TipoExecute.Before)
                {
                    int contasConectadas;
                    if (SageBankFeeds.ExistenCuentasConectadasSageBankFeeds(out contasConectadas, ""))
                    {
                        lbRetorno = false;
                        this._Error_Message = "No es posible desinstalar el add-on de '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN
                            + "' debido a que existen " + contasConectadas.ToString().Trim() + " cuentas bancarias conectadas.";
                    }
                }
                else if (tcExecute == brinoria.interficies.TipoExecute.After)
                {
                    lbRetorno = setVariable(false);
                }
            }
            return lbRetorno;
        }

        public override bool GetActivoGrupos(List<string> tlstGrupos)
        {
            return _GetActivoGruposVariable(tlstGrupos, _NombreVariable);
        }
    }
}
