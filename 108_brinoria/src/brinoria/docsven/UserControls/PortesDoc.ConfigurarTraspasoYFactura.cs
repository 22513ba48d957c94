/*
 * Hides sections of this control that the current document does not need and shrinks the control,
 * and its host form when one is set, by the hidden sections' height. The origin header is hidden
 * when it is not to be shown, and the delivery-note grid is hidden unless the referenced document
 * is a sales invoice, which gets that grid configured instead.
 */
using Microsoft.VisualBasic;
using CallaBex.ERP.SignXAdES;
using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.reports;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class PortesDoc : UserControl, IObjetoDocumento
    {
        private void ConfigurarFormularioTraspaso()
        {
            if (!_MostrarDocOrigen)
            {
                this.ewPanelCabecera.Visible = false;
                // The panel's Height is still read after hiding it, so the control and the host
                // form shrink by the same amount.
                this.Height -= this.ewPanelCabecera.Height;
                if (_oFormPortes != null)
                {
                    dynamic oFormPortes = _oFormPortes;
                    oFormPortes.Height -= this.ewPanelCabecera.Height;
                }
            }
        }

        private void ConfigurarFormularioFactura()
        {
            // This is a late-bound read, so it fails at run time if the referenced document has no
            // _TipoDocumento member.
            bool esFactura = ((dynamic)_oDocVentaRef)._TipoDocumento == eTipoDocumento.FacturaVenta;
            this.ewPanelTituloAlbaranesFactura.Visible = esFactura;
            this.ewgridAlbaranes.Visible = esFactura;
            this.ewPanelGrid.Visible = esFactura;
            if (esFactura)
            {
                // Configurar grid albaranes/facturas 
                this.Configurar_Grid_AlbaranesFactura();
            }
            else
            {
                // Reducir la altura del formulario. 
                this.Height -= (this.ewPanelTituloAlbaranesFactura.Height + this.ewgridAlbaranes.Height);
                if (_oFormPortes != null)
                {
                    dynamic oFormPortes = _oFormPortes;
                    oFormPortes.Height -= (this.ewPanelTituloAlbaranesFactura.Height + this.ewgridAlbaranes.Height);
                }
            }
        }
    }
}
