/*
 * Holds one add-on record as plain settable properties, plus a nested _AddonFTP with separate PRO
 * and PRE connection settings that _CargarDatosFTP fills from another object.
 */
namespace Instalador.Clases
{
    public class _Addon
    {
        public string id { get; set; }
        public string bd { get; set; }
        public string nombre { get; set; }
        public string libreria { get; set; }
        public string clase { get; set; }
        public string visible { get; set; }
        public string url { get; set; }
        public string descrip { get; set; }
        public string versiomin { get; set; }
        public int tipo { get; set; }
        public bool activo { get; set; }
        public bool instalado { get; set; }
        public string observa { get; set; }
        public string mensaje { get; set; }
        public int disponible { get; set; }
        public int solucion { get; set; }
        public int asesor { get; set; }
        public string articulo { get; set; }
        public string url_alianza { get; set; }
        public int obligatorio { get; set; }
        public string Ftp { get; set; }
        public string ChecksumUpdate { get; set; }
	    public string ChecksumUpdatePre { get; set; }
        public string Fechaaddon { get; set; }
        /// <summary>
        /// Created together with the instance so _CargarDatosFTP can write into it without a null
        /// check; the setter can replace it.
        /// </summary>
        private _AddonFTP _oFtp = new _AddonFTP();
        public _AddonFTP _Ftp
	    {
            get
            { 
                return this._oFtp; 
            }
            set
            { 
                _oFtp = value; 
            }
        }
        public string fichero { get; set; }
        public string versiones { get; set; }
        public int orden { get; set; }
        public int destacado { get; set; }        
        public string logo { get; set; }
        public string ayudaaddon { get; set; }
        public string masinformacion { get; set; }
        public string palabras { get; set; }
        public int trybuy_numdias { get; set; }
        public string trybuy_fechamin { get; set;}
        public string trybuy_fechamax { get; set; }
        public string nombreisv { get; set; }
        public string urlmasinfo { get; set; }
        public int disabled { get; set; }

        /// <summary>
        /// Copies all twelve PRO and PRE values into the existing _Ftp object rather than keeping
        /// the argument, so later changes to loAddonFtp do not reach this add-on. A null argument
        /// returns false and changes nothing.
        /// </summary>
        public bool _CargarDatosFTP(_AddonFTP loAddonFtp)
        {
            if (loAddonFtp == null)
            {
                return false;
            }

            _Ftp._UrlPRO = loAddonFtp._UrlPRO;
            _Ftp._User = loAddonFtp._User;
            _Ftp._Password = loAddonFtp._Password;
            _Ftp._Carpeta = loAddonFtp._Carpeta;
            _Ftp._SecurePro = loAddonFtp._SecurePro;
            _Ftp._PuertoPro = loAddonFtp._PuertoPro;

            _Ftp._UrlPRE = loAddonFtp._UrlPRE;
            _Ftp._UserPRE = loAddonFtp._UserPRE;
            _Ftp._PasswordPRE = loAddonFtp._PasswordPRE;
            _Ftp._CarpetaPRE = loAddonFtp._CarpetaPRE;
            _Ftp._SecurePre = loAddonFtp._SecurePre;
            _Ftp._PuertoPre = loAddonFtp._PuertoPre;
            
            return true;
        }
    }
}
