/*
 * Purchase footer fields numbered implicitly from DtoPP 0 to Portes 8.
 */
namespace brinoria.docscompra
{
    public enum CampsDocCompraPie
    {
        DtoPP,
        RecFinan,
        Iva,
        TotalDocumento,
        TotalBase,
        TotalPP,
        TotalRecFinan,
        RetencionDoc,
        Portes,
    }
}
