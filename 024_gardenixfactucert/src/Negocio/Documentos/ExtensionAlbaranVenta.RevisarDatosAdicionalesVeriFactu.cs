/*
 * Resets the sale document's additional data to a draft and saves it when its series is certified,
 * it is not already marked certified, and it is parked or has no real invoice.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        private void RevisarDatosAdicionalesVeriFactu()
        {
            // Nothing to review without additional data.
            if (_oDatosAdicionales == null)
                return;

            // Leaves the data untouched whenever this check on letter and date returns true.
            if (FACTUCERT.SerieCertificadaFacturaAnteriorAlta(base._Documento._Letra, base._Documento._Fecha))
                return;

            // All three must hold; the invoice test also matches the literal "ALBARA".
            if (!FACTUCERT.SerieNoCertificada(base._Documento._Letra)
                && _oDatosAdicionales._TipoCert != TipoDocCrearFactura.Certificada
                && _oDatosAdicionales._TipoCert != TipoDocCrearFactura.CertificadaTerceros
                && (base._Documento._Cabecera._Aparcado || string.IsNullOrWhiteSpace(base._Documento._Cabecera._Factura) || base._Documento._Cabecera._Factura == "ALBARA"))
            {
                // All three fields are set before the single save.
                _oDatosAdicionales._Territorio = 4;
                _oDatosAdicionales._TipoCert = TipoDocCrearFactura.Borrador;
                _oDatosAdicionales._Estado = 0;
                ((DatosTicket)_oDatosAdicionales)._Save();
            }
        }
    }
}
