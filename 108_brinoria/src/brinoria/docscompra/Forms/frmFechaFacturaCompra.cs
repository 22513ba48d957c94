// Written from its caller (ProveedorPaginaEntregas sets _Proveedor, shows it with _ShowDialog and,
// on OK, passes _EntregaFacturaImpresion to EntregasProveedor._FacturarEntrega): the invoice date
// dialog of brinoria.formul.Forms.frmFechaFactura for invoicing a supplier's payment on account.
using brinoria.ewbase;

namespace brinoria.docscompra.Forms
{
    public class frmFechaFacturaCompra : brinoria.formul.Forms.frmFechaFactura
    {
        /// <summary>
        /// Proveedor de la entrega a cuenta que se factura.
        /// </summary>
        public string _Proveedor = string.Empty;

        /// <summary>
        /// Datos de facturación aceptados en el formulario (fecha, tipo de impresión y
        /// contabilización); null until the dialog is accepted.
        /// </summary>
        public EntregasFacturaImpresion _EntregaFacturaImpresion { get; private set; }

        public override void _AceptarDatos()
        {
            _EntregaFacturaImpresion = new EntregasFacturaImpresion();
            _EntregaFacturaImpresion._FechaFactura = _FechaFactura;
            _EntregaFacturaImpresion._TipoImpresion = _TipoImpresion;
            _EntregaFacturaImpresion._ContabilizarCobroPago = _ContabilizarCobroPago;
        }
    }
}
