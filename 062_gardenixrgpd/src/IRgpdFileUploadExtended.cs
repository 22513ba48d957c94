/*
 * Adds a settable upload context menu and an untyped caller reference to uploads.
 */
using brinoria.objetos;

namespace gardenix.rgpd
{
    internal interface IRgpdFileUploadExtended
    {
        ewcontextmenustrip _MenuUpload { get; set; }
        object _OrigenLlamada { get; set; }
    }
}
