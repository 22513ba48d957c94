/*
 * Rewrites the amount of a VAT or withholding line in an automatic entry proposal so it equals the
 * value stored in its tax data. On a VAT line it also tries to rewrite one matching equivalence
 * surcharge line. _Validar rejects lines without VAT or withholding data and lines whose signed
 * amount already matches. _Execute runs ModificarLinea, which picks the right field and sign
 * through ModificarDebeHaberIVA or ModificarDebeHaberRetencion and records a label for each line
 * it changed. Those labels become a single info message, and the ModificacionIvaRetencion action
 * is set. VAT data takes precedence whenever a line carries both kinds of data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.contabilidad;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public class PatronModificacionIvaRetencion: PatronEntradaLineaAsientoBase
    {
        private List<string> _lstMensajes = new List<string>();
        public PatronModificacionIvaRetencion() {
            // Set in the constructor so the flag already holds before the base class sees any
            // call.
            base._lEsPatronModificacion = true;
        }

        /// <summary>
        /// Only automatic proposals whose line carries VAT or withholding data get past the first
        /// checks. ValidarSiPuedoContinuar then rejects lines already at their stored value, before
        /// base._Validar runs.
        /// </summary>
        public override bool _Validar(brinoria.interficies.IAsientos toAsiento, brinoria.interficies.IAsientosLinea toLineaAsiento)
        {
            _InicializarPropiedades();

            if (toAsiento._PropuestaAutomatica == false)
            {
                return false;
            }
            if (((AsientosLinea)toLineaAsiento)._oDatosIVA == null && ((AsientosLinea)toLineaAsiento)._oDatosRetencion == null)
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

            ModificarLinea(toAsiento, toLineaAsiento);

            // The count here is how many labels ModificarLinea recorded. The VAT path records one
            // or two and the withholding path one, so with the data checked by _Validar the action
            // and message are set.
            int lMensajes = _lstMensajes.Count;

            if (lMensajes > 0)
            {
                _AsignarAccion(toAsiento, eAccionAsientos.ModificacionIvaRetencion);
                string lcMsg = "Recálculo automático de ";
                // All labels but the last are joined with commas, and the last is appended after "
                // y ". For two labels A and B the text is "Recálculo automático de A y B
                // completado". A single label is joined alone, and nothing is appended.
                lcMsg += string.Join(", ", _lstMensajes.ToArray(), 0, (lMensajes > 1 ? lMensajes - 1 : 1));
                lcMsg += lMensajes > 1 ? " y " + string.Join(", ", _lstMensajes.ToArray(), lMensajes - 1, 1) : "";
                lcMsg += " completado";
                _AsignarMensaje(brinoria.enumerations.TipoMensaje.Info, lcMsg);
            }

            // The result does not depend on what was changed; callers always get true.
            return true;
        }
        
        protected internal override void _InicializarPropiedades()
        {
            // Clearing here keeps labels from one execution out of the message of the next one.
            _lstMensajes.Clear();

            base._InicializarPropiedades();
        }
    
        private bool ValidarSiPuedoContinuar(interficies.IAsientos toAsiento, interficies.IAsientosLinea toLineaAsiento)
        {
            decimal lnBase = 0.0M;

            // For VAT the signed amount is Debe minus Haber on input VAT and Haber minus Debe
            // otherwise. For example, input VAT with Debe 21 and _IVA 21 is already right, so the
            // method returns false. The comparison uses the base-currency fields even on
            // multi-currency lines.
            if (((AsientosLinea)toLineaAsiento)._oDatosIVA != null)
            {
                if (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado)
                {
                    lnBase = toLineaAsiento._Debe - toLineaAsiento._Haber;
                }
                else
                {
                    lnBase = toLineaAsiento._Haber - toLineaAsiento._Debe;
                }

                if (lnBase == toLineaAsiento._DatosIva._IVA)
                {
                    return false;
                }
            }
            else if (((AsientosLinea)toLineaAsiento)._oDatosRetencion != null)
            {
                // Withholdings use the opposite sign rule: Haber minus Debe on charged
                // withholding, and Debe minus Haber otherwise, compared with _Retencion.
                if (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionRepercutida)
                {
                    lnBase = toLineaAsiento._Haber - toLineaAsiento._Debe;
                }
                else
                {
                    lnBase = toLineaAsiento._Debe - toLineaAsiento._Haber;
                }

                if (lnBase == toLineaAsiento._DatosRetencion._Retencion)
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

        private void ModificarLinea(interficies.IAsientos toAsiento, interficies.IAsientosLinea toLineaAsiento)
        {
            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            if (((AsientosLinea)toLineaAsiento)._oDatosIVA != null)
            {
                // The surcharge line is located before the VAT line is rewritten, because
                // LineaRecargo derives the surcharge from the VAT line's current amount. Reversing
                // the order would search with the new amount instead.
                brinoria.interficies.IAsientosLinea loLinRecargo = this.LineaRecargo(toAsiento, toLineaAsiento);

                this.ModificarDebeHaberIVA(toLineaAsiento, toLineaAsiento, lEsMultidivisa ? toLineaAsiento._DatosIva._IVADiv : toLineaAsiento._DatosIva._IVA);
                _lstMensajes.Add(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper() + (toLineaAsiento._TipoLinea == eTipoCuenta.IVASoportado ? " soportado" : " repercutido"));

                if (loLinRecargo != null)
                {
                    // The VAT line is passed as the reference, so the surcharge line gets its sign
                    // from the VAT line's type and uses the VAT line's multi-currency flag.
                    this.ModificarDebeHaberIVA(toLineaAsiento, loLinRecargo, lEsMultidivisa ? toLineaAsiento._DatosIva._RecargoDiv : toLineaAsiento._DatosIva._Recargo);
                    _lstMensajes.Add("RE");
                }
            }
            else if (((AsientosLinea)toLineaAsiento)._oDatosRetencion != null)
            {
                // Multi-currency lines take the Div value of the withholding data, and other lines
                // take the base-currency value.
                this.ModificarDebeHaberRetencion(toLineaAsiento, toLineaAsiento, lEsMultidivisa ? toLineaAsiento._DatosRetencion._RetencionDiv : toLineaAsiento._DatosRetencion._Retencion);
                _lstMensajes.Add("IRPF " + (toLineaAsiento._TipoLinea == eTipoCuenta.RetencionSoportada ? " soportado" : " repercutido"));
            }
        }

        /// <summary>
        /// The reference line's type decides the sign. For input VAT, an existing Debe gets the
        /// signed amount and an existing Haber the absolute one. For other types it is the reverse.
        /// On an empty line, a positive amount goes to Debe for input VAT and to Haber otherwise. A
        /// zero or negative amount goes as an absolute value to the opposite side, so an empty
        /// output VAT line with -10 gets Debe 10.
        /// </summary>
        private void ModificarDebeHaberIVA(interficies.IAsientosLinea toLinAsiOrig, interficies.IAsientosLinea toLinAsiMod, decimal tnImporte)
        {
            bool lEsMultidivisa = ((AsientosLinea)toLinAsiOrig)._Multidivisa;

            // The side already in use on the modified line is checked first, and only one branch
            // runs.
            if (toLinAsiMod._Debe != 0)
            {
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.IVASoportado)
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
            else if (toLinAsiMod._Haber != 0)
            {
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.IVASoportado)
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
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.IVASoportado)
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
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.IVASoportado)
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

        /// <summary>
        /// This mirrors ModificarDebeHaberIVA, keyed on charged withholding. For that type, an
        /// existing Debe gets the absolute amount and an existing Haber the signed one, and the
        /// reverse for other types. On an empty line, a positive amount goes to Haber for charged
        /// withholding and to Debe otherwise. A non-positive amount goes as an absolute value to
        /// the opposite side.
        /// </summary>
        private void ModificarDebeHaberRetencion(interficies.IAsientosLinea toLinAsiOrig, interficies.IAsientosLinea toLinAsiMod, decimal tnImporte)
        {
            bool lEsMultidivisa = ((AsientosLinea)toLinAsiOrig)._Multidivisa;

            if (toLinAsiMod._Debe != 0)
            {
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.RetencionRepercutida)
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
                else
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
            }
            else if (toLinAsiMod._Haber != 0)
            {
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.RetencionRepercutida)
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
                else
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
            }
            else if (tnImporte > 0)
            {
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.RetencionRepercutida)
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
                else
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
            }
            else
            {
                if (toLinAsiOrig._TipoLinea == eTipoCuenta.RetencionRepercutida)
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
                else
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
            }
        }

        /// <summary>
        /// Returns null when the VAT data has no surcharge percentage, or when no single line
        /// matches the computed surcharge and account.
        /// </summary>
        private brinoria.interficies.IAsientosLinea LineaRecargo(interficies.IAsientos toAsiento, interficies.IAsientosLinea toLineaAsiento)
        {
            decimal lnImpRecargo;
            string lcCuentaRecargo;

            bool lEsMultidivisa = ((AsientosLinea)toLineaAsiento)._Multidivisa;

            brinoria.interficies.IAsientosLinea loLinRecargo = null;

            if (toLineaAsiento._DatosIva._PorcenRec != 0)
            {
                decimal lnImpIva = 0.00M;
                lcCuentaRecargo = string.Empty;
                if (((AsientosLinea)toLineaAsiento)._TipoLinea == eTipoCuenta.IVASoportado)
                {
                    // The VAT amount is signed like in ValidarSiPuedoContinuar, and the surcharge
                    // account comes from the VAT type: the input account for input VAT, the output
                    // account otherwise.
                    lnImpIva = lEsMultidivisa ? toLineaAsiento._DebeDiv - toLineaAsiento._HaberDiv : toLineaAsiento._Debe - toLineaAsiento._Haber;
                    lcCuentaRecargo = ((AsientosDatosIva)((AsientosLinea)toLineaAsiento)._DatosIva)._oTipoIva._Cta_REC_Sop;
                }
                else
                {
                    lnImpIva = lEsMultidivisa ? toLineaAsiento._HaberDiv - toLineaAsiento._DebeDiv : toLineaAsiento._Haber - toLineaAsiento._Debe;
                    lcCuentaRecargo = ((AsientosDatosIva)((AsientosLinea)toLineaAsiento)._DatosIva)._oTipoIva._Cta_REC_Rep;
                }
                // The taxable base is recovered from the VAT amount and then used to compute the
                // surcharge. With VAT 21 at 21% the base is 100, and a 5.2% surcharge gives 5.20.
                // A result such as 2.125 rounds away from zero to 2.13, and the sign is dropped.
                lnImpIva = lnImpIva * 100 / toLineaAsiento._DatosIva._PorcenIVA;
                lnImpRecargo = Math.Abs(Math.Round(lnImpIva * toLineaAsiento._DatosIva._PorcenRec / 100, 2, MidpointRounding.AwayFromZero));
                // The return value is not used. The call is made for its effect on _lstLineasFra,
                // which picks the search set below.
                _ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false);

                // With invoice lines available, only those lines are searched.
                if (_lstLineasFra != null)
                {
                    // A match needs the absolute amount rounded to cents and the surcharge
                    // account.
                    IEnumerable<interficies.IAsientosLinea> loLinRecar = _lstLineasFra.Where(l => Math.Abs(lEsMultidivisa ? l._DebeDiv + l._HaberDiv : l._Debe + l._Haber) == lnImpRecargo && l._Cuenta == lcCuentaRecargo);
                    // Exactly one match is required. Zero or several candidates leave the result
                    // null, so no surcharge line is rewritten.
                    if (loLinRecar != null && loLinRecar.Count() == 1)
                    {
                        loLinRecargo = loLinRecar.First();
                    }
                }
                else
                {
                    // Without invoice lines, the search covers every line of the entry numbered
                    // after the VAT line, with the same amount and account test.
                    IEnumerable<interficies.IAsientosLinea> loLinRecar = toAsiento._Lineas.Where(l => Math.Abs(lEsMultidivisa ? l._DebeDiv + l._HaberDiv : l._Debe + l._Haber) == lnImpRecargo && l._Cuenta == lcCuentaRecargo && l._Linea > toLineaAsiento._Linea);
                    if (loLinRecar != null && loLinRecar.Count() == 1)
                    {
                        loLinRecargo = loLinRecar.First();
                    }
                }
            }

            return loLinRecargo;
        }
    }
}
