/*
 * Uploads or shows a file identified by an integer id, with settable description, tooltip and
 * attach-button texts.
 */
using System;

namespace gardenix.rgpd
{
    internal interface IRgpdFileOperations
    {
        string _Descripcion { get; set; }
        string _TooltipUploadDocumento { get; set; }
        string _TextoBotonAdjuntar { get; set; }
        Int32 _Upload(Object sender, Int32 idFichero);
        void _Show(Object sender, Int32 idFichero);
    }
}
