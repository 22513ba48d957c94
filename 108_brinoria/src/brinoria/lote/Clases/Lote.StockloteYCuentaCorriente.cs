/*
 * Builds per-lot stock movement tables by querying each lot movement source (delivery notes,
 * transfers, deposits, production, transformations, orders) and stacking the results. Each
 * _Stocklote helper returns the same ten columns for one source. Every helper is limited to
 * articles whose stock flag is 0, and most also to the period held in the global variables
 * wd_periodoini and wd_periodofin. Some helpers keep the stored sign of units and weight and
 * others flip it. _Stocklote_Acumular merges such results into the shared _oDataTable field, which
 * _Cuenta_Corriente_Lotes resets before running its own source queries, merging them in a fixed
 * order and computing the balance.
 */
using System;
using System.Runtime;
using System.Data;
using System.Windows;
using System.Windows.Forms;
using System.Management;
using System.Resources;
using System.Data.SqlTypes;
using System.Threading.Tasks;
using System.Xml.Serialization;
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using static brinoria.db.DB;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewMante,IOperacionesExtendidas, IArticulosExtendidos
    {
        #region  _Stocklote
        /// <summary>
        /// Returns the rows of the ltalbre lot table with units and weight negated, so a stored 5
        /// comes back as -5. tcWhere is placed right after the company filter produced by
        /// _EmpStock, so it is expected to be empty or to begin with a connector such as AND; the
        /// other helpers here follow the same rule.
        /// </summary>
        private DataTable _Stocklote_Ltalbre(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            // coste is a zero literal written with six decimals so the column is numeric in every
            // helper and results can be merged; the period bounds are read from the global
            // variables on each call.
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, " +
                                "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ",SQLDatabase("LOTES", "ltalbre"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Same column shape as the other helpers, but each lot line is first joined to its
        /// D_ALBVEN line and, through a left join, to a deposit line in ltdepve.
        /// </summary>
        private DataTable _Stocklote_Ltalbve(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            lcCmd = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, ";
            // A positive line whose D_ALBVEN line has doc 2, a non-empty asi and a matching
            // deposit line dated on or before _dDataFin cancels out: 5*(-1)+5 gives 0. Any other
            // line is negated, so 5 gives -5 and -3 gives 3. When the left join finds no deposit
            // line, lt2.fecha is NULL, the comparison is not true and the ELSE 0 branch applies.
            lcCmd += " lt.Unidades*(-1) + (CASE WHEN lt.unidades>0 and d.doc=2 and lt.asi != '' AND lt2.fecha <= " + SQLString(_dDataFin) + " THEN lt.unidades ELSE 0000000000.000000 END) AS unidades, ";
            lcCmd += " lt.peso*(-1) + (CASE WHEN lt.peso>0 and d.doc=2 and lt.asi != '' AND lt2.fecha <= " + SQLString(_dDataFin) + " THEN lt.peso ELSE 0000000000.000000 END) AS peso, ";
            lcCmd += " lt.caducidad, 0000000000.000000 as coste ";
            
            lcCmd += " FROM " + SQLDatabase("LOTES", "ltalbve") + " lt INNER JOIN " + SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 ";
            // Inner join, so lot lines without a matching D_ALBVEN line are dropped from the
            // result.
            lcCmd += " INNER JOIN " + SQLDatabase("GESTION", "D_ALBVEN") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.letra=d.letra and lt.linia=d.linia ";
            // The deposit line is matched on asi and company, on DOC_NUM against lt2.NUMERO +
            // lt2.LETRA, and on DOC_LIN against its line; putting d.DOC = 2 inside the ON clause
            // leaves other documents unmatched instead of filtering them out.
            lcCmd += " LEFT JOIN " + SQLDatabase("LOTES", "ltdepve") + " lt2 ON lt.ASI = lt2.ASI AND lt.EMPRESA = lt2.EMPRESA and d.DOC_NUM = lt2.NUMERO + lt2.LETRA and d.DOC = 2 and d.DOC_LIN = lt2.LINIA ";
            // tcWhere is concatenated with no separating space, so it must bring its own leading
            // space and AND.
            lcCmd += " WHERE " + _EmpStock("lt.Empresa") + tcWhere;
            lcCmd += " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            lcCmd += " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));
            lcCmd += " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";
            SQLExec(lcCmd, ref ldtRes);

            return ldtRes;
        }

        /// <summary>
        /// Transfer entries: reads ltalbtr with the destination warehouse reported as almacen and
        /// units and weight kept positive.
        /// </summary>
        private DataTable _Stocklote_Ltalbtr_Entradas(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            // Every occurrence of the text almacen in the filter is renamed, so lt.almacen = '01'
            // becomes lt.almdest = '01'; any other column whose name contains that text is renamed
            // too.
            tcWhere = tcWhere.Replace("almacen", "almdest");
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almdest AS almacen, lt.fecha, " +
                                "lt.unidades, lt.peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ", SQLDatabase("LOTES", "ltalbtr"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almdest, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Transfer exits: the mirror of the entries query on the same ltalbtr rows, reporting the
        /// origin warehouse and negated quantities, so one transfer of 4 units gives +4 at almdest
        /// and -4 at almorig once both results are merged.
        /// </summary>
        private DataTable _Stocklote_Ltalbtr_Salidas(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            // Same text replacement as for entries, pointing the filter at the origin warehouse.
            tcWhere = tcWhere.Replace("almacen", "almorig");
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almorig AS almacen, lt.fecha, " +
                                "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ", SQLDatabase("LOTES", "ltalbtr"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almorig, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Deposit lines from ltdepve joined to D_ALBDEP, limited by calendar year through
        /// _cPeriodo instead of the global period dates; tlNegativo chooses the sign of the result.
        /// </summary>
        private DataTable _Stocklote_Ltdepve(string tcWhere, bool tlNegativo = true)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            // Unidades negativo y Peso negativo por campo calculado (según clase Articulos, _CalcularDatosStockPesos())
            string lcTipo = string.Empty;
            if (tlNegativo)
            {
                // The two CASE terms split the value by sign and recombine it: unidades 4 gives
                // 0-4 = -4 and -2 gives 2-0 = 2, so with tlNegativo every row comes back negated.
                lcTipo = "(CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) - (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unidades, ";
                lcTipo += "(CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) - (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS peso, ";            
            }
            else
            {
                // Without tlNegativo the same split returns the stored value: 4 gives 0-(-4) = 4
                // and -2 gives -2-0 = -2.
                lcTipo = "(CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades END) - (CASE WHEN lt.unidades>0 THEN lt.unidades*(-1) ELSE 0000000000.000000 END) AS unidades, ";
                lcTipo += "(CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso END) - (CASE WHEN lt.peso>0 THEN lt.peso*(-1) ELSE 0000000000.000000 END) AS peso, ";  
            }

            lcCmd = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, " + lcTipo + " lt.caducidad, 0000000000.000000 as coste ";
            lcCmd += " FROM " + SQLDatabase("LOTES", "ltdepve") + " lt INNER JOIN " + SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 ";
            lcCmd += " INNER JOIN " + SQLDatabase("GESTION", "D_ALBDEP") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.letra=d.letra and lt.linia=d.linia ";
            // Only lines never transferred, or with traspas set but no tfecha yet, are read here;
            // lines with both traspas and tfecha belong to _Stocklote_Ltdepve_Trasp, so a line
            // falls into at most one of the two.
            lcCmd += " WHERE " + _EmpStock("lt.Empresa") + tcWhere + " AND (lt.traspas = 0 OR (lt.traspas > 0 and (lt.tfecha) is null))  and YEAR(lt.fecha) = " + SQLString(_cPeriodo);
            lcCmd += " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";
            SQLExec(lcCmd, ref ldtRes);

            return ldtRes;
        }

        /// <summary>
        /// Deposit lines from ltdepve already transferred, with fecha in the period year and tfecha
        /// in that year or later; tlNegativo negates units and weight, otherwise they come back as
        /// stored, and the row date stays lt.fecha.
        /// </summary>
        private DataTable _Stocklote_Ltdepve_Trasp(string tcWhere, bool tlNegativo = true, DateTime? tdFecha = null)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            // Unidades negativo y Peso negativo por campo calculado (según clase Articulos, _CalcularDatosStockPesos())
            string lcTipo = string.Empty;
            if (tlNegativo)
            {
                lcTipo = "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, ";
            }
            else
            {
                lcTipo = "lt.Unidades AS unidades, lt.peso AS peso, ";
            }

            // Unlike _Stocklote_Ltdepve there is no D_ALBDEP join here, so transferred lines are
            // kept even without a matching document line.
            lcCmd = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha as fecha, " + lcTipo + " lt.caducidad, 0000000000.000000 as coste ";
            lcCmd += string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") + " {2} ", SQLDatabase("LOTES", "ltdepve"),SQLDatabase("GESTION","ARTICULO"), tcWhere);
            lcCmd += " AND lt.traspas > 0 and (lt.tfecha) is not null and YEAR(lt.tfecha) >= " + SQLString(_cPeriodo) + " and YEAR(lt.fecha) = " + SQLString(_cPeriodo);
            lcCmd += " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";
            SQLExec(lcCmd, ref ldtRes);

            return ldtRes;
        }

        /// <summary>
        /// Purchase-side deposit lines from ltdepco joined to D_DEPCOM on company, number and line
        /// only; the CASE pair returns units and weight unchanged, as in the non-negated branch of
        /// _Stocklote_Ltdepve, so 4 stays 4 and -2 stays -2.
        /// </summary>
        private DataTable _Stocklote_Ltdepco(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            string lcTipo = string.Empty;
            lcTipo = "(CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades END) - (CASE WHEN lt.unidades>0 THEN lt.unidades*(-1) ELSE 0000000000.000000 END) AS unidades, ";
            lcTipo += "(CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso END) - (CASE WHEN lt.peso>0 THEN lt.peso*(-1) ELSE 0000000000.000000 END) AS peso, ";  

            lcCmd = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, " + lcTipo + " lt.caducidad, 0000000000.000000 as coste ";
            lcCmd += " FROM " + SQLDatabase("LOTES", "ltdepco") + " lt INNER JOIN " + SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 ";
            lcCmd += " INNER JOIN " + SQLDatabase("GESTION", "D_DEPCOM") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.linia=d.linia ";
            // Same transfer split as the sales deposits: untransferred lines or lines with traspas
            // but no tfecha, in the year of _cPeriodo.
            lcCmd += " WHERE " + _EmpStock("lt.Empresa") + tcWhere + " AND (lt.traspas = 0 OR (lt.traspas > 0 and (lt.tfecha) is null))  and YEAR(lt.fecha) = " + SQLString(_cPeriodo);
            lcCmd += " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";
            SQLExec(lcCmd, ref ldtRes);

            return ldtRes;
        }

        /// <summary>
        /// Transferred purchase deposit lines, negated, with the transfer date tfecha reported as
        /// fecha, so each row is dated by tfecha rather than by the deposit date.
        /// </summary>
        private DataTable _Stocklote_Ltdepco_Trasp(string tcWhere, DateTime? tdFecha = null)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();

            lcCmd = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.tfecha as fecha, lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, lt.caducidad, 0000000000.000000 as coste ";
            lcCmd += string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") + " {2} ", SQLDatabase("LOTES", "ltdepco"),SQLDatabase("GESTION","ARTICULO"), tcWhere);
            // Covers transferred lines deposited in the period year whose tfecha falls in that
            // year or later.
            lcCmd += " AND lt.traspas > 0 and (lt.tfecha) is not null and YEAR(lt.tfecha) >= " + SQLString(_cPeriodo) + " and YEAR(lt.fecha) = " + SQLString(_cPeriodo);       
            lcCmd += " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";
            SQLExec(lcCmd, ref ldtRes);

            return ldtRes;
        }

        /// <summary>
        /// Production lines from ltcprod, kept positive and limited to finished ones (acabado = 1)
        /// within the global period dates.
        /// </summary>
        private DataTable _Stocklote_Ltcprod(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();

            // Appended after the caller's filter, so even an empty tcWhere ends up as AND
            // lt.acabado = 1.
            tcWhere += " AND lt.acabado = 1 ";
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen,lt.fecha, " +
                                "lt.unidades, lt.peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ", SQLDatabase("LOTES", "ltcprod"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Production lines from ltdprod, negated, within the global period dates.
        /// </summary>
        private DataTable _Stocklote_Ltdprod(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            // The acabado filter applies only when the lot configuration's _Consumir is false;
            // when it is true, unfinished lines are included too.
            if (!Convert.ToBoolean(_oLotesConfig._Consumir))
            {
                tcWhere += " AND lt.acabado = 1 ";
            }
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, " +
                                "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ", SQLDatabase("LOTES", "ltdprod"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Lines of ltctran, negated, within the global period dates.
        /// </summary>
        private DataTable _Stocklote_Ltctran(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, " +
                                "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ",SQLDatabase("LOTES", "ltctran"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Lines of ltdtran, kept positive, joined to their D_TRANS line.
        /// </summary>
        private DataTable _Stocklote_Ltdtran(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();

            // The finished flag is checked on the D_TRANS line (alias d), not on the lot line.
            tcWhere += " AND d.acabado = 1 ";
            lcCmd = " SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen,lt.fecha, " +
                    "lt.unidades, lt.peso, lt.caducidad, 0000000000.000000 as coste ";
            lcCmd += " FROM " + SQLDatabase("LOTES", "ltdtran") + " lt ";
            // The join also requires lt.periodo to equal the global variable wc_any, so lines of
            // other periods are dropped even when their fecha lies inside the date range.
            lcCmd += " INNER JOIN " + SQLDatabase("GESTION", "D_TRANS") + " d ON lt.empresa = d.empresa AND lt.numero = d.numero AND lt.linia = d.linea AND lt.periodo = " + SQLString(EW_GLOBAL._GetVariable("wc_any"));
            lcCmd += " INNER JOIN " + SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 ";
            lcCmd += " WHERE " + _EmpStock("lt.Empresa") + tcWhere;
            lcCmd += " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")));
            lcCmd += " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")));
            lcCmd += " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ";
            SQLExec(lcCmd, ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Lines of ltpedve, negated, within the global period dates.
        /// </summary>
        private DataTable _Stocklote_Ltpedve(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, " +
                                "lt.Unidades*(-1) AS unidades, lt.peso*(-1) AS peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ",SQLDatabase("LOTES", "ltpedve"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Lines of ltpedco, kept positive, within the global period dates.
        /// </summary>
        private DataTable _Stocklote_Ltpedco(string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            SQLExec(" SELECT lt.articulo, lt.talla, lt.color,lt.lote,lt.almacen, lt.fecha, " +
                                "lt.unidades, lt.peso, lt.caducidad, 0000000000.000000 as coste " +
                                string.Format(" FROM {0} lt INNER JOIN {1} a ON lt.articulo = a.codigo AND a.stock = 0  WHERE " + _EmpStock("lt.Empresa") +" {2} ",SQLDatabase("LOTES", "ltpedco"),SQLDatabase("GESTION","ARTICULO"), tcWhere) +
                                " AND lt.fecha >= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"))) +
                                " AND lt.fecha <= " + SQLString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"))) +
                                " ORDER BY lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote ", ref ldtRes);
            return ldtRes;
        }

        /// <summary>
        /// Appends one helper result to _oDataTable and re-sorts it; a null table is ignored.
        /// </summary>
        private void _Stocklote_Acumular(System.Data.DataTable tdtDataTable)
        {
            if (tdtDataTable != null)
            {
                if (tdtDataTable.Rows.Count > 0)
                {
                    // The first non-empty result is copied, so later merges work on the field's
                    // own table and not on the one passed in.
                    if (_oDataTable == null)
                    {
                        _oDataTable = tdtDataTable.Copy();
                    }
                    else
                    {
                        // Later results are unioned into the existing table through the shared DB
                        // helper, which receives the field by reference.
                        brinoria.db.DBfunctions.SQLUnionDatatable(ref _oDataTable, tdtDataTable);
                    }
                    // Sorting through DefaultView and ToTable replaces _oDataTable with a new
                    // sorted table after every merge; talla and color are not part of this sort
                    // key, even though each query orders by them.
                    _oDataTable.DefaultView.Sort = "almacen ASC, articulo ASC, lote ASC ";
                    _oDataTable = _oDataTable.DefaultView.ToTable();
                }
                else
                {
                    // An empty result is adopted only when nothing has been accumulated yet, so
                    // the field gets its column layout even if every source returns no rows; later
                    // empty results are ignored.
                    if (_oDataTable == null)
                    {
                        _oDataTable = tdtDataTable.Copy();
                    }
                }
            }
        }
		#endregion
		#region  _Cuenta_Corriente_Lotes
        /// <summary>
        /// Builds the lot ledger for the filter tcWhere and returns it; the result lives in the
        /// _oDataTable field, so the next call on the same instance replaces it.
        /// </summary>
        public DataTable _Cuenta_Corriente_Lotes(string tcWhere)
        {
            // Clears the result of an earlier call so the merge step starts from null.
            _oDataTable = null;

            DataTable ldtLtstini = new System.Data.DataTable();
            DataTable ldtLtregul = new System.Data.DataTable();
            DataTable ldtLtalbco = new System.Data.DataTable();
            DataTable ldtLtalbve = new System.Data.DataTable();
            DataTable ldtLtalbre = new System.Data.DataTable();
            DataTable ldtLtalbtrS = new System.Data.DataTable();
            DataTable ldtLtalbtrE = new System.Data.DataTable();
            DataTable ldtLtdepco = new System.Data.DataTable();
            DataTable ldtLtdepco_Trasp = new System.Data.DataTable();
            DataTable ldtLtdepve = new System.Data.DataTable();
            DataTable ldtLtdepve_Trasp = new System.Data.DataTable();
            DataTable ldtLtcprod = new System.Data.DataTable();
            DataTable ldtLtdprod = new System.Data.DataTable();
            DataTable ldtLtctran = new System.Data.DataTable();
            DataTable ldtLtdtran = new System.Data.DataTable();
            
            // Eleven source queries run concurrently; each lambda writes only its own local table,
            // and Parallel.Invoke returns only after all of them finish, so the merge below sees
            // complete results. If any query throws, the others still run and the exceptions
            // surface together as an AggregateException.
            Parallel.Invoke
            (
                () => {
                    ldtLtstini = _Cuenta_Corriente_Lotes_Ltstini(tcWhere);
                },
                () => {
                    ldtLtregul = _Cuenta_Corriente_Lotes_Ltregul(tcWhere);
                },
                () => {
                    ldtLtalbco = _Cuenta_Corriente_Lotes_Ltalbco(tcWhere);
                },
                () => {
                    ldtLtalbre = _Cuenta_Corriente_Lotes_Ltalbre(tcWhere);
                },
                () => {
                    ldtLtalbve = _Cuenta_Corriente_Lotes_Ltalbve(tcWhere);
                },
                () => {
                    ldtLtalbtrS = _Cuenta_Corriente_Lotes_Ltalbtr_Salidas(tcWhere);
                },
                () => {
                    ldtLtalbtrE = _Cuenta_Corriente_Lotes_Ltalbtr_Entradas(tcWhere);
                },
                () => {
                    ldtLtcprod = _Cuenta_Corriente_Lotes_Ltcprod(tcWhere);
                },
                () => {
                    ldtLtdprod = _Cuenta_Corriente_Lotes_Ltdprod(tcWhere);
                },
                () => {
                    ldtLtctran = _Cuenta_Corriente_Lotes_Ltctran(tcWhere);
                },
                () => {
                    ldtLtdtran = _Cuenta_Corriente_Lotes_Ltdtran(tcWhere);
                }
            );

            // The four deposit queries run one after another, after the parallel block has
            // completed.
            ldtLtdepco = _Cuenta_Corriente_Lotes_Ltdepco(tcWhere);
            ldtLtdepco_Trasp = _Cuenta_Corriente_Lotes_Ltdepco_Trasp(tcWhere);
            ldtLtdepve = _Cuenta_Corriente_Lotes_Ltdepve(tcWhere);
            ldtLtdepve_Trasp = _Cuenta_Corriente_Lotes_Ltdepve_Trasp(tcWhere);


            // Results are merged one source at a time into _oDataTable, in this fixed order.
            _Cuenta_Corriente_Lotes_Acumular(ldtLtstini);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtregul);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtalbco);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtalbre);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtalbve);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtalbtrS);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtalbtrE);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtcprod);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtdprod);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtctran);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtdtran);

            // Deposit results are merged last, after every other source.
            _Cuenta_Corriente_Lotes_Acumular(ldtLtdepco);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtdepco_Trasp);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtdepve);
            _Cuenta_Corriente_Lotes_Acumular(ldtLtdepve_Trasp);

            // The balance is computed only after every source has been merged.
            _Cuenta_Corriente_Lotes_Calcular_Saldo();

            return _oDataTable;
        }

        /// <summary>
        /// Initial-stock lot lines from ltstini, tagged with tipo SI and orden 01, dated between
        /// _dDataIni and _dDataFin.
        /// </summary>
        private DataTable _Cuenta_Corriente_Lotes_Ltstini (string tcWhere)
        {
            string lcCmd = string.Empty;
            DataTable ldtRes = new DataTable();
            // Columns this source has no value for are filled with fixed-width blanks or zeros.
            // Units are also split by sign into entry and exit columns: unidades 7 gives unient 7
            // and unisal 0, while -3 gives unient 0 and unisal 3; peso is split the same way.
            lcCmd = " SELECT lt.fecha, lt.fecha as fechadoc, (lt.unidades) as unidades, 'SI' as tipo, '01' as orden, space(10) as numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total," +
                    "0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, " +
                    "(lt.peso) as peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN (lt.unidades)>0 THEN (lt.unidades) ELSE 0000000000.000000 END) AS unient, (CASE WHEN (lt.unidades)>0 THEN 0000000000.000000 ELSE (lt.unidades)*(-1) END) AS unisal, ";
            lcCmd += "(CASE WHEN (lt.peso)>0 THEN (lt.peso) ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN (lt.peso)>0 THEN 0000000000.000000 ELSE (lt.peso)*(-1) END) AS pesosal ";
            // Inner join to STOCKINI on company, warehouse, line and date, so lot lines without a
            // matching initial-stock row are left out.
            lcCmd += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.almacen=d.almacen and lt.linia=d.linia and lt.fecha=d.fecha ", SQLDatabase("LOTES", "ltstini"), SQLDatabase("GESTION", "STOCKINI"));
            lcCmd += " WHERE " + _EmpStock("lt.Empresa") + tcWhere;
            // This ledger takes its date range from _dDataIni and _dDataFin instead of the global
            // period variables used by the stock helpers.
            lcCmd += " AND lt.fecha >= " + SQLString(_dDataIni) + " AND lt.fecha <= " + SQLString(_dDataFin) + " ";

            SQLExec(lcCmd, ref ldtRes);

            return ldtRes;
        }
        #endregion
    }
}
