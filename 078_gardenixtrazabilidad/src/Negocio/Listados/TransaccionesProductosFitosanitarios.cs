/*
 * Produces a lot-based movement listing for articles marked AL.LOTE = 1, in one of two modes
 * chosen by the lAnual option. The detail mode lists every lot line of sales and purchase delivery
 * notes with its counterparty, putting each quantity into an entries or an exits column. The
 * annual mode reduces each article to opening stock, movements and closing stock, followed by one
 * row per extra counterparty. _DataTable reads the options, builds the shared SQL filter _cFiltro,
 * runs the query helpers, merges their tables through Datos_Acumular and finishes with
 * AplicarFiltroCategoria. The _lAnual flag, set in _Valid and again in _DataTable, also selects
 * the report file, the column list and the navigation buttons.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.lote.Clases;
using brinoria.reports;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Overrides the listing hooks of brinoria.listados.Clases.Listados. Most members branch on
    /// _lAnual, so that flag must hold the current option before the report file, columns or
    /// buttons are read.
    /// </summary>
    public class TransaccionesProductosFitosanitarios : brinoria.listados.Clases.Listados
    {
        #region Variables
        /// <summary>
        /// Effective date range of the run. FechaDesdeFechaHasta fills it at the start of
        /// _DataTable, and inventarioLotes reads it to place the end of the rebuilt opening stock.
        /// </summary>
        private DateTime? ldFechaDesde;
        private DateTime? ldFechaHasta;
        /// <summary>
        /// Period start, read from the global wd_periodoini when the object is built and kept as
        /// text in the custom date format. It is parsed back with Convert.ToDateTime for
        /// comparisons, embedded in SQL as the opening-stock date, and used as the default range
        /// start.
        /// </summary>
        string ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).ToString(EW_GLOBAL._CustomFormatDate);
        /// <summary>
        /// Period end. It is used only as the fallback range end when no date filter is present.
        /// </summary>
        string ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).ToString(EW_GLOBAL._CustomFormatDate);
        /// <summary>
        /// Current period key from wc_any. The sale queries match it against d2.ejercicio, so only
        /// treatment data of this period joins to each line.
        /// </summary>
        string lcPeriodo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Mode flag: true builds the per-article summary, false builds the line-by-line listing.
        /// It is refreshed from the lAnual option in both _Valid and _DataTable.
        /// </summary>
        private bool _lAnual;
        /// <summary>
        /// Adds transfer delivery notes to the annual summary. _Valid rejects this option in detail
        /// mode.
        /// </summary>
        private bool _lIncluirAlbaranes;
        /// <summary>
        /// Account code length. The transfer and regularization queries emit space() of this width
        /// as their empty cliente column.
        /// </summary>
        int _nLongCuenta = EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
        /// <summary>
        /// Working table for _Filtrar_Unidades. _DataTable resets it to null on each run, and
        /// _Filtrar_Unidades returns at once while it is null.
        /// </summary>
        DataTable _dtDades;
        bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        /// <summary>
        /// When true, the queries weigh quantities by the line weight or the article weight. When
        /// false, they append 1=0 to the weight test, which makes the test false so the plain unit
        /// count or litres branch is taken instead.
        /// </summary>
        bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        /// <summary>
        /// SQL fragment holding the date and warehouse conditions, rebuilt on each _DataTable run.
        /// Every query appends it directly after the company condition, which is why the helpers
        /// are asked for And-joined fragments.
        /// </summary>
        String _cFiltro = String.Empty;
        LotesConfig _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        #endregion Variables

        #region Constructors
        public TransaccionesProductosFitosanitarios() : base() { }
        #endregion Constructors

        #region ewListado
        /// <summary>
        /// Annual mode and detail mode use different report layouts. The choice follows whatever
        /// value was last stored in _lAnual.
        /// </summary>
        public override String _ReportFile
        {
            get
            {
                if (_lAnual) return "list_fito_anual.report";
                else return "list_fito.report";
            }
        }
        /// <summary>
        /// The detail columns mirror the fields returned by albaranesVenta and albaranesCompra.
        /// tipo_documento is not listed, but it stays in the data and navigateDocumento reads it.
        /// </summary>
        public override List<String> _ReportColumns
        {
            get
            {
                // The annual columns use articulo2 and fecha2. _DataTable fills these only on the
                // summary row of each article, so the extra counterparty rows show them blank.
                if (_lAnual) return new List<String>() { "articulo2", "nombre_articulo", "registro", "uniini", "unicom", "cliente", "nombre_cliente", "poblacion", "provincia", "univen", "fecha2", "unifin" };

                else return new List<String>() { "fecha", "articulo", "nombre_articulo", "registro", "lote", "tipo", "unicom", "unidades", "cliente", "nombre_cliente", "direccion", "poblacion", "provincia", "cif", "albaran", "fito" };
            }
        }
        public override void _SetColumnCaptions(Dictionary<String, String> tldTranslate = null)
        {
            // Quantity captions follow direction: unicom is shown as Entradas, while univen
            // (annual) and unidades (detail) share the Salidas caption. The columns fecha,
            // articulo, lote, cif and nombre_articulo get no caption here.
            var ldCaptions = new Dictionary<String, String>
                                 {
                                     {"articulo2", "Artículo"},
                                     {"fecha2", "Fecha"},
                                     {"registro", "Nº Registro"},
                                     {"uniini", "Exist. inicial"},
                                     {"unicom", "Entradas"},
                                     {"univen", "Salidas"},
                                     {"unidades", "Salidas"},
                                     {"cliente", "Cuenta"},
                                     {"nombre_cliente", "Nombre cuenta"},
                                     {"direccion", "Dirección"},
                                     {"poblacion", "Población"},
                                     {"provincia", "Provincia"},
                                     {"unifin", "Exist. final"},
                                     {"tipo", "Tipo"},
                                     {"fito", "@Obj. Tratamiento"},
                                     {"albaran", "Documento"}
                                 };
            // The spinner option is read when the captions are set and is handed to the report as
            // the PagInicial special filter, before the base applies the captions.
            int desde = _Opcion_Entero("nSpinner");

            _AddFilterReport("PagInicial", desde.ToString(), FilterReportBase.TypeFilter.Especial);
            base._SetColumnCaptions(ldCaptions);


        }
        public override void _SetColumnMasks()
        {
            // Masks can only be attached once results exist. With no results, the method returns
            // before calling the base.
            if (_Resultados == null)
                return;
            foreach (DataColumn ldColumn in _Resultados.Columns)
            {
                var lcColumn = ldColumn.ColumnName.ToString().Trim();
                switch (lcColumn)
                {
                    case "uniini":
                    case "unifin":
                    case "unicom":
                    case "univen":
                    case "unidades":
                        // Every quantity column of both modes shares the units mask.
                        // ExtendedProperties.Add throws ArgumentException when the key already
                        // exists, so each column can receive Mascara only once.
                        ldColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades); break;
                }
            }
            base._SetColumnMasks();
        }
        #endregion ewListado
        /// <summary>
        /// Runs the whole listing: resolve the date range, read the mode options, build _cFiltro,
        /// collect the movements for the chosen mode, then filter by lot category. In annual mode
        /// the tables split into two groups. dtMovimientos is the subtracted group; its per-article
        /// total becomes univen. dtMovimientos2 is the added group; it is added to the opening
        /// stock. In detail mode, four line-level tables are merged and sorted.
        /// </summary>
        public override DataTable _DataTable()
        {
            var dtArtComNoTorbetro = new DataTable();
            var dtArtReguNoTorbetro = new DataTable();
            var dtArtVenNoTorbetro = new DataTable();
            var dtArtComIncluido = new DataTable();
            var dtArtComTraspaso = new DataTable();
            var dtArtRegularizacion = new DataTable();
            var dtArtTraspasoDestino = new DataTable();
            var dtArtTraspasoOrigen = new DataTable();

            var dtArt = new DataTable();
            var dtAlbCom = new DataTable();
            var dtAlbReg = new DataTable();
            var dtAlbVen = new DataTable();
            var dtFinal = new DataTable();
            var dtInventarioIni = new DataTable();
            DataTable dtMovimientos = null;
            DataTable dtMovimientos2 = null;
            var dtCurIni = new DataTable();
            var dtProductosRegularizaciones = new DataTable();
            // Passing the fields as out arguments fills ldFechaDesde and ldFechaHasta for this
            // run. inventarioLotes reads them later.
            FechaDesdeFechaHasta(out ldFechaDesde, out ldFechaHasta);
            // _lAnual is tested here before the option is reloaded below, so it carries the value
            // stored earlier, for example by _Valid. The notice only informs the user; the run
            // continues whatever the answer.
            if (_lAnual)
            {
                if (ldFechaDesde != Convert.ToDateTime(ldPeriodoIni))
                    FUNCTIONS._MessageBox("La opción anual solo muestra los movimientos de stock inicial, compra y venta." + Environment.NewLine + Environment.NewLine +
                    "Si realiza el listado con fecha inicial posterior a la del periodo actual, se utilizará como inicial el stock del artículo en esa fecha." + Environment.NewLine + Environment.NewLine + "Si el artículo ha realizado algún otro tipo de movimiento de stock, los resultados no coincidirán.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Clearing the cached table and the filter keeps values from a previous run out of
            // this one.
            _dtDades = null;
            _lAnual = _Opcion_Logico("lAnual");
            _lIncluirAlbaranes = _Opcion_Logico("lIncluiralbaranesde");
            _cFiltro = String.Empty;
            // The date filter alias differs by mode. The annual queries and inventarioInicial
            // filter on the lot table alias l, while the detail queries filter on the detail line
            // alias d.
            if (_lAnual)
                _cFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "l", "fecha", _Operador_Condicional.And);
            else
                _cFiltro += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "d", "fecha", _Operador_Condicional.And);
            // The warehouse condition always targets l.almacen, so every lot table joined as l
            // must carry an almacen column.
            _cFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "l", "almacen", _Operador_Condicional.And, false);

            #region Fito-Albaranes
            // Each helper is called twice: once for lines with positive units, and once with true
            // for lines with negative units, whose sign it flips. The six tables hold, in order:
            // positive sales, positive purchases, negative sales, negative purchases, positive
            // regularizations and negative regularizations.
            if (_lAnual)
            {
                dtArtComNoTorbetro = albaranesVentaAnual();
                dtArtReguNoTorbetro = albaranesCompraAnual();
                dtArtVenNoTorbetro = albaranesVentaAnual(true);
                dtArtComIncluido = albaranesCompraAnual(true);
                dtArtComTraspaso = albaranesRegularizacionAnual();
                dtArtRegularizacion = albaranesRegularizacionAnual(true);

                // Transfers are only queried when the option is on. Otherwise both transfer tables
                // stay empty and are never merged.
                if (_lIncluirAlbaranes)
                {
                    dtArtTraspasoOrigen = albaranesTraspasoAnual();
                    dtArtTraspasoDestino = albaranesTraspasoAnual(true);
                }

                // When the range starts on the period start, opening stock comes from the opening
                // stock lot table. Otherwise it is rebuilt from the lot inventory up to the day
                // before the range start.
                if (Convert.ToDateTime(ldPeriodoIni) == ldFechaDesde)
                {
                    // Opening stock is read directly here, as one row per article with its units
                    // already weighted in SQL.
                    dtCurIni = inventarioInicial();
                }
                else
                {
                    // Both branches leave dtCurIni with the articulo, definicion, registro and
                    // unidades columns that the loop below reads.
                    dtInventarioIni = inventarioLotes(out dtCurIni);

                }
                // Subtracted group: positive sales, negative purchases (sign flipped to positive)
                // and positive regularizations.
                Datos_Acumular(dtArtComNoTorbetro, ref dtMovimientos);
                Datos_Acumular(dtArtComIncluido, ref dtMovimientos);
                Datos_Acumular(dtArtComTraspaso, ref dtMovimientos);

                // Added group: positive purchases, plus negative sales and negative
                // regularizations, both flipped to positive. Their per-article total raises the
                // closing stock, and their counterparty groups fill unicom.
                Datos_Acumular(dtArtReguNoTorbetro, ref dtMovimientos2);
                Datos_Acumular(dtArtVenNoTorbetro, ref dtMovimientos2);
                Datos_Acumular(dtArtRegularizacion, ref dtMovimientos2);
                // Origin-warehouse transfers join the subtracted group, and destination-warehouse
                // transfers join the added group.
                if (_lIncluirAlbaranes)
                {
                    Datos_Acumular(dtArtTraspasoOrigen, ref dtMovimientos);
                    Datos_Acumular(dtArtTraspasoDestino, ref dtMovimientos2);
                }

                var dtCurMovimientos = new DataTable();
                var dtCurUltimaFecha = new DataTable();
                var dtCurMovimientos2 = new DataTable();
                // dtFinal carries the columns of both layouts. albaran is never filled in annual
                // mode, but it exists so the common sort on fecha, articulo, cliente and albaran
                // finds it.
                dtFinal.Columns.Add("articulo", typeof(string));
                dtFinal.Columns.Add("nombre_articulo", typeof(string));
                dtFinal.Columns.Add("registro", typeof(string));
                dtFinal.Columns.Add("uniini", typeof(Decimal));
                dtFinal.Columns.Add("unicom", typeof(Decimal));
                dtFinal.Columns.Add("unifin", typeof(Decimal));
                dtFinal.Columns.Add("univen", typeof(Decimal));
                dtFinal.Columns.Add("cliente", typeof(string));
                dtFinal.Columns.Add("nombre_cliente", typeof(string));
                dtFinal.Columns.Add("fecha", typeof(DateTime));
                dtFinal.Columns.Add("tipo", typeof(string));
                dtFinal.Columns.Add("poblacion", typeof(string));
                dtFinal.Columns.Add("provincia", typeof(string));
                dtFinal.Columns.Add("fito", typeof(string));
                dtFinal.Columns.Add("articulo2", typeof(string));
                dtFinal.Columns.Add("fecha2", typeof(DateTime));
                dtFinal.Columns.Add("albaran", typeof(string));

                // LINQ Union compares anonymous objects by value, so identical (articulo, tipo,
                // fecha, registro, definicion) combinations from the two groups collapse into one
                // row. This combined table supplies the latest movement date and its type.
                dtCurMovimientos = dtMovimientos.AsEnumerable()
                .Select(a => new
                {
                    articulo = a.Field<string>("articulo"),
                    tipo = a.Field<string>("tipo"),
                    fecha = a.Field<DateTime>("fecha"),
                    registro = a.Field<string>("registro"),
                    definicion = a.Field<string>("definicion"),
                })
                .Union(dtMovimientos2.AsEnumerable()
                .Select(b => new
                {
                    articulo = b.Field<string>("articulo"),
                    tipo = b.Field<string>("tipo"),
                    fecha = b.Field<DateTime>("fecha"),
                    registro = b.Field<string>("registro"),
                    definicion = b.Field<string>("definicion"),
                })).__CopyToDataTable();

                // The loop runs over every distinct (articulo, registro, definicion) found in the
                // movements and the opening stock, so an article that has only opening stock still
                // gets a row. An article whose definicion or registro differs between sources
                // appears once per variant, and each variant repeats the same per-article totals.
                foreach (DataRow Row in dtCurMovimientos.AsEnumerable()
                    .Select(a => new
                    {
                        articulo = a.Field<string>("articulo"),
                        registro = a.Field<string>("registro"),
                        definicion = a.Field<string>("definicion"),
                    })
                    .Union(dtCurIni.AsEnumerable()
                    .Select(b => new
                    {
                        articulo = b.Field<string>("articulo"),
                        registro = b.Field<string>("registro"),
                        definicion = b.Field<string>("definicion"),
                    }))
                    .__CopyToDataTable().AsEnumerable()
                    .Select(a => new
                    {
                        articulo = a.Field<string>("articulo"),
                        registro = a.Field<string>("registro"),
                        definicion = a.Field<string>("definicion"),
                    })
                    .Distinct().__CopyToDataTable().Rows)
                {
                    // Counter that skips the first counterparty in the loop further down, because
                    // that counterparty is already written on the summary row.
                    var i = 0;
                    String articulo = Convert.ToString(Row["articulo"]);
                    // Opening stock total for this article. When no row matches, the table is
                    // empty and the value later counts as 0.
                    dtInventarioIni = (from item in dtCurIni.AsEnumerable()
                                    .Where(a => a.Field<string>("articulo") == articulo)
                                       group item by new { articulo = item.Field<string>("articulo") }
                               into g
                                       select new
                                       {
                                           articulo = g.Key.articulo,
                                           unidades = g.Sum(x => x.Field<decimal>("unidades"))
                                       }).__CopyToDataTable();
                    // Total of the added group for this article.
                    dtCurMovimientos2 = (from item in dtMovimientos2.AsEnumerable()
                                         .Where(a => a.Field<string>("articulo") == articulo)
                                         group item by new { articulo = item.Field<string>("articulo") }
                                  into g
                                         select new
                                         {
                                             articulo = g.Key.articulo,
                                             unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                         }).__CopyToDataTable();
                    // Total of the subtracted group for this article. It becomes univen and is
                    // taken off the closing stock.
                    dtProductosRegularizaciones = (from item in dtMovimientos.AsEnumerable()
                                                   .Where(a => a.Field<string>("articulo") == articulo)
                                                   group item by new { articulo = item.Field<string>("articulo") }
                                  into g
                                                   select new
                                                   {
                                                       articulo = g.Key.articulo,
                                                       unidades = g.Sum(x => x.Field<decimal>("unidades"))
                                                   }).__CopyToDataTable();
                    // Added-group movements of this article, one row per counterparty. The first
                    // group goes onto the summary row and the rest become extra rows. Blank
                    // cliente values from regularizations and transfers form a group of their own.
                    DataTable dtCur = (from item in dtMovimientos2.AsEnumerable()
                                   .Where(a => a.Field<string>("articulo") == articulo)
                                       group item by new { cliente = item.Field<string>("cliente") }
                               into g
                                       select new
                                       {
                                           cliente = g.Key.cliente,
                                           unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                           nombre_cliente = g.Max(x => x.Field<string>("nombre")),
                                           articulo = g.Max(x => x.Field<string>("articulo")),
                                           poblacion = g.Max(x => x.Field<string>("poblacion")),
                                           provincia = g.Max(x => x.Field<string>("provincia")),
                                           fito = g.Max(x => x.Field<string>("fito")),
                                       }).__CopyToDataTable();

                    // Latest movement date of the article across both groups. If the article has
                    // no movements, the list stays empty.
                    var groupedRows = dtCurMovimientos.AsEnumerable()
                                      .Where(a => a.Field<string>("articulo") == articulo)
                                      .GroupBy(b => new { articulo = b.Field<string>("articulo") })
                                      .Select(g => new
                                      {
                                          Articulo = g.Key.articulo,
                                          MaxFecha = g.Max(x => x.Field<DateTime>("fecha"))
                                      })
                                      .ToList();
                    List<DateTime> aux = new List<DateTime>();
                    foreach (var item in groupedRows)
                    {
                        aux.Add(item.MaxFecha);
                    }


                    // Collects every combined movement whose date appears in aux. The first of
                    // these rows supplies fecha, fecha2 and tipo for the summary row.
                    dtCurUltimaFecha = dtCurMovimientos.AsEnumerable()
                    .Where(p => aux.Contains(p.Field<DateTime>("fecha")))
                    .Select(b => new
                    {
                        articulo = b.Field<string>("articulo"),
                        tipo = b.Field<string>("tipo"),
                        fecha = b.Field<DateTime>("fecha"),
                        registro = b.Field<string>("registro"),
                        definicion = b.Field<string>("definicion"),

                    }).__CopyToDataTable();

                    // Summary row: articulo and articulo2 both hold the code, and nombre_articulo
                    // and registro come from the loop key.
                    DataRow drC = dtFinal.NewRow();
                    drC["articulo"] = Row["articulo"];
                    drC["articulo2"] = Row["articulo"];
                    drC["nombre_articulo"] = Row["definicion"];
                    drC["registro"] = Row["registro"];
                    // Empty aggregates count as zero. Example: opening stock 100, added 40 and
                    // subtracted 25 give unifin 100 + 40 − 25 = 115 and univen 25.
                    Decimal unidadesInicial = dtInventarioIni.Rows.Count == 0 ? 0.00M : Convert.ToDecimal(dtInventarioIni.Rows[0]["unidades"]);
                    Decimal CurMovimientos2 = dtCurMovimientos2.Rows.Count == 0 ? 0.00M : Convert.ToDecimal(dtCurMovimientos2.Rows[0]["unidades"]);
                    Decimal ProdRegularizaciones = dtProductosRegularizaciones.Rows.Count == 0 ? 0.00M : Convert.ToDecimal(dtProductosRegularizaciones.Rows[0]["unidades"]);

                    drC["uniini"] = unidadesInicial;
                    drC["unifin"] = (unidadesInicial + CurMovimientos2) - ProdRegularizaciones;
                    drC["univen"] = ProdRegularizaciones;

                    // Articles with only opening stock have no movements, so fecha, fecha2 and
                    // tipo stay null.
                    if (dtCurUltimaFecha.Rows.Count > 0)
                    {
                        drC["fecha"] = dtCurUltimaFecha.Rows[0]["fecha"];
                        drC["fecha2"] = dtCurUltimaFecha.Rows[0]["fecha"];
                        drC["tipo"] = dtCurUltimaFecha.Rows[0]["tipo"];
                    }
                    // Only the first counterparty's total goes into unicom here. When several
                    // counterparties exist, the summary row's unicom is that first group's figure,
                    // not the article's whole added total.
                    if (dtCur.Rows.Count > 0)
                    {

                        drC["cliente"] = dtCur.Rows[0]["cliente"];
                        drC["nombre_cliente"] = dtCur.Rows[0]["nombre_cliente"];
                        drC["unicom"] = dtCur.Rows[0]["unidades"];
                        drC["poblacion"] = dtCur.Rows[0]["poblacion"];
                        drC["provincia"] = dtCur.Rows[0]["provincia"];
                        drC["fito"] = dtCur.Rows[0]["fito"];
                    }
                    dtFinal.Rows.Add(drC);
                    dtFinal.AcceptChanges();

                    // Example: counterparties A, B and C give the summary row with A's figures,
                    // plus two extra rows for B and C, each dated with the article's latest
                    // movement date.
                    foreach (DataRow Row3 in dtCur.Rows)
                    {
                        DataRow drV = dtFinal.NewRow();
                        if (i > 0)
                        {
                            drV["articulo"] = Row3["articulo"];
                            drV["cliente"] = Row3["cliente"];
                            drV["nombre_cliente"] = Row3["nombre_cliente"];
                            drV["unicom"] = Row3["unidades"];
                            drV["poblacion"] = Row3["poblacion"];
                            drV["provincia"] = Row3["provincia"];
                            if (dtCurUltimaFecha.Rows.Count > 0)
                            {
                                drV["fecha"] = dtCurUltimaFecha.Rows[0]["fecha"];
                            }
                            dtFinal.Rows.Add(drV);
                            dtFinal.AcceptChanges();
                        }
                        i++;
                    }
                }
                // Rows sharing a date end up next to each other. DefaultView.ToTable turns the
                // sorted view into a new table.
                dtFinal.DefaultView.Sort = "fecha ASC, articulo ASC, cliente ASC, albaran ASC ";
                dtFinal = dtFinal.DefaultView.ToTable();

            }
            else
            {
                // Detail mode reads positive sales, positive purchases, and then sales and
                // purchases with negative units, each as one row per lot line. Sales fill unidades
                // (Salidas) and purchases fill unicom (Entradas). Negative lines swap to the other
                // column and have their sign flipped.
                dtAlbVen = albaranesVenta();
                dtAlbCom = albaranesCompra();
                dtAlbReg = albaranesVenta(true);
                dtArt = albaranesCompra(true);
                // Reset to null so that Datos_Acumular adopts the first table as the accumulator.
                dtFinal = null;
                Datos_Acumular(dtAlbVen, ref dtFinal);
                Datos_Acumular(dtAlbCom, ref dtFinal);
                Datos_Acumular(dtAlbReg, ref dtFinal);
                Datos_Acumular(dtArt, ref dtFinal);
                dtFinal.DefaultView.Sort = "fecha ASC, articulo ASC, cliente ASC, albaran ASC ";
                dtFinal = dtFinal.DefaultView.ToTable();
            }
            #endregion

            // Category filtering is applied last, to whichever mode's table was built.
            return AplicarFiltroCategoria(dtFinal);
        }

        /// <summary>
        /// Keeps only the rows whose articulo appears in art_cat under the chosen lot category.
        /// With no category filter, every row is copied. An empty input is returned untouched.
        /// </summary>
        private DataTable AplicarFiltroCategoria(DataTable dades)
        {
            DataTable dtDades = new DataTable();
            DataTable dtTemp = new DataTable();

            // The row count is checked first because CopyToDataTable throws
            // InvalidOperationException on an empty sequence.
            if (dades.Rows.Count > 0)
            {
                // The fragment targets alias al, which is the alias given to art_cat in the query
                // below. An empty fragment means no category was chosen.
                String cFiltroCat = _Filtro_String(_Filtros, _Tipo_Filtro_String.CategoriaLote, "al", "categoria", _Operador_Condicional.And, false);
                if (!String.IsNullOrEmpty(cFiltroCat))
                {
                    DB.SQLExec(
                       " SELECT al.articulo " +
                              $" FROM {DB.SQLDatabase("LOTES", "art_cat")} al " +
                              " WHERE 1=1 " + cFiltroCat, ref dtTemp);

                    // Example: if art_cat returns articles X and Y, rows for X and Y stay and a
                    // row for Z is dropped.
                    List<String> listArt = dtTemp.AsEnumerable().Select(x => x.Field<String>("articulo")).ToList();
                    dtDades = dades.AsEnumerable().Where(x => listArt.Contains(x.Field<String>("articulo"))).__CopyToDataTable();

                }
                else
                    dtDades = dades.AsEnumerable().CopyToDataTable();
                // When nothing matches, the input table itself is emptied and returned, so the
                // result keeps its columns for the sort below. The caller's table is cleared in
                // place.
                if (dtDades.Rows.Count == 0)
                {
                    dtDades = dades;
                    dtDades.Clear();
                }
                dtDades.DefaultView.Sort = "fecha ASC, articulo ASC, cliente ASC, albaran ASC ";
                dtDades = dtDades.DefaultView.ToTable();
            }
            else
                dtDades = dades;

            return dtDades;
        }

        /// <summary>
        /// Rebuilds opening stock from lot movements between the period start and the day before
        /// the range start, or the day before today if no start date is set. Each quantity is
        /// multiplied by the article weight, with a weight of 0 treated as 1. curini holds one
        /// total row per item. The return value is the raw article list, which the caller
        /// overwrites inside the loop.
        /// </summary>
        private DataTable inventarioLotes(out DataTable curini)
        {
            // Default end of the rebuild window when no range start is known: yesterday.
            var ldFechaFinal = DateTime.Today.AddDays(-1);

            // ldFechaDesde is nullable, so .Value throws if it is null; the null check guards
            // against that.
            if (ldFechaDesde != null) ldFechaFinal = ldFechaDesde.Value.AddDays(-1);
            // Both date filters are set on the Lote object before _Inventa_Lotes is called. The
            // window runs from the period start to ldFechaFinal, both ends included, because the
            // conditions use >= and <=.
            Lote oLote = new Lote();
            oLote._FiltroFechaInicial = " AND lt.fecha >= " + DB.SQLString(ldPeriodoIni.ToString());
            oLote._FiltroFechaFinal = " AND lt.fecha <= " + DB.SQLString(ldFechaFinal.ToString());
            var datosArticulos = new DataTable();
            var datosMovimientResum = new DataTable();

            // The result must carry articulo and unidades columns, because the join below reads
            // them.
            datosMovimientResum = oLote._Inventa_Lotes("", Lote.InventaLotesTipo._Todos);

            // Fetches every lot-tracked article in ARTLOT with its name, registration and weight.
            // The inner join drops ARTLOT entries that have no matching article.
            DB.SQLExec(
                       " SELECT al.articulo " +
                            " ,a.nombre AS definicion" +
                              ",al.registro AS registro" +
                              ",CAST([master].dbo.val(A.PESO) as decimal) as peso" +
                              $" FROM {DB.SQLDatabase("LOTES", "ARTLOT")} al" +
                              $" INNER JOIN {DB.SQLDatabase("GESTION", "articulo")} a ON a.codigo = al.articulo ", ref datosArticulos);
            // Inner join on articulo, so articles with no lot movement in the window are left out
            // of curini. Example: 12 units with peso 0 count as 12, and with peso 5 count as 60.
            var cod_articuloRegistro = datosArticulos.AsEnumerable()
                          .Join(datosMovimientResum.AsEnumerable(),
                          a => new { articulo = a.Field<string>("articulo") },
                          b => new { articulo = b.Field<string>("articulo") },
                          (a, b) => new
                          {
                              articulo = a.Field<string>("articulo"),
                              definicion = a.Field<string>("definicion"),
                              registro = a.Field<string>("registro"),
                              unidades = (a.Field<decimal>("peso") != 0.00M ? a.Field<decimal>("peso") : 1.00M) * b.Field<decimal>("unidades"),
                          }).__CopyToDataTable();
            // Merges several movement rows of the same article into one. For example, rows of 60
            // and 15 give 75.
            curini = (from item in cod_articuloRegistro.AsEnumerable()
                          group item by new { articulo = item.Field<string>("articulo") }
                              into g
                          select new
                          {
                              articulo = g.Key.articulo,
                              definicion = g.Max(x => x.Field<string>("definicion")),
                              registro = g.Max(x => x.Field<string>("registro")),
                              unidades = g.Sum(x => x.Field<decimal>("unidades")),
                          }).__CopyToDataTable();
            return datosArticulos;
        }
        /// <summary>
        /// Reads opening stock at the period start from the lot opening table, one row per article.
        /// Each line is multiplied by the article weight when weights are on and the weight is
        /// nonzero, else by litros when that is nonzero, else by 1. Example with weights off: 10
        /// units at 5 litros give 50.
        /// </summary>
        private DataTable inventarioInicial()
        {
            DataTable tabla = new DataTable();
            // Stock lines with zero units are excluded, and _cFiltro adds the date and warehouse
            // conditions on alias l.
            DB.SQLExec("SELECT l.articulo, max(a.nombre) as definicion, max(al.registro) as registro, max(al.categor) as categoria" +
                                                ", sum(l.unidades*" + DB.SQLIif("a.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "[master].dbo.val(a.peso)", DB.SQLIif("a.litros <> 0", "[master].dbo.val(a.litros)", "1")) + ") as unidades" +
                                                " FROM ((( " + DB.SQLDatabase("LOTES", "LTSTINI") + " l " +
                                               "LEFT JOIN " + DB.SQLDatabase("GESTION", "stockini") + " s ON l.empresa = s.empresa AND l.almacen = s.almacen AND l.fecha = s.fecha AND l.linia = s.linia ) " +
                                               "LEFT JOIN " + DB.SQLDatabase("GESTION", "articulo") + " a on s.articulo=a.codigo ) " +
                                               "LEFT JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " al ON l.articulo=al.articulo ) " +
                                                " WHERE " + EW_GLOBAL._Consolida("s.EMPRESA", false) + _cFiltro + " and s.unidades <> 0 and l.fecha= " + DB.SQLString(ldPeriodoIni) +
                                                " GROUP BY l.articulo ", ref tabla);
            return tabla;

        }

        /// <summary>
        /// Returns transfer lines per article and registration, weighted by each lot's share of the
        /// line weight. With true, the destination warehouse is filtered and tipo is CES; otherwise
        /// the origin warehouse is filtered and tipo is ADQ. The counterparty columns come back as
        /// spaces.
        /// </summary>
        private DataTable albaranesTraspasoAnual(Boolean tlNegativo = false)
        {
            DataTable tabla = new DataTable();
            String lcAux = String.Empty;
            String lcTipo = String.Empty;
            if (tlNegativo)
            {
                lcAux += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "l", "almdest", _Operador_Condicional.And, false);
                lcTipo = "'CES'";
            }
            else
            {
                lcAux += _Filtro_String(_Filtros, _Tipo_Filtro_String.Almacen, "l", "almorig", _Operador_Condicional.And, false); ;
                lcTipo = "'ADQ'";
            }
            // Example of the weight share: a line of 20 units weighing 100, with a lot of 5 units,
            // contributes (5 / 20) × 100 = 25. Only lines with positive units are read, so the
            // divisor is never zero.
            DB.SQLExec("SELECT a.codigo as articulo, max(a.nombre) as nombre_articulo, sum(" + DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades") + ") as unidades" +
                ", max(a.nombre) as definicion, max(c.fecha) as fecha, space(" + _nLongCuenta + ") as cliente, space(50) as nombre, al.REGISTRO as registro, " +
                " max(" + lcTipo + ") as tipo, space(30) as poblacion, space(30) as provincia, space(80) as fito " +
                ", max(al.categor) as categoria, max(d.numero) as numero " +
                " FROM (((( " + DB.SQLDatabase("LOTES", "LTALBTR") + " l" +
                                " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "d_albatr") + " d on l.empresa+l.numero+str(l.linia,7)= d.empresa+d.numero+str(d.linia,7) ) " +
                                " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "c_albatr") + " c ON d.empresa+d.numero =c.empresa+c.numero) " +
                                " LEFT OUTER JOIN " + DB.SQLDatabase("GESTION", "Articulo") + " a ON d.articulo=a.codigo ) " +
                                " LEFT OUTER JOIN " + DB.SQLDatabase("LOTES", "ARTLOT") + " al ON d.articulo=al.articulo )" +
                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false) + _cFiltro + lcAux +
                "  AND AL.LOTE = 1 AND l.lote <> ''" +
                " AND d.unidades > 0 " +
                "  GROUP BY a.codigo,al.REGISTRO " +
                "  ORDER BY a.codigo ",

                ref tabla);
            return tabla;
        }
        /// <summary>
        /// Returns regularization lines per article and registration. Positive lines count as CES.
        /// Negative lines (true) are multiplied by -1 and labelled ADQ, so both come back positive.
        /// The counterparty columns are spaces.
        /// </summary>
        private DataTable albaranesRegularizacionAnual(Boolean tlNegativo = false)
        {
            DataTable tabla = new DataTable();
            String lcAux = String.Empty;
            String lcExprSelect = String.Empty;
            String lcTipo = String.Empty;
            if (tlNegativo)
            {
                lcAux += " AND d.unidades < 0 ";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades") + " * (-1)";
                lcTipo = "'ADQ'";
            }
            else
            {
                lcAux += " AND d.unidades > 0 ";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades");
                lcTipo = "'CES'";
            }
            // Lot rows link to detail lines through a concatenated key of company, number and line
            // number, with the line number formatted by str(…, 7).
            DB.SQLExec("SELECT a.codigo as articulo, max(a.nombre) as nombre_articulo, sum(" + lcExprSelect +


                       $") as unidades, max(a.nombre) as definicion, max(c.fecha) as fecha, space({_nLongCuenta}) as cliente, space(50) as nombre, al.REGISTRO as registro, " +
                       " max(" + lcTipo + ") as tipo, space(30) as poblacion, space(30) as provincia, space(80) as fito " +
                ", max(al.categor) as categoria, max(d.numero) as numero " +

                $" FROM (((( {DB.SQLDatabase("LOTES", "LTALBRE")} l LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "d_albare")} d on l.empresa + l.numero + str(l.linia, 7) = d.empresa + d.numero + str(d.linia, 7) ) " +
                $" LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "c_albare")} c ON d.empresa+d.numero =c.empresa+c.numero) " +
                $" LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "Articulo")} a ON d.articulo=a.codigo )" +
                $" LEFT OUTER JOIN {DB.SQLDatabase("LOTES", "ARTLOT")} al ON d.articulo=al.articulo )" +


                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false) + _cFiltro +
                lcAux +
                "AND AL.LOTE = 1 AND l.lote <> ''" +
                "  GROUP BY a.codigo,al.REGISTRO " +
                "  ORDER BY a.codigo ",
                ref tabla);
            return tabla;
        }
        /// <summary>
        /// Returns purchase lines per article, registration and supplier. The supplier code is
        /// returned as cliente, and its name, town and province are padded to fixed widths.
        /// Positive lines give ADQ; negative lines are flipped to positive and labelled CES.
        /// </summary>
        private DataTable albaranesCompraAnual(Boolean tlNegativo = false)
        {
            DataTable tabla = new DataTable();
            String lcAux = String.Empty;
            String lcExprSelect = String.Empty;
            String lcTipo = String.Empty;
            if (tlNegativo)
            {
                lcAux += " AND d.unidades < 0 ";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades") + " * (-1)";
                lcTipo = "'CES'";
            }
            else
            {
                lcAux += " AND d.unidades > 0 ";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades");
                lcTipo = "'ADQ'";
            }
            DB.SQLExec("SELECT a.codigo as articulo, max(a.nombre) as nombre_articulo, sum(" + lcExprSelect +
                ") as unidades, max(a.nombre) as definicion, max(d.fecha) as fecha, max(d.proveedor) as cliente, " + DB.SQLPadl(DB.SQLNvl("LEFT(max(cli.nombre),50)", "''"), 50) + " as nombre, " +

                " max(al.registro) as registro, " +
                " max(" + lcTipo + ") as tipo, " + DB.SQLPadl(DB.SQLNvl("max(cli.poblacion)", "''"), 30) + " as poblacion, " + DB.SQLPadl(DB.SQLNvl("max(cli.provincia)", "''"), 30) + " as provincia, SPACE(80) as fito" +
                                ", max(al.categor) as categoria, max(d.numero) as numero " +

                $" FROM ((((( {DB.SQLDatabase("LOTES", "LTALBCO")} l LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "d_albcom")} d" +
                        " ON l.empresa=d.empresa and l.numero=d.numero and l.proveedor=d.proveedor and l.linia=d.linia )" +
                        $" LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "c_albcom")} c " +
                        $" ON d.empresa+d.proveedor+d.numero = c.empresa+c.proveedor+c.numero ) LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "proveed")} cli ON d.proveedor=cli.codigo)" +
                        $" LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "Articulo")} a" +
                        $" ON d.articulo=a.codigo ) LEFT OUTER JOIN {DB.SQLDatabase("LOTES", "ARTLOT")} al ON d.articulo=al.articulo )" +


                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false) + _cFiltro +
                lcAux +
                "AND AL.LOTE = 1 AND l.lote <> ''" +
                "  GROUP BY a.codigo,al.REGISTRO,d.proveedor " +
                "  ORDER BY a.codigo,d.proveedor ",
                ref tabla);
            return tabla;
        }
        /// <summary>
        /// Returns sale lines per article, registration and customer. tipo is APL when the line has
        /// treatment data in d2.fito for this period; otherwise it is CES for positive lines and
        /// ADQ for negative lines, which are flipped to positive. Town and province come from the
        /// delivery address in ENV_CLI.
        /// </summary>
        private DataTable albaranesVentaAnual(Boolean tlNegativo = false)
        {
            DataTable tabla = new DataTable();
            String lcAux = String.Empty;
            String lcExprSelect = String.Empty;
            String lcTipo = String.Empty;
            if (tlNegativo)
            {
                lcAux += " AND d.unidades < 0 ";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades") + " * (-1)";
                lcTipo = DB.SQLIif(DB.SQLNvl("d2.fito", "''") + "<> ''", "'APL'", "'ADQ'");
            }
            else
            {
                lcAux += " AND d.unidades > 0 ";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades");
                lcTipo = DB.SQLIif(DB.SQLNvl("d2.fito", "''") + "<> ''", "'APL'", "'CES'");
            }
            DB.SQLExec("SELECT a.codigo as articulo, max(a.nombre) as nombre_articulo, sum(" + lcExprSelect +
                        ") as unidades, max(a.nombre) as definicion, max(d.fecha) as fecha, " +
                        "d.cliente, " + DB.SQLPadl(DB.SQLNvl("LEFT(max(cli.nombre),50)", "''"), 50) + " as nombre, al.REGISTRO as registro, max(" + lcTipo + ") as tipo," +
                                        DB.SQLPadl(DB.SQLNvl("max(e.poblacion)", "''"), 30) + " as poblacion, " + DB.SQLPadl(DB.SQLNvl("max(e.provincia)", "''"), 30) + " as provincia, " + DB.SQLPadl(DB.SQLNvl("max(d2.fito)", "''"), 80) + " as fito" +
                                        ", max(al.categor) as categoria, max(d.numero) as numero " +
                        $" FROM ((((((( {DB.SQLDatabase("LOTES", "LTALBVE")} l LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "D_ALBVEN")} d on l.empresa=d.empresa and l.numero=d.numero and l.letra=d.letra and l.linia=d.linia ) " +
                        $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "C_ALBVEN")} c on d.empresa+d.numero+d.letra =c.empresa+c.numero+c.letra ) LEFT OUTER JOIN {DB.SQLDatabase("LOTES", "D_ALBVEN2")} d2 ON d.empresa=d2.empresa AND d.numero=d2.numero AND d.letra=d2.letra AND d.linia=d2.linia AND d2.ejercicio={DB.SQLString(lcPeriodo)} ) " +
                        $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "CLIENTES")} cli ON d.cliente=cli.codigo ) LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "ARTICULO")} a ON d.articulo=a.codigo ) " +
                        $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "ENV_CLI")} e ON c.env_cli=e.linea and d.cliente=e.cliente ) LEFT OUTER JOIN {DB.SQLDatabase("LOTES", "ARTLOT ")} al ON d.articulo=al.articulo )" +


                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false) + _cFiltro +
                lcAux +
                " AND AL.LOTE = 1 AND l.lote <> ''" +
                " GROUP BY a.codigo, al.REGISTRO, d.cliente " +
                " ORDER BY a.codigo, d.cliente ",

                ref tabla);
            return tabla;
        }
        /// <summary>
        /// Returns detail-mode sale lines, one row per lot line, without grouping. Both unicom and
        /// unidades are returned: one holds the quantity and the other the literal zero, depending
        /// on the sign. albaran joins the number and the letter, and navigateDocumento splits them
        /// again.
        /// </summary>
        private DataTable albaranesVenta(Boolean tlNegativo = false)
        {
            DataTable tabla = new DataTable();
            String lcAux = String.Empty;
            String lcExprSelect = String.Empty;
            String lcExprSelectPeso = String.Empty;
            String lcTipo = String.Empty;


            if (tlNegativo)
            {
                lcAux += " AND d.unidades < 0 ";
                // Returns: the flipped quantity goes into unicom (Entradas) and unidades is zero.
                lcExprSelectPeso = "00000000.00";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades") + " * (-1)";
                lcTipo = DB.SQLIif(DB.SQLNvl("d2.fito", "''") + "<> ''", "'APL'", "'ADQ'");
            }
            else
            {
                // Ordinary sales: the quantity goes into unidades (Salidas) and unicom is zero.
                lcAux += " AND d.unidades > 0 ";
                lcExprSelectPeso = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades");
                lcExprSelect = "00000000.00";
                lcTipo = DB.SQLIif(DB.SQLNvl("d2.fito", "''") + "<> ''", "'APL'", "'CES'");

            }
            DB.SQLExec("SELECT 'AV' as tipo_documento, c.numero + c.letra as albaran, a.codigo as articulo, a.nombre as nombre_articulo, l.lote as lote, " + lcExprSelect + " as unicom, " + lcExprSelectPeso + " as unidades," +
                " a.nombre as definicion, d.fecha, d.cliente, cli.cif, a.medidas as cat, coalesce(LEFT(cli.nombre, 50), '') as nombre_cliente, coalesce(LEFT(e.direccion, 80), '') as direccion, coalesce(e.codpos, '') as codpos, " +
                DB.SQLPadl(DB.SQLNvl("e.poblacion", "''"), 30) + " as poblacion, " + DB.SQLPadl(DB.SQLNvl("d2.fito", "''"), 80) + " as fito, " +
                DB.SQLPadl(DB.SQLNvl("e.provincia", "''"), 30) + " as provincia," +
                " al.registro as registro, " +
                " a.peso as espeso, a.litros as eslitros, " +
                lcTipo + " as tipo" +

                                        ", al.categor as categoria, d.numero as numero " +

                $" FROM ((((((( {DB.SQLDatabase("LOTES", "LTALBVE")} l LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "d_albven")} d on l.empresa=d.empresa and l.numero=d.numero and l.letra=d.letra and l.linia=d.linia and l.fecha=d.fecha ) " +
                    $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "c_albven")} c on d.empresa+d.numero+d.letra =c.empresa+c.numero+c.letra) LEFT OUTER JOIN {DB.SQLDatabase("LOTES", "D_ALBVEN2")} d2 ON d.empresa=d2.empresa AND d.numero=d2.numero AND d.letra=d2.letra AND d.linia=d2.linia AND d2.ejercicio={DB.SQLString(lcPeriodo)} ) " +
                    $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "clientes")} cli ON d.cliente=cli.codigo) LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "Articulo")} a ON d.articulo=a.codigo) " +
                    $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "ENV_CLI")} e ON c.env_cli=e.linea and d.cliente=e.cliente) LEFT OUTER JOIN {DB.SQLDatabase("LOTES", "ARTLOT")} al ON d.articulo=al.articulo )" +

                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false) + _cFiltro +
                lcAux +
                " AND AL.LOTE=1 AND l.lote <> '' ",

                ref tabla);
            // Orders the lines by date, customer and delivery-note number before they are merged.
            tabla.DefaultView.Sort = "fecha ASC, cliente ASC, numero ASC ";
            tabla = tabla.DefaultView.ToTable();


            return tabla;
        }

        /// <summary>
        /// Returns detail-mode purchase lines, mirroring albaranesVenta. Positive lines fill unicom
        /// (Entradas), and negative lines are flipped into unidades (Salidas). The supplier code is
        /// returned as cliente, albaran is the number followed by two spaces, and tipo_documento AC
        /// routes navigation to the purchase screen.
        /// </summary>
        private DataTable albaranesCompra(Boolean tlNegativo = false)
        {
            DataTable tabla = new DataTable();
            String lcAux = String.Empty;
            String lcExprSelect = String.Empty;
            String lcExprSelectPeso = String.Empty;
            String lcTipo = String.Empty;

            if (tlNegativo)
            {
                lcAux += " AND d.unidades < 0 ";

                lcExprSelect = "00000000.00";
                lcExprSelectPeso = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades") + " * (-1)";
                lcTipo = "'CES'";
            }
            else
            {
                lcAux += " AND d.unidades > 0 ";
                lcExprSelect = DB.SQLIif("d.peso <> 0 and " + (_lPeso == true ? "1=1" : "1=0"), "((l.unidades / d.unidades) * d.peso)", "l.unidades");
                lcExprSelectPeso = "00000000.00";
                lcTipo = "'ADQ'";
            }
            // fito is blank, and the address fields come from the supplier record rather than a
            // delivery address.
            DB.SQLExec("SELECT 'AC' as tipo_documento, c.numero + '  ' as albaran, a.codigo as articulo, a.nombre as nombre_articulo, l.lote as lote, " + lcExprSelect + " as unicom, " + lcExprSelectPeso + " as unidades," +
                " a.nombre as definicion, d.fecha, d.proveedor as cliente, cli.cif, a.medidas as cat, coalesce(LEFT(cli.nombre, 50), '') as nombre_cliente, coalesce(LEFT(cli.direccion, 80), '') as direccion, coalesce(cli.codpost, '') as codpos, " +
                DB.SQLPadl(DB.SQLNvl("cli.poblacion", "''"), 30) + " as poblacion, SPACE( 80 ) as fito, " +
                DB.SQLPadl(DB.SQLNvl("cli.provincia", "''"), 30) + " as provincia," +
                " al.registro as registro, " +
                " a.peso as espeso, a.litros as eslitros, " +
                lcTipo + " as tipo" +


                                        ", al.categor as categoria, d.numero as numero " +
                $" FROM ((((( {DB.SQLDatabase("LOTES", "LTALBCO")} l LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "d_albcom")} d on l.empresa=d.empresa and l.numero=d.numero and l.proveedor=d.proveedor and l.linia=d.linia and l.fecha=d.fecha ) " +
                $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "c_albcom")} c on d.empresa+d.proveedor+d.numero = c.empresa+c.proveedor+c.numero ) LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "proveed")} cli ON d.proveedor=cli.codigo) " +
                $"LEFT OUTER JOIN {DB.SQLDatabase("GESTION", "Articulo")} a ON d.articulo=a.codigo ) LEFT OUTER JOIN {DB.SQLDatabase("LOTES", "ARTLOT")} al ON d.articulo=al.articulo )" +

                " WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false) + _cFiltro +
                lcAux +
                " AND AL.LOTE=1 AND l.lote <> '' ",
                ref tabla);
            tabla.DefaultView.Sort = "fecha ASC, cliente ASC, numero ASC ";
            tabla = tabla.DefaultView.ToTable();
            return tabla;
        }

        /// <summary>
        /// A null input is ignored. The first non-null table becomes the accumulator object itself,
        /// and later tables are merged into it through SQLUnionDatatable. Because the first table
        /// is assigned by reference, merging also changes the table the caller passed first.
        /// </summary>
        private void Datos_Acumular(DataTable tdtDataTable, ref DataTable oDataTable)
        {
            if (tdtDataTable != null)
            {
                if (oDataTable == null)
                {
                    oDataTable = tdtDataTable;
                }
                else
                {
                    DBfunctions.SQLUnionDatatable(ref oDataTable, tdtDataTable);
                }
            }
        }
        /// <summary>
        /// Expands each input row into four rows: the main line, then the address, then the postal
        /// code with the town, then the province. All four carry fechaini and fechafin. tmp must
        /// contain fechaini, fechafin, fecha, definicion, refer, cat, unicom, unidades, nombre,
        /// cif, albaran, direccion, codpos, poblacion and provincia.
        /// </summary>
        private DataTable Trobar_dades_compra(ref DataTable tmp)
        {
            DataTable tabla = new DataTable();
            tabla.Columns.Add("fechaini", typeof(DateTime));
            tabla.Columns.Add("fechafin", typeof(DateTime));
            tabla.Columns.Add("fecha", typeof(DateTime));
            tabla.Columns.Add("articulo", typeof(string));
            tabla.Columns.Add("lote", typeof(string));
            tabla.Columns.Add("cat", typeof(string));
            tabla.Columns.Add("unidades", typeof(Decimal));
            tabla.Columns.Add("unicom", typeof(Decimal));
            tabla.Columns.Add("nombre", typeof(string));
            tabla.Columns.Add("albaran", typeof(string));
            tabla.Columns.Add("cif", typeof(string));


            foreach (DataRow Row in tmp.Rows)
            {
                DataRow dr = tabla.NewRow();
                dr["fechaini"] = Row["fechaini"];
                dr["fechafin"] = Row["fechafin"];
                dr["fecha"] = Row["fecha"];
                // articulo takes the name from definicion, and lote takes the value from refer.
                dr["articulo"] = Row["definicion"];
                dr["lote"] = Row["refer"];
                dr["cat"] = Row["cat"];
                dr["unicom"] = Row["unicom"];
                dr["unidades"] = Row["unidades"];
                dr["nombre"] = Row["nombre"];
                dr["cif"] = Row["cif"];
                dr["albaran"] = Row["albaran"];
                tabla.Rows.Add(dr);
                tabla.AcceptChanges();
                dr = tabla.NewRow();
                dr["fechaini"] = Row["fechaini"];
                dr["fechafin"] = Row["fechafin"];
                dr["lote"] = Row["refer"];
                dr["nombre"] = Row["direccion"];
                tabla.Rows.Add(dr);
                tabla.AcceptChanges();
                dr = tabla.NewRow();
                dr["fechaini"] = Row["fechaini"];
                dr["fechafin"] = Row["fechafin"];
                // Example: codpos 12345 and poblacion Town give 12345-Town.
                dr["nombre"] = Row["codpos"].ToString() + "-" + Row["poblacion"].ToString();
                tabla.Rows.Add(dr);
                tabla.AcceptChanges();
                dr = tabla.NewRow();
                dr["fechaini"] = Row["fechaini"];
                dr["fechafin"] = Row["fechafin"];
                dr["nombre"] = Row["provincia"];
                tabla.Rows.Add(dr);
                tabla.AcceptChanges();
            }
            return tabla;
        }
        #region FiltrosComunes
        /// <summary>
        /// Returns an equality condition on l.fecha. It uses the single date when FechaUnico is
        /// present, and the FechaHasta value otherwise.
        /// </summary>
        private string GetFiltroFecha()
        {
            string lcSql = String.Empty;

            if (_Filtros.ContainsKey("FechaUnico"))
            {
                lcSql = lcSql + "AND l.fecha = " + DB.SQLString(_Filtros["FechaUnico"]);
            }
            else
            {
                lcSql = lcSql + "AND l.fecha = " + DB.SQLString(_Filtros["FechaHasta"]);
            }
            return lcSql;
        }
        /// <summary>
        /// Regroups _dtDades by almacen, articulo, talla, color and lote. Parameter 0 keeps groups
        /// whose unit sum or weight sum is nonzero, parameter 1 keeps groups where both sums are
        /// zero, and any other value keeps the table as it is. Every path then sorts by almacen,
        /// articulo and lote.
        /// </summary>
        private void _Filtrar_Unidades(int tnParametro = 0)
        {
            if (_dtDades == null) return;
            switch (tnParametro)
            {
                case 0:

                    DataTable dtDades = (from item in _dtDades.AsEnumerable()
                                         group item by new { almacen = item.Field<string>("almacen"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote") }
                    into g
                                         where g.Sum(x => x.Field<decimal>("unidades")) != 0 || g.Sum(x => x.Field<decimal>("peso")) != 0
                                         select new
                                         {
                                             almacen = g.Key.almacen,
                                             articulo = g.Key.articulo,
                                             talla = g.Key.talla,
                                             color = g.Key.color,
                                             lote = g.Key.lote,
                                             unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                             peso = g.Sum(x => x.Field<decimal>("peso")),
                                             caducidad = g.Max(x => x.Field<DateTime?>("caducidad")),
                                             coste = g.Max(x => x.Field<decimal>("coste")),
                                         }).__CopyToDataTable();
                    _dtDades = dtDades;
                    dtDades = null;
                    break;
                case 1:
                    DataTable dtDadesMasCeroExist = (from item in _dtDades.AsEnumerable()
                                                     group item by new { almacen = item.Field<string>("almacen"), articulo = item.Field<string>("articulo"), talla = item.Field<string>("talla"), color = item.Field<string>("color"), lote = item.Field<string>("lote") }
                       into g
                                                     where g.Sum(x => x.Field<decimal>("unidades")) == 0 && g.Sum(x => x.Field<decimal>("peso")) == 0
                                                     select new
                                                     {
                                                         almacen = g.Key.almacen,
                                                         articulo = g.Key.articulo,
                                                         talla = g.Key.talla,
                                                         color = g.Key.color,
                                                         lote = g.Key.lote,
                                                         unidades = g.Sum(x => x.Field<decimal>("unidades")),
                                                         peso = g.Sum(x => x.Field<decimal>("peso")),
                                                         caducidad = g.Max(x => x.Field<DateTime?>("caducidad")),
                                                         coste = g.Max(x => x.Field<decimal>("coste")),
                                                     }).__CopyToDataTable();
                    _dtDades = dtDadesMasCeroExist;
                    dtDadesMasCeroExist = null;
                    break;
                default:
                    break;
            }
            _dtDades.DefaultView.Sort = "almacen ASC, articulo ASC, lote ASC ";
            _dtDades = _dtDades.DefaultView.ToTable();
        }
        #endregion
        #region Controls
        /// <summary>
        /// After the base defaults run, both ends of the date range are set to today.
        /// toControlsFiltros must contain txtFechaDesdeHasta and toControlsOpciones must not be
        /// null; otherwise the lookup or the cast throws.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            String lcToday = DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate);
            txtFechaDesdeHasta oFechaDesdeHasta = (txtFechaDesdeHasta)(toControlsFiltros["txtFechaDesdeHasta"]);
            oFechaDesdeHasta._Desde = lcToday;
            oFechaDesdeHasta._Hasta = lcToday;

            if (toControlsOpciones.ContainsKey("nudSpinner"))
            {
                NumericUpDown nudSpinner = (NumericUpDown)toControlsOpciones["nudSpinner"];

                //Si no hacemos este remove, el evento se lanza dos veces
                nudSpinner.ValueChanged -= new EventHandler(loSpinner_ValueChanged);
                nudSpinner.ValueChanged += new EventHandler(loSpinner_ValueChanged);
                // The spinner accepts whole numbers from 0 to 999.
                nudSpinner.Maximum = 999;
                nudSpinner.Minimum = 0;
                nudSpinner.DecimalPlaces = 0;
            }
        }
        /// <summary>
        /// Resets a negative spinner value to zero and redraws the control.
        /// </summary>
        private void loSpinner_ValueChanged(Object sender, EventArgs e)
        {
            NumericUpDown nudSpinner = (NumericUpDown)sender;
            if (nudSpinner.Value < 0)
            {
                nudSpinner.Value = 0;
                nudSpinner.Refresh();
            }
        }
        #endregion Controls

        #region Validación
        /// <summary>
        /// Reloads both options into the fields, so members read afterwards see the current
        /// options. Transfer notes are allowed only together with the annual mode.
        /// </summary>
        public override bool _Valid()
        {
            _Error_Message = String.Empty;
            _lAnual = _Opcion_Logico("lAnual");
            _lIncluirAlbaranes = _Opcion_Logico("lIncluiralbaranesde");
            if (!_lAnual && _lIncluirAlbaranes)
            {
                _Error_Message = "La opción de incluir albaranes de traspaso sólo es compatible con la opción anual.";
                return false;
            }
            return true;
        }
        #endregion Validación
        #region NavigateButtons
        /// <summary>
        /// Article navigation is always offered. Document navigation is offered only in detail
        /// mode, where rows carry albaran and tipo_documento.
        /// </summary>
        public override Dictionary<String, String> _NavigateButtons
        {
            get
            {
                Dictionary<String, String> lDiccionarioNavigate = new Dictionary<String, String>();
                lDiccionarioNavigate.Add("Articulo", "Ver artículo");
                if (!_lAnual)
                {
                    lDiccionarioNavigate.Add("Albaran", "Ver documento");
                }
                return lDiccionarioNavigate;
            }
            // Assigned values go to the base, but the getter above always builds its own
            // dictionary.
            set
            {
                base._NavigateButtons = value;
            }
        }
        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            // A null row or an unknown key does nothing.
            if (trRow == null) return;
            switch (tcKeyNavigate)
            {
                case "Albaran":
                    #region Albaran
                    navigateDocumento(trRow);
                    break;
                #endregion Albaran
                case "Articulo":
                    #region Articulo
                    navigateArticulo(trRow);
                    break;
                    #endregion Articulo
            }
        }

        /// <summary>
        /// Annual rows keep the code in articulo2, which is set only on summary rows. Extra
        /// counterparty rows therefore leave it empty, and nothing opens.
        /// </summary>
        private void navigateArticulo(DataRow trRow)
        {
            var articulo = String.Empty;
            if (_lAnual) { articulo = Convert.ToString(trRow["articulo2"]); }
            else { articulo = Convert.ToString(trRow["articulo"]); }

            if (!String.IsNullOrWhiteSpace(articulo))
            {
                _Navegar(Pantalla.Articulo, new List<String> { articulo });
            }
        }
        /// <summary>
        /// Opens the source document of a detail row using the current company. AC passes albaran
        /// and the supplier code. AV splits albaran into its first ten characters and the
        /// remainder, so 0000012345A gives 0000012345 and A; an AV albaran shorter than ten
        /// characters makes Substring throw. Other types, or a blank company or albaran, do
        /// nothing.
        /// </summary>
        private void navigateDocumento(DataRow trRow)
        {
            String lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            var tipo_documento = Convert.ToString(trRow["tipo_documento"]);
            String lcFactura = Convert.ToString(trRow["albaran"]);
            String lcCliente = Convert.ToString(trRow["cliente"]);

            if (!String.IsNullOrWhiteSpace(lcEmpresa)
                && !String.IsNullOrWhiteSpace(lcFactura))
            {
                switch (tipo_documento.Trim())
                {
                    case "AC":
                        _Navegar(Pantalla.FactuCom, new List<String> { lcEmpresa, lcFactura, lcCliente });
                        return;
                    case "AV":
                        _Navegar(Pantalla.Factuven, new List<String> { lcEmpresa, lcFactura.Substring(0, 10), lcFactura.Substring(10) });
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Resolves the range in order: explicit FechaDesde and FechaHasta first. Only if both are
        /// missing does it fall back to FechaUnico as a one-day range, then the earliest and latest
        /// FechaLista entries, then the whole period. If only one bound is set, the other stays
        /// null, and a FechaLista entry holding null leaves both null.
        /// </summary>
        private void FechaDesdeFechaHasta(out DateTime? ldFechaDesde, out DateTime? ldFechaHasta)
        {
            ldFechaDesde = _Filtro_Fecha("FechaDesde");
            ldFechaHasta = _Filtro_Fecha("FechaHasta");
            if (ldFechaDesde == null && ldFechaHasta == null)
            {
                if (_Filtros.ContainsKey("FechaUnico"))
                {
                    ldFechaDesde = Convert.ToDateTime(_Filtros["FechaUnico"].ToString());
                    ldFechaHasta = ldFechaDesde;
                }
                else if (_Filtros.ContainsKey("FechaLista"))
                {
                    object LeerDato = null;
                    List<String> lcFechaLista = new List<String>();
                    _Filtros.TryGetValue("FechaLista", out LeerDato);
                    if (LeerDato != null)
                    {
                        // FechaLista must hold a List<String>; any other type makes the cast
                        // throw. Min and Max compare the strings before they are converted to
                        // dates.
                        lcFechaLista = (List<String>)LeerDato;
                        ldFechaDesde = Convert.ToDateTime(lcFechaLista.Min(date => date));
                        ldFechaHasta = Convert.ToDateTime(lcFechaLista.Max(date => date));
                    }
                }
                else
                {
                    // With no date filter at all, the period bounds become the range.
                    ldFechaDesde = Convert.ToDateTime(ldPeriodoIni);
                    ldFechaHasta = Convert.ToDateTime(ldPeriodoFin);
                }
            }
        }
        #endregion NavigateButtons
    }
}
