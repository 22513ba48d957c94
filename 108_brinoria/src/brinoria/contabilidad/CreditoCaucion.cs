/*
 * Builds a credit-insurance report that lists, for each client, the policy number, the credit
 * limit and the amount invoiced, grouped by credit type. _DataTable runs two SQL queries over the
 * same client and credit-type joins, one on IVAREPER and one on IVA_EXEN. Both use the same
 * company-consolidation, date, client and credit-type filters. The results are merged and
 * regrouped in memory, then passed to __Agrupar by credit type. The "Cliente" navigate button
 * leads _Navigate to open the clients screen for the row's client code.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class CreditoCaucion : Listados
    {
        public CreditoCaucion() : base()
        {
        }

        /// <summary>
        /// The getter rebuilds _dicDefEntidades on every read, so reading the column list also
        /// resets the entity definitions.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> columns = new List<string>();

                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                // Ties the "cliente" column to the CODIGO field of the CLIENTES table in the
                // GESTION database, without a company restriction.
                _dicDefEntidades.Add("cliente", new DefEntidad
                {
                    _DB = "GESTION",
                    _Tabla = "CLIENTES",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                });
                columns.Add("cliente");
                columns.Add("nombre");
                columns.Add("operacio");
                columns.Add("credito");
                columns.Add("importe");

                return columns;
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Only the policy and credit-limit columns get explicit captions here; this dictionary
            // is what reaches the base method.
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                { "operacio", "Nº póliza"},
                { "credito", "Lím. crédito" }
            };
            base._SetColumnCaptions(dict);

        }

        public override string _ReportFile
        {
            get
            {
                return "CreditoCaucion.report";
            }
        }

        public override DataTable _DataTable()
        {
            string lcFiltroEjercicio = "";
            // resultado receives the IVAREPER totals and res2 the IVA_EXEN totals. Both have the
            // same column list, so they can be merged.
            DataTable resultado = new DataTable();
            DataTable res2 = new DataTable();

            //Obtengo registros de IVAREPER
            DB.SQLExec("SELECT cli.tipcredit, tip.nombre AS nombrecredit, cli.codigo AS cliente, cli.nombre, cli.operacio, cli.credito, sum(ivareP.bimpo + ivarep.iva + ivarep.recargo) as importe " +
	            " FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
	            " INNER JOIN " + DB.SQLDatabase("GESTION", "IVAREPER") + " AS ivarep ON ivarep.cuenta = cli.codigo " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "TICREDIT") + " tip ON tip.codigo = cli.tipcredit " +
	            " WHERE " + EW_GLOBAL._Consolida("ivarep.empresa", false) +
	            _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "ivarep", "fecha", _Operador_Condicional.And) + lcFiltroEjercicio +
	            _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And, false) +
	            _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoCredito, "cli", "tipcredit", _Operador_Condicional.And, false) +
                " GROUP BY cli.tipcredit, tip.nombre, cli.codigo, cli.nombre, cli.operacio, cli.credito " +
	            " ORDER BY cli.tipcredit, cli.codigo", ref resultado);

            //Obtengo registros de IVA_EXEN

            DB.SQLExec("SELECT cli.tipcredit, tip.nombre AS nombrecredit, cli.codigo AS cliente, cli.nombre, cli.operacio, cli.credito, sum(ivarep.importe) as importe " +
               " FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli " +
               " INNER JOIN " + DB.SQLDatabase("GESTION", "IVA_EXEN") + " AS ivarep ON ivarep.cuenta = cli.codigo " +
                 " LEFT JOIN " + DB.SQLDatabase("GESTION", "TICREDIT") + " tip ON tip.codigo = cli.tipcredit " +
               " WHERE " + EW_GLOBAL._Consolida("ivarep.empresa", false) +
               _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "ivarep", "fecha", _Operador_Condicional.And) + lcFiltroEjercicio +
               _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cli", "codigo", _Operador_Condicional.And, false) +
               _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoCredito, "cli", "tipcredit", _Operador_Condicional.And, false) +
                 " GROUP BY cli.tipcredit, tip.nombre, cli.codigo, cli.nombre, cli.operacio, cli.credito " +
               " ORDER BY cli.tipcredit, cli.codigo", ref res2);

            // Neither table has a primary key, so Merge appends res2's rows rather than matching
            // them. A client can therefore appear twice, once from each query.
            resultado.Merge(res2);
            DataTable dt = new DataTable();
            // Regrouping on every client field collapses those duplicates into one row and adds up
            // their amounts. For example, client C1 with 1210 from IVAREPER and 300 from IVA_EXEN
            // ends up as a single row with importe 1510. Field<decimal> expects a non-null credito
            // value.
            dt = resultado.AsEnumerable()
                 .GroupBy(a => new
                 {
                     tipcredit = a.Field<string>("tipcredit"),
                     nombrecredit = a.Field<string>("nombrecredit"),
                     cliente = a.Field<string>("cliente"),
                     nombre = a.Field<string>("nombre"),
                     operacio = a.Field<string>("operacio"),
                     credito = a.Field<decimal>("credito")
                 })
                 .Select(grp => new
                 {
                     tipcredit = grp.Key.tipcredit,
                     nombrecredit = grp.Key.nombrecredit,
                     cliente = grp.Key.cliente,
                     nombre = grp.Key.nombre,
                     operacio = grp.Key.operacio,
                     credito = grp.Key.credito,
                     importe = grp.Sum(d => d.Field<decimal>("importe"))
                 })
                 .Select(selection => selection)
                 .__CopyToDataTable();

            // __Agrupar runs only when there are rows. An empty result is returned as it is.
            if (dt.Rows.Count > 0)
            {
                // Groups by tipcredit, with nombrecredit as the descriptive column and importe as
                // the summed column. The cliente column is passed as the last argument.
                dt = dt.__Agrupar(new List<string>() { "tipcredit" }, new List<string>() { "nombrecredit" }, new List<string>() { "importe" }, true, "cliente");
            }

            return dt;
        }
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                Dictionary<string, string> dictNavigate = new Dictionary<string, string>();
                // This key must match the string tested in _Navigate, or the button does nothing.
                dictNavigate.Add("Cliente", "Ver cliente");
                return dictNavigate;
            }

            set
            {
                // The setter forwards to the base class, but the getter above always returns its
                // own freshly built dictionary.
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // With no selected row there is no client code to open, so the method returns at once.
            if (trRow == null)
            {
                return;
            }

            if (tcKeyNavigate == "Cliente")
            {
                string lcCliente = Convert.ToString(trRow["cliente"]);
                // Navigation needs a non-blank client code and a row that is not flagged bold. A
                // DBNull bold value counts as not bold.
                if (!string.IsNullOrWhiteSpace(lcCliente) && (trRow["bold"] == DBNull.Value || !Convert.ToBoolean(trRow["bold"])))
                {
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.Clientes, new List<string>() { lcCliente });
                }
            }
        }
    }
}
