/*
 * Builds a sales-by-series listing with two modes, chosen by the integer option
 * nAgrupadoDesglosad. A value of 0 gives one line per company, series and currency with a final
 * total; any other value gives one line per document, grouped under its series. The same option
 * picks the report file, the report columns and entity links, the navigation buttons and whether
 * the series chart exists, so every override rereads it rather than storing it. Profit and its
 * percentage come from the base rows' beneficio_linea and importesiniva. Navigation opens a
 * document's sales delivery note using the current company from the global wc_empresa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.@global;
using brinoria.listados.Clases;
using static brinoria.listados.Clases.Listados;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// A sales listing by series that rereads the mode option on each call, so the mode can change
    /// between runs.
    /// </summary>
    public class VentasSerie : VentasDetalle
    {
        /// <summary>
        /// Backing store for the chart navigation buttons; _SetGraficasConfig adds and removes the
        /// "serie" entry here.
        /// </summary>
        private Dictionary<string, string> _dicNavigateButtonsGraficas = new Dictionary<string, string>();
        public override Dictionary<string, string> _NavigateButtonsGraficas
        {
            get => _dicNavigateButtonsGraficas;
            set
            {
                _dicNavigateButtonsGraficas = value;
            }
        }
        public override string _ReportFile
        {
            get
            {
                // 0 selects the summary layout; every other value, not only 1, selects the
                // per-document layout.
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                {
                    return "list_ventas_serie.opc1.report";
                }
                else
                {
                    return "list_ventas_serie.opc2.report";
                }
            }
        }
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                {
                    _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    return new List<string>() { "serie", "nombre_serie", "divisa", "importe", "divisa_importe", "beneficio", "beneficiotpc" };
                }
                else
                {
                    _dicDefEntidades.Add("serie", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    // The document number is linked to the delivery-note header with serie as its
                    // relation, since a number is read together with its series.
                    _dicDefEntidades.Add("documento", new DefEntidad { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                    return new List<string>() { "titulo", "documento", "fecha", "divisa", "importe", "divisa_importe", "beneficio", "beneficiotpc" };
                }
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // One caption set serves both modes. titulo and serie both read "Serie" because each
            // mode's column list holds only one of them.
            Dictionary<string, string> dicColumnCaptions = new Dictionary<string, string>
            {
                { "titulo", "Serie" },
                { "serie", "Serie" },
                { "nombre_serie", "Nombre" },
                { "fecha", "Fecha" },
                { "beneficio", "Beneficio" },
                { "beneficiotpc", "Beneficio (%)" }
            };
            base._SetColumnCaptions(dicColumnCaptions);
        }

        public override DataTable _DataTable()
        {
            var dtRetorno = base._DataTable();
            // An empty result skips grouping and totals and is returned exactly as the base built
            // it.
            if (dtRetorno.Rows.Count == 0)
            {
                return dtRetorno;
            }
            if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
            {
                var query = from p in dtRetorno.AsEnumerable()
                            group p by new
                            {
                                empresa = p.Field<string>("empresa"),
                                serie = p.Field<string>("serie"),
                                nombre_serie = p.Field<string>("nombre_serie"),
                                divisa = p.Field<string>("divisa")
                            } into grp
                            select new
                            {
                                grp.Key.empresa,
                                grp.Key.serie,
                                grp.Key.nombre_serie,
                                grp.Key.divisa,
                                importe = grp.Sum(z => z.Field<decimal>("importe")),
                                divisa_importe = grp.Sum(z => z.Field<decimal>("divisa_importe")),
                                beneficio = grp.Sum(z => z.Field<decimal>("beneficio_linea")),
                                beneficiotpc = grp.Sum(z => z.Field<decimal>("importesiniva")) > 0 ? (grp.Sum(z => z.Field<decimal>("beneficio_linea")) * 100) / grp.Sum(z => z.Field<decimal>("importesiniva")) : 0
                            };

                dtRetorno = query.OrderBy(c => c.serie).ThenBy(n => n.nombre_serie).__CopyToDataTable();

                // divisa_importe is totalled only when a specific currency other than the company
                // currency wc_moneda is chosen and not all currencies. Choosing a foreign currency
                // code totals importe, divisa_importe and beneficio; the company currency totals
                // only importe and beneficio.
                if ((_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas) && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                {
                    dtRetorno.__Totalizar(new List<string>() { "importe", "divisa_importe", "beneficio" }, 1, "TOTAL FINAL");
                }
                else
                {
                    dtRetorno.__Totalizar(new List<string>() { "importe", "beneficio" }, 1, "TOTAL FINAL");
                }
                return dtRetorno;
            }
            else
            {
                var query = from p in dtRetorno.AsEnumerable()
                            group p by new
                            {
                                empresa = p.Field<string>("empresa"),
                                serie = p.Field<string>("serie"),
                                documento = p.Field<string>("documento"),
                                divisa = p.Field<string>("divisa"),
                            } into grp
                            select new
                            {
                                grp.Key.empresa,
                                grp.Key.serie,
                                nombre_serie = grp.Max(y => y.Field<string>("nombre_serie")),
                                grp.Key.documento,
                                grp.Key.divisa,
                                fecha = grp.Max(y => y.Field<DateTime>("fecha")),
                                importe = grp.Sum(y => y.Field<decimal>("importe")),
                                divisa_importe = grp.Sum(y => y.Field<decimal>("divisa_importe")),
                                beneficio = grp.Sum(z => z.Field<decimal>("beneficio_linea")),
                                beneficiotpc = grp.Sum(z => z.Field<decimal>("importesiniva")) > 0 ? (grp.Sum(z => z.Field<decimal>("beneficio_linea")) * 100) / grp.Sum(z => z.Field<decimal>("importesiniva")) : 0
                            };
                if ((_DivisaConfig._DivisaEspecifica && !_DivisaConfig._DivisaTodas) && _DivisaConfig._DivisaEspecifica && _DivisaConfig._DivisaCodigo != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim())
                {
                    // Rows sorted by series then document go to __Agrupar with serie and
                    // nombre_serie. The foreign-currency case passes both importe and
                    // divisa_importe as summed columns; the other case passes importe alone.
                    dtRetorno = query.OrderBy(c => c.serie).ThenBy(n => n.documento).__CopyToDataTable().__Agrupar("serie", "nombre_serie", new List<string>() { "importe", "divisa_importe" }, true, true, true, "");
                }
                else
                {
                    dtRetorno = query.OrderBy(c => c.serie).ThenBy(n => n.documento).__CopyToDataTable().__Agrupar("serie", "nombre_serie", "importe", true, "");
                }
                return dtRetorno;
            }
        }

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Only the value 1 offers the button, so any other nonzero value gives the
                // per-document report without it.
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 1)
                {
                    return new Dictionary<string, string>() { { "Albaven", "Ver albarán de venta" } };
                }
                return new Dictionary<string, string>();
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
                case "Albaven":
                    var lcNumero = Convert.ToString(trRow["documento"]);
                    var lcSerie = Convert.ToString(trRow["serie"]);
                    // Both the company and the document number must be non-blank; the series is
                    // passed as read, even if empty.
                    if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcNumero))
                        _Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, new List<string>() { lcEmpresa, lcNumero, lcSerie });
                    break;
                default:
                    break;
            }
        }

        public override void _SetGraficasConfig()
        {
            brinoria.listados.Clases.Listados.Grafica goGrafica = null;
            brinoria.listados.Clases.Listados.Grafica _Grafica = null;

            // The chart exists only in summary mode. In per-document mode, any chart and button
            // left from an earlier summary run are removed.
            if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
            {
                base._SetGraficasConfig();
                // The chart is built only when _Resultados has rows, with serie on the X axis and
                // importe and beneficio on the Y axis.
                if (_Resultados.Rows.Count > 0)
                {
                    goGrafica = new brinoria.listados.Clases.Listados.Grafica();
                    var loLlamador = _Resultados.__ToListado(true);
                    goGrafica._Listado = loLlamador;
                    goGrafica._Listado = this;
                    goGrafica._Titulo = "Ventas por serie de albarán";
                    goGrafica._X = new brinoria.listados.Clases.Listados.Grafica.GraficaEje("Serie", "serie", "Serie");
                    goGrafica._Y.Add(new brinoria.listados.Clases.Listados.Grafica.GraficaEje("Importe", "importe", "Importe"));
                    goGrafica._Y.Add(new brinoria.listados.Clases.Listados.Grafica.GraficaEje("beneficio", "beneficio", "Beneficio"));
                    // Checked first because Dictionary.Add throws on a duplicate key, so repeated
                    // calls keep the first chart and add its button only once.
                    _Graficas.TryGetValue("serie", out _Grafica);
                    if (_Grafica == null)
                    {
                        _Graficas.Add("serie", goGrafica);
                        _NavigateButtonsGraficas.Add("serie", "Ventas por serie de albarán");
                    }
                }
            }
            else
            {
                _Graficas.Remove("serie");
                _NavigateButtonsGraficas.Remove("serie");
            }
        }

        public override bool _Valid()
        {
            // Sets the chart's X-axis caption and accepts every combination of options.
            _Eje_X_Graficos = "Serie";
            return true;
        }
    }

}
