/*
 * Handler signature for the _CertifiedFileNotFound event, receiving certification file event data.
 */
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Interficies
{
    public delegate void CertifiedFileNotFound(CerticationFileEventArgs e);
}
