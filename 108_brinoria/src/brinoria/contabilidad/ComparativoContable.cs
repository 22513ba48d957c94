/*
 * Lists suppliers whose open payment forecasts differ from their accounting balance. _DataTable
 * joins two queries with UNION ALL: forecasts from PREVIS supply prevision amounts and entries
 * from ASIENTOS supply saldo amounts, both keyed by supplier code, name and currency. The outer
 * query sums each group, computes prevision minus saldo in company and entry currency, and keeps
 * only differences that are not zero. The customer comparison derives from this class and reuses
 * its masks, captions and default values.
 */
using System;
using System.Collections.Generic;
using System.Data;

using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;

using DEW = brinoria.@global.EW_GLOBAL;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;


namespace brinoria.contabilidad
{
    public class ComparativoContable : Listados
    {
        public ComparativoContable()
        {
            _Pantalla = "COMTABLEP";
        }

        #region public:

        #region Reescritura
        public override DataTable _DataTable()
        {
            string _cSql = string.Empty;
            string _cSqlUnion = string.Empty;

            System.Data.DataTable oTable = new System.Data.DataTable();

            _cSqlUnion = sqlPrevisiones() + " UNION ALL " + sqlAsientos();

            _cSql = "   SELECT proveedor, nombre, divisa, ";
            _cSql += "  sum(prevision) as prevision, sum(divisa_prevision) as divisa_prevision, sum(saldo) as saldo , sum(divisa_saldo) as divisa_saldo, ";
            _cSql += "  sum(prevision) - sum(saldo) as diferencia, sum( divisa_prevision - divisa_saldo ) as divisa_diferencia ";
            _cSql += "  FROM ( " + _cSqlUnion + " ) JJ GROUP BY proveedor, nombre, divisa ";

            // Example: a supplier with prevision 1000 and saldo 800 is listed with diferencia 200,
            // and equal sums drop it. Currency amounts decide only when a specific currency other
            // than the company one is chosen.
            if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(DEW._GetVariable("wc_moneda")).Trim())
            {
                _cSql += "  HAVING sum( divisa_prevision - divisa_saldo ) <> 0  ";
            }
            else
            {
                _cSql += "  HAVING sum(prevision) - sum(saldo) <> 0  ";
            }

            _cSql += "  ORDER BY proveedor ";

            DB.SQLExec(_cSql, ref oTable);

            return oTable;
        }


        public override string _ReportFile
        {
            get { return "list_comparativo_contable_pago.report"; }
        }


        public override void _SetColumnMasks()
        {
            // Base masks are applied first, and the currency mask is then added to each forecast
            // and difference column present in the result; the saldo columns get nothing here.
            base._SetColumnMasks();
            string _lMascaraMoneda = _DivisaConfig._DivisaMascaraImporte;

            if (_Resultados.Columns.Contains("prevision"))
                _Resultados.Columns["prevision"].ExtendedProperties.Add("Mascara", _lMascaraMoneda);

            if (_Resultados.Columns.Contains("divisa_prevision"))
                _Resultados.Columns["divisa_prevision"].ExtendedProperties.Add("Mascara", _lMascaraMoneda);

            if (_Resultados.Columns.Contains("diferencia"))
                _Resultados.Columns["diferencia"].ExtendedProperties.Add("Mascara", _lMascaraMoneda);

            if (_Resultados.Columns.Contains("divisa_diferencia"))
                _Resultados.Columns["divisa_diferencia"].ExtendedProperties.Add("Mascara", _lMascaraMoneda);

        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Whatever the caller passes is replaced, so these four captions, with the selected
            // currency symbol, always go to the base class. The customer listing inherits them.
            tldTranslate = new Dictionary<string, string>
            {
                {"prevision", "@Previsión"},
                {"divisa_prevision", "@Previsión (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"},
                {"divisa_saldo", "@Saldo (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"},
                {"divisa_diferencia", "@Diferencia (" + _DivisaConfig.ObtenerSimboloDivisa() + ")"}
            };
            base._SetColumnCaptions(tldTranslate);
        }

        public override List<string> _ReportColumns //Columnas del listado
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                // The getter resets _dicDefEntidades on each read so that proveedor links to
                // CODIGO in the GESTION PROVEED table.
                _dicDefEntidades.Add("proveedor", new DefEntidad() { _DB = "GESTION", _Tabla = "PROVEED", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                return new List<string>() { "proveedor", "nombre", "divisa", "prevision", "saldo", "diferencia", "divisa_prevision", "divisa_saldo", "divisa_diferencia" };
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // When the filters include the supplier range control, it is switched to show level 3
            // supplier accounts.
            if (toControlsFiltros != null && toControlsFiltros.ContainsKey("txtProveedDesdeHasta"))
            {
                (toControlsFiltros["txtProveedDesdeHasta"] as txtProveedDesdeHasta)._MostrarCuentasNivel3Proveedor = true;
            }
        }


        #endregion

        #region Privado
        private string sqlPrevisiones()
        {
            string _cSql = string.Empty;

            // Open forecasts only: not paid, refundir a single space, within the current year
            // unless wl_parti is set, and not tied to a PAGARE_P note that already has
            // asi_efectos. Supplier codes come from CONTABILIDAD._CuentasProveedores rather than
            // from a plain table.
            _cSql = "SELECT pro.codigo as proveedor,pro.nombre, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ",  COALESCE(pre.importe,0) as prevision,  COALESCE(pre.importediv,0) as divisa_prevision,  0 as saldo,  0 as divisa_saldo  FROM " + CONTABILIDAD._CuentasProveedores("codigo, nombre") + " as pro  INNER JOIN " + DB.SQLDatabase("COMUNES", "PREVIS") + " pre ON pro.codigo = pre.proveedor  LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " m ON m.codigo = pre.divisa  WHERE " + DEW._Consolida("pre.empresa", false, false) + " AND pre.pagada != 'S'  AND pre.refundir = ' ' ";
            _cSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "pro", "codigo", _Operador_Condicional.And, false);
            _cSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "pre");
            _cSql += (Convert.ToBoolean(DEW._GetVariable("wl_parti")) ? "" : " AND pre.periodo <= " + DB.SQLString(Convert.ToString(DEW._GetVariable("wc_any"))));
            _cSql += " AND pre.proveedor+pre.num_pag NOT IN (SELECT proveedor+pagare FROM " + DB.SQLDatabase("GESTION", "PAGARE_P") + " WHERE " + DEW._Consolida("empresa", false, false) + " AND asi_efectos != '') ";

            return _cSql;
        }

        private string sqlAsientos()
        {
            string _lcSql = string.Empty;

            // Supplier balance is credit minus debit, the reverse of the customer query, so credit
            // balances come out positive and compare directly with the forecast amounts.
            _lcSql = "SELECT pro.codigo as proveedor,pro.nombre, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ",  0 as prevision,  0 as divisa_prevision,  COALESCE(asi.haber,0) - COALESCE(asi.debe,0) as saldo,  COALESCE(asi.haberdiv,0) - COALESCE(asi.debediv,0) as divisa_saldo  FROM " + CONTABILIDAD._CuentasProveedores("codigo, nombre") + " as pro  LEFT OUTER JOIN " + DB.SQLDatabase("ASIENTOS") + " asi ON pro.codigo = asi.cuenta  LEFT JOIN " + DB.SQLDatabase("MONEDA") + " m ON m.codigo = asi.divisa  WHERE " + DEW._Consolida("asi.empresa", false, false);
            _lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Proveedor, "pro", "codigo", _Operador_Condicional.And, false);
            _lcSql += _DivisaConfig.ObtenerFiltroDivisa("divisa", "asi");

            return _lcSql;
        }
        #endregion
        #endregion
    }
}
