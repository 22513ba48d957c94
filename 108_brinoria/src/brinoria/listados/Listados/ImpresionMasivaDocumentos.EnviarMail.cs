/*
 * Composes and sends one notification email during bulk document printing, prepending at most one
 * configured intro text to the attachment wording and handing recipients, attachments and copy
 * lists to SendMail. _GetBodyExtra extracts a per-customer extra body text from a group of rows,
 * and AfterExecution refreshes the results form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;

namespace brinoria.listados.Listados
{
    public abstract partial class ImpresionMasivaDocumentos : Clases.Listados
    {
        #region Métodos Overrides
        protected virtual void AfterExecution()
        {
            _FormListadoResultados._ImprimirExportarRefreshListado();
        }
        #endregion Métodos Overrides

        #region Métodos privados

        /// <summary>
        /// Returns the untrimmed value from the first row whose BodyExtraClienteFactElec is not
        /// blank once trimmed, or "" when no row qualifies.
        /// </summary>
        private string _GetBodyExtra(IGrouping<object, DataRow> g)
        {
            DataRow firstRow = g
                .Where(f => !String.IsNullOrEmpty(Convert.ToString(f["BodyExtraClienteFactElec"]).Trim()))
                .FirstOrDefault();
            if (firstRow == null)
            {
                return "";
            }
            return Convert.ToString(firstRow["BodyExtraClienteFactElec"]);
        }
        private void EnviarMail(string tcCliente, List<string> toEmailsDestino, 
            string tcSubject, string tcBody, List<string> toFicherosAdjuntos
            , string tcResumen, bool tbImpFacElec
            , bool tlAut, List<string> toListCCFacturaElectronicaEmpresa
            , string tcBodyExtraClienteFactElec
            )
        {
            string lcHtmlMensaje = "";
            // Two or more attachments get the plural wording; one or zero get the singular.
            tcBody = ((toFicherosAdjuntos.Count > 1) ? "Se adjuntan los siguientes archivos o vínculos: " : "Se adjunta el siguiente archivo o vínculo: ") + tcBody;
            // Picks one intro in priority order: the customer's extra text for electronic sales
            // invoices, then the company's e-invoice mail text, then the generic invoice body
            // message; other document types get none.
            if (_TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta && tbImpFacElec && (EW_GLOBAL._Empresa._EFactura && !string.IsNullOrEmpty(tcBodyExtraClienteFactElec)))
            {
                lcHtmlMensaje = tcBodyExtraClienteFactElec;
            }
            else if (_TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta && tbImpFacElec && EW_GLOBAL._Empresa._EFactura
                && !string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._EFMail))
            {
                lcHtmlMensaje = EW_GLOBAL._Empresa._EFMail;
            }
            else if (_TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta
                && !string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._Mensaje_FactElec_Cuerpo))
            {
                lcHtmlMensaje = EW_GLOBAL._Empresa._Mensaje_FactElec_Cuerpo;
            }
            if (!string.IsNullOrWhiteSpace(lcHtmlMensaje))
            {
                // The intro is converted to HTML and placed before the attachment wording,
                // separated by two line breaks.
                tcBody = brinoria.functions.FUNCTIONS.TextToHtml(lcHtmlMensaje) + "<br><br>" + tcBody;
            }
            // Send Email
            var send = new brinoria.ewbase.Clases.SendMail();
            // The list must hold at least one entry, because a single address is read from index 0
            // and passed to _StringToEmails.
            if (toEmailsDestino.Count > 1)
            {
                send._Emails = toEmailsDestino;
            }
            else
            {
                send._StringToEmails(toEmailsDestino[0]);
            }
            send._Subject = tcSubject;
            send._Body = tcBody;
            send._Attachments = toFicherosAdjuntos;
            // In automatic mode the mail is sent without showing the email form.
            send._ShowEmailForm = !tlAut;
            // The active user is copied in CC and BCC only when the company copy list is empty;
            // otherwise that list becomes the BCC.
            send._CCOUsuarioActivo = toListCCFacturaElectronicaEmpresa.Count == 0;
            send._CCUsuarioActivo = send._CCOUsuarioActivo;
            send._EmailsCCO = toListCCFacturaElectronicaEmpresa;
            // A failure is only reported by a message box when SendMail provides error text;
            // nothing is returned to the caller.
            if (!send._Send(tcCliente, "", tcResumen))
            {
                if (!string.IsNullOrWhiteSpace(send._Error_Message))
                {
                    brinoria.functions.FUNCTIONS._MessageBox(send._Error_Message);
                }
            }
        }

       
        #endregion Métodos privados

    }
}
