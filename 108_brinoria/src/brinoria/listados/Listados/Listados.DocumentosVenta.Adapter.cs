/*
 * Emails generated sales documents: one message per row of the incoming table or, when the print
 * configuration asks for one mail per customer, one per customer code and address pair. Rows are
 * first shaped into items that carry the address, the electronic-invoice flags, the extra body
 * text and the rows themselves. Each item's rows then supply the attachments, a comma-separated
 * list of file names and the document numbers, all of which are handed to EnviarMail. A
 * configurable pause follows each send unless automatic email is set, and AfterExecution runs at
 * the end even when nothing was sent.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;

namespace brinoria.listados.Listados {
    public abstract partial class ImpresionMasivaDocumentos : brinoria.listados.Clases.Listados {
        protected void _SendMails(string tcTipoDocumentos, brinoria.ewbase.DocPrint toDocPrintConfig, System.Data.DataTable ldtEmailAuto, bool tbAsync = false) {
            string loGauge;
            int gnSleep = 1000;
            int liCount = 0;
            List<string> laFacturaEnviadaPreviamenteRuta = new List<string>();
            if ((!this._isCancel) && (ldtEmailAuto != null) && (ldtEmailAuto.Rows.Count > 0)) {
                // The pause in milliseconds comes from the common variables table; a value that
                // does not parse as an integer falls back to 1000.
                if (!int.TryParse(System.Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", "SLEEP_TIME_SENDMAIL", "VALOR", "COMUNES")), out gnSleep)) {
                    gnSleep = 1000;
                }
                loGauge = ("Envío de " + tcTipoDocumentos);
                // For sales invoices the company's e-invoice subject is prefixed, giving for
                // example "Subject : Envío de facturas".
                if ((this._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta)) {
                    if (!string.IsNullOrWhiteSpace(global::brinoria.@global.EW_GLOBAL._Empresa._Mensaje_FactElec_Asunto)) {
                        loGauge = (global::brinoria.@global.EW_GLOBAL._Empresa._Mensaje_FactElec_Asunto + " : " + loGauge);
                    }
                }
                dynamic data;
                if (toDocPrintConfig._UnMailCliente) {
                    // Rows are sorted by CODIGO and grouped by code and address together, so a
                    // customer with two addresses still gets two mails. A group's flags are true
                    // if any of its rows has them set.
                    data = (from loRow in ldtEmailAuto.AsEnumerable().OrderBy((loRow) => System.Convert.ToString(loRow["CODIGO"]))
                        group loRow by new {
                            Codigo = System.Convert.ToString(loRow["CODIGO"]),
                            EMail = System.Convert.ToString(loRow["EMAIL"]),
                        } into g
                        select new {
                            Codigo = g.Key.Codigo,
                            EMail = g.Key.EMail,
                            ImpFacElec = g.Any((f) => System.Convert.ToBoolean(f["ImpFacElec"])),
                            EnvioAutomatico = g.Any((f) => System.Convert.ToBoolean(f["EmailAut"])),
                            BodyExtraClienteFactElec = _GetBodyExtra(g),
                            Rows = g,
                        }).ToList();
                }
                else {
                    // Without grouping, each row becomes its own item and the extra body text is
                    // read straight from its column.
                    data = ldtEmailAuto.AsEnumerable().Select((loRow) => new {
                        Codigo = System.Convert.ToString(loRow["CODIGO"]),
                        EMail = System.Convert.ToString(loRow["EMAIL"]),
                        ImpFacElec = System.Convert.ToBoolean(loRow["ImpFacElec"]),
                        EnvioAutomatico = System.Convert.ToBoolean(loRow["EmailAut"]),
                        BodyExtraClienteFactElec = loRow["BodyExtraClienteFactElec"],
                        Rows = new List<System.Data.DataRow>() { loRow, },
                    }).ToList();
                }
                if (data.Count > 0) {
                    if (!string.IsNullOrEmpty(global::brinoria.@global.EW_GLOBAL._Empresa._EFEmailCo)) {
                        // The semicolon-separated company list is passed to EnviarMail only for
                        // items flagged for electronic invoicing; other items get an empty list.
                        laFacturaEnviadaPreviamenteRuta = new List<string>(global::brinoria.@global.EW_GLOBAL._Empresa._EFEmailCo.Split(';'));
                    }
                    if (tbAsync) {
                        // The progress gauge is used only in async mode; liCount is incremented
                        // after each item's update.
                        _oProcessBar.InitGauge(liCount, data.Count, "Enviando emails");
                    }
                    foreach (dynamic item in data) {
                        string loCodigo = "";
                        string lcTexto = "";
                        List<string> lcEMailLista = new List<string>();
                        List<string> laAdjunto = new List<string>();
                        List<string> laDocNumer = new List<string>();
                        if (tbAsync) {
                            _oProcessBar.UpdateGauge(liCount++, "Enviando emails");
                        }
                        string lcCod = System.Convert.ToString(item.Codigo);
                        lcEMailLista.Add(item.EMail);
                        foreach (System.Data.DataRow loRow in item.Rows) {
                            // The main attachment is always added, even if the same path is
                            // already listed; only the e-invoice file below is checked for
                            // duplicates.
                            string lcAdjuntoGrupo = System.Convert.ToString(loRow["Adjunto"]);
                            if (!string.IsNullOrEmpty(loCodigo)) {
                                loCodigo = (loCodigo + ", ");
                            }
                            loCodigo = (loCodigo + System.IO.Path.GetFileName(lcAdjuntoGrupo));
                            laAdjunto.Add(lcAdjuntoGrupo);
                            laDocNumer.Add(System.Convert.ToString(loRow["Documento"]));
                            if (item.ImpFacElec) {
                                lcAdjuntoGrupo = System.Convert.ToString(loRow["AdjuntoFacElec"]);
                                if (!string.IsNullOrEmpty(lcAdjuntoGrupo)) {
                                    if (!laAdjunto.Contains(lcAdjuntoGrupo)) {
                                        if (!string.IsNullOrEmpty(loCodigo)) {
                                            loCodigo = (loCodigo + ", ");
                                        }
                                        loCodigo = (loCodigo + System.IO.Path.GetFileName(lcAdjuntoGrupo));
                                        laAdjunto.Add(lcAdjuntoGrupo);
                                        if (System.Convert.ToBoolean(loRow["xsig"])) {
                                            // The signature file path is made by replacing "xml"
                                            // with "xsig" in the path, so C:\f\F1.xml becomes
                                            // C:\f\F1.xsig. It is attached only if that file
                                            // exists.
                                            string lcAdjuntoXsigGrupo = lcAdjuntoGrupo.Replace("xml", "xsig");
                                            if (System.IO.File.Exists(lcAdjuntoXsigGrupo)) {
                                                if (!string.IsNullOrEmpty(loCodigo)) {
                                                    loCodigo = (loCodigo + ", ");
                                                }
                                                loCodigo = (loCodigo + System.IO.Path.GetFileName(lcAdjuntoXsigGrupo));
                                                laAdjunto.Add(lcAdjuntoXsigGrupo);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // tcTipoDocumentos must have at least one character for Substring to work.
                        // For "facturas" with documents 7 and 9, the text is "Facturas: 7, 9".
                        lcTexto = string.Format("{0}{1}: {2}", tcTipoDocumentos.Substring(0, 1).ToUpper(), tcTipoDocumentos.Substring(1), string.Join(", ", laDocNumer));
                        this.EnviarMail(lcCod, lcEMailLista, loGauge, loCodigo, laAdjunto, lcTexto, item.ImpFacElec, item.EnvioAutomatico, (item.ImpFacElec) ? laFacturaEnviadaPreviamenteRuta : new List<string>(), item.BodyExtraClienteFactElec);
                        // With automatic email the sends run back to back; otherwise each one
                        // waits gnSleep.
                        if (!toDocPrintConfig._EmailAut) {
                            System.Threading.Thread.Sleep(gnSleep);
                        }
                    }
                }
            }
            // This runs on every path, including when the operation is cancelled or the table is
            // null or empty.
            this.AfterExecution();
        }
    }
}
