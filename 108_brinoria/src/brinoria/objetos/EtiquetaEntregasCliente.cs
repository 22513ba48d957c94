/*
 * Sales-invoice label, shown when the invoice is an advance invoice or has deducted deliveries.
 * Double-clicking lists the client's deliveries that belong to this invoice in a modal dialog.
 */
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.objetos
{
    public class EtiquetaEntregasCliente : EtiquetaEntregasFacturaBase
    {
        /// <summary>
        /// Null when the document is not a sales invoice.
        /// </summary>
        private docsven.obveVanFRA _Factura => _Documento as docsven.obveVanFRA;

        public EtiquetaEntregasCliente() : base()
        {
            _cText = "Documento con entregas a cuenta";
        }

        protected override void ClickAction(object sender, EventArgs e)
        {
            // Without a loaded header and a client code there is nothing to list, so the click is
            // ignored.
            if (_Factura != null && _Factura._Cabecera != null && !string.IsNullOrEmpty(_Factura._Cabecera._Cliente))
            {
                using (var lofrmEntregas = new formul.Forms.frmEntregasFactura())
                {
                    lofrmEntregas.Text = Text;
                    lofrmEntregas._Entregas = _GetEntregas(_Factura._Cabecera._oCliente._TRelEntregas);
                    lofrmEntregas._ShowDialog();
                }
            }
        }

        private ewbase.EntregasFactura _GetEntregas(cliente.Cliente.EntregasCliente toEntregas)
        {
            var loEntregas = new cliente.Cliente.EntregasCliente();

            // Items are removed from loEntregas below, not from toEntregas.
            loEntregas._Clonar(toEntregas);
            var lbEsFacturaAnticipoAnticipo = _Factura._EsFacturaAnticipo;

            // Advance invoices match on f._Factura, others on f._N_Factura, both trimmed. For
            // example, header "F001 " keeps an item with "F001" and drops one with "F002". The
            // first ToList snapshots the list so _Items can be changed while looping.
            loEntregas._Items.ToList()
                .Where(f => _Factura._Cabecera._Factura.TrimEnd() != (lbEsFacturaAnticipoAnticipo ? f._Factura.TrimEnd() : f._N_Factura.TrimEnd()))
                .ToList()
                .ForEach(f => { loEntregas._Items.Remove(f); });

            return loEntregas;
        }

        public override void _Refresh()
        {
            base._Refresh();

            // Runs after base._Refresh, so Visible is already current; _Factura is only read when
            // visible and a document is loaded.
            _cText = Visible && _Factura != null && _Factura._EsFacturaAnticipo ? "Factura-Entrega a cuenta" : "Factura-Entrega descontada";
        }

        protected override bool IsVisible()
        {
            // Also requires the global flag checked in the base.
            return base.IsVisible() && (_Factura._EsFacturaAnticipo || _Factura._TieneEntregasDescontadas);
        }
    }
}
