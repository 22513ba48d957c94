/*
 * Carries two account-side values through plain get/set properties: an equivalent-account string
 * that starts empty and a _FicheroCuentas flag that starts true.
 */
using System;

namespace gardenix.imexasi.Negocio.Clases
{
    public class DatosCuenta
    {
        #region Variables
        private String _cCtaEquivalente = string.Empty;
        /// <summary>
        /// Unlike every other Boolean field in these classes, this one defaults to true.
        /// </summary>
        private Boolean _lFicheroCuentas = true;
        #endregion
        #region Acceso
        public String _CtaEquivalente
        {
            get { return _cCtaEquivalente; }
            set { _cCtaEquivalente = value; }
        }
        public Boolean _FicheroCuentas
        {
            get { return _lFicheroCuentas; }
            set { _lFicheroCuentas = value; }
        }
        #endregion
    }
}
