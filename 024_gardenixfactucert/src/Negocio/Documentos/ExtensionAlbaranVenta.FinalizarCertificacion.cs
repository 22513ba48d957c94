/*
 * Completes a ticket certification by charging and saving the document when asked, recording the
 * outcome, then cleaning up the draft ticket. On failure the draft number is restored and the
 * ticket deleted; on success the draft is unlocked. The shared invoice and draft fields are
 * cleared at the end of every call.
 */
using brinoria.db;
using brinoria.docventatpv;
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using global::CallaBex.TicketBAI;
using gardenix.factucert.Negocio.Enums;
using Newtonsoft.Json;
using System.IO.Compression;
using CallaBex.ERP.SignXAdES;
using System.Xml.Serialization;
namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {

        private bool FinalizarCertificacion(bool tlGuardar, dynamic toDocumento, obveVanTPV toTicket, ref string tcMensaje, ref TipoRegistroCertif toTipoReg)
        {


            if (tlGuardar)
            {
                // Charges the ticket only when no invoice is set and deliveries cover the total,
                // e.g. total 50 minus deliveries 50 gives 0.
                if (String.IsNullOrWhiteSpace(toDocumento._Cabecera._Factura) && toDocumento._Pie._TotalDocumento - toDocumento._TotalEntregas() == 0)
                    toDocumento._Cobrar_Tiquet();

                tlGuardar = Convert.ToBoolean(this._Documento._Save());
                if (!tlGuardar)
                {
                    // Adds a line break only when a message already exists.
                    tcMensaje += (String.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + this._Documento._Mensaje_Error;
                    toTipoReg = TipoRegistroCertif.ErrorCertificacion;
                }
                else
                {
                    tcMensaje = "Certificación realizada correctamente.";
                    toTipoReg = TipoRegistroCertif.CertificacionOk;

                }
            }

            // Runs even when tlGuardar was false on entry, logging the caller's message and type
            // unchanged.
            FACTUCERT._CrearRegistroCertificacion(this._Documento._Empresa, this._Documento._Cabecera._Ejercicio, this._Documento._Letra, this._Documento._Numero, this._BorradorTicket, TipoDocumentoCertificar.Ticket, toTipoReg, tcMensaje);
            if (!tlGuardar)
            {

                if (!String.IsNullOrWhiteSpace(_BorradorTicket))
                {
                    // The document number goes back to the draft number before the ticket is
                    // deleted.
                    this._Documento._Numero = _BorradorTicket;
                    if (toTicket != null)
                          toTicket._Delete();
                }
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(_BorradorTicket))
                    this.DesbloquearTicketBorrador(this._Documento._Cabecera._Ejercicio.Trim(), this._Documento._Empresa, _BorradorTicket, this._Documento._Letra);
            }

            // Cleared so the next call starts without this invoice or draft.
            FACTUCERT._Factura = null;
            _BorradorTicket = "";
            return tlGuardar;
        }


    }
}
