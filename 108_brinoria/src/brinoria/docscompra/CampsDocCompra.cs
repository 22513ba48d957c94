/*
 * Purchase-document key fields, implicitly numbered 0 to 2.
 */
namespace brinoria.docscompra
{
    public enum CampsDocCompra
    {
        Empresa,
        Numero,
        Proveedor,
    }
}
