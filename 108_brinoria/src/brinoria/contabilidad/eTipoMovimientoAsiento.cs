/*
 * Kinds of asiento movement, each with a Description for display; values 0 to 8 are consecutive,
 * then a separate block runs from 100 to 107.
 */
using System.ComponentModel;

namespace brinoria.contabilidad
{
    #region eTipoMovimientoAsiento
    public enum eTipoMovimientoAsiento
    {
        /// <summary>
        /// Normal is 0, so a default or uninitialised value reads as a normal asiento.
        /// </summary>
        [Description("Asiento normal")]
        Normal = 0,
        [Description("Apertura")]
        Apertura = 1,
        [Description("Regularización")]
        Regularizacion = 2,
        [Description("Cierre")]
        Cierre = 3,
        [Description("Aplicación de pérdidas y ganancias")]
        CierreAplicacionResultados = 4,
        [Description("Regularización existencias")]
        RegularizacionExistencias = 5,
        [Description("Regularización prorrata IVA")]
        RegularizacionProrrataIVA = 6,
        [Description("Regularización prorrata IGIC")]
        RegularizacionProrrataIGIC = 7,
        [Description("Cierre de grupos 8 y 9")]
        CierreGrupos8y9 = 8,
        /// <summary>
        /// Values jump from 8 to 100 here, so code that loops over a range or uses the number as an
        /// index must not assume the values are contiguous.
        /// </summary>
        [Description("Liquidación IVA")]
        Liquidacion = 100,
        [Description("Liquidación retenciones")]
        LiquidacionRet = 101,
        [Description("Factura cobrada con entrega a cuenta")]
        FacturaVentaEntregaCuenta = 102,
        [Description("Factura pagada con entrega a cuenta")]
        FacturaCompraEntregaCuenta = 103,
        [Description("Diferencias de cambio en clientes/cobros")]
        DiferenciasCambioClientesCobros = 104,
        [Description("Diferencias de cambio en proveedores/pagos")]
        DiferenciasCambioProveedoresPagos = 105,
        [Description("Diferencias de cambio en cierre")]
        DiferenciasCambioCierre = 106,
        [Description("Diferencias de cambio banco/caja")]
        DiferenciasCambioBancoCaja = 107,
    }
    #endregion
}
