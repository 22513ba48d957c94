/*
 * Turns parsed import lines into accounting entries (Asientos) and then adjusts each built entry.
 * Building an entry means choosing its currency and exchange rate, then adding one line per import
 * line with its account, amounts, counterparty, VAT or withholding data, analytics and
 * observations. Adjusting an entry folds exempt VAT lines into their base lines, rewrites line
 * references, and sets operation 8 when the matched VAT lines are all of type "A". The methods
 * share the class flags _llDivisaConta, _llSerFact and _llNumasiref and the lstLinIVA list. Order
 * matters: ImportarLineaAsiento stores the file line number in each line's _Referencia, and
 * ObtenerReferenciaAsiento later reads it back as an integer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using gardenix.imexasi.Negocio.Interficies;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Clases;

namespace gardenix.imexasi.Negocio.Clases
{
    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        /// <summary>
        /// Reads the currency from the first import line's header data, so the list must not be
        /// empty. A blank value falls back to the configured currency for entries without one, or
        /// to _lcMoneda when there is no configuration.
        /// </summary>
        void AsignarDivisaAsiento(List<ILineaAsiento> toLineasAsientoOrigen, Asientos toAsiento)
        {
            string lcDivisa = ((LineaAsiento)toLineasAsientoOrigen.First())._oDatosAsiento._DivisaImportada;

            if (string.IsNullOrWhiteSpace(lcDivisa))
            {
                if(_oConfiguracionImportacion!=null)
                    lcDivisa = _oConfiguracionImportacion._DivisaAsientosSinDivisa;
                else
                    lcDivisa = _lcMoneda;
            }

            toAsiento._Divisa = lcDivisa;

            // A rate is only set when multi-currency accounting is on and the entry's currency
            // differs from the company currency. The first line with a nonzero rate wins, and with
            // none _Cambio is left as it was.
            if (_llDivisaConta && !string.IsNullOrWhiteSpace(toAsiento._Divisa) && toAsiento._Divisa != EW_GLOBAL._Moneda._Codigo)
            {
                //Si hay alguna línea con divisa, la guardo.
                List<ILineaAsiento> loLineas = toLineasAsientoOrigen.Where(l => l._DivisaCambio != 0).ToList();

                if (loLineas != null && loLineas.Count > 0)
                {
                    toAsiento._Cambio = loLineas.FirstOrDefault()._DivisaCambio;
                }
            }
        }

        /// <summary>
        /// Handles 0% VAT lines whose VAT type is in _dictTiposIvaNoSujetos. Each one is passed
        /// with its base line to LineaAsientoIVAExento and then deleted. A VAT line with no base
        /// line is kept.
        /// </summary>
        void RevisarOperacionesIVAExento(Asientos toAsiento) //Factura exenta de IVA
        {
            List<IAsientosLinea> loLineasIVA = toAsiento._Lineas.AsEnumerable().Where(lin => lin._DatosIva != null && lin._DatosIva._IVA == 0 && !string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) && _dictTiposIvaNoSujetos.ContainsKey(lin._DatosIva._TipoIva)).ToList();
            if (loLineasIVA.Count > 0)
            {
                String lcCuenta;
                String lcFactura;

                List<IAsientosLinea> loLineasABorrar = new List<IAsientosLinea>();

                foreach (IAsientosLinea loLineaIVA in loLineasIVA)
                {
                    lcFactura = loLineaIVA._DatosIva._Factura;
                    lcCuenta = loLineaIVA._DatosIva._Cuenta;

                    // The base line is found by the account and invoice recorded in the VAT data.
                    // When that finds nothing, a line on the same account with a blank invoice is
                    // used instead.
                    List<IAsientosLinea> loLineasIVABase = toAsiento._Lineas.AsEnumerable().Where(asi => asi._Cuenta == lcCuenta && asi._Factura == lcFactura).ToList();

                    if (loLineasIVABase.Count == 0)
                    {
                        loLineasIVABase = toAsiento._Lineas.AsEnumerable().Where(asi => asi._Cuenta == lcCuenta && string.IsNullOrWhiteSpace(asi._Factura)).ToList();
                    }

                    if (loLineasIVABase.Count > 0)
                    {
                        IAsientosLinea loLIneaIVABase = loLineasIVABase.First();
                        LineaAsientoIVAExento(toAsiento, loLIneaIVABase, loLineaIVA, lcFactura);

                        loLineasABorrar.Add(loLineaIVA);
                    }
                }

                // Lines are deleted only after the loop, so every base-line lookup still runs
                // against the full set of lines.
                if (loLineasABorrar.Count > 0)
                {
                    loLineasABorrar.AsEnumerable().ToList().ForEach(asi => { asi._Delete(false); });
                }
            }
        } 

        /// <summary>
        /// Replaces each line's _Referencia, which still holds the import file line number, with
        /// text built from the matching import line. Lines that match no import line end with an
        /// empty reference. A non-numeric reference makes Convert.ToInt32 throw.
        /// </summary>
        void ObtenerReferenciaAsiento(List<ILineaAsiento> toLineas, Asientos toAsiento)
        {
            Boolean llSinReferencia = true;
            String lcRef = "";

            AsientosLinea loLin;

            foreach (IAsientosLinea loLinea in toAsiento._Lineas)
            {
                loLin = (AsientosLinea)loLinea;
                lcRef = "";

                if (!string.IsNullOrWhiteSpace(loLin._Referencia))
                {
                    List<ILineaAsiento> loLineaAsiento = toLineas.Where(l => l._LineaFichero == Convert.ToInt32(loLin._Referencia)).ToList();

                    if (loLineaAsiento != null && loLineaAsiento.Count() > 0)
                    {
                        lcRef = loLineaAsiento.First()._Documento;

                        // Purchase invoices append series plus number to the document, unless that
                        // equals the entry's invoice. For example, document "D1", series "A" and
                        // number "15" give "D1/A15", but only "D1" when the entry's invoice is
                        // "A15". An invoice number of "0" is treated as none.
                        if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra && !string.IsNullOrWhiteSpace(loLineaAsiento.First()._Factura) && loLineaAsiento.First()._Factura.Trim() != "0")
                        {
                            String lcFactura = loLineaAsiento.First()._SerieFactura.Trim() + loLineaAsiento.First()._Factura.Trim();

                            if (lcFactura != toAsiento._Factura.Trim())
                            {
                                lcRef = lcRef.Trim() + (!string.IsNullOrWhiteSpace(lcRef) ? "/" : "") + lcFactura;
                            }
                        }
                        else if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta && !string.IsNullOrWhiteSpace(loLineaAsiento.First()._Factura) && loLineaAsiento.First()._Factura.Trim() != "0")
                        {
                            ILineaAsiento loILineaAsiento = loLineaAsiento.First();

                            bool rectificativa = EsRectificativaVentas(loLin, loILineaAsiento);

                            bool limiteSerieFactura = ValidarSerieFactura(loILineaAsiento, rectificativa);

                            // With _llSerFact on and the series accepted, the series is padded
                            // right to 2 and the number left to 8: "A"+"15" becomes "A " followed
                            // by "      15". Otherwise "A15" is left-padded to 10 characters.
                            // Either way the result is 10 characters when the parts fit.
                            string lcFactura = (_llSerFact && limiteSerieFactura) ? loLineaAsiento.First()._SerieFactura.Trim().PadRight(2) + loLineaAsiento.First()._Factura.Trim().PadLeft(8) : (loLineaAsiento.First()._SerieFactura.Trim() + loLineaAsiento.First()._Factura.Trim()).PadLeft(10);

                            // The document is compared with the bare invoice number. If they
                            // differ, the formatted invoice is appended after two spaces,
                            // otherwise it replaces the document.
                            if (lcRef.Trim() != loLineaAsiento.First()._Factura.Trim())
                            {
                                lcRef = lcRef + "  " + lcFactura;
                            }
                            else
                            {
                                lcRef = lcFactura;
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(lcRef))
                        {
                            llSinReferencia = false;
                        }
                    }
                }

                loLin._Referencia = lcRef;
            }

            // Only when no line got a non-blank reference does the entry's own reference become
            // its number, and only if _llNumasiref is on.
            if (_llNumasiref && llSinReferencia)
            {
                toAsiento._Referencia = Convert.ToString(toAsiento._Numero);
            }
        }
        /// <summary>
        /// Only purchase and sales invoices are considered. Each VAT line is matched to an import
        /// line by account, debit and credit, and unmatched lines are ignored. The first matched
        /// import line whose _TipoIVA is not "A" ends the method with no change. If at least one
        /// matched and all were "A", the operation is set to 8.
        /// </summary>
        private void RevisarOperacionAsiento(List<ILineaAsiento> toLineas, Asientos toAsiento)
        {
            if (toLineas == null || toAsiento == null || toAsiento._Lineas.Count == 0)
            {
                return;
            }
            Boolean llLineasActivas = true;
            Boolean llTieneLineaIVA = false;
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra || toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
            {
                List<IAsientosLinea> loLineasIVA = toAsiento._Lineas.Where(a => this.EsIVASoportado(a) || this.EsIVARepercutido(a)).ToList();
                foreach (IAsientosLinea loLineaAsientoIva in loLineasIVA)
                {
                    ILineaAsiento loIva = toLineas.Where(x => x._Cuenta == loLineaAsientoIva._Cuenta && x._Debe == loLineaAsientoIva._Debe && x._Haber == loLineaAsientoIva._Haber).FirstOrDefault<ILineaAsiento>();
                    if (loIva != null)
                    {
                        llTieneLineaIVA = true;
                        if (!llLineasActivas)
                        {
                            continue;
                        }
                        llLineasActivas = loIva._TipoIVA == "A";
                        if (!llLineasActivas)
                        {
                            return;
                        }
                        continue;
                    }
                }
                if (llTieneLineaIVA && llLineasActivas)
                {
                    toAsiento._Operacion = 8;
                    return;
                }
            }
        }

        /// <summary>
        /// Adds one entry line built from an import line. A non-blank equivalent account replaces
        /// the line's own account, and a blank concept gets a fixed default text.
        /// </summary>
        bool ImportarLineaAsiento(Asientos toAsiento, LineaAsiento toLinea, Boolean tlEsPrimeraLinea, Boolean tlConCuentaEspecial, Boolean tlEsLineaACuadrar)
        {
            IAsientosLinea loNuevaLinea = toAsiento._AddLinea();

            //Comprobar cuando se va a importar la cuenta de equivalencias.
            string lcCuenta = (string.IsNullOrWhiteSpace(toLinea._oDatosAsiento._CtaEquivalente)) ? toLinea._Cuenta : toLinea._oDatosAsiento._CtaEquivalente;
            RevisarCuenta(lcCuenta, toLinea);

            loNuevaLinea._Cuenta = lcCuenta;
            loNuevaLinea._Definicion = (!string.IsNullOrWhiteSpace(toLinea._ConceptoUnif)) ? toLinea._ConceptoUnif : "IMPORTADO SIN CONCEPTO";
            TipoOperacionLinea(toAsiento, toLinea);

            // Foreign-currency amounts are only copied in multi-currency mode, for a foreign
            // currency and when nonzero. The local debit and credit are always copied.
            if (_llDivisaConta && !string.IsNullOrWhiteSpace(toAsiento._Divisa) && toAsiento._Divisa != EW_GLOBAL._Moneda._Codigo)
            {
                if (toLinea._DivisaDebe != 0) loNuevaLinea._DebeDiv = toLinea._DivisaDebe;
            }
            loNuevaLinea._Debe = toLinea._Debe;

            if (_llDivisaConta && !string.IsNullOrWhiteSpace(toAsiento._Divisa) && toAsiento._Divisa != EW_GLOBAL._Moneda._Codigo)
            {
                if (toLinea._DivisaHaber != 0) loNuevaLinea._HaberDiv = toLinea._DivisaHaber;
            }
            loNuevaLinea._Haber = toLinea._Haber;

            loNuevaLinea._Cif = toLinea._TerNifUnif;
            loNuevaLinea._Nombre = toLinea._TerNomUnif;

            String lcContraPartida = toLinea._ContraPartidaIVA;
            // The counterpart text "REGULARIZACI" is cleared rather than stored.
            if (!string.IsNullOrWhiteSpace(toLinea._ContraPartidaIVA) && toLinea._ContraPartidaIVA == "REGULARIZACI")
            {
                lcContraPartida = "";
            }

            loNuevaLinea._ContrapartidaAsiento = lcContraPartida;

            // Lines flagged with a special account get no VAT or withholding data.
            if (!tlConCuentaEspecial)
            {
                if (loNuevaLinea._TipoLinea == eTipoCuenta.IVARepercutido || loNuevaLinea._TipoLinea == eTipoCuenta.IVASoportado)
                { //Cuentas de IVA.
                    LineaAsientoIVA(toAsiento, (AsientosLinea)loNuevaLinea, toLinea);
                }
                else if (loNuevaLinea._TipoLinea == eTipoCuenta.RetencionRepercutida || loNuevaLinea._TipoLinea == eTipoCuenta.RetencionSoportada)
                { //Cuentas de retención.
                    LineaAsientoRetenciones(toAsiento, (AsientosLinea)loNuevaLinea, toLinea);

                }

                else if (Convert.ToBoolean(EsIVA(loNuevaLinea)))
                {
                    //create empty DatosIVA
                    loNuevaLinea._DatosIva = new AsientosDatosIva((AsientosLinea)loNuevaLinea, null, false);

                    LineaAsientoIVA(toAsiento, (AsientosLinea)loNuevaLinea, toLinea);

                }

            }

            // Balancing runs right after the line flagged as the one to square is added, before
            // analytics and observations.
            if (tlEsLineaACuadrar)
            {
                toAsiento._CuadrarAsientosDivisa();
            }

            TratamientoAnaliticaAsientos(toLinea, loNuevaLinea, toAsiento);

            // The first line is prefixed with the first non-error observation recorded for this
            // entry, followed by a blank line. Every line then has its own header observation
            // appended.
            if (tlEsPrimeraLinea)
            {
                var observacion = _AsientosObservaciones.Where(l => l._Asiento == toLinea._Asiento && l._Validacion != TipoValidacion.Error);
                if (observacion != null && observacion.Count() > 0)
                {
                    loNuevaLinea._Observacion = observacion.First()._Texto + Environment.NewLine + Environment.NewLine;
                }
            }

            loNuevaLinea._Observacion = loNuevaLinea._Observacion + toLinea._oDatosAsiento._Observacion;
            // The file line number stored here is what ObtenerReferenciaAsiento later converts and
            // replaces.
            loNuevaLinea._Referencia = Convert.ToString(toLinea._LineaFichero);

            // Purchase lines are not saved here. They are collected in lstLinIVA, created on first
            // use, and the method reports true. Other lines return the result of _Save.
            if (toLinea._oDatosAsiento._TipoAsiento == AsientoFactura.Compra)
            {
                if (lstLinIVA == null)
                {
                    lstLinIVA = new List<IAsientosLinea>();
                }

                lstLinIVA.Add(loNuevaLinea);

                return true;
            }
            else
            {
                return loNuevaLinea._Save();
            }
        }
        /// <summary>
        /// Treats a missing date and the two fixed dates in the check as invalid, and accepts any
        /// other value.
        /// </summary>
        private Boolean FechaValida(DateTime? tdFecha)
        {
            if (!tdFecha.HasValue || tdFecha == new DateTime(1, 1, 1) || tdFecha == new DateTime(2001, 1, 1))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true for either VAT account type, supported or charged, using the type resolved
        /// by EsIVATipoCuenta.
        /// </summary>
        private Boolean EsIVA(IAsientosLinea toAsientoLinea)
        {
            eTipoCuenta leTipo = this.EsIVATipoCuenta(toAsientoLinea);
            if (leTipo != eTipoCuenta.IVARepercutido)
            {
                return leTipo == eTipoCuenta.IVASoportado;
            }
            else
            {
                return true;
            }
        }
        private Boolean EsIVARepercutido(IAsientosLinea toAsientoLinea)
        {
            return this.EsIVATipoCuenta(toAsientoLinea) == eTipoCuenta.IVARepercutido;
        }
        private Boolean EsIVASoportado(IAsientosLinea toAsientoLinea)
        {
            return this.EsIVATipoCuenta(toAsientoLinea) == eTipoCuenta.IVASoportado;
        }
        /// <summary>
        /// Uses the line's own type unless it is Defecto. In that case the type is looked up from
        /// the account through CONTABILIDAD._Tipo_Cuenta.
        /// </summary>
        private eTipoCuenta EsIVATipoCuenta(IAsientosLinea toAsientoLinea)
        {
            eTipoCuenta toTipoCuenta = toAsientoLinea._TipoLinea;
            if (toAsientoLinea._TipoLinea == eTipoCuenta.Defecto)
            {
                toTipoCuenta = CONTABILIDAD._Tipo_Cuenta(toAsientoLinea._Cuenta, 0);
            }
            return toTipoCuenta;
        }
    }
}
