/*
 * Shows a purchase document's related documents in a grid that fills the page, with a labelled
 * order control in a two-column row anchored to the bottom edge. _Binding hands this page's
 * _Documento to both the grid and the order control, and _Refresh asks each to redraw. Both
 * methods do nothing while no document is set.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.objetos;
using System.ComponentModel;

namespace brinoria.docscompra
{
    public class InfDocsPaginaCompraDetalleDocumentosOrden : InfDocsPaginaBase
    {
        private IContainer components;

        private ewOrdenSoportado ewOrdenSoportado;

        private gridDocsFacturaCompra gridDocsFacturaCompra;

        private ewlabel ewlabelOrdenSoportado;

        private ewtablelayoutpanel ewtablelayoutpanelOrden;

        private ewpanel ewpanelOrdenSoportado;

        private AbortableBackgroundWorker abortableBackgroundWorker1;

        private ewpanel ewpanelDetalleDocumentosOrden;

        private ewpanel ewpanelLabelOrden;

        public InfDocsPaginaCompraDetalleDocumentosOrden()
        {
            InitializeComponent();
        }

        public override void _Refresh()
        {
            if (_Documento == null)
            {
                return;
            }
            // The children only get the document from _Binding, so _Binding must run first or they
            // refresh with whatever they held before.
            gridDocsFacturaCompra._Refresh();
            ewOrdenSoportado._Refresh();
        }

        public override void _Binding()
        {
            if (_Documento == null)
            {
                return;
            }
            gridDocsFacturaCompra._Documento = _Documento;
            ewOrdenSoportado._Documento = _Documento;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ewlabelOrdenSoportado = new brinoria.objetos.ewlabel();
            ewpanelLabelOrden = new brinoria.objetos.ewpanel();
            ewtablelayoutpanelOrden = new brinoria.objetos.ewtablelayoutpanel();
            ewpanelOrdenSoportado = new brinoria.objetos.ewpanel();
            abortableBackgroundWorker1 = new brinoria.objetos.AbortableBackgroundWorker();
            ewpanelDetalleDocumentosOrden = new brinoria.objetos.ewpanel();
            ewOrdenSoportado = new ewOrdenSoportado();
            gridDocsFacturaCompra = new gridDocsFacturaCompra();
            ewpanelLabelOrden.SuspendLayout();
            ewtablelayoutpanelOrden.SuspendLayout();
            ewpanelOrdenSoportado.SuspendLayout();
            ewpanelDetalleDocumentosOrden.SuspendLayout();
            SuspendLayout();
            ewlabelOrdenSoportado.Dock = System.Windows.Forms.DockStyle.Fill;
            ewlabelOrdenSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewlabelOrdenSoportado.Location = new System.Drawing.Point(0, 0);
            ewlabelOrdenSoportado.Margin = new System.Windows.Forms.Padding(0);
            ewlabelOrdenSoportado.Name = "ewlabelOrdenSoportado";
            ewlabelOrdenSoportado.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ewlabelOrdenSoportado.Size = new System.Drawing.Size(110, 29);
            ewlabelOrdenSoportado.TabIndex = 2;
            ewlabelOrdenSoportado.Text = "Orden factura:";
            ewpanelLabelOrden.Controls.Add(ewlabelOrdenSoportado);
            ewpanelLabelOrden.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelLabelOrden.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanelLabelOrden.Location = new System.Drawing.Point(0, 0);
            ewpanelLabelOrden.Margin = new System.Windows.Forms.Padding(0);
            ewpanelLabelOrden.Name = "ewpanelLabelOrden";
            ewpanelLabelOrden.Size = new System.Drawing.Size(110, 29);
            ewpanelLabelOrden.TabIndex = 3;
            ewtablelayoutpanelOrden.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            ewtablelayoutpanelOrden.ColumnCount = 2;
            ewtablelayoutpanelOrden.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110f));
            ewtablelayoutpanelOrden.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            ewtablelayoutpanelOrden.Controls.Add(ewpanelOrdenSoportado, 1, 0);
            ewtablelayoutpanelOrden.Controls.Add(ewpanelLabelOrden, 0, 0);
            ewtablelayoutpanelOrden.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewtablelayoutpanelOrden.Location = new System.Drawing.Point(4, 108);
            ewtablelayoutpanelOrden.Margin = new System.Windows.Forms.Padding(0);
            ewtablelayoutpanelOrden.Name = "ewtablelayoutpanelOrden";
            ewtablelayoutpanelOrden.RowCount = 1;
            ewtablelayoutpanelOrden.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            ewtablelayoutpanelOrden.Size = new System.Drawing.Size(308, 29);
            ewtablelayoutpanelOrden.TabIndex = 3;
            ewpanelOrdenSoportado.Controls.Add(ewOrdenSoportado);
            ewpanelOrdenSoportado.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelOrdenSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanelOrdenSoportado.Location = new System.Drawing.Point(110, 0);
            ewpanelOrdenSoportado.Margin = new System.Windows.Forms.Padding(0);
            ewpanelOrdenSoportado.Name = "ewpanelOrdenSoportado";
            ewpanelOrdenSoportado.Size = new System.Drawing.Size(198, 29);
            ewpanelOrdenSoportado.TabIndex = 0;
            ewpanelDetalleDocumentosOrden.Controls.Add(ewtablelayoutpanelOrden);
            ewpanelDetalleDocumentosOrden.Controls.Add(gridDocsFacturaCompra);
            ewpanelDetalleDocumentosOrden.Dock = System.Windows.Forms.DockStyle.Fill;
            ewpanelDetalleDocumentosOrden.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewpanelDetalleDocumentosOrden.Location = new System.Drawing.Point(0, 0);
            ewpanelDetalleDocumentosOrden.Margin = new System.Windows.Forms.Padding(0);
            ewpanelDetalleDocumentosOrden.Name = "ewpanelDetalleDocumentosOrden";
            ewpanelDetalleDocumentosOrden.Size = new System.Drawing.Size(405, 140);
            ewpanelDetalleDocumentosOrden.TabIndex = 4;
            ewOrdenSoportado._Documento = null;
            ewOrdenSoportado._Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewOrdenSoportado.Dock = System.Windows.Forms.DockStyle.Fill;
            ewOrdenSoportado.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            ewOrdenSoportado.Location = new System.Drawing.Point(0, 0);
            ewOrdenSoportado.Margin = new System.Windows.Forms.Padding(0);
            ewOrdenSoportado.MaximumSize = new System.Drawing.Size(160, 29);
            ewOrdenSoportado.Name = "ewOrdenSoportado";
            ewOrdenSoportado.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            ewOrdenSoportado.Size = new System.Drawing.Size(160, 29);
            ewOrdenSoportado.TabIndex = 0;
            gridDocsFacturaCompra.Dock = System.Windows.Forms.DockStyle.Fill;
            gridDocsFacturaCompra.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            gridDocsFacturaCompra.Location = new System.Drawing.Point(0, 0);
            gridDocsFacturaCompra.Margin = new System.Windows.Forms.Padding(0);
            gridDocsFacturaCompra.MinimumSize = new System.Drawing.Size(200, 120);
            gridDocsFacturaCompra.Name = "gridDocsFacturaCompra";
            gridDocsFacturaCompra.Size = new System.Drawing.Size(405, 140);
            gridDocsFacturaCompra.TabIndex = 1;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ewpanelDetalleDocumentosOrden);
            Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "InfDocsPaginaCompraDetalleDocumentosOrden";
            Size = new System.Drawing.Size(405, 140);
            ewpanelLabelOrden.ResumeLayout(false);
            ewtablelayoutpanelOrden.ResumeLayout(false);
            ewpanelOrdenSoportado.ResumeLayout(false);
            ewpanelDetalleDocumentosOrden.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
