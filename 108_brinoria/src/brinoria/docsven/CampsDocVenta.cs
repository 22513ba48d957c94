/*
 * Sales-document key fields, implicitly numbered 0 to 3.
 */
namespace brinoria.docsven
{
    public enum CampsDocVenta
    {
        Empresa,
        Numero,
        Letra,
        EntregasParciales,
    }
}
