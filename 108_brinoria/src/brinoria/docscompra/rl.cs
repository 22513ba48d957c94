// Written from its callers: no file held it. btContabilizarAlbaran and ewDocCompraFactura group
// the lines by VAT type into one of these per code and order them by codigo.
namespace brinoria.docscompra
{
    /// <summary>
    /// Una clave (código) de un agrupamiento de líneas.
    /// </summary>
    public class rl<T>
    {
        public T codigo;

        public rl(T tcodigo)
        {
            codigo = tcodigo;
        }
    }
}
