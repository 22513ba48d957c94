using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using System;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.functions
{
    public partial class SageBankFeeds
    {
        #region métodos para variables

        /// <summary>
        /// Eliminación de la variable 'wl_sbfmigratingtoauthservice' de COMUNES!VARIABLES
        /// (para indicar que el proceso de migración de la organización y compañías de banking, de BankingService a AuthService ya ha finalizado),
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool deleteVariable_MigrationToAuthServiceProcess_Started(out string messageError)
        {
            bool processStartedDeleted = false;
            messageError = string.Empty;

            try
            {
                // Every method in this region resolves the same target: the common database of the
                // principal company of the current group, so all reads and writes hit one VARIABLE
                // table even when several groups share the code.
                string groupCode = GrupoEmpresa._CodigoGrupoActual();
                if (!string.IsNullOrWhiteSpace(groupCode))
                {
                    //Mediante la comprobación del código de grupo del principal, en la instalación puede haber varios grupos agrupados de (por ejemplo) codigo_ 72 (grupo PRUEBAS) y otros grupos agrupados de código_73(TALLER-PRUEBAS)
                    GrupoEmpresa grupoActual = new GrupoEmpresa(groupCode);
                    // Trim removes padding from the stored code before it is tested and
                    // concatenated, so a code of only spaces is treated as missing.
                    string pCodEmpresaPripalHT = grupoActual._CodPripal.Trim();
                    if (!string.IsNullOrWhiteSpace(pCodEmpresaPripalHT))
                    {
                        //Cadena de conexión de comunes del grupo principal
                        string conexionDataBase = "COMU" + pCodEmpresaPripalHT;

                        // The return value of the delete call is passed straight through as the
                        // result; messageError stays empty even when it reports false.
                        processStartedDeleted = EW_GLOBAL._DeleteDbVariable("wl_sbfmigratingtoauthservice", conexionDataBase);                        
                    }
                    else
                    {
                        // An empty principal code means no database to write to, so the method
                        // fails with a message instead of trying a connection named "COMU" alone.
                        processStartedDeleted = false;
                        messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    }

                }
                else
                {
                    processStartedDeleted = false;
                    messageError = "No se pudo detectar el código del grupo actual de la instalación.";
                }
            }
            catch (Exception ex)
            {
                processStartedDeleted = false;
                messageError = "No se pudo eliminar la variable 'wl_sbfmigratingtoauthservice' en el grupo principal de la instalación " +
                    "(para indicar que el proceso de migración de la organización y compañías de banking, de BankingService a AuthService ya no se está ejecutado), " +
                    "se produjo una excepción:" + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                // The exception is both recorded and logged, and turned into a false return, so no
                // exception ever leaves these methods.
                brinoria.db.DB.Registrar_Error(ex);

                _Loguear("Excepción en método deleteVariable_MigrationToAuthServiceProcess_Started(), error: " + messageError);
            }
            return processStartedDeleted;
        }

        /// <summary>
        /// Comprobación de:
        /// Si la variable "wl_sbforgcmpinauthservice" de la tabla VARIABLE del grupo principal de la instalación existe, significa que la organización y compañías de banking de COMUNES!VARIABLES[wc_sbforganization] del principal ya están en Organization Service, y por tanto no se ejecuta el proceso de migración para evitar () procesos/accesos innecesarios.
        /// (si la variable no existe o existe a false, significa que no se ha migrado o que está en proceso de estarlo)
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool checkMigrationToAuthService_Pending(out bool tlMigrationPending, out string messageError)
        {
            bool ok = true;

            tlMigrationPending = false;
            messageError = string.Empty;
            try
            {
                // With no organisation declared there is nothing to migrate, so the check succeeds
                // with no migration pending and the AuthService lookup is skipped.
                if (string.IsNullOrWhiteSpace(OrganizationID))
                {
                    //No hay organizaciones de banking declaradas en comunes!variables código de organización

                    //No hay que migrar nada (banking API está entrando por primera vez)
                    _Loguear("No se detecta variable de organización de banking declarada en COMUNES!VARIABLE del grupo principal.");

                    tlMigrationPending = false;
                    return true;
                }

                //Comprobar se la organización y compañías de banking declarada en COMUNES!VARIABLES ya están en AuthService.
                //Variable de control para saber si la organización y compañías ya están migradas a AuthService
                ok = isCurrentOrgCmpInAuthService(out bool tlIsOrgCmpInAuthService, out messageError);
                if (ok)
                {
                    if (tlIsOrgCmpInAuthService)
                    {
                        //La organización y compañías ya están migradas a AuthService.
                        _Loguear("Detectada variable 'wl_sbforgcmpinauthservice' en COMUNES!VARIABLE del grupo principal, la organización y compañías de banking declaradas en COMUNES!VARIABLES de los diferentes grupos ya están en AuthService.");

                        tlMigrationPending = false;
                        return true;
                    }

                    // Reached only when the lookup succeeded and reported the organisation as not
                    // yet in AuthService, the only path that reports a pending migration.
                    tlMigrationPending = true;

                }
            }
            catch (Exception ex)
            {
                // On exception tlMigrationPending keeps whatever value it had, which is false
                // unless the exception came after it was set.
                ok = false;
                messageError = "No se pudo realizar la verificación de si se es necesarsio realizar  proceso de migración de la organización y compañías de banking (caso de que estén declaradas), " +
                    "de BankingService a AuthService, se produjo una excepción:" + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                DB.Registrar_Error(ex);

                _Loguear("Excepción en método checkMigrationToAuthService_Pending(), error: " + messageError);
            }
            return ok;
        }


        /// <summary>
        /// Almacenamiento de la nueva organizationid y signing key generado al crear la nueva organización (y sus compañías) en Auth Service en el grupo principal de COMUNES!VARIABLES con nombres temporales (no reales)
        /// </summary>
        /// <param name="tcNewOrganizationIdEncrip"></param>
        /// <param name="tcNewSigningKeyEncrip"></param>
        /// <param name="messageError"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool setVariable_TmpNewOrgCodesAuthService(string tcNewOrganizationIdEncrip, string tcNewSigningKeyEncrip, out string messageError)
        {
            bool ok = true;
            messageError = string.Empty;

            try
            {
                //Ir a por una conexión para las variables declaradas en COMUNES!VARIABLES
                string groupCode = GrupoEmpresa._CodigoGrupoActual();
                if (!string.IsNullOrWhiteSpace(groupCode))
                {
                    //Mediante la comprobación del código de grupo del principal, en la instalación puede haber varios grupos agrupados de (por ejemplo) codigo_ 72 (grupo PRUEBAS) y otros grupos agrupados de código_73(TALLER-PRUEBAS)
                    //De entre los posibles grupos agrupados de codigo_val (por ejemplo) "72" nos ubicamos en el "72" que es el principal de la instalación
                    GrupoEmpresa grupoActual = new GrupoEmpresa(groupCode);
                    string pCodEmpresaPripalHT = grupoActual._CodPripal.Trim();
                    if (!string.IsNullOrWhiteSpace(pCodEmpresaPripalHT))
                    {
                        //Cadena de conexión de comunes del grupo principal
                        string conexionDataBase = "COMU" + pCodEmpresaPripalHT;

                        //tabla VARIABLE
                        ok = EW_GLOBAL._SaveDbVariable("wc_sbftmpneworgauthservice", tcNewOrganizationIdEncrip, "C", conexionDataBase);
                        if (!ok)
                        {
                            messageError = "No se pudo guardar la variable 'wc_sbftmpneworgauthservice' en COMUNES!VARIABLE del grupo principal de la instalación.";
                        }

                        bool tlVariable2Ok = EW_GLOBAL._SaveDbVariable("wc_sbftmpnewsigningauthservice", tcNewSigningKeyEncrip, "C", conexionDataBase);
                        if (!tlVariable2Ok)
                        {
                            // The line break is added only when an earlier message exists, so a
                            // single failure yields a single line with no leading break.
                            messageError += (!string.IsNullOrWhiteSpace(messageError) ? Environment.NewLine : "") + "No se pudo guardar la variable 'wc_sbftmpnewsigningauthservice' en COMUNES!VARIABLE del grupo principal de la instalación.";
                        }

                        // Both saves always run, even when the first fails, so a partial write can
                        // be left behind; the return is true only when both succeeded, and
                        // messageError then lists each failure on its own line.
                        ok &= tlVariable2Ok;

                    }
                    else
                    {
                        ok = false;
                        messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    }

                }
                else
                {
                    ok = false;
                    messageError = "No se pudo detectar el código del grupo actual de la instalación.";
                }

            }
            catch (Exception ex)
            {
                ok = false;
                messageError = "No se pudieron almacenar las variables correspondientes a la nueva organización creada en AuthService con nombres temporales en el grupo principal de la instalación, " +
                    "se produjo una excepción: " + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                brinoria.db.DB.Registrar_Error(ex);

                _Loguear("Excepción en método setVariable_TmpNewOrgCodesAuthService(), error: " + messageError);
            }
            return ok;
        }

        /// <summary>
        /// Almacenamiento de la nueva organizationid y signing key generado al crear la nueva organización (y sus compañías) en Auth Service en el grupo principal de COMUNES!VARIABLES ya con los nombres reales.
        /// </summary>
        /// <param name="tcNewOrganizationIdEncrip"></param>
        /// <param name="tcNewSigningKeyEncrip"></param>
        /// <param name="messageError"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool setVariable_RealNewOrgCodesAuthService(string tcNewOrganizationIdEncrip, string tcNewSigningKeyEncrip, out string messageError)
        {
            bool ok = true;
            messageError = string.Empty;

            try
            {
                //Ir a por una conexión para las variables declaradas en COMUNES!VARIABLES
                string groupCode = GrupoEmpresa._CodigoGrupoActual();
                if (!string.IsNullOrWhiteSpace(groupCode))
                {
                    //Mediante la comprobación del código de grupo del principal, en la instalación puede haber varios grupos agrupados de (por ejemplo) codigo_ 72 (grupo PRUEBAS) y otros grupos agrupados de código_73(TALLER-PRUEBAS)
                    //De entre los posibles grupos agrupados de codigo_val (por ejemplo) "72" nos ubicamos en el "72" que es el principal de la instalación
                    GrupoEmpresa grupoActual = new GrupoEmpresa(groupCode);
                    string pCodEmpresaPripalHT = grupoActual._CodPripal.Trim();
                    if (!string.IsNullOrWhiteSpace(pCodEmpresaPripalHT))
                    {
                        //Cadena de conexión de comunes del grupo principal
                        string conexionDataBase = "COMU" + pCodEmpresaPripalHT;

                        //Antes de actualizar las variables wc_sbforganization y wc_sbfsigningkey de Banking Service con el nuevo valor, se guardan sus valores en wc_ant_(variable), para actuar como backup
                        //tabla VARIABLE
                        object tlVariable1 = null;
                        string tcOrganizationIdEncripAnt = string.Empty;
                        // A failed read of wc_sbforganization leaves ok false only until the
                        // backup saves below reassign it, so this result has no effect on the
                        // return value.
                        ok = EW_GLOBAL._GetDbVariable("wc_sbforganization", ref tlVariable1, conexionDataBase);
                        if (ok)
                        {
                            // Convert.ToString turns a null variable value into an empty string,
                            // so the backup below then stores an empty value.
                            tcOrganizationIdEncripAnt = Convert.ToString(tlVariable1);
                        }

                        object tlVariable2 = null;
                        string tcSigningKeyEncripAnt = string.Empty;
                        ok = EW_GLOBAL._GetDbVariable("wc_sbfsigningkey", ref tlVariable2, conexionDataBase);
                        if (ok)
                        {
                            tcSigningKeyEncripAnt = Convert.ToString(tlVariable2);
                        }
                        // The backups are written even when either read above failed, in which
                        // case an empty string is stored; the results of these two saves are
                        // overwritten by the next assignment to ok, so a failed backup never
                        // reaches the caller.
                        ok = EW_GLOBAL._SaveDbVariable("wc_ant_sbforganization", tcOrganizationIdEncripAnt, "C", conexionDataBase);
                        ok = EW_GLOBAL._SaveDbVariable("wc_ant_sbfsigningkey", tcSigningKeyEncripAnt, "C", conexionDataBase);


                        //Y ahora actualizar las variables wc_sbforganization y wc_sbfsigningkey con los valores correspondientes de la organización recién creada en AuthServie
                        //tabla VARIABLE
                        ok = EW_GLOBAL._SaveDbVariable("wc_sbforganization", tcNewOrganizationIdEncrip, "C", conexionDataBase);
                        if (!ok)
                        {
                            messageError = "No se pudo guardar la variable 'wc_sbforganization' con la nueva organizationId en Auth Service en COMUNES!VARIABLE del grupo principal de la instalación.";
                        }
                        else
                        {
                            // The organisation value is written to the log as passed in, in its
                            // encrypted form; the signing key message below leaves its value out.
                            _Loguear("Actualizada variable 'wc_sbforganization' con: " + tcNewOrganizationIdEncrip + " en tabla VARIABLE de base de datos de comunes " + conexionDataBase);
                        }
                        bool tlVariable2Ok = EW_GLOBAL._SaveDbVariable("wc_sbfsigningkey", tcNewSigningKeyEncrip, "C", conexionDataBase);
                        if (!tlVariable2Ok)
                        {
                            // Appends to any organisation failure message instead of replacing it,
                            // so the caller sees both failures when both saves fail.
                            messageError += (!string.IsNullOrWhiteSpace(messageError) ? Environment.NewLine : "") + "No se pudo guardar la variable 'wc_sbfsigningkey' con la nueva signingkey en Auth Service en COMUNES!VARIABLE del grupo principal de la instalación.";
                        }
                        else
                        {
                            _Loguear("Actualizada variable 'wc_sbfsigningkey' en tabla VARIABLE de base de datos de comunes " + conexionDataBase);
                        }


                        //A ser posible borrar estas variables si ya se almacenaron con éxito los valores reales tanto para la nueva organizationId y la nueva signing key
                        if (ok && tlVariable2Ok)
                        {
                            // The temporaries are removed only after both real values were
                            // stored, so a failure before this point leaves them available for
                            // another attempt.
                            bool tlVariableTmpNewOrgAuthServiceOk = EW_GLOBAL._DeleteDbVariable("wc_sbftmpneworgauthservice", conexionDataBase);
                            if (!tlVariableTmpNewOrgAuthServiceOk)
                            {
                                // This message names a variable with a trailing "con" that differs
                                // from the one actually deleted; search the log by this text, not
                                // by the variable name.
                                _Loguear("No se pudo borrar la variable 'wc_sbftmpneworgauthservicecon' de la base de datos VARIABLE en la base de datos de comunes " + conexionDataBase);
                            }
                            else
                            {
                                _Loguear("Borrada variable temporal 'wc_sbftmpneworgauthservicecon' en tabla VARIABLE de base de datos de comunes " + conexionDataBase);
                            }

                            bool tlVariableTmpNewSignAuthServiceOk = EW_GLOBAL._DeleteDbVariable("wc_sbftmpnewsigningauthservice", conexionDataBase);
                            if (!tlVariableTmpNewSignAuthServiceOk)
                            {
                                _Loguear("No se pudo borrar la variable 'wc_sbftmpnewsigningauthservice' de la base de datos VARIABLE en la base de datos de comunes " + conexionDataBase);
                            }
                            else
                            {
                                _Loguear("Borrada variable temporal 'wc_sbftmpnewsigningauthservice' en tabla VARIABLE de base de datos de comunes " + conexionDataBase);
                            }
                        }

                        // ok holds the organisation save result at this point, so the method
                        // reports success only when both real variables were saved; the delete
                        // results of the temporaries never affect it.
                        ok &= tlVariable2Ok;

                    }
                    else
                    {
                        ok = false;
                        messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    }

                }
                else
                {
                    ok = false;
                    messageError = "No se pudo detectar el código del grupo actual de la instalación.";
                }

            }
            catch (Exception ex)
            {
                ok = false;
                messageError = "No se pudieron almacenar las variables correspondientes a la nueva organización creada en AuthService con nombres reales en el grupo principal de la instalación, " +
                    "se produjo una excepción: " + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                brinoria.db.DB.Registrar_Error(ex);

                _Loguear("Excepción en método setVariable_RealNewOrgCodesAuthService(), error: " + messageError);
            }
            return ok;
        }


        /// <summary>
        /// Obtención de la variable wc_sbfsigningkey de la tabla VARIABLE del grupo principal de la instalación sin desencriptar ("getVariable")
        /// </summary>
        /// <param name="tcSigningKeyEncripBankingService"></param>
        /// <param name="messageError"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool getVariable_SigningKeyEncripted(out string tcSigningKeyEncripBankingService, out string messageError)
        {
            bool ok = true;
            tcSigningKeyEncripBankingService = string.Empty;
            messageError = string.Empty;

            try
            {
                //Ir a por una conexión para las variables declaradas en COMUNES!VARIABLES
                string groupCode = GrupoEmpresa._CodigoGrupoActual();
                if (!string.IsNullOrWhiteSpace(groupCode))
                {
                    //Mediante la comprobación del código de grupo del principal, en la instalación puede haber varios grupos agrupados de (por ejemplo) codigo_ 72 (grupo PRUEBAS) y otros grupos agrupados de código_73(TALLER-PRUEBAS)
                    //De entre los posibles grupos agrupados de codigo_val (por ejemplo) "72" nos ubicamos en el "72" que es el principal de la instalación
                    GrupoEmpresa grupoActual = new GrupoEmpresa(groupCode);
                    string pCodEmpresaPripalHT = grupoActual._CodPripal.Trim();
                    if (!string.IsNullOrWhiteSpace(pCodEmpresaPripalHT))
                    {
                        //Cadena de conexión de comunes del grupo principal
                        string conexionDataBase = "COMU" + pCodEmpresaPripalHT;

                        //tabla VARIABLE
                        object tlVariable = null;
                        // The value is read without decrypting, so it can be written back
                        // unchanged by setVariable_RestaurarSigningKeyBankingService.
                        ok = EW_GLOBAL._GetDbVariable("wc_sbfsigningkey", ref tlVariable, conexionDataBase);
                        if (!ok)
                        {
                            messageError = "No se pudo obtener la variable 'wc_sbfsigningkey' de banking service en estado encriptado antes de iniciar del proceso de migración.";
                        }
                        else
                        {
                            // On success the out value is the stored text, or an empty string if
                            // the variable value is null.
                            tcSigningKeyEncripBankingService = Convert.ToString(tlVariable);

                            _Loguear("Se ha obtenido correctamente la variable 'wc_sbfsigningkey' de la tabla VARIABLE de base de datos de comunes " + conexionDataBase + " antes de realizar el proceso efectivo de migración.");
                        }
                    }
                    else
                    {
                        ok = false;
                        messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    }

                }
                else
                {
                    ok = false;
                    messageError = "No se pudo detectar el código del grupo actual de la instalación.";
                }

            }
            catch (Exception ex)
            {
                ok = false;
                messageError = "No se obtener el valor de la variable 'wc_sbfsigningkey' con el valor al inicio del proceso de migración, " +
                    "se produjo una excepción: " + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                brinoria.db.DB.Registrar_Error(ex);

                // This log line names setVariable_RestaurarSigningKeyBankingService even though it
                // is raised in getVariable_SigningKeyEncripted, so log searches by method name
                // will find both.
                _Loguear("Excepción en método setVariable_RestaurarSigningKeyBankingService(), error: " + messageError);
            }
            return ok;
        }


        /// <summary>
        /// En el caso en que la convalidación de la signing key almacenada en la variable wc_sbfsigningkey falle al realizar la migración se restaura al valor obtenido al inicio de la migración
        /// </summary>
        /// <param name="tcSigningKeyEncripBankingService"></param>
        /// <param name="messageError"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool setVariable_RestaurarSigningKeyBankingService(string tcSigningKeyEncripBankingService, out string messageError)
        {
            bool ok = true;
            messageError = string.Empty;

            try
            {
                //Ir a por una conexión para las variables declaradas en COMUNES!VARIABLES
                string groupCode = GrupoEmpresa._CodigoGrupoActual();
                if (!string.IsNullOrWhiteSpace(groupCode))
                {
                    //Mediante la comprobación del código de grupo del principal, en la instalación puede haber varios grupos agrupados de (por ejemplo) codigo_ 72 (grupo PRUEBAS) y otros grupos agrupados de código_73(TALLER-PRUEBAS)
                    //De entre los posibles grupos agrupados de codigo_val (por ejemplo) "72" nos ubicamos en el "72" que es el principal de la instalación
                    GrupoEmpresa grupoActual = new GrupoEmpresa(groupCode);
                    string pCodEmpresaPripalHT = grupoActual._CodPripal.Trim();
                    if (!string.IsNullOrWhiteSpace(pCodEmpresaPripalHT))
                    {
                        //Cadena de conexión de comunes del grupo principal
                        string conexionDataBase = "COMU" + pCodEmpresaPripalHT;

                        //tabla VARIABLE
                        ok = EW_GLOBAL._SaveDbVariable("wc_sbfsigningkey", tcSigningKeyEncripBankingService, "C", conexionDataBase);
                        if (!ok)
                        {
                            // Only the signing key is restored here; wc_sbforganization keeps
                            // whatever value it holds.
                            messageError = "No se pudo restaurar la variable 'wc_sbfsigningkey' con el valor anterior al inicio del proceso de migración.";
                        }
                        else
                        {
                            _Loguear("Restaurada variable 'wc_sbfsigningkey' en tabla VARIABLE de base de datos de comunes " + conexionDataBase);
                        }
                    }
                    else
                    {
                        ok = false;
                        messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    }

                }
                else
                {
                    ok = false;
                    messageError = "No se pudo detectar el código del grupo actual de la instalación.";
                }

            }
            catch (Exception ex)
            {
                ok = false;
                messageError = "No se pudo resturar la variable 'wc_sbfsigningkey' con el valor anterior al inicio del proceso de migración, " +
                    "se produjo una excepción: " + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + ex.Message;
                brinoria.db.DB.Registrar_Error(ex);

                _Loguear("Excepción en método setVariable_RestaurarSigningKeyBankingService(), error: " + messageError);
            }
            return ok;
        }

        #endregion     
    }
}
