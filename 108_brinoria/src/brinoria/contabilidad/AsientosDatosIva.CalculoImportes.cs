/*
 * Derives a VAT line's taxable base, VAT and surcharge from its ledger line's debit and credit, in
 * both the entry currency and the company currency, and checks the line against existing invoices.
 * _RecalcularImportesDivisa reads the VAT from the line, works the base back from the percentage,
 * stores both amounts and then calls CalcularRecargo. RecalcularImportesCotizacion reconverts
 * stored currency amounts into company currency, and only does so while _llConversion is set.
 */
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.@global;
using brinoria.functions;
using brinoria.ewbase;
using System;

namespace brinoria.contabilidad
{
    public partial class AsientosDatosIva : IAsientosDatosIva
    {
        protected internal void _RecalcularImportesDivisa()
        {
            decimal lnIVA = 0, lnBase = 0, lnIVADiv = 0, lnBaseDiv = 0;

            // Without a ledger line, its entry, or the business entry type, nothing is
            // recalculated and the stored amounts stay as they are.
            if (_oAsientoLinea == null || _oAsientoLinea._oAsiento == null || !_oAsientoLinea._lEsTipoEntradaAsientosNegocio)
                return;

            // Output VAT is read as credit minus debit and any other type as debit minus credit,
            // so the VAT comes out positive on its usual side.
            if (_eTipoIVA == eTipoCuenta.IVARepercutido)
            {
                if (!_oAsientoLinea._oAsiento._Multidivisa)
                {
                    lnIVA = lnIVADiv = _oAsientoLinea._Haber - _oAsientoLinea._Debe;
                }
                else
                {
                    lnIVADiv = _oAsientoLinea._HaberDiv - _oAsientoLinea._DebeDiv;
                    // In multi-currency entries the VAT is taken from the currency columns and
                    // converted to company currency with _Cambio.
                    lnIVA = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(lnIVADiv, _Divisa,
                        EW_GLOBAL._Moneda._Codigo, _Cambio);
                }
            }
            else
            {
                if (!_oAsientoLinea._oAsiento._Multidivisa)
                {
                    lnIVA = lnIVADiv = _oAsientoLinea._Debe - _oAsientoLinea._Haber;
                }
                else
                {
                    lnIVADiv = _oAsientoLinea._DebeDiv - _oAsientoLinea._HaberDiv;
                    lnIVA = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(lnIVADiv, _Divisa,
                        EW_GLOBAL._Moneda._Codigo, _Cambio);
                }
            }

            // A zero VAT leaves the base untouched, but the surcharge is still recalculated below.
            if (lnIVA != 0)
            {
                if (_nPorcenIVA != 0)
                {
                    if (!_oAsientoLinea._oAsiento._Multidivisa)
                    {
                        // Base is VAT times 100 over the percentage, e.g. VAT 21 at 21 gives 100,
                        // rounded to the wn_decimales setting.
                        lnBaseDiv = lnBase = FUNCTIONS._Round(
                            (lnIVA * 100 / _PorcenIVA), Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                        _nIVA = _nIVADiv = FUNCTIONS._Round(
                            lnIVA, Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                    }
                    else
                    {
                        // Currency amounts are rounded to the entry currency's decimals, then base
                        // and VAT are each converted separately.
                        lnBaseDiv = FUNCTIONS._Round((lnIVADiv * 100 / _PorcenIVA), _oAsientoLinea._oAsiento._oDivisa._Decimales);
                        _nIVADiv = FUNCTIONS._Round(lnIVADiv, _oAsientoLinea._oAsiento._oDivisa._Decimales);
                        lnBase = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(lnBaseDiv, _Divisa,
                            EW_GLOBAL._Moneda._Codigo, _Cambio);
                        _nIVA = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(_nIVADiv, _Divisa,
                            EW_GLOBAL._Moneda._Codigo, _Cambio);
                    }
                }

                // RevisarBaseImponible receives both bases by reference and may change them before
                // they are stored.
                RevisarBaseImponible(lnIVA, ref lnBase, ref lnBaseDiv);

                _nBimpo = lnBase;
                _nBimpoDiv = lnBaseDiv;
            }
            
            CalcularRecargo();
        }

        private void RecalcularImportesCotizacion()
        {
            if (!_llConversion)
                return;

            // Each amount is converted from its own currency value, the financing one from
            // _Finandi.
            CalcularImporteBimpo(_BimpoDiv);
            CalcularImporteFinandi(_Finandi);
            CalcularImporteIva(_IVADiv);
            CalcularImporteRecargo(_RecargoDiv);
        }

        private void CalcularImporteBimpo(decimal tnBaseDiv)
        {
            if (!_llConversion)
                return;

            // With no currency or the company currency the value is copied unconverted.
            if (string.IsNullOrWhiteSpace(_Divisa) || _Divisa == _cMonedaEmpresa)
            {
                _nBimpo = tnBaseDiv;
                return;
            }

            _nBimpo = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(tnBaseDiv,
                    _Divisa, EW_GLOBAL._Moneda._Codigo, _Cambio);
        }

        private void CalcularImporteIva(decimal tnIvaDiv)
        {
            if (!_llConversion)
                return;

            if (string.IsNullOrWhiteSpace(_Divisa) || _Divisa == _cMonedaEmpresa)
            {
                _nIVA = tnIvaDiv;
                return;
            }

            _nIVA = brinoria.ewbase.Divisa._Convertir_Importe_Moneda(tnIvaDiv, _Divisa,
                    EW_GLOBAL._Moneda._Codigo, _Cambio);

        }

        private bool ValidacionesLineaIVA()
        {
            // The error message is cleared first so a stale message is not left from an earlier
            // check.
            _oAsientoLinea._oAsiento._Mensaje_Error = "";

            // The invoice check runs for lines that are not the business entry type or whose entry
            // comes from business, and an existing invoice fails the check.
            if (!_oAsientoLinea._lEsTipoEntradaAsientosNegocio || _oAsientoLinea._oAsiento._OrigenAsiento == eTipoOrigenAsiento.Negocio)
            {
                if (_oAsientoLinea._oAsiento._ExisteFacturaAsiento(_eTipoIVA, _Factura, _Cuenta))
                    return false;
            }

            return true;
        }
    }
}
