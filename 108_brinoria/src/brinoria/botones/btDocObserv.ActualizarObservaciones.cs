/*
 * Applies notes edited through this button to the current document, using one of two private
 * helpers depending on access. The read-only helper stores notes at once through
 * _UpdateObservaciones, and for invoices only when the user holds special option "0055" (sales) or
 * "0057" (purchases). The full-access helper only sets the header field, except for non-direct
 * invoices with delivery-note notes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using brinoria.@global;

namespace brinoria.botones
{
    public partial class btDocObserv : ewbutton, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// Returns without any change when _SoloLecturaIncondicional is true, whatever the document
        /// type.
        /// </summary>
        private void actualizarObsDocSoloLectura(string tcObservaciones, Dictionary<string, string> toDicObservAlbaranes)
        {

            if (this._SoloLecturaIncondicional == true)
                return;

            if (this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
            {
                // Without option "0055" a sales invoice keeps its notes unchanged, and no update
                // is made.
                if (Usuario._This._Opcesp("0055"))
                {
                    // A direct invoice takes the single text in its header. Otherwise the
                    // dictionary of delivery-note notes is passed instead, and the text is
                    // ignored.
                    if (this._Documento._Cabecera._FacturaDirecta)
                    {
                        this._Documento._Cabecera._Observacio = tcObservaciones;
                        this._Documento._UpdateObservaciones(tcObservaciones);
                    }
                    else
                    {
                        this._Documento._UpdateObservaciones(toDicObservAlbaranes);
                    }
                }
            }

            else if (this._Documento._TipoDocumento == eTipoDocumento.FacturaCompra)
            {
                // Same as the sales branch, but gated by option "0057".
                if (Usuario._This._Opcesp("0057"))
                {
                    if (this._Documento._Cabecera._FacturaDirecta)
                    {
                        this._Documento._Cabecera._Observacio = tcObservaciones;
                        this._Documento._UpdateObservaciones(tcObservaciones);
                    }
                    else
                    {
                        this._Documento._UpdateObservaciones(toDicObservAlbaranes);
                    }
                }
            }

            else if (this._Documento._TipoDocumento != eTipoDocumento.Factura || (this._Documento._TipoDocumento == eTipoDocumento.Factura && ((this._Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas && Usuario._This._Opcesp("0055")) || (this._Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Compras && Usuario._This._Opcesp("0057")))))
            {
                this._Documento._Cabecera._Observacio = tcObservaciones;
                this._Documento._UpdateObservaciones(tcObservaciones);
            }
        }

        /// <summary>
        /// With full access the notes go to the document's header and are saved with the document.
        /// An invoice not directly invoiced keeps its notes on its delivery notes, which are other
        /// documents, so those are saved at once, as the read-only path does.
        /// Written from its caller in btDocObserv.BtObservClick.cs: no piece held it.
        /// </summary>
        private void actualizarObsDocAccesoTotal(string tcObservaciones, Dictionary<string, string> toDicObservAlbaranes)
        {
            bool llFactura = this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta || this._Documento._TipoDocumento == eTipoDocumento.FacturaCompra;
            // A null or empty dictionary falls through, so a non-direct invoice then gets the text
            // in its header.
            if (llFactura && !this._Documento._Cabecera._FacturaDirecta && toDicObservAlbaranes != null && toDicObservAlbaranes.Count > 0)
            {
                this._Documento._UpdateObservaciones(toDicObservAlbaranes);
                return;
            }

            // Unlike the read-only path, _UpdateObservaciones is not called here.
            this._Documento._Cabecera._Observacio = tcObservaciones;
        }
    }
}
