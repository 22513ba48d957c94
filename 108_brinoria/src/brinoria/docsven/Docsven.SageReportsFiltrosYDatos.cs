/*
 * Prepares a sales document for printing and for Sage Reports. `_Show_Print` either opens the
 * print form or hands the document to a VFP routine. `_Obtener_Filtros_SageReports` builds one
 * flat dictionary of report parameters. It combines values computed here (currency, masks, bank,
 * deliveries, captions) with dictionaries from the company, customer, header, footer and addons.
 * `_AddValuesToDiccionary` does the merging and throws if a key appears twice.
 * `_Obtener_Datos_SageReports` builds the detail table, one row per valid line, with format masks
 * stored on the columns. It then groups and enriches the rows and drops columns according to
 * global settings read through `EW_GLOBAL` and the `DocPrintVenta` held in `_DocPrint`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.interficies;
using brinoria.functions;
using System.Windows.Forms;
using brinoria.db;
using brinoria.empresa;
using brinoria.cliente;
using brinoria.netvfp;
using brinoria.ewbase;
using System.Collections;
using SEPA = CallaBex.ERP.SEPA;
using brinoria.contabilidad;
using brinoria.docventatpv;
using CallaBex.ERP.SEPA;
using System.IO;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using brinoria.@global;
using brinoria.serie;
using brinoria.lote.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region IDocVenta

        public partial class obveVan<_TipoDocCab, _TipoDocLin, _TipoDocPie> : IDocVenta<_TipoDocCab, _TipoDocLin, _TipoDocPie>
            where _TipoDocCab : IDocVentaCab
            where _TipoDocLin : IDocVentaLin
            where _TipoDocPie : IDocVentaPie
        {
            /// <summary>
            /// Returns whether printing went ahead. The value 2 opens the print form and reports
            /// success only when the form closes with OK. Any other value sends the document to the
            /// VFP function `Imprimir_Facturar_NET`.
            /// </summary>
            bool IDocumentoImprimible._Show_Print(int tnAbrirEn)
            {
                bool res = true;
                if (tnAbrirEn == 2)
                {
                    frmImpAlb f = new frmImpAlb(this, frmImpAlb.CargaTipoFormulario.SegunDocumento);
                    f._ShowDialog();
                    // The form itself does the printing, so the dialog result is the only outcome
                    // kept here.
                    res = f.DialogResult == DialogResult.OK;
                }
                else
                {
                    res = false;
                    object[] parameters = null;
                    bool llMarcarImpreso = true;
                    bool llMarcarEmailEnviado = true;
                    try
                    {
                        // Arguments passed by position to the VFP function: invoice, number joined
                        // to letter, currency, customer, whether the document is an invoice, then
                        // a literal false and the two marking flags, both true.
                        parameters = new object[] { _Cabecera._Factura,
                                                 _Numero + _Letra,
                                                 _Cabecera._Divisa,
                                                 _Cabecera._Cliente,
                                                 (_TipoDocumento == eTipoDocumento.Factura),
                                                 false,
                                                 llMarcarImpreso,
                                                 llMarcarEmailEnviado};

                        if (parameters != null)
                        {
                            // The VFP call returns text, so success means the reply equals "true"
                            // in any letter case. Any other reply, or an exception logged below,
                            // gives false.
                            res = netvfp.NETVFP._Ejecutar_Funcion_VFP("Imprimir_Facturar_NET", parameters, false).ToLower() == "true";
                        }
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                        res = false;
                    }
                }
                return res;
            }

            /// <summary>
            /// Builds the report parameters. Entries from header, customer, company, footer and
            /// addons are merged in that order after the locally computed keys. Every key must be
            /// unique across all of these sources: a clash raises `DuplicateNameException` during
            /// the merge, or `ArgumentException` from a later `Add`. The only exceptions are
            /// `wc_Copia` and `wc_AddonRgpd`, which are handled without `Add`.
            /// </summary>
            public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
            {
                DataTable ltblFiltros = new DataTable();
                string lcMascaraImporte, lcMascaraPrecio;
                bool llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                bool llHeraclass = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                ewMascara DefMascaraImporte = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
                Dictionary<string, object> dicEmpresa = new Dictionary<string, object>();
                Dictionary<string, object> dicCliente = new Dictionary<string, object>();
                Dictionary<string, object> dicCabecera = new Dictionary<string, object>();
                Dictionary<string, object> dicPie = new Dictionary<string, object>();
                Dictionary<string, object> dicFiltros = new Dictionary<string, object>();

                Empresa POEmpresa = Empresa._NewEmpresa(_Empresa);
                dicEmpresa = POEmpresa._Obtener_Filtros_SageReports();

                // Telephone and fax are printed as one value, e.g. "912345678" and "912345679"
                // become "912345678 912345679". The company's own `wc_EmpresaFAX` key is still
                // merged later unchanged.
                if (dicEmpresa.ContainsKey("wc_EmpresaTelf") && dicEmpresa.ContainsKey("wc_EmpresaFAX"))
                    dicEmpresa["wc_EmpresaTelf"] = Convert.ToString(dicEmpresa["wc_EmpresaTelf"]) + " " + Convert.ToString(dicEmpresa["wc_EmpresaFAX"]);
                if (dicEmpresa.ContainsKey("wc_ComentarioAlbaran"))
                    dicFiltros.Add("wc_Comentario", Convert.ToString(dicEmpresa["wc_ComentarioAlbaran"]));

                dicCliente = _Obtener_Filtros_Cliente_SageReports();
                dicCabecera = ((ISageReportsFilterProvider)_Cabecera)._Obtener_Filtros_SageReports(null);
                // "2" marks a report printed as an invoice and "1" any other report type. The cast
                // assumes `_DocPrint` is a `DocPrintVenta`.
                dicFiltros.Add("wn_Tipo", (((DocPrintVenta)_DocPrint)._Tipo_Report == Convert.ToInt32((int)DocPrintVenta.TipoImpresionReport.Factura) ? "2" : "1"));
                dicFiltros.Add("wl_Cajas", (llCajas) ? "true" : "false");

                // Adds the `wc_Banco`, `wc_CuentaBanco` and `wc_InfoAdiFPAG` keys directly, so no
                // provider may supply them.
                _Obtener_Filtros_SageReports_Banco(ref dicFiltros);

                string lsNro = "";
                lsNro = Convert.ToString(_Numero).Trim();
                // With series invoicing on and a non-blank letter, the letter goes before the
                // number. For example, letter "A" and number " 123" give "A 123". Otherwise only
                // the trimmed number is used.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && (!string.IsNullOrEmpty(Convert.ToString(_Letra).Trim())))
                    lsNro = string.Format("{0} {1}", Convert.ToString(_Letra).Trim(), lsNro);
                dicFiltros.Add("wc_Documento", lsNro);
                dicFiltros.Add("wc_Divisa", _Cabecera._oDivisa._Nombre);

                DocPrintVenta POPrint = _DocPrint as DocPrintVenta;
                dicFiltros.Add("wc_DivisaSimbolo", _Cabecera._oDivisa._Simbolo.Trim());
                // A symbol position of 0 maps to "D"; every other value maps to "I".
                dicFiltros.Add("wc_DivisaPosicionSimbolo", (_Cabecera._oDivisa._PosicionSimbolo == 0) ? "D" : "I");
                dicFiltros.Add("wc_DivisaAbrev", _Cabecera._oDivisa._Abrev);
                dicFiltros.Add("wc_DivisaCambio", Convert.ToString(_Cambio));
                dicFiltros.Add("wl_DivisaActiva", "1");

                // The masks become composite format strings. For example, a mask "#,##0.00" yields
                // "{0:#,##0.00}". The currency's own masks apply when the print is in the document
                // currency, otherwise the print settings' masks apply.
                if (POPrint._DivisaActiva)
                {
                    lcMascaraImporte = "{0:" + _Cabecera._oDivisa._MascaraImporte._Mascara_Net + "}";
                    lcMascaraPrecio = "{0:" + _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_Net + "}";
                }
                else
                {
                    lcMascaraImporte = "{0:" + POPrint._Mascara_Importes._Mascara_Net + "}";
                    lcMascaraPrecio = "{0:" + POPrint._Mascara_Precios._Mascara_Net + "}";
                }
                dicFiltros.Add("wc_MascaraImporte", lcMascaraImporte);
                dicFiltros.Add("wc_MascaraPrecio", lcMascaraPrecio);

                // `lsNro` is reused here to hold the captions for the boxes and units columns.
                lsNro = Convert.ToString(EW_GLOBAL._GetVariable("wc_DesCajas")).ToUpper().Trim();
                // With boxes and the torbetro flag both on, the configured box caption is replaced by
                // a fixed label.
                if (llCajas && llHeraclass)
                    lsNro = "Nº AGRUP.";
                dicFiltros.Add("wc_DesCajas", lsNro);
                lsNro = Convert.ToString(EW_GLOBAL._GetVariable("wc_DesUnidades")).ToUpper().Trim();
                // The "UNIDADES" caption is shortened to "UNID." only when boxes are off; any
                // other caption is kept as configured.
                if ((llCajas == false) && (lsNro == "UNIDADES"))
                    lsNro = "UNID.";
                dicFiltros.Add("wc_DesUnidades", lsNro);

                if (tdicParametros == null)
                    tdicParametros = new Dictionary<string, object>();

                // When the header has `_Env_cli`, the print settings' valued and VAT-breakdown
                // flags overwrite whatever the caller passed. The footer and addons below receive
                // these values. Removing first lets the `Add` replace an existing entry.
                if (!string.IsNullOrEmpty(Convert.ToString(_Cabecera._Env_cli)))
                {
                    if (tdicParametros.ContainsKey("_Valorado")) tdicParametros.Remove("_Valorado");
                    tdicParametros.Add("_Valorado", _DocPrint._Valorado);

                    if (tdicParametros.ContainsKey("_IVA_Desglosado")) tdicParametros.Remove("_IVA_Desglosado");
                    tdicParametros.Add("_IVA_Desglosado", _DocPrint._IVA_Desglosado);
                }

                // The signature file path is empty unless a signature was captured for a TPV
                // document.
                dicFiltros.Add("wc_Firma", _GetFileFirma());
                // The footer gets the possibly updated parameters, so its totals follow the valued
                // and VAT-breakdown flags decided above.
                dicPie = ((ISageReportsFilterProvider)_Pie)._Obtener_Filtros_SageReports(tdicParametros);

                _AddValuesToDiccionary(dicCabecera, ref dicFiltros);
                _AddValuesToDiccionary(dicCliente, ref dicFiltros);
                _AddValuesToDiccionary(dicEmpresa, ref dicFiltros);
                _AddValuesToDiccionary(dicPie, ref dicFiltros);

                // Si está activa la impresión de entregas a cuenta que aparezquen los datos de entregas a cuenta
                if (_DocPrint._Valorado && tdicParametros.ContainsKey("_ImprimirEntregaCuentaTickets") && Convert.ToBoolean(tdicParametros["_ImprimirEntregaCuentaTickets"]) && _Entregas.Count > 0)
                {
                    decimal ldcTotalEntregas, ldcTotalPendiente;
                    string lcCadenaEntregaCuenta_Fecha = "";
                    string lcCadenaEntregaCuenta_Importe = "";
                    ldcTotalEntregas = _TotalEntregas();
                    // The pending amount is the document total minus the deliveries. For example,
                    // a total of 100 with deliveries of 30 and 20 leaves 50.
                    ldcTotalPendiente = _Pie._TotalDocumento - ldcTotalEntregas;

                    dicFiltros.Add("wc_EntregasActivo", "true");
                    // Deliveries are sorted by date, then by line. Dates and amounts are built as
                    // two parallel newline-separated lists, so entry n of one matches entry n of
                    // the other.
                    foreach (IEntregasDoc loEntrega in _Entregas.OrderBy(loEntrega => loEntrega._Fecha).ThenBy(loEntrega => loEntrega._Linea).ToList())
                    {
                        lcCadenaEntregaCuenta_Fecha += string.Format("{0}{1}", string.IsNullOrEmpty(lcCadenaEntregaCuenta_Fecha) ? string.Empty : Environment.NewLine, loEntrega._Fecha.ToShortDateString());
                        lcCadenaEntregaCuenta_Importe += string.Format("{0}{1}", string.IsNullOrEmpty(lcCadenaEntregaCuenta_Importe) ? string.Empty : Environment.NewLine, _Cabecera._oDivisa._MascaraImporte.StringFormatNet(loEntrega._Importe));
                    }
                    dicFiltros.Add("wc_EntregasFecha", lcCadenaEntregaCuenta_Fecha);
                    dicFiltros.Add("wc_EntregasImporte", lcCadenaEntregaCuenta_Importe);
                    dicFiltros.Add("wc_EntregasTotal", _Cabecera._oDivisa._MascaraImporte.StringFormatNet(ldcTotalEntregas));
                    dicFiltros.Add("wc_EntregasPendiente", _Cabecera._oDivisa._MascaraImporte.StringFormatNet(ldcTotalPendiente));
                }
                else
                {
                    dicFiltros.Add("wc_EntregasActivo", "false");
                    dicFiltros.Add("wc_EntregasFecha", "");
                    dicFiltros.Add("wc_EntregasImporte", "");
                    dicFiltros.Add("wc_EntregasTotal", "0");
                    dicFiltros.Add("wc_EntregasPendiente", "0");
                }
                string lcRegMercantil = "";

                // The mercantile registry comes from the global variable if it is not blank,
                // otherwise it is looked up for the company. With no company it stays empty.
                if (!string.IsNullOrEmpty(_Empresa))
                {
                    lcRegMercantil = Convert.ToString(EW_GLOBAL._GetVariable("wc_RegMercantil"));
                    lcRegMercantil = (!string.IsNullOrWhiteSpace(lcRegMercantil)) ? lcRegMercantil : FUNCTIONS._ObtenerRegistroMercantil(_Empresa);
                }

                dicFiltros.Add("wc_RegMercantil", lcRegMercantil);

                // Added as empty first and then overwritten by indexer, so it exists even with no
                // addons. Overwriting cannot clash with an addon's merge, because the addon merges
                // run afterwards.
                dicFiltros.Add("wc_AddonRgpd", "");

                // Each addon that provides report filters adds its keys. A failure in one addon,
                // including a duplicate key, is reported through `_Addons_Messagebox` and the loop
                // continues. Keys merged before the failure stay in the dictionary.
                if (_Addons.Count > 0)
                {
                    dicFiltros["wc_AddonRgpd"] = (_Addons.ContainsKey("RGPD")) ? "1" : "";

                    Dictionary<string, object> dicAddon = null;
                    foreach (KeyValuePair<string, object> kvAddon in _Addons)
                    {
                        try
                        {
                            if (kvAddon.Value is ISageReportsFilterProvider)
                            {
                                dicAddon = ((ISageReportsFilterProvider)kvAddon.Value)._Obtener_Filtros_SageReports(tdicParametros);
                                _AddValuesToDiccionary(dicAddon, ref dicFiltros);
                            }
                        }
                        catch (Exception ex)
                        {
                            _Addons_Messagebox(kvAddon.Key, "_Obtener_Filtros_SageReports", ex.Message);
                        }
                    }
                }


                dicFiltros.Add("wc_EmpresaFacebook", POEmpresa._Facebook_URL);
                dicFiltros.Add("wc_EmpresaTwiter", POEmpresa._Twitter_URL);

                // `wc_Copia` may come from one of the merged providers. If none supplied it, an
                // empty value is added.
                if (!dicFiltros.ContainsKey("wc_Copia"))
                {
                    dicFiltros.Add("wc_Copia", string.Empty);
                }

                return dicFiltros;
            }
            /// <summary>
            /// Returns a path to the signature image, or "". It does so only when digital signature
            /// is enabled, the document is a TPV ticket and the ePad capturer is active. Any
            /// exception also gives "".
            /// </summary>
            private string _GetFileFirma()
            {
                string lcFile = "";
                try
                {

                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_fdigital")) && (object)this is obveVanTPV)
                    {
                        EscaneoFirma_ePad EscaneoFirma_ePad = new EscaneoFirma_ePad();
                        if (EscaneoFirma_ePad._Activat)
                        {
                            // The cast goes through dynamic because the generic type cannot be
                            // cast statically to obveVanTPV. The 'is' check above ensures it
                            // succeeds at run time.
                            obveVanTPV lodoc = (dynamic)this;
                            EscaneoFirma_ePad._Documento = lodoc;
                            lcFile = EscaneoFirma_ePad._Te_Firma("");
                            // Only the file name of the captured file is kept and re-rooted under
                            // the "temp" folder of `wc_PathInicio`. For example, "C:\x\f.png"
                            // becomes `wc_PathInicio`\temp\f.png.
                            if (!string.IsNullOrEmpty(lcFile))
                            {
                                FileInfo lofileinfo = new FileInfo(lcFile);
                                lcFile = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_PathInicio")), "temp", lofileinfo.Name);
                            }
                        }
                    }

                }
                catch
                {
                    lcFile = "";
                }
                return lcFile;

            }
            /// <summary>
            /// Adds bank name, formatted account and payment-method extra info to the filters. All
            /// three keys are always added; they stay empty when the header has no payment method.
            /// The bank lookup runs only for non-cash methods, and only its first row is used.
            /// </summary>
            public virtual void _Obtener_Filtros_SageReports_Banco(ref Dictionary<string, object> ldicFiltros)
            {
                string lsBanco, lsCuenta, lcInfoAdiFpag = string.Empty;
                FormaDePago lofpago;
                lsBanco = lsCuenta = "";
                if (!string.IsNullOrWhiteSpace(_Cabecera._FormaPago))
                {
                    lofpago = new FormaDePago(_Cabecera._FormaPago);
                    lsBanco = lsCuenta = "";
                    if (!lofpago._Efectivo)
                    {
                        DataTable ltblBanco = FUNCTIONS._ImprBanco(_Empresa, _Cabecera._oCliente._Codigo, 3, _Numero, "", _Letra);
                        if (ltblBanco.Rows.Count > 0)
                        {
                            DocPrintVenta POPrint = _DocPrint as DocPrintVenta;

                            if (POPrint == null)
                                throw new NullReferenceException("_Obtener_Datos_SageReports: No se ha podido convertir IDocPrint a ewDocPrint.");

                            // The bank name column is "nombre" when the result has one, otherwise
                            // "banco".
                            lsBanco = Convert.ToString(ltblBanco.Rows[0][ltblBanco.Columns.Contains("nombre") ? "nombre" : "banco"]);

                            // The account is built from the IBAN and account columns. Whether it
                            // is printed decrypted follows the print settings.
                            lsCuenta = CuentaBancaria._FormateaCuentaBancaria(Convert.ToString(ltblBanco.Rows[0]["IBAN"]), Convert.ToString(ltblBanco.Rows[0]["CUENTAIBAN"]), true,
                                                                                POPrint._Imprimir_Cuenta_Bancaria_Desencriptada);
                        }
                    }

                    lcInfoAdiFpag = lofpago._Info_adi;
                }
                ldicFiltros.Add("wc_Banco", lsBanco);
                ldicFiltros.Add("wc_CuentaBanco", lsCuenta);
                ldicFiltros.Add("wc_InfoAdiFPAG", lcInfoAdiFpag);
            }

            /// <summary>
            /// Copies every entry of `toFuente` into `toDestino`. It returns true when all keys
            /// were new. On the first key already present it throws `DuplicateNameException`, and
            /// entries copied before that key remain in the destination.
            /// </summary>
            protected bool _AddValuesToDiccionary(Dictionary<string, object> toFuente, ref Dictionary<string, object> toDestino)
            {
                bool toRes = true;
                foreach (KeyValuePair<string, object> item in toFuente)
                {
                    if (!toDestino.ContainsKey(item.Key))
                    {
                        toDestino.Add(item.Key, item.Value);
                    }
                    else
                    {
                        toRes = false;
                        throw new DuplicateNameException(string.Concat("Clave diccionario filtros duplicada: ", item.Key));
                    }
                }
                return toRes;
            }

            /// <summary>
            /// Builds the line table for the report. Each valid line becomes one row with code,
            /// description, quantities, prices, discounts, VAT data and optional series and lot
            /// text. The table is then optionally grouped, completed by the additional and
            /// article-reference steps, and trimmed of columns that settings turn off. The cast to
            /// `DocPrintVenta` must succeed, otherwise it throws.
            /// </summary>
            public virtual DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros)
            {
                string lsSeries;
                DataTable ltblSeries = new DataTable();
                DataRow ldrLinea;

                bool llContieneSeries = false, llLoteGrupos = false;

                DocPrintVenta POPrint = _DocPrint as DocPrintVenta;

                if (POPrint == null)
                    throw new NullReferenceException("_Obtener_Datos_SageReports: No se ha podido convertir IDocPrint a ewDocPrint.");

                bool llHeraclass = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                bool llColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
                bool llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                bool llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                bool llImprimirValorado = false, llImprimirIVADesglosado = false,
                     llAgruparLinea = false, llImprimirSeries = false, llImprimirLotes = false;
                int lntReport = 0;
                string lcIdioma = "";


                // Each flag comes from the parameters when present, else from the print settings.
                // With null parameters every flag stays false and the language empty, so prices,
                // series and lots are not printed.
                if (tdicParametros != null)
                {
                    llImprimirValorado = (tdicParametros.ContainsKey("_Valorado")) ?
                                         Convert.ToBoolean(tdicParametros["_Valorado"]) : POPrint._Valorado;
                    llImprimirIVADesglosado = (tdicParametros.ContainsKey("_IVA_Desglosado")) ?
                                              Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]) : _DocPrint._IVA_Desglosado;
                    llAgruparLinea = (tdicParametros.ContainsKey("_Agrupar_Articulo")) ?
                                     Convert.ToBoolean(tdicParametros["_Agrupar_Articulo"]) : POPrint._Agrupar_Articulo;
                    llImprimirSeries = (tdicParametros.ContainsKey("_Imprimir_Series")) ?
                                       Convert.ToBoolean(tdicParametros["_Imprimir_Series"]) : POPrint._Imprimir_Series;
                    llImprimirLotes = (tdicParametros.ContainsKey("_Imprimir_Lotes")) ?
                                       Convert.ToBoolean(tdicParametros["_Imprimir_Lotes"]) : POPrint._Imprimir_Lotes;
                    lntReport = (tdicParametros.ContainsKey("_Tipo_Report")) ?
                                Convert.ToInt32(tdicParametros["_Tipo_Report"]) : POPrint._Tipo_Report;
                    lcIdioma = (tdicParametros.ContainsKey("_Idioma")) ?
                                Convert.ToString(tdicParametros["_Idioma"]) : POPrint._Idioma;
                }

                // Numeric columns store their .NET format mask in the "Mascara" extended property
                // for the report to apply. "precio" and "importe" use the currency masks when the
                // print is in the document currency. The "mon" columns always use the print's
                // price mask.
                ltblSeries.Columns.Add("codigo", typeof(string));
                ltblSeries.Columns.Add("descripcion", typeof(string));
                ltblSeries.Columns.Add("peso", typeof(decimal));
                ltblSeries.Columns["peso"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Pesos._Mascara_Net);
                ltblSeries.Columns.Add("color", typeof(string));
                ltblSeries.Columns.Add("talla", typeof(string));
                ltblSeries.Columns.Add("unidades", typeof(decimal));
                ltblSeries.Columns["unidades"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Unidades._Mascara_Net);
                ltblSeries.Columns.Add("cajas", typeof(decimal));
                ltblSeries.Columns["cajas"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Cajas._Mascara_Net);
                ltblSeries.Columns.Add("precio", typeof(decimal));
                ltblSeries.Columns["precio"].ExtendedProperties.Add("Mascara", (POPrint._DivisaActiva) ? _Cabecera._oDivisa._MascaraPrecioVenta._Mascara_Net : POPrint._Mascara_Precios._Mascara_Net);
                ltblSeries.Columns.Add("preciomon", typeof(decimal));
                ltblSeries.Columns["preciomon"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Precios._Mascara_Net);
                ltblSeries.Columns.Add("dto1", typeof(decimal));
                ltblSeries.Columns["dto1"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Porcentajes._Mascara_Net);
                ltblSeries.Columns.Add("dto2", typeof(decimal));
                ltblSeries.Columns["dto2"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Porcentajes._Mascara_Net);
                ltblSeries.Columns.Add("importe", typeof(decimal));
                ltblSeries.Columns["importe"].ExtendedProperties.Add("Mascara", (POPrint._DivisaActiva) ? _Cabecera._oDivisa._MascaraImporte._Mascara_Net : POPrint._Mascara_Importes._Mascara_Net);
                ltblSeries.Columns.Add("importemon", typeof(decimal));
                ltblSeries.Columns["importemon"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Precios._Mascara_Net);
                ltblSeries.Columns.Add("importeiva", typeof(decimal));
                ltblSeries.Columns["importeiva"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Precios._Mascara_Net);
                ltblSeries.Columns.Add("series", typeof(string));
                ltblSeries.Columns.Add("lotes", typeof(string));
                ltblSeries.Columns.Add("linia", typeof(string));
                ltblSeries.Columns.Add("ubica", typeof(string));
                ltblSeries.Columns.Add("escandal", typeof(string));
                ltblSeries.Columns.Add("almacen", typeof(string));
                ltblSeries.Columns.Add("percen_iva", typeof(decimal));
                ltblSeries.Columns["percen_iva"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Porcentajes._Mascara_Net);
                ltblSeries.Columns.Add("percen_recarg_iva", typeof(decimal));
                ltblSeries.Columns["percen_recarg_iva"].ExtendedProperties.Add("Mascara", POPrint._Mascara_Porcentajes._Mascara_Net);
                ltblSeries.Columns.Add("tipo_iva", typeof(string));
                ltblSeries.Columns.Add("pverde", typeof(decimal));

                // Both checks run once for the whole document. The per-line series and lot work
                // below runs only if the document has any.
                llContieneSeries = _Contiene_Series();
                llLoteGrupos = _Contiene_Lotes();

                foreach (_TipoDocLin item in _Lineas)
                {

                    IDocVentaLin linea = item as IDocVentaLin;


                    if (!_ValidaLineaSageReports(linea))
                        continue; //Si la línea no es valida para sage reports, la salva -> no se inserta.

                    ldrLinea = ltblSeries.NewRow();

                    //CÓDIGO

                    string codigo = linea._Articulo;
                    ldrLinea["codigo"] = (string.IsNullOrEmpty(codigo.Trim())) ? linea._Articulo : codigo;
                    ldrLinea["descripcion"] = linea._Definicion.Trim();

                    // With a language set and an article on the line, the article's translated
                    // definition replaces the line text if it is not blank.
                    if (!string.IsNullOrWhiteSpace(lcIdioma) && !string.IsNullOrWhiteSpace(linea._Articulo))
                    {
                        string lcDescrip = linea._oArticulo._Idiomas._ObtenerDefinicion(lcIdioma).TrimEnd();

                        if (!string.IsNullOrWhiteSpace(lcDescrip))
                        {
                            ldrLinea["descripcion"] = lcDescrip;
                        }
                    }

                    ldrLinea["series"] = string.Empty;
                    ldrLinea["lotes"] = string.Empty;

                    if (llImprimirSeries && llContieneSeries)
                    {
                        DataTable tblSeries = new DataTable();
                        bool llResultado = false;


                        // Series are read only for TPV, deposit and quotation lines. Any other
                        // line type leaves `llResultado` false and gets no series text.
                        if (linea is obveVanLinTPV)
                        {
                            llResultado = ((obveVanLinTPV)linea).__Contiene_Series(ref tblSeries);
                        }
                        else if (linea is obveVanLinDEPOSITO)
                        {
                            llResultado = ((obveVanLinDEPOSITO)linea).__Contiene_Series_Deposito(ref tblSeries);
                        }
                        else if (linea is obveVanLinPRESUP)
                        {
                            llResultado = ((obveVanLinPRESUP)linea).__Contiene_Series(ref tblSeries);
                        }
                        if (llResultado && tblSeries.Rows.Count > 0)
                        {

                            bool llMontaje = false;
                            lsSeries = string.Empty;

                            // Serial numbers are joined with ", ". If any row is flagged MODELO,
                            // the label becomes "MONTAJES" instead of "SERIES".
                            foreach (DataRow ldrSerie in tblSeries.Rows)
                            {
                                if (!string.IsNullOrEmpty(lsSeries))
                                {
                                    lsSeries += ", ";
                                }
                                lsSeries += Convert.ToString(ldrSerie["SERIE"]).Trim();

                                if (Convert.ToBoolean(ldrSerie["MODELO"]))
                                {
                                    llMontaje = true;
                                }

                            }

                            // When grouping by article, the series go to their own column for the
                            // grouping step. Otherwise they are appended to the description on a
                            // new line. For example, "Drill", "SERIES: S1, S2".
                            if (llAgruparLinea)
                            {
                                ldrLinea["series"] = lsSeries;
                            }
                            else
                            {
                                ldrLinea["descripcion"] = string.Format("{0}{1}{2}: {3}", ldrLinea["descripcion"], Environment.NewLine, llMontaje ? "MONTAJES" : "SERIES", lsSeries);
                            }
                        }
                    }

                    if (llImprimirLotes && llLoteGrupos)
                    {
                        ewMascara losMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
                        ewMascara losMascaraKilos = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));

                        bool lnMostrarLotesAgrupados = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Lot_Imp_Agru"));
                        bool lnSinCaducidad = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sinCaducidad"));
                        decimal ldnValorAuxiliar = 0;
                        DataTable tblLotes = new DataTable();
                        bool llResultado = false;


                        // Lots are read only for TPV and deposit lines.
                        if (linea is obveVanLinTPV)
                        {
                            llResultado = ((obveVanLinTPV)linea).__Contiene_Lotes(ref tblLotes);
                        }
                        else if (linea is obveVanLinDEPOSITO)
                        {
                            llResultado = ((obveVanLinDEPOSITO)linea).__Contiene_Lotes(ref tblLotes);
                        }
                        if (llResultado && tblLotes.Rows.Count > 0)
                        {
                            ldnValorAuxiliar = 0;
                            lsSeries = string.Empty;
                            // In the detailed layout each lot gets its own line with optional
                            // expiry date, units and, when non-zero, weight. For example, "L1
                            // (01/02/2030) U: 5". In the grouped layout (`wl_Lot_Imp_Agru`) lots
                            // are comma-separated, with expiry only and no quantities.
                            foreach (DataRow ldrLote in tblLotes.Rows)
                            {
                                if (!string.IsNullOrEmpty(lsSeries))
                                {
                                    if (!lnMostrarLotesAgrupados)
                                    {
                                        lsSeries += Environment.NewLine;
                                    }
                                    else
                                    {
                                        lsSeries += ", ";
                                    }
                                }

                                lsSeries += Convert.ToString(ldrLote["LOTE"]).Trim();
                                if (!lnSinCaducidad)
                                {
                                    if (tblLotes.Columns.Contains("CADUCIDAD") && ldrLote["CADUCIDAD"] != DBNull.Value)
                                    {
                                        lsSeries += " (" + Convert.ToDateTime(ldrLote["CADUCIDAD"]).ToShortDateString() + ")";
                                    }
                                }
                                if (!lnMostrarLotesAgrupados)
                                {
                                    ldnValorAuxiliar = Convert.ToDecimal(ldrLote["UNIDADES"]);
                                    lsSeries += " U: " + ldnValorAuxiliar.ToString(losMascaraUnidades._Mascara_Net);
                                    if (_llPeso && tblLotes.Columns.Contains("PESO") && ldrLote["PESO"] != DBNull.Value && Convert.ToDecimal(ldrLote["PESO"]) != 0)
                                    {
                                        ldnValorAuxiliar = Convert.ToDecimal(ldrLote["PESO"]);
                                        lsSeries += " P: " + ldnValorAuxiliar.ToString(losMascaraKilos._Mascara_Net);
                                    }
                                }
                            }

                            if (llAgruparLinea)
                            {
                                ldrLinea["lotes"] = lsSeries;
                            }
                            else
                            {
                                // The lot label is the configured `wc_deflote` caption in upper
                                // case, placed on a new line after the description.
                                ldrLinea["descripcion"] = string.Format("{0}{1}{2}: {3}", ldrLinea["descripcion"], Environment.NewLine, Convert.ToString(EW_GLOBAL._GetVariable("wc_deflote")).ToUpper(), lsSeries);
                            }
                        }
                    }

                    bool llIvaInc = _Cabecera._IvaInc;

                    ldrLinea["peso"] = (llPeso) ? linea._Peso : 0;
                    ldrLinea["color"] = (llColor) ? linea._Color.Trim() : string.Empty;
                    ldrLinea["talla"] = (llColor) ? linea._Talla.Trim() : string.Empty;
                    ldrLinea["unidades"] = linea._Unidades;
                    ldrLinea["cajas"] = (llCajas) ? linea._Cajas : 0;

                    // VAT-inclusive headers take the VAT-inclusive price and amount. Precio and
                    // importe are in the document currency when the print uses it, while the "mon"
                    // columns always hold the base values. Unvalued prints get zeros.
                    if (llIvaInc)
                    {
                        ldrLinea["precio"] = (llImprimirValorado) ? ((POPrint._DivisaActiva) ? linea._PrecioDivisaIva : linea._PrecioIva) : 0;
                        ldrLinea["importe"] = (llImprimirValorado) ? ((POPrint._DivisaActiva) ? linea._ImporteDivisaIva : linea._ImporteIva) : 0;
                        ldrLinea["preciomon"] = (llImprimirValorado) ? linea._PrecioIva : 0;
                        ldrLinea["importemon"] = (llImprimirValorado) ? linea._ImporteIva : 0;
                    }
                    else
                    {
                        ldrLinea["precio"] = (llImprimirValorado) ? ((POPrint._DivisaActiva) ? linea._PrecioDivisa : linea._Precio) : 0;
                        ldrLinea["importe"] = (llImprimirValorado) ? ((POPrint._DivisaActiva) ? linea._ImporteDivisa : linea._Importe) : 0;
                        ldrLinea["preciomon"] = (llImprimirValorado) ? linea._Precio : 0;
                        ldrLinea["importemon"] = (llImprimirValorado) ? linea._Importe : 0;
                    }

                    ldrLinea["importeiva"] = (llImprimirValorado) ? linea._ImporteDivisaIva : 0;
                    ldrLinea["dto1"] = (llImprimirValorado) ? linea._Dto1 : 0;
                    ldrLinea["dto2"] = (llImprimirValorado) ? linea._Dto2 : 0;
                    ldrLinea["linia"] = linea._Linea;
                    ldrLinea["ubica"] = linea._oArticulo._Ubicacion;
                    ldrLinea["escandal"] = linea._Escandal;
                    // A new row has no warehouse yet, so the header warehouse is filled in.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(ldrLinea["almacen"]))) ldrLinea["almacen"] = _Cabecera._Almacen;

                    ldrLinea["pverde"] = (llImprimirValorado) ? linea._PuntoVerde : 0;
                    _AddInfoIVA(linea, ldrLinea, llImprimirValorado);

                    ltblSeries.Rows.Add(ldrLinea);
                }

                // Grouping replaces the table with the grouped result. The additional and
                // article-reference steps that follow work on whichever table remains.
                if (llAgruparLinea)
                {
                    ltblSeries = _AgruparDatosSageReports(ltblSeries);
                }
                _Obtener_Datos_SageReports_Adicional(ltblSeries);
                _UsarRefereciaArticulo(_Lineas as IEnumerable<IDocVentaLin>, ref ltblSeries);

                // The series column is dropped after grouping and the extra steps have used it;
                // the lots column stays in the result.
                ltblSeries.Columns.Remove("series");

                if (!llPeso)
                    ltblSeries.Columns.Remove("peso");

                if (!llColor)
                {
                    ltblSeries.Columns.Remove("color");
                    ltblSeries.Columns.Remove("talla");
                }

                if (!llCajas)
                    ltblSeries.Columns.Remove("cajas");

                // The caller can turn discounts off for tickets. Otherwise `wn_vAlbDtos` decides:
                // 0 drops both discount columns, 1 keeps only the first, and any other value keeps
                // both.
                if (tdicParametros != null && tdicParametros.ContainsKey("_DtoAparecerEnTickets") && Convert.ToBoolean(tdicParametros["_DtoAparecerEnTickets"]) == false)
                {
                    ltblSeries.Columns.Remove("dto1");
                    ltblSeries.Columns.Remove("dto2");
                }
                else
                {
                    switch (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_vAlbDtos")))
                    {
                        case 0:
                            ltblSeries.Columns.Remove("dto1");
                            ltblSeries.Columns.Remove("dto2");
                            break;
                        case 1:
                            ltblSeries.Columns.Remove("dto2");
                            break;
                    }
                }

                // Green-point data is added only for valued prints, matching the "pverde" values
                // set per line.
                if (llImprimirValorado)
                {
                    ObtenerDatosSageReportsPuntoVerde(ltblSeries);
                }

                return ltblSeries;
            }
        }
        #endregion
    }
}
