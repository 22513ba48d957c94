/*
 * Carries two sets of FTP connection settings, PRO and PRE, each with URL, user, password, folder,
 * secure flag and port, as get/set properties over private fields. Strings start empty, secure
 * flags start false and both ports start at 21, so a fresh object returns no null until a caller
 * sets one.
 */
namespace Instalador.Clases
{
    public class _AddonFTP
    {
        private string _cUrlPRE = "";
        public string _UrlPRE 
	    {
            get
            { 
                return this._cUrlPRE; 
            }
            set
            { 
                _cUrlPRE = value; 
            }
        }

        /// <summary>
        /// The PRO set uses this URL with _User, _Password, _Carpeta, _SecurePro and _PuertoPro, as
        /// grouped in _Addon._CargarDatosFTP.
        /// </summary>
        private string _cUrlPRO = "";
        public string _UrlPRO
        {
            get
            {
                return this._cUrlPRO;
            }
            set
            {
                _cUrlPRO = value;
            }
        }

        /// <summary>
        /// User, password and folder without a suffix belong to the PRO set.
        /// </summary>
        private string _cUser = "";
        public string _User
        {
            get
            {
                return this._cUser; 
            }
            set
            { 
                _cUser = value; 
            }
        }


        private string _cPassword = "";
        public string _Password
        {
            get
            {
                return this._cPassword; 
            }
            set
            { 
                _cPassword = value; 
            }
        }

        private string _cCarpeta = "";
        public string _Carpeta
        {
            get
            {
                return this._cCarpeta; 
            }
            set
            { 
                _cCarpeta = value; 
            }
        }



        /// <summary>
        /// Credentials and folder for the PRE set, copied alongside _UrlPRE.
        /// </summary>
        private string _cUserPRE = "";
        public string _UserPRE
        {
            get
            {
                return this._cUserPRE; 
            }
            set
            { 
                _cUserPRE = value; 
            }
        }

        private string _cPasswordPRE = "";
        public string _PasswordPRE
        {
            get
            {
                return this._cPasswordPRE;
            }
            set
            { 
                _cPasswordPRE = value; 
            }
        }

        private string _cCarpetaPRE = "";
        public string _CarpetaPRE
        {
            get
            {
                return this._cCarpetaPRE;
            }
            set
            { 
                _cCarpetaPRE = value; 
            }
        }

        /// <summary>
        /// Secure flags default to false for both sets.
        /// </summary>
        private bool _lSecurePre = false;
        public bool _SecurePre
        {
            get
            {
                return this._lSecurePre;
            }
            set
            {
                _lSecurePre = value;
            }
        }

        /// <summary>
        /// Both ports default to 21 and are stored as given, with no range check.
        /// </summary>
        private int _nPuertoPre = 21;
        public int _PuertoPre
        {
            get
            {
                return this._nPuertoPre;
            }
            set
            {
                _nPuertoPre = value;
            }
        }

        private bool _lSecurePro = false;
        public bool _SecurePro
        {
            get
            {
                return this._lSecurePro;
            }
            set
            {
                _lSecurePro = value;
            }
        }

        private int _nPuertoPro = 21;
        public int _PuertoPro
        {
            get
            {
                return this._nPuertoPro;
            }
            set
            {
                _nPuertoPro = value;
            }
        }
    }
}
