/*
 * Handles events for an invoice-import form that carries FACTUCERT add-on data. On cancel, unless
 * the form is read-only, it puts the add-on's two authorization fields back to the values kept in
 * _cIniModAutoriz and _cIniModAutorif. EventosDocumento subscribes to the message-box event of a
 * TPV delivery-note form and stores that form in _oFormDocVentaAlbaran, which the handler reads
 * later. ControlarContabilizacionFecha locks the invoice date picker and validates its date.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven.Forms;
using brinoria.formul;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.objetos;
using brinoria.perfiles;
using brinoria.docsven;
using brinoria.docventatpv;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {
        private void btCancelar_OnClickAfter(object sender, EventArgs e)
        {
            frmImpAlb oFormImpAlb = (frmImpAlb)_oForm;
            if (!oFormImpAlb._ReadOnly)
            {
                dynamic oDocumentoOrigen = oFormImpAlb._GetDocumento;
                if (oDocumentoOrigen != null)
                {
                    DatosAdicionalesFacturarAlbaran oDatosAdicionalesFactuCerta = null;

                    // The add-on sits under _DatosAdicionales for obveVanFRA documents but under
                    // _DatosAdicionalesFactura for obveVanTPV; any other document type leaves it
                    // null, so nothing is restored.
                    if (oDocumentoOrigen is obveVanFRA)
                        oDatosAdicionalesFactuCerta = oDocumentoOrigen.
                                                     _DatosAdicionales._Addons["FACTUCERT"];
                    else if (oDocumentoOrigen is obveVanTPV)
                        oDatosAdicionalesFactuCerta = oDocumentoOrigen.
                                                     _DatosAdicionalesFactura._Addons["FACTUCERT"];
                    if (oDatosAdicionalesFactuCerta != null)
                    {
                        oDatosAdicionalesFactuCerta._ModAutoriz = _cIniModAutoriz;
                        oDatosAdicionalesFactuCerta._ModAutorif = _cIniModAutorif;
                    }
                }
            }
        }

        private void EventosDocumento(dynamic toFactura)
        {
            if (toFactura is obveVanTPV &&
                ((obveVanTPV)toFactura)._FormDocumento is frmDocVentaAlbaran)
            {
                _oFormDocVentaAlbaran = (frmDocVentaAlbaran)((obveVanTPV)toFactura)._FormDocumento;
                _oFormDocVentaAlbaran.onMessageBoxInvalidate += frmDocVentaAlbaran_onMessageBoxInvalidate;
            }
        }

        private void frmDocVentaAlbaran_onMessageBoxInvalidate(ref MessageBoxParam toParam)
        {
            // Only when the message mentions the other screen or previous lists, and the TPV
            // document has no _Asi value, is the dialog cancelled with Yes as its default answer.
            if (toParam._Mensaje.Contains("otra pantalla o listas previas") &&
                _oFormDocVentaAlbaran != null && _oFormDocVentaAlbaran._Documento is obveVanTPV)
            {
                if (String.IsNullOrWhiteSpace(((obveVanTPV)_oFormDocVentaAlbaran._Documento)._Asi))
                {
                    toParam._DialogResultDefecto = DialogResult.Yes;
                    toParam._Cancel = true;
                }
            }
        }

        private string ControlarContabilizacionFecha()
        {
            string cMensaje = string.Empty;
            // The picker stays disabled whether or not the date passes validation.
            _dtFechaFactura.Enabled = false;

            // AÑADIDO CERTIFICACION EXCLUSIÓN DE CONTABILIDAD.
            if (!FunctionsFactuCert._ValidarFechaCertificacionSistema(_dtFechaFactura.Value, ref cMensaje))
            {
                // A non-empty message means the date failed validation; an empty string means it
                // passed.
                return cMensaje;
            }
            return "";
            // FIN AÑADIDO CERTIFICACION
        }
    }
}
