// Written from its caller (Launcher's self-update for the update wizard) and its sibling
// UpdateInstalar: the same self-update for the updater executable (Params._FicheroActualizaExe),
// from librerias/actualizar/ of the download server.
namespace Instalador.Clases
{
    public class UpdateActualizar : Update
    {
        public UpdateActualizar()
        {
            _Descripcion = "Proceso actualización";
            _RutaFtp = "librerias//actualizar//";
            _FileFtp = Params._FicheroActualizaExe;
            _FolderLocal = "CallevanActualizar";
            _FolderProcesTemp = "Sage50Update";
            _EtiquetaConfig = "[ftpcarpetaactua]";

            _CheckAlianzas = true;
        }
    }
}
