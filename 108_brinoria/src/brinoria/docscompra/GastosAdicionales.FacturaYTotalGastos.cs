/*
 * Builds SQL filters and per-unit expense figures for the additional expenses of a purchase
 * document, and keeps the expense totals current. GetWhereAlbaranesFactura yields a WHERE fragment
 * matching either the delivery notes linked to a purchase invoice with no _Asi value or one number
 * or invoice column. _ReferproGastoAdicional looks up an expense row for an article, size and
 * color, first by invoice (Tipo '1') and then by delivery note number (Tipo '0'), and divides its
 * amount by weight or units. _RefreshTotalGastos sums the _Gastos table into both totals and then
 * calls RefreshDiferencia.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.docsven;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        /// <summary>
        /// tcAlias prefixes each column name, so alias "c" gives "c.numero = ...".
        /// </summary>
        private string GetWhereAlbaranesFactura(string tcAlias = "")
        {
            var whereAlbaranesFactura = string.Empty;
            var cFactura = string.Empty;
            if (!string.IsNullOrWhiteSpace(tcAlias))
                whereAlbaranesFactura = tcAlias + ".";

            // The OR branch runs only when _lFactura is set, the document is a FacturaCompra and
            // _Asi is blank. For notes A and B with alias "c" it yields " ( c.numero = 'A' OR
            // c.numero = 'B' ) ". The parentheses keep the OR group whole when a caller joins it
            // with AND.
            if (_lFactura && _Documento._TipoDocumento == eTipoDocumento.FacturaCompra && string.IsNullOrWhiteSpace(_Documento._Asi))
            {
                foreach (var loAlbaranFactura in (IEnumerable)_oDocumento._AlbaranesCompraFactura)
                {
                    AlbaranCompraFactura loAlbaranes = (AlbaranCompraFactura)loAlbaranFactura;
                    if (!string.IsNullOrWhiteSpace(cFactura))
                        cFactura += " OR ";
                    cFactura += whereAlbaranesFactura + "numero = " + DB.SQLString(loAlbaranes._Numero);
                }
                if (!string.IsNullOrWhiteSpace(cFactura))
                    cFactura = " ( " + cFactura + " ) ";
            }
            else
            {
                // Otherwise the filter uses the factura column when _lFactura is set and the
                // numero column when it is not, compared against _Numero.
                cFactura = whereAlbaranesFactura + (_lFactura ? "factura" : "numero") + " = " + DB.SQLString(_Numero);
            }
            // Returns an empty string when the invoice has no linked delivery notes.
            return string.IsNullOrEmpty(cFactura) ? "" : cFactura;
        }

        /// <summary>
        /// For a non-invoice, pads _cNumero with _lnLongFactCompra - 10 spaces; new string throws
        /// if that count is negative.
        /// </summary>
        private string GetNumeroFactura()
        {
            if (_lFactura)
                return _cNumero;
            else
                return _cNumero + new string(' ', _lnLongFactCompra - 10);
        }

        private bool EsFacturaCompraAutoFactura()
        {
            DocsCompraUtils loDetCompraUtils = new DocsCompraUtils();
            return loDetCompraUtils.EsFacturaCompraAutoFactura(_Documento);
        }

        /// <summary>
        /// Returns the expense per weight or per unit, or 0 when no matching row is found or both
        /// divisors are zero.
        /// </summary>
        public decimal _ReferproGastoAdicional(string tcProveedor, string tcNumero, string tcFactura, string tcArticulo, string tcTalla, string tcColor, string tcAnyAnterior = "")
        {
            var lnPrecio = 0m;
            var lcSql = "";
            var loTable = new DataTable();

            // This refresh runs before the fields below, such as _Empresa and the currency and
            // weight flags, are read.
            RefreshPropertiesDocumento();

            // Invoice lookup: Tipo '1' expense rows joined through the header's factura column to
            // its delivery note lines, with units and weight summed over those lines.
            if (!string.IsNullOrWhiteSpace(tcFactura))
            {
                lcSql = "SELECT r.articulo, MAX(r.gasto) AS gasto, MAX(r.gastodiv) AS gastodiv, SUM(d.unidades) AS unidades, SUM(d.peso) AS peso, MAX(c.cambio) AS cambio" +
                    " FROM " + DB.SQLDatabase("gestion", "rep_gas") + " r" +
                    " INNER JOIN " + DB.SQLDatabase("gestion", "c_albcom") + " c" +
                    " ON r.empresa = c.empresa AND r.proveedor = c.proveedor AND r.factura = c.factura" +
                    " INNER JOIN " + DB.SQLDatabase("gestion", "d_albcom") + " d" +
                    " ON c.empresa = d.empresa AND c.proveedor = d.proveedor AND c.NUMERO = d.NUMERO AND r.ARTICULO = d.ARTICULO " +
                    " AND r.TALLA = d.TALLA AND r.COLOR = d.COLOR WHERE r.empresa = " + DB.SQLString(_Empresa) + " AND r.factura = " + DB.SQLString(tcFactura) +
                    " AND r.Tipo = '1' AND r.ARTICULO = " + DB.SQLString(tcArticulo) + " AND r.TALLA = " + DB.SQLString(tcTalla) +
                    " AND r.COLOR = " + DB.SQLString(tcColor) + " AND r.proveedor = " + DB.SQLString(tcProveedor) + " AND d.unidades > 0 ";

                // In currency mode only rows with a nonzero foreign-currency amount count;
                // otherwise only rows with a nonzero local amount.
                if (_llDivisaCompra)
                    lcSql += "AND r.GASTODIV != 0 ";
                else
                    lcSql += "AND r.GASTO != 0 ";

                lcSql += "GROUP BY r.ARTICULO";

                DB.SQLExec(lcSql, ref loTable);
            }

            // Fallback when no invoice was given or the invoice query found nothing. It matches
            // Tipo '0' rows whose factura column holds the delivery note number tcNumero.
            if (loTable == null || loTable.Rows.Count <= 0)
            {
                lcSql = "SELECT r.articulo, MAX(r.gasto) AS gasto, MAX(r.gastodiv) AS gastodiv, SUM(d.unidades) AS unidades, SUM(d.peso) AS peso, MAX(c.cambio) AS cambio" +
                    " FROM " + DB.SQLDatabase("gestion", "rep_gas") + " r" +
                    " INNER JOIN " + DB.SQLDatabase("gestion", "d_albcom") + " d" +
                    " ON r.empresa = d.empresa AND r.proveedor = d.proveedor AND r.factura = d.NUMERO" +
                    " AND r.ARTICULO = d.ARTICULO  AND r.TALLA = d.TALLA AND r.COLOR = d.COLOR" +
                    " INNER JOIN " + DB.SQLDatabase("gestion", "c_albcom") + " c" +
                    " ON d.empresa = c.empresa AND d.proveedor = c.proveedor AND d.numero = c.numero" +
                    " WHERE r.empresa = " + DB.SQLString(_Empresa) + " AND r.FACTURA = " + DB.SQLString(tcNumero) +
                    " AND r.Tipo = '0' AND r.ARTICULO = " + DB.SQLString(tcArticulo) + " AND r.TALLA = " + DB.SQLString(tcTalla) + " AND r.COLOR = " + DB.SQLString(tcColor) +
                    " AND r.proveedor = " + DB.SQLString(tcProveedor) + " AND d.unidades > 0 ";

                if (_llDivisaCompra)
                    lcSql += "AND r.GASTODIV != 0 ";
                else
                    lcSql += "AND r.GASTO != 0 ";

                lcSql += "GROUP BY r.ARTICULO";

                DB.SQLExec(lcSql, ref loTable);
            }

            if (loTable != null && loTable.Rows.Count > 0)
            {
                var lnUnidades = Convert.ToDecimal(loTable.Rows[0]["unidades"]);
                var lnPeso = Convert.ToDecimal(loTable.Rows[0]["peso"]);

                // Weight is preferred when _llPeso is set and the weight is nonzero. For example,
                // an amount of 50 over a weight of 20 gives 2.5. GetFieldImporte picks the amount
                // column.
                if (_llPeso && lnPeso != decimal.Zero)
                    lnPrecio = Convert.ToDecimal(Convert.ToDecimal(loTable.Rows[0][GetFieldImporte("gasto")]) / lnPeso);
                else if (lnUnidades != decimal.Zero)
                    lnPrecio = Convert.ToDecimal(Convert.ToDecimal(loTable.Rows[0][GetFieldImporte("gasto")]) / lnUnidades);
            }

            return lnPrecio;
        }

        public void _RefreshTotalGastos()
        {
            if (_llDivisaCompra)
            {
                // In currency mode, importe sums into _TotalGastosMoneda and importediv into
                // _TotalGastos. The row check avoids converting the null sum of an empty table.
                _TotalGastosMoneda = _Gastos.Rows.Count > 0 ? Convert.ToDecimal(_Gastos.Compute("SUM(importe)", "")) : decimal.Zero;
                _TotalGastos = _Gastos.Rows.Count > 0 ? Convert.ToDecimal(_Gastos.Compute("SUM(importediv)", "")) : decimal.Zero;
            }
            else
            {
                _TotalGastos = _Gastos.Rows.Count > 0 ? Convert.ToDecimal(_Gastos.Compute("SUM(importe)", "")) : decimal.Zero;
                // Without a purchase currency, both totals hold the same local sum.
                _TotalGastosMoneda = _TotalGastos;
            }

            // RefreshDiferencia runs after both totals are set.
            RefreshDiferencia();
        }
    }
}
