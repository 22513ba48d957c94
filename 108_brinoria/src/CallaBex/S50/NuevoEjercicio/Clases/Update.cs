namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Clase que controla las actualizaciones que se produzcan en el Nuevo Ejercicio
    /// </summary>
    public class Update : brinoria.ewbase.Clases.UpdateBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Update() : base()
        {
            // Identifies this library to the update base class: the DLL name, the package path and
            // file, the log folder, and the configuration tag.
            _Descripcion = "Nuevo ejercicio";
            _NombreDll = "CallaBex.S50.NuevoEjercicio.dll";
            _RutaFtp = "librerias//nuevoejercicio//";
            _FileFtp = "CallaBex.S50.NuevoEjercicio.zip";
            _FolderBaseLog = "Sage50NuevoEjercicio";
            _EtiquetaConfig = "[FTPNUEVOEJERCICIO]";
        }
    }
}
