/*
 * Builds a sales listing by customer and work site on top of VentasDetalle. The _ReportColumns
 * getter registers entity definitions and reads the grouping option. That option chooses between
 * one row per delivery document and one row per article within a document. _DataTable reads the
 * same option again, collapses the base rows by the chosen key and sums their amounts, then passes
 * the result to __Agrupar keyed on cliente and obra. _PrintPersonalize fills one combined caption
 * column per row, and _Navigate opens the delivery-note screen for the selected row.
 */
namespace brinoria.listados.Listados
{
    using brinoria.listados.Clases;
    using brinoria.reports;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class VentasObra : VentasDetalle
    {
        public override string _ReportFile { get { return "list_ventas_obra.report"; } }
        public override List<string> _ReportColumns
        {
            get
            {
                // The dictionary is recreated on each read because Dictionary.Add throws on a
                // duplicate key, so a second read of this property would otherwise fail.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                _dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                _dicDefEntidades.Add("codtitulo1", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("codtitulo2", new DefEntidad() { _DB = "COMUNES", _Tabla = "OBRA", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // This call must come before the filter title and the column choice below, because
                // both read _lAgruparAlbaran.
                DeterminarAgrupacion();

                // The work-site label comes from the global wc_desobra. If that label is "Obra",
                // the title is "Cliente / Obra / Artículo" when not grouping by document, and
                // "Cliente / Obra " otherwise.
                _AddFilterReport("TituloClienteObraArticulo", string.Format("Cliente / {0} {1}", System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim(), _lAgruparAlbaran ? string.Empty : "/ Artículo"), FilterReportBase.TypeFilter.Especial);
                if (!_lAgruparAlbaran)
                {
                    // The article entity is registered only in the per-article layout, matching
                    // the extra codigo and nombre columns returned there.
                    _dicDefEntidades.Add("codigo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    return new List<string>() { "titulo1", "titulo2", "codigo", "nombre", "fecha", "serie", "documento", "unidades", "divisa", "importe", "divisa_importe" };
                }
                else
                    return new List<string>() { "titulo1", "titulo2", "fecha", "serie", "documento", "unidades", "divisa", "importe", "divisa_importe" };
            }
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Builds its own caption map and hands it to the base class. The work-site caption
            // reuses the wc_desobra label so it matches the filter title.
            var ldtTranslate = new Dictionary<string, string>();
            ldtTranslate.Add("titulo1", "Cliente");
            ldtTranslate.Add("titulo2", System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim());
            ldtTranslate.Add("codigo", "Artículo");
            base._SetColumnCaptions(ldtTranslate);
        }
        bool _lAgruparAlbaran;
        private void DeterminarAgrupacion(string tcNombreOpcion = "lAgrupadoporalbaran")
        {
            // The result is cached in _lAgruparAlbaran, and that field is what the other members
            // read.
            _lAgruparAlbaran = _Opcion_Logico(tcNombreOpcion);
        }
        public override DataTable _DataTable()
        {
            DataTable ldtDataTable = base._DataTable();
            var lsColsAgrupadasColumn = new List<string>() { "cliente", "obra" };
            var lsColsBorrarColumn = new List<string>() { "nombre_cliente", "nombre_obra" };
            // The option is re-read here so the grouping follows its current value even if
            // _ReportColumns was not read first.
            DeterminarAgrupacion();

            if (_lAgruparAlbaran)
            {
                // Rows sharing client, work site, date, series and document collapse into one row.
                // unidades, importe and divisa_importe are summed, and divisa takes the greatest
                // string. For example, two lines of one document with importe 10 and 5 give one
                // row with importe 15. The order is by the concatenated cliente+obra text.
                ldtDataTable = (from item in ldtDataTable.AsEnumerable()
                                group item by new { obra = item.Field<string>("obra"), nombre_obra = item.Field<string>("nombre_obra"), cliente = item.Field<string>("cliente"), nombre_cliente = item.Field<string>("nombre_cliente"), fecha = item.Field<DateTime>("fecha"), serie = item.Field<string>("serie"), documento = item.Field<string>("documento") } into g
                                orderby g.Key.cliente + g.Key.obra
                                select new
                                {
                                    // A work-site code that is empty after trimming is shown with
                                    // the name "SIN OBRA".
                                    obra = g.Key.obra,
                                    nombre_obra = string.IsNullOrEmpty(g.Key.obra.Trim()) ? "SIN OBRA" : g.Key.nombre_obra,
                                    cliente = g.Key.cliente,
                                    nombre_cliente = g.Key.nombre_cliente,
                                    fecha = g.Key.fecha,
                                    serie = g.Key.serie,
                                    documento = g.Key.documento,
                                    unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                    importe = g.Sum(y => y.Field<decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                    divisa = g.Max(y => y.Field<string>("divisa"))
                                }).__CopyToDataTable();
            }
            else
            {
                // Same as the document grouping, but articulo and its name are part of the key, so
                // each article of a document keeps its own row.
                ldtDataTable = (from item in ldtDataTable.AsEnumerable()
                                group item by new { obra = item.Field<string>("obra"), nombre_obra = item.Field<string>("nombre_obra"), cliente = item.Field<string>("cliente"), nombre_cliente = item.Field<string>("nombre_cliente"), articulo = item.Field<string>("articulo"), nombre_articulo = item.Field<string>("nombre_articulo"), fecha = item.Field<DateTime>("fecha"), serie = item.Field<string>("serie"), documento = item.Field<string>("documento") } into g
                                orderby g.Key.cliente + g.Key.obra
                                select new
                                {
                                    obra = g.Key.obra,
                                    nombre_obra = string.IsNullOrEmpty(g.Key.obra.Trim()) ? "SIN OBRA" : g.Key.nombre_obra,
                                    cliente = g.Key.cliente,
                                    nombre_cliente = g.Key.nombre_cliente,
                                    articulo = g.Key.articulo,
                                    nombre_articulo = g.Key.nombre_articulo,
                                    fecha = g.Key.fecha,
                                    serie = g.Key.serie,
                                    documento = g.Key.documento,
                                    unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                    importe = g.Sum(y => y.Field<decimal>("importe")),
                                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                                    divisa = g.Max(y => y.Field<string>("divisa"))
                                }).__CopyToDataTable();
            }

            // __Agrupar is skipped on an empty table, which may then lack the title columns
            // checked further down.
            if (ldtDataTable.Rows.Count > 0)
            {
                // When a specific currency other than the company currency wc_moneda is selected,
                // and not all currencies, divisa_importe is passed to __Agrupar along with
                // importe. Otherwise only importe is passed.
                if (_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                    ldtDataTable = ldtDataTable.__Agrupar(lsColsAgrupadasColumn, lsColsBorrarColumn, new List<string>() { "importe", "divisa_importe" }, true, "titulo");
                else
                    ldtDataTable = ldtDataTable.__Agrupar(lsColsAgrupadasColumn, lsColsBorrarColumn, new List<string>() { "importe" }, true, "titulo");
            }
            // Places the customer title first and the work-site title second. The Contains checks
            // cover the case where __Agrupar did not run.
            if (ldtDataTable.Columns.Contains("titulo1")) ldtDataTable.Columns["titulo1"].SetOrdinal(0);
            if (ldtDataTable.Columns.Contains("titulo2")) ldtDataTable.Columns["titulo2"].SetOrdinal(1);

            return ldtDataTable;
        }

        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // Adds cliobart as a plain string column only if it is absent, so repeated printing
            // does not add it twice.
            if (!tdtDataTableListado.Columns.Contains("cliobart")) tdtDataTableListado.Columns.Add("cliobart", typeof(string), string.Empty);

            // The checks run in order and each later match overwrites the earlier one, so the
            // priority is article, then work site, then customer. A row with titulo1 "C1", codigo
            // "A7" and nombre "Tornillo" gets "A7 Tornillo".
            foreach (DataRow lrRow in tdtDataTableListado.Rows)
            {
                if (tdtDataTableListado.Columns.Contains("titulo1") && !string.IsNullOrWhiteSpace(Convert.ToString(lrRow["titulo1"]))) lrRow["cliobart"] = lrRow["titulo1"];
                if (tdtDataTableListado.Columns.Contains("titulo2") && !string.IsNullOrWhiteSpace(Convert.ToString(lrRow["titulo2"]))) lrRow["cliobart"] = lrRow["titulo2"];
                if (tdtDataTableListado.Columns.Contains("codigo") && !string.IsNullOrWhiteSpace(Convert.ToString(lrRow["codigo"]))) lrRow["cliobart"] = Convert.ToString(lrRow["codigo"]) + " " + Convert.ToString(lrRow["nombre"]);
            }

            return base._PrintPersonalize(tdtDataTableListado);
        }
        public override Dictionary<string, string> _NavigateButtons
        {
            // The getter always returns a new single-entry map. The value stored by the setter is
            // not read back here.
            get { return new Dictionary<string, string>() { { "Albaven", "Ver documento" } }; }
            set
            {
                base._NavigateButtons = value;
            }
        }
        /// <summary>
        /// Does nothing without a row. Navigation needs a non-empty company and document, while the
        /// series may be empty.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            string lcCompany = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));

            if (tcKeyNavigate == "Albaven")
            {
                string lcDocument = Convert.ToString(trRow["documento"]);
                string lcSerie = Convert.ToString(trRow["serie"]);

                if (!string.IsNullOrWhiteSpace(lcCompany) && !string.IsNullOrWhiteSpace(lcDocument))
                {
                    // Arguments are passed in the order company, document, series.
                    _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new List<string>() { lcCompany, lcDocument, lcSerie });
                }
            }
        }
    }
}
