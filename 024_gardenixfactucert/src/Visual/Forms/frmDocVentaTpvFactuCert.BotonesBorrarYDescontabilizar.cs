/*
 * Pre-click checks for two buttons on the TPV sales form: deleting is cancelled when the form is a
 * ticket payment whose document fails the certified-ticket check, while the second check never
 * touches tlCancel.
 */
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        private void ButtonBorrar_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel)
        {
            if (_oButtonBorrar != null && _oButtonBorrar._Documento != null && EsCobroTicket())
            {
                if (!ValidTicketCertificado(_oButtonBorrar._Documento, "Ticket certificado. No se puede borrar el ticket, para realizar cualquier cambio deberá crear un abono y/o ticket rectificativo."))
                {
                    // Setting the ref flag is how the caller learns to cancel the delete.
                    tlCancel = true;
                }
            }
        }

        private void ButtonDescontabilizarFactura_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel) { }
    }
}
