/*
 * Holds one set of FTP connection values in internal fields: server, credentials, remote and
 * add-on folders, file, checksum, secure flag, port and local folder.
 */
namespace Instalador.Clases
{
    public struct DatosFTP
    {
        internal string _server, _user, _password, _folderFtp, _folderAddon, _file, _checksumUpdate;
        internal bool _secure;
        internal int _puerto;
        internal string _carpetalocal;
        /// <summary>
        /// Private, so only code inside the struct can call it; omitted arguments give not secure,
        /// port 21 and an empty local folder.
        /// </summary>
        private DatosFTP(string tcServer, string tcUser, string tcPassword, string tcFolderFtp, string tcFolderAddon, string tcFile, string tcChecksumUpdate, bool tlSecure = false, int tnPuerto = 21, string tcCarpetaLocal = "") 
        {
            _server = tcServer;
            _user = tcUser;
            _password = tcPassword;
            _folderFtp = tcFolderFtp;
            _folderAddon = tcFolderAddon;
            _file = tcFile;
            _checksumUpdate = tcChecksumUpdate;
            _secure = tlSecure;
            _puerto = tnPuerto;
            _carpetalocal = tcCarpetaLocal;
        }
    }
}
