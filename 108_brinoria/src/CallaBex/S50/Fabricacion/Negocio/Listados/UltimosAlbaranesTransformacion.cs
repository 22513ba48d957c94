/*
 * Lists transformation documents from C_TRANS with article name, units and total cost, across the
 * exercises in _Ejercicios. The second constructor stores an article, a date range and a state
 * text, picks the exercise and seeds _Filtros. Filters then reads those values to build the WHERE
 * conditions. _DataTable runs SqlQuery, Filters and GroupSort through SQLExecEjer and adds a
 * boolean sel column for selecting rows.
 */
#region Declaraciones

using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

#endregion

namespace CallaBex.S50.Fabricacion.Negocio.Listados
{
    public class UltimosAlbaranesTransformacion : brinoria.listados.Clases.Listados
    {
        #region Declaraciones

        /// <summary>
        /// Filled only by the filter constructor. When they are left empty, Filters adds neither
        /// the article nor the state condition.
        /// </summary>
        private readonly string _articulo = string.Empty;
        private DateTime? _fechaInicial = null;
        private DateTime? _fechaFinal = null;
        private string _estado = string.Empty;

        #endregion

        #region Constructores

        public UltimosAlbaranesTransformacion()
        {
        }

        public UltimosAlbaranesTransformacion(string _filtroArticulo, DateTime? _filtroFechaIni, DateTime? _filtroFechaFin, string _filtroEstado, string _filtroEjercicios)
        {
            _articulo = _filtroArticulo;
            _fechaInicial = _filtroFechaIni;
            _fechaFinal = _filtroFechaFin;
            _estado = _filtroEstado;
            if (_filtroEjercicios != "Todos")
                _Ejercicios = new[] {_filtroEjercicios};

            if (_Filtros.Count <= 0)
            {
                _Filtros.Add(_Tipo_Filtro_String.Articulo.ToString() + "Unico", _articulo);
                _Filtros.Add(_Tipo_Filtro_Fecha.Fecha.ToString() + "Desde", _fechaInicial);
                _Filtros.Add(_Tipo_Filtro_Fecha.Fecha.ToString() + "Hasta", _fechaFinal);
            }
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Fixed column list; unlike the production list it has no unit cost column.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> ListColumns = new List<string>();
                ListColumns = new List<string> {"sel", "numero", "fecha", "almacen", "articulo", "nom_art", "talla", "color", "unidades", "peso", "coste", "EJERCICIO"};

                return ListColumns;
            }
        }

        public override string _ReportFile => "list_ultimos_albaranes_tran.report";

        #endregion

        #region Métodos

        /// <summary>
        /// The query runs per exercise in _Ejercicios. sel is appended when missing, and with
        /// DefaultValue false every existing row starts unselected.
        /// </summary>
        public override DataTable _DataTable()
        {
            DataTable loTable = new DataTable();
            string lcSQL = string.Empty;

            DB.SQLExecEjer(SqlQuery() + Filters() + GroupSort(), ref loTable, _Ejercicios);

            if (!loTable.Columns.Contains("sel"))
            {
                DataColumn Select = new DataColumn("sel", typeof(bool)) {DefaultValue = false};
                loTable.Columns.Add(Select);
            }

            return loTable;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>
            {
                {"sel", "S."},
                {"numero", "Número"},
                {"fecha", "Fecha"},
                {"almacen", "Almacén"},
                {"articulo", "Artículo a transformar"},
                {"nom_art", "Nombre artículo"},
                {"talla", "Talla"},
                {"color", "Color"},
                {"unidades", "Unidades"},
                {"peso", "Peso"},
                {"coste", "Total coste"}
            };

            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Masks are skipped when there are no results. A second Mascara Add on the same column
        /// would throw, so this runs once per result table before the base step.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null || _Resultados.Rows.Count == 0)
                return;

            foreach (DataColumn column in _Resultados.Columns)
                switch (column.ColumnName.ToString().Trim())
                {
                    case "peso":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Peso);
                        break;
                    case "unidades":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "coste":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                }

            base._SetColumnMasks();
        }

        #endregion

        #region Métodos Privados

        /// <summary>
        /// unidades is taken from salida, the output quantity. Documents whose article is missing
        /// are dropped by the INNER JOIN. The WHERE clause is left open after the company condition
        /// for Filters.
        /// </summary>
        private string SqlQuery()
        {
            return "SELECT trans.numero, trans.fecha, trans.almacen, trans.articulo, art.nombre as nom_art, trans.talla, trans.color, trans.peso, trans.salida as unidades, trans.totalcoste as coste " + Environment.NewLine +
                   " FROM [multiples_ejercicios].dbo.C_TRANS trans " + Environment.NewLine +
                   " INNER JOIN [multiples_ejercicios].dbo.articulo art on art.codigo = trans.articulo " + Environment.NewLine +
                   " WHERE " + EW_GLOBAL._Consolida("trans.empresa");
        }

        /// <summary>
        /// The article condition is added only for a non-empty _articulo, and the date filter
        /// always reads the seeded _Filtros. _estado is compared exactly: No acabados includes NULL
        /// acabado, Acabados needs true, and anything else adds nothing.
        /// </summary>
        private string Filters()
        {
            string lcSql = string.Empty;
            if (!string.IsNullOrEmpty(_articulo))
                lcSql = _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "trans", "articulo", _Operador_Condicional.And, false);

            lcSql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "trans", "fecha");

            if (_estado == "No acabados")
                lcSql += " AND (trans.acabado = " + DB.SQLFalse() + " OR trans.acabado IS NULL)";
            else if (_estado == "Acabados")
                lcSql += " AND  trans.acabado = " + DB.SQLTrue();

            return lcSql;
        }

        /// <summary>
        /// No grouping is produced, so the result is only the ORDER BY on document number.
        /// </summary>
        private string GroupSort()
        {
            string lcSql = string.Empty;
            string lcGroup = string.Empty;

            lcSql = " ORDER BY trans.numero";

            return lcGroup + lcSql;
        }

        #endregion
    }
}
