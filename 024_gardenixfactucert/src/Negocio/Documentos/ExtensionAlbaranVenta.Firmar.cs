/*
 * Certifies a sales ticket by generating and signing its XML, then persists the certification
 * results on the ticket's stored data. Firmar first settles the ticket time: on a first
 * certification it checks the draft number and takes the server clock; on a recertification it
 * reads the time already stored for the ticket. It then passes the document and that time to the
 * XML generator, copies the returned signature, hash, QR and totals into a DatosTicket record and
 * saves it. A successful save is followed by a forced mass send.
 */
using System;
using System.IO;
using System.Windows.Forms;


using brinoria.images;
using brinoria.db;
using brinoria.reports;

using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Clases;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// Returns true only when the XML was generated and the ticket data was saved; on any
        /// failure it appends to tcMensaje, sets toTipoReg to ErrorCertificacion and returns false.
        /// </summary>
        private bool Firmar(String tcNumeroBorrador, String tcNumeroCertificado, ref String tcMensaje, ref TipoRegistroCertif toTipoReg, Boolean tlReCertificacion)
        {
            Boolean lbOk = true;
            // Server time is read once and reused both as the generator's server timestamp and, on
            // a first certification, as the ticket time.
            DateTime ldHoraServidor = DB.SQLGetDateTime();
            TimeSpan ltsHora = new TimeSpan();
            DatosTicket loDatosTicket = null;

            if (!tlReCertificacion)
            {
                ltsHora = ldHoraServidor.TimeOfDay;

                //Comprobamos que el número del ticket borrador seleccionado para certificar es correcto
                if ((String.IsNullOrWhiteSpace(tcNumeroBorrador) ? false : tcNumeroBorrador.Trim().Substring(tcNumeroBorrador.Trim().Length - 1, 1).ToUpper() == "B") == false)
                {
                    tcMensaje = "El nº de ticket borrador que se pretende certificar no es correcto (" + (tcNumeroBorrador ?? "").Trim() + "), el nº de ticket borrador debería terminar en B." + Environment.NewLine + System.Environment.NewLine +
                                "No se puede certificar el ticket si no se parte de un nº de ticket borrador correcto.";
                    toTipoReg = TipoRegistroCertif.ErrorCertificacion;
                    return false;
                }
            }
            else
            {
                //Recuperamos los datos del ticket borrador que queremos certificar
                loDatosTicket = new DatosTicket();
                // Recertification reuses the record of the current document, keyed by company,
                // number, letter and exercise.
                lbOk = loDatosTicket._Load(_Documento._Empresa, _Documento._Numero, _Documento._Letra, _Documento._Cabecera._Ejercicio);

                loDatosTicket._AsignarValoresDefecto();

                if (lbOk)
                {
                    // Keeping the stored time means a recertified ticket produces XML with its
                    // original certification time instead of the current clock.
                    if (loDatosTicket._Hora != null)
                    {
                        ltsHora = Convert.ToDateTime(loDatosTicket._Hora).TimeOfDay;
                    }
                    else
                    {
                        ltsHora = ldHoraServidor.TimeOfDay;
                    }
                }
                else
                {
                    tcMensaje += (String.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + loDatosTicket._MensajeError;
                    toTipoReg = TipoRegistroCertif.ErrorCertificacion;
                    return false;
                }
            }

            // The header date keeps only its day and takes the chosen time of day, e.g. a header
            // date plus 10:15:00 gives that day at 10:15.
            DateTime ldHoraGeneracionXml = _Documento._Cabecera._Fecha.Date.Add(ltsHora);

            ParamGenerarXmlFirmar loXmlParams = new ParamGenerarXmlFirmar()
            {
                _FechaHoraServidor = ldHoraServidor,
                _TipoDocumentoCertificar = TipoDocumentoCertificar.Ticket,
                _Ejercicio = _Documento._Cabecera._Ejercicio,
                _Empresa = _Documento._Empresa,
                _NumDocumentoBorrador = (tlReCertificacion ? tcNumeroCertificado : tcNumeroBorrador),
                _NumDocumentoCertificado = tcNumeroCertificado,
                _Letra = _Documento._Letra,
                _AsientosFacturasVentaGenerador = null,
                _Ticket = _Documento,
                _Recertificacion = tlReCertificacion,
                _HoraCertificacion = ldHoraGeneracionXml,
                _Guid_Id = this._DatosAdicionales._Guid_id
            };

            // The generator fills loXmlParams with its outputs (signature, hashes, QR, file path,
            // record fields) or with _MensajeError on failure.
            lbOk = FunctionsFactuCert._GenerarXmlFirmar(loXmlParams);

            if (!lbOk)
            {
                tcMensaje += loXmlParams._MensajeError;
                toTipoReg = TipoRegistroCertif.ErrorCertificacion;
            }
            else
            {
                // On a first certification the record is loaded only now, after the XML succeeded;
                // if this load fails, lbOk turns false and the error branch below reports it.
                if (loDatosTicket == null)
                {
                    loDatosTicket = new DatosTicket();
                    lbOk = loDatosTicket._Load(_Documento._Empresa, _Documento._Numero, _Documento._Letra, _Documento._Cabecera._Ejercicio);
                }

                if (lbOk && FACTUCERT._FactuCertConfig != null)
                {
                    //Si somos Veri*Factu guardamos en la tabla los datos de este sistema en cada certificación del ticket.
                    if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) ||
                        FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
                    {
                        // These record fields are copied from the generator only for the
                        // Veri*Factu or Requerido systems and only when a configuration exists.
                        loDatosTicket._NumSerieFactura = loXmlParams._NumSerieFactura;
                        loDatosTicket._FechaOperacion = loXmlParams._FechaOperacion;
                        loDatosTicket._FechaExpedFactura = loXmlParams._FechaExpedFactura;
                        loDatosTicket._CuotaTotal = loXmlParams._CuotaTotal;
                        loDatosTicket._ImporteTotal = loXmlParams._ImporteTotal;
                        loDatosTicket._TipoFactura = loXmlParams._TipoFactura;
                        loDatosTicket._Encadena = loXmlParams._Encadena;
                        loDatosTicket._HuellaEsvericer = loXmlParams._HuellaEsvericer;
                    }
                }

                if (lbOk)
                {
                    loDatosTicket._TipoCert = TipoDocCrearFactura.Certificada;
                    loDatosTicket._Estado = 1;

                    // The draft, time and previous-document hash are written only on a first
                    // certification, so a recertification keeps the values stored originally.
                    if (tlReCertificacion == false)
                    {
                        loDatosTicket._Borrador = this._BorradorTicket;
                        loDatosTicket._Hora = loXmlParams._HoraCertificacion;
                        loDatosTicket._Huella_Ant = loXmlParams._HuellaDocumentoAnterior;
                    }

                    // Signature, hash and totals are refreshed on every certification, taken from
                    // the generator output and from the document's footer and header.
                    loDatosTicket._TBAI = loXmlParams._TBAI;
                    loDatosTicket._QRTBAI = loXmlParams._QRTBAI;
                    loDatosTicket._Firma = loXmlParams._Firma;
                    loDatosTicket._Huella = loXmlParams._Huella;
                    loDatosTicket._TipoEnvio = loXmlParams._TipoEnvio;
                    loDatosTicket._Base = _Documento._Pie._TotalBase;
                    loDatosTicket._TotalDocumento = _Documento._Pie._TotalDocumento;
                    loDatosTicket._Divisa = _Documento._Divisa;
                    loDatosTicket._TotalDivisa = _Documento._Pie._TotalImporteDivisa;
                    loDatosTicket._Cliente = _Documento._Cabecera._Cliente;
                    loDatosTicket._Fecha_fac = _Documento._Fecha;

                    loDatosTicket._HuellaEsvericer = loXmlParams._HuellaEsvericer;

                    // Under Veri*Factu the QR goes to _QRVERIFAC and the TicketBAI fields are left
                    // empty. The registration date is the certification time used in the XML.
                    if (_VeriFactu == true)
                    {
                        // The generator returns the QR in _QRTBAI, so it is moved to _QRVERIFAC
                        // and the TicketBAI fields are blanked.
                        loDatosTicket._TBAI = "";
                        loDatosTicket._QRTBAI = "";
                        loDatosTicket._QRVERIFAC = loXmlParams._QRTBAI;
                        loDatosTicket._Territorio = 4;
                        loDatosTicket._TipoCert = TipoDocCrearFactura.Certificada;
                        loDatosTicket._Estado = 1;
                        loDatosTicket._FicheroXML = Path.GetFileName(loXmlParams._RutaFicheroXmlGenerado);
                        loDatosTicket._FechaRegistro = Convert.ToDateTime(loXmlParams._HoraCertificacion);
                        loDatosTicket._NombreClienteFinal = loXmlParams._NombreClienteFinal;
                    }

                    // The result of the save becomes the method's result.
                    lbOk = loDatosTicket._Save();
                }

                if (!lbOk)
                {
                    // The loader's message is joined with a line break only when tcMensaje already
                    // has text.
                    tcMensaje += (String.IsNullOrWhiteSpace(tcMensaje) ? "" : Environment.NewLine) + loDatosTicket._MensajeError;
                    toTipoReg = TipoRegistroCertif.ErrorCertificacion;
                }
                else
                {
                    // The send runs only after a successful save, so a ticket that failed to
                    // persist is not pushed.
                    CertificationControler.Instance.Methods.ExecuteMassiveSend(true);  //NOSONAR //Se fuerza el envio
                }
            }

            return lbOk;
        }
    }
}
