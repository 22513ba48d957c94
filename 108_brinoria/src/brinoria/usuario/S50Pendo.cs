/*
 * Pendo setup for this product. It supplies the account, licence and version data that PendoBase
 * reads. It reads the Pendo mode from database variables, and it gives each work the logged-in
 * user before asking whether the work is valid.
 */
using Sage.AppMirror.Pendo;
using System;
using System.Windows.Forms;

namespace brinoria.usuario
{
    public class S50Pendo : PendoBase
    {
        private readonly Usuario _oS50User = null;
        protected override string _ApiKey => "YOUR_PENDO_API_KEY";
        protected override string _Product => "50c";
        /// <summary>
        /// Product code plus the first two characters of the licence; the licence string needs at
        /// least two characters.
        /// </summary>
        protected override string _App => $"{_Product}{ewbase.LICENCIAS._Licencia.Substring(0,2)}"; // Producto + Licencia
        protected override string _Country => "ES";
        protected override string _Plan => Convert.ToString(@global.EW_GLOBAL._SaborCallevan);
        protected override int _Version => Convert.ToInt32(sage._50.VersionNumber._Sage50VersionNumberWithBuildAtTwoDigits);             
        /// <summary>
        /// Real licences report their remaining days; test licences always report 365.
        /// </summary>
        protected override int _Expires
        {
            get
            {
                if (!ewbase.LICENCIAS._EsLicenciaParaPruebas)
                {
                    return ewbase.LICENCIAS._DiasRestantes;
                }
                else
                {
                    return 365;
                }
            }
        }

        protected override bool _IsDemo => ewbase.LICENCIAS._EsLicenciaParaPruebas;

        /// <summary>
        /// S50PendoWorkBase works receive the user just before validation, so their IsValid can
        /// read it. An unregistered key is rejected.
        /// </summary>
        protected override bool IsValid(string tcKey)
        {
            if (_oWorks.ContainsKey(tcKey))
            {
                if (_oWorks[tcKey] is S50PendoWorkBase)
                {
                    ((S50PendoWorkBase)_oWorks[tcKey]).Usuario = _oS50User;
                }
                return _oWorks[tcKey].IsValid();
            }
            return false;
        }

        /// <summary>
        /// Only a trimmed, case-insensitive "PRE" value of wc_pendo enables the first two settings
        /// flags and passes wc_pendo_mode. Any other value, or a missing variable, gives (false,
        /// false, "").
        /// </summary>
        protected override OPSettings _ConfigureSettings()
        {
            object loValue = "";

            // Recuperamos variables de la DB de Pendo
            string llInUat = @global.EW_GLOBAL._GetDbVariable("wc_pendo", ref loValue, "") ? Convert.ToString(loValue).Trim().ToUpper() : "";
            string lcPendoMode = @global.EW_GLOBAL._GetDbVariable("wc_pendo_mode", ref loValue, "") ? Convert.ToString(loValue).Trim() : "";

            if (llInUat == "PRE")
            {
                return new OPSettings(true, true, lcPendoMode);
            }
            else
            {
                return new OPSettings(false, false, "");
            }


        }

        /// <summary>
        /// The base constructor runs first and already starts the worker; _oS50User is set
        /// afterwards, but IsValid only reads it later, from Run.
        /// </summary>
        public S50Pendo(Usuario toUser) : base(toUser._Codigo, toUser._IsNew)
        {
            _oS50User = toUser;
        }
    }
}
