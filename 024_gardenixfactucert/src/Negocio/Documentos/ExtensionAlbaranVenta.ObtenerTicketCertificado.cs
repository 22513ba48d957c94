/*
 * Turns the current document into a numbered certified ticket. It creates a new ticket object and
 * obtains a number for it, then moves the document onto that number. Next it reloads the ticket
 * data stored under the old draft number, stamps the new number and a VAT breakdown on it, and
 * saves it. Finally it saves whichever exempt, not-subject or rectification detail controls were
 * passed in. Every failure sets tcMensaje and toTipoReg and returns false.
 */
using System;
using System.Data;
using Newtonsoft.Json;




using gardenix.factucert.Visual;
using gardenix.factucert.Negocio.Clases;

using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using brinoria.docventatpv;
using brinoria.functions;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        #region Ticket Certificado


        /// <summary>
        /// The method returns true only when both numbering and the ticket-data save succeed. When
        /// it adds an error to tcMensaje, it appends it after a newline rather than replacing the
        /// text.
        /// </summary>
        bool ObtenerTicketCertificado(DatosTicketExento toUCDatosExento, DatosTicketNoSujeto toUCDatosNoSujeto, DatosTicketRectificado toUCDatosRecti, dynamic toDocumento, ref obveVanTPV toTicket, ref string tcMensaje, ref TipoRegistroCertif toTipoReg)
        {
            bool llEsFactura = false;

            toTicket = new obveVanTPV();
            // The accounting flag is true only while _New runs and is reset to false right after.
            toTicket._ContabilizarFactura = true;
            toTicket._Cabecera._Tipo_Doc = _Documento._Cabecera._Tipo_Doc;

            // FACTUCERT._Factura points at the new ticket before _New is called.
            FACTUCERT._Factura = toTicket;
            llEsFactura = toTicket._New(_Documento._Empresa, _Documento._Letra);
            toTicket._ContabilizarFactura = false;

            if (llEsFactura)
            {
                // The old number is kept because the ticket data is loaded by it further down.
                _BorradorTicket = _Documento._Numero;
                _Documento._Mensaje_Error = "";
                

                // The calls to _Bloquear_Documento wrap the number change only when _EnUso is
                // false.
                if (!_Documento._EnUso)
                    _Documento._Bloquear_Documento(false);

                _Documento._Numero = toTicket._Numero;

                if (!_Documento._EnUso)
                    _Documento._Bloquear_Documento(true);


                // This is an error only when a message was set and the document did not take the
                // new number.
                if (!string.IsNullOrWhiteSpace(_Documento._Mensaje_Error) && _Documento._Numero != toTicket._Numero)
                {
                    toTipoReg = TipoRegistroCertif.ErrorConsolidacion;
                    tcMensaje = _Documento._Mensaje_Error;
                    return false;
                }
            }
            else
            {
                string tcMensajeID = string.Empty;
                // A true result reports the ticket's own error; a false one reports the message
                // returned in tcMensajeID.
                if (ValidarBloqueoCertificacion(ref tcMensajeID, false))
                {
                    tcMensaje = tcMensaje + (string.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + toTicket._Mensaje_Error;
                }
                else
                {
                    tcMensaje = tcMensaje + (string.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + tcMensajeID;
                }
                toTipoReg = TipoRegistroCertif.ErrorCertificacion;
                return false;

            }


            DatosTicket loDatosTicket = new DatosTicket();

            llEsFactura = loDatosTicket._Load(_Documento._Empresa,
                                              _BorradorTicket,
                                              _Documento._Letra,
                                              _Documento._Cabecera._Ejercicio);

            if (llEsFactura)
            {
                loDatosTicket._Numero = _Documento._Numero;

                // If the footer VAT table is null or has no rows, GenerarIvaTiket0 builds the VAT
                // JSON instead.
                if (_Documento._Pie._Iva != null &&
                    ((DataTable)_Documento._Pie._Iva).Rows.Count > 0)
                {
                    loDatosTicket._IVA = FUNCTIONS._DataTableIvaDocToJson(_Documento._Pie._Iva, _Documento._Divisa, _Documento._Cambio);
                }
                else
                {
                    loDatosTicket._IVA = GenerarIvaTiket0(_Documento);
                }

                llEsFactura = loDatosTicket._Save();
            }

            if (!llEsFactura)
            {
                tcMensaje = tcMensaje + (string.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + loDatosTicket._MensajeError;
                toTipoReg = TipoRegistroCertif.ErrorCertificacion;
                return false;
            }
            // The detail controls are saved only after the ticket data is saved, and null controls
            // are skipped.
            if(toUCDatosExento!=null)
                toUCDatosExento.Save();

            if (toUCDatosNoSujeto != null)
                toUCDatosNoSujeto.Save();

            if (toUCDatosRecti != null)
                toUCDatosRecti.Save();


            // At this point llEsFactura is always true.
            return llEsFactura;
        }

        #endregion Ticket Certificado
    }
}
