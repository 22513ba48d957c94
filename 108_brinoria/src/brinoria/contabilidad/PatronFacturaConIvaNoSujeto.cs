using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Utilizado para detectar si una línea de asiento proviene de una Factura que sólo contiene un concepto incorreladas SA
    /// </summary>
    public class PatronFacturaConIvaNoSujeto : PatronEntradaLineaAsientoBase
    {
        #region Constructores

        public PatronFacturaConIvaNoSujeto() : base() { }

        #endregion

        #region Métodos públicos

        /// <summary>
        /// Rejects lines whose account is neither customer nor supplier, exempt-VAT lines, and
        /// multi-currency lines whose currency debit plus credit is zero; only then does the base
        /// validation run.
        /// </summary>
        public override bool _Validar(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            // Descarto líneas que que no sean de cliente o proveedor y líneas que provengan de operativa de IVA
            // especial (IVA exento).
            if (!CONTABILIDAD._EsCliente(toLineaAsiento._Cuenta) && !CONTABILIDAD._EsProveedor(toLineaAsiento._Cuenta) ||
                toLineaAsiento._EsIvaExento ||
                (((AsientosLinea)toLineaAsiento)._Multidivisa &&
                    toLineaAsiento._DebeDiv + toLineaAsiento._HaberDiv == 0)
            )
            {
                return false;
            }

            return base._Validar(toAsiento, toLineaAsiento);
        }

        public override bool _Execute(IAsientos toAsiento, IAsientosLinea toLineaAsiento)
        {
            int lnMinLin;

            _InicializarPropiedades();

            bool resp = false;

            // Consideramos que es FRA PE sin IVA si tiene importe pero no tiene IVA
            if (toLineaAsiento._Debe + toLineaAsiento._Haber != 0)
            {
                // When the entry holds several invoices, the line qualifies only if those invoice
                // lines carry no output or input VAT and their debits equal their credits exactly.
                if (_ObtenerDistintasFacturasDelAsiento(toAsiento, toLineaAsiento, false))
                {
                    // Multifactura
                    if (_lstLineasFra != null)
                    {
                        var cuotasRepercutidas = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVARepercutido).ToList();
                        var cuotasSoportadas = _lstLineasFra.Where(l => l._TipoLinea == eTipoCuenta.IVASoportado).ToList();

                        // Todas las lineas de la factura menos la factura original deben ser checks y cuadrar al centimo
                        if ((cuotasRepercutidas == null || cuotasRepercutidas.Count == 0) &&
                            cuotasSoportadas?.Count == 0)
                        {
                            if (_lstLineasFra.Sum(l => l._Debe) == _lstLineasFra.Sum(l => l._Haber))
                            {
                                resp = true;
                            }                            
                        }
                    }
                }
                else
                {
                    List<IAsientosLinea> linCartera;

                    // Consideramos como posible candidato a una linea que pertenezca a una Factura Simple siempre que la Línea
                    // tenga importe de Debe y no tenga IVA
                    if (!toLineaAsiento._EsIvaExento && _BuscarCuentaGastosIngresos(toAsiento, toLineaAsiento, out linCartera, false, false))
                    {
                        // The synthetic portfolio spans from the lowest line number returned by
                        // the search up to this line, both included, so the offsetting amount
                        // counts only those lines.
                        lnMinLin = linCartera.Min(lin => lin._Linea);

                        // Fabricamos una cartera ficcticia para calcular el importe de la contrapartida entre dos líneas <- No usamos "_ImporteContrapartida" de
                        // IAsientoLineaUtil tb (en PatronEntradaLineaAsientoBase) porque en la versión actual para CS17.50 (FASE 1) se parte de líneas de banco
                        var lstCartera = toAsiento._Lineas.Where(lin => lin._Linea >= lnMinLin && lin._Linea <= toLineaAsiento._Linea).ToList();

                        decimal lrImpCont = Math.Abs(_ImporteContrapartida(toLineaAsiento, lstCartera));
                        decimal lrImpLin = Math.Abs(toLineaAsiento._Debe);

                        // A zero offsetting amount never qualifies, even when the line's debit is
                        // also zero; both are compared as absolute values.
                        if (lrImpCont != 0 && lrImpCont == lrImpLin)
                        {
                            resp = true;
                        }
                    }
                }
            }
            else
            {
                // With no debit or credit on the line, it qualifies only when an amount can be
                // obtained and that amount is not zero.
                List<IAsientosLinea> lstLineas;
                decimal lrImporte;

                // Linea exenta
                resp = _ImporteLineaAsiento(toAsiento, toLineaAsiento, out lstLineas, out lrImporte) && lrImporte != 0;
            }

            // Asignar acción
            if (resp)
            {
                // The action is assigned on the whole entry, not only on this line.
                _AsignarAccion(toAsiento, eAccionAsientos.IvaNoSujeto);
            }

            return resp;
        }

        #endregion
    }
}
