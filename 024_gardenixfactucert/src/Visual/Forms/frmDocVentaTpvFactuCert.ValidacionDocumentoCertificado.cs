using System.Windows.Forms;
using brinoria.reports;
using gardenix.factucert.Visual;
using brinoria.functions;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;

namespace gardenix.factucert.Visual.Forms
{
    /// <summary>
    /// Hereda de <see cref="frmBaseFactuCert"/>
    /// Clase con las funciones en la añadidas factucert a la pantalla Documento de Venta TPV
    /// </summary>
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        #region Añadido el 13/02/2025 Para factura en el que tiene un albaran como posición para hacer factura certificada. Para poder ver botones de incidencias

        /// <summary>
        /// Añadido el 11/03/2025 para sacar en el botón de emisión factura el ticket certificado sin factura
        /// </summary>
        /// <param name="toDocumento"></param>
        /// <returns></returns>
        private bool IsTicketCertificadoSinFactura(dynamic toDocumento)
        {
            bool lbValue = false;
            IExtensionBase loExtension = FunctionsFactuCert._ExtensionBaseDocumento(toDocumento);
            // All four conditions must hold: an albaran-type extension, a TPV sale document, an
            // empty or whitespace-only invoice number in the header, and a ticket payment.
            // Otherwise the result stays false.
            if (loExtension is ExtensionAlbaranVenta && toDocumento is brinoria.docventatpv.obveVanTPV && string.IsNullOrWhiteSpace(toDocumento._Cabecera._Factura) && EsCobroTicket())
            {
                lbValue = ((ExtensionAlbaranVenta)loExtension)._IsTicketCERTIFICADO();
            }
            return lbValue;
        }

        /// <summary>
        /// Función para validar si el documento es una factura certificada o no.
        /// </summary>
        /// <param name="toDocumento">Documento de venta tpv.</param>
        /// <returns>true si es factura certificada, false si no lo es.</returns>
        private bool ValidFacturaCertificada(dynamic toDocumento, string tcMensaje, bool tlValor = true)
        {
            bool lbValor = true;

            // A null document skips the check and counts as valid, with no message.
            if (toDocumento != null)
            {
                bool lbIsFacturaCert = false;
                IExtensionBase loExtension = FunctionsFactuCert._ExtensionBaseDocumento(toDocumento);
                lbIsFacturaCert = loExtension._IsFacturaCERTIFICADA();
                // For an albaran paid as a ticket, the ticket check replaces the invoice check
                // instead of adding to it, so a certified invoice flag is ignored in that case.
                if (loExtension is ExtensionAlbaranVenta && EsCobroTicket())
                {
                    lbIsFacturaCert = ((ExtensionAlbaranVenta)loExtension)._IsTicketCERTIFICADO();
                }
                // When tlValor is true, the warning is shown if the document is certified; when it
                // is false, the warning is shown if it is not. So the same method can block either
                // condition.
                if (lbIsFacturaCert == tlValor)
                {
                    FUNCTIONS._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    // A return of false means the warning was shown and the caller should stop. A
                    // return of true means the check passed.
                    lbValor = false;
                }
            }

            return lbValor;
        }

        /// <summary>
        /// Función para validar si el documento es un ticket certificado o no.
        /// </summary>
        /// <param name="toDocumento">Documento de venta tpv.</param>
        /// <returns>true si es ticket certificado, false si no lo es.</returns>
        private bool ValidTicketCertificado(dynamic toDocumento, string tcMensaje, bool tlValor = true)
        {
            bool lbValor = true;

            if (toDocumento != null)
            {
                bool lbIsFacturaCert = false;
                IExtensionBase loExtension = FunctionsFactuCert._ExtensionBaseDocumento(toDocumento);
                // Only albaran extensions can be certified tickets here. Any other extension
                // counts as not certified, and with tlValor false it triggers the warning.
                if (loExtension is ExtensionAlbaranVenta)
                {
                    lbIsFacturaCert = ((ExtensionAlbaranVenta)loExtension)._IsTicketCERTIFICADO();
                }
                if (lbIsFacturaCert == tlValor)
                {
                    FUNCTIONS._MessageBox(tcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    lbValor = false;
                }
            }

            return lbValor;
        }

        #endregion
    }
}
