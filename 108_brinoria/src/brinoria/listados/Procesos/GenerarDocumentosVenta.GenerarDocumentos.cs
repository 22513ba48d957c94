/*
 * Generates one sales document for each entry in _PltPlanifCliGenerar and then runs the follow-up
 * steps of the whole batch. generarDocumentos walks the entries, creating, filling and saving a
 * document for each while the progress bar names the template, planning date and customer. The
 * _DocumentoOk, _ContabilizadoOk and _FacturaElectronica flags on each entry decide which later
 * steps include it. After the loop it updates planning states, may generate remittances, shows the
 * results, and then either prints the collected document keys or calls
 * generarFacturasElectronicas, which batches the posted invoices that may become electronic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        private void generarDocumentos()
        {
            bool flag = false;
            dynamic obj = null;
            string value = this.tipoDocumento();
            string value2 = string.Empty;
            // Shared across all entries and handed to crearPlanificacionSinFecha on each call, so
            // it can accumulate over the run.
            List<string> list = new List<string>();
            // Keys of the documents to print, filled only when printing is requested and the
            // document succeeded.
            List<brinoria.listados.Listados.DocumentKey> list2 = new List<brinoria.listados.Listados.DocumentKey>();
            this._CerrarForm = false;
            // With no entries, the only effect is a warning shown when a form is attached; no pre-
            // or post-process actions run.
            if (this._PltPlanifCliGenerar.Count == 0)
            {
                if (this._Form != null)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No hay documentos a generar con los filtros especificados.", "Generador de documentos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                }
            }
            else
            {
                if (this._Form != null)
                {
                    ((brinoria.formul.FormBase)this._Form).Cursor = Cursors.WaitCursor;
                }
                this.accionesPreProceso();
                this.crearDtErrores();
                // The bar's maximum is the entry count, so each progressBarActualizar at the end
                // of an iteration advances one step.
                this.progressBarInicializar("Generando documentos", this._PltPlanifCliGenerar.Count);
                using (List<GenerarDocumentosVenta.PltPlanifCliGenerar>.Enumerator enumerator = this._PltPlanifCliGenerar.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GenerarDocumentosVenta.PltPlanifCliGenerar cLiinea = enumerator.Current;
                        if (!cLiinea._FechaPlanif.HasValue)
                        {
                            value2 = "Generando " + value + " para plantilla '" + cLiinea._Codigo + "', sin planificación y cliente '" + cLiinea._Cliente + "' ...";
                        }
                        else
                        {
                            value2 = "Generando " + value + " para plantilla '" + cLiinea._Codigo + "', fecha de planificación " + Convert.ToDateTime(cLiinea._FechaPlanif).Date.ToShortDateString() + " y cliente '" + cLiinea._Cliente + "' ...";
                        }
                        this.progressBarCambiarCaption(value2);
                        // An entry with neither a planning date nor a planning GUID gets a
                        // planning created before its document is built.
                        if (!cLiinea._FechaPlanif.HasValue && string.IsNullOrWhiteSpace(cLiinea._GuidPlanif))
                        {
                            this.crearPlanificacionSinFecha(cLiinea, list);
                        }
                        obj = null;
                        flag = this.creacionDocumento(cLiinea, out obj);

                        // The && short-circuits, so once creation or the header fails, the later
                        // filling steps are skipped.
                        flag = ((flag) && (flag = this.cabeceraDocumento(obj, cLiinea)));
                        flag = ((flag) && (flag = this.detalleDocumento(obj, cLiinea)));
                        // Saving, the history record and the data release below run for every
                        // entry, whatever the result of the steps above.
                        this.guardarDocumento(obj, cLiinea);
                        // Additional actions apply only to documents whose save left _DocumentoOk
                        // set.
                        if (cLiinea._DocumentoOk)
                        {
                            this.accionesAdicionalesDocumento(obj, cLiinea);
                        }
                        this.crearRegHistoGenDoc(cLiinea);
                        if (this._Imprimir && cLiinea._DocumentoOk)
                        {
                            list2.Add(brinoria.listados.Listados.DocumentKey._GetDocumentKey(obj, this._TipoDocumento));
                        }
                        // Releases the document's loaded data before the next entry reuses the
                        // variable.
                        obj._DescargarDatos();
                        obj = null;
                        this.progressBarActualizar();
                    }
                }
                this.actualizarEstadoPlanificaciones();
                // Remittances are considered only for invoice runs that post the invoices, and
                // only when hayRemesasAGenerar finds some.
                if ((this._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta) && (this._ContabilizarFactura) && (this.hayRemesasAGenerar()))
                {
                    this.generarRemesas();
                }
                if (this._Form != null)
                {
                    ((brinoria.formul.FormBase)this._Form).Cursor = Cursors.Default;
                }
                this.progressBarCerrar();
                // Delivery notes left uninvoiced are shown only for posting invoice runs not
                // started from a configurable report.
                if ((this._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta) && (this._ContabilizarFactura) && !this._EjecucionInformeConfigurable)
                {
                    this.presentacionAlbaranesNoFacturados();
                }
                this.accionesPostProceso();
                this.mostrarResultadosGeneracion();
                // Printing and electronic invoices are exclusive here: when printing is requested,
                // no electronic invoices are generated. Otherwise the company must have
                // e-invoicing on, the run must post invoices, and at least one entry must be
                // saved, posted and flagged as electronic.
                if (this._Imprimir)
                {
                    this.print(list2);
                }
                else if ((brinoria.@global.EW_GLOBAL._Empresa._EFactura && (this._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta) && (this._ContabilizarFactura)) && ((from x in this._PltPlanifCliGenerar
                                                                                                                                                      where (x._DocumentoOk) && (x._ContabilizadoOk) && (x._FacturaElectronica)
                                                                                                                                                      select x).Count<GenerarDocumentosVenta.PltPlanifCliGenerar>() > 0))
                {
                    this.generarFacturasElectronicas();
                }
                this.liberarMemoria();
            }
        }
        private void generarFacturasElectronicas()
        {
            List<brinoria.docsven.obveVanFRA> list = new List<brinoria.docsven.obveVanFRA>();
            // Uses the same three-flag filter that generarDocumentos checked before calling this
            // method.
            using (IEnumerator<GenerarDocumentosVenta.PltPlanifCliGenerar> enumerator = this._PltPlanifCliGenerar.Where(x => (x._DocumentoOk) && (x._ContabilizadoOk) && (x._FacturaElectronica)).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    GenerarDocumentosVenta.PltPlanifCliGenerar cLiinea = enumerator.Current;
                    brinoria.docsven.obveVanFRA obveVanFRA = new brinoria.docsven.obveVanFRA();
                    // Reloads the created invoice by company, created number and series from the
                    // entry.
                    obveVanFRA._Load(this._cEmpresa, cLiinea._NumeroDocumentoCreado, cLiinea._SerieCreacionDocumento, "GESTION");
                    // An invoice that loads empty is skipped without any message.
                    if (!obveVanFRA._Documento_Vacio())
                    {
                        // When FirmaElectronica refuses generation, the reason is recorded on the
                        // entry and its history and shown to the user; otherwise the invoice is
                        // queued.
                        if (!new brinoria.docsven.FirmaElectronica(obveVanFRA)._PermiteGenerarFrae())
                        {
                            string value;
                            string value2;
                            string mensaje;
                            if (!cLiinea._FechaPlanif.HasValue)
                            {
                                value = "sin planificación";
                            }
                            else
                            {
                                value = "planificacion de fecha " + Convert.ToDateTime(cLiinea._FechaPlanif).Date.ToShortDateString();
                            }
                            value2 = value;
                            mensaje = "No se puede generar factura electrónica de la factura " + obveVanFRA._Numero.Trim() + " para la plantilla '" + cLiinea._Codigo + "', " + value2 + ", y cliente '" + cLiinea._Cliente + "'. Mensaje de error: " + obveVanFRA._Mensaje_Error;

                            // Appends with a blank line between messages: empty incidences become
                            // just the message, while existing text "A" becomes "A", two newlines,
                            // then the message.
                            cLiinea._Incidencias = cLiinea._Incidencias + (!string.IsNullOrWhiteSpace(cLiinea._Incidencias) ? Environment.NewLine + Environment.NewLine : string.Empty) + mensaje;
                            this.updateRegHistoGenDoc(cLiinea);
                            brinoria.functions.FUNCTIONS._MessageBox(mensaje, "Generador de documentos", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                        }
                        else
                        {
                            list.Add(obveVanFRA);
                        }
                    }
                }
            }
            // All accepted invoices go to Facturacion in a single call, after which the list slots
            // are cleared.
            if (list.Count > 0)
            {
                new Facturacion()._GenerarFacturasElectronicas(list);
                for (int i = 0; i < list.Count; i++)
                {
                    list[i] = null;
                }
            }
        }
    }
}
