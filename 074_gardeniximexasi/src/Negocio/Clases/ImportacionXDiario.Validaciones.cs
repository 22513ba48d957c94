/*
 * Runs a set of checks over the lines of an imported journal entry and returns a message text for
 * each one, an empty string when the check finds nothing. Entry-wide checks take the whole list of
 * lines. They cover certifiable invoice series, entries that mix purchase and sale invoices, and
 * corrective-invoice data. Per-line checks apply only to lines that _EsLineaConFactura accepts,
 * and some of them take the line by ref and reset unsupported SII codes to 0 as well as reporting
 * them. The list of non-certifiable letters is cached in loLetrasNOcert after the first query, so
 * later calls reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using CallaBex.S50.Addons;
using brinoria.empresa;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases

{
    public partial class ImportacionXDiario : brinoria.interficies.IMethodFind, brinoria.interficies.IEventos 

    {
        #region Validaciones

        public partial class Validaciones
        {
            /// <summary>
            /// Rejects the entry when a line's invoice series is one of the letters the addon
            /// database lists as non-certifiable. The check only runs when the addon is registered
            /// and its instance has _Activar set and _ImportarFacturasCertAsistente cleared.
            /// Otherwise the result stays empty.
            /// </summary>
            [ExcludeFromCodeCoverage]
            private string _ValidaSerieDocumento(List<ILineaAsiento> toLineas)
            {
                string lcResultado = "";
                // Solo en FACTUCERT. Si Asi200.Exe no tiene registrada la definición del tipo de documento de Factucert, retornará ''
                if(CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("FACTUCERT") != null)
                {
                    dynamic loFactucert = ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._Addons["FACTUCERT"];
                    if (loFactucert._Activar && !loFactucert._ImportarFacturasCertAsistente)
                    {
                        DataTable DT = new DataTable();
                        // The letter list is loaded once and kept. If the query fails, the list
                        // stays empty but non-null, so it is not queried again and later calls
                        // skip the check.
                        if (loLetrasNOcert == null)
                        {
                            // Selects only letters whose no_cert, terceros and ter_no_env flags
                            // are all 0. Values are trimmed so they compare equal to trimmed line
                            // data.
                            string lcSql = "Select fcletras.letra From " + DB.SQLDatabase("FACTUCERT", "fcletras") + " Where fcletras.no_cert = 0 and fcletras.terceros = 0 and fcletras.ter_no_env = 0 ";
                            loLetrasNOcert = new List<string>();
                            if (DB.SQLExec(lcSql, ref DT))
                            {
                                foreach (DataRow DR in DT.Rows)
                                {
                                    loLetrasNOcert.Add(DR[0].ToString().Trim());
                                }
                            }
                        }
                        if (loLetrasNOcert != null && loLetrasNOcert.Count() > 0)
                        {
                            // Each line's series is taken by priority: _SerieFactura if not blank;
                            // else _Factura if not blank and not "0"; else _FacturaExterna; else
                            // _Documento. Except for _SerieFactura, the first two characters are
                            // used, or one if the value is a single character. _Documento needs at
                            // least two. For example, with a blank series and _Factura "A123",
                            // "A1" is looked up. The Select repeats the same priority, so the
                            // message shows the series that matched.
                            var lcSeries = toLineas.Where(loLin => string.IsNullOrEmpty(loLin._SerieFactura.Trim()) ? string.IsNullOrEmpty(loLin._Factura.Trim()) || loLin._Factura.Trim() == "0" ? string.IsNullOrEmpty(loLin._FacturaExterna.Trim()) ? !string.IsNullOrEmpty(loLin._Documento.Trim()) && loLin._Documento.Trim().Length > 1 && loLetrasNOcert.Contains(loLin._Documento.Trim().Substring(0, 2)) : loLetrasNOcert.Contains(loLin._FacturaExterna.Trim().Length == 1 ? loLin._FacturaExterna.Trim().Substring(0, 1) : loLin._FacturaExterna.Trim().Substring(0, 2)) : loLetrasNOcert.Contains(loLin._Factura.Trim().Length == 1 ? loLin._Factura.Trim().Substring(0, 1) : loLin._Factura.Trim().Substring(0, 2)) : loLetrasNOcert.Contains(loLin._SerieFactura.Trim()))
                                        .Select(loLin => !string.IsNullOrEmpty(loLin._SerieFactura.Trim()) ? loLin._SerieFactura.Trim() : !string.IsNullOrEmpty(loLin._Factura.Trim()) && loLin._Factura.Trim() != "0" ? loLin._Factura.Trim().Length == 1 ? loLin._Factura.Trim().Substring(0, 1) : loLin._Factura.Trim().Substring(0, 2) : !string.IsNullOrEmpty(loLin._FacturaExterna.Trim()) ? loLin._FacturaExterna.Trim().Length == 1 ? loLin._FacturaExterna.Trim().Substring(0, 1) : loLin._FacturaExterna.Trim().Substring(0, 2) : !string.IsNullOrEmpty(loLin._Documento.Trim()) && loLin._Documento.Trim().Length > 1 ? loLin._Documento.Trim().Substring(0, 2) : "").Distinct().ToList();
                            // Only the first distinct matching series is named in the message,
                            // even when several lines match.
                            if (lcSeries.Count > 0)
                            {
                                lcResultado = String.Format("No se puede importar el asiento porque la serie de la factura '{0}' es certificable", lcSeries[0].ToString());
                            }
                        }
                    }
                }
                return lcResultado;
            }

            /// <summary>
            /// Rejects an entry that looks like both a purchase and a sale invoice. The check is
            /// skipped when any line's account starts with "129".
            /// </summary>
            private string _ValidaFacturaCompraVenta(List<ILineaAsiento> toLineas)
            {
                string lcResultado = "";
                if (!(toLineas.Where(loLin => loLin._Cuenta.StartsWith("129")).Count() > 0)
                    && _EsFacturaCompra(toLineas) && _EsFacturaVenta(toLineas))
                {
                    lcResultado = string.Format("Es un asiento multifactura que contiene documentos de compra y venta, dicho tipo de asientos no se pueden generar en {0}.", _cProducto);
                }
                return lcResultado;
            }

            /// <summary>
            /// Applies only when some line is marked _Rectificada with _TipoOperacion "D" and
            /// carries a rectified invoice number or external number other than blank or "0".
            /// Otherwise it returns an empty string at once.
            /// </summary>
            private string _ValidaRectificativa(List<ILineaAsiento> toLineas, Enums.AsientoFactura toAsientoFactura)
            {
                string lcResultado = "";
                var loLineas = toLineas.Where(lin => (lin._Rectificada && lin._TipoOperacion == "D") && ((!string.IsNullOrEmpty(lin._NumeroFacturaRectificada.Trim()) && lin._NumeroFacturaRectificada != "0") || (!string.IsNullOrEmpty(lin._FacturaExternaRectificada.Trim()) && lin._FacturaExternaRectificada != "0")));
                if (loLineas == null || (loLineas != null && loLineas.Count() <= 0)) return "";

                // Distinct values are compared untrimmed. Two different rectified numbers, or two
                // different external ones, reject the entry with the first message.
                List<string> facturas = loLineas.Where(lin => !string.IsNullOrEmpty(lin._NumeroFacturaRectificada.Trim()) && lin._NumeroFacturaRectificada != "0").Select(lin => lin._NumeroFacturaRectificada).Distinct().ToList();
                List<string> facturasex = loLineas.Where(lin => !string.IsNullOrEmpty(lin._FacturaExternaRectificada.Trim()) && lin._FacturaExternaRectificada != "0").Select(lin => lin._FacturaExternaRectificada).Distinct().ToList();
                if ((facturas != null && facturas.Count() > 1) || (facturasex != null && facturasex.Count() > 1))
                {
                    lcResultado = String.Format("El asiento tiene informados diferentes números de factura rectificada y no se puede importar ya que en un asiento de factura rectificativa solo se debería rectificar una factura.", _cProducto);
                    return lcResultado;
                }
                // This second test looks at all lines, not just the rectifying ones. More than one
                // distinct _Factura or _FacturaExterna (ignoring blank and "0") means several
                // invoices, which cannot carry rectification data.
                List<string> facturaAExterna = toLineas.Where(lin => !string.IsNullOrEmpty(lin._Factura.Trim()) && lin._Factura != "0").Select(lin => lin._Factura).Distinct().ToList();
                List<string> facturaFactExt = toLineas.Where(lin => !string.IsNullOrEmpty(lin._FacturaExterna.Trim()) && lin._FacturaExterna != "0").Select(lin => lin._FacturaExterna).Distinct().ToList();
                if ((facturaAExterna != null && facturaAExterna.Count() > 1) || (facturaFactExt != null && facturaFactExt.Count() > 1))
                {
                    lcResultado = String.Format("En {0} no se puede informar datos de facturas rectificadas si el asiento contiene varias facturas.", _cProducto);
                    return lcResultado;
                }
                return lcResultado;
            }
            /// <summary>
            /// A purchase needs two things. One line's account must start with the input-VAT
            /// prefix, with a counterpart that is not "REGULARIZACI" (compared upper-cased).
            /// Another line's account must have its first three characters in _CuentasProveedor.
            /// _EsFacturaVenta mirrors this with the output-VAT prefix and _CuentasCliente.
            /// </summary>
            private bool _EsFacturaCompra(List<ILineaAsiento> toLineas)
            {
                return (toLineas.Where(loLin => loLin._Cuenta.StartsWith(_cCuentaIvaSoportado) && loLin._ContraPartidaIVA.ToUpper() != "REGULARIZACI").Count() > 0 && toLineas.Where(loLin => loLin._Cuenta.Trim().Length > 2 && _CuentasProveedor.Contains(loLin._Cuenta.Substring(0, 3))).Count() > 0);
            }
            private bool _EsFacturaVenta(List<ILineaAsiento> toLineas)
            {
                return (toLineas.Where(loLin => loLin._Cuenta.StartsWith(_cCuentaIvaRepercutido) && loLin._ContraPartidaIVA.ToUpper() != "REGULARIZACI").Count() > 0 && toLineas.Where(loLin => loLin._Cuenta.Trim().Length > 2 && _CuentasCliente.Contains(loLin._Cuenta.Substring(0, 3))).Count() > 0);
            }
            /// <summary>
            /// Produces warnings for sale invoice lines only. The first branch fires when _Factura
            /// is null or empty and the trimmed _FacturaExterna is longer than _nLenNumFraIVAReper.
            /// The second fires when a series and a real invoice number are given but _llSerFact is
            /// off.
            /// </summary>
            private string _ValidaNumeroFactura(ILineaAsiento toLinea, Enums.AsientoFactura toAsientoFactura)
            {
                string lcResultado = "";

                if (_EsLineaConFactura(toLinea))
                {
                    if (toAsientoFactura == Enums.AsientoFactura.Venta && string.IsNullOrEmpty(toLinea._Factura) && !string.IsNullOrEmpty(toLinea._FacturaExterna.Trim()) && toLinea._FacturaExterna.Trim().Length > _nLenNumFraIVAReper)
                    {
                        lcResultado = string.Format("Número de factura de venta con longitud superior a {0} dígitos. " +
                            "Como número de factura se usarán los últimos díez " +
                            "dígitos del valor en FACTURAEX y en el caso que ya exista una factura con dicho " +
                            "número CONTADOR + / + los últimos 8 dígitos del valor en FACTURAEX y " +
                            "que el valor de facturaex se informará en campo de factura original de {1}", _nLenNumFraIVAReper, _cProducto);
                    }
                    else if (toAsientoFactura == Enums.AsientoFactura.Venta && !string.IsNullOrEmpty(toLinea._SerieFactura) && !_llSerFact && !string.IsNullOrEmpty(toLinea._Factura.Trim()) && toLinea._Factura.Trim() != "0")
                    {
                        lcResultado = "En el asiento viene informada la posición SERIE pero en Sage 50 no se trabaja con series en facturas. Se recomienda activar la opción ‘TRABAJAR CON SERIES DE FACTURAS’ en pestaña Opciones del mantenimiento de empresa.";
                    }
                }
                return lcResultado;
            }

            /// <summary>
            /// Clears unsupported SII regime keys on the passed line and explains why. At most one
            /// key is cleared and one message returned per call.
            /// </summary>
            private string _ValidaClaveTrascendencia(ref ILineaAsiento toLinea, Enums.AsientoFactura toAsientoFactura)
            {
                string lcResultado = "";
                if (_EsLineaConFactura(toLinea))
                {
                    string lcTipoClave = Convert.ToString(toLinea._SIITipoClave).Trim();
                    string lcTipoClave1 = Convert.ToString(toLinea._SIITipoClave1).Trim();
                    // Additional key 1 is only kept alongside principal key 7. With principal 3
                    // and additional 5, additional becomes 0 and the method returns before the
                    // purchase or sale lists are checked.
                    if (toLinea._SIITipoClave1 > 0 && toLinea._SIITipoClave != 7)
                    {
                        toLinea._SIITipoClave1 = 0;
                        lcResultado = "No es posible gestionar la clave de régimen especial o trascendencia adicional 1 ya que la clave principal indicada debería ser la 7. Se descartará el valor de la clave adicional 1 y sólo se tendrá en cuenta la clave principal indicada.";
                        return lcResultado;
                    }
                    if (toAsientoFactura == Enums.AsientoFactura.Compra)
                    {
                        var lcClaver = new List<string> { "4", "5", "6", "12" };
                        var lcClaver1 = new List<string> { "2", "3", "5", "6", "7", "8", "9", "10", "12", "13" };

                        // Keys are compared as trimmed decimal text. For example, a purchase line
                        // with principal key 12 becomes 0. The principal key wins: if it is
                        // cleared, additional key 1 is not examined in the same call.
                        if (toLinea._SIITipoClave > 0 && lcClaver.Contains(lcTipoClave))
                        {
                            toLinea._SIITipoClave = 0;
                            lcResultado = String.Format("La clave de régimen especial o trascendencia ({0}) no es gestionada por {1}.", lcTipoClave, _cProducto);
                        }
                        else if (toLinea._SIITipoClave1 > 0 && lcClaver1.Contains(lcTipoClave1))
                        {
                            toLinea._SIITipoClave1 = 0;
                            lcResultado = String.Format("La clave de régimen especial o trascendencia adicional 1 ({0}) no es gestionada por {1}.", lcTipoClave1, _cProducto);
                        }
                    }
                    else if (toAsientoFactura == Enums.AsientoFactura.Venta)
                    {
                        var lcClaver = new List<string> { "4", "5", "6", "9", "13", "16" };
                        var lcClaver1 = new List<string> { "3", "5", "6", "7", "8", "9", "10", "11", "14", "16", "17" };

                        if (toLinea._SIITipoClave > 0 && lcClaver.Contains(lcTipoClave))
                        {
                            toLinea._SIITipoClave = 0;
                            lcResultado = String.Format("La clave de régimen especial o trascendencia ({0}) no es gestionada por {1}.", lcTipoClave, _cProducto);
                        }
                        else if (toLinea._SIITipoClave1 > 0 && lcClaver1.Contains(lcTipoClave1))
                        {
                            toLinea._SIITipoClave1 = 0;
                            lcResultado = String.Format("La clave de régimen especial o trascendencia adicional 1 ({0}) no es gestionada por {1}.", lcTipoClave1, _cProducto);
                        }
                    }
                }
                return lcResultado;
            }
            /// <summary>
            /// For purchases, SII invoice types 3 and 4 are reset to 0 with a message. Sale types
            /// are left untouched.
            /// </summary>
            private string _ValidaTipoFactura(ref ILineaAsiento toLinea, Enums.AsientoFactura toAsientoFactura)
            {
                string lcResultado = "";

                if (_EsLineaConFactura(toLinea))
                {
                    string lcSIITipoFact = Convert.ToString(toLinea._SIITipoFact).Trim(); 
                    if (toAsientoFactura==Enums.AsientoFactura.Compra)
                    {
                        var lcClaver = new List<string> { "3", "4" };

                        if (toLinea._SIITipoFact > 0 && lcClaver.Contains(lcSIITipoFact))
                        {
                            toLinea._SIITipoFact = 0;
                            lcResultado = String.Format("El tipo de factura ({0}) no es gestionado por {1}.", lcSIITipoFact, _cProducto);
                        }
                    }
                    else
                    {
                        // gestiona todos los de venta
                    }
                }
                return lcResultado;
            }

            /// <summary>
            /// Only reports, without changing the line. When a cost-based amount and additional key
            /// 2 are both present, only the cost message is returned.
            /// </summary>
            private string _ValidaDatosSII(ref ILineaAsiento toLinea, Enums.AsientoFactura toAsientoFactura)
            {
                string lcResultado = "";

                if (_EsLineaConFactura(toLinea))
                {
                    if (toLinea._SIIImpCoste != 0.0m)
                    {
                        lcResultado = String.Format("Se ha encontrado una base imponible a coste. Este campo no es gestionado por {0} y no se importará.", _cProducto);
                    }
                    else if (toLinea._SIITipoClave2 > 0)
                    {
                        lcResultado = String.Format("Se ha encontrado una clave de régimen especial o trascendencia adicional 2. Este campo no es gestionado por {0} y no se importará.", _cProducto);
                    }
                }
                return lcResultado;
            }
            /// <summary>
            /// SII status 6 on an invoice line rejects the whole entry.
            /// </summary>
            private string _ValidaEstadoSII(ILineaAsiento toLinea)
            {
                string lcResultado = "";
                if (_EsLineaConFactura(toLinea) && toLinea._SIIEstado == 6)
                {
                    lcResultado = "No es posible importar el asiento porque está marcado en el fichero como eliminado según estado del SII.";
                }
                return lcResultado;
            }

        }
        #endregion
    }
}
