/*
 * Source of extra invoice data, numbered 0 to 7; SinOrigen, 0, means no source.
 */
namespace brinoria.contabilidad
{
    public enum eOrigenDatosAdicionalesFactura
    {
        SinOrigen,
        IvaReper,
        IvaSopor,
        Iva_Exen,
        C_FactuVen,
        C_FactuCom,
        Entregas,
        // Written from their callers in 024 (Negocio/Clases/DatosAdicionalesFacturaAnulada.cs)
        BaseDatos
    }
}
