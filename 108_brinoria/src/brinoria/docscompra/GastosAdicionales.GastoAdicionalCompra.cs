/*
 * Looks up the per-unit additional expense (gasto_unit) for an article, size and colour and adds
 * it to the unit cost of the matching lines of the current purchase document. It also builds SQL
 * filter fragments for the expense records. _SetGastoAdicinalCompra first reads the loaded
 * _Articulos table. When that table is empty for tipo "0" and the header carries a _Factura, it
 * temporarily points the shared fields _cTipo, _cNumero and _lFactura at that factura, reloads,
 * recurses, and then restores them. GetWhere depends on _cTipo, so the fields must be restored
 * before any later query.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using brinoria.db;
using brinoria.reports;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        public decimal _SetGastoAdicinalCompra(string tcArticulo, string tcTalla, string tcColor, int tnLinea, bool tlSearchFactura = false)
        {
            // A result of zero means no row matched, and in that case neither line loop changes
            // any cost.
            decimal lnGasto = 0;

            RefreshPropertiesDocumento();
            _LoadArticulos(true);

            if (_Articulos != null && _Articulos.Rows.Count > 0)
            {
                DataRow[] ldrDataRow;
                // Single quotes are doubled and nulls become empty strings so the values fit
                // safely inside the DataTable.Select filter literal.
                ldrDataRow = _Articulos.Select("articulo = '" + (tcArticulo ?? "").Replace("'", "''") + "' and talla = '" + (tcTalla ?? "").Replace("'", "''") + "' and color = '" + (tcColor ?? "").Replace("'", "''") + "'  ");

                if (ldrDataRow != null && ldrDataRow.Count() > 0)
                {
                    // If several rows match, only the first one's gasto_unit is used.
                    lnGasto = Convert.ToDecimal(ldrDataRow[0]["gasto_unit"]);
                }
            }

            else if (_cTipo == "0" && !string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Cabecera._Factura) && !_lLoadArticulosFactura && _ControlGastosAdicionales())
            { 
                // Switching to tipo "1" and the factura number makes _LoadArticulos read the
                // factura's expenses instead of the document's own.
                _cTipo = "1";
                _cNumero = ((dynamic)_oDocumento)._Cabecera._Factura;
                _lFactura = true;
                // The flag is set before loading and is not cleared in this method. While it stays
                // set, the recursive call cannot enter this fallback branch again.
                _lLoadArticulosFactura = true;

                if (_LoadArticulos(false, false))
                {
                    lnGasto = _SetGastoAdicinalCompra(tcArticulo, tcTalla, tcColor, tnLinea, true);
                }

                // The document's own tipo, number and flag are restored, so the cost loop below
                // and later GetWhere calls target the original document again.
                _cTipo = "0";
                _cNumero = ((dynamic)_oDocumento)._Numero;
                _lFactura = false;
            }

            if (_cTipo == "0" && lnGasto != 0)
            {
                foreach (brinoria.docscompra.ewDocCompraLinALBARAN ewDocLin in ((dynamic)_oDocumento)._Lineas)
                {
                    if (ewDocLin._Articulo == tcArticulo && ewDocLin._Talla.Trim() == tcTalla.Trim() && ewDocLin._Color.Trim() == tcColor.Trim() && ewDocLin._Unidades != 0)
                    {
                        // In weight mode with a non-zero weight, cost per weight unit is used. For
                        // example, importe 120, peso 40 and gasto 1.5 give 120/40+1.5 = 4.5;
                        // otherwise, with 10 unidades, the cost is 120/10+1.5 = 13.5.
                        if (_llPeso && ewDocLin._Peso != 0)
                            ewDocLin._nCoste._NewVal = ewDocLin._Importe / ewDocLin._Peso + lnGasto;
                        else
                            ewDocLin._nCoste._NewVal = ewDocLin._Importe / ewDocLin._Unidades + lnGasto;

                        // The line numbered tnLinea is updated in memory but not saved here; every
                        // other matching line is saved immediately.
                        if (ewDocLin._Linea != tnLinea)
                            ewDocLin._Save();

                        // Lines with lots and a non-empty _Asi, and lines with series, get the
                        // delegated price handling; the returned error message is not examined.
                        if (ewDocLin._UsaLotes && !string.IsNullOrWhiteSpace(ewDocLin._Asi))
                        {
                            string setMessageErrorValidationPrecio;
                            setMessageErrorValidationPrecio = string.Empty;
                            ewDocLin.__Gestion_Delegada_Ext_Precio(ewDocLin, ref setMessageErrorValidationPrecio);
                        }

                        if (ewDocLin._UsaSeries)
                        {
                            string setMessageErrorValidationPrecio;
                            setMessageErrorValidationPrecio = string.Empty;
                            ewDocLin.__Gestion_Delegada_Ext_Precio(ewDocLin, ref setMessageErrorValidationPrecio);
                        }
                    }
                }
            }

            // This branch repeats the cost update for tipo "1", with the lines typed as factura
            // lines.
            if (_cTipo == "1" && lnGasto != 0)
            {
                foreach (brinoria.docscompra.ewDocCompraLinFACTURA ewDocLin in ((dynamic)_oDocumento)._Lineas)
                {
                    if (ewDocLin._Articulo == tcArticulo && ewDocLin._Talla.Trim() == tcTalla.Trim() && ewDocLin._Color.Trim() == tcColor.Trim() && ewDocLin._Unidades != 0)
                    {
                        if (_llPeso && ewDocLin._Peso != 0)
                            ewDocLin._nCoste._NewVal = ewDocLin._Importe / ewDocLin._Peso + lnGasto;
                        else
                            ewDocLin._nCoste._NewVal = ewDocLin._Importe / ewDocLin._Unidades + lnGasto;

                        if (ewDocLin._Linea != tnLinea)
                            ewDocLin._Save();

                        if (ewDocLin._UsaLotes && !string.IsNullOrWhiteSpace(ewDocLin._Asi))
                        {
                            string setMessageErrorValidationPrecio;
                            setMessageErrorValidationPrecio = string.Empty;
                            ewDocLin.__Gestion_Delegada_Ext_Precio(ewDocLin, ref setMessageErrorValidationPrecio);
                        }

                        if (ewDocLin._UsaSeries)
                        {
                            string setMessageErrorValidationPrecio;
                            setMessageErrorValidationPrecio = string.Empty;
                            ewDocLin.__Gestion_Delegada_Ext_Precio(ewDocLin, ref setMessageErrorValidationPrecio);
                        }
                    }
                }
            }

            return lnGasto;
        }

        /// <summary>
        /// Builds a " Where ..." clause on empresa, proveedor, factura number (from
        /// GetNumeroFactura) and the current _cTipo, adding gasto only when one is given.
        /// </summary>
        string GetWhere(string tcGasto="", string tcAlias = "", string tcProveedor = "")
        {
            string lcWhere;
            string lcAlias = "";
            string lcProveedor;

            // A blank supplier argument falls back to the instance's _cProveedor.
            if (string.IsNullOrWhiteSpace(tcProveedor))
                lcProveedor = _cProveedor;

            else
                lcProveedor = tcProveedor;


            if (!string.IsNullOrWhiteSpace(tcAlias))
                lcAlias = tcAlias + ".";

            // With alias "g", the clause reads " Where g.empresa = ... And g.proveedor = ..." and
            // so on. Every value goes through DB.SQLString.
            lcWhere = " Where " + lcAlias + "empresa = " + DB.SQLString(_cEmpresa) + " And "+ 
                lcAlias + "proveedor = " + DB.SQLString(lcProveedor) + " And "+
                lcAlias + "factura = " + DB.SQLString(GetNumeroFactura()) + " And "+ 
                lcAlias + "tipo = " + DB.SQLString(_cTipo);

            if(!string.IsNullOrWhiteSpace(tcGasto))
                lcWhere += " And "+ lcAlias + "gasto = " + DB.SQLString(tcGasto);

            return lcWhere;
        }

        string GetWhereFacturaNumero(string tcAlias = "")
        {
            string lcAlias = "";

            if (!string.IsNullOrWhiteSpace(tcAlias))
                lcAlias = tcAlias + ".";

            // This returns a bare condition with no Where keyword, comparing _Numero against the
            // factura column when _lFactura is set and against numero otherwise.
            return lcAlias + (_lFactura ? "factura" : "numero") + " = " + DB.SQLString(_Numero);
        }
    }
}
