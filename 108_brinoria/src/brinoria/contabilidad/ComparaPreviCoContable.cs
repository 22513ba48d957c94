/*
 * Lists customers whose forecast receivables differ from their accounting balance, reusing the
 * supplier comparison of its base class with customer queries. _DataTable unions a forecast query,
 * whose rows carry prevision, with an entries query, whose rows carry saldo. It then groups by
 * customer, name and currency and keeps only groups whose difference is not zero. Both queries
 * apply the same customer, route, salesperson and currency filters and the same
 * doubtful-collection exclusion.
 */
using System;
using System.Collections.Generic;
using System.Data;

using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.ewbase;

using DEW = brinoria.@global.EW_GLOBAL;

namespace brinoria.contabilidad
{
    public class ComparaPreviCoContable : ComparativoContable
    {
        /// <summary>
        /// Read from the wc_clidudco global when the object is created; when it is empty or blank,
        /// no customer is excluded as doubtful collection.
        /// </summary>
        string raizCtableClientesDudoCobro = DEW._GetVariable("wc_clidudco").ToString();
        public ComparaPreviCoContable()
        {
            _Pantalla = "COMTABLEC";
        }

        #region  public :

        #region Reescritura
        public override DataTable _DataTable()
        {
            String _cSql = String.Empty;
            String _cSqlUnion = String.Empty;

            System.Data.DataTable oTable = new System.Data.DataTable();

            // UNION ALL keeps duplicate rows, so identical forecast or entry lines all count in
            // the sums.
            _cSqlUnion = sqlPrevisiones() + " UNION ALL " + sqlAsientos();

            _cSql = "   SELECT cliente, nombre, divisa, ";
            _cSql += "  sum(prevision) as prevision, sum(divisa_prevision) as divisa_prevision, sum(saldo) as saldo , sum(divisa_saldo) as divisa_saldo, ";
            _cSql += "  sum(prevision) - sum(saldo) as diferencia, sum( divisa_prevision - divisa_saldo ) as divisa_diferencia ";
            _cSql += "  FROM ( " + _cSqlUnion + " ) JJ GROUP BY cliente, nombre, divisa ";

            // Currency amounts decide the filter only when one specific currency is chosen and it
            // differs from the company currency in wc_moneda; otherwise the company-currency
            // difference is used. Example: prevision 500 and saldo 500 give diferencia 0, so that
            // customer is dropped.
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(DEW._GetVariable("wc_moneda")).Trim())
            {   _cSql += "  HAVING  sum( divisa_prevision - divisa_saldo ) <> 0  ";   }
            else
            {   _cSql += "  HAVING sum(prevision) - sum(saldo) <> 0 ";              }

            _cSql += "  ORDER BY cliente ";

            DB.SQLExec(_cSql, ref oTable);

            return oTable;
        }

        public override string _ReportFile
        {
            get { return "list_comparativo_contable_cobro.report"; }
        }

        public override List<string> _ReportColumns //Columnas del listado
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                return new List<string>() { "cliente", "nombre", "divisa", "prevision", "saldo", "diferencia", "divisa_prevision", "divisa_saldo", "divisa_diferencia" };
            }
        }

        private string sqlPrevisiones()
        {
            string _cSql = string.Empty;

            // Open forecasts only: not unpaid, with no bank, not merged, within the current year
            // unless WL_PARTI is set, and not backed by a note in PAGARE_C whose asiefecob is
            // filled.
            _cSql = " SELECT cli.codigo as cliente, cli.nombre, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ",  COALESCE(pre.importe,0) as prevision,  COALESCE(pre.importediv,0) as divisa_prevision,  0 as saldo,  0 as divisa_saldo  FROM " + DB.SQLDatabase("CLIENTES") + " cli  INNER JOIN " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " pre ON cli.codigo = pre.cliente  LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON pre.divisa = m.codigo  WHERE " + DEW._Consolida("pre.empresa", false, false) + " AND pre.impagado = 0  AND pre.banco = '' " + condicionSQLClientesDudosoCobro() + " AND pre.refundir = '' " + (Convert.ToBoolean(DEW._GetVariable("WL_PARTI")) ? "" : " AND pre.periodo <=  " + DB.SQLString(Convert.ToString(DEW._GetVariable("wc_any")))) + " AND pre.cliente+pre.pagare NOT IN                 ( SELECT cliente+pagare FROM " + DB.SQLDatabase("PAGARE_C") + "                  WHERE " + DEW._Consolida("empresa", false, false) + "\r                    AND asiefecob <> '' ) ";
            _cSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And, false);
            _cSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "cli", "ruta", _Operador_Condicional.And, false);
            _cSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "cli", "vendedor", _Operador_Condicional.And, false);
            _cSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "pre");
            _cSql += (Convert.ToBoolean(DEW._GetVariable("wl_parti")) ? "" : " AND pre.periodo <= " + DB.SQLString(Convert.ToString(DEW._GetVariable("wc_any"))));


            return _cSql;
        }

        private string sqlAsientos()
        {
            string _lcSql = string.Empty;

            // Customer balance is debit minus credit, both in company currency and in entry
            // currency; the LEFT JOIN to MONEDA keeps entries that have no currency row.
            _lcSql = "SELECT asi.cuenta as cliente ,cli.nombre, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ",  0 as prevision,  0 as divisa_prevision,  COALESCE(asi.debe,0) - COALESCE(asi.haber,0) as saldo,  COALESCE(asi.debediv,0) - COALESCE(asi.haberdiv,0) as divisa_saldo  FROM " + DB.SQLDatabase("CLIENTES") + " cli  LEFT OUTER JOIN " + DB.SQLDatabase("ASIENTOS") + " asi ON cli.codigo = asi.cuenta  LEFT JOIN " + DB.SQLDatabase("MONEDA") + " m ON asi.divisa = m.codigo   WHERE " + DEW._Consolida("asi.empresa", false, false) + condicionSQLClientesDudosoCobro();
            _lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And, false);
            _lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "cli", "ruta", _Operador_Condicional.And, false);
            _lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "cli", "vendedor", _Operador_Condicional.And, false);
            _lcSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "asi");

            return _lcSql;
        }

        private string condicionSQLClientesDudosoCobro()
        {
            string lcFilCrp = "";
            // The exclusion applies unless the lIncluirclientesded option is on. Only the first
            // three characters of the trimmed root are used, so a root of 4360 excludes every code
            // starting with 436. Both queries alias the customer table as cli, and this condition
            // relies on that.
            if (!_Opcion_Logico("lIncluirclientesded", false) && !string.IsNullOrWhiteSpace(raizCtableClientesDudoCobro))
            {
                lcFilCrp += " AND cli.codigo NOT LIKE " + DB.SQLString(raizCtableClientesDudoCobro.Trim().Substring(0,3) + "%") + " ";
            }
            return lcFilCrp;
        }
        #endregion
        #endregion
    }
}
