using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace brinoria.functions
{
    public partial class SageBankFeeds
    {

        #region Operaciones con las transacciones de las cuentas bancarias.


        /// <summary>
        /// Función que devuelve las transacciones de una cuenta bancaria enlazada a BankFeeds.
        /// Existen 3 modos básicos de descargar las Transacciones bancarias de una cuenta bancaria y de esto depende el resto de parámetros que se pasan a la función.
        /// </summary>
        /// <param name="tcBankAccountID">Identificador de la cuenta bancaria en BankFeeds</param>
        /// <param name="teTipoDownload">Tipo de descarga de las transacciones bancarias</param>
        /// <param name="toBcEsTransactions">Transacciones de la cuenta bancaria se devuelven en este parámetro</param>
        /// <param name="tnTransIdInicial">ID inicio de transacciones que se descargará</param>
        /// <param name="tnTransIdFinal">ID fin de transacciones que se descargará</param>
        /// <param name="scheduledTask">True => el flujo ha sido iniciado por una programación/tarea en lugar de una acción directa del usuario como un clic de botón.</param>
        /// <returns>Devuelve OK/KO. En caso de que devuelva KO se puede detectar la causa en la propiedad Error_Message de la clase</returns>
        [ExcludeFromCodeCoverage]
        public bool GetBankAccountTransactions(string tcBankAccountID, TransaccionesTipoDownload teTipoDownload, out object toBcEsTransactions, int tnTransIdInicial = 0, int tnTransIdFinal = 0, bool scheduledTask = false)
        {
            // variable de resultado a TRUE -> OK por defecto
            bool result = true;

            // se inicializa la propiedad de error de la clase a vacío y el objeto que se espera recibir al llamar a la biblioteca de Sage BankFeeds también vacío
            Error_Message = "";
            // The out value is nulled before any check, so every early return below leaves the
            // caller with null rather than an unassigned value.
            toBcEsTransactions = null;

            // se copian en variables locales por comodidad las propiedades de la clase que se deben validar antes de llamar a la librería de Sage BankFeeds
            string organizationID = this.OrganizationID;
            // The class properties are read once here, so the checks below and the library call
            // see the same values even if the properties change meanwhile.
            string companyID = this.CompanyID;
            string emailAdmin= this.EmailAdmin;


            // validaciones previas de coherencia de datos a enviar a la consulta
            if (string.IsNullOrWhiteSpace(tcBankAccountID))
            {
                // The checks run in a fixed order and return at the first failure, so
                // Error_Message only ever describes the first missing value: bank account, then
                // organization, then company, then admin e-mail.
                Error_Message = "Para descargar transacciones de una cuenta bancaria de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' es necesario conocer el bankAccountID de la cuenta en '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' y no se está declarado.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(organizationID))
            {
                Error_Message = "Incoherencia de datos, para descargar las transacciones de una cuenta de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' es necesario conocer la organizationID asociada y no está declarada.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(companyID))
            {
                Error_Message = "Incoherencia de datos, para descargar las transacciones de una cuenta de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' es necesario conocer la companyID a la que pertenece la cuenta de " + BANKFEEDS_PRODUCTNAME_SPAIN + " y no está declarada.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(emailAdmin))
            {
                Error_Message = "Incoherencia de datos, para descargar las transacciones de una cuenta de '" + BANKFEEDS_PRODUCTNAME_SPAIN + "' es necesario conocer la dirección email administrativa de contacto de su organización con la plataforma de " + BANKFEEDS_PRODUCTNAME_SPAIN + " (declarada en el momento de realizar el enlace de la primera cuenta bancaria con " + BANKFEEDS_PRODUCTNAME_SPAIN + ").";
                return false;
            }



            // dependiendo del tipo de descarga se llama al método GetBankAccountTransactions de la biblioteca BankFeeds con unos u otros identificadores de transacción
            // existen 3 modos básicos de descargar las Transacciones bancarias de una cuenta bancaria y de esto depende el resto de parámetros que se pasan a la función.
            switch (teTipoDownload)
            {
                // For pending downloads only the starting id is forwarded; the final id is always
                // sent as 0, whatever the caller passed in tnTransIdFinal.
                case TransaccionesTipoDownload.Pendientes:

                    // guardo en un objeto el resultado de la llamada a la función GetBankAccountTransactions de la biblioteca Sage BankFeeds
                    // pasando en los parámetros el identificador de la cuenta  (tcBankAccountID)  y sólo pasando el transId Inicial  (tnTransIdInicial)   y no el transId final
                    result = ManagerSageBankFeeds.GetBankAccountTransactions(tcBankAccountID, out toBcEsTransactions, tnTransIdInicial, 0, scheduledTask);

                    break;

                // Both ids are forwarded exactly as received, with no ordering or range check
                // here; any limits on them are left to the library.
                case TransaccionesTipoDownload.Intervalo:

                    // guardo en un objeto el resultado de la llamada a la función GetBankAccountTransactions de la biblioteca Sage BankFeeds
                    // pasando en los parámetros el identificador de la cuenta  (tcBankAccountID)  y pasando el transId Inicial  (tnTransIdInicial)  y el transId final (tnTransIdFinal)
                    result = ManagerSageBankFeeds.GetBankAccountTransactions(tcBankAccountID, out toBcEsTransactions, tnTransIdInicial, tnTransIdFinal, scheduledTask);

                    break;

                // For a full download both ids are always sent as 0, so tnTransIdInicial and
                // tnTransIdFinal have no effect in this mode.
                case TransaccionesTipoDownload.Todas:

                    // guardo en un objeto el resultado de la llamada a la función GetBankAccountTransactions de la biblioteca Sage BankFeeds
                    // pasando en los parámetros el identificador de la cuenta  (tcBankAccountID)  y no pasando el transId Inicial (tnTransIdInicial)  ni el transId final (tnTransIdFinal)
                    result = ManagerSageBankFeeds.GetBankAccountTransactions(tcBankAccountID, out toBcEsTransactions, 0, 0, scheduledTask);

                    break;
            }

            
            // en el caso de que la función nos haya devuelto FALSE en vez de TRUE => Se produjo algún error en la llamada a la biblioteca de BankFeeds
            // en este caso le copiamos a nuestra propiedad de la clase como valor de error el valor de la propiedad ErrorMessage del objeto gestor de BankFeeds
            // posteriormente esperamos en el método llamador la recepción de un valor de error en la property tal y como se realiza en el resto de métodos de la clase que dependen de la biblioteca Sage BankFeeds para saber el valor descriptivo del error.
            // los métodos del resto de módulos del ERP pueden facilitar la traducción del código de error a un mensaje en castellano para presentárselo al usuario
            if (!result)
            {
                // The library's own message replaces the empty one set at the start;
                // toBcEsTransactions keeps whatever the library assigned to it, so callers should
                // rely on the returned false rather than on that object.
                Error_Message = ManagerSageBankFeeds.ErrorMessage;
                return false;
            }


            // si la llamada a la función nos ha devuelto  un TRUE, se devuelve también un TRUE al método llamador
            return result;

           
        }
        #endregion


        #region Métodos que se utilizan para la gestión de la migración de BankingService a AuthService con la cuenta de BankFeeds de las organizaciones

        // método que devuelve los metadatos de la organización actual, por ejemplo para obtener el valor del organizationId o la signing key
        [ExcludeFromCodeCoverage]
        public bool GetOrganizationObject(out object toObjetoBcEsOrganization)
        {
            // inicialización de los objetos de respuesta si el proceso falla o no devuelve nada que pudiera contener valores
            // se copian en variables locales todas las propiedades de la clase por comodidad
            string organizationId = this.OrganizationID;

            // se inicializan las propiedades de respuesta antes de la operación
            toObjetoBcEsOrganization = null;

            // Se valida que se declaró este valor de organizationId en la variable de clase OrganizatioID
            // y no tiene sentido seguir con la operación de obtención de los metadatos de la organización si el organizationID no está declarado en las propiedades de la clase
            // por ese motivo realizamos la validación antes de llamar a la librería de BankFeeds
            if (string.IsNullOrWhiteSpace(organizationId))
            {
                // The organization id is taken from the class property, not from a parameter, so
                // it must be set on the instance before this call.
                Error_Message = "No se ha detectado organizationId activo en la instalación.";
                return false;
            }


            // Llamada a la función utilizada por esta dll que solicita al módulo de BankFeeds que devuelva los metadatos de la organización
            bool result = ManagerSageBankFeeds.GetOrganizationObject(out toObjetoBcEsOrganization);


            // se guarda la posible causa de error asociada al código de respuesta del método que se utiliza en esta llamada a la dll de BankFeeds
            if (!result)
            {
                Error_Message = ManagerSageBankFeeds.ErrorMessage;
            }


            // Error_Message is not cleared at the start of this method, so on success it still
            // holds any message left by an earlier call.
            return result;
        }


        // método que comprueba si una organización de BankFeeds está migrada a AuthService
        [ExcludeFromCodeCoverage]
        public bool CheckBankingServiceOrgMigratedToAuthService(string tcOrganization, string tcSigningKey, out object toObjetoMigrationToAuthResult)
        {
            // inicialización de los objetos de respuesta si el proceso falla o no devuelve nada que pudiera contener valores
            toObjetoMigrationToAuthResult = null; // => objeto de respuesta => Tendrá los valores "true" o "false" si la comprobación fue adecuada. Si el BankFeeds no responde adecuadamente tendrá el valor NULL, y siempre se enviará junto con valor false en el valor de respuesta booleano principal.
            // An empty or blank organization argument falls back to the class OrganizationID; only
            // if both are blank does the check below fail. The signing key is passed on as
            // received, without being checked here.
            tcOrganization = string.IsNullOrWhiteSpace(tcOrganization) ? OrganizationID : tcOrganization;


            // si la organization está vacía sale con error, no podemos seguir el proceso sin ella
            if (string.IsNullOrWhiteSpace(tcOrganization))
            {
                Error_Message = "No se ha podido detectar el organizationId de la organización actual en " + BANKFEEDS_PRODUCTNAME_SPAIN + ", imposible chequear el estado de migración de BankingService a AuthService de dicha organización en "+ BANKFEEDS_PRODUCTNAME_SPAIN +".";
                return false;
            }


            // Llamada a la función utilizada por esta dll que solicita al módulo de BankFeeds el estado de migración de una organización
            bool result = ManagerSageBankFeeds.CheckBankingServiceOrgMigratedToAuthService(tcOrganization, tcSigningKey, out toObjetoMigrationToAuthResult);


            // se guarda la posible causa de error asociada al código de respuesta del método que se utiliza en esta llamada a la dll de BankFeeds
            if (!result)
            {
                // Only the organization id is checked locally, so a failure caused by the signing
                // key is reported through the library's message.
                Error_Message = ManagerSageBankFeeds.ErrorMessage;
            }


            // As in the other methods of this region, Error_Message is only written on failure and
            // keeps any earlier value when the call succeeds.
            return result;
        }


        // proceso de migración de datos de BankingService a AuthService de una organización
        [ExcludeFromCodeCoverage]
        public bool MigrateToAuthService(string authServiceOrgId, string authServiceOrgSigningKey, string bankingServiceCmpId, out object toObjetoMigrationToAuthResult)
        {
            // se inicializan las propiedades de respuesta antes de la operación
            toObjetoMigrationToAuthResult = null; // => objeto de respuesta => inicializamos a NULL y en caso de que se produzca algún error se informará de él en el valor de retorno booleano.


            // validaciones previas antes de solicitar la migración a BankFeeds

            if (string.IsNullOrWhiteSpace(OrganizationID))
            {
                // The class OrganizationID must be set even though it is not passed to the
                // migration call; it is used here as a precondition and inside the error messages
                // that follow.
                Error_Message = "No se ha podido detectar el organizationId de la organización actual en " + BANKFEEDS_PRODUCTNAME_SPAIN + ", imposible realizar el proceso de migración de BankingService a AuthService de dicha organización.";
                return false;
            }

            // The target organization id and signing key are required; bankingServiceCmpId is not
            // checked and goes to the library as received, including null or blank.
            if (string.IsNullOrWhiteSpace(authServiceOrgId))
            {
                Error_Message = "No se ha podido detectar el organizationId de la organización destino en AuthService, imposible realizar el proceso de migración de la organización " + OrganizationID + " de BankingService a AuthService.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(authServiceOrgSigningKey))
            {
                Error_Message = "No se ha podido detectar la signingkey de la organization destino en AuthService " + authServiceOrgId + ", imposible realizar el proceso de migración de la organización " + OrganizationID + " en BankingService a la organización " + authServiceOrgId + " en AuthService.";
                return false;
            }





            // Llamada a la función utilizada por esta dll que solicita al módulo de BankFeeds la migración de la organización a AuthService
            bool result = ManagerSageBankFeeds.MigrateToAuthService(authServiceOrgId, authServiceOrgSigningKey, bankingServiceCmpId, out toObjetoMigrationToAuthResult);


            // se guarda la posible causa de error asociada al código de respuesta del método que se utiliza en esta llamada a la dll de BankFeeds
            if (!result)
            {
                // toObjetoMigrationToAuthResult stays null when a local check fails; after the
                // library call it holds whatever the library returned, so the boolean result is
                // what decides success.
                Error_Message = ManagerSageBankFeeds.ErrorMessage;
            }


            // A true result only means the library call reported success; on success any earlier
            // Error_Message is left unchanged.
            return result;
        }


        // método que crea una nueva organización de BankFeeds con AuthService
        [ExcludeFromCodeCoverage]
        public async Task<dynamic> CreateNewOrganizationAuthServiceAsync()
        {
            // Unlike the other methods this one does no local validation and never sets
            // Error_Message; the library's result is returned as is, and any exception it raises
            // reaches the caller through the awaited task.
            return await ManagerSageBankFeeds.CreateNewOrganizationAuthServiceAsync();
        }
        #endregion

    }
}
