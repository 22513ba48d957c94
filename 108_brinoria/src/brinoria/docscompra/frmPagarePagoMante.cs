// Written from its callers (PagarePago names it as its maintenance form; frmPrevisionPagoMante and
// the note browser show a PagarePago through _Show): the maintenance screen of an issued
// promissory note, in the FormMante frame as frmCPostal is, showing the note's fields
// (PagarePago._Banco, _Pagare, _Proveedor, _Fecha_Emision, _Fecha_Vencim, _Importe, _Cheque,
// _Asiento) and the payment forecasts it pays (_Previsiones).
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.docscompra
{
    public class frmPagarePagoMante : FormMante
    {
        private ewpanel ewpanelPagare;
        private ewlabel lblBanco, lblPagare, lblProveedor, lblFecha, lblVencim, lblImporte, lblAsiento;
        private ewtextbox txtBanco, txtPagare, txtProveedor, txtFecha, txtVencim, txtImporte, txtAsiento;
        private ewcheckbox chkCheque;
        private ewgrid ewgridPrevisiones;

        public frmPagarePagoMante()
        {
            InitializeComponent();
        }

        protected override void _Binding()
        {
            base._Binding();
            Enlazar(txtBanco, "_Banco");
            Enlazar(txtPagare, "_Pagare");
            Enlazar(txtProveedor, "_Proveedor");
            Enlazar(txtFecha, "_Fecha_Emision");
            Enlazar(txtVencim, "_Fecha_Vencim");
            Enlazar(txtImporte, "_Importe");
            Enlazar(txtAsiento, "_Asiento");
            Enlazar(chkCheque, "_Cheque", "Checked");
            ewgridPrevisiones.DataSource = ((PagarePago)_ewMante)._Previsiones;
        }

        /// <summary>
        /// Each binding is added once; binding again only rereads the current note, as frmCPostal does.
        /// </summary>
        private void Enlazar(Control toControl, string tcPropiedad, string tcPropiedadControl = "Text")
        {
            if (toControl.DataBindings[tcPropiedadControl] != null)
                toControl.DataBindings[tcPropiedadControl].ReadValue();
            else
                toControl.DataBindings.Add(tcPropiedadControl, _ewMante, tcPropiedad, true);
        }

        private void InitializeComponent()
        {
            ewpanelPagare = new ewpanel();
            lblBanco = new ewlabel(); lblPagare = new ewlabel(); lblProveedor = new ewlabel();
            lblFecha = new ewlabel(); lblVencim = new ewlabel(); lblImporte = new ewlabel(); lblAsiento = new ewlabel();
            txtBanco = new ewtextbox(); txtPagare = new ewtextbox(); txtProveedor = new ewtextbox();
            txtFecha = new ewtextbox(); txtVencim = new ewtextbox(); txtImporte = new ewtextbox(); txtAsiento = new ewtextbox();
            chkCheque = new ewcheckbox();
            ewgridPrevisiones = new ewgrid();
            ((System.ComponentModel.ISupportInitialize)ewgridPrevisiones).BeginInit();
            ewpanelPagare.SuspendLayout();
            SuspendLayout();

            int lnFila = 0;
            foreach (var loPar in new[] { Tuple.Create(lblBanco, txtBanco, "Banco:"), Tuple.Create(lblPagare, txtPagare, "Pagaré:"),
                                          Tuple.Create(lblProveedor, txtProveedor, "Proveedor:"), Tuple.Create(lblFecha, txtFecha, "Emisión:"),
                                          Tuple.Create(lblVencim, txtVencim, "Vencimiento:"),
                                          Tuple.Create(lblImporte, txtImporte, "Importe:"), Tuple.Create(lblAsiento, txtAsiento, "Asiento:") })
            {
                loPar.Item1.AutoSize = true;
                loPar.Item1.Font = new Font("Segoe UI", 9.5f);
                loPar.Item1.Location = new Point(10, 9 + lnFila * 28);
                loPar.Item1.Text = loPar.Item3;
                loPar.Item2.Font = new Font("Segoe UI", 9.5f);
                loPar.Item2.Location = new Point(100, 6 + lnFila * 28);
                loPar.Item2.Size = new Size(200, 24);
                ewpanelPagare.Controls.Add(loPar.Item1);
                ewpanelPagare.Controls.Add(loPar.Item2);
                lnFila++;
            }
            // The accounting entries are written by the note generation, not typed here.
            txtAsiento.ReadOnly = true;

            chkCheque.AutoSize = true;
            chkCheque.Font = new Font("Segoe UI", 9.5f);
            chkCheque.Location = new Point(320, 8);
            chkCheque.Name = "chkCheque";
            chkCheque.Text = "Cheque";
            ewpanelPagare.Controls.Add(chkCheque);

            ewgridPrevisiones.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ewgridPrevisiones.Location = new Point(10, 6 + lnFila * 28);
            ewgridPrevisiones.Name = "ewgridPrevisiones";
            ewgridPrevisiones.ReadOnly = true;
            ewgridPrevisiones.Size = new Size(600, 160);
            ewpanelPagare.Controls.Add(ewgridPrevisiones);

            ewpanelPagare.Dock = DockStyle.Fill;
            ewpanelPagare.Name = "ewpanelPagare";
            tpGeneral.Controls.Add(ewpanelPagare);

            _TituloCabecera = "Emisión de pagarés";
            _TituloMenu = "Pagaré";
            ClientSize = new Size(640, 480);
            Name = "frmPagarePagoMante";
            Text = "Pagarés";
            ((System.ComponentModel.ISupportInitialize)ewgridPrevisiones).EndInit();
            ewpanelPagare.ResumeLayout(false);
            ewpanelPagare.PerformLayout();
            ResumeLayout(false);
        }
    }
}
