/*
 * Recalculates the rest of an automatically proposed invoice or payroll entry after the user edits
 * one line whose account is an expense or income account. The lines it can rewrite are the IVA and
 * recargo lines, the retention line, the exempt line and the contrapartida line. _Validar decides
 * whether the pattern applies; the four-argument overload records the edited line's previous
 * Debe/Haber in _nOldDebe/_nOldHaber. _Execute first tries the portes/DtoPP path, falls back to
 * the general path, and each helper appends a label to _lstMensajes for the final info message.
 * Multi-currency lines read and write the Div fields, others the plain fields.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.reports;

using CallaBex.ERP.SignXAdES;


namespace brinoria.contabilidad
{
    /// <summary>
    /// Works over the inherited _lstLineasFra list of invoice lines and the _nOldDebe/_nOldHaber
    /// pair, so the validation that fills these must run before _Execute.
    /// </summary>
    public class PatronModificacionGastoIngreso : PatronEntradaLineaAsientoBase
    {
        /// <summary>
        /// Labels of the line groups recalculated in the current run, in the order the helpers add
        /// them; _Execute joins them into the user message, and _InicializarPropiedades empties it.
        /// </summary>
        private List<string> _lstMensajes = new List<string>();
        public PatronModificacionGastoIngreso()
            : base()
        {
            // Marks this pattern as one that reacts to a modification of an existing line rather
            // than to a new line.
            _lEsPatronModificacion = true;
        }

        /// <summary>
        /// Resets state first, then stores the pre-edit amounts; the reset must come first so the
        /// stored values survive. Later steps use them to locate the lines that were derived from
        /// the old amount.
        /// </summary>
        public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento, decimal tnOldDebe, decimal tnOldHaber)
        {
            _InicializarPropiedades();
            _nOldDebe = tnOldDebe;
            _nOldHaber = tnOldHaber;
            return base._Validar(toAsiento, toLineaAsiento, tnOldDebe, tnOldHaber);
        }

        /// <summary>
        /// Accepts only automatically proposed entries. Sales and purchase invoice entries go on to
        /// the account checks. Other entry types continue only for a sueldos salarios line, after
        /// that line has first been handed to the PatronSueldosSalariosTrabajador pattern.
        /// </summary>
        public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();
            if (!toAsiento._PropuestaAutomatica)
                return false;
            if (((Asientos)toAsiento)._eTipoAsiento != eTipoAsiento.AsientoFacturaVenta
                && ((Asientos)toAsiento)._eTipoAsiento != eTipoAsiento.AsientoFacturaCompra)
            {
                // This branch does not return, so a payroll line goes through the same account,
                // invoice and balance checks as an invoice line.
                if (((AsientosLinea)toLineaAsiento)._EsSueldosSalarios)
                    ((Asientos)toAsiento)._oPatrones._EjecutarPatron(eTipoPatron.PatronSueldosSalariosTrabajador, toAsiento, toLineaAsiento, eAccionAsientos.RetencionRepercutida);
                else
                    return false;
            }
            // Rejects lines whose account is not an expense or income account, before any invoice
            // lines are examined.
            if (!_EsCuentaValidaGastoIngreso((toLineaAsiento._Cuenta)))
                return false;
            // Must succeed before ValidarSiPuedoContinuar, which reads _lstLineasFra and returns
            // false while it is still null.
            if (!_ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, true))
                return false;
            if (!ValidarSiPuedoContinuar(toAsiento, toLineaAsiento))
                return false;
            return base._Validar(toAsiento, toLineaAsiento);
        }

        /// <summary>
        /// Always returns true; whether anything changed shows only in the message and action set
        /// when _lstMensajes is non-empty.
        /// </summary>
        public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();
            bool llModificacionOtrosGastos = false;
            // The portes/DtoPP path returns false when it finds no plain purchase/sale line, or
            // when the edited line's old amount does not match the total outside the IVA base. In
            // that case the general path below runs instead.
            if (_EsPortesDtoPPCompra(toLineaAsiento._Cuenta) || _EsPortesDtoPPVenta(toLineaAsiento._Cuenta))
                llModificacionOtrosGastos = ModificarLineasOtrosGastos(toAsiento, toLineaAsiento);
            if (!llModificacionOtrosGastos)
                ModificarLineasFacturaGastosIngresos(toAsiento, toLineaAsiento);
            // With no labels nothing was recalculated, so no action or message is assigned.
            int lnNumMensajes = _lstMensajes.Count;
            if (lnNumMensajes > 0)
            {
                _AsignarAccion(toAsiento, eAccionAsientos.ModificacionGastoIngreso);                
                string lcMensaje = "Recálculo automático de ";
                // Joins every label but the last; with a single label the count falls back to 1 so
                // that label is still included.
                lcMensaje += string.Join(", ", _lstMensajes.ToArray(), 0, lnNumMensajes > 1 ? lnNumMensajes - 1 : 1);
                // Example: labels "IVA soportado", "IRPF", "contrapartida" give "Recálculo
                // automático de IVA soportado, IRPF y contrapartida completado"; a single label
                // gets no " y" part.
                lcMensaje += lnNumMensajes > 1 ? " y " + string.Join(", ", _lstMensajes.ToArray(), lnNumMensajes - 1, 1) : "";                
                lcMensaje += " completado";
                _AsignarMensaje(TipoMensaje.Info, lcMensaje);
            }
            return true;
        }

        protected internal override void _InicializarPropiedades()
        {
            // Clears this pattern's own labels before the base reset, so a previous run's messages
            // never leak into the next one.
            _lstMensajes.Clear();
            base._InicializarPropiedades();
        }

        /// <summary>
        /// Final gate of _Validar: checks that the edit actually unbalances the invoice, and finds
        /// the invoice and account referenced by its IVA, retention or exempt data. It then asks
        /// the entry whether albarán forecasts allow the change.
        /// </summary>
        private bool ValidarSiPuedoContinuar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            if (_lstLineasFra == null)
                return false;
            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            // Only when the edited line is the last invoice line: if all the other lines already
            // balance Debe against Haber, there is nothing to redistribute.
            if (_lstLineasFra[_lstLineasFra.Count() - 1]._Linea == toLineaAsiento._Linea)
            {
                decimal lnDebeDif = _lstLineasFra.Where(l => l._Linea != toLineaAsiento._Linea)
                    .Sum((IAsientosLinea l) => lEsMultidivisa ? l._DebeDiv : l._Debe);
                decimal lnHaberDif = _lstLineasFra.Where(l => l._Linea != toLineaAsiento._Linea)
                    .Sum((IAsientosLinea l) => lEsMultidivisa ? l._HaberDiv : l._Haber);
                // Example: other lines Debe 121, Haber 121 give equal sums, so the pattern does
                // not apply.
                if (lnDebeDif == lnHaberDif)
                    return false;
            }
            string cuentaIVA, cuentaFac;
            cuentaIVA = string.Empty;
            cuentaFac = string.Empty;
            // Purchase invoices take the data from the first IVASoportado line, or else from the
            // first RetencionRepercutida line. Every other entry type uses the first Defecto-type
            // IVA line, or else the first RetencionSoportada line.
            if (((Asientos)toAsiento)._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                IEnumerable<IAsientosLinea> lstLinIva = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado);
                if (lstLinIva != null && lstLinIva.Count() > 0)
                {
                    cuentaIVA = lstLinIva.First()._DatosIva._Cuenta;
                    cuentaFac = lstLinIva.First()._DatosIva._Factura;
                }
                else
                {
                    IEnumerable<IAsientosLinea> lstLinRetencion = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.RetencionRepercutida);
                    if (lstLinRetencion != null && lstLinRetencion.Count() > 0)
                    {
                        cuentaIVA = lstLinRetencion.First()._DatosRetencion._Cuenta;
                        cuentaFac = lstLinRetencion.First()._DatosRetencion._Factura;
                    }
                }
            }
            else
            {
                IEnumerable<IAsientosLinea> lstLinIva = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.Defecto && l._EsIva && l._DatosIva != null);
                if (lstLinIva != null && lstLinIva.Count() > 0)
                {
                    cuentaIVA = lstLinIva.First()._DatosIva._Cuenta;
                    cuentaFac = lstLinIva.First()._DatosIva._Factura;
                }
                else
                {
                    IEnumerable<IAsientosLinea> lstLinRetencion = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.RetencionSoportada);
                    if (lstLinRetencion != null && lstLinRetencion.Count() > 0)
                    {
                        cuentaIVA = lstLinRetencion.First()._DatosRetencion._Cuenta;
                        cuentaFac = lstLinRetencion.First()._DatosRetencion._Factura;
                    }
                }
            }
            
            // Runs when either value is still blank, and then replaces both with the first exempt
            // line's values if one exists.
            if (string.IsNullOrWhiteSpace(cuentaFac) || string.IsNullOrWhiteSpace(cuentaIVA))
            {
                //Si es exenta, sin una linea pero con importe, aunque, si lo encuentra, se sustituye la factura
                IEnumerable<IAsientosLinea> lstLinIvaEx = _lstLineasFra.Where(l => l._EsIvaExento == true);
                if (lstLinIvaEx != null && lstLinIvaEx.Count() > 0)
                {
                    cuentaIVA = lstLinIvaEx.First()._DatosIvaExento._Cuenta;
                    cuentaFac = lstLinIvaEx.First()._DatosIvaExento._Factura;
                }
            }
            // Without both an invoice and an account there is nothing to pass to the forecast
            // query, so the pattern does not apply.
            if (string.IsNullOrWhiteSpace(cuentaFac) || string.IsNullOrWhiteSpace(cuentaIVA))
                return false;

            // On refusal the error text is blanked, so the rejection stays silent to the user.
            if (!((Asientos)toAsiento)._ConsultarPrevisionesAlbaranes(cuentaFac, cuentaIVA, false, false))
            {
                toAsiento._Mensaje_Error = "";//no mostrar nada
                return false;
            }

            return true;
        }

        /// <summary>
        /// Splits the signed amounts of the invoice's expense/income lines, other than the
        /// reference line, into two sums. tnImporteGastos holds those counted inside the IVA base;
        /// tnImporteGastosTotal holds those counted outside it. The split depends on the order of
        /// lines in _lstLineasFra.
        /// </summary>
        private void CalcularGastosAsiento(IAsientosLinea toLineaAsiento, decimal tnOldValue, out decimal tnImporteGastos, out decimal tnImporteGastosTotal, int tnLinea, bool tlOtroGasto = false)
        {
            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            decimal lnImporteGastos = 0.0m;
            decimal lnImporteGastosTotal = 0.0m;
            bool lModificaLinea = false;
            foreach (IAsientosLinea toLinea in _lstLineasFra)
            {
                if (toLinea._Linea != toLineaAsiento._Linea)
                {
                    // Until the switch flips, each non-reference line first checks whether the
                    // summed IVA bases equal tnOldValue plus what has been accumulated so far.
                    // Once they match, every later expense/income line counts as outside the base.
                    if (!lModificaLinea)
                    {
                        IEnumerable<IAsientosLinea> lstLinIva = _lstLineasFra.Where(l => l._EsIva && l._DatosIva != null);
                        if (lstLinIva != null && lstLinIva.Count() > 0)
                        {
                            if (lstLinIva.Sum((IAsientosLinea l) => lEsMultidivisa ? l._DatosIva._BimpoDiv : l._DatosIva._Bimpo) == tnOldValue + lnImporteGastos)
                                lModificaLinea = true;
                        }
                    }

                    // Purchase-side lines: portes/DtoPP purchase, purchase, sueldo/salario
                    // retention, suplidos on purchase invoices, and _EsServicioExteriorSinIVA
                    // accounts. These are signed Debe minus Haber; the operator grouping applies
                    // the last test regardless of entry type.
                    if (_EsPortesDtoPPCompra(toLinea._Cuenta) || _EsCompra(toLinea._Cuenta) || _EsSueldoSalarioRetencion(toLinea._Cuenta)
                        || (((AsientosLinea)toLineaAsiento)._oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra 
                        && CONTABILIDAD._EsSuplido(toLinea._Cuenta) || _EsServicioExteriorSinIVA(toLinea._Cuenta)))
                    {
                        // Suplidos on purchase invoices and _EsServicioExteriorSinIVA accounts
                        // always go to the outside-base total, even before the IVA base has been
                        // matched.
                        if (lModificaLinea || (((AsientosLinea)toLineaAsiento)._oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra 
                            && CONTABILIDAD._EsSuplido(toLinea._Cuenta) || _EsServicioExteriorSinIVA(toLinea._Cuenta)))
                        {
                            // For the edited other-expense line (tlOtroGasto with tnLinea), the
                            // pre-edit amount from _nOldDebe/_nOldHaber is used, so the sums
                            // describe the invoice as it was before the edit.
                            lnImporteGastosTotal = lnImporteGastosTotal + (!tlOtroGasto || toLinea._Linea != tnLinea ? lEsMultidivisa ? toLinea._DebeDiv - toLinea._HaberDiv : toLinea._Debe - toLinea._Haber 
                                : _nOldDebe - _nOldHaber);
                        }
                        else                        
                            lnImporteGastos = lnImporteGastos + (!tlOtroGasto || toLinea._Linea != tnLinea ? lEsMultidivisa ? toLinea._DebeDiv - toLinea._HaberDiv : toLinea._Debe - toLinea._Haber 
                                : _nOldDebe - _nOldHaber);
                    }
                    else if (_EsPortesDtoPPVenta(toLinea._Cuenta) || _EsVenta(toLinea._Cuenta) 
                        || (((AsientosLinea)toLineaAsiento)._oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta && CONTABILIDAD._EsSuplido(toLinea._Cuenta)))
                    {
                        // Sales-side lines are signed Haber minus Debe; suplidos on sales invoices
                        // always count outside the base.
                        if (lModificaLinea || (((AsientosLinea)toLineaAsiento)._oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta && CONTABILIDAD._EsSuplido(toLinea._Cuenta)))
                        {
                            lnImporteGastosTotal = lnImporteGastosTotal + (!tlOtroGasto || toLinea._Linea != tnLinea ? lEsMultidivisa ? toLinea._HaberDiv - toLinea._DebeDiv : toLinea._Haber - toLinea._Debe 
                                : _nOldHaber - _nOldDebe);
                        }
                        else                        
                            lnImporteGastos = lnImporteGastos + (!tlOtroGasto || toLinea._Linea != tnLinea ? lEsMultidivisa ? toLinea._HaberDiv - toLinea._DebeDiv : toLinea._Haber - toLinea._Debe 
                                : _nOldHaber - _nOldDebe);
                    }
                }                
            }
            // Outputs are assigned only after the loop; an empty list yields zero for both.
            tnImporteGastos = lnImporteGastos;
            tnImporteGastosTotal = lnImporteGastosTotal;
        }

        /// <summary>
        /// Handles an edit to a portes/DtoPP line. It rebuilds the pre-edit split using the first
        /// plain purchase/sale line as reference, then shifts the contrapartida by the change in
        /// the edited line.
        /// </summary>
        private bool ModificarLineasOtrosGastos(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            decimal lnImporteGastos;
            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            //Obtengo una de las líneas de compra/venta            
            IAsientosLinea lLineaCompraVenta = null;
            decimal lnImp = 0.0m;
            // Portes/DtoPP lines are excluded so that the reference amount lnImp covers only the
            // goods or service lines.
            IEnumerable<IAsientosLinea> lstLinCompra = _lstLineasFra.Where(l => _EsCompraVenta(l._Cuenta) && !_EsPortesDtoPPCompra(l._Cuenta) && !_EsPortesDtoPPVenta(l._Cuenta));
            if (lstLinCompra != null && lstLinCompra.Count() > 0)
            {
                lLineaCompraVenta = lstLinCompra.First();
                bool lEsCompra = _EsCompra(lLineaCompraVenta._Cuenta);
                // Debe + Haber assumes each line carries its amount on one side only, giving its
                // absolute value.
                lnImp = lstLinCompra.Sum((IAsientosLinea l) => lEsMultidivisa ? l._DebeDiv + l._HaberDiv : l._Debe + l._Haber);
            }
            else
                return false;            

            decimal lnImporteGastosTotal;
            // tlOtroGasto with the edited line number makes the edited line contribute its old
            // amount to the sums.
            CalcularGastosAsiento(lLineaCompraVenta, lnImp, out lnImporteGastos, out lnImporteGastosTotal, toLineaAsiento._Linea, true);

            // Applies only when the outside-base total is exactly the edited line's old amount.
            // Otherwise this returns false and _Execute falls back to the general recalculation.
            if (lnImporteGastosTotal != decimal.Zero && lnImporteGastosTotal == _nOldDebe + _nOldHaber)
            {
                string lcCuenta = string.Empty;

                //Búsqueda de linea de IVA, El bimpo = lnImp + lnImporteGastos
                IEnumerable<IAsientosLinea> lstLinIva = _lstLineasFra.Where(l => l._EsIva && l._DatosIva != null
                    && (lEsMultidivisa ? l._DatosIva._BimpoDiv : l._DatosIva._Bimpo) == lnImp + lnImporteGastos);
                // The IVA line whose base equals lnImp plus the inside-base expenses identifies
                // the contrapartida account through its _DatosIva._Cuenta.
                if (lstLinIva != null && lstLinIva.Count() > 0)
                {
                    lcCuenta = lstLinIva.First()._DatosIva._Cuenta;
                }
                IEnumerable<IAsientosLinea> lstLinCuentas = _lstLineasFra.Where(l => l._Cuenta == lcCuenta);
                if (lstLinCuentas != null && lstLinCuentas.Count() > 0)
                {
                    IAsientosLinea toLineaCuentaContraparidaIVA = lstLinCuentas.First();
                    // New contrapartida = its current amount − old outside-base total + edited
                    // line's new amount. Example: 150 − 20 + 25 = 155.
                    decimal lnCumplimiento = (lEsMultidivisa ? toLineaCuentaContraparidaIVA._DebeDiv + toLineaCuentaContraparidaIVA._HaberDiv : toLineaCuentaContraparidaIVA._Debe + toLineaCuentaContraparidaIVA._Haber)
                        - lnImporteGastosTotal
                        + (lEsMultidivisa ? toLineaAsiento._DebeDiv + toLineaAsiento._HaberDiv : toLineaAsiento._Debe + toLineaAsiento._Haber);
                    string lcCampo;
                    // _ImporteDebeHaber reports through lcCampo which side of the line to write,
                    // and may adjust the amount through the ref argument. Any other lcCampo value
                    // leaves the line untouched.
                    _ImporteDebeHaber(toLineaCuentaContraparidaIVA, _lstLineasFra, out lcCampo, ref lnCumplimiento);
                    if (lcCampo == "Debe")
                    {
                        if (lEsMultidivisa)
                            toLineaCuentaContraparidaIVA._DebeDiv = lnCumplimiento;
                        else
                            toLineaCuentaContraparidaIVA._Debe = lnCumplimiento;
                    }
                    else if (lcCampo == "Haber")
                    {
                        if (lEsMultidivisa)
                            toLineaCuentaContraparidaIVA._HaberDiv = lnCumplimiento;
                        else
                            toLineaCuentaContraparidaIVA._Haber = lnCumplimiento;
                    }
                    // Still returns true when no line holds the contrapartida account; in that
                    // case nothing is written.
                    _lstMensajes.Add("contrapartida");
                }
            }            
            else
                return false;
            
            return true;
        }

        /// <summary>
        /// Checks that the first retention line belongs to the invoice being recalculated. If it
        /// does, the retention amount is deducted from the running invoice total. With no retention
        /// lines it succeeds with a null line.
        /// </summary>
        private bool BuscarRetencion(decimal lnImporteBase, ref decimal lnImporteTotalFactura, out IAsientosLinea toLinRetencion)
        {
            IEnumerable<IAsientosLinea> lstLinRetencion = _lstLineasFra.Where(l => l._EsRetencion && l._DatosRetencion != null);
            toLinRetencion = null;
            if (lstLinRetencion != null && lstLinRetencion.Count() > 0)
            {   
                bool llEncontrada = false;
                toLinRetencion = lstLinRetencion.First();
                bool lEsMultidivisa = ((AsientosLinea)toLinRetencion)._Multidivisa;
                // _ModoRetencion 1 means the retention base is compared with the taxable base;
                // _ModoRetencion 2 means it is compared with the invoice total.
                if (toLinRetencion._DatosRetencion._ModoRetencion == 1
                    && (lEsMultidivisa ? toLinRetencion._DatosRetencion._BaseDiv : toLinRetencion._DatosRetencion._Base) == lnImporteBase)                
                    llEncontrada = true;
                if (toLinRetencion._DatosRetencion._ModoRetencion == 2
                    && (lEsMultidivisa ? toLinRetencion._DatosRetencion._BaseDiv : toLinRetencion._DatosRetencion._Base) == lnImporteTotalFactura)                
                    llEncontrada = true;
                if (!llEncontrada)
                    return false;
                // Example: total 121 with a retention of 15 leaves 106, the amount expected on the
                // contrapartida line.
                lnImporteTotalFactura = lnImporteTotalFactura - (lEsMultidivisa ? toLinRetencion._DatosRetencion._RetencionDiv : toLinRetencion._DatosRetencion._Retencion);
            }
            return true;
        }

        /// <summary>
        /// Writes the new base tnBimpo into each matched IVA line and rewrites its Debe/Haber and
        /// any recargo line. It also builds tnImporteActual: the base counted once plus each line's
        /// IVA and recargo. It returns false when a recargo line cannot be identified uniquely, but
        /// lines processed earlier in the loop keep their changes.
        /// </summary>
        private bool LineasIVA(List<IAsientosLinea> toRegIVA, decimal tnBimpo, out decimal tnImporteActual)
        {
            tnImporteActual = 0.0m;

            bool llFirst = true;
            foreach (IAsientosLinea toReg in toRegIVA)
            {
                bool lEsMultidivisa = ((AsientosLinea)toReg)._Multidivisa;

                //Si hay recargo tenemos que sustituir el importe del recargo en su línea
                decimal lnImpRecargo;
                string lcCuentaRecargo;
                IAsientosLinea toLineaRecargo = null;
                // A non-zero recargo percentage means a separate recargo line must also be
                // updated, so that line has to be found before anything is changed for this IVA
                // line.
                if (toReg._DatosIva._PorcenRec != decimal.Zero)
                {
                    lnImpRecargo = Math.Abs(lEsMultidivisa ? toReg._DatosIva._RecargoDiv : toReg._DatosIva._Recargo);
                    lcCuentaRecargo = string.Empty;

                    //Obtiene la cuenta de recargo
                    if (toReg._TipoLinea == eTipoCuenta.IVASoportado)
                    {
                        lcCuentaRecargo = ((AsientosDatosIva)toReg._DatosIva)._oTipoIva._Cta_REC_Sop;
                    }
                    else
                    {
                        lcCuentaRecargo = ((AsientosDatosIva)toReg._DatosIva)._oTipoIva._Cta_REC_Rep;
                    }
                    // The recargo line is found by the supported or charged recargo account of the
                    // IVA type and by an absolute amount equal to the current recargo.
                    IEnumerable<IAsientosLinea> lstLinRecargo = _lstLineasFra.Where(l => Math.Abs(lEsMultidivisa ? l._DebeDiv + l._HaberDiv : l._Debe + l._Haber) == lnImpRecargo 
                        && l._Cuenta == lcCuentaRecargo);
                    // Zero or several candidates make the match ambiguous, so the recalculation is
                    // abandoned.
                    if (lstLinRecargo != null && lstLinRecargo.Count() == 1)
                    {
                        toLineaRecargo = lstLinRecargo.First();
                    }
                    else
                        return false;
                }

                // The IVA amount is read back only after the new base has been assigned, and that
                // value is what goes into the line.
                decimal lnCumplimiento = 0.0m;
                if (lEsMultidivisa)
                {
                    toReg._DatosIva._BimpoDiv = tnBimpo;
                    lnCumplimiento = toReg._DatosIva._IVADiv;
                }
                else
                {
                    toReg._DatosIva._Bimpo = tnBimpo;
                    lnCumplimiento = toReg._DatosIva._IVA;
                }
                string lcCampo;
                _ImporteDebeHaber(toReg, _lstLineasFra, out lcCampo, ref lnCumplimiento);
                if (lcCampo == "Debe")
                {
                    if (lEsMultidivisa)
                        toReg._DebeDiv = lnCumplimiento;
                    else
                        toReg._Debe = lnCumplimiento;
                }
                else if (lcCampo == "Haber")
                {
                    if (lEsMultidivisa)
                        toReg._HaberDiv = lnCumplimiento;
                    else
                        toReg._Haber = lnCumplimiento;
                }
                // The label's tax name comes from the global variable wc_iva, trimmed and
                // upper-cased, and is followed by the side of the line.
                _lstMensajes.Add(Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper()
                    + (toReg._TipoLinea == eTipoCuenta.IVASoportado ? " soportado" : " repercutido"));

                // Only the first line's base is added, since every matched line shares the same
                // base tnBimpo.
                if (llFirst)
                {
                    tnImporteActual = lEsMultidivisa ? toReg._DatosIva._BimpoDiv : toReg._DatosIva._Bimpo;
                    llFirst = false;
                }
                // On intra-community purchases the supported and the Defecto-type IVA lines cancel
                // out. Example: base 200 with IVA 42 on both gives 200 + 42 − 42 = 200.
                if (((AsientosLinea)toReg)._oAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra && toReg._DatosIva._Comunitari)
                {
                    if (toReg._TipoLinea == eTipoCuenta.IVASoportado)
                    {
                        tnImporteActual = tnImporteActual + (lEsMultidivisa ? toReg._DatosIva._IVADiv + toReg._DatosIva._RecargoDiv : toReg._DatosIva._IVA + toReg._DatosIva._Recargo);
                    }
                    else if (toReg._TipoLinea == eTipoCuenta.Defecto)
                    {
                        tnImporteActual = tnImporteActual - (lEsMultidivisa ? toReg._DatosIva._IVADiv + toReg._DatosIva._RecargoDiv : toReg._DatosIva._IVA + toReg._DatosIva._Recargo);
                    }
                }
                else 
                    tnImporteActual = tnImporteActual + (lEsMultidivisa ? toReg._DatosIva._IVADiv + toReg._DatosIva._RecargoDiv : toReg._DatosIva._IVA + toReg._DatosIva._Recargo);

                // The recargo line gets the recargo value read from the IVA data after the new
                // base was set.
                if (toLineaRecargo != null)
                {
                    decimal lnCumplimientoRE = (lEsMultidivisa ? toReg._DatosIva._RecargoDiv : toReg._DatosIva._Recargo);
                    string lcCampoRE;
                    _ImporteDebeHaber(toLineaRecargo, _lstLineasFra, out lcCampoRE, ref lnCumplimientoRE);
                    if (lcCampoRE == "Debe")
                    {
                        if (lEsMultidivisa)
                            toLineaRecargo._DebeDiv = lnCumplimientoRE;
                        else
                            toLineaRecargo._Debe = lnCumplimientoRE;
                    }
                    else if (lcCampoRE == "Haber")
                    {
                        if (lEsMultidivisa)
                            toLineaRecargo._HaberDiv = lnCumplimientoRE;
                        else
                            toLineaRecargo._Haber = lnCumplimientoRE; 
                    }
                    _lstMensajes.Add("RE");
                }
            }
            return true;
        }

        /// <summary>
        /// Exempt counterpart of LineasIVA: passes the new amount to _AsignarImporte and returns
        /// the resulting total. Multi-currency lines use _ImporteDiv alone; others use Importe +
        /// IVA + Recargo.
        /// </summary>
        private bool LineasIVANoSujeto(IAsientosLinea toRegIVA, decimal tnBimpo, out decimal tnImporteActual)
        {
            tnImporteActual = 0.0m;
            ((AsientosDatosIvaExento)toRegIVA._DatosIvaExento)._AsignarImporte(tnBimpo);
            if (((AsientosLinea)toRegIVA)._Multidivisa)
                tnImporteActual = toRegIVA._DatosIvaExento._ImporteDiv;
            else
                tnImporteActual = toRegIVA._DatosIvaExento._Importe + toRegIVA._DatosIvaExento._IVA + toRegIVA._DatosIvaExento._Recargo;
            
            // Always succeeds; the label records that the exempt line was recalculated.
            _lstMensajes.Add(Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper() + " no sujeto");
                
            return true;
        }

        /// <summary>
        /// Recomputes the retention on its line and deducts it from the running total in
        /// tnImporteActual. A null line leaves everything unchanged.
        /// </summary>
        private void ModificarLineaRetencio(IAsientosLinea loLinRetencion, decimal tnBimpo, ref decimal tnImporteActual)
        {
            if (loLinRetencion != null)
            {
                bool lEsMultidivisa = ((AsientosLinea)loLinRetencion)._Multidivisa;
                // _ModoRetencion 1 takes tnBimpo as the base; _ModoRetencion 2 takes the running
                // total, so callers must add the IVA to that total before this call.
                if (loLinRetencion._DatosRetencion._ModoRetencion == 1)
                {
                    if (lEsMultidivisa)
                        loLinRetencion._DatosRetencion._BaseDiv = tnBimpo;
                    else
                        loLinRetencion._DatosRetencion._Base = tnBimpo;
                }
                else if (loLinRetencion._DatosRetencion._ModoRetencion == 2)
                {
                    if (lEsMultidivisa)
                        loLinRetencion._DatosRetencion._BaseDiv = tnImporteActual;
                    else
                        loLinRetencion._DatosRetencion._Base = tnImporteActual;
                }
                decimal lnCumplimientoRP = 0.0m;
                if (lEsMultidivisa)
                {
                    // Retention is the percentage of the base, rounded to the entry currency's
                    // decimals. Example: 15 % of 200 gives 30.
                    loLinRetencion._DatosRetencion._RetencionDiv = FUNCTIONS._Round(loLinRetencion._DatosRetencion._PorcenRetencion / 100 * loLinRetencion._DatosRetencion._BaseDiv, ((AsientosLinea)loLinRetencion)._oAsiento._oDivisa._Decimales);
                    lnCumplimientoRP = loLinRetencion._DatosRetencion._RetencionDiv;
                }
                else
                {
                    loLinRetencion._DatosRetencion._Retencion = FUNCTIONS._Round(loLinRetencion._DatosRetencion._PorcenRetencion / 100 * loLinRetencion._DatosRetencion._Base, ((AsientosLinea)loLinRetencion)._oAsiento._oDivisa._Decimales);
                    lnCumplimientoRP = loLinRetencion._DatosRetencion._Retencion;
                }
                string lcCampoRP;
                _ImporteDebeHaber(loLinRetencion, _lstLineasFra, out lcCampoRP, ref lnCumplimientoRP);
                if (lcCampoRP == "Debe")
                {
                    if (lEsMultidivisa)
                        loLinRetencion._DebeDiv = lnCumplimientoRP;
                    else
                        loLinRetencion._Debe = lnCumplimientoRP;
                }
                else if (lcCampoRP == "Haber")
                {
                    if (lEsMultidivisa)
                        loLinRetencion._HaberDiv = lnCumplimientoRP;
                    else
                        loLinRetencion._Haber = lnCumplimientoRP;
                }
                // The same value written to the line is deducted from the total, so the total the
                // caller writes to the contrapartida is net of retention.
                tnImporteActual = tnImporteActual - (lEsMultidivisa ? loLinRetencion._DatosRetencion._RetencionDiv : loLinRetencion._DatosRetencion._Retencion);
                _lstMensajes.Add("IRPF");
            }
        }

        /// <summary>
        /// General path for an edit to a purchase, sale or payroll line. It finds the IVA lines
        /// (or, failing that, the exempt line) whose base came from the old amount, and verifies
        /// the contrapartida line against the old totals. Only then does it rewrite IVA, retention
        /// and the contrapartida. When no single contrapartida line matches, nothing is written and
        /// true is still returned.
        /// </summary>
        private bool ModificarLineasFacturaGastosIngresos(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            decimal lnImporteGastos, lnImporteGastosTotal;
            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            bool llEsVenta = _EsVenta(toLineaAsiento._Cuenta) || _EsPortesDtoPPVenta(toLineaAsiento._Cuenta);
            // Old amount signed by side: Haber − Debe for sales, Debe − Haber otherwise. It
            // therefore matches the sign used by CalcularGastosAsiento.
            decimal lnOldValue = _nOldHaber - _nOldDebe;
            if (!llEsVenta)
                lnOldValue = _nOldDebe - _nOldHaber;
            // Example: a purchase of 100 with portes 30 inside the base and a suplido of 20
            // outside gives gastos 30 and total 20.
            CalcularGastosAsiento(toLineaAsiento, lnOldValue, out lnImporteGastos, out lnImporteGastosTotal, toLineaAsiento._Linea);

            // Only IVA lines whose base equals the old amount plus inside-base expenses are
            // recalculated; in the example that is a base of 130.
            List<IAsientosLinea> lstLinIva = _lstLineasFra.Where(l => l._EsIva && l._DatosIva != null 
                && (lEsMultidivisa ? l._DatosIva._BimpoDiv : l._DatosIva._Bimpo) == lnOldValue + lnImporteGastos).ToList<IAsientosLinea>();
            List<IAsientosLinea> lstLinRetencion = _lstLineasFra.Where(l => l._EsRetencion && l._DatosRetencion != null).ToList<IAsientosLinea>();
            if (lstLinIva != null && lstLinIva.Count() > 0)
            {
                // Old invoice total from the first IVA line: base plus IVA and recargo, but base
                // only when it is intra-community.
                decimal lnImporteAnterior = (lEsMultidivisa ? lstLinIva.First()._DatosIva._BimpoDiv : lstLinIva.First()._DatosIva._Bimpo)
                     + (!lstLinIva.First()._DatosIva._Comunitari ? (lEsMultidivisa ? lstLinIva.First()._DatosIva._IVADiv + lstLinIva.First()._DatosIva._RecargoDiv : lstLinIva.First()._DatosIva._IVA + lstLinIva.First()._DatosIva._Recargo) : 0.0m);
                IAsientosLinea toLinRetencion;
                // A retention line that belongs to a different base or total aborts the whole
                // recalculation.
                if (!BuscarRetencion((lEsMultidivisa ? lstLinIva.First()._DatosIva._BimpoDiv : lstLinIva.First()._DatosIva._Bimpo), ref lnImporteAnterior, out toLinRetencion))
                    return false;
                string lcCuenta = lstLinIva.First()._DatosIva._Cuenta;
                // The contrapartida must sit on the opposite side of the edited line and equal the
                // old total plus the outside-base expenses. For a purchase, Haber − Debe = 157.3 +
                // 20 when the old total is 157.3.
                List<IAsientosLinea> lstLinCuenta = _lstLineasFra.Where(l => l._Cuenta == lcCuenta
                    && (lEsMultidivisa ? (!llEsVenta ? l._HaberDiv - l._DebeDiv : l._DebeDiv - l._HaberDiv) : (!llEsVenta ? l._Haber - l._Debe : l._Debe - l._Haber)) == lnImporteAnterior + lnImporteGastosTotal).ToList<IAsientosLinea>();
                // Exactly one candidate is required; with none or several, no line is modified.
                if (lstLinCuenta != null && lstLinCuenta.Count() == 1)
                {
                    decimal lnImporteIVA = 0.0m;
                    if (_EsCompra(toLineaAsiento._Cuenta) || _EsPortesDtoPPCompra(toLineaAsiento._Cuenta))
                        lnImporteIVA = lEsMultidivisa ? toLineaAsiento._DebeDiv - toLineaAsiento._HaberDiv : toLineaAsiento._Debe - toLineaAsiento._Haber;
                    else if (_EsVenta(toLineaAsiento._Cuenta) || _EsPortesDtoPPVenta(toLineaAsiento._Cuenta))
                        lnImporteIVA = lEsMultidivisa ? toLineaAsiento._HaberDiv - toLineaAsiento._DebeDiv : toLineaAsiento._Haber - toLineaAsiento._Debe;
                    // New taxable base = edited line's new signed amount plus the inside-base
                    // expenses. Example: editing the purchase to 120 gives 150.
                    lnImporteIVA = lnImporteIVA + lnImporteGastos;
                    decimal lnImporteActual;
                    // IVA lines are updated before the retention, so that mode-2 retentions see a
                    // total that already includes IVA.
                    if (!LineasIVA(lstLinIva, lnImporteIVA, out lnImporteActual))
                        return false;
                    // The first IVA line's base here is already the new one just written by
                    // LineasIVA.
                    ModificarLineaRetencio(toLinRetencion, (lEsMultidivisa ? lstLinIva.First()._DatosIva._BimpoDiv : lstLinIva.First()._DatosIva._Bimpo), ref lnImporteActual);
                    // Outside-base amounts such as suplidos are added back because the
                    // contrapartida carries them as well.
                    lnImporteActual = lnImporteActual + lnImporteGastosTotal;
                    IAsientosLinea toLineaCuentaContraparidaIVA = lstLinCuenta.First();
                    string lcCampo;
                    _ImporteDebeHaber(toLineaCuentaContraparidaIVA, _lstLineasFra, out lcCampo, ref lnImporteActual);
                    if (lcCampo == "Debe")
                    {
                        if (lEsMultidivisa)
                            toLineaCuentaContraparidaIVA._DebeDiv = lnImporteActual;
                        else
                            toLineaCuentaContraparidaIVA._Debe = lnImporteActual;

                    }
                    else if (lcCampo == "Haber")
                    {
                        if (lEsMultidivisa)
                            toLineaCuentaContraparidaIVA._HaberDiv = lnImporteActual;
                        else
                            toLineaCuentaContraparidaIVA._Haber = lnImporteActual;
                    }
                    _lstMensajes.Add("contrapartida");
                }
            }
            else
            {
                // Used when no IVA line matches; exempt lines are matched the same way, by their
                // old total against old amount plus inside-base expenses.
                List<IAsientosLinea> lstLinExento = _lstLineasFra.Where(l => l._EsIvaExento && l._DatosIvaExento != null 
                    && (lEsMultidivisa ? l._DatosIvaExento._ImporteDiv : l._DatosIvaExento._Importe + l._DatosIvaExento._IVA + l._DatosIvaExento._Recargo) == lnOldValue + lnImporteGastos).ToList<IAsientosLinea>();
                // A sueldos salarios line with any retention lines takes the payroll path ahead of
                // the exempt path, even if an exempt line matched.
                if (((AsientosLinea)toLineaAsiento)._EsSueldosSalarios && lstLinRetencion != null && lstLinRetencion.Count > 0)
                {
                    return ModificacionCuentaSueldoSalario(toAsiento, toLineaAsiento, lstLinRetencion, lnOldValue, lnImporteGastos);
                }
                else if (lstLinExento != null && lstLinExento.Count() > 0)
                {
                    // Exempt lines carry no retention check, so the old total is the exempt total
                    // alone.
                    decimal lnImporteAnterior = lEsMultidivisa ? lstLinExento.First()._DatosIvaExento._ImporteDiv: lstLinExento.First()._DatosIvaExento._Importe + lstLinExento.First()._DatosIvaExento._IVA + lstLinExento.First()._DatosIvaExento._Recargo;
                    string lcCuenta = lstLinExento.First()._DatosIvaExento._Cuenta;
                    
                    List<IAsientosLinea> lstLinCuenta = _lstLineasFra.Where(l => l._Cuenta == lcCuenta
                    && (lEsMultidivisa ? (!llEsVenta ? l._HaberDiv - l._DebeDiv : l._DebeDiv - l._HaberDiv) : (!llEsVenta ? l._Haber - l._Debe : l._Debe - l._Haber)) == lnImporteAnterior + lnImporteGastosTotal).ToList<IAsientosLinea>();
                    if (lstLinCuenta != null && lstLinCuenta.Count() == 1)
                    {   
                        decimal lnImporteIVA = 0.0m;
                        if (_EsCompra(toLineaAsiento._Cuenta) || _EsPortesDtoPPCompra(toLineaAsiento._Cuenta))
                            lnImporteIVA = lEsMultidivisa ? toLineaAsiento._DebeDiv - toLineaAsiento._HaberDiv : toLineaAsiento._Debe - toLineaAsiento._Haber;
                        else if (_EsVenta(toLineaAsiento._Cuenta) || _EsPortesDtoPPVenta(toLineaAsiento._Cuenta))
                            lnImporteIVA = lEsMultidivisa ? toLineaAsiento._HaberDiv - toLineaAsiento._DebeDiv : toLineaAsiento._Haber - toLineaAsiento._Debe;                        
                        lnImporteIVA = lnImporteIVA + lnImporteGastos;
                        decimal lnImporteActual;
                        // Unlike the IVA path, no retention is recalculated on the exempt path.
                        if (!LineasIVANoSujeto(lstLinExento.First(), lnImporteIVA, out lnImporteActual))
                            return false;                        
                        lnImporteActual = lnImporteActual + lnImporteGastosTotal;
                        IAsientosLinea toLineaCuentaContraparidaIVA = lstLinCuenta.First();
                        string lcCampo;
                        _ImporteDebeHaber(toLineaCuentaContraparidaIVA, _lstLineasFra, out lcCampo, ref lnImporteActual);
                        if (lcCampo == "Debe")
                        {
                            if (lEsMultidivisa)
                                toLineaCuentaContraparidaIVA._DebeDiv = lnImporteActual;
                            else
                                toLineaCuentaContraparidaIVA._Debe = lnImporteActual;

                        }
                        else if (lcCampo == "Haber")
                        {
                            if (lEsMultidivisa)
                                toLineaCuentaContraparidaIVA._HaberDiv = lnImporteActual;
                            else
                                toLineaCuentaContraparidaIVA._Haber = lnImporteActual;
                        }
                        _lstMensajes.Add("contrapartida");

                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Payroll variant: the contrapartida account comes from the retention data. The old total
        /// is the retention base net of retention, plus the social security lines. After the checks
        /// pass, the retention and the contrapartida are recomputed from the new salary.
        /// </summary>
        private bool ModificacionCuentaSueldoSalario(IAsientos toAsiento, IAsientosLinea toLineaAsiento, List<IAsientosLinea> toRegRetencion, decimal tnOldValue, decimal tnImporteGastos)
        {
            //Corresponde a la línea de sueldo y salario, se tienen que aplicar las líneas de seguridad social
            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;
            // Both the contrapartida account and the starting total come from the first retention
            // line passed in by the caller.
            string lcCuenta = toRegRetencion.First()._DatosRetencion._Cuenta;
            decimal lnImporteAnterior = lEsMultidivisa ? toRegRetencion.First()._DatosRetencion._BaseDiv : toRegRetencion.First()._DatosRetencion._Base;
            IAsientosLinea toLinRetencion;
            // The old salary plus inside-base expenses is the base the retention must match. On
            // success lnImporteAnterior is reduced by the retention, for example 1000 − 150 = 850.
            if (!BuscarRetencion(tnOldValue + tnImporteGastos , ref lnImporteAnterior, out toLinRetencion))
                return false;
            // Signed Debe − Haber over the other sueldos salarios accounts, so debit lines add to
            // and credit lines subtract from the amount due.
            decimal lnImporteSegSoc = _lstLineasFra.Where(l => _OtroCuentasSueldosSalarios(l._Cuenta))
                .Sum((IAsientosLinea l) => lEsMultidivisa ? l._DebeDiv - l._HaberDiv : l._Debe - l._Haber);
            // When the contrapartida is a level-3 worker account, the other worker accounts
            // outside level 3 are included as well.
            if (CONTABILIDAD._EsTrabajador(lcCuenta, 3))
                lnImporteSegSoc += _lstLineasFra.Where(l => !CONTABILIDAD._EsTrabajador(l._Cuenta, 3) && CONTABILIDAD._EsTrabajador(l._Cuenta))
                    .Sum((IAsientosLinea l) => lEsMultidivisa ? l._DebeDiv - l._HaberDiv : l._Debe - l._Haber);

            // The contrapartida is credit-side; it must equal the net salary plus the social
            // security sum, and only a unique match is changed.
            List<IAsientosLinea> lstLinCuenta = _lstLineasFra.Where(l => l._Cuenta == lcCuenta 
                && (lEsMultidivisa ? l._HaberDiv - l._DebeDiv : l._Haber - l._Debe) == lnImporteAnterior + lnImporteSegSoc).ToList<IAsientosLinea>();
            if (lstLinCuenta != null && lstLinCuenta.Count() == 1)
            {
                // Example: salary edited to 1200 with social security sum S gives 1200 + S plus
                // inside-base expenses, before retention.
                decimal lnImporteIVA = (lEsMultidivisa ? toLineaAsiento._DebeDiv - toLineaAsiento._HaberDiv : toLineaAsiento._Debe - toLineaAsiento._Haber) + lnImporteSegSoc + tnImporteGastos;
                // The retention base is the new salary plus inside-base expenses; in mode 1 at 15
                // % this deducts 180 from lnImporteIVA.
                ModificarLineaRetencio(toLinRetencion, (lEsMultidivisa ? toLineaAsiento._DebeDiv - toLineaAsiento._HaberDiv : toLineaAsiento._Debe - toLineaAsiento._Haber) + tnImporteGastos, ref lnImporteIVA);
                IAsientosLinea toLineaCuentaContraparidaIVA = lstLinCuenta.First();
                string lcCampo;
                // The amount written to the contrapartida is the new net amount after retention.
                _ImporteDebeHaber(toLineaCuentaContraparidaIVA, _lstLineasFra, out lcCampo, ref lnImporteIVA);
                if (lcCampo == "Debe")
                {
                    if (lEsMultidivisa)
                        toLineaCuentaContraparidaIVA._DebeDiv = lnImporteIVA;
                    else
                        toLineaCuentaContraparidaIVA._Debe = lnImporteIVA;

                }
                else if (lcCampo == "Haber")
                {
                    if (lEsMultidivisa)
                        toLineaCuentaContraparidaIVA._HaberDiv = lnImporteIVA;
                    else
                        toLineaCuentaContraparidaIVA._Haber = lnImporteIVA;
                }
                _lstMensajes.Add("contrapartida");
            }
            // Returns true even when no unique contrapartida line was found; then nothing was
            // modified and no label was added.
            return true;
        }
    }
}
