/*
 * Toolbar button that opens the invoice-reference dialog for the document it is bound to. Before
 * opening it, the button checks that the document has an invoice number, a customer (sales
 * invoice) or supplier (purchase invoice), and at least one line. A missing item shows a message
 * and stops.
 */
namespace brinoria.botones
{
    using brinoria.@global;
    using brinoria.docsven;
    using brinoria.docscompra;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.objetos;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class btAsignarReferFra : ewbutton, IObjetoDocumento
    {
        private IContainer components;

        public btAsignarReferFra()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent, so this caption replaces the one set there.
            this.Text = "Asignar referencia";
            this.Click += new EventHandler(this.btAsignarReferFra_Click);
            // The condition is true only outside design mode, outside profile editing, and when
            // the user is an accounting adviser. In that case the button is hidden.
            if (!(this.DesignMode || EW_GLOBAL._EdicionPerfiles || !EW_GLOBAL._EsAsesorContable))
            {
                this.Visible = false;
            }
         }

        private void btAsignarReferFra_Click(object sender, EventArgs e)
        {
            // A null document and an empty or whitespace invoice number are both rejected here.
            if (_Documento == null || (_Documento != null && string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura)))
            {
                FUNCTIONS._MessageBox("Para consultar/asignar la referencia de la factura tiene que haber declarado nº de factura.", "Asignar referencia", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Only sales invoices need a customer and only purchase invoices need a supplier.
                // Other document types go straight to the line check.
                if (_Documento is obveVanFRA)
                {
                    if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
                    {
                        FUNCTIONS._MessageBox("Para consultar/asignar la referencia de la factura tiene que haber declarado código de cliente de la factura.", "Asignar referencia", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                else if (_Documento is ewDocCompraFACTURA && string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
                {
                    FUNCTIONS._MessageBox("Para consultar/asignar la referencia de la factura tiene que haber declarado código de proveedor de la factura.", "Asignar referencia", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                // Each check that fails shows its own message and ends the handler, so the dialog
                // opens only after all checks pass.
                if (_Documento._Lineas.Count == 0)
                {
                    FUNCTIONS._MessageBox("Para consultar/asignar la referencia de la factura tiene que haber introducido alguna línea en la factura.", "Asignar referencia", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    new contabilidad.Form.frmReferenciaFactura(_Documento)._ShowDialog();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btAsignarReferFra
            // 
            this.Size = new System.Drawing.Size(68, 60);
            this.Text = "Niveles Factura";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Because the type is dynamic, members such as _Cabecera and _Lineas are resolved at run
        /// time. A bound object without them fails only when clicked.
        /// </summary>
        public dynamic _Documento { get; set; }
    }
}
