/*
 * Produces two listings on a shared listing base class. The first lists segmented discounts from
 * the discounts table, joined to articles, customers, currencies, families, subfamilies and
 * brands, and grouped by customer or by family depending on the "nClienteFamiliacom" option. The
 * second lists sales delivery-note lines for articles flagged for serials whose units differ from
 * the number of serials recorded against the line. Each class builds SQL text, runs it through DB
 * and post-processes the DataTable by grouping or by row selection, re-sorting and totalling. Each
 * also supplies the report file, report columns with entity definitions, captions, masks and
 * navigation to the article, customer or delivery-note screens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;


namespace brinoria.listados.Listados
{
    public class DescuentosSegmentados : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Read once per instance from the global variable "wl_color". When true, size and colour
        /// columns, their entity definitions and extra sort keys are added.
        /// </summary>
        private readonly bool llTallaColor = Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_color"));

        /// <summary>
        /// Builds the column list and, as a side effect, replaces _dicDefEntidades, so the entity
        /// definitions always match the mode and flag current at the time of the read.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                // A fresh dictionary on every read keeps the later Add calls for "talla" and
                // "color" from hitting existing keys, since Dictionary.Add throws on a duplicate
                // key.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>()
                {
                    { "cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO" }},
                    { "articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO" }},
                    { "familia", new DefEntidad() { _DB = "GESTION", _Tabla = "FAMILIAS", _Campo = "CODIGO" }},
                    { "subfamilia", new DefEntidad() { _DB = "GESTION", _Tabla = "SUBFAM", _Campo = "CODIGO" }}
                };

                List<string> lstResult;

                // Option value 0, which is also the default when the option is missing, is the
                // customer-grouped mode. Any other value is the family-grouped mode. The same test
                // is repeated in _ReportFile, _SetColumnCaptions, Sort and Agrupaciones, so all of
                // them must change together.
                if (_Opcion_Entero("nClienteFamiliacom", 0) == 0)
                {
                    if (!llTallaColor)
                        lstResult = new List<string>() { "titulo", "fechainicial", "fechafinal", "articulo", "nombrearticulo", "familia", 
                            "nombrefamilia", "pvp", "div", "dto1", "dto2", "uni_min", "uni_max" };
                    else
                    {
                        lstResult = new List<string>() { "titulo", "fechainicial", "fechafinal", "articulo", "nombrearticulo", "talla", "color", 
                            "familia", "nombrefamilia", "pvp", "div", "dto1", "dto2", "uni_min", "uni_max" };

                        // Size and colour entities are looked up in the COMUNES database, not in
                        // GESTION like the other entities.
                        _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO" });
                        _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO" });
                    }
                }
                else
                {
                    if (!llTallaColor)
                        lstResult = new List<string>() { "titulo", "cliente", "nombrecliente", "fechainicial", "fechafinal", "articulo",
                            "nombrearticulo", "pvp", "div", "dto1", "dto2", "uni_min", "uni_max", "talla", "color" };
                    else
                    {
                        lstResult = new List<string>() { "titulo", "cliente", "nombrecliente", "fechainicial", "fechafinal", "articulo", "nombrearticulo",
                            "talla", "color", "pvp", "div", "dto1", "dto2", "uni_min", "uni_max", "talla", "color" };

                        _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO" });
                        _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO" });
                    }
                }
                return lstResult;
            }
        }
        /// <summary>
        /// Chooses the report layout with the same mode test as the columns, so each column list
        /// pairs with its matching report file.
        /// </summary>
        public override string _ReportFile 
        { 
            get
            {
                string result = string.Empty;
                if (_Opcion_Entero("nClienteFamiliacom", 0) == 0)
                {
                    result = "descuentossegmentados_cliente.report";
                }
                else 
                {
                    result = "descuentossegmentados_familia.report";
                }
                return result;
            } 
        }
        /// <summary>
        /// The keys "Cliente" and "Articulo" must match the case labels in _Navigate. The getter
        /// builds a new dictionary on each read.
        /// </summary>
        public override Dictionary<string,string> _NavigateButtons 
        { 
            get
            { 
                return new Dictionary<string, string>() { { "Cliente", "Ver &cliente" }, { "Articulo", "Ver &artículo" } }; 
            } 
            set => base._NavigateButtons = value;
        }

        private enum TipoAgrupacion
        {
            Cliente,
            Familia
        }

        #region --> DataTable - Override

        /// <summary>
        /// Opens the customer or article screen for the selected row. The code comes from the row's
        /// "cliente" or "articulo" column, both of which the base query always selects, and blank
        /// codes do nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            switch (tcKeyNavigate)
            {
                case "Articulo":
                    {
                        var tcCodigoArticulo = Convert.ToString(trRow["articulo"]);
                        if (!string.IsNullOrWhiteSpace(tcCodigoArticulo))
                            _Navegar(Clases.Listados.Pantalla.Articulo, new List<string>() { tcCodigoArticulo }, null);
                        break;
                    }
                case "Cliente":
                    {
                        var tcCodigoCliente = Convert.ToString(trRow["cliente"]);
                        if (!string.IsNullOrWhiteSpace(tcCodigoCliente))
                            _Navegar(Clases.Listados.Pantalla.Clientes, new List<string>() { tcCodigoCliente }, null);
                        break;
                    }
            }
        }
         /// <summary>
         /// Marks price, percentage and unit columns with a "Mascara" extended property before
         /// deferring to the base. It returns early when there are no rows, so an empty result gets
         /// no masks.
         /// </summary>
         public override void _SetColumnMasks()
        {
            if (_Resultados == null || _Resultados.Rows.Count == 0)
                return;

            foreach (DataColumn datColumn in _Resultados.Columns)
            {
                switch (datColumn.ColumnName.ToString().Trim())
                {
                    case "pvp": datColumn.ExtendedProperties.Add("Mascara", _Mascara_Precios); break;
                    case "dto1": datColumn.ExtendedProperties.Add("Mascara", _Mascara_TPC); break;
                    case "dto2": datColumn.ExtendedProperties.Add("Mascara", _Mascara_TPC); break;
                    case "uni_min": datColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades); break;
                    case "uni_max": datColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades); break;
                }
            }
            base._SetColumnMasks();
        }
        /// <summary>
        /// Fixed captions plus a "titulo" caption that follows the grouping mode: "Cliente" for
        /// option 0 and "Familia" otherwise. Only the local dictionary is passed to the base.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var tldCaptions = new Dictionary<string, string>()
            {
                {"cliente", "Cliente"},
                {"nombrecliente", "Nombre"},
                {"fechainicial", "Fecha inicial"},
                {"fechafinal", "Fecha final"},
                {"articulo", "Artículo"},
                {"nombrearticulo", "Nombre"},
                {"familia", "Familia"},
                {"nombrefamilia", "Nombre familia"},
                {"subfamilia", "Subfamilia"},
                {"marca", "Marca"},
                {"talla", "Talla"}, 
                {"color", "Color"},
                {"div", "Divisa"},
                {"pvp", "@PVP"},
                {"dto1", "Dto. 1"},
                {"dto2", "Dto. 2"},
                {"uni_min", "Unidades mínimas"},
                {"uni_max", "Unidades máximas"}
            };

            if (_Opcion_Entero("nClienteFamiliacom", 0) == 0)
                tldCaptions.Add("titulo", "Cliente");
            else
                tldCaptions.Add("titulo", "Familia");

            base._SetColumnCaptions(tldCaptions);
        }
        /// <summary>
        /// The step order matters: the base query ends in "WHERE 1=1", so every filter fragment can
        /// start with AND, and ORDER BY must come last. Grouping runs on the already sorted rows.
        /// </summary>
        public override DataTable _DataTable()
        {
            var sql = string.Empty;
            var result = new DataTable();

            sql = SqlQuery() + Filters() + Sort();

            // Ejecutar la consulta
            DB.SQLExec(sql, ref result, 0);

            // Agrupaciones
            Agrupaciones(ref result);

            // Resultados
            return result;
        }

        /// <summary>
        /// Wraps the joins in a derived table "datos" so that filters and sort can use the computed
        /// aliases such as familia, subfamilia and marca directly. NVL defaults turn missing joins
        /// into empty strings, or into "SIN FAMILIA" for the family name.
        /// </summary>
        private string SqlQuery()
        {
            // Family, subfamily and brand come from the discount row when its article is empty,
            // and from the article otherwise. For example, a row with articulo '' and familia 'F1'
            // joins FAMILIAS on 'F1', while a row with articulo 'A1' joins on A1's own family.
            var sql = @"SELECT * 
                              FROM ( SELECT descu.cliente AS cliente,
                                            cli.nombre AS nombrecliente,
		                                    descu.fecha_in AS fechainicial,
		                                    descu.fecha_fin AS fechafinal,
		                                    descu.articulo AS articulo,
		                                    " + DB.SQLNvl("art.nombre", DB.SQLString(string.Empty)) + @" AS nombrearticulo,
		                                    " + DB.SQLNvl("descu.talla", DB.SQLString(string.Empty)) + @" AS talla,
		                                    " + DB.SQLNvl("descu.color", DB.SQLString(string.Empty)) + @" AS color,
		                                    " + DB.SQLNvl("fam.codigo", DB.SQLString(string.Empty)) + @" AS familia,
		                                    " + DB.SQLNvl("fam.nombre", DB.SQLString("SIN FAMILIA")) + @" AS nombrefamilia,
		                                    " + DB.SQLNvl("subfam.codigo", DB.SQLString(string.Empty)) + @" AS subfamilia,
		                                    " + DB.SQLNvl("mar.codigo", DB.SQLString(string.Empty)) + @" AS marca,
                                            descu.pvp,
		                                    descu.dto1,
		                                    descu.dto2,
		                                    descu.uni_min,
		                                    descu.uni_max,
		                                    " + DB.SQLNvl("mon.codigo", DB.SQLString(string.Empty)) + @" AS codigodivisa, 
                                            " + ewbase.Divisa._ObtenerSqlDivisa("mon", "div") + @"
                                    FROM " + DB.SQLDatabase("GESTION", "DESCUEN") + @" AS descu
                                    LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + @" AS art ON art.codigo = descu.articulo
                                    LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + @" AS cli ON cli.codigo = descu.cliente
                                    LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + @" AS mon ON mon.codigo = descu.moneda
                                    LEFT JOIN " + DB.SQLDatabase("GESTION", "FAMILIAS") + @" AS fam ON fam.codigo = CASE WHEN descu.articulo = '' THEN descu.familia ELSE art.familia END
                                    LEFT JOIN " + DB.SQLDatabase("GESTION", "SUBFAM") + @" AS subfam ON subfam.codigo = CASE WHEN descu.articulo = '' THEN descu.subfamilia ELSE art.subfamilia END
                                    LEFT JOIN " + DB.SQLDatabase("GESTION", "MARCAS") + @" AS mar ON mar.codigo = CASE WHEN descu.articulo = '' THEN descu.marca ELSE art.marca END ) AS datos
                                    WHERE 1=1 ";
            return sql;
        }
        /// <summary>
        /// Appends each filter fragment in turn, all joined with And, against columns of the
        /// "datos" derived table.
        /// </summary>
        private string Filters()
        {
            var strSql = string.Empty;

            // The same date filter type is applied to both the start and the end dates of the
            // discount.
            strSql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "datos", "fechainicial", _Operador_Condicional.And);
            strSql += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "datos", "fechafinal", _Operador_Condicional.And);
            strSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "datos", "cliente", _Operador_Condicional.And, false);
            strSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "datos", "articulo", _Operador_Condicional.And, false);
            strSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "datos", "familia", _Operador_Condicional.And, false);
            strSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "datos", "subfamilia", _Operador_Condicional.And, false);
            strSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "datos", "marca", _Operador_Condicional.And, false);
            strSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "datos", "talla", _Operador_Condicional.And, false);
            strSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "datos", "color", _Operador_Condicional.And, false);
            strSql += _Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Unidad, "datos", "uni_min", _Operador_Condicional.And);
            strSql += _Filtro_Decimal(_Filtros, _Tipo_Filtro_Decimal.Unidad, "datos", "uni_max", _Operador_Condicional.And);
            // The currency filter targets codigodivisa, the raw currency code, rather than the
            // formatted "div" column.
            strSql += _DivisaConfig.ObtenerFiltroDivisa("codigodivisa", "datos");

            return strSql;
        }
        /// <summary>
        /// Leads with the column that Agrupaciones groups on. Customer mode with the flag set gives
        /// " ORDER BY cliente, articulo, talla, color". Family mode with the flag set gives " ORDER
        /// BY familia, subfamilia, articulo , talla, color , cliente".
        /// </summary>
        private string Sort()
        {
            var sqlSort = string.Empty;
            if (_Opcion_Entero("nClienteFamiliacom", 0) == 0)
            {
                sqlSort = " ORDER BY cliente, articulo";

                if (llTallaColor) 
                    sqlSort += ", talla, color";

            }
            else 
            {
                sqlSort = " ORDER BY familia, subfamilia, articulo ";

                if (llTallaColor) 
                    sqlSort += ", talla, color ";

                sqlSort += ", cliente";
            }

            return sqlSort;
        }
        /// <summary>
        /// Replaces the table through ref with the output of __Agrupar. Family mode passes "SIN
        /// FAMILIA", the same text the query uses when a family is missing.
        /// </summary>
        private void Agrupaciones(ref DataTable result)
        {
            if (_Opcion_Entero("nClienteFamiliacom", 0) == 0)
                result = result.__Agrupar("cliente", "nombrecliente", string.Empty);
            else 
                result = result.__Agrupar("familia", "nombrefamilia", string.Empty, false, "SIN FAMILIA"); 
        }

        #endregion
    }

    /// <summary>
    /// Lists delivery-note lines of serial-tracked articles where the units sold and the count of
    /// serial records differ, with a total of the difference.
    /// </summary>
    public class DiferenciaVentasSeries : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Reads the sort and selection options, builds and runs a grouped query per exercise, then
        /// optionally filters and re-sorts the rows in memory and adds a total row on "diferencia".
        /// </summary>
        public override DataTable _DataTable()
        {
            var dtResult = new DataTable();
            var dt = new DataTable();
            var sql = string.Empty;
            var sqlFiltros = string.Empty;

            //Ordenacion
            var sqlSort = string.Empty;
            var sqlOrdenVista = string.Empty;

            // Accepts either a name or its numeric index, compared lower-cased and trimmed; for
            // example "Series" and "1" choose the same order. An unknown or missing value leaves
            // both sort strings empty, so there is no ORDER BY and no view sort.
            _Opciones.TryGetValue("nArticuloSeriesCli", out var nOrden);
            if (nOrden != null)
            {
                string nValue = Convert.ToString(nOrden).ToLower().Trim();

                nOrden = null;

                switch (nValue.Trim().ToLower())
                {
                    case "articulo":
                    case "0":
                        // sqlSort uses the table-qualified SQL names, while sqlOrdenVista uses the
                        // result column names for the DataView sort applied after filtering.
                        sqlSort = " ORDER BY da.articulo,linea,serie,documento";
                        sqlOrdenVista = "articulo, linea, serie, documento";
                        break;
                    case "series":
                    case "1":
                        sqlSort = " ORDER BY series,da.articulo,linea,serie,documento";
                        sqlOrdenVista = "series, articulo, linea, serie, documento";
                        break;
                    case "cliente":
                    case "2":
                        sqlSort = " ORDER BY a.cliente,da.articulo,linea,serie,documento";
                        sqlOrdenVista = "cliente,articulo,linea,serie,documento";
                        break;
                    case "factura":
                    case "3":
                        sqlSort = " ORDER BY a.factura,da.articulo,linea,serie,documento";
                        sqlOrdenVista = "factura,articulo,linea,serie,documento";
                        break;
                    case "albaran":
                    case "4":
                        sqlSort = " ORDER BY serie, documento, linea, da.articulo, a.factura";
                        sqlOrdenVista = "serie, documento, linea, articulo, factura";
                        break;
                    case "fecha":
                    case "5":
                        sqlSort = " ORDER BY a.fecha,serie, documento, da.articulo,linea,a.factura";
                        sqlOrdenVista = "fecha,serie,documento, articulo, linea,factura";
                        break;
                    default:
                        break;
                }
            }

            //Books
            var booIncluirUnidadesenNegativo = false;
            var sqlSeleccion = string.Empty;

            // "true" keeps rows with any nonzero difference and "false" keeps only positive ones.
            // Both values enable the in-memory selection, while a missing or other value leaves
            // the rows unfiltered.
            _Opciones.TryGetValue("lIncluirunidadesenn", out var nIncluirNegativo);
            if (nIncluirNegativo != null)
            {
                string nValue = Convert.ToString(nIncluirNegativo).ToLower().Trim();

                nIncluirNegativo = null;

                switch (nValue.Trim().ToLower())
                {
                    case "true":
                        sqlSeleccion = "DIFERENCIA <> 0";
                        booIncluirUnidadesenNegativo = true;
                        break;
                    case "false":
                        sqlSeleccion = "DIFERENCIA > 0";
                        booIncluirUnidadesenNegativo = true;
                        break;
                    default:
                        break;
                }
            }

            // Filtros
            sqlFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "da", "fecha", _Operador_Condicional.And);
            // The customer filter and the delegation filter both apply to the joined customer
            // alias "cl".
            sqlFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "cl", "codigo", _Operador_Condicional.And, false);
            sqlFiltros += _Filtro_Cliente_Delegacion("cl");

            // Averiguación ejercicio
            if (_Ejercicios == null || _Ejercicios.Length == 0)
                _Ejercicios = new string[] { DB.Ejercicio_EW };


            // Construcción de la sentencia SQL
            string sqlUnidades = DB.SQLNvl("DA.UNIDADES", 0.00);
            // COUNT(Q.SERIE) counts only matched serial rows, so a line with none gives 0. The
            // count is negated when units are negative. Units 5 with 3 serials gives series 3 and
            // diferencia 2, while units -3 with 2 serials gives series -2 and diferencia -1.
            string sqlSeries = DB.SQLIif("MAX(" + sqlUnidades + ") <0.0", " CAST(COUNT(Q.SERIE) * -1 AS decimal) ", " CAST(COUNT(Q.SERIE) AS decimal) ");
            string sqlDiferencia = "MAX(" + sqlUnidades + ") - " + sqlSeries + " "; // Solo las s pendientes de servir

            // Non-grouped columns are wrapped in MAX so that the GROUP BY yields one row per
            // delivery-note line. The aliases must match the report columns and the row fields
            // read in _Navigate.
            sql = @" SELECT a.factura,a.NUMERO as documento, a.letra as serie, da.linia as linea, MAX(a.FECHA) as fecha, MAX(" + _Codigo_Cliente("cl","codigo") + @") as cliente, MAX(cl.NOMBRE) as nombre_cliente, da.articulo," +
                        @"MAX(ART.NOMBRE) AS nombre_articulo, MAX(" + sqlUnidades + $@") AS unidades, {sqlSeries} AS series, {sqlDiferencia} AS diferencia ";

            sql += "FROM ((((" + DB.SQLDatabase("", "D_ALBVEN") + " da INNER JOIN " + DB.SQLDatabase("", "C_ALBVEN") + " A ON a.empresa=DA.Empresa and a.Numero=DA.Numero and a.letra=DA.letra)";
            sql += " LEFT JOIN " + DB.SQLDatabase("", "ARTICULO") + " ART ON ART.CODIGO=DA.ARTICULO )LEFT JOIN " + DB.SQLDatabase("", "CLIENTES") + " cl ON cl.CODIGO=A.CLIENTE )";
            // VENSER is joined on company, number, letter and line, so each serial recorded for
            // that line adds one to the count.
            sql += " LEFT JOIN " + DB.SQLDatabase("", "VENSER") + " Q ON Q.EMPRESA=a.empresa and Q.ALBARAN=a.Numero and Q.LETRA=a.letra and Q.LINEA = DA.LINIA ) ";
            // Keeps only lines of the consolidated companies with a non-empty VAT type, TIPO 0, a
            // non-blank article, and an article whose VENSERIE flag is 1.
            sql += $@"WHERE {@global.EW_GLOBAL._Consolida("a.Empresa", false, false, "")} AND DA.tipo_iva <> '' AND DA.TIPO=0 AND ltrim(rtrim(DA.ARTICULO))<>'' AND ART.VENSERIE= 1 ";
            sql += sqlFiltros;
            sql += " GROUP BY a.empresa,a.CLIENTE,a.LETRA,a.NUMERO,da.articulo,da.linia,a.factura,a.fecha";

            // For example, a line with 4 units and 4 serials is dropped here.
            sql += " having MAX(" + sqlUnidades + ")!=" + sqlSeries; // Solo las sin series servidas

            // With two or more exercises the SQL ordering is skipped, so the only ordering then
            // comes from the DataView sort in the selection step.
            if (_Ejercicios.Length < 2)
                sql += sqlSort;


            // Runs the query over each exercise in _Ejercicios, which defaults to the current one.
            // The returned flag decides whether any post-processing happens.
            var result = DB.SQLExecEjer(sql, ref dt, _Ejercicios);

            // Drops the per-exercise column when present so that the output columns match the
            // report column list.
            if (dt.Columns.Contains("EJERCICIO")) 
                dt.Columns.Remove("EJERCICIO");

            // Resultados
            if (result && dt.Rows.Count > 0)
            {
                if (booIncluirUnidadesenNegativo)
                {
                    // Select is called only when rows exist. When no row matches, an empty table
                    // with the same columns is returned, without a total row.
                    var drSeleccion = dt.Select(sqlSeleccion);
                    if (drSeleccion.Length == 0)
                        return dt.Clone();
                    dt = drSeleccion.CopyToDataTable();
                    // Reapplies the chosen order after CopyToDataTable. With an empty
                    // sqlOrdenVista the view keeps the selected rows in their current order.
                    dt = new DataView(dt) { Sort = sqlOrdenVista }.ToTable();
                }

                var lstResult = new List<string>();
                lstResult.Add("diferencia");
                // Only "diferencia" is totalled.
                dtResult = dt.__Totalizar(lstResult, 0, "Total ");
            }
            else
            {
                // On a failed query or with no rows, the table is returned as is, without a total
                // row.
                dtResult = dt;
            }
            return dtResult;
        }

        /// <summary>
        /// The key "Albaven" must match the case label in _Navigate.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons 
        { 
            get
            { 
                return new Dictionary<string, string>() { { "Albaven", "Ver documento" } }; 
            } 
            set => base._NavigateButtons = value;
        }

        /// <summary>
        /// Opens the delivery note for the row. The company comes from the global "wc_empresa"
        /// variable rather than from the row, while number and series come from the "documento" and
        /// "serie" columns. Nothing opens if the company or the number is blank.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            var cEmpresa = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                case "Albaven":
                    {
                        var tcAlbaran = Convert.ToString(trRow["documento"]);
                        var tcLetra = Convert.ToString(trRow["serie"]);

                        if (!string.IsNullOrWhiteSpace(cEmpresa) && !string.IsNullOrWhiteSpace(tcAlbaran))                       
                            _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string>() { cEmpresa, tcAlbaran, tcLetra}, null);
                        break;
                    }
            }
        }

        /// <summary>
        /// Unlike the discounts listing, this class also sets masks on an empty result and returns
        /// early only when there is no table.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) 
                return;

            foreach (DataColumn datColumn in _Resultados.Columns)
            {
                switch (datColumn.ColumnName.ToString().Trim())
                {
                    case "series": datColumn.ExtendedProperties.Add("Mascara", _Mascara_Series); break;
                    case "diferencia": datColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades); break;
                }
            }
            base._SetColumnMasks();
        }
        /// <summary>
        /// Only three captions are supplied; every other column is left to the base class.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            var tldCaptions = new Dictionary<string, string>()
            {
                { "nombre_articulo", "Descripción artículo" },
                { "nombre_cliente", "Nombre cliente" },
                { "series", "Nº Series" }
            };

            base._SetColumnCaptions(tldCaptions);
        }

        public override string _ReportFile => "list_diferencia_ventas_series.report";
        /// <summary>
        /// Rebuilds the entity definitions on each read. "documento" is tied to the "serie" column
        /// through _Relacion, and factura and documento are flagged per company while articulo and
        /// cliente are not.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("factura", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Empresa = true });
                _dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Empresa = false });
                _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Empresa = false });

                return new List<string>() { "factura", "documento", "serie", "fecha", "cliente", "nombre_cliente", "articulo", "nombre_articulo", "unidades", "series", "diferencia" };
            }
        }
    }
}
