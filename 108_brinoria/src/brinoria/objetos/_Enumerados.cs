/*
 * Declares export enums for document type, destination and format; numbering starts at 0, so
 * Ticket is 10, Archivo 1 and XML 3.
 */
namespace brinoria.objetos
{
    public enum ewTipoDocumentoExportacion
    {
        Pediven = 0,
        Presuven,
        Albaven,
        Factuven,
        Depoven,
        Albacom,
        Pedicom,
        Factucom,
        Depocom,
        Propecom,
        Ticket
    }

    public enum ewTiposDestinoExportacion
    {
        Email = 0,
        Archivo
    }

    public enum ewTiposExportacion
    {
        PDF = 0,
        Excel,
        HTML,
        XML
    }
}
