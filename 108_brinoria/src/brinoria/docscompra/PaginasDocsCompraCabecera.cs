/*
 * Header page for a purchase document. It puts a header panel into the inherited data page and the
 * order-documents panel into the inherited delivery-notes page. _Binding passes its _Documento to
 * both panels, and _Refresh runs the base refresh and then each panel's own.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.interficies;
using brinoria.objetos;
using System.ComponentModel;

namespace brinoria.docscompra
{
    public class PaginasDocsCompraCabecera : PaginasDocsCabeceraBase, IObjetoDocumento, IObjetoRefresh
    {
        private IContainer components;

        private InfDocsPaginaCompraCabecera InfDocsCompraCabecera;

        private InfDocsPaginaCompraDetalleDocumentosOrden InfDocsPaginaCompraDetalleDocumentosOrden;

        public PaginasDocsCompraCabecera()
        {
            InitializeComponent();
        }

        public override void _Binding()
        {
            InfDocsCompraCabecera._Documento = _Documento;
            InfDocsPaginaCompraDetalleDocumentosOrden._Documento = _Documento;
        }

        /// <summary>
        /// Joins the document number and the header supplier as text, so "F1" and "P7" give "F1P7".
        /// It reads _Documento directly, so a document must be set.
        /// </summary>
        public override string _NumeroCuenta()
        {
            return _Documento._Numero + _Documento._Cabecera._Proveedor;
        }

        public override void _Refresh()
        {
            if (_Documento == null)
            {
                return;
            }
            base._Refresh();
            InfDocsCompraCabecera._Refresh();
            InfDocsPaginaCompraDetalleDocumentosOrden._Refresh();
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
            InfDocsCompraCabecera = new InfDocsPaginaCompraCabecera();
            InfDocsPaginaCompraDetalleDocumentosOrden = new InfDocsPaginaCompraDetalleDocumentosOrden();
            ewpanelPaginaDatos.SuspendLayout();
            ewpanelPaginaAlbaranes.SuspendLayout();
            SuspendLayout();
            ewpanelPaginaDatos.Controls.Add(InfDocsCompraCabecera);
            ewpanelPaginaAlbaranes.Controls.Add(InfDocsPaginaCompraDetalleDocumentosOrden);
            InfDocsCompraCabecera._Documento = null;
            InfDocsCompraCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            InfDocsCompraCabecera.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            InfDocsCompraCabecera.Location = new System.Drawing.Point(0, 0);
            InfDocsCompraCabecera.Margin = new System.Windows.Forms.Padding(0);
            InfDocsCompraCabecera.Name = "InfDocsCompraCabecera";
            InfDocsCompraCabecera.Size = new System.Drawing.Size(403, 136);
            InfDocsCompraCabecera.TabIndex = 0;
            InfDocsPaginaCompraDetalleDocumentosOrden._Documento = null;
            InfDocsPaginaCompraDetalleDocumentosOrden.Dock = System.Windows.Forms.DockStyle.Fill;
            InfDocsPaginaCompraDetalleDocumentosOrden.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            InfDocsPaginaCompraDetalleDocumentosOrden.Location = new System.Drawing.Point(0, 0);
            InfDocsPaginaCompraDetalleDocumentosOrden.Margin = new System.Windows.Forms.Padding(0);
            InfDocsPaginaCompraDetalleDocumentosOrden.Name = "InfDocsPaginaCompraDetalleDocumentosOrden";
            InfDocsPaginaCompraDetalleDocumentosOrden.Size = new System.Drawing.Size(403, 136);
            InfDocsPaginaCompraDetalleDocumentosOrden.TabIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "PaginasDocsCompraCabecera";
            ewpanelPaginaDatos.ResumeLayout(false);
            ewpanelPaginaAlbaranes.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
