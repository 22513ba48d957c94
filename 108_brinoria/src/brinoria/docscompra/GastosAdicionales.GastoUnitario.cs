/*
 * Computes the per-unit additional expense of one purchase line row and stores it back in the
 * row's unit fields. The total comes from the row, or is recalculated first by
 * GastoUnitarioAranceles when redistributing. It is then divided by weight or by units and rounded
 * by RedondearGasto. For foreign-currency documents, amounts are kept in both that currency and
 * the default one, converted using the header's currency, mask and exchange rate.
 */
using System;
using System.Data;

using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        public void _GastoUnitario(DataRow tdrArticulo, bool tlRepartirGastos)
        {
            decimal lnGasto = 0;
            decimal lnGastoPV = 0;
            decimal lnGastoUnitario = 0;
            decimal lnPrecioLinea = 0;
            decimal lnUnidades = 0;

            // In a foreign-currency purchase, lnGasto holds the foreign amount and lnGastoPV the
            // default-currency one; otherwise both hold the same local total.
            if (this._llDivisaCompra)
            {
                lnGasto = Convert.ToDecimal(tdrArticulo["gastodiv"]);
                lnGastoPV = Convert.ToDecimal(tdrArticulo["gasto"]);
                lnGastoUnitario = Convert.ToDecimal(tdrArticulo["gasto_unit_div"]);
            }
            else
            {
                lnGasto = Convert.ToDecimal(tdrArticulo["gasto"]);
                lnGastoPV = lnGasto;
                lnGastoUnitario = 0;
            }

            lnUnidades = Convert.ToDecimal(tdrArticulo["unidades"]);
            decimal lnPeso = Convert.ToDecimal(tdrArticulo["peso"]);
            decimal lnAranceles = Convert.ToDecimal(tdrArticulo["aranceles"]);
            decimal lnImporteLinea = Convert.ToDecimal(tdrArticulo["importe"]);

            // With zero units no division happens, so both unit values end up zero and are written
            // as such below.
            if (lnUnidades == 0)
            {
                lnPrecioLinea = 0;
                lnGastoUnitario = 0;
            }
            else
            {
                // When redistributing, the row total is recalculated and written back before the
                // unit figures are derived from it.
                if (tlRepartirGastos)
                {
                    lnGasto = this.GastoUnitarioAranceles(tdrArticulo);
                    if (this._llDivisaCompra)
                    {
                        tdrArticulo["gastodiv"] = lnGasto;
                        lnGastoPV = Divisa._Convertir_Importe_Moneda(lnGasto, this._Documento._Cabecera._Divisa, this._lcMonedaDefecto, this._Documento._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP, this._Documento._Cabecera._Cambio);
                        tdrArticulo["gasto"] = lnGastoPV;
                    }
                    else
                    {
                        tdrArticulo["gasto"] = lnGasto;
                    }
                }

                if (this._llDivisaCompra)
                {
                    // The divisor is the row weight when weight mode is on and the weight is
                    // nonzero, otherwise the units; for example, gastodiv 30 with 4 units gives
                    // 7.5, but with weight 12 it gives 2.5.
                    if (this._llPeso && lnPeso != 0)
                    {
                        lnPrecioLinea = lnGastoPV / lnPeso;
                        lnGastoUnitario = lnGasto / lnPeso;
                    }
                    else
                    {
                        lnPrecioLinea = lnGastoPV / lnUnidades;
                        lnGastoUnitario = lnGasto / lnUnidades;
                    }
                }
                else
                {
                    // Only lnPrecioLinea is stored in this branch, because the currency unit field
                    // is written only for foreign-currency purchases.
                    if (this._llPeso && lnPeso != 0)
                    {
                        lnPrecioLinea = lnGasto / lnPeso;
                        lnGastoUnitario = lnGastoPV / lnPeso;
                    }
                    else
                    {
                        lnPrecioLinea = lnGasto / lnUnidades;
                        lnGastoUnitario = lnGastoPV / lnUnidades;
                    }
                }

                lnPrecioLinea = this.RedondearGasto(lnPrecioLinea);
                lnGastoUnitario = this.RedondearGasto(lnGastoUnitario);
            }

            // The row field is assigned only when the new value differs from the stored one.
            if (Convert.ToDecimal(tdrArticulo["gasto_unit"]) != lnPrecioLinea)
            {
                tdrArticulo["gasto_unit"] = lnPrecioLinea;
            }

            if (this._llDivisaCompra && Convert.ToDecimal(tdrArticulo["gasto_unit_div"]) != lnGastoUnitario)
            {
                tdrArticulo["gasto_unit_div"] = lnGastoUnitario;
            }

            // Without redistribution, the default-currency total and unit expense are reconverted
            // from the foreign-currency values, replacing the gasto_unit just written.
            if (this._llDivisaCompra && !tlRepartirGastos)
            {
                lnGasto = Convert.ToDecimal(tdrArticulo["gastodiv"]);
                lnGastoPV = Divisa._Convertir_Importe_Moneda(lnGasto, this._Documento._Cabecera._Divisa, this._lcMonedaDefecto, this._Documento._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP, this._Documento._Cabecera._Cambio);
                tdrArticulo["gasto"] = lnGastoPV;

                lnGasto = Convert.ToDecimal(tdrArticulo["Gasto_unit_div"]);
                lnGastoPV = Divisa._Convertir_Importe_Moneda(lnGasto, this._Documento._Cabecera._Divisa, this._lcMonedaDefecto, this._Documento._Cabecera._oDivisa._MascaraPrecioVenta._Mascara_VFP, this._Documento._Cabecera._Cambio);
                tdrArticulo["Gasto_unit"] = lnGastoPV;
            }
        }
    }
}
