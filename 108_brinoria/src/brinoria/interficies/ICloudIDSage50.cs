using System;
using System.Threading.Tasks;

namespace brinoria.interficies
{
    /// <summary>
    /// Cloud identity sign-in and token access.
    /// </summary>
    public interface ICloudIDSage50
    {
       
       /// <summary>
       /// Optional values prefill the sign-in form; it completes with true when sign-in succeeds.
       /// </summary>
       Task<Boolean> LoginCloudId(string prefilledEmail = "", string given_name = "", string family_name = "");
       
        /// <summary>
        /// Se obtiene el token de acceso
        /// </summary>
        String GetAccessToken();

        /// <summary>
        /// Se obtiene el token de actualización
        /// </summary>
        String GetRefreshToken();


        /// <summary>
        /// Se obtiene la fecha de caducidad del token de acceso
        /// </summary>
        DateTimeOffset? GetExpirationDate();


        String GetCustomerID();


        /// <summary>
        /// Se obtiene el email del usuario
        /// </summary>
        String GetEmail();

        /// <summary>
        /// Se obtiene el token de identidad
        /// </summary>
        String GetIdentityToken();

        /// <summary>
        /// Se obtiene el Given Name (Nombre propio)
        /// </summary>
        String GetGivenName();

        /// <summary>
        /// Se obtiene el Family Name (Apellido)
        /// </summary>
        String GetFamilyName();


        /// <summary>
        /// Returns the last error after a failed call.
        /// </summary>
        String GetLastError();

        /// <summary>
        /// Chooses between the production and test servers.
        /// </summary>
        bool UseProductionServer();
    }
}
