/*
 * Stops the button that invoices a delivery note from the point-of-sale form when the note's
 * document fails the certified-invoice check, unless the sale counts as a ticket collection. Both
 * checks read the current document through _oButtonBorrar, and EsCobroTicket feeds both the cancel
 * decision and IsTicketCertificado.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.botones;
using brinoria.docsven;
using brinoria.objetos;
using System;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        private void ButtonFacturarAlbaranVenta_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // The check only runs once the document has a non-blank number.
            if (_oButtonBorrar != null && _oButtonBorrar._Documento != null && !string.IsNullOrWhiteSpace(_oButtonBorrar._Documento._Numero))
            {
                if (!EsCobroTicket() && !ValidFacturaCertificada(_oButtonBorrar._Documento, "Albarán facturado con un documento Certificado." + Environment.NewLine + "Si quiere imprimir la factura lo deberá hacer desde el formulario de Facturas de venta.", true))
                    tlCancel = true;
            }
        }

        private bool EsCobroTicket()
        {
            var esCobroTicket = false;

            if (_oForm != null && _oForm is brinoria.perfiles.Forms.frmGestionPerfil && _oButtonBorrar._Documento._TipoDocumento == eTipoDocumento.Factura)
            {
                var oForm2 = (brinoria.perfiles.Forms.frmGestionPerfil)_oForm;

                // Any Factura on a profile form counts as a ticket collection except an S50
                // profile on the "albaven" screen.
                esCobroTicket = oForm2 != null && (!oForm2._PerfilS50 || oForm2._Pantalla != "albaven");
            }

            return esCobroTicket;
        }

        private bool IsTicketCertificado(dynamic toDocumento)
        {
            // Defaults to true, so only a delivery-note extension during a ticket collection can
            // report false.
            var lbIsCertificado = true;
            gardenix.factucert.Negocio.Interficies.IExtensionBase oRegistro = FunctionsFactuCert._ExtensionBaseDocumento(toDocumento);

            if (oRegistro is Negocio.Documentos.ExtensionAlbaranVenta && EsCobroTicket())
            {
                lbIsCertificado = ((Negocio.Documentos.ExtensionAlbaranVenta)oRegistro)._IsTicketCERTIFICADO();
            }

            return lbIsCertificado;
        }
    }
}
