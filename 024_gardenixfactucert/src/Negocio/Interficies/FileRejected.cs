/*
 * Handler signature for the _FileRejected event, receiving certification file event data.
 */
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Interficies
{
    public delegate void FileRejected(CerticationFileEventArgs e);
}
