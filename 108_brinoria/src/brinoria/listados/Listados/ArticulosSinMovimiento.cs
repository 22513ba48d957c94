/*
 * Lists active articles that had no delivery-note movement in the filtered period, with their
 * current stock and its valuation at last cost. _DataTable builds the shared article filter in
 * _cFiltros and reads the options, then runs three steps in order. _Consultar_Datos loads the
 * article catalogue and drops every article found in the sales and/or purchase delivery-note
 * lines. _Calcular_Stock gets today's stock under the same filter, and _Preparar_Listado joins the
 * two, filters, sorts and totals. _cFiltros must be built before either query runs, because both
 * the queries and the stock calculation read it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;
using velnetor;

namespace brinoria.listados.Listados
{
    public class ArticulosSinMovimiento : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Option that switches the output to per-family groups instead of a single totals row.
        /// </summary>
        private bool _lAgrupado;
        /// <summary>
        /// Option to keep articles whose stock is zero or negative. When false, only rows with
        /// stock &gt; 0 survive.
        /// </summary>
        private bool _lNoPositivo;
        /// <summary>
        /// Which movements count, going by the branches below: 0 sales, 1 purchases, 2 both. Any
        /// other value runs neither query, so no article is excluded.
        /// </summary>
        private int _nTipo;

        /// <summary>
        /// SQL condition fragment joined with AND. It is appended to three queries and passed to
        /// the stock calculation, so every one of them must alias the article table as "a".
        /// </summary>
        private string _cFiltros = string.Empty;
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        #region Métodos sobrecargados

        /// <summary>
        /// Getter always returns a fresh map whose "Articulo" key is what _Navigate matches. The
        /// setter passes the value to the base class, so a set value is not what this getter reads
        /// back.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "Articulo", "Ver artículo" },
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Opens the article screen for the row's "articulo" code. A null row, any other key, or a
        /// blank code does nothing.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
            {
                return;
            }

            if (tcKeyNavigate == "Articulo")
            {
                string lcCodigo = Convert.ToString(trRow["articulo"]);

                if (!string.IsNullOrWhiteSpace(lcCodigo))
                {
                    _Navegar(Pantalla.Articulo, new List<string> { lcCodigo });
                }
            }
        }

        /// <summary>
        /// Any dictionary passed in is replaced by this fixed caption map before the base class
        /// applies it.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            tldTranslate = new Dictionary<string, string>
            {
                { "ultima_compra", "Última compra" },
                { "ultima_venta", "Última venta" },
                { "stock", "Stock" },
                { "nombre_articulo", "Nombre artículo" },
                { "ultimo_coste", "Último coste" },
                { "valoracion", "Valoración" }
            };
            base._SetColumnCaptions(tldTranslate);
        }

        public override string _ReportFile
        {
            get
            {
                return "list_articulos_sin_movimiento.report";
            }
        }

        /// <summary>
        /// Each read also rebuilds _dicDefEntidades. That ties the listing column "articulo" to
        /// GESTION ARTICULO.CODIGO, without a company restriction.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> laCols = new List<string>();
                laCols.Add("articulo"); //Columna que tiene el texto del dato a mostrar.
                laCols.Add("nombre_articulo");
                laCols.Add("ultima_compra");
                laCols.Add("ultima_venta");
                laCols.Add("stock");
                laCols.Add("ultimo_coste");
                laCols.Add("valoracion");


                _dicDefEntidades = new Dictionary<string, interficies.IDefEntidad>();

                #region Lista de identificadores de detalle (opcional)
                _dicDefEntidades.Add("articulo", new brinoria.listados.Clases.DefEntidad()
                {
                    _DB = "GESTION",
                    _Tabla = "ARTICULO",
                    _Campo = "CODIGO",
                    _Relacion = "",
                    _Empresa = false
                }); //Clave = Nombre Columna listado (NO Nombre Columna SQL)
                #endregion
                return laCols;
            }
        }

        /// <summary>
        /// Masks go into ExtendedProperties with Add, which throws on an existing key. So this must
        /// run once per result table.
        /// </summary>
        public override void _SetColumnMasks()
        {
            if (_Resultados == null) return;

            foreach (DataColumn ldcColumn in _Resultados.Columns)
            {
                switch (ldcColumn.ColumnName.ToString().Trim())
                {
                    case ("stock"):
                        ldcColumn.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case ("ultimo_coste"):
                        ldcColumn.ExtendedProperties.Add("Mascara", _Mascara_Precios);
                        break;
                    case ("valoracion"):
                        ldcColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }
        #endregion

        /// <summary>
        /// Filters come first because _Consultar_Datos and _Calcular_Stock both read _cFiltros. The
        /// options must also be read before _Consultar_Datos, which branches on _nTipo.
        /// </summary>
        public override DataTable _DataTable()
        {
            _cFiltros = string.Empty;
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "a", "codigo", _Operador_Condicional.And);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "a", "familia", _Operador_Condicional.And);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "a", "marca", _Operador_Condicional.And);
            _cFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "a", "subfamilia", _Operador_Condicional.And);

            _lAgrupado = _Opcion_Logico("lAgrupadoporfamilia");
            _lNoPositivo = _Opcion_Logico("lIncluirstockmenoro");
            _nTipo = _Opcion_Entero("nVentasComprasTodo");

            var dtFinal = _Consultar_Datos();
            var dtStock = _Calcular_Stock();
            return _Preparar_Listado(dtFinal, dtStock);
        }

        /// <summary>
        /// Left-joins articles to stock on trimmed code, so each article yields one row per
        /// matching stock row, or one row with stock 0 if none match. Example: ultimo_coste 2.50
        /// and TOTAL 4 give valoracion 10.00.
        /// </summary>
        private DataTable _Preparar_Listado(DataTable ldtFinal, DataTable ldtStock)
        {
            ldtFinal = ldtFinal.AsEnumerable()
                .GroupJoin(ldtStock.AsEnumerable(),
                    p => new
                    {
                        articulo = p.Field<string>("articulo").Trim()
                    },
                    p1 => new
                    {
                        articulo = p1.Field<string>("ARTICULO").Trim()
                    },
                    (a, leftJoin) => new
                    {
                        a,
                        leftJoin
                    })
                .SelectMany(a => a.leftJoin.DefaultIfEmpty(), (a, c) => new
                {
                    articulo = a.a.Field<string>("articulo"),
                    nombre_articulo = a.a.Field<string>("nombre_articulo"),
                    familia = a.a.Field<string>("familia"),
                    nombre_familia = a.a.Field<string>("nombre_familia"),
                    ultima_compra = a.a.Field<DateTime?>("ultima_compra"),
                    ultima_venta = a.a.Field<DateTime?>("ultima_venta"),
                    ultimo_coste = a.a.Field<decimal>("ultimo_coste"),
                    stock = c == null ? 0.0m : c.Field<decimal>("TOTAL"),
                    valoracion = (a.a.Field<decimal>("ultimo_coste") * (c == null ? 0.0m : c.Field<decimal>("TOTAL")))
                })
                .__CopyToDataTable();

            // CopyToDataTable throws on an empty row array. So when nothing has positive stock,
            // the rows are cleared instead, which keeps the table's columns.
            if (!_lNoPositivo)
            {
                var lstNegativo = ldtFinal.Select("stock > 0");

                if (lstNegativo.Length != 0)
                {
                    ldtFinal = lstNegativo.CopyToDataTable();
                }
                else
                {
                    ldtFinal.Rows.Clear();
                }
            }

            // Setting the view sort and calling ToTable produces a new table that is physically in
            // article order.
            ldtFinal.DefaultView.Sort = " articulo ASC ";
            ldtFinal = ldtFinal.DefaultView.ToTable();

            if (_lAgrupado)
            {
                // Rows must be ordered by family before grouping so each family's articles are
                // contiguous.
                ldtFinal.DefaultView.Sort = " familia ASC, articulo ASC ";

                ldtFinal = ldtFinal.DefaultView.ToTable();

                // Groups on familia, takes the group text from nombre_familia, and sums stock and
                // valoracion per group.
                ldtFinal = ldtFinal.__Agrupar(new List<string>()
                {
                    "familia"
                }, new List<string>()
                {
                    "nombre_familia"
                }, new List<string>()
                {
                    "stock",
                    "valoracion"
                }, true, "titulo", false);

                // Rows that carry a titulo but no article name get the title copied into
                // nombre_articulo, so it appears in a printed column.
                foreach (DataRow ldrRow in ldtFinal.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["titulo"])) && string.IsNullOrWhiteSpace(Convert.ToString(ldrRow["nombre_articulo"])))
                    {
                        ldrRow["nombre_articulo"] = ldrRow["titulo"];
                    }
                }
            }
            else
            {
                // Ungrouped output gets a totals row summing stock and valoracion.
                ldtFinal = ldtFinal.__Totalizar(new List<string>()
                {
                    "stock",
                    "valoracion"
                });
            }

            return ldtFinal;
        }

        /// <summary>
        /// Returns the catalogue articles with no qualifying movement. Sales and purchase lines are
        /// unioned and collapsed per article, and any article in that set is removed.
        /// </summary>
        private DataTable _Consultar_Datos()
        {
            DataTable ldtFinal = new DataTable();
            DataTable ldtSalidas = new DataTable();
            DataTable ldtEntradas = new DataTable();

            string lcSQL = string.Empty;

            // Only non-deleted articles whose family exists, because the family join is inner.
            // Dates are cast to date to drop the time part. The date filter applies only to the
            // movement queries, not to this catalogue.
            lcSQL = @"SELECT a.familia, f.nombre  AS nomfam, a.codigo AS articulo, a.nombre, 
                              Convert(DATETIME,cast(a.Ult_fecha  AS date)) AS ultima_compra, Convert(DATETIME,cast(a.fecha_ult AS date)) AS ultima_venta, a.cost_ult1 AS ultimo_coste";
            lcSQL += " FROM " + DB.SQLDatabase("GESTION", "articulo") + " a ";
            lcSQL += " INNER JOIN " + DB.SQLDatabase("GESTION", "familias") + " f ON a.familia=f.codigo ";
            lcSQL += " WHERE a.baja = 0 ";
            lcSQL += _cFiltros;

            DB.SQLExec(lcSQL, ref ldtFinal);

            // Sums sold units per article within the date filter and the companies allowed by
            // _Consolida. The literal 00000000.0000 gives entradas a decimal column so it lines up
            // with the purchase query's sums.
            if (_nTipo == 0 || _nTipo == 2) //Ventas o todo
            {
                lcSQL = "SELECT d.articulo, 00000000.0000 as entradas, SUM(d.unidades) as salidas ";
                lcSQL += " FROM ( " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c ";
                lcSQL += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.letra = d.letra) ";
                lcSQL += " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON a.codigo = d.articulo ";
                lcSQL += " WHERE " + EW_GLOBAL._Consolida("c.Empresa");
                lcSQL += " AND a.baja = 0 ";
                lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
                lcSQL += _cFiltros;
                lcSQL += " GROUP BY d.articulo ";
            }
            else
            {
                // WHERE 1 = 2 returns an empty table with the same three columns, so the union and
                // grouping below run unchanged.
                lcSQL = "SELECT articulo, 00000000.0000 as entradas, 00000000.0000 as salidas ";
                lcSQL += " FROM " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " ";
                lcSQL += " WHERE 1 = 2 ";
            }
            DB.SQLExec(lcSQL, ref ldtSalidas);

            if (_nTipo == 1 || _nTipo == 2) //Compras o todo
            {
                lcSQL = "SELECT d.articulo, SUM(d.unidades) as entradas, 00000000.0000 as salidas ";
                lcSQL += " FROM ( " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c ";
                // Purchase header and lines are matched on company, number and supplier.
                lcSQL += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor) ";
                lcSQL += " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " a ON a.codigo = d.articulo ";
                lcSQL += " WHERE " + EW_GLOBAL._Consolida("c.Empresa");
                lcSQL += " AND a.baja = 0 ";
                lcSQL += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", "fecha", _Operador_Condicional.And);
                lcSQL += _cFiltros;
                lcSQL += " GROUP BY d.articulo ";
            }
            else
            {
                lcSQL = "SELECT articulo, 00000000.0000 as entradas, 00000000.0000 as salidas ";
                lcSQL += " FROM " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " ";
                lcSQL += " WHERE 1 = 2 ";
            }
            DB.SQLExec(lcSQL, ref ldtEntradas);

            // Appends the purchase rows to the sales table. An article with both sales and
            // purchases now has two rows.
            DBfunctions.SQLUnionDatatable(ref ldtSalidas, ldtEntradas);

            // Collapses to one row per article, summing both directions. Only the presence of the
            // article is used afterwards.
            var lldtConEntradasSalidas = ldtSalidas.AsEnumerable().GroupBy(item =>
                new
                {
                    articulo = item.Field<string>("articulo")
                }).Select(g => new
                {
                    articulo = g.Key.articulo,
                    entradas = g.Sum(x => x.Field<decimal>("entradas")),
                    salidas = g.Sum(x => x.Field<decimal>("salidas"))
                }).__CopyToDataTable();

            lldtConEntradasSalidas.DefaultView.Sort = " articulo ASC ";
            lldtConEntradasSalidas = lldtConEntradasSalidas.DefaultView.ToTable();

            var entsal = lldtConEntradasSalidas.AsEnumerable().Select(a => a.Field<string>("articulo")).ToList();

            // Keeps catalogue articles whose code is absent from the movement list. Codes are
            // compared exactly as returned, without trimming. Columns are renamed to the listing
            // names used by _Preparar_Listado.
            var _sqlResponse = ldtFinal.AsEnumerable()
                .Where(a => !entsal.Contains(a.Field<string>("articulo"))).Select(a => new
                {
                    articulo = a.Field<string>("articulo"),
                    nombre_articulo = a.Field<string>("nombre"),
                    familia = a.Field<string>("familia"),
                    nombre_familia = a.Field<string>("nomfam"),
                    ultima_compra = a.Field<DateTime?>("ultima_compra"),
                    ultima_venta = a.Field<DateTime?>("ultima_venta"),
                    ultimo_coste = a.Field<decimal>("ultimo_coste"),
                })
                .__CopyToDataTable();

            return _sqlResponse;
        }

        /// <summary>
        /// Stock is computed at today's date whatever the date filter. It is restricted by the same
        /// article condition as the queries, so its rows cover the listed articles.
        /// </summary>
        private DataTable _Calcular_Stock()
        {
            var ldtStock = new DataTable();

            Stock stocks = new Stock
            {
                _Fecha = DateTime.Today,
                _TipoCalculo = Stock.TipoCalculo.Stocks2,
                _Condicion_Configurada = _cFiltros
            };

            stocks._GetStock();

            return stocks._Existencias(false, true, false, false);
        }
    }
}
