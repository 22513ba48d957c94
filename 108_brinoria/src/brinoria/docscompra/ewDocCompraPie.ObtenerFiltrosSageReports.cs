/*
 * Builds the dictionary of formatted footer strings that a purchase document report reads: totals,
 * early-payment discount, withholding, a per-rate tax breakdown, payments on account and, for
 * delivery notes and invoices, carriage data. Two optional caller flags control the output,
 * "_Valorado" for amounts and "_IVA_Desglosado" for the tax breakdown. When amounts are off, the
 * amount keys are still added but hold empty strings. Amounts use either the print object's amount
 * mask or the header currency's mask, percentages use a separate percentage mask, and withholding
 * is recalculated from the owning document on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;

using Sage.ConnectedServicesHub.Control.Common;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        #region Clase interna Pie
        public partial class ewDocCompraPie : IDocCompraPie, ISageReportsFilterProvider, IGetPropiedades
        {
            #region ISageReportsFilterProvider Members
            /// <summary>
            /// Every key is added with Add, so each key appears once in the result. A null argument
            /// or a dictionary without the flags still returns all common keys, with empty amounts
            /// and "false" for the valued key.
            /// </summary>
            public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
            {
                Dictionary<string, object> vdicDatos = new Dictionary<string, object>();
                bool vl_Valorado = false, vl_Ivadesglosado = false;

                // The purchase print object supplies both the default amount mask and the
                // active-currency flag used throughout the method.
                DocPrintCompra docPrint = _oDocumentoRef._DocPrint as DocPrintCompra;

                // Every value starts empty, so any key whose branch is skipped is still emitted as
                // an empty string rather than left out.
                string vc_Entrega = string.Empty,
                    vc_EntregaBaseIva = string.Empty,
                    vc_BaseIva = string.Empty,
                    vc_TotalBase = string.Empty,
                    vc_TotalDocumento = string.Empty,
                    vc_TotalDocumentoDivisa = string.Empty,
                    vc_IvaPercent = string.Empty,
                    vc_Iva = string.Empty,
                    vc_IvaRecPercent = string.Empty,
                    vc_IvaRec = string.Empty,
                    vc_ProntoPago = string.Empty,
                    vc_ProntoPagoPercent = string.Empty,
                    vc_Portes = string.Empty,
                    vc_PortesImport = string.Empty,
                    vc_CondEnt = string.Empty,
                    vc_GastosNF = string.Empty,
                    vc_KmDestino = string.Empty,
                    vc_KmFrontera = string.Empty,
                    vc_RetenPercent = string.Empty,
                    vc_RetenNombre = string.Empty,
                    vc_Reten = string.Empty,
                    vc_Pais = string.Empty,
                    vc_PortesImportDivisa = string.Empty;

                #region Gestión filtro

                // Each flag stays false when the dictionary is null or its key is missing.
                // Convert.ToBoolean accepts a bool or a string such as "true".
                if (tdicParametros != null)
                {
                    if (tdicParametros.ContainsKey("_Valorado"))
                    {
                        vl_Valorado = Convert.ToBoolean(tdicParametros["_Valorado"]);
                    }
                    if (tdicParametros.ContainsKey("_IVA_Desglosado"))
                    {
                        vl_Ivadesglosado = Convert.ToBoolean(tdicParametros["_IVA_Desglosado"]);
                    }
                }

                #endregion

                ewMascara mascara = docPrint._Mascara_Importes;

                // With a foreign currency active, the header currency's mask replaces the default
                // one for most amounts below.
                if (docPrint._DivisaActiva)
                {
                    mascara = _oDocumentoRef._Cabecera._oDivisa._MascaraImporte;
                }

                // The percentage mask is used for discount, withholding and tax rates so they
                // format differently from money amounts.
                ewMascara mascaraDto = new ewMascara(KeyDiccionarioMascara.wc_tpc);

                if (vl_Valorado)
                {
                    #region Importes

                    vc_TotalBase = mascara.StringFormatNet(_TotalBase);
                    vc_TotalDocumento = mascara.StringFormatNet(_TotalDocumento);
                    // Unlike the other totals, this one always uses the print object's default
                    // mask, even when a currency is active.
                    vc_TotalDocumentoDivisa = docPrint._Mascara_Importes.StringFormatNet(_TotalImporteDivisa);

                    // The early-payment strings are filled for any nonzero total, negative or
                    // positive, and stay empty at zero.
                    if (Math.Abs(_TotalPP) != 0M)
                    {
                        vc_ProntoPago = mascara.StringFormatNet(_TotalPP);
                        vc_ProntoPagoPercent = mascaraDto.StringFormatNet(_DtoPP);
                    }

                    decimal vImporteRetencion = 0.0M;
                    decimal vRetencionPorcen = 0.0M;
                    string vRetencionTipo = "";

                    // A fresh calculator runs against the whole document on each call, so the
                    // printed withholding reflects the document's current state.
                    clsRetencionCompras retencion = new clsRetencionCompras();
                    retencion._Calcular_Retencion(_oDocumentoRef, null);

                    vImporteRetencion = retencion._ImporteRetencion;
                    vRetencionPorcen = retencion._RetencionPorcen;
                    vRetencionTipo = retencion._RetencionTipo;

                    // Only a nonzero withholding amount fills the three strings. Otherwise the
                    // percentage and type read from the calculator are not emitted.
                    if (retencion._ImporteRetencion != 0)
                    {
                        vc_Reten = mascara.StringFormatNet(vImporteRetencion);
                        vc_RetenPercent = mascaraDto.StringFormatNet(vRetencionPorcen);
                        vc_RetenNombre = vRetencionTipo;
                    }

                    retencion = null;

                    // The breakdown needs the flag and at least one row. Columns are read by
                    // position: 1 base, 2 rate, 3 tax, 4 surcharge rate, 5 surcharge. Column 0 is
                    // not read.
                    if (_Iva != null
                        && _Iva.Rows.Count > 0
                        && vl_Ivadesglosado)
                    {
                        string stitu = "";
                        foreach (DataRow vrwDr in _Iva.Rows)
                        {
                            stitu = mascara.StringFormatNet(Convert.ToDecimal(vrwDr[1]));
                            // Values are joined with newlines, so two rows give the first value, a
                            // line break, then the second. Each of the five strings then lines up
                            // row for row in the report.
                            vc_BaseIva = vc_BaseIva + (string.IsNullOrEmpty(vc_BaseIva) ? stitu : string.Format("{0}{1}", Environment.NewLine, stitu));

                            stitu = mascaraDto.StringFormatNet(Convert.ToDecimal(vrwDr[2]));
                            vc_IvaPercent = vc_IvaPercent + (string.IsNullOrEmpty(vc_IvaPercent) ? stitu : string.Format("{0}{1}", Environment.NewLine, stitu));

                            stitu = mascara.StringFormatNet(Convert.ToDecimal(vrwDr[3]));
                            vc_Iva = vc_Iva + (string.IsNullOrEmpty(vc_Iva) ? stitu : string.Format("{0}{1}", Environment.NewLine, stitu));

                            stitu = mascaraDto.StringFormatNet(Convert.ToDecimal(vrwDr[4]));
                            vc_IvaRecPercent = vc_IvaRecPercent + (string.IsNullOrEmpty(vc_IvaRecPercent) ? stitu : string.Format("{0}{1}", Environment.NewLine, stitu));

                            stitu = mascara.StringFormatNet(Convert.ToDecimal(vrwDr[5]));
                            vc_IvaRec = vc_IvaRec + (string.IsNullOrEmpty(vc_IvaRec) ? stitu : string.Format("{0}{1}", Environment.NewLine, stitu));
                        }
                    }

                    decimal vTotalEntregas = 0.0M, vBaseEntregas = 0.0M, vIvaEntregas = 0.0M;
                    // The entry amounts are summed. With no entries, the total is zero and is
                    // still formatted and emitted.
                    foreach (IEntregasDoc item in _oDocumentoRef._Entregas)
                    {
                        vTotalEntregas += item._Importe;
                    }
                    
                    vc_Entrega = mascara.StringFormatNet(vTotalEntregas);

                    // The explanatory text needs both the global "wl_entfac" setting and at least
                    // one entry. Its numbers use plain decimal formatting, not the mask.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac")) && _oDocumentoRef._Entregas.Count > 0)
                    {
                        string sBaseIva = string.Format("Importe de las entregas a cuenta. Base: {0} - Iva: {1}", vBaseEntregas, vIvaEntregas);
                        vc_EntregaBaseIva = sBaseIva;
                    }
                }

                #endregion

                vdicDatos.Add(KeyDiccionarioSageReports.wc_Entrega, vc_Entrega);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_EntregaBaseIva, vc_EntregaBaseIva);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_TotalBase, vc_TotalBase);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_TotalDocumento, vc_TotalDocumento);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_TotalDocumentoDivisa, vc_TotalDocumentoDivisa);

                vdicDatos.Add(KeyDiccionarioSageReports.wc_BaseIva, vc_BaseIva);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_IvaPercent, vc_IvaPercent);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_Iva, vc_Iva);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_IvaRecPercent, vc_IvaRecPercent);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_IvaRec, vc_IvaRec);
                // The tax label comes from a global variable and is added whether or not amounts
                // are shown.
                vdicDatos.Add(KeyDiccionarioSageReports.wc_Impuesto, Convert.ToString(EW_GLOBAL._GetVariable(KeyDiccionarioTablas.wc_iva)));
                vdicDatos.Add(KeyDiccionarioSageReports.wc_ProntoPago, vc_ProntoPago);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_ProntoPagoPercent, vc_ProntoPagoPercent);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_RetenPercent, vc_RetenPercent);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_RetenNombre, vc_RetenNombre);
                vdicDatos.Add(KeyDiccionarioSageReports.wc_Reten, vc_Reten);

                // These three keys are always emitted as empty strings.
                vdicDatos.Add(KeyDiccionarioSageReports.wc_TotalDocSinRetNoFisc, "");
                vdicDatos.Add(KeyDiccionarioSageReports.wc_RetNoFisc, "");
                vdicDatos.Add(KeyDiccionarioSageReports.wc_RetNoFiscNombre, "");

                // The flag is stored as the lowercase text "true" or "false", not as a bool.
                vdicDatos.Add(KeyDiccionarioSageReports.wl_Valorado, vl_Valorado ? "true" : "false");

                // Carriage keys are added only for delivery notes and invoices. For other document
                // types these keys are absent, so a reader must check that they exist.
                if (this._oDocumentoRef is ewDocCompraALBARAN
                    || this._oDocumentoRef is ewDocCompraFACTURA)
                {
                    vc_Portes = vc_PortesImport = vc_CondEnt = vc_Pais = vc_GastosNF =
                        vc_KmDestino = vc_KmFrontera = vc_PortesImportDivisa = "";

                    // The displayed carriage amount is the currency amount when a currency is
                    // active and the base amount otherwise. The companion value below always holds
                    // the base amount, formatted with the same mask.
                    vc_PortesImport = mascara.StringFormatNet(docPrint._DivisaActiva ?
                        this._Portes._ImporteDivisa : this._Portes._Importe);

                    vc_PortesImportDivisa = mascara.StringFormatNet(this._Portes._Importe);

                    string vc_PortesImportAux;
                    if (docPrint._DivisaActiva)
                    {
                        // Without a symbol, the currency abbreviation follows the amount after a
                        // space. Otherwise, position Derecha gives amount then symbol and any
                        // other position gives symbol then amount, both without a space. For
                        // example, amount "12,50" with symbol "$" on the left gives "$12,50".
                        if (string.IsNullOrWhiteSpace(_oDocumentoRef._Cabecera._oDivisa._Simbolo))
                        {
                            vc_PortesImportAux = string.Format("{0} {1}", vc_PortesImport, _oDocumentoRef._Cabecera._oDivisa._Abrev);
                        }
                        else
                        {
                            vc_PortesImportAux = string.Format(
                                (_oDocumentoRef._Cabecera._oDivisa._PosicionSimbolo == DerechaIzquierda.Derecha ? "{0}{1}" : "{1}{0}"),
                                vc_PortesImport,
                                _oDocumentoRef._Cabecera._oDivisa._Simbolo);
                        }
                    }
                    else
                    {
                        vc_PortesImportAux = vc_PortesImport;
                    }

                    // Carriage type 1 is printed as after early payment, and every other value as
                    // before.
                    vc_Portes = string.Format("* PORTES {0} {1}",
                        vc_PortesImportAux,
                        (_Portes._Tipo_Portes == 1 ? "DESPUÉS DE P.P." : "ANTES DE P.P"));

                    vc_CondEnt = _Portes._Condiciones_Entrega;
                    vc_Pais = _Portes._Pais;
                    vc_GastosNF = mascara.StringFormatNet(_Portes._GastosNF);
                    // Truncation drops the fraction, so 12.9 km prints as "12". Convert.ToString
                    // then applies the current culture.
                    vc_KmDestino = Convert.ToString(Math.Truncate(_Portes._KmDestino));
                    vc_KmFrontera = Convert.ToString(Math.Truncate(_Portes._KmFrontera));

                    vdicDatos.Add(KeyDiccionarioSageReports.wc_PortesImport, vc_PortesImport);
                    vdicDatos.Add(KeyDiccionarioSageReports.wc_PortesImportDivisa, vc_PortesImportDivisa);
                    vdicDatos.Add(KeyDiccionarioSageReports.wc_Portes, vc_Portes);
                    vdicDatos.Add(KeyDiccionarioSageReports.wc_CondEnt, vc_CondEnt);
                    vdicDatos.Add(KeyDiccionarioSageReports.wc_GastosNF, vc_GastosNF);
                    vdicDatos.Add(KeyDiccionarioSageReports.wc_KmDestino, vc_KmDestino);
                    vdicDatos.Add(KeyDiccionarioSageReports.wc_KmFrontera, vc_KmFrontera);
                    vdicDatos.Add(KeyDiccionarioSageReports.wc_Pais, vc_Pais);

                }
                // The caller receives the dictionary, and all of its values are strings.
                return vdicDatos;
            }
            #endregion
        }
        #endregion
    }

}
