/*
 * Configures UpdateBase for tax-model updates with a description, file name, FTP folder and zip
 * file, log folder and configuration tag; it adds no behaviour of its own.
 */
using brinoria.ewbase.Clases;

namespace CallaBex.S50.Modelos.Clases
{
    internal class UpdateModelos : UpdateBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UpdateModelos()
            : base()
        {
            _Descripcion = "Modelos fiscales";
            _NombreDll = "sage.50.exe";
            _RutaFtp = @"librerias//modelosfiscales//";
            _FileFtp = "CallaBex.S50.ModelosFiscales.zip";
            
            _FolderBaseLog = "Sage50ModelosFiscales";
            
            _EtiquetaConfig = "[FTPMODELOSFISCALES]";
        }
    }
}
