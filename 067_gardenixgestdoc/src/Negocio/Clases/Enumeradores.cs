/*
 * Enumerations used by the document-management classes: access levels, pending object changes,
 * icon variants, folder query depth, document kinds and synchronisation operations.
 */
namespace gardenix.gestdoc.Negocio.Clases
{
    public enum eTipoAcceso
    {
        Denegado = 0,
        SoloLectura = 1,
        Completo = 2
    }

    public enum eTipoActualizacionObjeto
    {
        Insert,
        Update,
        Delete,
        Nothing
    }

    public enum eIconSize
    {
        Small,
        Large
    }

    public enum eIconEdition
    {
        Edition,
        EditionByOtherUser
    }

    public enum eTipoConsultaCarpetasDocumentos
    {
        TodosNiveles = 0,
        Nivel = 1
    }

    public enum eTipoDocumentoGestDoc
    {
        Stock = 0,
        Venta = 1,
        Compra = 2,
        FacturaCompra = 3,
        Asiento = 4,
        Mante = 5,
        Otro = 6,
    }

    public enum eSincronizacionGestDoc
    {
        /// <summary>
        /// File operations use 1 to 3 and folder operations 11 to 13, so each folder code is its
        /// file code plus ten, e.g. RenameFolder 12 = RenameFile 2 + 10.
        /// </summary>
        UploadFile = 1,
        RenameFile = 2,
        DeleteFile = 3,
        UploadFolder = 11,
        RenameFolder = 12,
        DeleteFolder = 13

    }

}
