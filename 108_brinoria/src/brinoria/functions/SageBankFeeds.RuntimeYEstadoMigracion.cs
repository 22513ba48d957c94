/*
 * Registers the active company with Banking Cloud, finds an add-on subscription in a catalog XML,
 * and checks for, downloads, stages and silently launches the Visual C++ runtime installer. The
 * installer steps share one fixed file name, vc_redist.x64.exe. DescargarFichero writes it to a
 * temp folder, downLoadVisualCPlusPlusRedistributableRuntime copies it to Visores\BankingCloud
 * under the server folder, and installVisualCPlusPlusRedistributableRuntime runs it from there, so
 * they must run in that order. The migration helpers work on databases named "COMU" plus a group
 * code: one writes the wl_sbfmigratingtoauthservice flag that another reads back, and one gathers
 * each group's stored organization, company, signing key and admin email. Each method reports
 * failure as a false result with a message, and the migration helpers also record exceptions with
 * DB.Registrar_Error and _Loguear.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
using brinoria.db;

namespace brinoria.functions
{

    public partial class SageBankFeeds
    {
        #region Métodos

        /// <summary>
        /// Función que crea una nueva compañía en la organización existente de Banking Cloud con los datos de la empresa activa.
        /// </summary>
        /// <param name="newCompanyID">Identificador de la nueva compañía creada.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool CrearNuevaCompaniaEnOrg(out string newCompanyID)
        {
            // Cleared first so every early false return leaves it empty; it only gets a value from
            // PostNewCompany.
            newCompanyID = "";

            // OrganizationID and EmailAdmin are members of this class set elsewhere; both must be
            // non-blank because the company is added to an existing organization.
            if (string.IsNullOrWhiteSpace(OrganizationID))
            {
                this.Error_Message = "No se puede ejecutar la acción de añadir nueva compañía de " + BANKFEEDS_PRODUCTNAME_SPAIN + " a una organización de " + BANKFEEDS_PRODUCTNAME_SPAIN + " debido a que no se ha podido detectar la OrganizationID existente en " + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }
            if (string.IsNullOrWhiteSpace(EmailAdmin))
            {
                this.Error_Message = "No se puede ejecutar la acción de añadir nueva compañía de " + BANKFEEDS_PRODUCTNAME_SPAIN + " a una organización de " + BANKFEEDS_PRODUCTNAME_SPAIN + " debido a que no se ha podido detectar la dirección email de contacto administrativa de su organización con la plataforma " + BANKFEEDS_PRODUCTNAME_SPAIN + " (declarada en el momento de realizar el enlace de la primera cuenta bancaria con " + BANKFEEDS_PRODUCTNAME_SPAIN + ").";
                return false;
            }

            // The company name is the only company field that is checked; tax code, postal code
            // and phone are read below without any check.
            var rsNombreEmpresaActiva = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empnombre1"));
            if (string.IsNullOrWhiteSpace(rsNombreEmpresaActiva))
            {
                this.Error_Message = "La empresa activa no tiene declarado nombre de empresa, no se puede ejecutar la acción de añadir nueva companía de " + BANKFEEDS_PRODUCTNAME_SPAIN + " a la organización existente de " + BANKFEEDS_PRODUCTNAME_SPAIN + ".";
                return false;
            }

            // The type is loaded by name from bcEsEnsamblado and used through dynamic, so the
            // property names assigned below are only bound at run time; a name the loaded type
            // lacks throws when that assignment runs, not at build time.
            dynamic bcEsCompany = Activator.CreateInstance(this.bcEsEnsamblado.GetType("CallaBex.BankingCloud.BcEsCompany"));

            var rsTaxCode = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empcif"));
            var rsContactTelephone = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_emptelefono"));
            // A blank landline falls back to the mobile number; if both are blank the contact
            // telephone stays empty.
            if (string.IsNullOrWhiteSpace(rsContactTelephone))
            {
                rsContactTelephone = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empmobil"));
            }
            // The group code is DbComunes without its first four characters, matching the "COMU" +
            // code naming used by the migration methods; for example COMU0001 gives 0001, and the
            // guid_id found in gruposemp for it becomes the company's external ID.
            var rsExternalID = Convert.ToString(brinoria.db.DB.SQLValor("gruposemp", "codigo", brinoria.db.DB.DbComunes.Substring(4).Trim(), "guid_id", "zallaviasys"));
            var rsPostalCode = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empcodpos"));

            bcEsCompany.name = rsNombreEmpresaActiva.Trim();
            bcEsCompany.vatNumber = !string.IsNullOrWhiteSpace(rsTaxCode) ? rsTaxCode.Trim() : "null";
            bcEsCompany.postalCode = !string.IsNullOrWhiteSpace(rsPostalCode) ? rsPostalCode.Trim() : "null";
            bcEsCompany.standardIndustrialCode = "null";
            bcEsCompany.languageCode = "es-ES";
            bcEsCompany.contactTelephone = rsContactTelephone.Trim();
            bcEsCompany.externalId = rsExternalID.Trim();
            // On success newCompanyID holds the ID returned by the manager; on failure the
            // manager's ErrorMessage is copied into Error_Message so callers read errors from one
            // place.
            if (this.ManagerSageBankFeeds.PostNewCompany(bcEsCompany, out newCompanyID))
            {
                return true;
            }
            else
            {
                this.Error_Message = this.ManagerSageBankFeeds.ErrorMessage;
                return false;
            }
        }

        /// <summary>
        /// Función interna que obtiene el nodo XML de la suscripción que se está buscando, dentro del XML del catálogo completo de productos AddOn de S50 que devuelve GetCatalogXml.
        /// </summary>
        /// <param name="loDoc">Objeto XmlDocument con el XML de catálogo de complementos devuelto por GetCatalogXml.</param>
        /// <param name="tcAddon">Complemento buscado dentro del catálogo.</param>
        /// <returns>El objeto XmlNode de la suscripción buscada dentro del catálogo, o NULL si no se ha encontrado la suscripción.</returns>
        private XmlNode _Obtener_Nodo_Addon(XmlDocument loDoc, string tcAddon)
        {
            // A null document is treated like a catalog with no match.
            if (loDoc == null)
            {
                return null;
            }
            var loSuscripcionNode = (XmlNode)null;
            // GetElementsByTagName searches the whole document at any depth, so subscription
            // elements anywhere in the catalog are checked, in document order.
            var loSubscriptions = loDoc.GetElementsByTagName("subscription");
            if (loSubscriptions != null)
            {
                if (loSubscriptions.Count > 0)
                {
                    foreach (XmlNode loSubscription in loSubscriptions)
                    {
                        // The comparison is exact and case-sensitive; the attribute value is
                        // trimmed but tcAddon is not, so callers must pass the code without
                        // surrounding spaces. The first match wins and ends the loop.
                        if (loSubscription.Attributes["code"].Value.ToString().Trim() == tcAddon)
                        {
                            loSuscripcionNode = loSubscription;
                            break;
                        }
                    }
                }
            }
            return loSuscripcionNode;
        }

        /// <summary>
        /// The runtime counts as installed if _GetProgramInstalledFolder finds the program name
        /// when called with its first argument true or, failing that, false; the vendor and version
        /// it fills by reference are not used here.
        /// </summary>
        private bool isInstalledVisualCPlusPlusRedistributableRuntime()
        {
            var tlVCRedistributableInstalled = false;
            // Detection depends on this exact program name, so changing the text changes what is
            // found.
            var NOMBRE_PROGRAMA_VC_REDISTRIBUTABLE = "Microsoft Visual C++ 2015-2022 Redistributable";
            var WINDOWS_VENDOR = "";
            var WINDOWS_VERSION = "";
            tlVCRedistributableInstalled = brinoria.functions.FUNCTIONS._GetProgramInstalledFolder(true, NOMBRE_PROGRAMA_VC_REDISTRIBUTABLE, ref WINDOWS_VENDOR, ref WINDOWS_VERSION);
            if (!tlVCRedistributableInstalled)
            {
                tlVCRedistributableInstalled = brinoria.functions.FUNCTIONS._GetProgramInstalledFolder(false, NOMBRE_PROGRAMA_VC_REDISTRIBUTABLE, ref WINDOWS_VENDOR, ref WINDOWS_VERSION);
            }
            return tlVCRedistributableInstalled;
        }

        /// <summary>
        /// Downloads the x64 installer into tcCarpetaTemp and copies it to Visores\BankingCloud
        /// under wc_iniservidor, where the install method looks for it. A failed download returns
        /// false with the message set by DescargarFichero, and nothing is copied.
        /// </summary>
        private bool downLoadVisualCPlusPlusRedistributableRuntime(string tcCarpetaTemp, out string tcMensajeError)
        {
            bool tlRetorno = false;
            tcMensajeError = "";
            var lcUrlVCRedistributable = "https://aka.ms/vs/17/release/vc_redist.x64.exe";

            if (DescargarFichero(lcUrlVCRedistributable, tcCarpetaTemp, out tcMensajeError))
            {
                string lcFicheroTemp = string.Empty;
                string lcFicheroDestino = string.Empty;
                try
                {
                    // This name must equal the one DescargarFichero writes, which is fixed and not
                    // taken from the URL.
                    lcFicheroTemp = brinoria.functions.FUNCTIONS._AddBS(tcCarpetaTemp) + "vc_redist.x64.exe";

                    lcFicheroDestino = brinoria.functions.FUNCTIONS._AddBS(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor"))) + @"Visores\BankingCloud\vc_redist.x64.exe";
                    var lcFolderDestino = brinoria.functions.FUNCTIONS._AddBS(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor"))) + @"Visores\BankingCloud";

                    // After CreateDirectory the folder is checked again, so a folder that still
                    // does not exist gives a message instead of a copy exception.
                    if (!Directory.Exists(lcFolderDestino))
                    {
                        Directory.CreateDirectory(lcFolderDestino);
                    }

                    if (Directory.Exists(lcFolderDestino))
                    {
                        // Overwrite is true, so an installer staged earlier is replaced.
                        File.Copy(lcFicheroTemp, lcFicheroDestino, true);
                        tlRetorno = true;
                    }
                    else
                    {
                        tcMensajeError = "No se ha podido crear el directorio " + lcFolderDestino;
                        tlRetorno = false;
                    }
                }
                catch (Exception ex)
                {
                    // Either path may still be empty here if building it threw, so the message can
                    // show blank names.
                    tcMensajeError = "Se ha producido un error al intentar copiar el archivo " + lcFicheroTemp + " a " + lcFicheroDestino + "Error: " + ex.Message;
                    tlRetorno = false;
                }
            }
            return tlRetorno;
        }

        /// <summary>
        /// Runs the staged installer with passive, quiet, no-restart switches. Process.Start
        /// returns once the process starts, so true means the installer was launched, not that
        /// installation finished. Exceptions from building the path or launching become false with
        /// the exception text.
        /// </summary>
        private bool installVisualCPlusPlusRedistributableRuntime(ref string tcMensajeError)
        {
            tcMensajeError = "";
            bool resultado = true;

            try
            {
                var PathVisorBankingCloud = brinoria.functions.FUNCTIONS._AddBS(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor"))) + @"Visores\BankingCloud\";
                var FileName = @"vc_redist.x64.exe";
                var VCRedistributableCompletePath = PathVisorBankingCloud + FileName;

                // When the file is absent nothing is launched and the result stays true, so the
                // installer must be staged first by downLoadVisualCPlusPlusRedistributableRuntime.
                if (File.Exists(VCRedistributableCompletePath))
                {
                    System.Diagnostics.Process.Start(VCRedistributableCompletePath, "/install /passive /quiet /norestart");
                }
            }
            catch (Exception ex)
            {
                resultado = false;
                tcMensajeError = ex.Message;
            }

            return resultado;
        }

        /// <summary>
        /// The url only chooses the source; the target is always vc_redist.x64.exe in
        /// tcCarpetaTemp. Success needs both a download that throws no exception and the file being
        /// present afterwards.
        /// </summary>
        private bool DescargarFichero(string url, string tcCarpetaTemp, out string tcMensajeError)
        {
            tcMensajeError = "";

            var ficheroTemp = brinoria.functions.FUNCTIONS._AddBS(tcCarpetaTemp) + "vc_redist.x64.exe";
            try
            {
                WebClient webClient = new WebClient();

                webClient.DownloadFile(url, ficheroTemp);
                webClient.Dispose();
            }
            catch (Exception ex)
            {
                tcMensajeError = "Se ha producido un error en la descarga del fichero " + url + Environment.NewLine + " (" + ex.Message + ")";
                return false;
            }

            // Second check so that a download that completes without an exception but leaves no
            // file still fails with a message.
            if (!File.Exists(ficheroTemp))
            {
                tcMensajeError = "No se ha podido descargar el fichero " + url;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reports whether a migration is marked active in the principal group's COMU database. The
        /// return value only says whether the check ran. The answer is in tlProcesoMigracionActivo,
        /// which takes the bool result of _GetDbVariable, reported by the error text as the
        /// variable's existence, not the value read into loValor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool checkMigrationToAuthService_Active(out bool tlProcesoMigracionActivo, out string messageError)
        {
            tlProcesoMigracionActivo = false;
            messageError = string.Empty;
            bool tlOk;
            try
            {
                var lcCodigoGrupoActual = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual();
                var loGrupoEmpresa = new brinoria.ewbase.GrupoEmpresa(lcCodigoGrupoActual);
                var lcCodGrupoPrincipal = (loGrupoEmpresa._CodPripal.Trim());

                // Without the principal code the database name cannot be built, so this returns
                // false with a message and no exception.
                if (string.IsNullOrWhiteSpace(lcCodGrupoPrincipal))
                {
                    messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    return false;
                }

                // For example principal code 0001 gives COMU0001;
                // setVariable_MigrationToAuthServiceProcess_Started writes to a name built the
                // same way, so both must keep this rule.
                var lcDbComunesGrupoPrincipal = "COMU" + lcCodGrupoPrincipal;
                object loValor = new object();
                tlProcesoMigracionActivo = brinoria.global.EW_GLOBAL._GetDbVariable("wl_sbfmigratingtoauthservice", ref loValor, lcDbComunesGrupoPrincipal);
                tlOk = true;
            }
            catch (Exception ex)
            {
                tlOk = false;
                messageError = "Error interno intentando comprobar la existencia de la variable 'wl_sbfmigratingtoauthservice' que indica si hay un proceso activo y no finalizado de migración de Banking Service a Auth Service." + Environment.NewLine + Environment.NewLine + ex.Message;
                DB.Registrar_Error(ex);
                _Loguear("Excepción en método checkMigrationProcessFromBankingServiceToAuthServiceIsActive(), error: " + messageError);
            }

            return tlOk;
        }

        /// <summary>
        /// Same steps as checkMigrationToAuthService_Active but for wl_sbforgcmpinauthservice. The
        /// out flag is the bool result of _GetDbVariable, and the return value only says whether
        /// the check ran without an exception.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool isCurrentOrgCmpInAuthService(out bool tlOrgCmpInAuthService, out string messageError)
        {
            tlOrgCmpInAuthService = false;
            messageError = string.Empty;
            bool tlOk;
            try
            {
                var lcCodigoGrupoActual = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual();
                var loGrupoEmpresa = new brinoria.ewbase.GrupoEmpresa(lcCodigoGrupoActual);
                var lcCodGrupoPrincipal = (loGrupoEmpresa._CodPripal.Trim());
                if (string.IsNullOrWhiteSpace(lcCodGrupoPrincipal))
                {
                    messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    return false;
                }
                var lcDbComunesGrupoPrincipal = "COMU" + lcCodGrupoPrincipal;
                object loValor = new object();
                tlOrgCmpInAuthService = brinoria.global.EW_GLOBAL._GetDbVariable("wl_sbforgcmpinauthservice", ref loValor, lcDbComunesGrupoPrincipal);
                tlOk = true;
            }
            catch (Exception ex)
            {
                tlOk = false;
                messageError = "Error interno intentando comprobar la existencia de la variable 'wl_sbforgcmpinauthservice' que indica si la organización y compañías declaradas en COMUNES!VARIABLES de los diferentes grupos ya están creadas en AuthService." + Environment.NewLine + Environment.NewLine + ex.Message;
                DB.Registrar_Error(ex);
                _Loguear("Excepción en método isCurrentOrgCmpInAuthService(), error: " + messageError);
            }

            return tlOk;
        }

        /// <summary>
        /// Builds two views of every group's banking settings: toDicVarBankingComunes keyed by
        /// trimmed group database name, and toDicVarCompaniesBankingService keyed by decrypted
        /// company ID, listing every group database that shares that company. Both dictionaries
        /// exist before the try, so callers get non-null dictionaries even when false is returned.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool getJsonOrgCmpBeforeMigrationProcessStarts(out Dictionary<string, VariableBankingComunes> toDicVarBankingComunes, out Dictionary<string, VariableCompanyBankingService> toDicVarCompaniesBankingService, out string messageError)
        {
            bool tlOk = true;
            messageError = string.Empty;
            toDicVarBankingComunes = new Dictionary<string, VariableBankingComunes>();
            toDicVarCompaniesBankingService = new Dictionary<string, VariableCompanyBankingService>();
            try
            {
                var lcNombreBDGrupoPrincipal = brinoria.ewbase.GrupoEmpresa._DbComunesRealGrupoPripal();
                if (string.IsNullOrWhiteSpace(lcNombreBDGrupoPrincipal))
                {
                    messageError = "No se pudo detectar el grupo principal de la instalación.";
                    return false;
                }
                var loGrupos = brinoria.ewbase.GrupoEmpresa._DbComunesRealTodosGrupos();
                if (loGrupos.Count == 0)
                {
                    messageError = "No se han detectado grupos en la instalación actual.";
                    return false;
                }
                string lcValor = string.Empty;
                var tlGrupoPrincipal = false;
                foreach (var lcNombreBDGrupo in loGrupos)
                {
                    // Group databases that do not exist on the server are skipped and do not count
                    // toward the final empty check.
                    if (brinoria.db.DB._SQLExisteBBDD(lcNombreBDGrupo))  // Cuando se trata de instalaciones de BankingService con bases de datos de copia de seguridad, no existe la base de datos .
                    {
                        // Trimmed, upper-cased comparison, so "comu0001 " and "COMU0001" both mark
                        // the principal group.
                        tlGrupoPrincipal = (lcNombreBDGrupo.Trim().ToUpper().Equals(lcNombreBDGrupoPrincipal.Trim().ToUpper()));
                        var loVarBankingComunes = new VariableBankingComunes();
                        loVarBankingComunes.EsGrupoPrincipal = tlGrupoPrincipal;
                        object loValor = null;
                        // loValor is reset before each read, and a missing or blank value leaves
                        // that field unset instead of carrying the previous group's value.
                        brinoria.global.EW_GLOBAL._GetDbVariable("wc_sbforganization", ref loValor, lcNombreBDGrupo);
                        lcValor = (loValor != null ? Convert.ToString(loValor) : "");
                        if (!String.IsNullOrWhiteSpace(lcValor))
                        {
                            loVarBankingComunes.OrganizationIdEncrip = lcValor.Trim();
                            // Both the stored encrypted text and its decrypted form are kept on
                            // the entry.
                            loVarBankingComunes.OrganizationId = (oCripto.DesencriptaSimetricaAES(lcValor.Trim(), "AES_KEY_PLACEHOLDER"));
                        }
                        loValor = null;
                        brinoria.global.EW_GLOBAL._GetDbVariable("wc_sbfcompany", ref loValor, lcNombreBDGrupo);
                        lcValor = (loValor != null ? Convert.ToString(loValor) : "");
                        if (!String.IsNullOrWhiteSpace(lcValor))
                        {
                            loVarBankingComunes.CompanyIdEncrip = lcValor.Trim();
                            loVarBankingComunes.CompanyId = (oCripto.DesencriptaSimetricaAES(lcValor.Trim(), "AES_KEY_PLACEHOLDER"));
                            VariableCompanyBankingService loVarCompany = null;
                            // Example: if COMU0001 and COMU0002 store the same company, one entry
                            // results, with BdComunesGrupo holding both names and the encrypted
                            // text from the first group read.
                            if (!toDicVarCompaniesBankingService.TryGetValue(loVarBankingComunes.CompanyId, out loVarCompany))
                            {
                                var loVarCompanyNew = new VariableCompanyBankingService();
                                loVarCompanyNew.BdComunesGrupo.Add(lcNombreBDGrupo);
                                loVarCompanyNew.CompanyIdBankingServiceEncrip = lcValor.Trim();
                                toDicVarCompaniesBankingService.Add(loVarBankingComunes.CompanyId, loVarCompanyNew);
                            }
                            else
                            {
                                toDicVarCompaniesBankingService[loVarBankingComunes.CompanyId].BdComunesGrupo.Add(lcNombreBDGrupo);
                            }
                        }
                        loValor = null;
                        brinoria.global.EW_GLOBAL._GetDbVariable("wc_sbfsigningkey", ref loValor, lcNombreBDGrupo);
                        lcValor = (loValor != null ? Convert.ToString(loValor) : "");
                        if (!String.IsNullOrWhiteSpace(lcValor))
                        {
                            loVarBankingComunes.SigningKeyEncrip = lcValor.Trim();
                            loVarBankingComunes.SigningKey = (oCripto.DesencriptaSimetricaAES(lcValor.Trim(), "AES_KEY_PLACEHOLDER"));
                        }
                        loValor = null;
                        brinoria.global.EW_GLOBAL._GetDbVariable("wc_sbfemailadmin", ref loValor, lcNombreBDGrupo);
                        lcValor = (loValor != null ? Convert.ToString(loValor) : "");
                        if (!String.IsNullOrWhiteSpace(lcValor))
                        {
                            loVarBankingComunes.EmailAdmin = lcValor.Trim();
                        }

                        // A group name that repeats after trimming makes Add throw; the catch
                        // below then turns it into a false result.
                        toDicVarBankingComunes.Add(lcNombreBDGrupo.Trim(), loVarBankingComunes);
                    }
                }
                // Reached when every listed group was skipped because its database does not exist.
                if (toDicVarBankingComunes.Count == 0)
                {
                    messageError = "No se han detectado grupos en la instalación actual con base de datos existente.";
                    return false;
                }
                tlOk = true;
            }
            catch (Exception ex)
            {
                messageError = "Error interno intentando obtener el JSON con la información de organización y compañías de bankingcloud detectadas en COMUNES!VARIABLES de los diferentes grupos de la instalación." + Environment.NewLine + Environment.NewLine + ex.Message;
                tlOk = false;
                DB.Registrar_Error(ex);
                _Loguear("Excepción en método getJsonOrgCmpBeforeMigrationProcessStarts(), error: " + messageError);
            }
            return tlOk;
        }

        /// <summary>
        /// Marks the migration as started by saving wl_sbfmigratingtoauthservice as true with type
        /// "L" in the database "COMU" plus the principal code, the same database
        /// checkMigrationToAuthService_Active reads. A missing current or principal group code gets
        /// its own message, and the result is true only when the save reports success.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool setVariable_MigrationToAuthServiceProcess_Started(out string messageError)
        {
            var tlOk = false;
            messageError = string.Empty;
            try
            {
                var lcCodigoGrupoActual = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual();
                if (!string.IsNullOrWhiteSpace(lcCodigoGrupoActual))
                {
                    var loGrupoEmpresa = new brinoria.ewbase.GrupoEmpresa(lcCodigoGrupoActual);
                    var lcCodGrupoPrincipal = (loGrupoEmpresa._CodPripal.Trim());
                    if (!string.IsNullOrWhiteSpace(lcCodGrupoPrincipal))
                    {
                        var lcNombreBDGrupoActual = "COMU" + lcCodGrupoPrincipal;
                        tlOk = brinoria.global.EW_GLOBAL._SaveDbVariable("wl_sbfmigratingtoauthservice", true, "L", lcNombreBDGrupoActual);
                        if (!tlOk)
                        {
                            messageError = "No se pudo guardar la variable 'wl_sbfmigratingtoauthservice' en COMUNES!VARIABLE del grupo principal de la instalación.";
                        }
                    }
                    else
                    {
                        tlOk = false;
                        messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    }
                }
                else
                {
                    tlOk = false;
                    messageError = "No se pudo detectar el código del grupo actual de la instalación.";
                }
            }
            catch (Exception ex)
            {
                tlOk = false;
                messageError = "No se pudo almacenar la variable 'wl_sbfmigratingtoauthservice' en el grupo principal de la instalación (para indicar que la organización y compañías de banking están siendo migradaas de BankingService a AuthService), se produjo una excepción:" + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                DB.Registrar_Error(ex);
                _Loguear("Excepción en método setVariable_MigrationToAuthServiceProcess_Started(), error: " + messageError);
            }
            return tlOk;
        }
        #endregion
    }
}
