// Written from its caller (ProveedorPaginaEntregas sets _Proveedor, shows it with _ShowDialog and,
// on OK, passes _EntregaFacturaImpresion to EntregasProveedor._FacturarEntrega): the invoice date
// dialog of brinoria.formul.Forms.frmFechaFactura for invoicing a supplier's payment on account,
// with the purchase invoice number box (txtNumfactCompraAsiento) in its ewpanelFacturaDocumento,
// as frmFechaFacturaVenta holds the sales one.
using brinoria.ewbase;

namespace brinoria.docscompra.Forms
{
    public class frmFechaFacturaCompra : brinoria.formul.Forms.frmFechaFactura
    {
        private brinoria.contabilidad.txtNumfactCompraAsiento txtFactura;

        public frmFechaFacturaCompra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Proveedor de la entrega a cuenta que se factura; el número de factura se comprueba para él.
        /// </summary>
        public string _Proveedor
        {
            get { return txtFactura._Proveedor; }
            set { txtFactura._Proveedor = value; }
        }

        /// <summary>
        /// Datos de facturación aceptados en el formulario (fecha, número, tipo de
        /// impresión y contabilización); null until the dialog is accepted.
        /// </summary>
        public EntregasFacturaImpresion _EntregaFacturaImpresion { get; private set; }

        public override void _AceptarDatos()
        {
            _EntregaFacturaImpresion = new EntregasFacturaImpresion();
            _EntregaFacturaImpresion._FechaFactura = _FechaFactura;
            _EntregaFacturaImpresion._Factura = txtFactura._Factura;
            _EntregaFacturaImpresion._TipoImpresion = _TipoImpresion;
            _EntregaFacturaImpresion._ContabilizarCobroPago = _ContabilizarCobroPago;
        }

        private void InitializeComponent()
        {
            this.txtFactura = new brinoria.contabilidad.txtNumfactCompraAsiento();
            this.ewpanelFacturaDocumento.SuspendLayout();
            this.SuspendLayout();
            //
            // txtFactura
            //
            this.txtFactura.Location = new System.Drawing.Point(0, 2);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.Size = new System.Drawing.Size(265, 27);
            this.txtFactura.TabIndex = 0;
            //
            // ewpanelFacturaDocumento
            //
            this.ewpanelFacturaDocumento.Controls.Add(this.txtFactura);
            //
            // frmFechaFacturaCompra
            //
            this.Name = "frmFechaFacturaCompra";
            this.ewpanelFacturaDocumento.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
