/*
 * Rebuilds the lot table for an outgoing document line, then decides how lots are assigned to it.
 * _Nueva_Asignacion_Salidas fills _oDataTable through _Nueva_Asignacion_Buscar_Stock and then
 * takes either the automatic path or the stock path. Each lot row starts with its assignment
 * columns zeroed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.db;
using velnetor;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Returns true only when the automatic assignment runs and succeeds. The stock path always
        /// returns false. If _Autoasignacion() is true but the line has no units, control still
        /// falls through to the stock path.
        /// </summary>
        protected bool _Nueva_Asignacion_Salidas()
        {
            var __ = false;

            _Nueva_Asignacion_Buscar_Stock();

            if (_Get_Unidades_Linea() > 0 && _lAuto)
            {
                // The sort order has no effect on the decision, which only counts rows.
                var _aFila = _oDataTable.Select("unidades>0", "caducidad");

                // && binds before ||, and _lAuto is already true here. The result is therefore
                // true when at most one lot has positive units, or when the restrictions are a
                // string dictionary. For example, two lots with units give false unless the
                // restrictions apply.
                __ = _aFila.Length == 1 || _aFila.Length == 0 && _lAuto || _oRestricciones is IDictionary<string, string>;
            }
            else
            {
                __ = false;
            }

            if (__ || _Autoasignacion())
            {
                if (_Get_Unidades_Linea() > 0)
                {
                    if (_Nueva_Asignacion_Salidas_Automatica())
                    {
                        return true;
                    }

                    return false;
                }
            }

            _Nueva_Asignacion_Salidas_Stock();

            return false;
        }

        protected virtual void _Nueva_Asignacion_Buscar_Stock()
        {
            var _dtLotes = new DataTable();
            var _sSQL = string.Empty;
            
            // WHERE 1 = 2 returns no rows, so the query only gives the empty table its column
            // layout, with the extra columns typed by their literals.
            _sSQL= " SELECT LOTE, CADUCIDAD, UNIDADES, PESO, UBICA, TALLA, COLOR, "
                        + "  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI, "
                        + "  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " 
                        + DB.SQLDatabase("LOTES", "STOCKLOTES") 
                        + "  WHERE 1= 2 ";

            DB.SQLExec(_sSQL, ref _dtLotes);

            // This filter clause is passed to _Stocklote and limits stock to the line's article,
            // size and colour, the warehouse, and records dated up to _dDataFin.
            _sSQL = " AND lt.articulo  = " + DB.SQLString(_oDocLin._Articulo)
                        + " AND lt.almacen = " + DB.SQLString(_Almacen, 0, ' ', false)
                        + " AND lt.talla = " + DB.SQLString(_oDocLin._Talla)
                        + " AND lt.color = " + DB.SQLString(_oDocLin._Color)
                        + " AND lt.fecha   <= " + DB.SQLString(_dDataFin, 0, ' ', false);

            // The flag is set only for the duration of the _Stocklote call.
            this._lRevisarStockPedidos = _oDocLin is obveVanLinPED && ((obveVanLinPED)_oDocLin)._Traspasar_Unidades != 0;

            DataTable _dtStockLotes = _Stocklote(_sSQL, Stock.TipoValoracion.IncluyendoDepositos, null);

            this._lRevisarStockPedidos= false;

            foreach (DataRow row in _dtStockLotes.Rows)
            {
                var _drRow = _dtLotes.NewRow();
                _drRow["LOTE"] = row.Field<string>("LOTE");
                // A null expiry leaves CADUCIDAD empty in the new row.
                if (row["caducidad"] != DBNull.Value)
                {
                    _drRow["CADUCIDAD"] = Convert.ToDateTime(row["caducidad"]);
                }
                _drRow["UNIDADES"] = row.Field<decimal>("UNIDADES");
                _drRow["PESO"] = row.Field<decimal>("PESO");
                _drRow["UBICA"] = string.Empty;
                _drRow["TALLA"] = row.Field<string>("TALLA");
                _drRow["COLOR"] = row.Field<string>("COLOR");
                _drRow["uniasig"] = 0m;
                _drRow["uni2"] = 0m;
                _drRow["pesasig"] = 0m;
                _drRow["pes2"] = 0m;
                _drRow["asi"] = string.Empty;

                // Lots start selected only on inventory documents.
                if (_Es_Documento_Inventario())
                {
                    _drRow["sel"] = 1;
                }
                else
                {
                    _drRow["sel"] = 0;
                }

                _drRow["ajeno"] = 0;
                _drRow["regula"] = 0;
                _drRow["origen"] = string.Empty;
                _drRow["coste"] = 0m;

                _dtLotes.Rows.Add(_drRow);
            }

            // Replaces the previous table, discarding any earlier assignments.
            _oDataTable = _dtLotes.Copy();

        }

    }
}
