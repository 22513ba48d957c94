/*
 * Purchase-invoice label, shown when the flag is on and the invoice has deducted deliveries.
 * Double-clicking lists the supplier's deliveries that match this invoice number in a modal
 * dialog.
 */
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.objetos
{
    public class EtiquetaEntregasProveedor : EtiquetaEntregasFacturaBase
    {
        private docscompra.ewDocCompraFACTURA _Factura => _Documento as docscompra.ewDocCompraFACTURA;

        public EtiquetaEntregasProveedor() : base()
        {
            _cText = "Entrega a cuenta descontadas";
        }

        protected override void ClickAction(object sender, EventArgs e)
        {
            // Without a header and a supplier code the click is ignored.
            if (_Factura != null && _Factura._Cabecera != null && !string.IsNullOrEmpty(_Factura._Cabecera._Proveedor))
            {
                using (var lofrmEntregas = new formul.Forms.frmEntregasFactura())
                {
                    lofrmEntregas.Text = Text;
                    lofrmEntregas._Entregas = _GetEntregas(_Factura._Cabecera._oProveedor._TRelEntregas);
                    lofrmEntregas._ShowDialog();
                }
            }
        }


        private EntregasFactura _GetEntregas(EntregasFactura toEntregas)
        {
            var loEntregas = new EntregasFactura();

            // Items are removed from the filled copy loEntregas, not from toEntregas.
            loEntregas._Clonar(toEntregas);

            // Only the item's number is trimmed; the header number is compared as is. For example,
            // header "F010" keeps an item "F010  ".
            loEntregas._Items.ToList()
                .Where(f => _Factura._Cabecera._Factura != f._N_Factura.TrimEnd())
                .ToList()
                .ForEach(f => { loEntregas._Items.Remove(f); });

            return loEntregas;
        }

        protected override bool IsVisible()
        {
            // _Factura is not null-checked here, only the document.
            return base.IsVisible() && _Factura._TieneEntregasDescontadas;
        }
    }
}
