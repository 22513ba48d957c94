/*
 * Adds a button that opens the analytic-levels dialog for the invoice document assigned to it. The
 * constructor sets the caption, hooks up the click handler and, at runtime, hides the button when
 * _EsAsesorContable is true or wn_TipoProd is zero. On click, the handler checks in order that
 * analytic plans are enabled, that a document with an invoice number exists, that a sale has a
 * customer or a purchase has a supplier, and that there is at least one line. The first failed
 * check shows a message and stops. When all pass, it clears the plans grid and opens
 * frmNivelesFactura with the document.
 */
namespace brinoria.botones
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.contabilidad.Forms;
    using brinoria.docsven;
    using brinoria.docscompra;
    using brinoria.formul;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.objetos;
    using brinoria.interficies;

    public class btFacturaNiveles : ewbutton , IObjetoDocumento
    {
        private System.ComponentModel.IContainer components;

        public btFacturaNiveles()
        {
            // InitializeComponent sets Text to "Niveles Factura", and the next line overrides it,
            // so the caption shown is "Asignar analítica".
            InitializeComponent();

            this.Text = "Asignar analítica";
            Click += new EventHandler(btFacturaNiveles_Click);

            // The hiding rules are skipped in the designer and while profiles are being edited, so
            // the button stays visible there.
            if (!(this.DesignMode || EW_GLOBAL._EdicionPerfiles)) 
            {
                if (EW_GLOBAL._EsAsesorContable || Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd"))==0)
                {
                    this.Visible = false; 
                }
            }
        }

        /// <summary>
        /// Because this is dynamic, the member accesses in the click handler are resolved only at
        /// runtime.
        /// </summary>
        public dynamic _Documento { get; set; }
        /// <summary>
        /// Read once when the instance is created, so later changes to wl_secundar are not seen by
        /// this button.
        /// </summary>
        protected bool _llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

        #region Métodos privados

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }  

        private void btFacturaNiveles_Click(object sender, EventArgs e)
        {
            if (!_llSecundar)
            {
                FUNCTIONS._MessageBox("No tiene activado 'Trabajar con planes analíticos' en la empresa activa." + Environment.NewLine +
                    Environment.NewLine + "Imposible acceder a esta opción.", "Niveles analíticos factura", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // A missing document and a blank or whitespace-only invoice number get the same
            // message.
            if (_Documento == null || (_Documento != null && String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura)))
            {
                FUNCTIONS._MessageBox("Para consultar/asignar los niveles analíticos tiene que haber declarado nº de factura.", "Niveles analíticos factura", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Document types other than these two skip the party check and go straight to the line
            // count.
            if (_Documento is obveVanFRA)
            {
                if (String.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
                {
                    FUNCTIONS._MessageBox("Para consultar/asignar los niveles analíticos de la factura tiene que haber declarado código de cliente de la factura.", "Niveles analíticos factura", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            else if (_Documento is ewDocCompraFACTURA)
            {
                if (String.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
                {
                    FUNCTIONS._MessageBox("Para consultar/asignar los niveles analíticos de la factura tiene que haber declarado código de proveedor de la factura.", "Niveles analíticos factura", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            if (_Documento._Lineas.Count == 0)
            {
                FUNCTIONS._MessageBox("Para consultar/asignar los niveles analíticos de la factura tiene que haber introducido alguna línea en la factura.", "Niveles analíticos factura", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            _Documento._FacturaPlanes._Grid = null;

            new frmNivelesFactura(_Documento)._ShowDialog();
        }

        #endregion
        
        #region Métodos Autogenerados/Adpatados para Windows Form

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Size = new System.Drawing.Size(68, 60);
            this.Text = "Niveles Factura";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
