/*
 * Internal contract for a file transport: checking a connection from FtpUserData, and downloading,
 * uploading and listing files by folder and idConf.
 */
#region USING

using System.Collections.Generic;

#endregion USING

#region PROTECTED

namespace gardenix.offline.Negocio.Clases
{
    internal interface IOfflineUpAndDown
    {
        bool Comprobar_Conexion(FtpUserData toFtpUserData, bool lbAsistConfSig = false);

        bool Descargar_Fichero(string path, string fileName, string carpeta, int idConf, bool deleteSource);

        /// <summary>
        /// uploadedFileSize is passed by ref so the implementation can report the size back to the
        /// caller.
        /// </summary>
        bool Subir_Fichero(string archivo, string zipFilename, string carpeta, int idConf, ref long uploadedFileSize);

        List<string> GetListFiles(string carpetaserv, int idConf);
    }
}

#endregion PROTECTED
