/*
 * Builds and sends an email for the document held by this DocPrint, and returns whether the send
 * succeeded. The subject starts as the document name, and the body lists the attachment file
 * names. Recipients come from splitting the stored address string. The runtime type of the
 * document picks a customer code or supplier name, plus a concept label, which both feed the mail
 * template and the send call. A SendMail object is filled in, then passed to
 * ConfigurarPlantillaComunicado and _ConfigureSendMail, in that order, before _Send runs. A
 * failure with a message shows a dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;
using brinoria.docsven;

namespace brinoria.ewbase
{
    public partial class DocPrint : brinoria.interficies.IDocPrint, ISageReportDataSorteable
    {
        #region _SendEmail
        /// <summary>
        /// The result is exactly what sendMail._Send returns; both lists must be non-null because
        /// their Count is read.
        /// </summary>
        protected bool _SendEmail(List<string> toFicherosAdjuntos, List<string> toEmailsCCO)
        {
            String asunto = _Documento._Nombre;
            string cuerpo = "";
            List<string> Destinatarios = new List<string>();
            Destinatarios = _Destinatario_Email.Split(';').ToList();
            // With no attachments the body stays empty unless the sales-invoice case adds text.
            if (toFicherosAdjuntos.Count > 0)
            {
                if (toFicherosAdjuntos.Count > 1)
                    cuerpo = "Se adjuntan los siguientes archivos o vínculos: ";
                else
                    cuerpo = "Se adjunta el siguiente archivo o vínculo: ";
                // Only file names are shown, so "C:\tmp\f.pdf" appears as "f.pdf".
                cuerpo += string.Join(", ", toFicherosAdjuntos.Select(f => Path.GetFileName(f)));
            }

            // These four stay empty when no branch below matches, and are passed empty to the
            // template and to _Send.
            string codcliprov = string.Empty;
            string nomcliprov = string.Empty;
            string futurocliente = string.Empty;
            string concepto = string.Empty;
            // Going through dynamic resolves members at runtime, so a document type lacking a
            // member used below fails only when that line runs.
            dynamic documento = _Documento;
            if (documento != null)
            {
                if (documento is EntregasFactura)
                {
                    // Both this line and the next read index 0, so each needs at least one item in
                    // its list.
                    codcliprov = documento._Items[0]._Codigo;
                    concepto = "Entregas a cuenta: " + documento._Factura._Items[0];
                }
                else if (documento is brinoria.tpv.Clases.CobrosCaja
                    && (documento._Tipo == brinoria.tpv.Clases.MovCaja.TipoCobro.CobrosCaja || documento._Tipo == brinoria.tpv.Clases.MovCaja.TipoCobro.EntregasAlbaranes)
                    && documento._Documento != null
                    && documento._Documento is brinoria.docventatpv.obveVanTPV
                    && documento._Documento._Cabecera._Tipo_Doc == 1)
                {
                    // Only cash collections of the two listed kinds qualify, and only when they
                    // wrap an obveVanTPV whose header type is 1. For these, the subject uses the
                    // trimmed letter and number: "A " and " 15" give "TIA15".
                    codcliprov = documento._Documento._Cabecera._Cliente;
                    concepto = "Ticket de venta: " + documento._Documento._Letra + documento._Documento._Numero;
                    asunto = "TI" + documento._Documento._Letra.Trim() + documento._Documento._Numero.Trim();
                }
                else
                {
                    // Document types without a case here leave codcliprov, nomcliprov and concepto
                    // empty.
                    switch ((eTipoDocumento)documento._TipoDocumento)
                    {
                        case eTipoDocumento.AlbaranCompra:
                            // The purchase cases set the supplier name rather than a code, and
                            // their concept uses only the number, without the letter.
                            nomcliprov = documento._Cabecera._Proveedor;
                            concepto = "Albaran de compra: " + documento._Numero;
                            break;
                        case eTipoDocumento.DepositoCompra:
                            nomcliprov = documento._Cabecera._Proveedor;
                            concepto = "Depósito de compra: " + documento._Numero;
                            break;
                        case eTipoDocumento.FacturaCompra:
                            nomcliprov = documento._Cabecera._Proveedor;
                            concepto = "Factura de compra: " + documento._Numero;
                            break;
                        case eTipoDocumento.PedidoCompra:
                            nomcliprov = documento._Cabecera._Proveedor;
                            concepto = "Pedido de compra: " + documento._Numero;
                            break;
                        case eTipoDocumento.PropuestaCompra:
                            nomcliprov = documento._Cabecera._Proveedor;
                            concepto = "Propuesta de compra: " + documento._Numero;
                            break;
                        case eTipoDocumento.AlbaranVenta:
                        // Tickets and invoices fall through to share this concept text with
                        // delivery notes.
                        case eTipoDocumento.Ticket:
                        case eTipoDocumento.Factura:
                            codcliprov = documento._Cabecera._Cliente;
                            concepto = "Albarán de venta: " + documento._Letra + documento._Numero;
                            break;
                        case eTipoDocumento.DepositoVenta:
                            codcliprov = documento._Cabecera._Cliente;
                            concepto = "Depósito de venta: " + documento._Letra + documento._Numero;
                            break;
                        case eTipoDocumento.FacturaVenta:
                            string cuerpoAut = "";
                            // A configured subject is prefixed: "X" with name "Doc" gives "X :
                            // Doc".
                            if (!string.IsNullOrWhiteSpace(_Empresa._Mensaje_FactElec_Asunto))
                            {
                                asunto = _oEmpresa._Mensaje_FactElec_Asunto + " : " + asunto;
                            }
                            cuerpoAut = _GetBodyExtra();
                            if (!string.IsNullOrWhiteSpace(cuerpoAut))
                            {
                                // The extra text is converted to HTML and placed before the
                                // attachment list, separated by two line breaks.
                                cuerpo = FUNCTIONS.TextToHtml(cuerpoAut) + "<br><br>" + cuerpo;
                            }

                            codcliprov = documento._Cabecera._Cliente;
                            concepto = "Factura de venta: " + documento._Letra + documento._Numero;
                            break;
                        case eTipoDocumento.PedidoVenta:
                            codcliprov = documento._Cabecera._Cliente;
                            concepto = "Pedido de venta: " + documento._Letra + documento._Numero;
                            break;
                        case eTipoDocumento.PresupuestoVenta:
                            codcliprov = documento._Cabecera._Cliente;
                            // The future-customer value is passed on only when the header's
                            // _Futuro flag is set.
                            futurocliente = documento._Cabecera._Futuro ? Convert.ToString(documento._Cabecera._Futuro_Cliente) : "";
                            concepto = "Presupuesto de venta: " + documento._Letra + documento._Numero;
                            break;
                        case eTipoDocumento.Services:
                            // Services read the client from the document itself, not from a
                            // header.
                            codcliprov = documento._Cliente;
                            concepto = "Servicio: " + documento._Letra + documento._Numero;
                            break;
                    }
                }
            }

            // In automatic mode the email form is not shown; the active user is copied only when
            // no BCC addresses are supplied.
            var sendMail = new Clases.SendMail
            {
                _Emails = Destinatarios,
                _Subject = asunto,
                _Body = cuerpo,
                _Attachments = toFicherosAdjuntos,
                _ShowEmailForm = !_EmailAut,
                _CCOUsuarioActivo = toEmailsCCO.Count == 0,
                _CCUsuarioActivo = toEmailsCCO.Count == 0,
                _EmailsCCO = toEmailsCCO
            };

            // Comunicado
            ConfigurarPlantillaComunicado(sendMail, codcliprov, nomcliprov, futurocliente);
            // Template setup runs before this hook, so _ConfigureSendMail sees the template's
            // values.
            _ConfigureSendMail(sendMail);
            bool retorno = false;
            retorno = sendMail._Send(codcliprov, nomcliprov, concepto);
            // A failed send with a blank error message returns false without showing a dialog.
            if (retorno == false && !string.IsNullOrWhiteSpace(sendMail._Error_Message))
            {
                FUNCTIONS._MessageBox(sendMail._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }
            
            return retorno;
        }
        #endregion _SendEmail

    }
}
