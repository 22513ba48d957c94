/*
 * Configures the installer step of Update with its description, FTP path and file, local and
 * temporary folder names and config tag, and turns on _CheckAlianzas.
 */
namespace Instalador.Clases
{
    public class UpdateInstalar : Update
    {
        public UpdateInstalar()
        {
            _Descripcion = "Proceso instalación";
            _RutaFtp = "librerias//instalar//";
            _FileFtp = Params._FicheroInstalarExe;
            _FolderLocal = "CallevanInstalar";
            _FolderProcesTemp = "Sage50Install";
            _EtiquetaConfig = "[ftpcarpetaactua]";

            _CheckAlianzas = true;
        }
    }
}
