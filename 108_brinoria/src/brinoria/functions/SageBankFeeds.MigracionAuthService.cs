using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace brinoria.functions
{
    public partial class SageBankFeeds
    {
        /// <summary>
        /// Método para migrar organización y todas sus compañías a Auth Service (realizar autenticación basada en secreto, signature, signingKey...).
        /// </summary>
        /// <param name="tcNewOrgIdAuthService">Parámetro obligatorio, nuevo organizationId para auth service de la organización de banking (que puede ser el mismo de banking u otro UUID, dependiendo del caso).</param>
        /// <param name="tcNewSigningKeyAuthService">Parámetro obligatorio, nuevo signingKey a utilizar para la organización de banking en auth service (firma generada con el certificado).</param>
        /// <param name="tlMigrated">Parámetro out que devuelve la ejecucción de todo el proceso de migración al final. TRUE si ha sido correcta y migrada, FALSE si se ha producido un error y no ha ido bien.</param>
        /// <param name="migrationStatus">Objeto con la respuesta de la API que puede usarse para presentar sus datos en la llamada posterior del método para que puedan presentarse en el evento, message (el mensaje que llega por parámetro en el presenter evento es el objeto de este parámetro out, sin mapear, null según documentación oficial).</param>
        /// <param name="messageError">Parámetro out para devolver mensaje de error de todo el proceso en caso de que alguna parte del mismo haya fallado o si se devuelve false en tlMigrated.</param>
        /// <returns>TRUE o FALSE si todo el proceso ha acurrido correctamente o no.</returns>
        [ExcludeFromCodeCoverage]
        private bool migrateToAuthService(string tcNewOrgIdAuthService, string tcNewSigningKeyAuthService, out bool tlMigrated, out dynamic migrationStatus, out string messageError)
        {
            tlMigrated = false;
            messageError = String.Empty;
            string responseMessage = String.Empty;
            migrationStatus = null;

            _Loguear("Ejecutando API de banking service para realizar la migración de la organización actual " + OrganizationID + " de banking service a auth service.");

            // Cleared before the call so that, on failure, the message built below shows only the
            // text set by this call and not one left from an earlier operation.
            Error_Message = String.Empty;

            bool migratedOrg = MigrateToAuthService(tcNewOrgIdAuthService, tcNewSigningKeyAuthService, String.Empty, out migrationStatus);

            // The response is logged before the success flag is checked, so the log keeps what the
            // service sent even when the call reports failure.
            if (migrationStatus != null)
            {
                responseMessage = JsonConvert.SerializeObject(migrationStatus, Formatting.Indented);
                _Loguear("Respuesta de la API: " + Environment.NewLine + Environment.NewLine + responseMessage + Environment.NewLine + Environment.NewLine);
            }
            else
            {
                _Loguear("Respuesta de la API: null");
            }

            // A failed call ends the method here, before any field of migrationStatus is read,
            // because the object may be null or only partly filled in that case.
            if (!migratedOrg)
            {
                messageError = "No se ha podido realizar la migración de la organización actual " + OrganizationID + " en banking service a auth service " + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Error_Message;
                _Loguear(messageError);
                return false;
            }//Sino, continuar comprobando el resto de valores del objeto migrationStatus

            // A successful call may still come back with no status object; that is handled as a
            // failure in the else branch below.
            if (migrationStatus != null)
            {
                if (migrationStatus.isSuccessStatusCode)
                {
                    // The status is trimmed and lowered before matching, so values such as
                    // "inProgress" or "partialMigration" reach their lowercase cases below. A null
                    // status field throws here through the dynamic call instead of reaching the
                    // null check.
                    string migrationStatusStr = migrationStatus.migrationStatus.Trim().ToLower() as string;
                    if (migrationStatusStr != null)
                    {
                        // A status not listed here matches no case and leaves tlMigrated false
                        // while the method still returns true, so the caller cannot tell an
                        // unknown status from a known unfinished one.
                        switch (migrationStatusStr)
                        {
                            //La migración de la organización de banking service y de las compañías de la misma ya se han ejecutado antes y han sido migradas correctamente a auth service, no se han de volver a ejecutar las mismas, devolver true a la instalación y continuar 
                            case "completed":
                                _Loguear("Migration status='completed', todas las compañías pertenecientes a la organización de banking service " + OrganizationID + " han sido migradas a Auth Service, así como la propia organización.");
                                tlMigrated = true;
                                break;
                            //Se está realizando la migración en otro terminal o máquina actualmente, no continuar pues hasta que la migración ya en proceso termine, no se puede realizar ninguna acción en banking service ni nada más
                            case "inprogress":
                                _Loguear("Migration status='inProgress', proceso de migración de banking service a auth service para la organización " + OrganizationID + " está ejecutándose actualmente, por favor espere a que la migración que está en curso finalice.");
                                tlMigrated = false;
                                break;
                            //Se ha ejecutado el proceso de migración compañía a compañía una a una, y ya se han migrado unas compañías y otras aún no, y no se pueden migrar todas a la vez, no se puede continuar con el proceso por tanto de migrar todo a la vez de la instalación
                            //Habrá que migrar cada compañía que falte individualmente paso a paso utilizando el endpoint distinto (/migratesingle)
                            case "partialmigration":
                                _Loguear("Migration status='partialMigration', la migración de banking service a auth service de la organizacíon " + OrganizationID + " se inició en modo compañía a compañía individualmente, una  a una, y aún existen compañías para las que no se ha ejecutado la migración." + Environment.NewLine + Environment.NewLine + "Imposible ejecutar el proceso de migración de todas las compañías de la organización a la vez en una única operación, deberá realizar la migración de las compañías que faltan paso a paso, una a una utilizando el endpoint /migratesingle");
                                tlMigrated = false;
                                break;
                            //La migración ha fallado, mostrar mensaje de error
                            case "failed":
                                _Loguear("Migration status='" + migrationStatus.migrationStatus.Trim().ToLower() + "' la migración de banking service a auth service de la organizacíon actual " + OrganizationID + " ha fallado, KO.");
                                tlMigrated = false;
                                break;
                            //La migración no se ha ejecutado aún todavía (ninguna compañía, se continúa con la ejecución normal de la instalación, que puede dar lugar a que se inicie la migración de las compañías en enero de cierre de ejercicio o más adelante, siempre que existan compañías en la organización).
                            case "none":
                            case "notstarted":
                                _Loguear("Migration status='" + migrationStatus.migrationStatus.Trim().ToLower() + "', la migración de banking service a auth service de la organizacíon actual " + OrganizationID + " ne se ha ejecutad, KO.");
                                tlMigrated = false;
                                break;
                        }
                    }
                }
                else
                {
                    // The status code is written both as its number and as its name, for example
                    // 409 and Conflict.
                    _Loguear("Status code = " + ((int)migrationStatus.responseStatusCode) + " - " + migrationStatus.responseStatusCode.ToString() + " realizando el proceso de migración de la organización " + OrganizationID + " en banking service a auth service.Imposible continuar con el proceso de migración.");
                    tlMigrated = false;
                    return false;
                }//Sino, han llegado valores pero no son los correctos, no se puede continuar con el proceso
            }
            else
            {
                _Loguear("migrationStatus=null, no ha sido posible ejecutar la migración de la organización " + OrganizationID + " en banking service a auth service.");
                tlMigrated = false;
                return false;
            }//No ha llegado el objeto migrationStatus con los valores y hay que entrar a revisar logs qué pasó y no continuar

            return true;
        }

        /// <summary>
        /// Método para guardar la variable 'wl_sbforgcmpinauthservice' en el grupo principal de la instalación, indicando que tanto la organización como las compañías de banking están ya en AuthService.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _SetVariable_OrgCmpInAuthService(out string messageError)
        {
            bool result = true;
            messageError = String.Empty;

            try
            {
                //Guardar variable:
                string codigoGrupoActual = brinoria.ewbase.GrupoEmpresa._CodigoGrupoActual();
                // With no current group there is nothing from which to find the main group, so the
                // method returns false with a message and saves nothing.
                if (!String.IsNullOrWhiteSpace(codigoGrupoActual))
                {
                    brinoria.ewbase.GrupoEmpresa oGrupoActual = new brinoria.ewbase.GrupoEmpresa(codigoGrupoActual);
                    string codigoGrupoPrincipal = oGrupoActual._CodPripal.Trim();
                    if (!String.IsNullOrWhiteSpace(codigoGrupoPrincipal))
                    {
                        //Guardar variable en el grupo principal: 
                        string ruta = "COMU" + codigoGrupoPrincipal;
                        // Stored as type "L" with the value true; this method never writes false,
                        // so it does not clear an earlier flag.
                        result = brinoria.@global.EW_GLOBAL._SaveDbVariable("wl_sbforgcmpinauthservice", true, "L", ruta);
                        if (result == false)
                        {
                            messageError = "No se pudo guardar la variable 'wl_sbforgcmpinauthservice' en COMUNES!VARIABLE del grupo principal de la instalación.";
                        }//Sino, la variable se ha grabado correctamente
                    }//Sino, no se ha podido detectar el grupo principal de la instalación
                    else
                    {
                        result = false;
                        messageError = "No se pudo detectar el código del grupo principal de la instalación.";
                    }
                }//Sino, no se ha podido detectar el grupo actual de la instalación
                else
                {
                    result = false;
                    messageError = "No se pudo detectar el código del grupo actual de la instalación.";
                }
            }
            catch (Exception e)
            {
                result = false;

                messageError = "No se pudo almacenar la variable 'wl_sbforgcmpinauthservice' en el grupo principal de la instalación (para indicar que la organización y compañías de banking están ya en AuthService), se produjo una excepción:" + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + e.Message;

                // The exception is registered as well as logged, so the full error is kept beyond
                // the short message returned to the caller.
                brinoria.db.DB.Registrar_Error(e);
                _Loguear("Excepción en método _SetVariable_OrgCmpInAuthService(), messageError: " + messageError);
            }

            return result;
        }
    }
}
