/*
 * Validates the lines of imported journal entries and returns message text for each check, where
 * an empty string means the check passed. For lines on VAT or surcharge accounts, _ValidaDocumento
 * builds an invoice key and checks it against the known invoice lists and against keys already
 * seen in the file. The helpers it calls can blank the key, rewrite the message number or mark the
 * line's _ExisteFactura flag. The entry-level checks compare operation types, debit and credit
 * totals, dates, rectified invoice dates and currencies, and _ValidaExisteDivisa and _ValidaDivisa
 * also write the chosen currency into each line's _DivisaImportada. DigitosCuentasEstandard fills
 * the VAT prefixes that EsCuentaIva reads, so it must run before _ValidaIVAContrapartida.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        public partial class Validaciones
        {
            /// <summary>
            /// Builds one invoice key per VAT line and checks it for duplicates, returning an error
            /// or an empty string. A sales key is the series padded to 2 characters plus the number
            /// left-padded to fill _nLenNumFraIVAReper: with length 10, series "A" and number "15"
            /// give "A " + "      15". A purchase key is the number left-padded to
            /// _nLenNumFraIVASopor, then "_" and the VAT counterpart account. For example, "F12"
            /// with length 6 and account 400001 gives "   F12_400001", so equal numbers from
            /// different suppliers do not collide.
            /// </summary>
            [ExcludeFromCodeCoverage]
            string _ValidaDocumento(ILineaAsiento toLinea, AsientoFactura toAsientoFactura)
            {
                List<string> loNumFacturas;
                Dictionary<string, int> loNumFacturasImportadas;
                // Stays empty when no identifier applies, and an empty key skips the duplicate
                // check further down.
                string lcNumFactura = "";
                string lcError = "";
                string lcNumeroFacturaParaMensaje = "";
                if (_EsLineaConFactura(toLinea))
                {
                    // && binds tighter than ||, so this passes when the invoice number is set and
                    // not "0", or when the external number or the document is non-empty. The
                    // external number is not trimmed here, so a blank-only value still enters.
                    if (!string.IsNullOrEmpty(toLinea._Factura.Trim()) && (toLinea._Factura.Trim() != "0") ||
                        !string.IsNullOrEmpty(toLinea._FacturaExterna) || !string.IsNullOrEmpty(toLinea._Documento))
                    {
                        string lcSerieFacturaCompleto ="";
                        // These empty collections are replaced in the sales and purchase branches.
                        // For any other entry kind the key stays empty and they are never
                        // searched.
                        loNumFacturas = new List<string>();
                        loNumFacturasImportadas = new Dictionary<string, int>();
                        if (toAsientoFactura == AsientoFactura.Venta)
                        {
                            // These are references to the shared collections, so the Add further
                            // down records the key for later lines and entries as well.
                            loNumFacturas = _NumFacturasVentas;
                            loNumFacturasImportadas = _NumFacturasVentasImportadas;
                            if (!string.IsNullOrEmpty(toLinea._Factura.Trim()) && (toLinea._Factura.Trim() != "0"))
                            {
                                lcSerieFacturaCompleto = toLinea._SerieFactura.Trim().PadRight(2);
                                // When _bSerFact is false, the number is appended without padding.
                                lcNumFactura = string.Format("{0}{1}", lcSerieFacturaCompleto, _bSerFact ?
                                                            toLinea._Factura.PadLeft(_nLenNumFraIVAReper - lcSerieFacturaCompleto.Length, ' ') : toLinea._Factura);
                            }
                            else if (!string.IsNullOrEmpty(toLinea._Documento.Trim()))
                            {
                                // With no invoice number, the document is used, padded to the full
                                // width with no series part.
                                lcNumFactura = toLinea._Documento.PadLeft(_nLenNumFraIVAReper, ' ');
                            }
                            else if (!string.IsNullOrEmpty(toLinea._FacturaExterna.Trim()))
                            {
                                lcNumFactura = toLinea._FacturaExterna.PadLeft(_nLenNumFraIVAReper, ' ');//puede pasar como sucede en algunas empresas que solo nos traigan el numero de factura de expedicion y no el interno
                            }
                            // For sales, the message shows the padded key as it is.
                            lcNumeroFacturaParaMensaje = lcNumFactura;
                        }
                        else if (toAsientoFactura == AsientoFactura.Compra)
                        {
                            loNumFacturas = _NumFacturasCompras;
                            loNumFacturasImportadas = _NumFacturasComprasImportadas;
                            if (!string.IsNullOrEmpty(toLinea._FacturaExterna.Trim()))
                            {
                                // An external number longer than the purchase field gives an error
                                // and leaves the key empty, so that line skips the duplicate
                                // check.
                                if (toLinea._FacturaExterna.Trim().Length > _nLenNumFraIVASopor)
                                {
                                    lcError = string.Format("La longitud del campo es superior al campo de destino, si quiere importar el asiento debe ampliar el número de factura de compra en {0}", _cProducto);
                                }
                                else
                                {
                                    lcNumFactura = toLinea._FacturaExterna.Trim();
                                }
                            }
                            else if (!string.IsNullOrEmpty(toLinea._Factura.Trim()) && toLinea._Factura != "0")
                            {
                                // Series and number are joined with no padding; the full key is
                                // padded only after this.
                                lcNumFactura = toLinea._SerieFactura.Trim() + toLinea._Factura.Trim();
                            }
                            else
                            {
                                // The document may be empty, which leaves the key empty as well.
                                lcNumFactura = toLinea._Documento.Trim();
                            }
                            if (!string.IsNullOrEmpty(lcNumFactura))
                            {
                                // The message is built before padding, so it shows the plain
                                // number and the supplier.
                                lcNumeroFacturaParaMensaje = string.Format("{0} y proveedor {1}", lcNumFactura, toLinea._ContraPartidaIVA);

                                lcNumFactura = lcNumFactura.PadLeft(_nLenNumFraIVASopor, ' ');
                                lcNumFactura = string.Format("{0}_{1}", lcNumFactura, toLinea._ContraPartidaIVA);
                            }
                        }
                        // _ValidaSerieFactura first resets lcError and may blank lcNumFactura,
                        // which then skips the duplicate check below.
                        if(toAsientoFactura == AsientoFactura.Venta)
                            _ValidaSerieFactura(toLinea, ref lcNumFactura,ref lcError);
                        // A key made only of spaces counts as empty here.
                        if (!string.IsNullOrEmpty(lcNumFactura.Trim()))
                        {
                            // The helper runs only when the direct lookup fails, and on a match it
                            // replaces the number shown in the message.
                            bool llExiste = loNumFacturas.Contains(lcNumFactura) ||
                                ValidarFacturaDocumentoExistenteVenta(toLinea, toAsientoFactura, loNumFacturas, lcNumFactura, ref lcNumeroFacturaParaMensaje);
                            // This call runs every time and can only set llExiste to true, never
                            // clear a match already found.
                            bool llEsFacturaExterna = ValidarFacturaExternaVenta(toLinea, toAsientoFactura, loNumFacturas, lcNumFactura, ref llExiste, ref lcNumeroFacturaParaMensaje);

                            if (llExiste)
                            {
                                // A rectified line identified by an external number is not
                                // rejected when a rectifying-invoice series is configured; it is
                                // only flagged as existing.
                                if (llEsFacturaExterna && !string.IsNullOrWhiteSpace(_oImportacionaXDiario.ConfiguracionImportacion._SerieRectiAsientosFacturaVenta))
                                {
                                    toLinea._ExisteFactura = true;
                                }
                                else
                                {
                                    lcError = string.Format("Ya existe en {1} una factura de {2} con el número {0}.", lcNumeroFacturaParaMensaje, _cProducto, toAsientoFactura == AsientoFactura.Compra ? "compra" : "venta");
                                }
                            }
                            else if (loNumFacturasImportadas.ContainsKey(lcNumFactura))
                            {
                                if (loNumFacturasImportadas[lcNumFactura] != toLinea._Asiento)
                                {
                                    lcError = string.Format("Ya existe en el fichero una factura de {1} con el número {0}.", lcNumeroFacturaParaMensaje.Trim(), (toAsientoFactura == AsientoFactura.Compra ? "compra" : "venta"));
                                }
                            }
                            else
                            {
                                // The first entry that uses a key claims it for the rest of the
                                // import.
                                loNumFacturasImportadas.Add(lcNumFactura, toLinea._Asiento);
                            }
                        }
                    }
                    else
                    {
                        // With no identifiers at all, the series check still runs for sales so it
                        // can report the missing number.
                        if(toAsientoFactura == AsientoFactura.Venta)
                            _ValidaSerieFactura(toLinea, ref lcNumFactura, ref lcError);
                    }
                }
                return lcError;
            }
            /// <summary>
            /// Retries a sales lookup in the series layout when the key came from a 9-character
            /// document and the invoice number is empty or "0". The first character becomes a
            /// 2-wide series: a document "A00000015" is tried as "A " + "00000015". It returns
            /// false and leaves the message unchanged when the rule does not apply.
            /// </summary>
            private bool ValidarFacturaDocumentoExistenteVenta(ILineaAsiento toLinea, AsientoFactura toAsientoFactura, List<string> toNumFacturas, string tcNumFactura, ref string tcNumFacturaTmp)
            {
                if (!_llSerFact || toAsientoFactura != AsientoFactura.Venta)
                    return false;
                
                // An invoice number means the key already has the series layout, so no retry is
                // needed.
                if (NumeroFactura(toLinea))
                    return false;

                bool llExiste = false;
                if (!string.IsNullOrEmpty(toLinea._Documento.Trim()) && toLinea._Documento.Trim().Length == 9)
                {
                    string lcNumeroFactura = tcNumFactura.Trim().Substring(0, 1).PadRight(2) + tcNumFactura.Trim().Substring(1);
                    llExiste = toNumFacturas.Contains(lcNumeroFactura);
                    if (llExiste) tcNumFacturaTmp = lcNumeroFactura;
                }
                return llExiste;
            }
            /// <summary>
            /// Returns true for a rectified sales line of operation type "D" identified only by an
            /// external number of up to 10 characters. For an external number of exactly 9
            /// characters it also tries the series-layout key, as the document retry does, and sets
            /// tlExiste and the message number only when no match was found before.
            /// </summary>
            private bool ValidarFacturaExternaVenta(ILineaAsiento toLinea, AsientoFactura toAsientoFactura, List<string> toNumFacturas, string tcNumFactura, ref bool tlExiste, ref string tcNumFacturaTmp)
            {
                if(!_llSerFact || toAsientoFactura != AsientoFactura.Venta)
                    return false;

                // If an invoice number or a document is present, the key was not built from the
                // external number, so this is not an external-invoice case.
                if (NumeroFactura(toLinea))
                {
                    return false;
                }

                if (NumeroDocumento(toLinea))
                {
                    return false;
                }

                // The 10-character limit matches _ValidaSerieFactura, which reports external
                // numbers longer than 10 when no series is configured.
                bool llEsFacturaExterna = !string.IsNullOrEmpty(toLinea._FacturaExterna.Trim()) &&
                                     toLinea._FacturaExterna.Trim().Length <= 10 && toLinea._Rectificada && toLinea._TipoOperacion == "D";
                if (llEsFacturaExterna && toLinea._FacturaExterna.Trim().Length == 9)
                {
                    string lcNumeroFacturaTmp = tcNumFactura.Trim().Substring(0, 1).PadRight(2) + tcNumFactura.Trim().Substring(1);
                    if (!tlExiste && toNumFacturas.Contains(lcNumeroFacturaTmp))
                    {
                        tlExiste = true;
                        tcNumFacturaTmp = lcNumeroFacturaTmp;
                    }
                }
                return llEsFacturaExterna;                    

            }
            /// <summary>
            /// Same "set and not 0" test as the invoice branch of _ValidaDocumento; blank-only
            /// values count as absent.
            /// </summary>
            bool NumeroFactura(ILineaAsiento toLinea)
            {
                return !string.IsNullOrWhiteSpace(toLinea._Factura) && toLinea._Factura.Trim() != "0";
            }
            bool NumeroDocumento(ILineaAsiento toLinea)
            {
                return !string.IsNullOrWhiteSpace(toLinea._Documento.Trim());
            }

            /// <summary>
            /// A line on a VAT account (by the prefixes in EsCuentaIva) must name a VAT counterpart
            /// account; otherwise it returns an error naming the account.
            /// </summary>
            string _ValidaIVAContrapartida(ILineaAsiento toLinea)
            {
                string lcError = "";
                if (!string.IsNullOrWhiteSpace(toLinea._Cuenta) && EsCuentaIva(toLinea._Cuenta) && string.IsNullOrWhiteSpace(toLinea._ContraPartidaIVA))
                    lcError = "La línea con cuenta de IVA " + toLinea._Cuenta + " no tiene contrapartida.";

                return lcError;
            }

            /// <summary>
            /// For sales with _llSerFact, it rejects entries that the configured internal-counter
            /// series cannot number. It clears tcError on entry, and every rejection also blanks
            /// tcNumeroFactura so the caller skips the duplicate check. Normal lines are checked
            /// against the sales series and rectified lines against the rectifying series. A
            /// rectified line with a series must also have that series marked as rectifying.
            /// </summary>
            void _ValidaSerieFactura(ILineaAsiento toLinea, ref string tcNumeroFactura, ref string tcError)
            {
                tcError = "";
                if (_llSerFact)
                {
                    if (!toLinea._Rectificada)
                    {
                        //Se ha marcado como ventas
                        if (string.IsNullOrWhiteSpace(tcNumeroFactura)
                           && (string.IsNullOrWhiteSpace(_oImportacionaXDiario.ConfiguracionImportacion._SerieAsientosFacturaVenta)))
                        {
                            tcError = "No se importará el asiento porque se trata de un asiento de factura de venta que no tiene informado número de factura. Si quiere importar el asiento vuelva al paso Configuración asientos y seleccione una serie en casilla ‘Serie factura para asignar contador interno’.";
                            tcNumeroFactura = "";
                        }
                        else if ((string.IsNullOrEmpty(toLinea._Factura) || (toLinea._Factura.Trim() == "0")) &&
                         string.IsNullOrWhiteSpace(toLinea._Documento) &&
                         !string.IsNullOrEmpty(toLinea._FacturaExterna.Trim()) &&
                         toLinea._FacturaExterna.Trim().Length > 10 &&
                         string.IsNullOrWhiteSpace(_oImportacionaXDiario.ConfiguracionImportacion._SerieAsientosFacturaVenta))
                        {
                            tcError = "No se importará el asiento porque se trata de un asiento de factura de venta que solo tiene informado número de factura expedición. Si quiere importar el asiento vuelva al paso Configuración asientos y seleccione una serie en casilla ‘Serie factura para asignar contador interno’.";
                            tcNumeroFactura = "";
                        }
                    }
                    else
                    {
                        //Se ha marcado como rectificativa
                        if (string.IsNullOrWhiteSpace(tcNumeroFactura)
                           && (string.IsNullOrWhiteSpace(_oImportacionaXDiario.ConfiguracionImportacion._SerieRectiAsientosFacturaVenta)))
                        {
                            tcError = "No se importará el asiento porque se trata de un asiento de factura de venta que no tiene informado número de factura. Si quiere importar el asiento vuelva al paso Configuración asientos y seleccione una serie en casilla ‘Serie factura rectificativa para asignar contador interno’.";
                            tcNumeroFactura = "";
                            // Returns early so a rejected rectified line does not go on to the
                            // series lookup.
                            return;
                        }
                        else if ((string.IsNullOrEmpty(toLinea._Factura) || (toLinea._Factura.Trim() == "0")) &&
                            string.IsNullOrWhiteSpace(toLinea._Documento) &&
                            !string.IsNullOrEmpty(toLinea._FacturaExterna.Trim()) &&
                            toLinea._FacturaExterna.Trim().Length > 10 &&
                            string.IsNullOrWhiteSpace(_oImportacionaXDiario.ConfiguracionImportacion._SerieRectiAsientosFacturaVenta))
                        {
                            tcError = "No se importará el asiento porque se trata de un asiento de factura de venta que solo tiene informado número de factura expedición. Si quiere importar el asiento vuelva al paso Configuración asientos y seleccione una serie en casilla ‘Serie factura rectificativa para asignar contador interno’.";
                            tcNumeroFactura = "";
                            return;
                        }

                        // The rectifying-series lookup runs only when the line carries a series.
                        if (!string.IsNullOrWhiteSpace(toLinea._SerieFactura))
                        {
                            bool llSerieRectificativa = false;
                            Dictionary<string, object> TabLetrasRectificativas =
                                    DB.SQLREGValor("letras", "codigo", toLinea._SerieFactura, "COMUNES");
                            // The series counts as rectifying when the returned dictionary is not
                            // null, its codigo is not blank and its fact_rect converts to true.
                            llSerieRectificativa = TabLetrasRectificativas != null &&
                                !string.IsNullOrWhiteSpace(Convert.ToString(TabLetrasRectificativas["codigo"])) &&
                                Convert.ToBoolean(TabLetrasRectificativas["fact_rect"]);
                            if (!llSerieRectificativa)
                            {
                                // As a second source, the series is looked up among the model 340
                                // rows of the current company, quoted through DB.SQLString, in the
                                // GESTION data. Any non-blank letra returned accepts it.
                                string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                                llSerieRectificativa = !string.IsNullOrWhiteSpace(Convert.ToString(
                                      DB.SQLValor("modrecti", "modelo = '340' AND empresa = " + DB.SQLString(lcEmpresa) + " AND letra", toLinea._SerieFactura, "letra", "GESTION")));
                            }
                            if (!llSerieRectificativa)
                            {
                                tcError = "No se puede importar el asiento porque se trata de asiento de factura de venta rectificativa y la serie de la factura no está configurada como serie para facturas rectificativas.";
                                tcNumeroFactura = "";
                            }
                        }
                    }
                }
                return;
            }

            /// <summary>
            /// Valida que una línea se traspasa con factura
            /// </summary>
            bool _EsLineaConFactura(ILineaAsiento toLinea)
            {
                return toLinea._Cuenta.StartsWith(_cCuentaIvaRepercutido) ||
                    toLinea._Cuenta.StartsWith(_cCuentaIvaSoportado) ||
                    toLinea._Cuenta.StartsWith(_cCuentaRecargoSoportado) ||
                    toLinea._Cuenta.StartsWith(_cCuentaRecargoRepercutido);

            }

            #region "Validaciones de otras casuisticas"

            /// <summary>
            /// Only lines on accounts in _TiposIVA with one of the listed operation types count;
            /// other types are ignored. Two lines typed "R" pass, but one "R" and one "S" give two
            /// distinct types and an error.
            /// </summary>
            string _ValidaTipoOperacion(List<ILineaAsiento> toLineas)
            {
                string lcError = "";
                List<string> loTiposOperacion = new List<string>() { "R", "S", "T", "U", "V", "W","Q"};
                if (toLineas.Where(loLin => !string.IsNullOrEmpty(loLin._TipoOperacion.Trim())
                && _TiposIVA.ContainsKey(loLin._Cuenta)
                && loTiposOperacion.Contains(loLin._TipoOperacion.Trim()))
                          .Select(loLin => loLin._TipoOperacion.Trim())
                          .Distinct().ToList().Count > 1)
                    lcError = string.Format("Hay diferentes tipos de operación en el asiento y {0} solo permite un tipo de operación diferente por asiento", _cProducto);

                return lcError;
            }

            /// <summary>
            /// Decimal sums are compared exactly: debit 100.00 against credit 99.99 fails, and the
            /// message shows both totals.
            /// </summary>
            string _ValidaDescuadre(List<ILineaAsiento> toLineas)
            {
                string lcError = "";

                if (toLineas.Sum(lin => lin._Haber) != toLineas.Sum(lin => lin._Debe))
                    lcError = string.Format("El asiento está descuadrado. Los importes del debe ({0}) y del haber ({1}) no coinciden. Revise los datos del fichero.", toLineas.Sum(lin => lin._Debe),
                        toLineas.Sum(lin => lin._Haber));

                return lcError;
            }

            /// <summary>
            /// Groups lines by their exact _Fecha value; more than one group produces the warning
            /// text.
            /// </summary>
            string _ValidaFechasLineas(List<ILineaAsiento> toLineas)
            {
                string lcError = "";

                if (toLineas.GroupBy(loLin => loLin._Fecha).Select(g => new { g.Key }).Count() > 1)
                    lcError = "El asiento tiene lineas con fechas diferentes, se utilizará la del primer registro";

                return lcError;
            }

            /// <summary>
            /// Asigna a las líneas el código de divisa relacionado con las divisas de la empresa (soporta: _DivisaImportada) y retorna el aviso de la validación
            /// </summary>
            string _ValidaExisteDivisa(List<ILineaAsiento> toLineas)
            {
                string lcCodigoDivisa = "";
                string lcError = "";

                List<ILineaAsiento> loLineasConDivisanoZero = toLineas.Where(loLin => loLin._DivisaDebe != decimal.Zero || loLin._DivisaHaber != decimal.Zero).ToList();

                if (loLineasConDivisanoZero.Count > 0)
                {
                    lcCodigoDivisa = ((LineaAsiento)toLineas.First())._oDatosAsiento._DivisaImportada;

                    if (!string.IsNullOrEmpty(lcCodigoDivisa) && lcCodigoDivisa != _cMonedaEmpresa)
                    {
                        List<string> loDivisaEncontrada = _Divisas.AsEnumerable().Where(
                            loRow => Convert.ToString(loRow["CODIGO"]).Trim() == lcCodigoDivisa || Convert.ToString(loRow["ABREV"]).Trim() == lcCodigoDivisa || Convert.ToString(loRow["ISO"]).Trim() == lcCodigoDivisa
                            ).Select(loRow => Convert.ToString(loRow["CODIGO"])).ToList();


                        if (loDivisaEncontrada.Count == 0)
                        {
                            lcError = string.Format("La divisa de un asiento no se ha podido relacionar con divisa de {0}. Se traspasará el asiento pero como si fuera en euros.", _cProducto);
                            lcCodigoDivisa = _cMonedaEmpresa;
                        }
                        else
                        {
                            lcCodigoDivisa = (loDivisaEncontrada.First());
                        }
                    }
                    else
                    {
                        // This branch is reached when the code is empty or equals the company
                        // currency. With no configured default currency it uses the company
                        // currency; otherwise it leaves the code blank.
                        if (string.IsNullOrEmpty(_oImportacionaXDiario.ConfiguracionImportacion._DivisaAsientosSinDivisa.Trim()))
                        {
                            lcCodigoDivisa = _cMonedaEmpresa;
                            lcError = "Se importará el asiento en euros porque la divisa de la configuración no esta informada.";
                        }
                        else
                        {
                            lcError = "Se importará el asiento con la divisa de la configuración.";
                            lcCodigoDivisa = "";
                        }

                        lcError = string.Format("Si se va a importar un asiento que tiene importes en divisa, pero no viene informado código de divisa y la misma cuenta en el fichero de cuentas tampoco tiene divisa informada o no hay fichero de cuentas y la cuenta en {0} tiene asignada divisa euro. {1}", _cProducto, lcError);
                    }
                }
                else
                {
                    // Entries with no foreign amounts are set to the company currency with no
                    // message.
                    lcCodigoDivisa = _cMonedaEmpresa;
                }

                // Every line of the entry receives the same code, including lines with no foreign
                // amounts.
                foreach (LineaAsiento loLin in toLineas)
                {
                    loLin._oDatosAsiento._DivisaImportada = lcCodigoDivisa;
                }

                return lcError;
            }

            /// <summary>
            /// Looks only at rectified lines of type "D" that name a rectified invoice, internal or
            /// external, that is not blank and not "0". If any of them has
            /// _FechaFactRectifComoFechaAsi set, it returns the warning; otherwise it returns
            /// empty.
            /// </summary>
            string _ValidaFechaRectificativa(List<ILineaAsiento> toLineas)
            {
                string lcError = "";

                List<ILineaAsiento> loLineasRecti = toLineas.Where(lin => (lin._Rectificada && lin._TipoOperacion == "D" &&
                   ((!string.IsNullOrEmpty(lin._NumeroFacturaRectificada.Trim())) && (lin._NumeroFacturaRectificada != "0") ||
                    (!string.IsNullOrEmpty(lin._FacturaExternaRectificada.Trim())) && (lin._FacturaExternaRectificada != "0"))))
                    .ToList();

                if (loLineasRecti == null || (loLineasRecti != null && loLineasRecti.Count <= 0)) return "";

                List<ILineaAsiento> loLineasFraRectMalFechada = null;
                
                loLineasFraRectMalFechada = loLineasRecti.Where(lin => lin._FechaFactRectifComoFechaAsi).ToList();

                if (loLineasFraRectMalFechada != null && loLineasFraRectMalFechada.Count >= 1)
                {
                    lcError = "Se importará como fecha de factura rectificada la fecha de asiento porque la fecha incluida en posición Fecha factura rectificada no tiene el formato válido.";
                    return lcError;
                }
                return lcError;
            }

            /// <summary>
            /// Requires all lines with foreign amounts to resolve to one currency. The source is
            /// the line's own _Divisa, then the account's currency in
            /// _oImportacionaXDiario._Cuentas excluding accounts validated as errors, then the
            /// _Cuentas row as "DIVISA_ISO_ABREV". The first currency found is kept in loDivisas
            /// and lcError, and a different one throws, which the catch turns into the
            /// different-currencies message. If every check passes, lcError is written to all
            /// lines, so entries with no foreign amounts get an empty code.
            /// </summary>
            string _ValidaDivisa(List<ILineaAsiento> toLineas)
            {
                string lcError = "";
                string lcTipoValidacion = "";
                List<string> loDivisas = new List<string>();

                List<ILineaAsiento> loLineasConDivisanoZero = toLineas.Where(loLin => loLin._DivisaDebe != decimal.Zero || loLin._DivisaHaber != decimal.Zero).ToList();

                try
                {
                    if (loLineasConDivisanoZero.Count > 0)
                    {
                        foreach (ILineaAsiento loLin in loLineasConDivisanoZero)
                        {
                            string lcLineaDivisa = loLin._Divisa.Trim();
                            //Comprobar si la divisa de la línea del txt es vacía ó si la cuenta no tiene divisa.
                            if (string.IsNullOrEmpty(lcLineaDivisa))
                            {
                                List<ILineaCuenta> loCuentas = _oImportacionaXDiario._Cuentas.Where(loCuenta => loCuenta._Codigo == loLin._Cuenta
                                && loCuenta._Validacion != TipoValidacion.Error).ToList();
                                string lcDivisaCuenta = loCuentas.Count > 0 ? loCuentas.First()._Divisa.Trim() : string.Empty;

                                if (!string.IsNullOrEmpty(lcDivisaCuenta)) //Si la cuenta tiene divisa se valida ésta.
                                {
                                    if (!loDivisas.Contains(lcDivisaCuenta) && loDivisas.Count == 0)
                                    {
                                        loDivisas.Add(lcDivisaCuenta);
                                        lcError = lcDivisaCuenta;
                                    }
                                    else if (!loDivisas.Contains(lcDivisaCuenta) && loDivisas.Count > 0)
                                    {
                                        throw new Exception();
                                    }
                                }
                                else if (_Cuentas.ContainsKey(loLin._Cuenta)) //Se busca la divisa de la cuenta en el fichero de cuentas.
                                {
                                    DataRow dr = _Cuentas[loLin._Cuenta];
                                    string lcDivisaCuentaFichero = string.Format("{0}_{1}_{2}", dr["DIVISA"], dr["ISO"], dr["ABREV"]);

                                    // A file row is accepted when any of its three codes is
                                    // already held. For example, a first line with "USD" followed
                                    // by an account row with ISO "USD" raises nothing.
                                    if (loDivisas.Count == 0 && !loDivisas.Contains(lcDivisaCuentaFichero) && !loDivisas.Contains(Convert.ToString(dr["DIVISA"]))
                                        && !loDivisas.Contains(Convert.ToString(dr["ISO"])) && !loDivisas.Contains(Convert.ToString(dr["ABREV"])))
                                    {
                                        loDivisas.Add(lcDivisaCuentaFichero);
                                        lcError = Convert.ToString(dr["DIVISA"]);
                                    }
                                    else if (loDivisas.Count > 0 && !loDivisas.Contains(lcDivisaCuentaFichero) && !loDivisas.Contains(Convert.ToString(dr["DIVISA"]))
                                        && !loDivisas.Contains(Convert.ToString(dr["ISO"])) && !loDivisas.Contains(Convert.ToString(dr["ABREV"])))
                                    {
                                        throw new Exception();
                                    }
                                }
                            }
                            else if (!loDivisas.Contains(lcLineaDivisa) && loDivisas.Count == 0)
                            {
                                loDivisas.Add(lcLineaDivisa);
                                lcError = lcLineaDivisa;

                            }
                            else if (!loDivisas.Contains(lcLineaDivisa) && loDivisas.Count > 0)
                            {
                                throw new Exception();
                            }
                        }

                        // More than one distinct positive exchange rate is reported, and then no
                        // currency is written to the lines.
                        if (toLineas.Where(loAsiento => loAsiento._DivisaCambio > decimal.Zero)
                          .Select(loAsiento => loAsiento._DivisaCambio).Distinct().ToList().Count > 1)
                        {
                            lcTipoValidacion = "El asiento contiene cambios aplicados diferentes.";
                        }
                    }

                    if (string.IsNullOrEmpty(lcTipoValidacion))
                    {
                        foreach (LineaAsiento loLin in toLineas)
                        {
                            loLin._oDatosAsiento._DivisaImportada = lcError;
                        }
                    }
                }
                catch
                {
                    lcTipoValidacion = "El asiento contiene diferentes divisas.";
                }

                return lcTipoValidacion;
            }
            /// <summary>
            /// Tests the account against the output VAT, input VAT and both pending-VAT prefixes
            /// set by DigitosCuentasEstandard; an empty prefix matches every account.
            /// </summary>
            private bool EsCuentaIva(string tcCuenta)
            {
                return tcCuenta.StartsWith(_cDigitosIvaRep)
                    || tcCuenta.StartsWith(_cDigitosIvaSop)
                    || tcCuenta.StartsWith(_cIvaPendRep)
                    || tcCuenta.StartsWith(_cIvaPendSop);
            }

            /// <summary>
            /// The output and input VAT prefixes default to "477" and "472"; the pending prefixes
            /// have no default.
            /// </summary>
            protected void DigitosCuentasEstandard()
            {
                _cDigitosIvaRep = _VariableDigitos("wc_IvaRep", "477");
                _cDigitosIvaSop = _VariableDigitos("wc_IvaSop", "472");
                _cIvaPendSop = _VariableDigitos("wc_pendedsop");
                _cIvaPendRep = _VariableDigitos("wc_pendevrep");
            }
            #endregion

            /// <summary>
            /// Reads the global variable, with tcValorDigitos as the default, trims it and keeps at
            /// most tnDigitos characters: "4770000" becomes "477" and "47" stays "47". A tnDigitos
            /// of zero or less returns an empty string without reading the variable.
            /// </summary>
            protected internal string _VariableDigitos(string tcVariable, string tcValorDigitos = "", int tnDigitos = 3)
            {
                string lcValor = string.Empty;
                if (tnDigitos > 0)
                {
                    lcValor = Convert.ToString(EW_GLOBAL._GetVariable(tcVariable, tcValorDigitos)).Trim();
                    if (lcValor.Count() >= tnDigitos)
                    {
                        lcValor = lcValor.Substring(0, tnDigitos);
                    }
                }
                return lcValor;
            }
        }
    }
}
