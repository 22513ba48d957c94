/*
 * Sales footer fields numbered implicitly from DtoPP 0 to Portes 8.
 */
namespace brinoria.docsven
{
    public enum CampsDocVentaPie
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
