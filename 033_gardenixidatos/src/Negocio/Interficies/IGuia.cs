/*
 * Declares the guide import contract that Guia implements: unpacking a ZIP to a temporary folder,
 * importing the header and then three detail levels in that order, reading a guide's type, and
 * deleting the temporary folder.
 */
using System.IO;

namespace gardenix.idatos.Negocio.Interficies
{
    public interface IGuia
    {
        string ImportarFicherosGuia(string guiaFile, string lcCarpetaAleatoria);
        void DescomprimirZip(string lcFichero, out string lcRutaTemporal, string lcCarpetaAleatoria);

        bool ImportarGuiaProcesoPlinter_c(StreamReader srPlinter_c, out string lcCodigo, out bool llActualizar);
        void ImportarGuiaProcesoPlinter_d(StreamReader srPlinter_d, string lcCodigo);
        void ImportarGuiaProcesoPlinter_d1(StreamReader srPlinter_d1, string lcCodigo);
        void ImportarGuiaProcesoPlinter_d2(StreamReader srPlinter_d2, string lcCodigo);

        int tipoPlantilla(string codigoGuia);

        void DeleteTmp(string lcCarpetaAleatoria);
    }
}
