/*
 * Decides whether the migration from banking service to auth service should run on this terminal,
 * reporting the answer through three out parameters while the bool return says only whether the
 * checks themselves completed. It first asks whether a migration is pending; if not, it calls the
 * helper that deletes the migration-started variable and stops. If a migration is pending, it then
 * asks whether another terminal is already running one. Each step is logged, and a failed check
 * returns false with the helper's error message.
 */
#region Namespace
using System;
#endregion

namespace brinoria.functions
{
    #region class SageBankFeeds

    /// <summary>
    /// Funciones relacionadas con Sage Bank Feeds
    /// </summary>
    public partial class SageBankFeeds
    {


        #region _CheckMigrationFromBankingSrvToAuthServNeeded
        /// <summary>
        /// Comprueba si se tiene que realizar el proceso de migración de banking service a auth service
        /// </summary>
        /// <param name="tlNeedToMigrate">Indica si se y necesario hacer la migración</param>
        /// <param name="tlMigrationAlreadyRunning">Indica si la migración ya esta en ejecución. Normalmente si tlNeedToMigrate=true y tlMigrationAlreadyRunning=true este ha ejecutado la migración.</param>
        /// <param name="messageError">Mensaje de error</param>
        /// <returns>devuelve boolean indicando si fué ejecuta correctamente</returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public bool _CheckMigrationFromBankingSrvToAuthServNeeded(out bool tlNeedToMigrate, out bool tlMigrationAlreadyRunning, out string messageError)
        {
            // Out parameters must be assigned before any return, so the defaults mean no migration
            // is needed, none is running and there is no error.
            tlNeedToMigrate = false;
            tlMigrationAlreadyRunning = false;
            messageError = string.Empty;

            // Three blank lines set this check's entries apart from earlier log output.
            _Loguear(System.Environment.NewLine + System.Environment.NewLine + System.Environment.NewLine);
            _Loguear("CHEQUEO NECESIDAD EJECUCION MIGRACIÓN BANKING SERVICE A AUTH SERVICE");
            _Loguear("Versión Privolia: " + sage._50.VersionNumber._Sage50VersionCompilacion);
            _Loguear("Entrando en chequeo de necesidad de migración de banking service a auth service _CheckMigrationFromBankingSrvToAuthServNeeded.");
            _Loguear("Comprobando si se debe ejecutar proceso de migración.");

            bool tlOk, llMigrationToAuthPending;
            tlOk = checkMigrationToAuthService_Pending(out llMigrationToAuthPending, out messageError);
            _Loguear($"llOk: {tlOk}; llMigrationToAuthPending: {llMigrationToAuthPending};" + (!string.IsNullOrWhiteSpace(messageError) ? "messageError: " + messageError : ""));

            // A failed query leaves both flags false and passes the helper's message back to the
            // caller.
            if (!tlOk)
            {
                _Loguear("Abandonando chequeo de necesidad de migración de banking service a auth service _CheckMigrationFromBankingSrvToAuthServNeeded.");
                return false;
            }


            // With nothing pending, the method returns true with tlNeedToMigrate false.
            if (!llMigrationToAuthPending)
            {
                _Loguear("No se detecta necesidad de ejecutar proceso de migración de banking service a authservice, abandonando chequeo de necesidad de migración de banking service a auth service _CheckMigrationFromBankingSrvToAuthServNeeded.");

                messageError = string.Empty;
                tlOk = deleteVariable_MigrationToAuthServiceProcess_Started(out messageError);

                //OK, pero llNeedToMigrate es false
                return true;
            }

            // This is set before the active-process check, so if that check fails the caller still
            // gets tlNeedToMigrate true alongside a false return.
            tlNeedToMigrate = true;

            messageError = string.Empty;

            _Loguear("Comprobando si hay proceso de migración activo en otro terminal.");
            bool llMigrationProcessActive;
            tlOk = checkMigrationToAuthService_Active(out llMigrationProcessActive, out messageError);
            _Loguear($"llOk: {tlOk}; llMigrationProcessActive: {llMigrationProcessActive};" + (!string.IsNullOrWhiteSpace(messageError) ? "messageError: " + messageError : ""));

            if (!tlOk)
            {
                _Loguear("Abandonando chequeo de necesidad de migración de banking service a auth service _CheckMigrationFromBankingSrvToAuthServNeeded.");
                return false;
            }

            // A migration active on another terminal is reported as need true and running true,
            // still with a true return.
            if (llMigrationProcessActive)
            {
                _Loguear("Hay proceso de migración activo en otro terminal, abandonando chequeo de necesidad de migración de banking service a auth service _CheckMigrationFromBankingSrvToAuthServNeeded.");
                tlMigrationAlreadyRunning = true;
                return true;
            }

            // Reaching here gives need true and running false.
            return true;
        }
        #endregion _CheckMigrationFromBankingSrvToAuthServNeeded
    }
    #endregion CLASS SageBankFeeds
}
