/*
 * Builds a sales-by-route listing at one of three detail levels, chosen by the integer option
 * nArticulosClientes: one line per article, one per customer, or one per route. _DataTable reads
 * that option into _eTipoDetalle and regroups the base sales rows by route, detail code and
 * currency. With detail, it then groups the rows under route headings; without detail, it turns
 * each route into a titled row and totals the table. _ReportColumns, _SetColumnCaptions and
 * _NavigateButtons all switch on _eTipoDetalle, so they reflect the chosen level only after
 * _DataTable has run; before that the field holds its default, Articulo. _Navigate opens the
 * article or customer screen for a row's code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.@global;
using brinoria.reports;
using brinoria.listados.Clases;
using static brinoria.listados.Clases.Listados;
using static brinoria.listados.Clases.ExtensionesListados;

namespace brinoria.listados.Listados
{
    // Ventas por ruta con Articulo y Cliente
    public class VentasRuta : VentasDetalle
    {
        /// <summary>
        /// The values follow the option order as cast from nArticulosClientes in _DataTable: 0 is
        /// Articulo, 1 is Cliente and 2 is SinDetalle.
        /// </summary>
        enum eTipoDetalle { Articulo, Cliente, SinDetalle }
        eTipoDetalle _eTipoDetalle;
        public override string _ReportFile
        {
            get { return "list_ventas_ruta.report"; }
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // Rebuilt on every read so the entity links match the current detail level. With
                // detail, codtitulo links to the route and codigo_agrupacion to the article or
                // customer table; without detail, codigo_agrupacion itself links to the route.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                switch (_eTipoDetalle)
                {
                    case eTipoDetalle.Articulo:
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "RUTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("codigo_agrupacion", new DefEntidad { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                    case eTipoDetalle.Cliente:
                        _dicDefEntidades.Add("codtitulo", new DefEntidad { _DB = "GESTION", _Tabla = "RUTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        _dicDefEntidades.Add("codigo_agrupacion", new DefEntidad { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                    case eTipoDetalle.SinDetalle:
                        _dicDefEntidades.Add("codigo_agrupacion", new DefEntidad { _DB = "GESTION", _Tabla = "RUTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                        break;
                    default:
                        break;
                }
                // The column list is the same at every level; only the caption of titulo and the
                // links of the codes change.
                return new List<string>() { "titulo", "unidades", "divisa", "importe", "divisa_importe" };
            }
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dicColumnCaptions = new Dictionary<string, string>();
            switch (_eTipoDetalle)
            {
                case eTipoDetalle.Articulo:
                    dicColumnCaptions.Add("titulo", "Artículo");
                    // Also registers the detail level as a report filter under TituloDetalle, so
                    // the printed header shows which level was chosen.
                    _AddFilterReport("TituloDetalle", "Artículo", FilterReportBase.TypeFilter.Especial);
                    break;
                case eTipoDetalle.Cliente:
                    dicColumnCaptions.Add("titulo", "Cliente");
                    _AddFilterReport("TituloDetalle", "Cliente", FilterReportBase.TypeFilter.Especial);
                    break;
                case eTipoDetalle.SinDetalle:
                // Any value outside the enum gets the route caption.
                default:
                    dicColumnCaptions.Add("titulo", "Ruta");
                    _AddFilterReport("TituloDetalle", "Ruta", FilterReportBase.TypeFilter.Especial);
                    break;
            }
            base._SetColumnCaptions(dicColumnCaptions);
        }
        public override DataTable _DataTable()
        {
            DataTable dtRetorno = base._DataTable();
            List<string> tlAgruparConDivisa = new List<string>() { "unidades", "importe" };
            List<string> tlAgruparSinDivisa = new List<string>() { "unidades", "importe", "divisa_importe" };
            List<string> tlAgrupados = new List<string>() { "ruta" };
            List<string> tlTitulo = new List<string>() { "nombre_ruta" };

            string lcCodigoAgr = "";
            string lcNombreAgr = "";

            // Sets the field that the other overrides read. The names chosen below decide which
            // base columns feed codigo_agrupacion and nombre_agrupacion in the grouping; without
            // detail, the route itself is the detail.
            _eTipoDetalle = (eTipoDetalle)_Opcion_Entero("nArticulosClientes", 0);

            switch (_eTipoDetalle)
            {
                case eTipoDetalle.Articulo:
                    lcCodigoAgr = "articulo";
                    lcNombreAgr = "nombre_articulo";
                    break;
                case eTipoDetalle.Cliente:
                    lcCodigoAgr = "cliente";
                    lcNombreAgr = "nombre_cliente";
                    break;
                case eTipoDetalle.SinDetalle:
                    lcCodigoAgr = "ruta";
                    lcNombreAgr = "nombre_ruta";
                    break;
                default:
                    break;
            }

            // Divisa is part of the key, so one route and code sold in two currencies gives two
            // rows. Unidades, importe and divisa_importe are summed per group, and a blank route
            // name becomes "Sin ruta".
            dtRetorno = dtRetorno.AsEnumerable()
                .GroupBy(item => new { ruta = item.Field<string>("ruta"), nombre_ruta = item.Field<string>("nombre_ruta"), codigo_agrupacion = item.Field<string>(lcCodigoAgr), nombre_agrupacion = item.Field<string>(lcNombreAgr), divisa = item.Field<string>("divisa") })
                .Select(g => new
                {
                    g.Key.ruta,
                    nombre_ruta = string.IsNullOrWhiteSpace(g.Key.nombre_ruta) ? "Sin ruta" : g.Key.nombre_ruta,
                    g.Key.codigo_agrupacion,
                    g.Key.nombre_agrupacion,
                    unidades = g.Sum(y => y.Field<decimal>("unidades")),
                    importe = g.Sum(y => y.Field<decimal>("importe")),
                    divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe")),
                    divisa = g.Max(y => y.Field<string>("divisa"))
                }).OrderBy(a => a.ruta)
                .__CopyToDataTable();


            if ((dtRetorno != null) && (dtRetorno.Rows.Count > 0))
            {
                // With detail, the table goes to __Agrupar with ruta as the grouping column,
                // nombre_ruta as the title column and titulo as the target column name.
                // divisa_importe is in the summed list only when _DivisaTodas is false.
                if (_eTipoDetalle != eTipoDetalle.SinDetalle)
                {
                    if (_DivisaConfig._DivisaTodas)
                    {
                        dtRetorno = dtRetorno.__Agrupar(tlAgrupados, tlTitulo, tlAgruparConDivisa, true, "titulo");
                    }
                    else
                    {
                        dtRetorno = dtRetorno.__Agrupar(tlAgrupados, tlTitulo, tlAgruparSinDivisa, true, "titulo");
                    }

                    foreach (DataRow dr in dtRetorno.Rows)
                    {
                        // Fills titulo only on rows that have a detail name and no title yet,
                        // indenting the code and name. For example, code "A01  " and name
                        // "Tornillo" give "    A01 - Tornillo".
                        if (!string.IsNullOrWhiteSpace(Convert.ToString(dr["nombre_agrupacion"])) && string.IsNullOrWhiteSpace(Convert.ToString(dr["titulo"])))
                        {
                            dr["titulo"] = "    " + dr["codigo_agrupacion"].ToString().TrimEnd() + " - " + dr["nombre_agrupacion"].ToString().TrimEnd();
                        }
                    }
                }
                else
                {
                    foreach (DataRow dr in dtRetorno.Rows)
                    {
                        // Without detail each row is a route, so ruta becomes "code - name", or
                        // "Sin ruta" when the code is blank. The column is then renamed to titulo,
                        // the name the report expects.
                        dr["ruta"] = string.IsNullOrWhiteSpace(dr["ruta"].ToString().TrimEnd()) ? "Sin ruta" : dr["ruta"].ToString().TrimEnd() + " - " + dr["nombre_ruta"].ToString().TrimEnd();
                    }
                    dtRetorno.Columns["ruta"].ColumnName = "titulo";
                    if (_DivisaConfig._DivisaTodas)
                    {
                        dtRetorno.__Totalizar(tlAgruparConDivisa);
                    }
                    else
                    {
                        dtRetorno.__Totalizar(tlAgruparSinDivisa);
                    }
                }
            }
            else if (dtRetorno != null)
            {
                // An empty table still gets its ruta column renamed to titulo so the report layout
                // finds it.
                dtRetorno.Columns["ruta"].ColumnName = "titulo";
            }
            return dtRetorno;
        }
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                Dictionary<string, string> tldNavigateButtons = new Dictionary<string, string>();
                // Only the article and customer levels have a screen to open; the route level
                // returns no buttons.
                switch (_eTipoDetalle)
                {
                    case eTipoDetalle.Articulo:
                        tldNavigateButtons = new Dictionary<string, string>() { { "Articulo", "Ver artículo" } };
                        break;
                    case eTipoDetalle.Cliente:
                        tldNavigateButtons = new Dictionary<string, string>() { { "Cliente", "Ver cliente" } };
                        break;
                    default:
                        break;
                }

                return tldNavigateButtons;
            }
            set => base._NavigateButtons = value;
        }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow is null)
            {
                return;
            }
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            switch (tcKeyNavigate)
            {
                case "Cliente":
                    // Both cases read codigo_agrupacion, which holds the article or customer code
                    // depending on the level. Rows with a blank code open nothing.
                    var lcCodCliente = Convert.ToString(trRow["codigo_agrupacion"]);
                    if (!string.IsNullOrWhiteSpace(lcCodCliente))
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Clientes, new List<string>() { lcCodCliente });
                    break;
                case "Articulo":
                    var lcCodArticulo = Convert.ToString(trRow["codigo_agrupacion"]);
                    if (!string.IsNullOrWhiteSpace(lcCodArticulo))
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.Articulo, new List<string>() { lcCodArticulo });
                    break;
                default:
                    break;
            }
        }
    }
}
