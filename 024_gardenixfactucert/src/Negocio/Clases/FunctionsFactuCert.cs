/*
 * Loads lstCuentasNoPermitidas lazily through GetCuentasNoPermitidas the first time
 * _lstCuentasNoPermitidas is read.
 */
using System.Collections.Generic;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        #region PROPIEDADES PRIVADAS

        private static List<string> lstCuentasNoPermitidas = null;

        private static List<string> _lstCuentasNoPermitidas
        {
            get
            {
                // Null means not loaded yet; if GetCuentasNoPermitidas leaves it null, this
                // returns null and tries again on the next read.
                if (lstCuentasNoPermitidas == null)
                    GetCuentasNoPermitidas();

                return lstCuentasNoPermitidas;
            }
        }

        #endregion
    }
}
