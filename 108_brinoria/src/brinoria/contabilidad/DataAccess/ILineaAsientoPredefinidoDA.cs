/*
 * Data-access contract with one yes/no query on an IVA code.
 */
namespace brinoria.contabilidad.DataAccess
{
    public interface ILineaAsientoPredefinidoDA
    {
        bool EsIvaNoSujeto(string codigoIva);
    }
}
