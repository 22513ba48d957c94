/*
 * Saves one sales document generated for a client planning template and records the outcome on
 * that planning entry. A failed save or a thrown exception appends an error to the entry's
 * incidences and clears its OK flag. Whenever the flag ends up false, including when it was
 * already false on entry, the document is deleted, and a failed delete adds another incidence.
 */
using System;
using System.Data.SqlClient;
using brinoria.docsven;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using Environment = System.Environment;
using CallaBex.SII.Interfaces;
using System.Security.Cryptography.X509Certificates;
using brinoria;
using CallaBex.Controls;
using CallaBex.Onboarding;
using System.Net.Http;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        #region Métodos para guardar un documento de ventas
  
        private void guardarDocumento(dynamic toDocumento, PltPlanifCliGenerar toPltPlanifCli)
        {
            string lsInicioMensajeError = tipoDocumento();
            // A null planning date becomes "sin planificación"; otherwise only the date part is
            // kept, in the short date format.
            string lsPlanif = toPltPlanifCli._FechaPlanif == null ? "sin planificación" : "planificacion de fecha " + Convert.ToDateTime(toPltPlanifCli._FechaPlanif).Date.ToShortDateString();

            if (toPltPlanifCli._DocumentoOk)
            {
                try
                {
                    toDocumento._Mensaje_Error = "";
                    if (!toDocumento._Save())
                    {
                        // "nueva" is used for invoices and "nuevo" for every other document type,
                        // matching the Spanish noun the message names.
                        string lsSingularPlural = _TipoDocumento == eTipoDocumento.FacturaVenta ? "nueva" : "nuevo";
                        // Each new incidence is separated from earlier ones by a blank line; the
                        // first one gets no leading separator.
                        toPltPlanifCli._Incidencias += (!string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + "No se ha podido crear " + lsSingularPlural + " " + lsInicioMensajeError + " para la plantilla '" + toPltPlanifCli._Codigo + "', " + lsPlanif + ", y cliente '" + toPltPlanifCli._Cliente + "'. Hubo un problema al intentar guardar el " + lsInicioMensajeError + " en la base datos. Mensaje de error: " + toDocumento._Mensaje_Error;
                        toPltPlanifCli._DocumentoOk = false;
                    }
                    else
                    {
                        toPltPlanifCli._NumeroDocumentoCreado = toDocumento._Numero;
                    }
                }
                catch (Exception exp)
                {
                    string lsSingularPlural = _TipoDocumento == eTipoDocumento.FacturaVenta ? "nueva" : "nuevo";
                    toPltPlanifCli._Incidencias += (!string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + "No se ha podido crear " + lsSingularPlural + " " + lsInicioMensajeError + " para la plantilla '" + toPltPlanifCli._Codigo + "', " + lsPlanif + ", y cliente '" + toPltPlanifCli._Cliente + "'. Hubo un problema al intentar guardar el " + lsInicioMensajeError + " en la base datos. Mensaje de error: " + exp.Message;
                    toPltPlanifCli._DocumentoOk = false;
                }
            }

            // This runs even when the document was never saved, so a document marked not OK
            // beforehand is also deleted.
            if (!toPltPlanifCli._DocumentoOk)
            {
                string lsNumeroFactura = string.Empty;
                if (!string.IsNullOrWhiteSpace(toDocumento._Numero))
                {
                    // For non-invoices, or invoices when series are in use, the letter is
                    // prefixed: letter "A", number " 15" gives " número A-15".
                    lsNumeroFactura = " número " + ((_TipoDocumento != eTipoDocumento.FacturaVenta || TrabajaSeriesFacturas) ? toDocumento._Letra + "-" + toDocumento._Numero.Trim() : toDocumento._Numero);
                }
                // A failed delete only adds an incidence and does not stop processing.
                if (!toDocumento._Delete())
                {
                    toPltPlanifCli._Incidencias += (!string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? Environment.NewLine + Environment.NewLine : "") + " No se ha podido borrar el " + lsInicioMensajeError + lsNumeroFactura + ".";
                }
            }
        }
        #endregion
    }
}
