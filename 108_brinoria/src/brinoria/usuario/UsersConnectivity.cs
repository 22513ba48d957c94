/*
 * Provides the customer ID and the per-user ID that the Pendo account and user are built with.
 * Test licences use fixed values instead of licence data.
 */
using Newtonsoft.Json;
using System;

namespace brinoria.usuario
{
    public abstract class UsersConnectivity
    {
        public virtual string _CustomerID
        {
            get
            {
                if(!ewbase.LICENCIAS._EsLicenciaParaPruebas)
                {
                    return ewbase.LICENCIAS._CustomerID;
                }
                else
                {
                    return "DEMO";
                }
            }
        }
        protected virtual string _CalculateUserID(string tcCustomerID, string tcUserId)
        {
            if (!ewbase.LICENCIAS._EsLicenciaParaPruebas)
            {
                // SHA1 of the customer ID followed directly by the user code, with no separator.
                return functions.FUNCTIONS._SHA1($"{tcCustomerID}{tcUserId}");
            }
            else
            {
                // With a test licence, user "7" becomes "00000000-0000-0000-0000-000000000000_7".
                return $"{Guid.Empty}_{tcUserId}";
            }
        }
    }
}
