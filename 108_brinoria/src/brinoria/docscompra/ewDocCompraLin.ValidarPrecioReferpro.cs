/*
 * Checks a purchase line against the most recent delivery-note purchase of the same article, size
 * and colour from the same supplier in the same currency, and returns a numeric code. The lookup
 * reads supplier, currency, document type and multi-currency mode from the shared document
 * reference. It then combines a price check with a check of discounts against a row the caller
 * supplies.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using brinoria.interficies;

#region SystemEventMethods

using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;

using brinoria.functions;


#endregion

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin
        {
            /// <summary>
            /// Returns 12, 11, 10 or 0. A failed query or an empty result gives 0. When
            /// tdtPrecioDto is given, its first row must hold the columns dto1 to dto6.
            /// </summary>
            private int ValidarPrecioReferpro(decimal tnPrecioAnterior, DataTable tdtPrecioDto = null)
            {
                bool lbDiferenciaPrecio = false;
                bool lbDiferenciaDtos = false;
                string lcWhere = string.Empty;
                DataTable ldtCompraRef = new DataTable();

                if (_oDocumentoRef._TipoDocumento == eTipoDocumento.AlbaranCompra)
                {
                    // On a delivery note, this drops the current line itself, so rows from other
                    // documents and other lines of the same document remain.
                    lcWhere = " and (c.numero != " + DB.SQLString(_Numero) + " or c.empresa != " + DB.SQLString(_Empresa) + "  or (c.empresa = " + DB.SQLString(_Empresa) + " and c.numero = " + DB.SQLString(_Numero) + " and d.linia != " + DB.SQLString(_Linea) + ")) ";
                }

                // Multi-currency documents compare against the currency price column rather than
                // the base price.
                string lcD_ = !_oDocumentoRef._Multidivisa ? "d.precio" : "d.preciodiv";

                string lcSql =  "Select TOP 1 d.articulo, d.talla, d.color, " + lcD_ + " as precio, d.dto1, d.dto2, d.dto4, d.dto5, d.dto6, d.dto7, c.fecha, c.divisa, d.numero, d.empresa " +
                                "From " + DB.SQLDatabase("gestion","c_albcom") + " c Inner Join " + DB.SQLDatabase("gestion", "d_albcom") + " d On c.empresa = d.empresa and c.numero = d.numero and c.proveedor = d.proveedor " +
                                "Where c.proveedor = " + DB.SQLString(_oDocumentoRef._Cabecera._Proveedor) +
                                " and d.articulo  = " + DB.SQLString(_Articulo) + " and talla = " + DB.SQLString(_Talla) + " and color = " + DB.SQLString(_Color) +
                                " and c.divisa = " + DB.SQLString(_oDocumentoRef._Cabecera._Divisa) + " and " + lcD_ + " > 0 and d.unidades > 0 " + lcWhere + "order by c.fecha desc";

                if (DB.SQLExec(lcSql, ref ldtCompraRef) && ldtCompraRef.Rows.Count > 0)
                {
                    // True when tnPrecioAnterior equals the fetched price, for example 5.00
                    // against 5.00.
                    lbDiferenciaPrecio = tnPrecioAnterior == Convert.ToDecimal(ldtCompraRef.Rows[0]["precio"]);

                    if (tdtPrecioDto != null)
                    {
                        // True when any of the line's six discounts differs from the matching
                        // column in the first row of tdtPrecioDto.
                        lbDiferenciaDtos = _Dto1 != Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto1"]) || _Dto2 != Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto2"]) || _Dto3 != Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto3"]) ||
                                           _Dto4 != Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto4"]) || _Dto5 != Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto5"]) || _Dto6 != Convert.ToDecimal(tdtPrecioDto.Rows[0]["dto6"]);
                    }

                    // On a delivery note, a match from another line of the same document still
                    // gives 0, because only a different company or number counts.
                    if ((_oDocumentoRef._TipoDocumento != eTipoDocumento.AlbaranCompra ||
                        (_oDocumentoRef._TipoDocumento == eTipoDocumento.AlbaranCompra && (ldtCompraRef.Rows[0]["empresa"].ToString() != _Empresa ||
                        ldtCompraRef.Rows[0]["numero"].ToString() != _Numero))) && (lbDiferenciaPrecio | lbDiferenciaDtos))
                    {
                        FUNCTIONS._DisposeDatatable(ref ldtCompraRef);
                        // Both flags give 12, the discount flag alone gives 11, and the price flag
                        // alone gives 10. For example, an equal price of 5.00 with unchanged
                        // discounts gives 10.
                        return lbDiferenciaPrecio & lbDiferenciaDtos ? 12 : (lbDiferenciaPrecio | lbDiferenciaDtos) ? !lbDiferenciaPrecio ? 11 : 10 : 0;
                    }
                }

                FUNCTIONS._DisposeDatatable(ref ldtCompraRef);
                return 0;
            }
        }
    }
}
