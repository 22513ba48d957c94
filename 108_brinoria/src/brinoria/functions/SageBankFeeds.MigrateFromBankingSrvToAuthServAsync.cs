/*
 * Runs the one-time move of a banking organization and its companies from Banking Service to Auth
 * Service, reporting progress to the caller and returning a result object. It checks connectivity
 * and the migration status variable, then reads the banking variables of every group. It then gets
 * an Auth Service organization and signing key, either newly created or reused from an earlier
 * failed run, and saves them encrypted as temporary variables. Next it calls the migration
 * endpoint and matches the returned company mappings against the companies read earlier. Last, it
 * writes the final organization, company and completion variables and reports the last progress
 * steps.
 */
using Sage.AppMirror.Pendo;
using CallaBex.Onboarding.Interfaces;
using brinoria.@global;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using System.Data.Common;
using System.Security;

namespace brinoria.functions
{
    public partial class SageBankFeeds
    {

        #region Migración banking service a auth service

        /// <summary>
        /// Progress runs 0, 1–2, 3, 4, 5–9 and 9 again on success, while every early exit reports
        /// tnMaxPasos at once. For example, with tnMaxPasos of 10 a failure jumps the bar to 10,
        /// but a success stops at 9. The returned object keeps Success false on every exit except
        /// the one at the end. On success it carries the plain, unencrypted organization id and
        /// signing key.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        /// <summary>
        /// Método que ejecuta el proceso de migración de enlaces de banca de la aplicación de Banking Service a Auth Service,
        /// que ocurre en la migración de v35 a v36 de bankingcloud
        /// </summary>
        /// <param name="tnMaxPasos">Número máximo de pasos de la barra de progreso</param>
        public async Task<MigrationBankingServiceToAuthServiceResult> _MigrateFromBankingSrvToAuthServAsync
                (IProgress<int> progress, int tnMaxPasos)
        {
            // Captured before any step runs; it is only used in the results log, beside the
            // encrypted id read from the principal group.
            string lcOrgBankingService = OrganizationID;
            string lcMessageError = string.Empty;
            bool llOk = false;

            // The reporter is optional, so every report uses the null-conditional call and a null
            // progress simply gets no updates.
            progress?.Report(0);

            // Starts as a failure with empty strings; each early return hands this object back
            // with only MessageError filled in.
            MigrationBankingServiceToAuthServiceResult oMigrationResult = new MigrationBankingServiceToAuthServiceResult
            {
                Success = false,
                NewOrganizationId = string.Empty,
                NewSigningKey = string.Empty,
                MessageError = string.Empty
            };

            // Connectivity is checked before anything is written to disk or to the variables, so
            // an offline run leaves no log file and no state change.
            if (!FUNCTIONS.InternetOk())
            {
                _Loguear("No se ha detectado conexión a internet activa, abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                oMigrationResult.MessageError = "No se ha detectado conexión a internet activa.";
                progress?.Report(tnMaxPasos);
                return oMigrationResult;
            }

            _Loguear("Entrando en proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");

            //Obtener grupo actual
            string lcCodigoGrupoActual = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual();
            string lcGrupoPrincipal = string.Empty;

            // With no current group, lcGrupoPrincipal stays empty; it is later joined to "COMU" to
            // address the principal group's variables.
            if (!string.IsNullOrWhiteSpace(lcCodigoGrupoActual))
            {
                brinoria.ewbase.GrupoEmpresa oGrupoEmpresa = new brinoria.ewbase.GrupoEmpresa(lcCodigoGrupoActual);
                lcGrupoPrincipal = oGrupoEmpresa._CodPripal.Trim();
                // Used only for the log line below; the migration does not branch on whether it
                // runs from the principal group.
                bool llGrupoActualEsPrincipal = (lcCodigoGrupoActual == lcGrupoPrincipal);
                _Loguear("Migración ejecutándose desde grupo: " + lcCodigoGrupoActual + " "
                          + (llGrupoActualEsPrincipal ? "(grupo principal)" : "(no es grupo principal)"));
            }

            // The log folder sits under the path held in the wc_iniservidor variable; the helper
            // around that path is relied on to supply the trailing backslash before the subfolder
            // is appended.
            string lcRutaFicheroLog = FUNCTIONS._AddBS(
                Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor"))) + @"Logs\Sage50Addons\";

            if (!Directory.Exists(lcRutaFicheroLog))
            {
                Directory.CreateDirectory(lcRutaFicheroLog);
            }

            DateTime ldFechaLog = DateTime.Now;
            // The year-month-day_hour-minute-second stamp, together with the common database name,
            // keeps log files from separate runs apart; two runs started from the same database in
            // the same second would share one name.
            string lcTimestampLog = ldFechaLog.ToString("yyyyMMdd_HHmmss");

            lcRutaFicheroLog = lcRutaFicheroLog
                                + "MigrationBankingService2AuthService_" + lcTimestampLog
                                + "_desde_" + DB.DbComunes + ".txt";

            // Creates or overwrites the file with a single starting line.
            File.WriteAllText(lcRutaFicheroLog, "Proceso de migración iniciado desde comunes " + DB.DbComunes);

            //Comprobar que la migración no esté ya iniciada (variable de estado = 'MigratingFromBankingSrvToAuthServ')
            //Si no está iniciada, marcar con esa variable el inicio del proceso
            llOk = checkMigrationToAuthService_MigrationStatus(out bool pbRunningMigration,
                                                               out object poValorVariable_PendingMigrationMessages,
                                                               out lcMessageError);

            // The status check both reads and sets the running-migration state, so it must run
            // before any Auth Service call.
            if (!llOk)
            {
                //Error mientras se comprobaba el estado de migración
                _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                oMigrationResult.MessageError = lcMessageError;
                progress?.Report(tnMaxPasos);
                return oMigrationResult;
            }

            // A false flag means the run must not go on; the message set by the status check is
            // passed back to the caller.
            if (!pbRunningMigration)
            {
                //La migración ya está iniciada
                _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                oMigrationResult.MessageError = lcMessageError;
                progress?.Report(tnMaxPasos);
                return oMigrationResult;
            }

            // Cleared so a message left over from the status check is not reported for the next
            // step.
            lcMessageError = string.Empty;

            //Obtener variables de banking en todos los grupos de la instalación   
            _Loguear("Obteniendo variables de banking en todos los grupos de la instalación, y diccionario de compañias detectadas con su base de datos de comunes respectiva.");

            //Antes de la migración para tener información
            llOk = getJsonOrgCmpBeforeMigrationProcessStarts(out Dictionary<string, VariableBankingComunes> poOrganizacionesPorGrupo,
                                                             out Dictionary<string, VariableCompanyBankingService> poDicCompaniesBankingService,
                                                             out lcMessageError);

            // Both snapshots are serialized and logged before llOk is tested, so the state of
            // every group is recorded even when the read fails.
            string lcJsonBnkBfr = Newtonsoft.Json.JsonConvert.SerializeObject(poOrganizacionesPorGrupo, Newtonsoft.Json.Formatting.Indented);
            _Loguear(string.Format("llOk: {0}; Estado de variables de bankingcloud en todos los grupos antes de migrar: ", llOk)
                + Environment.NewLine + Environment.NewLine
                + lcJsonBnkBfr + Environment.NewLine + Environment.NewLine
                + (!string.IsNullOrWhiteSpace(lcMessageError) ? "messageError: " + lcMessageError : ""));

            string lcJsonCmpBfrAuth = Newtonsoft.Json.JsonConvert.SerializeObject(poDicCompaniesBankingService, Newtonsoft.Json.Formatting.Indented);
            _Loguear("Compañías de banking declaradas en los diferentes grupos, y bases de datos COMUNES respectivas, antes de hacer la migración: "
                + Environment.NewLine + Environment.NewLine + lcJsonCmpBfrAuth + Environment.NewLine + Environment.NewLine);

            if (!llOk)
            {
                //Error mientras se obtenían las variables de bankingcloud de todos los grupos
                _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                oMigrationResult.MessageError = lcMessageError;
                progress?.Report(tnMaxPasos);
                return oMigrationResult;
            }

            // Takes the encrypted organization id of the first group flagged as principal; with no
            // such group FirstOrDefault yields null, which the next check treats like a blank
            // value.
            string lcOrgBankingServiceEncripted = poOrganizacionesPorGrupo.Where(kvp => kvp.Value.EsGrupoPrincipal)
                                                                         .Select(kvp => kvp.Value.OrganizationIdEncrip)
                                                                         .FirstOrDefault();


            if (string.IsNullOrWhiteSpace(lcOrgBankingServiceEncripted))
            {
                //No se ha detectado valor encriptado para organization id en banking service para organización actual
                _Loguear("No se ha detectado valor encriptado para la organización actual en banking service, abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                oMigrationResult.MessageError = lcMessageError;
                progress?.Report(tnMaxPasos);
                return oMigrationResult;
            }

            //Fake progres bar
            for (int ln_i = 1; ln_i <= 2; ln_i++)
            {
                // Each wait runs on a pool thread, so the awaiting caller stays responsive; the
                // two loop passes report 1 and 2.
                await Task.Run(() => { System.Threading.Thread.Sleep(1000); });
                progress?.Report(ln_i);
            }

            //Crear nueva organización en Auth Service
            _Loguear("Creando nueva organización en Auth Service.");

            _Loguear("Revisar si ya existe organización y signingkey creada en AuthService en un anterior intento fallido.");

            object lcValorVariableOrgIdAuthService = null;
            object lcValorVariableSigningkeyAuthService = null;

            // The principal group's common database is addressed as "COMU" plus the group code;
            // with an empty group code this is just "COMU".
            string lcGrupoEmpresa = "COMU" + lcGrupoPrincipal;

            // These two variables exist only if an earlier run created an Auth Service
            // organization and then failed. Reading them first avoids creating a second
            // organization for the same installation.
            bool llExisteOrgIdAuthServiceTmp = EW_GLOBAL._GetDbVariable("wc_sbftmpneworgauthservice",
                                                                        ref lcValorVariableOrgIdAuthService, lcGrupoEmpresa);

            if (llExisteOrgIdAuthServiceTmp)
            {
                _Loguear("Existe nueva organización creada en AuthService en un anterior intento de migración fallido: "
                          + Convert.ToString(lcValorVariableOrgIdAuthService));
            }
            else
            {
                _Loguear("No existe nueva organización creada en AuthService en un anterior intento de migración fallido.");
            }

            bool llExisteSigningkeyAuthServiceTmp = EW_GLOBAL._GetDbVariable("wc_sbftmpnewsigningauthservice",
                                                                             ref lcValorVariableSigningkeyAuthService, lcGrupoEmpresa);

            if (llExisteSigningkeyAuthServiceTmp)
            {
                _Loguear("Existe nueva signingkey creada en AuthService en un anterior intento de migración fallido.");
            }
            else
            {
                _Loguear("No existe nueva signingkey creada en AuthService en un anterior intento de migración fallido.");
            }

            string lcNewOrgIdAuthService = string.Empty;
            string lcNewSigningKeyAuthService = string.Empty;
            // Cleared so that the text appended to the failure messages below comes from this
            // creation attempt.
            Error_Message = string.Empty;

            // Reuse needs both values; if either one is missing, a new organization is created and
            // both the id and the key are taken from it.
            if (!llExisteOrgIdAuthServiceTmp || !llExisteSigningkeyAuthServiceTmp)
            {
                var result = await CreateNewOrganizationAuthServiceAsync();


                // Four exits follow: no response, a response not marked as created, a blank
                // organization id and a blank signing key. Each one logs and returns before
                // anything is stored.
                if (result == null)
                {
                    lcMessageError = "La creación de nueva organización en Auth Service no se ha podido completar (1). "
                                      + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Error_Message;

                    _Loguear(lcMessageError);
                    _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                    oMigrationResult.MessageError = lcMessageError;
                    progress?.Report(tnMaxPasos);
                    return oMigrationResult;
                }

                if (!result.Created)
                {
                    lcMessageError = "La creación de nueva organización en Auth Service no se ha podido completar (2). "
                                      + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Error_Message;

                    _Loguear(lcMessageError);
                    _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                    oMigrationResult.MessageError = lcMessageError;
                    progress?.Report(tnMaxPasos);
                    return oMigrationResult;
                }

                lcNewOrgIdAuthService = result.OrganizationId;
                lcNewSigningKeyAuthService = result.SigningKey;

                if (string.IsNullOrWhiteSpace(lcNewOrgIdAuthService))
                {
                    lcMessageError = "La creación de nueva organización en Auth Service no se ha podido completar. No se ha "
                                      + " obtenido valor para la nueva organización en Auth Service.";

                    _Loguear(lcMessageError);
                    _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                    oMigrationResult.MessageError = lcMessageError;
                    progress?.Report(tnMaxPasos);
                    return oMigrationResult;
                }

                if (string.IsNullOrWhiteSpace(lcNewSigningKeyAuthService))
                {
                    lcMessageError = "La creación de nueva organización en Auth Service no se ha podido completar. No se ha "
                                      + " obtenido valor para la nueva signingkey en Auth Service.";

                    _Loguear(lcMessageError);
                    _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                    oMigrationResult.MessageError = lcMessageError;
                    progress?.Report(tnMaxPasos);
                    return oMigrationResult;
                }

                _Loguear("Organization creada correctamente en Auth Service: " + lcNewOrgIdAuthService);
            }
            else
            {
                //Reaprovechar organization id y signingkey ya creadas con anterior intento fallido
                _Loguear("Reaprovechando organizationId y signingkey creadas en AuthService en un anterior intento fallido de migración.");
                // The stored values are encrypted, so they are trimmed and decrypted here to bring
                // them to the same plain form the creation branch produces.
                lcNewOrgIdAuthService = Convert.ToString(lcValorVariableOrgIdAuthService);
                lcNewSigningKeyAuthService = Convert.ToString(lcValorVariableSigningkeyAuthService);

                //Desencriptar valores
                lcNewOrgIdAuthService = lcNewOrgIdAuthService.Trim();
                lcNewOrgIdAuthService = oCripto.DesencriptaSimetricaAES(lcNewOrgIdAuthService, "<AES-KEY-PLACEHOLDER>");

                lcNewSigningKeyAuthService = lcNewSigningKeyAuthService.Trim();
                lcNewSigningKeyAuthService = oCripto.DesencriptaSimetricaAES(lcNewSigningKeyAuthService, "<AES-KEY-PLACEHOLDER>");
            }

            // Progress step 3, reached on both the create path and the reuse path.
            await Task.Run(() => { System.Threading.Thread.Sleep(1000); });
            progress?.Report(3);

            // Guardar nueva organisationId y signingkey en variable
            _Loguear("Guardando en COMUNES!VARIABLE del grupo principal de forma provisional variables de organización obtenidas en proceso de creación de organización en Auth Service.");

            lcMessageError = string.Empty;
            // Both values are encrypted again, on either path, and saved as temporary variables. A
            // later retry can then reuse them even if the migration call below fails.
            string lcNewOrgIdAuthServiceEncrip = oCripto.EncriptaSimetricaAES(lcNewOrgIdAuthService.Trim(), "<AES-KEY-PLACEHOLDER>", "", true);
            string lcNewSigningKeyAuthServiceEncrip = oCripto.EncriptaSimetricaAES(lcNewSigningKeyAuthService.Trim(), "<AES-KEY-PLACEHOLDER>", "", true);

            // The outcome of this save is only logged; the process goes on to the migration call
            // whether or not it succeeded.
            llOk = setVariable_TmpNewOrgCodesAuthService(lcNewOrgIdAuthServiceEncrip, lcNewSigningKeyAuthServiceEncrip, out lcMessageError);
            _Loguear(string.Format("llOk: {0} ; lcNewOrgIdAuthServiceEncrip: {1} ;",
                                    llOk, lcNewOrgIdAuthServiceEncrip)
                      + (!string.IsNullOrWhiteSpace(lcMessageError) ? "messageError: " + lcMessageError : ""));

            await Task.Run(() => { System.Threading.Thread.Sleep(1000); });
            progress?.Report(4);

            // Crear compañías de banca
            lcMessageError = string.Empty;
            // Two failure signals come back. llOk false means the call itself failed, and
            // lcControlResult false means the endpoint answered with an error status. poJsonObj is
            // a dynamic response object whose companyMappings list drives the steps below.
            llOk = migrateToAuthService(lcNewOrgIdAuthService, lcNewSigningKeyAuthService,
                                        out bool lcControlResult, out dynamic poJsonObj, out lcMessageError);

            if (!llOk)
            {
                //Error de ejecución durante proceso de migración
                _Loguear("Abandonando proceso de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                oMigrationResult.MessageError = lcMessageError;
                progress?.Report(tnMaxPasos);
                return oMigrationResult;
            }

            if (!lcControlResult)
            {
                //Error controlado durante proceso de migración:
                //Ha venido status error del endpoint y mensaje informativo
                _Loguear("Abandonando proceso de control de migración de banking service a auth service _MigrateFromBankingSrvToAuthServAsync.");
                oMigrationResult.MessageError = lcMessageError;
                progress?.Report(tnMaxPasos);
                return oMigrationResult;
            }

            string lcLogResultadosMigracion = string.Empty;
            // The summary pairs each plain id with its encrypted form, first for the organization
            // and then for each migrated company.
            lcLogResultadosMigracion = "Resultados de la migración de organización y compañías de banking service a auth service:" + Environment.NewLine;
            lcLogResultadosMigracion = lcLogResultadosMigracion + "Banking Service organization: " + lcOrgBankingService + " / " + lcOrgBankingServiceEncripted + Environment.NewLine;
            lcLogResultadosMigracion = lcLogResultadosMigracion + "Auth Service organization: " + lcNewOrgIdAuthService + " / " + lcNewOrgIdAuthServiceEncrip + Environment.NewLine + Environment.NewLine;

            // Se deberá recibir en el mismo formato "companyMappings" para poder actualizar Sage50/DC.            
            if (poJsonObj.companyMappings != null && poJsonObj.companyMappings.Length > 0)
            {
                // poJsonObj is dynamic, so companyMappings and its fields are resolved at run time
                // from the response shape rather than checked at compile time.
                string lcBnkSrvCmp = string.Empty;
                string lcAuthSrvCmp = string.Empty;
                string lcEncBnkSrvCmp = string.Empty;
                string lcEncAuthSrvCmp = string.Empty;
                int ln_i = 1;

                foreach (var cmp in poJsonObj.companyMappings)
                {
                    lcBnkSrvCmp = Convert.ToString(cmp.bankingServiceCompanyId).Trim();
                    lcAuthSrvCmp = Convert.ToString(cmp.authServiceCompanyId).Trim();
                    lcEncBnkSrvCmp = string.Empty;
                    // Only the Auth Service id is encrypted here; the encrypted Banking Service id
                    // is taken from the dictionary built before the migration.
                    lcEncAuthSrvCmp = oCripto.EncriptaSimetricaAES(lcAuthSrvCmp, "<AES-KEY-PLACEHOLDER>", "", true).Trim();


                    // The dictionary is keyed by the plain Banking Service company id. A match
                    // records the new Auth Service id and its encrypted form on that company's
                    // entry, and these are serialized again below.
                    if (poDicCompaniesBankingService.ContainsKey(lcBnkSrvCmp))
                    {
                        VariableCompanyBankingService oCmp = poDicCompaniesBankingService[lcBnkSrvCmp];
                        lcEncBnkSrvCmp = oCmp.CompanyIdBankingServiceEncrip;
                        oCmp.CompanyIdAuthService = lcAuthSrvCmp;
                        oCmp.CompanyIdAuthServiceEncrip = lcEncAuthSrvCmp;
                    }
                    else
                    {
                        // A returned company that was not found among the groups' variables gets
                        // this note in the summary in place of an encrypted id; nothing else is
                        // recorded for it.
                        lcEncBnkSrvCmp = "Not detected banking service company " + lcBnkSrvCmp + " in Sage50.";
                    }

                    // For the first mapping, PadLeft(3) yields "  1) ", which is five characters
                    // wide. The second line is indented by five spaces so that it lines up under
                    // the first.
                    lcLogResultadosMigracion = lcLogResultadosMigracion + ln_i.ToString().Trim().PadLeft(3, ' ') + ") Banking Service company: " + lcBnkSrvCmp + " / " + lcEncBnkSrvCmp + Environment.NewLine;
                    lcLogResultadosMigracion = lcLogResultadosMigracion + new string(' ', 5) + "Auth Service company: " + lcAuthSrvCmp + " / " + lcEncAuthSrvCmp + Environment.NewLine;
                    ln_i++;
                }

                _Loguear(lcLogResultadosMigracion);
            }
            else
            {
                _Loguear("No se detectó ninguna compañía en la lista de compañías migradas.");
            }


            // Serializing the same dictionary again after the loop shows, beside the earlier
            // snapshot, which companies received Auth Service ids.
            lcJsonCmpBfrAuth = Newtonsoft.Json.JsonConvert.SerializeObject(poDicCompaniesBankingService, Newtonsoft.Json.Formatting.Indented);
            _Loguear("Compañías de banking service y compañías en Auth Service después de la migración: "
                      + Environment.NewLine + Environment.NewLine + lcJsonCmpBfrAuth + Environment.NewLine + Environment.NewLine);
            // ^ Después de la migración para comprobar y guardar en Log


            //Guardar nuevos id de organización y signingkey recibidos por Auth Service en COMUNES!VARIABLE del grupo principal
            //Marcar proceso de migración de la organización con etapa completada
            //(variables: wc_sbfneworgidauthservice y wc_sbfnewsigningkeyauthservice)
            _Loguear("Actualizar la nueva organizationId y signingkey en AuthService en COMUNES!VARIABLE del grupo principal con los nombres de variables correctos.");
            lcMessageError = string.Empty;
            // The same encrypted values saved earlier as temporary variables are now written under
            // the final variable names.
            llOk = setVariable_RealNewOrgCodesAuthService(lcNewOrgIdAuthServiceEncrip, lcNewSigningKeyAuthServiceEncrip, out lcMessageError);
            _Loguear(string.Format("llOk: {0};", llOk) + (!string.IsNullOrWhiteSpace(lcMessageError) ? "messageError: " + lcMessageError : ""));

            //Actualizar variable wc_sbfcompany en cada grupo de la instalación, con nuevos companyIdAuthService
            lcMessageError = string.Empty;
            _Loguear("Actualizar nuevos companyId en AuthService en la variable 'wc_sbfcompany' de COMUNES!VARIABLE de los grupos de la instalación.");
            // Receives both the raw mappings and the updated dictionary, so each group's
            // wc_sbfcompany variable can be rewritten with Auth Service company ids.
            llOk = setVariable_NewCmpCodesAuthService(poJsonObj.companyMappings, poDicCompaniesBankingService, out lcMessageError);
            _Loguear(string.Format("llOk: {0};", llOk) + (!string.IsNullOrWhiteSpace(lcMessageError) ? "messageError: " + lcMessageError : ""));

            // Guardar organizationId y dictCompanies en COMUNES!VARIABLES del Grupo principal                
            //(para no volver a enviar datos a Auth Service cuando se usa Banking Sage50)
            _Loguear("Guardando variable 'wl_sbforgcmpinauthservice' de organización y compañías de banking ya en Auth Service, en COMUNES!VARIABLE del grupo principal.");
            lcMessageError = string.Empty;
            // Takes no input apart from its error out-parameter; like the two saves above, its
            // outcome is only logged.
            llOk = _SetVariable_OrgCmpInAuthService(out lcMessageError);
            _Loguear(string.Format("llOk: {0};", llOk) + (!string.IsNullOrWhiteSpace(lcMessageError) ? "messageError: " + lcMessageError : ""));

            //Fake progres bar
            for (int ln_i = 5; ln_i <= 9; ln_i++)
            {
                await Task.Run(() => { System.Threading.Thread.Sleep(1000); });
                progress?.Report(ln_i);
            }

            // Success depends only on the steps up to the migration call; the outcomes of the
            // three final saves are logged but do not change it.
            oMigrationResult.Success = true;
            oMigrationResult.NewOrganizationId = lcNewOrgIdAuthService;
            // The caller receives plain values, while the variables written above hold the
            // encrypted forms.
            oMigrationResult.NewSigningKey = lcNewSigningKeyAuthService;

            await Task.Run(() => { System.Threading.Thread.Sleep(1000); });
            // Reports 9 again after one more wait, leaving the bar where the loop above ended.
            progress?.Report(9);

            return oMigrationResult;
        }

        #endregion

    }
}
