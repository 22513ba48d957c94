// Written from its callers: no file held it. ewDocCompraPROPUESTA's transfer compares its
// target type with it (the order carries the note and delivery date); To_Documento documents the numbers (1=Pedido, 2=Albaran).
namespace brinoria.docscompra
{
    /// <summary>
    /// Tipo de documento destino del traspaso de una propuesta de compra.
    /// </summary>
    public enum RESERVA_ALBARAN_PEDIDO
    {
        PEDIDO = 1,
        ALBARAN = 2,
    }
}
