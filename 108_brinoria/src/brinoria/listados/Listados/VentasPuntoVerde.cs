/*
 * Builds a green-point sales report from VentasDetalle rows, either one row per article or
 * document lines grouped under each article. Both modes read the "lAgrupadoporarticul" option into
 * the shared _lAgrupar flag. _ReportFile and _DataTable set that flag. _ReportColumns and
 * _NavigateButtons only read it, so they reflect whichever of the two setters ran last. Rows with
 * a zero pverde are left out before any grouping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class VentasPuntoVerde : VentasDetalle
    {
        /// <summary>
        /// Holds the grouping mode between calls. It is false until _ReportFile or _DataTable reads
        /// the option.
        /// </summary>
        Boolean _lAgrupar = false;
        public override string _ReportFile
        {
            get
            {
                // Also updates _lAgrupar, so the report file and the later column list stay in the
                // same mode.
                _lAgrupar = _Opcion_Logico("lAgrupadoporarticul", false);
                if (_lAgrupar.Equals(true))
                {
                    return "list_ventas_punto_verde.opc1.report";
                }
                return "list_ventas_punto_verde.opc2.report";
            }
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // Rebuilds the entity links on each read. The article mode links only articulo.
                // The document mode links serie, documento (through serie), cliente and factura.
                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();
                if (_lAgrupar.Equals(true))
                {
                    _dicDefEntidades.Add("articulo", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    return new List<string> { "articulo", "nombre_articulo", "unidades", "preciomedio", "importe", "pverde" };
                }

                _dicDefEntidades.Add("serie", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                _dicDefEntidades.Add("cliente", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                _dicDefEntidades.Add("factura", new Clases.DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "FACTURA", _Relacion = "", _Empresa = false });

                return new List<string> { "cliente", "nombre_cliente", "serie", "documento", "factura", "fecha", "unidades", "preciomedio", "importe", "pverde_unitario", "pverde" };
            }
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Both green-point captions add the "wc_desimpart" text, trimmed, to "Precio medio"
            // and "Total". The tldTranslate argument is replaced by these captions.
            Dictionary<string, string> ldCaptions = new Dictionary<string, string>();
            ldCaptions.Add("preciomedio", "Precio medio ");
            ldCaptions.Add("pverde_unitario", "Precio medio " + Convert.ToString(global.EW_GLOBAL._GetVariable("wc_desimpart")).Trim());
            ldCaptions.Add("pverde", "Total " + Convert.ToString(global.EW_GLOBAL._GetVariable("wc_desimpart")).Trim());
            base._SetColumnCaptions(ldCaptions);
        }
        public override DataTable _DataTable()
        {
            DataTable ldtTabla = base._DataTable();
            _lAgrupar = _Opcion_Logico("lAgrupadoporarticul", false);

            if (_lAgrupar.Equals(true))
            {
                // Article mode sums units, net amount and pverde per article, in article order.
                // importe comes from importesinivadiv, not from the base importe column.
                ldtTabla = (from item in ldtTabla.AsEnumerable().Where(item => item.Field<Decimal>("pverde") != 0)
                            group item by new { articulo = item.Field<String>("articulo") } into g
                            orderby g.Key.articulo
                            select new
                            {
                                articulo = g.Key.articulo,
                                nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                                unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                preciomedio = (g.Sum(y => y.Field<decimal>("unidades")) != 0 ? g.Sum(y => y.Field<decimal>("importesinivadiv")) / g.Sum(y => y.Field<decimal>("unidades")) : 0),
                                importe = g.Sum(y => y.Field<decimal>("importesinivadiv")),
                                pverde = g.Sum(y => y.Field<decimal>("pverde"))
                            }).AsEnumerable().__CopyToDataTable();

                // Requests sums of units, importe and pverde labelled "TOTAL FINAL". The returned
                // table is not assigned back to ldtTabla.
                ldtTabla.__Totalizar(new List<string> { "unidades", "importe", "pverde" }, 1, "TOTAL FINAL", Clases.Listados._Operacion_Calculo.Suma, "");

            }
            else
            {
                // Document mode groups by article, series and document. Each row therefore holds
                // one article on one document, and it is ordered by article only.
                ldtTabla = (from item in ldtTabla.AsEnumerable().Where(item => item.Field<Decimal>("pverde") != 0)
                            group item by new { articulo = item.Field<String>("articulo"), serie = item.Field<String>("serie"), documento = item.Field<String>("documento") } into g
                            orderby g.Key.articulo
                            select new
                            {
                                // Fields that are not part of the key, such as cliente, factura,
                                // the names and fecha, take the group's maximum.
                                cliente = g.Max(y => y.Field<string>("cliente")),
                                nombre_cliente = g.Max(y => y.Field<string>("nombre_cliente")),
                                serie = g.Key.serie,
                                documento = g.Key.documento,
                                articulo = g.Key.articulo,
                                factura = g.Max(y => y.Field<string>("factura")),
                                nombre_articulo = g.Max(y => y.Field<string>("nombre_articulo")),
                                fecha = g.Max(y => y.Field<DateTime>("fecha")),
                                unidades = g.Sum(y => y.Field<decimal>("unidades")),
                                preciomedio = (g.Sum(y => y.Field<decimal>("unidades")) != 0 ? g.Sum(y => y.Field<decimal>("importesinivadiv")) / g.Sum(y => y.Field<decimal>("unidades")) : 0),
                                importe = g.Sum(y => y.Field<decimal>("importesinivadiv")),
                                pverde_unitario = (g.Sum(y => y.Field<decimal>("unidades")) != 0 ? g.Sum(y => y.Field<decimal>("pverde")) / g.Sum(y => y.Field<decimal>("unidades")) : 0),
                                pverde = g.Sum(y => y.Field<decimal>("pverde"))
                            }).AsEnumerable().__CopyToDataTable();
                // Grouping is skipped for an empty table.
                if (ldtTabla.Rows.Count > 0)
                {
                    //agrupamos por articulo
                    List<string> lcAgruparColumnas = new List<string> { "articulo" };
                    List<string> lcTitulosColumnas = new List<string> { "nombre_articulo" };
                    // Requests per-article groups with nombre_articulo as the title and subtotals
                    // of units, importe and pverde, with titles written to a "titulo" column.
                    ldtTabla = ldtTabla.__Agrupar(lcAgruparColumnas, lcTitulosColumnas, new List<string> { "unidades", "importe", "pverde" }, true, "titulo");
                    // titulo is not among the report columns, so each non-blank title is copied
                    // into nombre_cliente to show it.
                    foreach (DataRow reg in ldtTabla.Rows)
                    {
                        if (!string.IsNullOrWhiteSpace(reg.Field<string>("titulo")))
                            reg["nombre_cliente"] = reg["titulo"];
                    }
                }
            }

            return ldtTabla;
        }
        /// <summary>
        /// Amount columns get the amount mask and unit-price columns the price mask. The remaining
        /// columns are left to the base call.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;

            foreach (DataColumn ldcColumna in _Resultados.Columns)
            {
                switch (ldcColumna.ColumnName.ToString().Trim())
                {
                    case "importe":
                    case "pverde":
                        ldcColumna.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "precio":
                    case "pverde_unitario":
                        ldcColumna.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                }
            }
            base._SetColumnMasks();
        }
        /// <summary>
        /// Offers article navigation in article mode and delivery-note navigation otherwise,
        /// following the current _lAgrupar value.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons { get { if (_lAgrupar.Equals(true)) { return new Dictionary<string, string> { { "Articulo", "Ver artículo" } }; } return new Dictionary<string, string> { { "Albaven", "Ver documento" } }; } set { base._NavigateButtons = value; } }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;

            string lcEmpresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));

            switch (tcKeyNavigate)
            {
                case "Albaven":
                    string lcDocumento = Convert.ToString(trRow["documento"]);
                    string lcSerie = Convert.ToString(trRow["serie"]);

                    // The delivery note opens only with a non-blank company and document. The
                    // series is passed as it is.
                    if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcDocumento))
                        _Navegar(Clases.Listados.Pantalla.AlbaVen, new List<string> { lcEmpresa, lcDocumento, lcSerie }); break;
                case "Articulo":
                    string lcArticulo = Convert.ToString(trRow["articulo"]);
                    // Article navigation needs only a non-blank article code. The company is not
                    // used for it.
                    if (!string.IsNullOrWhiteSpace(lcArticulo))
                        _Navegar(Clases.Listados.Pantalla.Articulo, new List<string> { lcArticulo });
                    break;
            }
        }
    }
}
