/*
 * Bundles FTP access settings for two environments, PRO and PRE. Each environment has its own URL,
 * user, password, folder, secure flag and port, stored as plain fields behind pass-through
 * properties. The whole class is marked obsolete as an error, so referencing it outside obsolete
 * members is a compile error.
 */
namespace sage._50
{
    [System.Obsolete("Esta clase está obsoleta, se recomienda usar directamente la clase AddonConnection",true)]
    public class _AddonFTP
    {
        /// <summary>
        /// Strings start as "" rather than null, so reading any of them before it is set yields an
        /// empty string. The setters do not validate, so they can still store null.
        /// </summary>
        private string _cUrlPRE = "";
        private string _cUrlPRO = "";
        private string _cUser = "";
        private string _cPassword = "";
        private string _cCarpeta = "";
        private string _cUserPRE = "";
        private string _cPasswordPRE = "";
        private string _cCarpetaPRE = "";
        /// <summary>
        /// The secure flags default to false because they have no initializer.
        /// </summary>
        private bool _lSecurePre;
        /// <summary>
        /// Both ports default to 21 until set. The setter accepts any int without checking its
        /// range.
        /// </summary>
        private int _nPuertoPre = 21;
        private bool _lSecurePro;
        private int _nPuertoPro = 21;

        public string _UrlPRE
        {
            get { return _cUrlPRE; }
            set { _cUrlPRE = value; }
        }

        public string _UrlPRO
        {
            get { return _cUrlPRO; }
            set { _cUrlPRO = value; }
        }

        public string _User
        {
            get { return _cUser; }
            set { _cUser = value; }
        }

        public string _Password
        {
            get { return _cPassword; }
            set { _cPassword = value; }
        }

        public string _Carpeta
        {
            get { return _cCarpeta; }
            set { _cCarpeta = value; }
        }

        public string _UserPRE
        {
            get { return _cUserPRE; }
            set { _cUserPRE = value; }
        }

        public string _PasswordPRE
        {
            get { return _cPasswordPRE; }
            set { _cPasswordPRE = value; }
        }

        public string _CarpetaPRE
        {
            get { return _cCarpetaPRE; }
            set { _cCarpetaPRE = value; }
        }

        public bool _SecurePre
        {
            get { return _lSecurePre; }
            set { _lSecurePre = value; }
        }

        public int _PuertoPre
        {
            get { return _nPuertoPre; }
            set { _nPuertoPre = value; }
        }

        public bool _SecurePro
        {
            get { return _lSecurePro; }
            set { _lSecurePro = value; }
        }

        public int _PuertoPro
        {
            get { return _nPuertoPro; }
            set { _nPuertoPro = value; }
        }
    }
}
