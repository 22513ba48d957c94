/*
 * Lists the navigation and action entries a model view can offer, most labelled through
 * Description. Values run in declaration order from Asiento 0 to Salida 21.
 */
using System.ComponentModel;


namespace CallaBex.S50.Modelos.Clases
{
    public enum NavegacionModelos
    {
        [Description("Ver asiento")]
        Asiento,
        [Description("Ver Factura venta")]
        FacturaVenta,
        [Description("Ver Factura compra")]
        FacturaCompra,
        [Description("Ver Factura")]
        Factura,
        [Description("Ver Cliente")]
        Cliente,
        [Description("Ver Proveedor")]
        Proveedor,
        [Description("Ver Albaranes pendientes de facturar")]
        AlbaranesPendientesFacturar,
        [Description("Ver Datos certificación")]
        DatosCertificacion,
        [Description("Ver Campos adicionales")]
        CamposAdicionales,
        [Description("Ver Rectificativa")]
        Rectificativa,
        [Description("Ver Cuenta")]
        Cuenta,
        [Description("Ver Partida Inventario")]
        PartidaInventario,
        [Description("Ver Datos adicionales fra.")]
        DatosAdicionalesFra,
        [Description("Personalizado")]
        Personalizado,
        [Description("Ver Historial")]
        Historial,
        [Description("Sede Electrónica")]
        SedeElectronica,
        /// <summary>
        /// Not every entry opens a view: judging by their texts, DatosContado,
        /// AplicarRegistroPrevio and ReiniciarEstado act on data instead.
        /// </summary>
        [Description("Modificar datos contado")]
        DatosContado,
        [Description("Aplicar registro previo")]
        AplicarRegistroPrevio,
        [Description("Reiniciar estado AEAT")]
        ReiniciarEstado,
        /// <summary>
        /// Imprimir (20) and Salida (21) follow BotonMas (19) and have no Description attribute.
        /// </summary>
        [Description("Botón Más")]
        BotonMas,
        // Written from their callers in 024 (Negocio/ModelosFiscalLibros/LibroFactucertBase.cs: buttons the book leaves out)
        Imprimir,
        Salida
    }
}
