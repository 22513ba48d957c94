/*
 * Invoice kind; Normal is 0 and so the default.
 */
namespace brinoria.docsven
{
    public enum eTipoFactura
    {
        Normal,
        Rectificativa
    }
}
