/*
 * Completes a journal entry when its last line is a tax line (VAT, withholding or VAT-exempt) by
 * adding the balancing lines that line implies. _Validar checks three things: that the line is the
 * entry's last, that its type qualifies, and that its invoice and account pass an invoice-forecast
 * check. Only then does the base class decide. _Execute needs the line's tax data to carry an
 * account and then finds the related expense/income lines. It rewrites the current line's amount
 * from its tax figure and calls AddLineasAdicionales, which may add a reverse-charge output VAT
 * line, an equivalence-surcharge line and the counterpart line. Labels collected in _lstMensajes
 * become one info message. _InicializarPropiedades clears that list at the start of both public
 * methods.
 */
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// A journal-line pattern for invoice counterparts. Amounts go to the foreign-currency Div
    /// fields whenever the line or entry is flagged multicurrency; otherwise they go to the
    /// base-currency fields.
    /// </summary>
    public class PatronFacturaContrapartida: PatronEntradaLineaAsientoBase
    {

        #region "Vars"
        /// <summary>
        /// Labels of the automatic calculations done during one _Execute run, such as
        /// "autofactura", "RE" and the tax label AddContrapartida inserts at index 0. They are
        /// joined into the final info message and cleared by _InicializarPropiedades.
        /// </summary>
        private List<string> _lstMensajes = new List<string>();
        #endregion

        #region "Constructors"
        public PatronFacturaContrapartida() : base() { }
        #endregion

        #region "Métodos Públicos"

        /// <summary>
        /// Valida el patrón, comprobando sus acciones, requisitos, condiciones, etc..
        /// </summary>
        /// <returns>Devuelve "true" si el patron ha sido validado y puede continuar con su ejecución o "false" si el patron no ha sido validado y no puede ejecutarse su acción.</returns>
        public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            // Clears the messages left by any earlier run before the checks start.
            _InicializarPropiedades();

            // The pattern only applies to the line the base-class check reports as the entry's
            // last one.
            if (!_EsUltimaLineaAsiento(toAsiento, toLineaAsiento))
            {
                return false;
            }

            // Lines of type Defecto, IVASoportado, RetencionRepercutida or RetencionSoportada
            // always pass this check. Any other type, such as IVARepercutido, passes only when its
            // account is a customer/supplier account and the line is VAT-exempt; failing either
            // condition rejects it.
            if (toLineaAsiento._TipoLinea != eTipoCuenta.Defecto && toLineaAsiento._TipoLinea != eTipoCuenta.IVASoportado
                && toLineaAsiento._TipoLinea != eTipoCuenta.RetencionRepercutida && toLineaAsiento._TipoLinea != eTipoCuenta.RetencionSoportada
                && (!_EsClienteProveedor(toLineaAsiento._Cuenta) || !toLineaAsiento._EsIvaExento))
            {
                return false;
            }

            // Runs the invoice/account check before the base validation, so a failed check never
            // reaches the base class.
            if (!ValidarSiPuedoContinuar(toAsiento, toLineaAsiento))
            {
                return false;
            }

            // With all local checks passed, the base class has the final word.
            return base._Validar(toAsiento, toLineaAsiento);
        }

        /// <summary>
        /// Ejecuta las acciones del patrón.
        /// </summary>
        /// <returns>Devuelve "true" tras comprobar si la instancia se ha ejecutado correctamente y "false" si se ha producido algún error.</returns>
        public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            // Resets the message list so labels from a previous execution are not repeated.
            _InicializarPropiedades();
            // Each of the three clauses is true when that tax kind is absent, has no data, or has
            // a blank account. The pattern stops only when all three are true, meaning no tax data
            // offers an account to book the counterpart against.
            if ((!toLineaAsiento._EsIva || toLineaAsiento._DatosIva == null || (toLineaAsiento._DatosIva != null && string.IsNullOrWhiteSpace(toLineaAsiento._DatosIva._Cuenta)))
                && (!toLineaAsiento._EsRetencion || toLineaAsiento._DatosRetencion == null || (toLineaAsiento._DatosRetencion != null && string.IsNullOrWhiteSpace(toLineaAsiento._DatosRetencion._Cuenta)))
                && (!toLineaAsiento._EsIvaExento || toLineaAsiento._DatosIvaExento == null || (toLineaAsiento._DatosIvaExento != null && string.IsNullOrWhiteSpace(toLineaAsiento._DatosIvaExento._Cuenta))))
            {
                return false;
            }

            // Becomes the return value. It is true only when AddLineasAdicionales added at least
            // one line.
            bool lLinea = true;
            List<IAsientosLinea> lolstCuenComVen;
            // Fills lolstCuenComVen with the related expense/income lines. If none are found,
            // nothing is added and _Execute returns false.
            if (_BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out lolstCuenComVen, true, true))
            {
                // The current line's amount is corrected first because AddLineasAdicionales sums a
                // window of lines that ends with this line.
                ValidarValorLinealActual(toAsiento, toLineaAsiento, lolstCuenComVen);
                if (!PuedoContinuar(toAsiento, toLineaAsiento, lolstCuenComVen))
                {
                    return false;
                }

                // May add reverse-charge, surcharge and counterpart lines; its result decides
                // whether the entry is saved and the focus moved.
                lLinea = AddLineasAdicionales(toAsiento, toLineaAsiento, lolstCuenComVen);
            }
            else
            {
                lLinea = false;
            }

            if (lLinea)
            {
                // The entry is saved only once debit and credit totals match; an unbalanced entry
                // stays unsaved even though lines were added.
                if (toAsiento._TotalDebe == toAsiento._TotalHaber)
                {
                    toAsiento._Save();
                }

                // Builds "A, B y C" from the labels. For example, [label, "autofactura", "RE"]
                // gives "Cálculo automático de label, autofactura y RE completado". A single label
                // gives just that label with no " y ".
                int lnTotMens = _lstMensajes.Count;
                if (_lstMensajes.Count > 0)
                {
                    string lcMsg = "Cálculo automático de " + string.Join(", ", _lstMensajes.ToArray(), 0, (lnTotMens > 1 ? lnTotMens - 1 : 1));
                    lcMsg += (lnTotMens > 1 ? " y " + string.Join(", ", _lstMensajes.ToArray(), lnTotMens - 1, 1) : "");
                    lcMsg += " completado";
                    _AsignarMensaje(brinoria.enumerations.TipoMensaje.Info, lcMsg);
                }
                // Asks the entry to move focus to the account of a new line once the automatic
                // lines are in place.
                _AsignarAccion(toAsiento, eAccionAsientos.FocoCuentaLineaNueva);
            }

            return lLinea;
        }
        #endregion

        #region "Métodos y funciones Protegidos"
        /// <summary>
        /// Clears this pattern's message list and then lets the base class reset its own state;
        /// both public methods call this first.
        /// </summary>
        protected internal override void _InicializarPropiedades()
        {
            this._lstMensajes.Clear();
            base._InicializarPropiedades();
        }

        #endregion

        #region "Métodos y funciones Privados"

        private bool PuedoContinuar(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> lolstCuenComVen)
        {
            int lnMinLin;
            if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado|| toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
            {
                // Min needs lolstCuenComVen to be non-empty; an empty list would throw
                // InvalidOperationException.
                lnMinLin = lolstCuenComVen.Min(lin => lin._Linea);
                List<IAsientosLinea> llstLineasSinEle = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea <= toLineaAsiento._Linea && _EsVenta(lin._Cuenta)).ToList();
                if (llstLineasSinEle != null && llstLineasSinEle.Count > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// When the current line's net amount differs from its tax amount, this writes the tax
        /// amount onto the line. _ImporteDebeHaber picks the side and may adjust the value through
        /// ref. Only the first matching case is applied before returning. Results are rounded to
        /// the entry currency's decimals.
        /// </summary>
        private void ValidarValorLinealActual(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> lolstCuenComVen)
        {
            decimal lnVal;
            string lcDebeHaber;

            // The cast needs the concrete AsientosLinea type; any other IAsientosLinea
            // implementation would throw InvalidCastException.
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            if (!llEsMultidivisa)
            {
                // For example, Debe 100, Haber 0 and IVA 21 give 100 - 0 != 21, so 21 is written
                // to the side _ImporteDebeHaber returns.
                if ((toLineaAsiento._TipoLinea == eTipoCuenta.Defecto || toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)
                   && (toLineaAsiento._Debe - toLineaAsiento._Haber != toLineaAsiento._DatosIva._IVA))
                {
                    lnVal = toLineaAsiento._DatosIva._IVA;
                    _ImporteDebeHaber(toLineaAsiento, lolstCuenComVen, out lcDebeHaber, ref lnVal);
                    // A side value other than "Debe" or "Haber" leaves both amounts unchanged,
                    // while the stored tax figure below is still rounded.
                    if (lcDebeHaber == "Debe")
                    {
                        toLineaAsiento._Debe = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    else if (lcDebeHaber == "Haber")
                    {
                        toLineaAsiento._Haber = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    // The stored VAT amount is rounded to the same decimals as the amount just
                    // written to the line.
                    toLineaAsiento._DatosIva._IVA = FUNCTIONS._Round(toLineaAsiento._DatosIva._IVA, toAsiento._oDivisa._Decimales);
                    return;
                }

                // The sign conventions differ by type: a repercutida withholding is compared as
                // Haber - Debe, a soportada one as Debe - Haber.
                if ((toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida && toLineaAsiento._Haber - toLineaAsiento._Debe != toLineaAsiento._DatosRetencion._Retencion)
                    || (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada && toLineaAsiento._Debe - toLineaAsiento._Haber != toLineaAsiento._DatosRetencion._Retencion))
                {
                    lnVal = toLineaAsiento._DatosRetencion._Retencion;
                    _ImporteDebeHaber(toLineaAsiento, lolstCuenComVen, out lcDebeHaber, ref lnVal);
                    if (lcDebeHaber == "Debe")
                    {
                        toLineaAsiento._Debe = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    else if (lcDebeHaber == "Haber")
                    {
                        toLineaAsiento._Haber = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    toLineaAsiento._DatosRetencion._Retencion = FUNCTIONS._Round(toLineaAsiento._DatosRetencion._Retencion, toAsiento._oDivisa._Decimales);
                    return;
                }
            }
            else
            {
                // The same two cases on the foreign-currency fields. Rounding still uses the entry
                // currency's decimals.
                if ((toLineaAsiento._TipoLinea == eTipoCuenta.Defecto || toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)
                   && (toLineaAsiento._DebeDiv - toLineaAsiento._HaberDiv != toLineaAsiento._DatosIva._IVADiv))
                {
                    lnVal = toLineaAsiento._DatosIva._IVADiv;
                    _ImporteDebeHaber(toLineaAsiento, lolstCuenComVen, out lcDebeHaber, ref lnVal);
                    if (lcDebeHaber == "Debe")
                    {
                        toLineaAsiento._DebeDiv = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    else if (lcDebeHaber == "Haber")
                    {
                        toLineaAsiento._HaberDiv = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    toLineaAsiento._DatosIva._IVADiv = FUNCTIONS._Round(toLineaAsiento._DatosIva._IVADiv, toAsiento._oDivisa._Decimales);
                    return;
                }

                if ((toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida && toLineaAsiento._HaberDiv - toLineaAsiento._DebeDiv != toLineaAsiento._DatosRetencion._RetencionDiv)
                    || (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada && toLineaAsiento._DebeDiv - toLineaAsiento._HaberDiv != toLineaAsiento._DatosRetencion._RetencionDiv))
                {
                    lnVal = toLineaAsiento._DatosRetencion._RetencionDiv;
                    _ImporteDebeHaber(toLineaAsiento, lolstCuenComVen, out lcDebeHaber, ref lnVal);
                    if (lcDebeHaber == "Debe")
                    {
                        toLineaAsiento._DebeDiv = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    else if (lcDebeHaber == "Haber")
                    {
                        toLineaAsiento._HaberDiv = FUNCTIONS._Round(lnVal, toAsiento._oDivisa._Decimales);
                    }
                    toLineaAsiento._DatosRetencion._RetencionDiv = FUNCTIONS._Round(toLineaAsiento._DatosRetencion._RetencionDiv, toAsiento._oDivisa._Decimales);
                }

            }

        }

        /// <summary>
        /// Builds a window of entry lines, from the first related line up to the current one, and
        /// gets the counterpart amount for it. It then adds reverse-charge VAT and surcharge lines
        /// and adjusts the amount for each. Finally it adds the counterpart itself. For example, an
        /// amount of 121 minus a reverse-charge VAT of 21 gives 100, and a surcharge of 5.2 then
        /// raises it to 105.2. It returns true if any line was added.
        /// </summary>
        private bool AddLineasAdicionales(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> lolstCuenComVen)
        {
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            // The first related line sets the start of the window, so any lines before it are
            // excluded from the sums.
            int lnMinLin = lolstCuenComVen.Min(lin => lin._Linea);

            //Listado de lineas 
            List<IAsientosLinea> lolstTotC = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea <= toLineaAsiento._Linea).ToList();
            //Obtenemos el importe que hay que añadir al total para la contrapartida
            decimal importe = _ImporteContrapartida(toLineaAsiento, lolstTotC);
            // A zero counterpart amount means there is nothing to add, and _Execute reports false.
            if (importe == 0)
            {
                return false;
            }

            bool llLinea = false;
            string lcRecargo, lcRepercutido;

            // Both accounts come from the VAT account table; empty results make the next two steps
            // add nothing.
            ObtenerCuentaRepercutidoRecargo(toLineaAsiento, out lcRepercutido, out lcRecargo);
            //Añadimos si hay que añadir la línea de repercutido
            IAsientosLinea reper;
            if (AddRepercutidoComunitario(toAsiento, toLineaAsiento, lolstCuenComVen, lcRepercutido, out reper))
            {
                _lstMensajes.Add("autofactura");
                llLinea = true;
                // The reverse-charge line carries the VAT amount, so that amount is taken off the
                // counterpart.
                importe = importe - (llEsMultidivisa ? toLineaAsiento._DatosIva._IVADiv : toLineaAsiento._DatosIva._IVA);
                // The new output VAT line joins the window so ValidarAddContrapartida counts its
                // base.
                if (reper != null)
                {
                    lolstTotC.Add(reper);
                }
            }

            //Añadimos si hay que añadir la contrapartida de recargo de equivalencia
            if (AddRecargoEquivalencia(toAsiento, toLineaAsiento, lolstCuenComVen, lcRecargo))
            {
                _lstMensajes.Add("RE");
                llLinea = true;
                // The surcharge line raises the amount owed, so the counterpart grows by the
                // surcharge.
                importe = importe + (llEsMultidivisa ? toLineaAsiento._DatosIva._RecargoDiv : toLineaAsiento._DatosIva._Recargo);
            }

            // The flag is computed after both optional lines exist. When it is false,
            // AddContrapartida skips the account-based counterpart and takes its fallback path.
            bool llContr = ValidarAddContrapartida(toAsiento, toLineaAsiento, lolstTotC);
            //Añadimos si hay que añadir la línea de cuenta asociada a facturas
            if (AddContrapartida(toAsiento, toLineaAsiento, lolstCuenComVen, importe, llContr))
            {
                llLinea = true;
            }

            return llLinea;
        }

        /// <summary>
        /// Decides whether a counterpart may be booked. If the base-class tax amount lookup fails,
        /// it allows it. Otherwise the amount found must equal the line's own exempt or VAT base.
        /// For purchase-invoice entries, the net of the purchase-type lines must also equal the VAT
        /// bases plus the exempt amounts.
        /// </summary>
        private bool ValidarAddContrapartida(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> tstLinCalculo)
        {
            /*
            - Sumar el total de las líneas que estén sin ningún tipo de cuenta de IVA repercutida... Es decir básicamente bases imponibles (sin cuenta de iva, dto pp, rappeles, gastos y devoluciones)
              y sumar las líneas que tengan cuenta de iva repercutido mas las líneas que tengan un iva y sea contrapartida mismo proveedor
            - Si tengo lineas de iva que no son contrapartida y lineas de iva exento..comparo la base imponible con total bases imponibles de lineas con iva + bases imponibles de lineas de iva exentas
            - Si tengo lineas que no son contrapartida de iva y lineas de iva exento..comparo la base imponible con total bases imponibles de lineas sin iva + bases imponibles de lineas de iva exentas
             */

            bool llResul = true;
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            decimal lnbaseTarjeta;

            // The false argument selects the sales side of the lookup, as the trailing comment
            // notes.
            if(!_ImporteLineaAsientoIVA(toAsiento, toLineaAsiento, false, out lnbaseTarjeta ))//ventas
            {
                return llResul;
            }

            if(toLineaAsiento._EsIvaExento)
            {
                // Exempt lines are compared with their exempt data and all other lines with their
                // VAT base, in the matching currency.
                llResul = lnbaseTarjeta == (llEsMultidivisa ? toLineaAsiento._DatosIvaExento._ImporteDiv : toLineaAsiento._DatosIvaExento._Importe + toLineaAsiento._DatosIvaExento._IVA + toLineaAsiento._DatosIvaExento._Recargo);
            }else
            {
                llResul = lnbaseTarjeta == (llEsMultidivisa ? toLineaAsiento._DatosIva._BimpoDiv : toLineaAsiento._DatosIva._Bimpo);
            }

            if (llResul && ((Asientos)toAsiento)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                // Net debit of the purchase-type lines in the window: early-payment discounts,
                // freight, returns, rappels and purchase accounts. Returns show up here as
                // negative amounts.
                decimal lnBasSinIva = tstLinCalculo.Where(loLin => CONTABILIDAD._EsDtoPPCompras(loLin._Cuenta) || CONTABILIDAD._EsPortesCompras(loLin._Cuenta)
                 || CONTABILIDAD._EsDevolucionCompras(loLin._Cuenta) || CONTABILIDAD._EsRappelCompras(loLin._Cuenta) || _EsCompra(loLin._Cuenta))
                .Sum(loLin => (llEsMultidivisa ? loLin._DebeDiv - loLin._HaberDiv : loLin._Debe - loLin._Haber));

                //Bases imponibles de líneas con iva repercutido
                List<IAsientosLinea> lolstTotIvaRep = tstLinCalculo.Where(l => l._TipoLinea == eTipoCuenta.IVARepercutido).ToList();
                decimal lnBasRepercutido = lolstTotIvaRep != null ? lolstTotIvaRep.Sum(l => llEsMultidivisa ? ((AsientosLinea)l)._oDatosIVA._BimpoDiv : ((AsientosLinea)l)._oDatosIVA._Bimpo) : 0.0M;
                
                //Bases imponibles de líneas con iva soportado
                List<IAsientosLinea> lolstTotIvaSop = tstLinCalculo.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado).ToList();
                decimal lnBasSoportado = lolstTotIvaSop != null ? lolstTotIvaSop.Sum(l => llEsMultidivisa ? ((AsientosLinea)l)._oDatosIVA._BimpoDiv : ((AsientosLinea)l)._oDatosIVA._Bimpo) : 0.0M;

                //Bases imponibles de líneas exentas de iva
                List<IAsientosLinea> lolstTotIvaEx = tstLinCalculo.Where(l => l._EsIvaExento).ToList();
                decimal lnBasExentos = lolstTotIvaEx != null ? lolstTotIvaEx.Sum(l => llEsMultidivisa ? ((AsientosLinea)l)._oDatosIvaExento._ImporteDiv : ((AsientosLinea)l)._oDatosIvaExento._Importe) : 0.0M;

                // Each comparison applies only when lines of that VAT kind exist. For example,
                // purchases of 1000 against a soportado base of 800 plus 200 exempt give 1000 ==
                // 1000, so the check passes.
                if (lolstTotIvaSop.Count > 0 && lnBasSoportado + lnBasExentos != lnBasSinIva)
                {
                    llResul = false;
                }

                if (llResul && lolstTotIvaRep.Count > 0 && lnBasRepercutido + lnBasExentos != lnBasSinIva)
                {
                    llResul = false;
                }

                //Salta al no poder procesar correctamente el cálculo teniendo asignada una cuenta mas facturas metidas posteriormente... Volvemos a lanzar la validacion con todo de nuevo
                if (!llResul)
                {
                    // On a mismatch, the check is retried against the invoice lines in
                    // _lstLineasFra. This happens only when the line's VAT or exempt data has an
                    // account and the base class reports distinct invoices.
                    if ((
                        (toLineaAsiento._EsIvaExento && !string.IsNullOrWhiteSpace(toLineaAsiento._DatosIvaExento._Cuenta)) ||
                        (!toLineaAsiento._EsIvaExento && !string.IsNullOrWhiteSpace(toLineaAsiento._DatosIva._Cuenta))
                        ) && _ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false))
                    {
                        // The retry starts again from true and repeats both comparisons on the
                        // invoice lines in place of the entry window.
                        if (_lstLineasFra != null)
                        {
                            llResul = true;
                            //Comprobación inicial es con las lineas del asiento... Ahora compruebo contra las líneas de las facturas, porque al asiento le puedo haber añadido cosas que no van al libro de facturas...
                            //        Como punto de partida es correcto porque al haber cambiado el foco estaban todas las lineas insertadas y con los importes correctos
                            lnBasSinIva = _lstLineasFra.Where(loLin => CONTABILIDAD._EsDtoPPCompras(loLin._Cuenta) || CONTABILIDAD._EsPortesCompras(loLin._Cuenta)
                            || CONTABILIDAD._EsDevolucionCompras(loLin._Cuenta) || CONTABILIDAD._EsRappelCompras(loLin._Cuenta) || _EsCompra(loLin._Cuenta))
                           .Sum(loLin => (llEsMultidivisa ? loLin._DebeDiv - loLin._HaberDiv : loLin._Debe - loLin._Haber));

                            //Bases imponibles de líneas con iva repercutido
                            lolstTotIvaRep = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVARepercutido).ToList();
                            lnBasRepercutido = lolstTotIvaRep != null ? lolstTotIvaRep.Sum(l => llEsMultidivisa ? ((AsientosLinea)l)._oDatosIVA._BimpoDiv : ((AsientosLinea)l)._oDatosIVA._Bimpo) : 0.0M;

                            //Bases imponibles de líneas con iva soportado
                            lolstTotIvaSop = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado).ToList();
                            lnBasSoportado = lolstTotIvaSop != null ? lolstTotIvaSop.Sum(l => llEsMultidivisa ? ((AsientosLinea)l)._oDatosIVA._BimpoDiv : ((AsientosLinea)l)._oDatosIVA._Bimpo) : 0.0M;

                            //Bases imponibles de líneas exentas de iva
                            lolstTotIvaEx = _lstLineasFra.Where(l => l._EsIvaExento).ToList();
                            lnBasExentos = lolstTotIvaEx != null ? lolstTotIvaEx.Sum(l => llEsMultidivisa ? ((AsientosLinea)l)._oDatosIvaExento._ImporteDiv : ((AsientosLinea)l)._oDatosIvaExento._Importe) : 0.0M;

                            if (lolstTotIvaSop.Count > 0 && lnBasSoportado + lnBasExentos != lnBasSinIva)
                            {
                                llResul = false;
                            }

                            if (llResul && lolstTotIvaRep.Count > 0 && lnBasRepercutido + lnBasExentos != lnBasSinIva)
                            {
                                llResul = false;
                            }
                        }
                    }
                }
            }

            return llResul;
        }

        /// <summary>
        /// Adds the output VAT line for an intra-community purchase. This applies only to
        /// IVASoportado lines whose VAT data is marked _Comunitari and only when an output account
        /// exists. The new line copies the source's VAT account and dates and is keyed to its
        /// invoice order. It returns true only when a line was created.
        /// </summary>
        private bool AddRepercutidoComunitario(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> tlstCuenComVen, string tcCuenRepercutido, out IAsientosLinea toAsiReper)
        {
            toAsiReper = null;
            if (string.IsNullOrWhiteSpace(tcCuenRepercutido))
            {
                return false;
            }

            if (!toLineaAsiento._EsIva || toLineaAsiento._DatosIva == null || toLineaAsiento._TipoLinea != eTipoCuenta.IVASoportado
                || (toLineaAsiento._DatosIva != null && !toLineaAsiento._DatosIva._Comunitari))
            {
                return false;
            }

            // VAT records store the invoice right-aligned to 10 characters, so an order of 42
            // becomes eight spaces followed by "42".
            string lcFactura = Convert.ToString(toLineaAsiento._DatosIva._Orden).Trim().PadLeft(10);

            int rep = toAsiento._Lineas.Where(lin => lin._Cuenta == tcCuenRepercutido).Count();
            int repiva = toAsiento._LineasIVA.Where(l => l._eTipoIVA == eTipoCuenta.IVARepercutido && l._IVA == toLineaAsiento._DatosIva._IVA && l._Factura == lcFactura).Count();
            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            // A line is added when either the output account or a matching output VAT record (same
            // VAT amount and invoice) is missing. When both already exist, no duplicate is added.
            if (rep == 0 || repiva == 0)
            {
                toAsiReper = AddLineaAsiento(toAsiento, tcCuenRepercutido, toLineaAsiento._Definicion,  llEsMultidivisa ? toLineaAsiento._DatosIva._IVADiv : toLineaAsiento._DatosIva._IVA, tlstCuenComVen);
                if (toAsiReper != null)
                {
                    toAsiReper._DatosIva._Cuenta = toLineaAsiento._DatosIva._Cuenta;
                    toAsiReper._DatosIva._Fecha = toLineaAsiento._DatosIva._Fecha;
                    toAsiReper._DatosIva._FechaOper = toLineaAsiento._DatosIva._FechaOper;
                    toAsiReper._DatosIva._FechaRegistro = toLineaAsiento._DatosIva._FechaRegistro;

                    bool llIgualar = false;

                    if (!llEsMultidivisa)
                    {
                        // The IVA values are only copied across when the new line has no amount
                        // yet and its VAT figure differs from the source's.
                        llIgualar = toAsiReper._Debe + toAsiReper._Haber == 0 && toLineaAsiento._DatosIva._IVA != toAsiReper._DatosIva._IVA;
                    }else
                    {
                        llIgualar = toAsiReper._DebeDiv + toAsiReper._HaberDiv == 0 && toLineaAsiento._DatosIva._IVADiv != toAsiReper._DatosIva._IVADiv;
                    }

                    if (llIgualar)
                    {
                        if(!llEsMultidivisa)
                            toAsiReper._DatosIva._IVA = toLineaAsiento._DatosIva._IVA;
                        else
                            toAsiReper._DatosIva._IVADiv = toLineaAsiento._DatosIva._IVADiv;

                        ((AsientosDatosIva)toAsiReper._DatosIva)._RecalcularIva(((AsientosDatosIva)toAsiReper._DatosIva)._TipoIva);
                    }

                    // Line-level _Factura holds the unpadded order, unlike the padded key used for
                    // the search above.
                    toAsiReper._Factura = Convert.ToString(toLineaAsiento._DatosIva._Orden);
                    // The VAT data is saved before the VAT/withholding modification pattern runs
                    // on the new line, and that run happens only when amounts were copied.
                    toAsiReper._DatosIva._Save(true);
                    if (llIgualar)
                    {
                        ((AsientosLinea)toAsiReper)._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionIvaRetencion, ((AsientosLinea)toAsiReper)._oAsiento, toAsiReper,eAccionAsientos.Nada);
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the equivalence-surcharge line. It needs VAT data with a non-zero surcharge and a
        /// surcharge account. The comparison counts lines in the surcharge account across the whole
        /// entry against all VAT records with a surcharge. For example, two surcharged VAT records
        /// and one surcharge line lead to a new line; equal counts add nothing.
        /// </summary>
        private bool AddRecargoEquivalencia(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> tlstCuenComVen, string tcCuenRecargo)
        {
            if (!toLineaAsiento._EsIva || toLineaAsiento._DatosIva == null || toLineaAsiento._DatosIva._Recargo == 0)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(tcCuenRecargo))
            {
                return false;
            }

            bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            int lines = toAsiento._Lineas.Where(lin => lin._Cuenta == tcCuenRecargo).Count();
            int linIva = toAsiento._LineasIVA.Where(l => l._Recargo != 0).Count();
            if (lines != linIva)
            {
                return AddLineaAsiento(toAsiento, tcCuenRecargo, toLineaAsiento._Definicion, llEsMultidivisa ? toLineaAsiento._DatosIva._RecargoDiv : toLineaAsiento._DatosIva._Recargo, tlstCuenComVen) != null ;
            }
            
            return false;
        }

        /// <summary>
        /// When the counterpart is allowed and the entry is unbalanced, this books the amount
        /// against the account found in the line's VAT, withholding or exempt data, checked in that
        /// order. It either adds a new line or overwrites the last invoice line already in that
        /// account. In every other case it adds an empty line with no account and a zero amount.
        /// </summary>
        private bool AddContrapartida(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> tolstCuenComVen, decimal tnImporte, bool tlContrapartida)
        {
            if (tlContrapartida && toAsiento._TotalDebe != toAsiento._TotalHaber)
            {
                string lcCuentaAsiento = string.Empty;
                string factura = toLineaAsiento._Factura;

                if (toLineaAsiento._EsIva && toLineaAsiento._DatosIva != null)
                {
                    // Inserting at index 0 makes the tax label come first in the final message,
                    // before "autofactura" and "RE".
                    this._lstMensajes.Insert(0,Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper());
                    lcCuentaAsiento = toLineaAsiento._DatosIva._Cuenta;
                }
                else if (toLineaAsiento._EsRetencion && toLineaAsiento._DatosRetencion != null)
                {
                    this._lstMensajes.Insert(0, "IRPF");
                    lcCuentaAsiento = toLineaAsiento._DatosRetencion._Cuenta;
                }
                else if (toLineaAsiento._EsIvaExento && toLineaAsiento._DatosIvaExento != null)
                {
                    this._lstMensajes.Insert(0, Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper() + " no sujeto");
                    lcCuentaAsiento = toLineaAsiento._DatosIvaExento._Cuenta;
                }
                // Compares how many entry lines use the account with how many of the entry's
                // invoices name it. Fewer lines than invoices means a new line is needed.
                int totBas = toAsiento._Lineas.Where(lin => lin._Cuenta == lcCuentaAsiento).ToList().Count();
                int totCon = ((Asientos)toAsiento)._ListaFacturasAsiento().Where(f => f._Cuenta == lcCuentaAsiento).Count();

                string lcCtaAux = string.Empty;
                if (totBas < totCon)
                {
                    lcCtaAux = lcCuentaAsiento;
                }
                else
                {
                    // When lines already cover the invoices, this tries to update the last invoice
                    // line in that account. The base class must report distinct invoices, which
                    // provides _lstLineasFra.
                    if (!string.IsNullOrWhiteSpace(lcCuentaAsiento) && _ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false))
                    {
                        bool llEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

                        //Buscamos las líneas del asiento anteriores que tengan la misma cuenta
                        IAsientosLinea lol = _lstLineasFra.Where(l => l._Cuenta == lcCuentaAsiento).ToList().LastOrDefault();
                        if (lol != null)
                        {
                            // The amount is recomputed over the invoice lines, with exempt amounts
                            // added on, before _ImporteDebeHaber picks the side.
                            decimal lnImporte = _ImporteContrapartida(lol, _lstLineasFra, tnImporte);
                            _SumarImporteLineasExentasIVA(toAsiento, _lstLineasFra, ref lnImporte);
                            String lcDebeHaber;
                            _ImporteDebeHaber(lol, _lstLineasFra, out lcDebeHaber, ref lnImporte);
                            if (lcDebeHaber == "Debe")
                            {
                                // An exempt line whose exempt amount exceeds its current Debe and
                                // equals the new amount keeps its value. For example, exempt 50,
                                // Debe 30 and new amount 50 leave Debe at 30.
                                if (!(lol._EsIvaExento && lol._DatosIvaExento._Importe > lol._Debe && lol._DatosIvaExento._Importe == lnImporte))
                                {
                                    if (llEsMultidivisa)
                                        lol._DebeDiv = lnImporte;
                                    else
                                        lol._Debe = lnImporte;
                                }
                            }
                            else if (lcDebeHaber == "Haber")
                            {
                                if (!(lol._EsIvaExento && lol._DatosIvaExento._Importe > lol._Haber && lol._DatosIvaExento._Importe == lnImporte))
                                {
                                    if (llEsMultidivisa)
                                        lol._HaberDiv = lnImporte;
                                    else
                                        lol._Haber = lnImporte;
                                }
                            }

                            // The existing line was handled, so no new line is added even if
                            // nothing was written.
                            return true;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcCuentaAsiento))
                    {
                        lcCtaAux = lcCuentaAsiento;
                    }
                    else
                    {
                        // With no account to book against, it reports success without adding a
                        // line.
                        return true;
                    }
                }

                return AddLineaAsiento(toAsiento, lcCtaAux, toLineaAsiento._Definicion, tnImporte, tolstCuenComVen, true) != null;
            }

            // This fallback appends an empty line with no account or amount and reports whether
            // the entry could create it.
            return AddLineaAsiento(toAsiento, string.Empty, string.Empty, 0, new List<IAsientosLinea>()) != null;
        }

        /// <summary>
        /// Finds the output VAT and surcharge accounts that go with the line's account, using the
        /// first row of the VAT account table. The line's account is checked against the purchase,
        /// sales and two pending columns in that order. If none match, only the output account is
        /// set, so no surcharge line can follow. Line types other than Defecto and IVASoportado, or
        /// an empty table, leave both accounts empty.
        /// </summary>
        private void ObtenerCuentaRepercutidoRecargo(IAsientosLinea toLineaAsiento, out string tcCuentaRepercutido, out string tcCuentaRecargo)
        {
            tcCuentaRepercutido = string.Empty;
            tcCuentaRecargo = string.Empty;

            if (toLineaAsiento._TipoLinea != eTipoCuenta.Defecto && toLineaAsiento._TipoLinea != eTipoCuenta.IVASoportado)
            {
                return;
            }

            eTipoCuenta tipoLinea = toLineaAsiento._TipoLinea;
            // _CuentaIva receives the line type by ref and returns the table whose first row is
            // read below.
            DataTable dt = ((AsientosDatosIva)toLineaAsiento._DatosIva)._CuentaIva(toLineaAsiento._Cuenta, ref tipoLinea);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (Convert.ToString(dt.Rows[0]["cta_iv_sop"]).Trim() == toLineaAsiento._Cuenta)
                {
                    tcCuentaRepercutido = Convert.ToString(dt.Rows[0]["cta_iv_rep"]).Trim();
                    tcCuentaRecargo = Convert.ToString(dt.Rows[0]["cta_re_sop"]).Trim();

                }
                else if (Convert.ToString(dt.Rows[0]["cta_iv_rep"]).Trim() == toLineaAsiento._Cuenta)
                {
                    tcCuentaRepercutido = Convert.ToString(dt.Rows[0]["cta_iv_rep"]).Trim();
                    tcCuentaRecargo = Convert.ToString(dt.Rows[0]["cta_re_rep"]).Trim();

                }
                else if (Convert.ToString(dt.Rows[0]["pendedsop"]).Trim() == toLineaAsiento._Cuenta)
                {
                    tcCuentaRepercutido = Convert.ToString(dt.Rows[0]["pendevrep"]).Trim();
                    tcCuentaRecargo = Convert.ToString(dt.Rows[0]["recsopcdev"]).Trim();

                }
                else if (Convert.ToString(dt.Rows[0]["pendevrep"]).Trim() == toLineaAsiento._Cuenta)
                {
                    tcCuentaRepercutido = Convert.ToString(dt.Rows[0]["pendevrep"]).Trim();
                    tcCuentaRecargo = Convert.ToString(dt.Rows[0]["recrepcdev"]).Trim();
                }
                else
                {
                    tcCuentaRepercutido = Convert.ToString(dt.Rows[0]["cta_iv_rep"]).Trim();
                }
            }
        }

        /// <summary>
        /// Appends a line through the entry and sets its account, definition and amount on the side
        /// _ImporteDebeHaber returns. For counterparts, exempt amounts are added first. If the
        /// entry returns no line, nothing is set and null is returned, which callers treat as
        /// failure. The multicurrency choice here follows the entry, not the source line.
        /// </summary>
        private IAsientosLinea AddLineaAsiento(IAsientos toAsiento, string tcCuenta, string tcDefinicion, decimal tnImporte, List<IAsientosLinea> tlstCuenComVen, bool tlEsContrapartida = false)
        {
            IAsientosLinea loAsiLinCont = toAsiento._AddLinea();
            if (loAsiLinCont != null)
            {
                loAsiLinCont._Cuenta = tcCuenta;
                loAsiLinCont._Definicion = tcDefinicion;

                if (tlEsContrapartida)
                {
                    _SumarImporteLineasExentasIVA(toAsiento, tlstCuenComVen, ref tnImporte);
                }
                String lcDebeHaber;
                _ImporteDebeHaber(loAsiLinCont, tlstCuenComVen, out lcDebeHaber, ref tnImporte);

                bool llEsMultidivisa = ((Asientos)toAsiento)._Multidivisa;

                // Only the chosen side is written; the other side keeps whatever the new line
                // already holds.
                if (lcDebeHaber == "Debe")
                {
                    if(llEsMultidivisa)
                        loAsiLinCont._DebeDiv = tnImporte;
                    else
                        loAsiLinCont._Debe = tnImporte;
                }
                else if (lcDebeHaber == "Haber")
                {
                    if (llEsMultidivisa)
                        loAsiLinCont._HaberDiv = tnImporte;
                    else
                        loAsiLinCont._Haber = tnImporte;
                }
            }
            return loAsiLinCont;
        }

        /// <summary>
        /// Método de validación que verifica que puede procesarse la línea de contrapartida
        /// </summary>
        /// <param name="toAsiento"></param>
        /// <param name="toLineaAsiento"></param>
        /// <returns></returns>
        private bool ValidarSiPuedoContinuar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            // Uses the VAT data first and the withholding data second; exempt data is never
            // checked here. The invoice-forecast query runs only when both the invoice and the
            // account are non-blank. If it refuses, the entry's error text is cleared and the
            // pattern stops.
            string lcCuentaAsiento = string.Empty;
            string factura = string.Empty;

            if (toLineaAsiento._EsIva && toLineaAsiento._DatosIva != null)
            {
                lcCuentaAsiento = toLineaAsiento._DatosIva._Cuenta;
                factura = toLineaAsiento._DatosIva._Factura;
            }
            else if (toLineaAsiento._EsRetencion && toLineaAsiento._DatosRetencion != null)
            {
                lcCuentaAsiento = toLineaAsiento._DatosRetencion._Cuenta;
                factura = toLineaAsiento._DatosRetencion._Factura;
            }

            //Estamos añadiendo líneas de iva/retención rojas y necesitaremos añadir cuenta de proveedor en contrapartida...debemos comprobar que podemos hacerlo con el factura
            if(!string.IsNullOrWhiteSpace(factura) && !string.IsNullOrWhiteSpace(lcCuentaAsiento))
            {
                if(!((Asientos)toAsiento)._ConsultarPrevisionesAlbaranes(factura, lcCuentaAsiento, false, false))
                {
                    toAsiento._Mensaje_Error = "";
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
