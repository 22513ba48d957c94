/*
 * Label whose visibility comes from the document's _Entregas_Parciales; a double-click forwards
 * the document to a delivery-viewing button and clicks it.
 */
using System;

namespace brinoria.objetos
{
    public class lblEntregasParciales : EtiquetaEntregasBase
    {
        public lblEntregasParciales() : base()
        {
        }

        protected override bool IsVisible()
        {
            // Resolved at runtime through dynamic; the base calls this only with a non-null
            // document.
            return _Documento._Entregas_Parciales;
        }

        protected override void ClickAction(object sender, EventArgs e)
        {
            new botones.btVerEntregasACuenta() { _Documento = _Documento }.PerformClick();
        }

        public override void _Refresh()
        {
            // For other document types the constructor's caption stays.
            if (_Documento is docsven.obveVanFRA)
            {
                _cText = "Factura-Entrega descontada";
            }

            base._Refresh();
        }
    }
}
