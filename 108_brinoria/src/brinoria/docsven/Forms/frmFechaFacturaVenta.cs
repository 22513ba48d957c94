// Written from its callers: the customer's deliveries-on-account page (ClientesPaginaEntregas)
// asks with it for the date and number of the invoice of a delivery, passing the delivery, its date
// and the customer's default series, and invoices with _EntregaFacturaImpresion once it closes with
// OK; the e-invoice extension (024, frmFechaFacturaVentaFactuCert) finds its invoice-number box
// "txtFactura", info picture "ewpictureinfoTxtFactura" and posting data panel
// "datosFacturaContabilizacionEnt" by name. The date, print type and posting options come from the
// base form frmFechaFactura, whose ewpanelFacturaDocumento holds the invoice-number box. The
// delivery's additional invoice data, shown in that panel, go in _EntregaFacturaImpresion, which
// the invoicing copies to the invoice.
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.objetos;

namespace brinoria.docsven.Forms
{
    /// <summary>
    /// Date and number of the sales invoice made from a delivery on account.
    /// </summary>
    public class frmFechaFacturaVenta : brinoria.formul.Forms.frmFechaFactura
    {
        private txtNumfactVentaAsiento txtFactura;
        private ewpictureinfo ewpictureinfoTxtFactura;
        private ewTabPage ewTabDatosContabilizacion;
        private brinoria.contabilidad.UserControls.DatosFacturaContabilizacion datosFacturaContabilizacionEnt;

        public frmFechaFacturaVenta()
        {
            InitializeComponent();
        }

        /// <summary>Delivery on account that is invoiced.</summary>
        public EntregasFactura.Entrega _Entrega { get; set; }

        /// <summary>Customer's default invoice series, offered by the invoice-number box.</summary>
        public string _SerieDefecto
        {
            get { return txtFactura._SerieDefectoCliente; }
            set { txtFactura._SerieDefectoCliente = value; }
        }

        /// <summary>What the invoicing needs, filled when the dialog is accepted.</summary>
        public EntregasFacturaImpresion _EntregaFacturaImpresion { get; } = new EntregasFacturaImpresion();

        /// <summary>
        /// Written from its callers in 024 (frmFechaFacturaVentaFactuCert): true while the form is
        /// loading, so values set on the boxes then are taken without messages.
        /// </summary>
        public bool _IsLoading { get; private set; }

        protected override void OnLoad(System.EventArgs e)
        {
            _IsLoading = true;
            try
            {
                // Before the add-ons bind (024 reads the data on loading).
                DatosAdicionalesFactura loDatos = new DatosAdicionalesFactura();
                loDatos._Load(_Entrega);
                _EntregaFacturaImpresion._DatosAdicionalesFactura = loDatos;
                datosFacturaContabilizacionEnt._DatosAdicionalesFactura = loDatos;
                base.OnLoad(e);
                datosFacturaContabilizacionEnt._FormCreado = true;
                datosFacturaContabilizacionEnt._Binding();
            }
            finally { _IsLoading = false; }
        }

        public override void _AceptarDatos()
        {
            _EntregaFacturaImpresion._FechaFactura = _FechaFactura;
            _EntregaFacturaImpresion._Factura = txtFactura._Factura;
            _EntregaFacturaImpresion._TipoImpresion = _TipoImpresion;
            _EntregaFacturaImpresion._ContabilizarCobroPago = _ContabilizarCobroPago;
        }

        private void InitializeComponent()
        {
            this.txtFactura = new brinoria.contabilidad.txtNumfactVentaAsiento();
            this.ewpictureinfoTxtFactura = new brinoria.objetos.ewpictureinfo();
            this.ewTabDatosContabilizacion = new brinoria.objetos.ewTabPage();
            this.datosFacturaContabilizacionEnt = new brinoria.contabilidad.UserControls.DatosFacturaContabilizacion();
            this.ewpanelFacturaDocumento.SuspendLayout();
            this.ewTabDatosContabilizacion.SuspendLayout();
            this.SuspendLayout();
            //
            // txtFactura
            //
            this.txtFactura._Factura = "";
            this.txtFactura._Letra = "";
            this.txtFactura._Numero = "";
            this.txtFactura._SerieDefectoCliente = "";
            this.txtFactura._Valor_Vacio = true;
            this.txtFactura.Location = new System.Drawing.Point(0, 2);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.Size = new System.Drawing.Size(265, 27);
            this.txtFactura.TabIndex = 0;
            //
            // ewpictureinfoTxtFactura
            //
            this.ewpictureinfoTxtFactura.Location = new System.Drawing.Point(270, 7);
            this.ewpictureinfoTxtFactura.Name = "ewpictureinfoTxtFactura";
            this.ewpictureinfoTxtFactura.Size = new System.Drawing.Size(16, 16);
            this.ewpictureinfoTxtFactura.Visible = false;
            //
            // ewpanelFacturaDocumento
            //
            this.ewpanelFacturaDocumento.Controls.Add(this.txtFactura);
            this.ewpanelFacturaDocumento.Controls.Add(this.ewpictureinfoTxtFactura);
            //
            // ewTabDatosContabilizacion
            //
            this.ewTabDatosContabilizacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabDatosContabilizacion.Controls.Add(this.datosFacturaContabilizacionEnt);
            this.ewTabDatosContabilizacion.Name = "ewTabDatosContabilizacion";
            this.ewTabDatosContabilizacion.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabDatosContabilizacion.Text = "Datos contabilización";
            //
            // datosFacturaContabilizacionEnt
            //
            this.datosFacturaContabilizacionEnt._ModoEntregas = true;
            this.datosFacturaContabilizacionEnt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datosFacturaContabilizacionEnt.Name = "datosFacturaContabilizacionEnt";
            //
            // ewTabManager
            //
            this.ewTabManager.Controls.Add(this.ewTabDatosContabilizacion);
            //
            // frmFechaFacturaVenta
            //
            this.Name = "frmFechaFacturaVenta";
            this.Text = "Facturar entrega a cuenta";
            this.ewpanelFacturaDocumento.ResumeLayout(false);
            this.ewTabDatosContabilizacion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
