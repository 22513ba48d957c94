/*
 * Builds the lot assignment stack for the current document line. For each lot row in a copy of
 * _oDataTable, it loads that lot's stock detail up to _dDataFin into a table shaped by an empty
 * schema query and passes that table to _Consultar_Asignacion_Revisar_Stock. It then adds one
 * LinVenDetLotes entry per lot row. For documents that are neither entries nor deposits, it then
 * adds entries for available-stock rows that hold units, or weight when _lSoloPeso is set.
 * Finally, _oDataTable is replaced by a copy of the working copy, so changes made to its rows
 * during the loop are kept.
 */
#pragma warning disable 1591

namespace brinoria.lote.Clases
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using brinoria;
    using brinoria.ewbase;
    using CallaBex.ERP.SEPA;
    using brinoria.db;
    using velnetor;
    using brinoria.docventatpv;
    using Microsoft.VisualBasic.PowerPacks;
    using brinoria.reports;
    using brinoria.interficies;

    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        protected void _Consultar_Asignacion_Buscar_Stock()
        {
            string _Where = string.Empty;
            var _OKStock = default(bool);

            var _oTableStock = new DataTable();
            // True when the line's units are negative on a non-entry document or zero or more on
            // an entry document; for example, -3 units on a sales document gives true.
            bool _lPositivo = _Get_Unidades_Linea() < decimal.Zero && !_Es_Documento_Entrada()
                || _Get_Unidades_Linea() >= decimal.Zero && _Es_Documento_Entrada();

            // The condition 1 = 2 returns no rows, so this query only defines the columns,
            // including zeroed assignment placeholders, that each detail row is filled into.
            _Where = " SELECT LOTE, CADUCIDAD, UNIDADES, PESO, UBICA, TALLA, COLOR,  0.00000000000 AS UNIASIG," + "0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI, " + " cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + "  WHERE 1= 2 ";
            // _OKStock keeps whether this schema query succeeded and later decides whether any lot
            // is reviewed.
            _OKStock = DB.SQLExec(_Where, ref _oTableStock, 0, false);

            // primero cargamos los lotes vacios en función del artículo-almacén-talla-color. Los filtros los pondremos más adelante

            var _oTableTmp = _oDataTable.Copy();
            foreach (DataRow oRowTmp in _oTableTmp.Rows)
            {
                // Cleared for every lot so the review sees only that lot's rows.
                _oTableStock.Rows.Clear();

                // The filter matches the document line's article, size and colour, the current
                // warehouse, this row's lot and movements dated up to _dDataFin; stock is valued
                // including deposits.
                _Where = " AND lt.articulo  = " + DB.SQLString(_oDocLin._Articulo);
                _Where = _Where + " AND lt.almacen = " + DB.SQLString(_Almacen);
                _Where = _Where + " AND lt.talla = " + DB.SQLString(_oDocLin._Talla);
                _Where = _Where + " AND lt.color = " + DB.SQLString(_oDocLin._Color);
                _Where = _Where + " AND lt.lote = " + DB.SQLString(oRowTmp["LOTE"]);
                _Where = _Where + " AND lt.fecha   <= " + DB.SQLString(_dDataFin);
                var _oStockDetalle = _Stocklote(_Where, Stock.TipoValoracion.IncluyendoDepositos);
                DataRow oRowDetalle;

                foreach (DataRow oRowStock in _oStockDetalle.Rows)
                {
                    oRowDetalle = _oTableStock.NewRow();
                    oRowDetalle["LOTE"] = oRowStock.Field<string>("LOTE");
                    // When the stock row has no expiry date, CADUCIDAD stays null.
                    if (oRowStock["caducidad"] != System.DBNull.Value)
                    {
                        oRowDetalle["CADUCIDAD"] = Convert.ToDateTime(oRowStock["caducidad"]);
                    }

                    oRowDetalle["UNIDADES"] = oRowStock.Field<decimal>("UNIDADES");
                    oRowDetalle["PESO"] = oRowStock.Field<decimal>("PESO");
                    oRowDetalle["UBICA"] = string.Empty;
                    oRowDetalle["TALLA"] = oRowStock.Field<string>("TALLA");
                    oRowDetalle["COLOR"] = oRowStock.Field<string>("COLOR");
                    oRowDetalle["uniasig"] = decimal.Zero;
                    oRowDetalle["uni2"] = decimal.Zero;
                    oRowDetalle["pesasig"] = decimal.Zero;
                    // Todos lo que vienen del stock, son se pueden asignar
                    oRowDetalle["pes2"] = decimal.Zero;
                    oRowDetalle["asi"] = string.Empty;
                    // El sel, en los documentos de acción 1 (Inventario), hay que seleccionar por defecto()
                    if (_Es_Documento_Inventario())
                    {
                        // Inventory documents start with every stock row selected.
                        oRowDetalle["sel"] = 1;
                    }
                    else
                    {
                        oRowDetalle["sel"] = 0;
                    }

                    oRowDetalle["ajeno"] = 0;
                    oRowDetalle["regula"] = 0;
                    oRowDetalle["origen"] = string.Empty;
                    oRowDetalle["coste"] = decimal.Zero;
                    _oTableStock.Rows.Add(oRowDetalle);
                }

                // The review runs only if the schema query worked and the lot had stock rows.
                if (_OKStock && _oTableStock.Rows.Count > 0)
                {
                    _Consultar_Asignacion_Revisar_Stock(_oTableStock, oRowTmp);
                }

                // La creación de la pila de asignación a LinVenDetLotes tiene 2 pasos:
                _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin, oRowTmp, _oLinVenDetLotes._TratarEntradaStock));
            }

            // y en el resulset. En la tabla (_oDataTable) ponemos los datos importantes
            _oDataTable = _oTableTmp.Copy();

            if (!_Es_Documento_Entrada() && !_Es_Documento_Deposito())
            {
                // The available stock is loaded into _oTableStock by reference, replacing the last
                // lot's detail rows.
                _Consultar_Stock_Disponible(ref _oTableStock);
                if (_oTableStock is object && _oTableStock.Rows.Count > 0)
                {
                    foreach (DataRow oRowDetalle in _oTableStock.Rows)
                    {
                        // Empty rows are skipped: in unit mode, zero UNIDADES is skipped; in
                        // weight-only mode, zero PESO is skipped. For example, with _lSoloPeso
                        // set, PESO 5 and UNIDADES 0 is still added.
                        if (!(!_lSoloPeso && Convert.ToDecimal(oRowDetalle["UNIDADES"]) == decimal.Zero) && !(_lSoloPeso && Convert.ToDecimal(oRowDetalle["PESO"]) == decimal.Zero))
                        {
                            _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes(_oDocLin, oRowDetalle, _oLinVenDetLotes._TratarEntradaStock));
                        }
                    }
                }
            }
        }
    }
}
