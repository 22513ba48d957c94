/*
 * Builds the header of one new sales document for a template line. The document class is picked
 * from _TipoDocumento, and that document is asked to create and number itself through _New, using
 * the company and the series on the template line. A blank number, a non-empty error message or
 * any exception adds a Spanish incidence text to the line's _Incidencias, sets _DocumentoOk to
 * false and makes the method return false. The document goes back through an out dynamic so
 * callers can use whichever class was built.
 */
using brinoria.docscompra;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.listados.Clases;

using System;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        #region [Métodos]


        /// <summary>
        /// Creación de documento nuevo.
        /// - creación de cabecera
        /// </summary>
        /// <param name="toPltPlanifCli">Línea de plantilla</param>
        /// <param name="toDocumento">Documento</param>
        /// <returns>(True)OK / (False)Hubo algún error</returns>
        private bool creacionDocumento(PltPlanifCliGenerar toPltPlanifCli, out dynamic toDocumento)
        {            
            // An out parameter must be assigned before any exit. If an exception occurs before a
            // case assigns it, the caller receives null.
            toDocumento = null;

            string lcTipoDoc = tipoDocumento();
            // When _FechaPlanif is set, only its date part is shown, in the short date format.
            // This text, like lcTipoDoc, is used only inside the incidence messages.
            string lcPlanifiFech = (toPltPlanifCli._FechaPlanif == null ? "sin planificación" : "planificacion de fecha " + Convert.ToDateTime(toPltPlanifCli._FechaPlanif).Date.ToShortDateString());
            bool lbTodoOk = true;

            try
            {
                //Obtiene número de documento
                string lcSerieDocu = toPltPlanifCli._SerieCreacionDocumento;   //Serie documento

                switch (_TipoDocumento)
                {
                    #region Presupuesto   
                    case eTipoDocumento.PresupuestoVenta:
                        toDocumento = new obveVanPRESUP();
                        // The error text is cleared before _New. The check after the switch then
                        // sees only an error raised by this creation.
                        toDocumento._Mensaje_Error = "";
                        toDocumento._New(_cEmpresa, lcSerieDocu);
                        break;
                    #endregion


                    #region Pedido   
                    case eTipoDocumento.PedidoVenta:
                        toDocumento = new obveVanPED();
                        toDocumento._Mensaje_Error = "";
                        toDocumento._New(_cEmpresa, lcSerieDocu);
                        break;
                    #endregion


                    #region Deposito   
                    case eTipoDocumento.DepositoVenta:
                        toDocumento = new obveVanDEPOSITO();
                        toDocumento._Mensaje_Error = "";
                        toDocumento._New(_cEmpresa, lcSerieDocu);
                        break;
                    #endregion


                    #region Albaran
                    case eTipoDocumento.AlbaranVenta:
                        // Albaranes are built on the obveVanTPV class, so _Tipo_Doc is set to 2
                        // before _New, where creation and numbering take place.
                        toDocumento = new obveVanTPV();
                        ((obveVanTPV)toDocumento)._Cabecera._Tipo_Doc = 2;
                        toDocumento._Mensaje_Error = "";
                        toDocumento._New(_cEmpresa, lcSerieDocu);
                        break;
                    #endregion


                    #region Factura
                    case eTipoDocumento.FacturaVenta:
                        toDocumento = new obveVanFRA();
                        // The typed variable gives direct access to the invoice-only flags. They
                        // mark the invoice as normal, not rectifying and not coming from a ticket.
                        obveVanFRA cFactura = (obveVanFRA)toDocumento;
                        cFactura._FacturaRectificativa = false;
                        cFactura._FacturaTicket = false;
                        cFactura._TipoFactura = eTipoFactura.Normal;
                        cFactura._Mensaje_Error = "";
                        
                        // When TrabajaSeriesFacturas is false, an empty series is passed. The
                        // template line's series is then not used for invoices.
                        if (TrabajaSeriesFacturas)
                            cFactura._New(_cEmpresa, lcSerieDocu, "");
                        else
                            cFactura._New(_cEmpresa, "", "");

                        break;
                        #endregion
                }

                //------------------
                // controles Fin..
                //------------------
                
                if (string.IsNullOrWhiteSpace(toDocumento._Numero))
                {
                    // The adjective agrees with the document noun: a factura takes "nueva", and
                    // every other type takes "nuevo".
                    string lcTipoCre = _TipoDocumento == eTipoDocumento.FacturaVenta ? "nueva" : "nuevo";
                        

                    // A blank line separates incidences only when earlier text exists. For
                    // example, empty _Incidencias becomes just this message, while "A" becomes
                    // "A", two line breaks, then this message, so the text never starts with a
                    // separator.
                    toPltPlanifCli._Incidencias += (string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? "" : Environment.NewLine +Environment.NewLine) + "No se ha podido crear " + lcTipoCre + " " + lcTipoDoc +
                                                  " para la plantilla '" + toPltPlanifCli._Codigo + "', " + lcPlanifiFech + ", y cliente '" + toPltPlanifCli._Cliente + "'. Mensaje de error: no se ha podido obtener un nuevo número de " +
                                                  lcTipoDoc + (!string.IsNullOrWhiteSpace(lcSerieDocu) ? " para la serie " + lcSerieDocu.Trim() : "") + ".";

                    // Only the false state is set here. This method never sets _DocumentoOk to
                    // true.
                    toPltPlanifCli._DocumentoOk = false;
                    lbTodoOk = false;
                }
                else if (!string.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
                {
                    // The number check runs first. A document with no number reports the numbering
                    // message even when _Mensaje_Error is also filled.
                    string lcTipoCre = _TipoDocumento == eTipoDocumento.FacturaVenta ? "nueva" : "nuevo";

                    toPltPlanifCli._Incidencias += (string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? "" : Environment.NewLine + Environment.NewLine) + "No se ha podido crear " + lcTipoCre + " " + lcTipoDoc +
                                                  " para la plantilla '" + toPltPlanifCli._Codigo + "', " + lcPlanifiFech + ", y cliente '" + toPltPlanifCli._Cliente + "'. Mensaje de error: " + toDocumento._Mensaje_Error;

                    toPltPlanifCli._DocumentoOk = false;
                    lbTodoOk = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception raised during construction or _New is turned into the same kind of
                // incidence, carrying ex.Message, instead of leaving the method.
                string lcTipoCre = _TipoDocumento == eTipoDocumento.FacturaVenta ? "nueva" : "nuevo";

                toPltPlanifCli._Incidencias += (string.IsNullOrWhiteSpace(toPltPlanifCli._Incidencias) ? "" : Environment.NewLine + Environment.NewLine) + "No se ha podido crear " + lcTipoCre + " " + lcTipoDoc +
                                               " para la plantilla '" + toPltPlanifCli._Codigo + "', " + lcPlanifiFech + ", y cliente '" + toPltPlanifCli._Cliente + "'. Mensaje de error: " + ex.Message;

                toPltPlanifCli._DocumentoOk = false;
                lbTodoOk = false;
            }
            // The result is true only when none of the three failure paths ran.
            return lbTodoOk;
        }

        #endregion
    }
}
