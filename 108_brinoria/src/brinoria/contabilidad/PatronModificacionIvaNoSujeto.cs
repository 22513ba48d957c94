/*
 * Recalculates the total of a customer or supplier line of an automatic entry proposal from its
 * non-subject VAT data, then tries to balance the counterpart side. _Validar lets the line through
 * only when the proposal is automatic, the account is a customer or supplier, non-subject data is
 * attached and the line amount still differs from it; only then does the base validation run.
 * _Execute calls ModificarLinea, which writes the amount through ModificarDebeHaberCuenta and sets
 * the next entry action. On success, _Execute fills a blank definition and posts an info message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.contabilidad
{
    public class PatronModificacionIvaNoSujeto: PatronEntradaLineaAsientoBase
    {
        private List<string> _lstMensajes = new List<string>();
        public PatronModificacionIvaNoSujeto() {
            // Set in the constructor so the flag already holds before the first _Validar or
            // _Execute call reaches the base class.
            base._lEsPatronModificacion = true;
        }

        /// <summary>
        /// The cheap checks come first and each one rejects on its own, so ValidarSiPuedoContinuar
        /// and base._Validar only see customer or supplier lines that carry non-subject data.
        /// </summary>
        public override bool _Validar(interficies.IAsientos toAsiento, interficies.IAsientosLinea toLineaAsiento)
        {
            // Resets the pattern state on every validation so a previous run leaves nothing
            // behind.
            _InicializarPropiedades();

            if (toAsiento._PropuestaAutomatica == false)
            {
                return false;
            }
            if (!CONTABILIDAD._EsCliente(toLineaAsiento._Cuenta) && !CONTABILIDAD._EsProveedor(toLineaAsiento._Cuenta))
            {
                return false;
            }
            if (((AsientosLinea)toLineaAsiento)._oDatosIvaExento == null)
            {
                return false;
            }
            if (!ValidarSiPuedoContinuar(toAsiento, toLineaAsiento))
            {
                return false;
            }

            return base._Validar(toAsiento, toLineaAsiento);
        }

        public override bool _Execute(interficies.IAsientos toAsiento, interficies.IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();

            // ModificarLinea returns false when neither a value was written nor a new counterpart
            // line was started, and then no definition or message is set.
            bool lReturn = ModificarLinea(toAsiento, toLineaAsiento);

            if (lReturn)
            {
                // An existing definition on the line is kept; only a blank or whitespace one takes
                // the pattern's own definition.
                if (string.IsNullOrWhiteSpace(toLineaAsiento._Definicion))
                    toLineaAsiento._Definicion = _Definicion;
                string lcMsg = "Recálculo automático de " + Convert.ToString(global.EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper() + " no sujeto completado";
                _AsignarMensaje(enumerations.TipoMensaje.Info, lcMsg);
            }

            return lReturn;
        }

        protected internal override void _InicializarPropiedades()
        {
            // Both entry points call this first, so every run starts with an empty message list
            // and reset base state.
            _lstMensajes.Clear();

            base._InicializarPropiedades();
        }

        private bool ValidarSiPuedoContinuar(interficies.IAsientos toAsiento, interficies.IAsientosLinea toLineaAsiento)
        {
            // The line amount is signed by account type: for a customer it is Debe minus Haber,
            // for a supplier Haber minus Debe. For example, a customer line with Debe 100 and
            // Haber 0 against _Importe 100 gives 100 equal to 100, so there is nothing to
            // recalculate and the method returns false.
            decimal lnBase = 0.0M;

            if (((AsientosLinea)toLineaAsiento)._oDatosIvaExento != null)
            {
                if (CONTABILIDAD._EsCliente(toLineaAsiento._Cuenta))
                {
                    lnBase = toLineaAsiento._Debe - toLineaAsiento._Haber;
                }
                else
                {
                    lnBase = toLineaAsiento._Haber - toLineaAsiento._Debe;
                }

                if (lnBase == toLineaAsiento._DatosIvaExento._Importe)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        private bool ModificarLinea(interficies.IAsientos toAsiento, interficies.IAsientosLinea toLineaAsiento)
        {
            int lnMinLin;

            bool lReturn = false;
            AsientosLinea loLinAsi = (AsientosLinea)toLineaAsiento;
            bool lEsMultidivisa = loLinAsi._Multidivisa;
            if (loLinAsi._oDatosIvaExento != null)
            {
                // The conditional binds looser than the additions, so multi-currency lines take
                // _ImporteDiv alone, while the others take the sum: _Importe 100, _IVA 21 and
                // _Recargo 5.20 give 126.20.
                decimal lnImporte = lEsMultidivisa ? loLinAsi._oDatosIvaExento._ImporteDiv : loLinAsi._oDatosIvaExento._Importe + loLinAsi._oDatosIvaExento._IVA + loLinAsi._oDatosIvaExento._Recargo;
                // Case one: the line has no amount yet. If expense or income lines are found, the
                // first of them becomes the reference line; otherwise the line is its own
                // reference.
                if (Math.Abs(toLineaAsiento._Debe + toLineaAsiento._Haber) == 0)
                {
                    AsientosLinea loLinCuenta = (AsientosLinea)toLineaAsiento;
                    List<interficies.IAsientosLinea> loLstLinasCutaCG = new List<interficies.IAsientosLinea>();
                    // Si solo hay una línea de cuenta de Gastos o Ingresos, la modifico y pongo el importe del ivaNoSujeto
                    if (_BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out loLstLinasCutaCG, false, false))
                    {
                        loLinCuenta = (AsientosLinea)loLstLinasCutaCG.FirstOrDefault();
                    }
                    // The amount is always written onto the current line. The reference line only
                    // supplies the multi-currency flag and, with tlCuentaGastos true, lets a
                    // negative Haber on it force the Debe side for a negative amount.
                    ModificarDebeHaberCuenta(loLinCuenta, toLineaAsiento, lnImporte, true);
                    lReturn = true;
                }
                else if (_ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false))
                {
                    if (_lstLineasFra != null)
                    {
                        if ((_lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVARepercutido).ToList() == null || _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVARepercutido).ToList().Count == 0) &&
                            (_lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado).ToList() == null || _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado).ToList()?.Count == 0))
                        {
                            // solo voy a hacer el paso de sumar tantas facturas hasta encontrar la solución si no lleva iva ya que será la misma
                            if (_lstLineasFra.Sum(l => l._Debe) == _lstLineasFra.Sum(l => l._Haber))
                            {
                                ModificarDebeHaberCuenta(toLineaAsiento, toLineaAsiento, lnImporte);
                                lReturn = true;
                            }
                        }
                    }
                }

                // Actualizo la linea de contrapartida
                if (!loLinAsi._EsIvaExento && _BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out var loLstLineasCC, true, true))
                {
                    lnMinLin = loLstLineasCC.Min(lin => lin._Linea);
                    List<interficies.IAsientosLinea> loLstLinasCuenta = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea <= toLineaAsiento._Linea).ToList();
                    // Exempt line amounts are added to the absolute counterpart value. The result
                    // is then compared with the line's absolute Debe plus Haber, in foreign
                    // currency when multi-currency.
                    decimal lnImporteContraPartida = Math.Abs(_ImporteContrapartida(toLineaAsiento, loLstLinasCuenta));
                    _SumarImporteLineasExentasIVA(toAsiento, loLstLinasCuenta, ref lnImporteContraPartida);
                    decimal lnImporteLinea = Math.Abs(lEsMultidivisa ? toLineaAsiento._DebeDiv + toLineaAsiento._HaberDiv : toLineaAsiento._Debe + toLineaAsiento._Haber);
                    // A counterpart of zero, or one equal to the line, needs no new line and only
                    // sets the ModificacionIvaNoSujeto action.
                    if (lnImporteContraPartida != 0 && lnImporteContraPartida != lnImporteLinea)
                    {
                        // The exempt data is saved before any new line is added. A new line is
                        // added when the exempt data account differs from the line account, or
                        // when the invoice counterpart pattern does not run. Focus then moves to
                        // the new line's account.
                        toLineaAsiento._DatosIvaExento._Save();
                        if (loLinAsi._DatosIvaExento._Cuenta != loLinAsi._Cuenta || !loLinAsi._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronFacturaContrapartida, toAsiento, toLineaAsiento, eAccionAsientos.Nada))
                        {
                            toAsiento._AddLinea();
                        }
                        _AsignarAccion(toAsiento, eAccionAsientos.FocoCuentaLineaNueva);
                        lReturn = true;
                    }
                    else
                    {
                        _AsignarAccion(toAsiento, eAccionAsientos.ModificacionIvaNoSujeto);
                    }
                }
                else
                {
                    _AsignarAccion(toAsiento, eAccionAsientos.ModificacionIvaNoSujeto);
                }

            }

            // lReturn only becomes true when an amount was written or a new counterpart line was
            // started. The actions set in the other branches still apply when it stays false.
            return lReturn;
        }
        /// <summary>
        /// The side is chosen by the first branch that matches. A Debe already on the modified
        /// line, or a forced negative case, writes Debe: signed for customers, absolute for others.
        /// A Haber already there writes Haber: absolute for customers, signed for others. With both
        /// sides empty, a positive amount goes to Debe for customers and to Haber for others.
        /// Otherwise the absolute value goes to the opposite side, so an empty customer line with
        /// -50 gets Haber 50. The side tests read _Debe and _Haber even when the Div fields are
        /// written.
        /// </summary>
        private void ModificarDebeHaberCuenta(interficies.IAsientosLinea toLinAsiOrig, interficies.IAsientosLinea toLinAsiMod, decimal tnImporte, bool tlCuentaGastos = false)
        {
            bool lEsMultidivisa = ((AsientosLinea)toLinAsiOrig)._Multidivisa;
            // Ojo no se entrará dos veces en los mismos if porque forman parte de un if-else
            if (toLinAsiMod._Debe != 0 || (tlCuentaGastos && tnImporte < 0 && toLinAsiOrig._Haber < 0))
            {
                if (CONTABILIDAD._EsCliente(toLinAsiMod._Cuenta))
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._DebeDiv = tnImporte;
                    }
                    else
                    {
                        toLinAsiMod._Debe = tnImporte;
                    }
                }
                else
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._DebeDiv = Math.Abs(tnImporte);
                    }
                    else
                    {
                        toLinAsiMod._Debe = Math.Abs(tnImporte);
                    }
                }
            }
            else if (toLinAsiMod._Haber != 0 || (tnImporte < 0 && toLinAsiOrig._Debe < 0))
            {
                if (CONTABILIDAD._EsCliente(toLinAsiMod._Cuenta))
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._HaberDiv = Math.Abs(tnImporte);
                    }
                    else
                    {
                        toLinAsiMod._Haber = Math.Abs(tnImporte);
                    }
                }
                else
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._HaberDiv = tnImporte;
                    }
                    else
                    {
                        toLinAsiMod._Haber = tnImporte;
                    }
                }
            }
            else if (tnImporte > 0)
            {
                if (CONTABILIDAD._EsCliente(toLinAsiMod._Cuenta))
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._DebeDiv = tnImporte;
                    }
                    else
                    {
                        toLinAsiMod._Debe = tnImporte;
                    }
                }
                else
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._HaberDiv = tnImporte;
                    }
                    else
                    {
                        toLinAsiMod._Haber = tnImporte;
                    }
                }
            }
            else
            {
                if (CONTABILIDAD._EsCliente(toLinAsiMod._Cuenta))
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._HaberDiv = Math.Abs(tnImporte);
                    }
                    else
                    {
                        toLinAsiMod._Haber = Math.Abs(tnImporte);
                    }
                }
                else
                {
                    if (lEsMultidivisa)
                    {
                        toLinAsiMod._DebeDiv = Math.Abs(tnImporte);
                    }
                    else
                    {
                        toLinAsiMod._Debe = Math.Abs(tnImporte);
                    }
                }
            }
        }
    }
}
