/*
 * Vets the loaded document's ticket certification before a charge and can cancel the button click
 * through tlCancel; it also marks that charging has started.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FACTUCERT = gardenix.factucert.Negocio.Clases.FunctionsFactuCert;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        private void ButtonCobrar_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel)
        {
            // Checks run only for a document with a non-blank number; otherwise the click is left
            // as it is.
            if (_oButtonBorrar?._Documento != null && !string.IsNullOrWhiteSpace(_oButtonBorrar._Documento._Numero))
            {
                if (EsCobroTicket() && !IsTicketCertificado(_oButtonBorrar._Documento) && !FACTUCERT.SerieNoCertificada(_oButtonBorrar._Documento._Letra))
                {
                    string strMensaje = "";
                    List<gardenix.factucert.Negocio.Interficies.IValidacionFacturaCertificada> listIncidencias = gardenix.factucert.Negocio.Clases.FunctionsFactuCert._ValidarCertificacionTicket(_oButtonBorrar._Documento);
                    // Cancels only when incidences exist and the message box returns false; an
                    // empty list never sets tlCancel.
                    if (listIncidencias.Count > 0 && !gardenix.factucert.Negocio.Clases.FunctionsFactuCert._MessageboxIncidenciasErrores(listIncidencias, ref strMensaje))
                        tlCancel = true;
                }
            }
            // Runs even when tlCancel was just set, so the flag depends only on the button text.
            if (toButton.Text == "Cobrar")
                _lCobrando = true;
        }
    }
}
