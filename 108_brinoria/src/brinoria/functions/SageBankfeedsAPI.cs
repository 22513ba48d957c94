/*
 * Asks the banking service for the current organization's migration status to Auth Service and
 * decides whether a whole-organization migration may start. The method returns true when the
 * status could be read. It returns false when the call fails, returns no result or reports an
 * unsuccessful status code; the go/no-go decision travels separately in tlAllowMigrate. It clears
 * the shared Error_Message before calling CheckBankingServiceOrgMigratedToAuthService and copies
 * it into messageError only when that call returns false, so the other false paths leave
 * messageError empty.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;
using log4net;
using System.Security.Authentication;
using System.Text.Json.Serialization;
using System.Diagnostics.CodeAnalysis;
using Sage.DriveManagement.Interfaces;

namespace brinoria.functions
{
    public partial class SageBankFeeds
    {
        [ExcludeFromCodeCoverage]
        private bool checkMigrationToAuthService_MigrationStatus(out bool tlAllowMigrate, out dynamic migrationStatus, out String messageError)
        {
            // Outputs start at refusal, so every early return leaves tlAllowMigrate false and
            // migrationStatus null unless the call sets it.
            tlAllowMigrate = false;
            messageError = String.Empty;
            string jsonResponse          = String.Empty;
            migrationStatus              = null;
            bool      errorsFound        = false;

            _Loguear("Ejecutando API de banking service para realizar la comprobación del estado de migración de la organización actual " + OrganizationID + " en banking service.");

            // Cleared first so the failure text built below reflects only this call.
            Error_Message = String.Empty;
            errorsFound   = CheckBankingServiceOrgMigratedToAuthService(String.Empty, String.Empty, out migrationStatus);

            if (migrationStatus != null)
            {
                // The dynamic result is serialized as indented JSON only for the log; nothing
                // below reads jsonResponse.
                jsonResponse = JsonConvert.SerializeObject(migrationStatus, Newtonsoft.Json.Formatting.Indented);
                _Loguear("Respuesta de la API: " + Environment.NewLine + Environment.NewLine + jsonResponse + Environment.NewLine + Environment.NewLine);
            }
            else
            {
                _Loguear("Respuesta de la API: null");
            }

            // A false result from the check counts as failure here, and the caller receives the
            // collected Error_Message inside messageError.
            if (!errorsFound)
            {
                messageError = "No se ha podido comprobar el estado de migración de la organización actual " + OrganizationID + " en banking service. " + Environment.NewLine + Environment.NewLine + "Mensaje de error: " + Error_Message;
                _Loguear(messageError);
                return false;
            }
            else
            {
                // Si hay Migration Status(no es nulo).
                if (migrationStatus != null)
                {
                    if (migrationStatus.isSuccessStatusCode == true)
                    {
                        // Trimming and lowercasing lets values such as " inProgress" match the
                        // lowercase case labels below.
                        string valor = migrationStatus.migrationStatus.Trim().ToLower() as string;

                        switch (valor)
                        {
                            // Completed, in-progress and partial migrations all block a new full
                            // run; partial ones must be finished company by company through the
                            // single-company endpoint.
                            case "completed":
                                _Loguear("Migration status='completed', todas las compañías pertenecientes a la organización de banking service " + OrganizationID + " han sido ya migradas a Auth Service, imposible ejecutar de nuevo proceso de migración.");
                                tlAllowMigrate = false;
                                break;
                            case "inprogress":
                                _Loguear("Migration status='inProgress', proceso de migración de banking service a auth service para la organización " + OrganizationID + " está ejecutándose actualmente, por favor espere a que la migración que está en curso finalice.");
                                tlAllowMigrate = false;
                                break;
                            case "partialmigration":
                                _Loguear("Migration status='partialMigration', la migración de banking service a auth service de la organizacíon " + OrganizationID + " se inició en modo compañía a compañía individualmente, una  a una, y aún existen compañías para las que no se ha ejecutado la migración." + Environment.NewLine + Environment.NewLine + "Imposible ejecutar el proceso de migración de todas las compañías de la organización a la vez en una única operación, deberá realizar la migración de las compañías que faltan paso a paso, una a una utilizando el endpoint /migratesingle");
                                tlAllowMigrate = false;
                                break;
                            // Only these three states permit migration; any other value matches no
                            // case, leaving tlAllowMigrate false while the method still returns
                            // true.
                            case "failed":
                            case "none":
                            case "notstarted":
                                _Loguear("Migration status='" + migrationStatus.migrationStatus.Trim().ToLower() + "', OK.");
                                tlAllowMigrate = true;
                                break;
                        }
                    }
                    else
                    {
                        // Logs the status code first as its integer value and then as its text
                        // form.
                        _Loguear("Status code = " + (int)migrationStatus.responseStatusCode + " - " + migrationStatus.responseStatusCode.ToString() + " consultando el estado de migración de la organización " + OrganizationID + " en banking service." + "Imposible continuar con el proceso de migración.");
                        tlAllowMigrate = false;
                        return false;
                    }
                }
                else // Migration Status(es nulo).
                {
                    _Loguear("MigrateResult=null, no ha sido posible obtener el estado de migración de la organización " + OrganizationID + " en banking service.");
                    tlAllowMigrate = false;
                    return false;
                }
            }
            // Reached only after a successful status code was read, whatever value tlAllowMigrate
            // ended up with.
            return true;
        }
    }
}
