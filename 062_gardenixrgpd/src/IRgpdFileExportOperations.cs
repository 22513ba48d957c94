/*
 * Exports a DataTable to a file; a flag chooses whether to ask for the path, and the generated
 * path is exposed.
 */
using System.Data;

namespace gardenix.rgpd
{
    internal interface IRgpdFileExportOperations
    {
        string _RutaFicheroGenerado { get; set; }

        bool _Exportar(DataTable tdtDatos, bool tlSolicitarRuta);
    }
}
