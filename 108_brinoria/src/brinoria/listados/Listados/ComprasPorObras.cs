/*
 * Builds a purchase report from delivery-note headers (C_ALBCOM) joined to their lines (D_ALBCOM),
 * laid out as supplier blocks, each split into obra blocks. _DataTable runs one filtered, sorted
 * SQL query and then regroups the rows in memory. Each block gets a bold header row and a bold
 * total row, with detail rows between them: one row per document and article when the
 * "lMostrarlineas" option is on, otherwise one row per document. A final total is added at the
 * end. The same option also sets the ORDER BY and the column list in _ReportColumns, and _Navigate
 * relies on the proveedor and numero values that only detail rows carry.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.listados.Listados
{
    using Listados = brinoria.listados.Clases.Listados;

    public class ComprasPorObras : ListadosCompra
    {

        #region Variables

        /// <summary>
        /// Read once, when the instance is created, from the global variable "wc_empresa". Only
        /// _Navigate uses it, as the first key for opening a document.
        /// </summary>
        string _cEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

        #endregion

        #region ListadosCompra

        /// <summary>
        /// Layout file that the report engine pairs with the columns produced by _DataTable.
        /// </summary>
        public override string _ReportFile { get { return "list_com_obra.report"; } }

        public override DataTable _DataTable()
        {
            DataTable ldtTable = new System.Data.DataTable();
            DataTable ldtData = new DataTable();
            string lcOrderBy;
            /* <-SELECT-> */
            string lcSelect = "";
            /* <-FROM-> */
            string lcFrom = "";
            /* <-WHERE-> */
            string lcWhere = "";
            // The WHERE clause opens with the company consolidation condition. Every filter after
            // it is appended with the And operator, so they depend on this first condition to
            // start the clause.
            lcWhere = string.Format(" WHERE {0}  ", brinoria.@global.EW_GLOBAL._Consolida("c.Empresa", false));
            lcWhere += _DivisaConfig.ObtenerFiltroDivisa("divisa", "c");
            lcWhere += _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha", Listados._Operador_Condicional.And);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Proveedor, "c", "proveedor", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Obra, "c", "obra", Listados._Operador_Condicional.And, false);
            // The familia, subfamilia and marca filters use alias a, the LEFT JOINed ARTICULO
            // table. The articulo filter uses the line table d.
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "a", "familia", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "a", "subfamilia", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "a", "marca", Listados._Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "d", "articulo", Listados._Operador_Condicional.And, false);
            // COALESCE gives 'SIN OBRA' as the obra name when the LEFT JOIN finds no OBRA row, for
            // example when the header has no obra code.
            lcSelect = " c.proveedor,  p.nombre as nom_proveedor, c.obra, COALESCE(o.nombre,'SIN OBRA') as nom_obra, d.articulo, d.definicion AS NOMBRE, ";
            // The in-memory grouping below reads a column named "divisa", so this currency
            // expression, built on alias m, must produce that column. The precio and importe
            // columns hold the main amounts, and divisa_precio and divisa_importe hold the
            // currency amounts.
            lcSelect += " c.numero, c.fecha, d.unidades, " + Divisa._ObtenerSqlDivisa("m", "divisa") + ", d.precio, d.preciodiv as divisa_precio, d.importe, d.importeDiv as divisa_importe ";
            // The INNER JOIN matches lines on empresa, numero and proveedor, so a header with no
            // lines produces no rows at all.
            lcFrom = string.Format(" INNER JOIN {0} d ON c.empresa  = d.empresa AND  c.numero = d.numero AND  c.proveedor = d.proveedor ", DB.SQLDatabase("GESTION", "D_ALBCOM"));
            // The remaining joins are LEFT JOINs, so a missing obra, currency, article or supplier
            // record leaves NULL columns instead of dropping the line.
            lcFrom += string.Format(" LEFT JOIN {0} o ON c.obra = o.codigo ", DB.SQLDatabase("COMUNES", "OBRA"));
            lcFrom += string.Format(" LEFT JOIN {0} m ON c.divisa = m.codigo ", DB.SQLDatabase("GESTION", "MONEDA"));
            lcFrom += string.Format(" LEFT JOIN {0} a ON d.articulo = a.codigo ", DB.SQLDatabase("GESTION", "ARTICULO"));
            lcFrom += string.Format(" LEFT JOIN {0} p ON c.proveedor = p.codigo ", DB.SQLDatabase("GESTION", "PROVEED"));
            // LINQ GroupBy keeps groups in the order of their first element, so this sort
            // (supplier, then obra, then document) fixes the order of the blocks in the output.
            lcOrderBy = "proveedor, obra, numero ";
            // With line detail on, articles are also sorted inside each document, so line rows
            // come out in article order.
            if (_Opcion_Logico("lMostrarlineas", false))
            {
                lcOrderBy += ", articulo";
            }
            // SQLExec fills ldtData through the ref parameter. The query text is assembled only by
            // string.Format, with the main header table aliased as c.
            DB.SQLExec(string.Format("SELECT {0} FROM {1} c {2} {3} ORDER BY {4} ", lcSelect, DB.SQLDatabase("GESTION", "C_ALBCOM"), lcFrom, lcWhere, lcOrderBy), ref ldtData);

            // The output table is laid out independently of the query. codigo and nombre hold a
            // supplier, an obra or an article depending on the row kind, and proveedor is set only
            // on detail rows.
            ldtTable.Columns.Add("proveedor", typeof(string));
            ldtTable.Columns.Add("codigo", typeof(string));
            ldtTable.Columns.Add("nombre", typeof(string));
            ldtTable.Columns.Add("fecha", typeof(string));
            ldtTable.Columns.Add("numero", typeof(string));
            ldtTable.Columns.Add("unidades", typeof(decimal));
            ldtTable.Columns.Add("divisa", typeof(string));
            ldtTable.Columns.Add("precio", typeof(decimal));
            ldtTable.Columns.Add("divisa_precio", typeof(decimal));
            ldtTable.Columns.Add("importe", typeof(decimal));
            ldtTable.Columns.Add("divisa_importe", typeof(decimal));
            // bold marks header and total rows. The final __Totalizar call filters on "bold =
            // false" so that only detail rows are summed and subtotals are not counted twice.
            ldtTable.Columns.Add("bold", typeof(bool));
            // If the query returns no rows, the table keeps only its columns, and __Totalizar
            // still runs on it.
            if (ldtData.Rows.Count > 0)
            {
                // Label used in the obra total rows. It is read from WC_DESOBRA, with "OBRAS"
                // passed as the second argument.
                string lcDesObra = Convert.ToString(EW_GLOBAL._GetVariable("WC_DESOBRA", "OBRAS")).Trim();
                // Grouping by supplier and currency means a supplier with lines in two currencies
                // produces two separate blocks, each with its own header and total. importe and
                // divisa_importe must not be NULL here, because Field<decimal> throws on DBNull.
                var groupProv = from row in ldtData.AsEnumerable()
                                group row by new
                                {
                                    proveedor = row.Field<string>("proveedor"),
                                    divisa = row.Field<string>("divisa")
                                }
                                    into loGroup
                                select new
                                {
                                    _cCodigoProveedor = loGroup.Key.proveedor,
                                    _cCodigoDivisa = loGroup.Key.divisa,
                                    _cNombreProveedor = loGroup.Max(f => f.Field<string>("nom_proveedor")),
                                    _nTotalProveedor = loGroup.Sum(f => f.Field<decimal>("importe")),
                                    _nTotalDivisaProveedor = loGroup.Sum(f => f.Field<decimal>("divisa_importe")),
                                    _oRows = loGroup
                                };

                foreach (var i in groupProv)
                {
                    // Supplier header row: code and name only, no amounts.
                    DataRow ldRow = ldtTable.NewRow();
                    ldRow["codigo"] = i._cCodigoProveedor;
                    ldRow["nombre"] = i._cNombreProveedor;
                    ldRow["bold"] = true;
                    ldtTable.Rows.Add(ldRow);
                    // grupo por obras
                    var groupObras = from row in i._oRows.AsEnumerable()
                                     group row by new
                                     {
                                         // The supplier group already shares one currency, so in
                                         // practice this splits it by obra alone. Rows with a NULL
                                         // obra form a single group of their own.
                                         obra = row.Field<string>("obra"),
                                         divisa = row.Field<string>("divisa")
                                     }
                              into loGroup
                                     select new
                                     {
                                         _cCodigoDivisa = loGroup.Key.divisa,
                                         _cCodigoObra = loGroup.Key.obra,
                                         _cNombreObra = loGroup.Max(f => f.Field<string>("nom_obra")),
                                         _nTotalObra = loGroup.Sum(f => f.Field<decimal>("importe")),
                                         _nTotalDivisaObra = loGroup.Sum(f => f.Field<decimal>("divisa_importe")),
                                         _oRows = loGroup
                                     };
                    foreach (var l in groupObras)
                    {
                        // Obra header row, where nombre is 'SIN OBRA' when no OBRA record matched.
                        ldRow = ldtTable.NewRow();
                        ldRow["codigo"] = l._cCodigoObra;
                        ldRow["nombre"] = l._cNombreObra;
                        ldRow["bold"] = true;
                        ldtTable.Rows.Add(ldRow);
                        // Same option that was checked for the ORDER BY, so line rows arrive
                        // already sorted by article.
                        if (_Opcion_Logico("lMostrarlineas", false))
                        {
                            var groupLineas = from row in l._oRows.AsEnumerable()
                                              group row by new
                                              {
                                                  // Lines of the same document with the same article
                                                  // are merged into one row. Units and amounts are
                                                  // summed, but prices use a plain average. Example: 2
                                                  // units at 10 and 3 units at 20 give unidades 5,
                                                  // precio 15 and importe 80.
                                                  numero = row.Field<string>("numero"),
                                                  articulo = row.Field<string>("articulo"),
                                                  divisa = row.Field<string>("divisa")
                                              }
                                      into loGroup
                                              select new
                                              {
                                                  _nNumero = loGroup.Key.numero,
                                                  _cArticulo = loGroup.Key.articulo,
                                                  _cCodigoDivisa = loGroup.Key.divisa,
                                                  _cNombreArticulo = loGroup.Max(f => f.Field<string>("nombre")),
                                                  _cFecha = loGroup.Max(f => f.Field<DateTime>("fecha")).ToString(EW_GLOBAL._CustomFormatDate),
                                                  _nTotalUnidades = loGroup.Sum(f => f.Field<decimal>("unidades")),
                                                  _nPrecioArticulo = loGroup.Average(f => f.Field<decimal>("precio")),
                                                  _nPrecioDivisaArticulo = loGroup.Average(f => f.Field<decimal>("divisa_precio")),
                                                  _nTotalArticulo = loGroup.Sum(f => f.Field<decimal>("importe")),
                                                  _nTotalDivisaArticulo = loGroup.Sum(f => f.Field<decimal>("divisa_importe")),
                                              };
                            //lineas
                            foreach (var o in groupLineas)
                            {
                                ldRow = ldtTable.NewRow();
                                // proveedor is copied to detail rows so that _Navigate can find
                                // the document from the selected row.
                                ldRow["proveedor"] = i._cCodigoProveedor;
                                ldRow["codigo"] = o._cArticulo;
                                ldRow["nombre"] = o._cNombreArticulo;
                                ldRow["fecha"] = o._cFecha;
                                ldRow["numero"] = o._nNumero;
                                ldRow["unidades"] = o._nTotalUnidades;
                                ldRow["divisa"] = o._cCodigoDivisa;
                                ldRow["precio"] = o._nPrecioArticulo;
                                ldRow["divisa_precio"] = o._nPrecioDivisaArticulo;
                                ldRow["importe"] = o._nTotalArticulo;
                                ldRow["divisa_importe"] = o._nTotalDivisaArticulo;
                                ldRow["bold"] = false;
                                ldtTable.Rows.Add(ldRow);

                            };
                        }
                        else
                        {
                            // albaranes
                            var groupAlbCom = from row in l._oRows.AsEnumerable()
                                              group row by new
                                              {
                                                 // Document mode: one row per delivery note, holding
                                                 // the sum of its lines. codigo and nombre stay empty
                                                 // on these rows.
                                                 numero = row.Field<string>("numero"),
                                                 divisa = row.Field<string>("divisa")
                                              }
                                              into loGroup
                                              select new
                                              {
                                                 _nNumero = loGroup.Key.numero,
                                                 _cCodigoDivisa = loGroup.Key.divisa,
                                                 _oFecha = loGroup.Max(f => f.Field<DateTime>("fecha")).ToString(EW_GLOBAL._CustomFormatDate),
                                                 _nTotalAlbaran = loGroup.Sum(f => f.Field<decimal>("importe")),
                                                 _nTotalDivisaAlbaran = loGroup.Sum(f => f.Field<decimal>("divisa_importe")),
                                              };
                            foreach (var q in groupAlbCom)
                            {
                                ldRow = ldtTable.NewRow();
                                ldRow["proveedor"] = i._cCodigoProveedor;
                                ldRow["fecha"] = q._oFecha;
                                ldRow["numero"] = q._nNumero;
                                ldRow["divisa"] = q._cCodigoDivisa;
                                ldRow["importe"] = q._nTotalAlbaran;
                                ldRow["divisa_importe"] = q._nTotalDivisaAlbaran;
                                ldRow["bold"] = false;
                                ldtTable.Rows.Add(ldRow);
                            }
                        }
                        // Obra total row. For example, with the label "OBRAS" and obra "O1",
                        // nombre becomes "TOTAL OBRAS O1".
                        ldRow = ldtTable.NewRow();
                        ldRow["nombre"] = String.Format("TOTAL {0} {1}", lcDesObra, l._cCodigoObra);
                        ldRow["importe"] = l._nTotalObra;
                        // Currency code and currency total are filled only when _DivisaTodas is
                        // false. Otherwise only importe is shown.
                        if (!_DivisaConfig._DivisaTodas)
                        {
                            ldRow["divisa"] = l._cCodigoDivisa;
                            ldRow["divisa_importe"] = l._nTotalDivisaObra;
                        }
                        ldRow["bold"] = true;
                        ldtTable.Rows.Add(ldRow);
                    }
                    // Supplier total row, closing the supplier and currency block after all of its
                    // obra blocks.
                    ldRow = ldtTable.NewRow();
                    ldRow["nombre"] = String.Format("TOTAL PROVEEDOR {0}", i._cCodigoProveedor);
                    ldRow["importe"] = i._nTotalProveedor;
                    if (!_DivisaConfig._DivisaTodas)
                    {
                        ldRow["divisa"] = i._cCodigoDivisa;
                        ldRow["divisa_importe"] = i._nTotalDivisaProveedor;
                    }
                    ldRow["bold"] = true;
                    ldtTable.Rows.Add(ldRow);
                }
            }
            // When _DivisaTodas is set, only importe is totalled, because the blocks may mix
            // currencies. Otherwise divisa_importe is totalled too. __Totalizar returns a new
            // table, which replaces ldtTable.
            if (_DivisaConfig._DivisaTodas)
            {
                ldtTable = ldtTable.__Totalizar(new List<string>() { "importe" }, 2, "TOTAL FINAL", Listados._Operacion_Calculo.Suma, "bold = false");
            }
            else
            {
                ldtTable = ldtTable.__Totalizar(new List<string>() { "importe", "divisa_importe" }, 2, "TOTAL FINAL", Listados._Operacion_Calculo.Suma, "bold = false");
            }
                
            return ldtTable;
        }

        /// <summary>
        /// Builds its own dictionary instead of using the tldTranslate parameter, and renames only
        /// the numero column, to "Documento".
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> lTranslates = new Dictionary<string, string>();
            lTranslates.Add("numero", "Documento");
            base._SetColumnCaptions(lTranslates);
        }

        /// <summary>
        /// Fixed widths for the main columns. Columns not listed are left to whatever the base
        /// class does.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> lTranslates = new Dictionary<string, int>();
            lTranslates.Add("codigo", 100);
            lTranslates.Add("nombre", 300);
            lTranslates.Add("fecha", 100);
            lTranslates.Add("numero", 70);
            lTranslates.Add("importe", 100);
            lTranslates.Add("divisa_importe", 100);

            base._SetColumnWidth(lTranslates);
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Rows without "proveedor", meaning header and total rows, leave lcID empty, so
            // nothing is opened for them.
            if (trRow == null) { return; }
            if (tcKeyNavigate == "Albacom")
            {
                // Convert.ToString turns DBNull into an empty string, so empty cells do not throw
                // here.
                string lNumeroPedido = Convert.ToString(trRow["numero"]);
                string lProveedor = Convert.ToString(trRow["proveedor"]);
                string lcID = string.Empty;
                if (!string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(lProveedor))
                {
                    // The document number is trimmed and left-padded to 10 characters, so "123"
                    // becomes seven spaces followed by "123". It is then passed along with the
                    // company and the supplier.
                    lcID = lNumeroPedido.Trim().PadLeft(10);
                }
                if (!string.IsNullOrWhiteSpace(lcID))
                {
                    _Navegar(Listados.Pantalla.AlbaCom, new List<string>() { _cEmpresa, lcID, lProveedor }, null);
                }
            }
        }

        /// <summary>
        /// The getter always returns a fresh dictionary with a single "Albacom" button. The setter
        /// passes its value to the base class, but this getter does not read it back.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons { get { return new Dictionary<string, string>() { { "Albacom", "Ver documento" } }; } set { base._NavigateButtons = value; } }

        public override List<string> _ReportColumns
        {
            get
            {
                // Every read of this property rebuilds _dicDefEntidades, which defines numero and
                // proveedor as C_ALBCOM fields, with proveedor related to numero.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("numero", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "NUMERO", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("proveedor", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBCOM", _Campo = "PROVEEDOR", _Relacion = "numero", _Empresa = true });

                List<string> _loColumns;
                // Must follow the same option as _DataTable. Line mode adds unidades, precio and
                // divisa_precio, while proveedor and bold are never shown.
                if (_Opcion_Logico("lMostrarlineas", false))
                {
                    _loColumns = new List<string>() { "codigo", "nombre", "fecha", "numero", "unidades", "divisa", "precio", "divisa_precio", "importe", "divisa_importe" };
                }
                else
                {
                    _loColumns = new List<string>() { "codigo", "nombre", "fecha", "numero", "divisa", "importe", "divisa_importe" };
                }
                return _loColumns;
            }
        }


        #endregion
    }
}
