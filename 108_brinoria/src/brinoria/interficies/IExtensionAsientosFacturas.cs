using System.Collections.Generic;
using brinoria.contabilidad;

namespace brinoria.interficies
{
    /// <summary>
    /// Hooks into each step of posting an invoice, in the order the steps are listed below.
    /// </summary>
    public interface IExtensionAsientosFacturas
    {
        #region Métodos

        IAsientosFacturasGenerador _Documento { get; set; }

        TipoExecute _eBeforeAfter { get; set; }

        /// <summary>
        /// Permite al evento BEFORE indicar si se deben ejecutar las acciones establecidas por el motor (true)
        /// o no (false)
        /// </summary>
        bool _ContinuarGeneracionAsiento { get; set; }

        /// <summary>
        /// Permite a los eventos AFTER indicar si una acción correspondiente a la generación del asiento es falsa.
        /// </summary>
        bool _ResultGenerarAsiento { get; set; }

        /// <summary>
        /// Permite a los eventos AFTER indicar si una acción correspondiente a la contabilización del cobro/pago es falsa.
        /// </summary>
        bool _ResultContabilizarCobroPago { get; set; }

        /// <summary>
        /// Entry produced by the generation step, read by the after hooks.
        /// </summary>
        Asientos _Asiento_Generado { get; }

        void _Inicio_Factura();
        void _Factualb_CargarAlbaranes_ObjGenerador();
        /// <summary>
        /// Error checks run before the warning checks; either can stop the generation.
        /// </summary>
        bool _Generar_AsientoFactura_Before_Errors();
        bool _Generar_AsientoFactura_Before_Warnings();
        void _Generar_AsientoFactura();
        void _Actualizar_Factura_Albaranes();
        void _Generar_Previsiones();
        void _Actualizar_InfoRecc_RegIva();
        /// <summary>
        /// Same error-then-warning pattern before posting the receipt or payment.
        /// </summary>
        bool _Contabilizar_CobroPago_Before_Errors();
        bool _Contabilizar_CobroPago_Before_Warnings();
        void _Contabilizar_CobroPago();
        void _Final_Factura();

        #endregion
    }

    /// <summary>
    /// Tipo de extensión específico para facturas de compra
    /// </summary>
    public interface IExtensionAsientosFacturasCompra : IExtensionAsientosFacturas
    {
        #region Propiedades

        /// <summary>
        /// Lista de albaranes que serán facturitos en la generación del asiento de la factura
        /// </summary>
        List<brinoria.docscompra.ewDocCompraALBARAN> _Albaranes_Facturar { get; }

        #region Permiten "recuperar" valores producto de la generación del asiento

        /// <summary>
        /// Read-only results collected after the entry is generated.
        /// </summary>
        List<brinoria.docscompra.PrevisionPago> _Previsiones_Generadas { get; }

        brinoria.docscompra.ewDocCompraFACTURA _Factura_Generada { get; }

        #endregion

        #endregion
    }

    /// <summary>
    /// Tipo de extensión específico para facturas de venta
    /// </summary>
    public interface IExtensionAsientosFacturasVenta : IExtensionAsientosFacturas
    {
        #region Propiedades

        /// <summary>
        /// Lista de albaranes que serán facturitos en la generación del asiento de la factura
        /// </summary>
        List<brinoria.docventatpv.obveVanTPV> _Albaranes_Facturar { get; }

        #region Permiten "recuperar" valores producto de la generación del asiento

        /// <summary>
        /// Sales counterpart of the purchase results above.
        /// </summary>
        List<brinoria.cliente.PrevisionCobro> _Previsiones_Generadas { get; }

        brinoria.docsven.obveVanFRA _Factura_Generada { get; }

        #endregion

        #endregion
    }
}
