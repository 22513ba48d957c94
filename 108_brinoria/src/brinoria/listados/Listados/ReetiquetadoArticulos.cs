/*
 * Builds a relabelling list of articles by size and colour, with stock, price, description, label
 * format, location and barcode. _DataTable reads two options and then runs three steps.
 * CalcularStock builds the stock table, ConsultarDatos fetches price rows, and PrepararListado
 * copies prices onto the stock rows, then filters and sorts them. The two option fields are shared
 * state: the query branch, the row filters and the report columns all depend on them. The size and
 * colour range fields are written by AsignarFiltroStocks and read only inside CalcularStock. A
 * print action can write a chosen label format into the results, or print the selected rows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using velnetor;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.txtbox.UserControls;
using System.Data.SqlTypes;
using brinoria.objetos;
using brinoria.interficies;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Overrides the Listados hooks for data, columns, captions, masks, navigation and the print
    /// button.
    /// </summary>
    public class ReetiquetadoArticulos : Clases.Listados
    {
        /// <summary>
        /// Size and colour range bounds are filled when AsignarFiltroStocks runs with "Talla" or
        /// "Color". CalcularStock clears them before those calls and uses them only to remove stock
        /// rows that fall outside the range.
        /// </summary>
        string _cTalla_Min = String.Empty;
        string _cTalla_Max = String.Empty;
        string _cColor_Min = String.Empty;
        string _cColor_Max = String.Empty;

        /// <summary>
        /// Set at the start of every _DataTable call. It is read only when PrepararListado drops
        /// stock rows whose quantity is not positive.
        /// </summary>
        bool _lMostrarArticulosConStock;
        /// <summary>
        /// Set at the start of every _DataTable call. It chooses the price-change query in
        /// ConsultarDatos, changes the fallback match and row removal in PrepararListado, and adds
        /// the fecha and pvpanter columns in _ReportColumns.
        /// </summary>
        bool _lSoloArticulosConCambioPrecio;

        public override DataTable _DataTable()
        {
            // The options must be read before either query runs, because ConsultarDatos and
            // PrepararListado both branch on them.
            _lMostrarArticulosConStock = _Opcion_Logico("lMostrararticulosco", false);
            _lSoloArticulosConCambioPrecio = _Opcion_Logico("lSoloarticulosconca", false);



            // The stock table drives the result. Each output row starts as a stock row, so a price
            // row with no matching stock row never appears in the list.
            DataTable ldtStock = CalcularStock();
            DataTable ldtFinal = ConsultarDatos();

            return PrepararListado(ldtFinal, ldtStock);
        }

        /// <summary>
        /// Merges price data into the stock rows and returns one row per stock article, size and
        /// colour, sorted by article, size, colour and tariff.
        /// </summary>
        DataTable PrepararListado(DataTable ldtFinal, DataTable ldtStock)
        {
            // Reshapes the stock table into the output columns. It keeps article, size, colour and
            // the stock total, and fills every price-related column with an empty value, today's
            // date or zero until a match is found.
            ldtStock = ldtStock.AsEnumerable().Select(a => new
            {
                articulo = a.Field<string>("articulo"),
                talla = a.Field<string>("talla"),
                color = a.Field<string>("color"),
                tarifa = string.Empty,
                fecha = DateTime.Today,
                definicion = string.Empty,
                pvpanter = 0.0m,
                pvpnuevo = 0.0m,
                stock = a.Field<decimal>("total"),
                reportetiq = string.Empty,
                ubicacion = string.Empty,
                barras = string.Empty,
                borrar = false
            }).__CopyToDataTable();

            foreach (DataRow lRow in ldtStock.Rows)
            {
                string lcFiltro;
                DataRow[] ldrFilas;

                // The exact match uses the trimmed article, size and colour. Only the first
                // matching row in ldtFinal's order is copied, so if an article has prices in
                // several tariffs, one tariff's values reach the stock row.
                lcFiltro = " articulo = '" + lRow["articulo"].ToString().Trim() + "' and talla = '" + lRow["talla"].ToString().Trim() + "' and color = '" + lRow["color"].ToString().Trim() + "' ";
                ldrFilas = ldtFinal.Select(lcFiltro);
                if (ldrFilas.Length != 0)
                {
                    lRow["tarifa"] = ldrFilas[0]["tarifa"];
                    lRow["fecha"] = ldrFilas[0]["fecha"];
                    lRow["definicion"] = ldrFilas[0]["definicion"];
                    lRow["pvpanter"] = ldrFilas[0]["pvpanter"];
                    lRow["pvpnuevo"] = ldrFilas[0]["pvpnuevo"];
                    lRow["reportetiq"] = ldrFilas[0]["reportetiq"];
                    lRow["ubicacion"] = ldrFilas[0]["ubicacion"];
                    lRow["barras"] = ldrFilas[0]["barras"];
                }
                else
                {
                    // Without an exact match, any price row of the same article is used; in
                    // price-change mode, only one without size and colour. This lets
                    // a size and colour stock row inherit the price of an article priced without
                    // variants. It takes whichever row sorts first in ldtFinal.
                    lcFiltro = " articulo = '" + lRow["articulo"].ToString().Trim() + "' ";
                    // Example: a stock row for article X, size M, colour red, with no exact price
                    // row. In price-change mode it takes only a change recorded for X with blank
                    // size and colour; in the other mode it takes any price row for X.
                    if (_lSoloArticulosConCambioPrecio)
                    {
                        lcFiltro += " and talla = '' and color = '' ";
                    }
                    ldrFilas = ldtFinal.Select(lcFiltro);
                    if (ldrFilas.Length != 0)
                    {
                        lRow["tarifa"] = ldrFilas[0]["tarifa"];
                        lRow["fecha"] = ldrFilas[0]["fecha"];
                        lRow["definicion"] = ldrFilas[0]["definicion"];
                        lRow["pvpanter"] = ldrFilas[0]["pvpanter"];
                        lRow["pvpnuevo"] = ldrFilas[0]["pvpnuevo"];
                        lRow["reportetiq"] = ldrFilas[0]["reportetiq"];
                        lRow["ubicacion"] = ldrFilas[0]["ubicacion"];
                        lRow["barras"] = ldrFilas[0]["barras"];
                    }
                    else
                    {
                        // The flag marks rows that found no price at all. It removes them only in
                        // price-change mode. In the other mode these rows keep the empty
                        // definicion placeholder, and the definicion filter below drops them.
                        lRow["borrar"] = true;
                    }
                }
            }

            // DataTableExtensions.CopyToDataTable throws on an empty row set. The else branch
            // clears the rows instead, so the table keeps its columns when nothing passes the
            // filter.
            if (_lMostrarArticulosConStock)
            {
                DataRow[] ldrFilas;
                ldrFilas = ldtStock.Select(" stock > 0 ");
                if (ldrFilas.Length != 0)
                {
                    ldtStock = ldrFilas.CopyToDataTable();
                }
                else
                {
                    ldtStock.Rows.Clear();
                }
            }
            // Runs after the stock filter, so both filters apply when both options are on.
            if( _lSoloArticulosConCambioPrecio)
            {
                DataRow[] ldrFilas;
                ldrFilas = ldtStock.Select("borrar = false");
                if (ldrFilas.Length != 0)
                {
                    ldtStock = ldrFilas.CopyToDataTable();
                }
                else
                {
                    ldtStock.Rows.Clear();
                }
            }
            // Drops every row with an empty description. A stock row gets a description only from
            // a matched price row, so this step also removes unpriced rows when not in
            // price-change mode. A null definicion does not satisfy the comparison either.
            if (ldtStock.Rows.Count > 0)
            {
                DataRow[] ldrFilas;
                ldrFilas = ldtStock.Select("definicion <> ''");
                if (ldrFilas.Length != 0)
                {
                    ldtStock = ldrFilas.CopyToDataTable();
                }
                else
                {
                    ldtStock.Rows.Clear();
                }
            }

            
            // Setting DefaultView.Sort only changes the view. ToTable copies the sorted rows into
            // a new table, so the returned table itself is in that order.
            ldtStock.DefaultView.Sort = " articulo ASC, talla ASC, color ASC, tarifa ASC ";
            ldtStock = ldtStock.DefaultView.ToTable();

            return ldtStock;
        }

        /// <summary>
        /// Returns the price rows, one per article, size, colour and tariff. Each row carries its
        /// date, previous and new price, description, label format, location and one barcode. Its
        /// source tables depend on the price-change option.
        /// </summary>
        DataTable ConsultarDatos()
        {
            string lcSql = string.Empty;
            string lcFiltrosBase = string.Empty;
            string lcFiltrosTallas = string.Empty;
            string lcFiltrosColores = string.Empty;

            DataTable ldtPrincipal = new DataTable();
            DataTable ldtBarras = new DataTable();

            // These filters use alias A (article table) and are shared by the barcode query and
            // the price queries below.
            lcFiltrosBase += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "A", "familia");
            lcFiltrosBase += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "A", "subfamilia");
            lcFiltrosBase += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "A", "marca");
            lcFiltrosBase += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "A", "codigo", _Operador_Condicional.And, false);

            // Fetches the barcodes. Grouping by article, ERP size and ERP colour, with MAX, keeps
            // one barcode per combination. The left join keeps articles with no barcode, with ''
            // in the barcode, size and colour columns.
            lcSql = "SELECT a.codigo AS articulo, coalesce(b.barras,'') AS barras, coalesce(b.tallaERP,'') AS talla, coalesce(b.colorERP,'') AS color ";
            lcSql += "FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ";
            lcSql += " LEFT JOIN ";
            lcSql += " ( SELECT articulo, tallaERP, colorERP, MAX(barras) AS barras ";
            lcSql += " FROM " + DB.SQLDatabase("GESTION", "BARRAS") + " GROUP BY articulo, tallaERP, colorERP ) B ON ";
            lcSql += " A.CODIGO = B.ARTICULO ";
            lcSql += "WHERE 1=1 " + lcFiltrosBase + " ";
            lcSql += "ORDER BY a.codigo, coalesce(b.barras,''), coalesce(b.tallaERP,''), coalesce(b.colorERP,'') ";
            // The barcode query runs before the tariff, size and colour filters are added, because
            // those filters name alias P, which this query does not have.
            DB.SQLExec(lcSql, ref ldtBarras);


            // The size and colour filters are kept separate from the base filters so the
            // current-price branch can check them on their own.
            lcFiltrosBase += _Filtro_String(_Filtros, _Tipo_Filtro_String.Tarifa, "P", "tarifa");
            lcFiltrosTallas += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "P", "TALLA");
            lcFiltrosColores += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "P", "COLOR");

            if (_lSoloArticulosConCambioPrecio)
            {
                // The date range is applied only to recorded price changes. It filters the change
                // table's fecha column.
                lcFiltrosBase += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "P", "fecha");

                // Reads recorded price changes with a non-zero previous price. For articles with
                // LCOLOR = 1 and actua_colo 0 or 1, size and colour come from the article's size
                // and colour lists, otherwise from the change row itself. The two joins are
                // independent, so one change row is repeated for every size and colour pair. Rows
                // are ordered by modification date.
                lcSql = "SELECT P.articulo, coalesce(T.TALLA,P.TALLA) AS talla, coalesce(C.COLOR,P.COLOR) AS color, " +
                            "P.MODIFIED AS fecha, P.pvpanter, P.pvpnuevo, P.tarifa, " +
                            "A.nombre AS definicion, A.reportetiq, A.ubicacion " +
                        "FROM " +
                            $"((({DB.SQLDatabase("GESTION", "ARTICULO")} A " +
                            $" INNER JOIN {DB.SQLDatabase("GESTION", "CMBPVP")} P ON A.CODIGO = P.ARTICULO) " +
                            $" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_COLO")} C ON P.ARTICULO = C.ARTICULO AND A.LCOLOR = 1 AND (A.actua_colo = 1 OR A.actua_colo = 0)) " +
                            $" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_TALL")} T ON P.ARTICULO = T.ARTICULO AND A.LCOLOR = 1 AND (A.actua_colo = 1 OR A.actua_colo = 0)) " +
                        "WHERE P.pvpanter <> 0 " +
                        lcFiltrosBase + " " + lcFiltrosTallas + " " + lcFiltrosColores + " " +
                        "ORDER BY P.MODIFIED, P.ARTICULO, coalesce(T.TALLA,P.TALLA), coalesce(C.COLOR,P.COLOR), P.tarifa ";

                DB.SQLExec(lcSql, ref ldtPrincipal);
            }
            else
            {
                // Current-price mode, part one. It reads the prices of articles with actua_colo
                // below 2 and repeats them for every size and colour pair from the article lists
                // when LCOLOR = 1; otherwise size and colour are ''. pvpanter is always zero here.
                lcSql = "SELECT P.articulo, COALESCE(T.TALLA,'') AS talla, COALESCE(C.COLOR,'') AS color, " +
                            "[master].dbo.date() AS fecha, 000000.0000 AS pvpanter, P.pvp AS pvpnuevo, P.tarifa,  " +
                            $"A.nombre AS definicion, A.reportetiq, A.ubicacion " +
                        "FROM " +
                            $"((({DB.SQLDatabase("GESTION", "ARTICULO")} A " +
                            $" INNER JOIN {DB.SQLDatabase("GESTION", "PVP")} P ON A.CODIGO = P.ARTICULO) " +
                            $" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_COLO")} C ON P.ARTICULO = C.ARTICULO AND A.LCOLOR = 1 AND (A.actua_colo = 1 OR A.actua_colo = 0)) " +
                            $" LEFT JOIN {DB.SQLDatabase("COMUNES", "ART_TALL")} T ON P.ARTICULO = T.ARTICULO AND A.LCOLOR = 1 AND (A.actua_colo = 1 OR A.actua_colo = 0)) " +
                        $"WHERE a.actua_colo < 2 {lcFiltrosBase}";

                // In this query, size and colour come from joins and are not filtered. So any size
                // filter except one matching a blank size makes the query return nothing. Example:
                // a filter for size M adds 1=2, and only the per-size-and-colour prices below can
                // supply rows.
                if (!string.IsNullOrEmpty(lcFiltrosTallas) && lcFiltrosTallas.ToLower() != " and p.talla = ''")
                {
                    lcSql += " AND 1=2 ";
                }

                if (!string.IsNullOrEmpty(lcFiltrosColores) && lcFiltrosColores.ToLower() != " and p.color = ''")
                {
                    lcSql += " AND 1=2 ";
                }

                DB.SQLExec(lcSql, ref ldtPrincipal);

                DataTable ldtArticulosColoresTallasVarios = new DataTable();
                // Current-price mode, part two. Articles with actua_colo = 2 have prices per size
                // and colour in their own table, so the size and colour filters apply directly to
                // p.talla and p.color.
                lcSql = "SELECT p.articulo, p.talla, p.color, " +
                            "[master].dbo.date() AS fecha, 000000.0000 AS pvpanter, P.pvp AS pvpnuevo, P.tarifa,  " +
                            $"A.nombre AS definicion, A.reportetiq, A.ubicacion " +
                        $"FROM ({DB.SQLDatabase("GESTION", "ARTICULO")} A " +
                            $" INNER JOIN {DB.SQLDatabase("GESTION", "PVPCOL")} P ON A.CODIGO = P.ARTICULO) " +
                        $"WHERE a.actua_colo = 2 {lcFiltrosBase} {lcFiltrosTallas} {lcFiltrosColores} ";

                DB.SQLExec(lcSql, ref ldtArticulosColoresTallasVarios);

                // Combines the per-size-and-colour prices with the first result in ldtPrincipal.
                // The sort then materialises the combined rows in key order.
                DBfunctions.SQLUnionDatatable(ref ldtPrincipal, ldtArticulosColoresTallasVarios);

                ldtPrincipal.DefaultView.Sort = " articulo ASC, talla ASC, color ASC, tarifa ASC ";
                ldtPrincipal = ldtPrincipal.DefaultView.ToTable();
            }

            // Left-joins each price row to the barcode rows on article and trimmed size and
            // colour. A price row with no barcode gets "". A price row matching several barcode
            // rows yields one row per barcode; the final grouping merges those rows again.
            var resultConJoin = ldtPrincipal.AsEnumerable()
                .GroupJoin(
                      ldtBarras.AsEnumerable(),
                      a => new
                      {
                          articulo = a.Field<string>("articulo"),
                          talla = a.Field<string>("talla").Trim(),
                          color = a.Field<string>("color").Trim()
                      },
                      b => new
                      {
                          articulo = b.Field<string>("articulo"),
                          talla = b.Field<string>("talla").Trim(),
                          color = b.Field<string>("color").Trim()
                      },
                      (a, leftJoin) => new { a, leftJoin })
                .SelectMany(
                      a => a.leftJoin.DefaultIfEmpty(),
                      (a, c) => new
                      {
                          articulo = a.a.Field<string>("articulo"),
                          talla = a.a.Field<string>("talla").Trim(),
                          color = a.a.Field<string>("color").Trim(),
                          tarifa = a.a.Field<string>("tarifa"),
                          fecha = a.a.Field<DateTime>("fecha"),
                          definicion = a.a.Field<string>("definicion"),
                          pvpanter = a.a.Field<decimal>("pvpanter"),
                          pvpnuevo = a.a.Field<decimal>("pvpnuevo"),
                          reportetiq = a.a.Field<string>("reportetiq"),
                          ubicacion = a.a.Field<string>("ubicacion"),
                          barras = c != null ? c.Field<string>("barras") : ""
                      }).__CopyToDataTable();


            // Finds the latest date for each article, size, colour and tariff.
            var resultGrouped = resultConJoin.AsEnumerable().GroupBy(item => new
                                                        {
                                                            articulo = item.Field<string>("articulo"),
                                                            talla = item.Field<string>("talla"),
                                                            color = item.Field<string>("color"),
                                                            tarifa = item.Field<string>("tarifa")
                                                        },
                                                        (key, group) => new
                                                        {
                                                            key.articulo,
                                                            key.talla,
                                                            key.color,
                                                            key.tarifa,
                                                            fecha = group.Max(y => y.Field<DateTime>("fecha"))
                                                        }).__CopyToDataTable();

            // Keeps only the rows whose date equals that latest date. Example: two changes for
            // article X, tariff 1, on days D1 < D2 leave only the D2 row. In current-price mode
            // every row has the same SQL date, so all rows pass.
            var result = resultConJoin.AsEnumerable().Join(resultGrouped.AsEnumerable(),
                                            a => new
                                            {
                                                articulo = a.Field<string>("articulo"),
                                                talla = a.Field<string>("talla"),
                                                color = a.Field<string>("color"),
                                                tarifa = a.Field<string>("tarifa"),
                                                fecha = a.Field<DateTime>("fecha")
                                            },
                                            b => new
                                            {
                                                articulo = b.Field<string>("articulo"),
                                                talla = b.Field<string>("talla"),
                                                color = b.Field<string>("color"),
                                                tarifa = b.Field<string>("tarifa"),
                                                fecha = b.Field<DateTime>("fecha")
                                            },
                                            (a, b) => new
                                            {
                                                articulo = a.Field<string>("articulo"),
                                                talla = a.Field<string>("talla"),
                                                color = a.Field<string>("color"),
                                                tarifa = a.Field<string>("tarifa"),
                                                fecha = a.Field<DateTime>("fecha"),
                                                definicion = a.Field<string>("definicion"),
                                                pvpanter = a.Field<decimal>("pvpanter"),
                                                pvpnuevo = a.Field<decimal>("pvpnuevo"),
                                                reportetiq = a.Field<string>("reportetiq"),
                                                ubicacion = a.Field<string>("ubicacion"),
                                                barras = a.Field<string>("barras")
                                            }).__CopyToDataTable();

            // Merges rows that still share a key, such as several barcodes or two changes on the
            // same date. Each column takes its own Max, so one output row can combine values from
            // different source rows. Example: pvpnuevo 10 and 12 give 12.
            return result.AsEnumerable().GroupBy(item => new
                                                        {
                                                            articulo = item.Field<string>("articulo"),
                                                            talla = item.Field<string>("talla"),
                                                            color = item.Field<string>("color"),
                                                            tarifa = item.Field<string>("tarifa")
                                                        },
                                                        (key, group) => new
                                                        {
                                                            key.articulo,
                                                            key.talla,
                                                            key.color,
                                                            key.tarifa,
                                                            fecha = group.Max(y => y.Field<DateTime>("fecha")),
                                                            definicion = group.Max(y => y.Field<string>("definicion")),
                                                            pvpanter = group.Max(y => y.Field<decimal>("pvpanter")),
                                                            pvpnuevo = group.Max(y => y.Field<decimal>("pvpnuevo")),
                                                            reportetiq = group.Max(y => y.Field<string>("reportetiq")),
                                                            ubicacion = group.Max(y => y.Field<string>("ubicacion")),
                                                            barras = group.Max(y => y.Field<string>("barras"))
                                                        }).__CopyToDataTable();
        }

        /// <summary>
        /// Returns stock quantities by article, size and colour as of today. Every size and colour
        /// combination from the article master is added, with zero quantities, so articles with no
        /// stock movements still appear. The size and colour filters are then applied to the table
        /// itself.
        /// </summary>
        DataTable CalcularStock()
        {
            DataTable ldtStock = new DataTable();
            DataTable ldtListado = new DataTable();

            Stock lSrStock;
            string lcFiltro = string.Empty;

            lSrStock = new Stock();
            lSrStock._Fecha = DateTime.Today;
            lSrStock._TipoCalculo = Stock.TipoCalculo.Stocks2;
            AsignarFiltroStocks(lSrStock, "Familia");
            AsignarFiltroStocks(lSrStock, "Subfamilia");
            AsignarFiltroStocks(lSrStock, "Marca");
            AsignarFiltroStocks(lSrStock, "Articulo");
            // Only these five filters are passed to the Stock calculation. Size and colour are
            // applied afterwards, on the returned rows.
            AsignarFiltroStocks(lSrStock, "Almacen");

            lSrStock._GetStock();

            ldtStock = lSrStock._Existencias(false, true, true, true);


            string lcSql;

            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "A", "familia");
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "A", "subfamilia");
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "A", "marca");
            lcFiltro += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "A", "codigo");

            // The size and colour filters sit in the ON clauses of the left joins, not in WHERE.
            // So an article whose sizes all fail the filter still appears once with '' size. Sizes
            // and colours are joined independently, which produces their cross product.
            lcSql = "SELECT a.codigo AS ARTICULO, coalesce(b.talla,'') AS TALLA, coalesce(c.color,'') AS COLOR ";
            lcSql += "FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ";
            lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " B ON A.CODIGO = B.ARTICULO ";
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Talla, "B", "TALLA", _Operador_Condicional.And, false) + " ";
            lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " C ON A.CODIGO = C.ARTICULO ";
            lcSql += _Filtro_String(_Filtros, _Tipo_Filtro_String.Color, "C", "COLOR", _Operador_Condicional.And, false) + " ";
            lcSql += "WHERE 1=1 " + lcFiltro + "  ";
            lcSql += "ORDER BY a.codigo, coalesce(b.talla,''), coalesce(c.color,'') ";

            DB.SQLExec(lcSql, ref ldtListado);

            foreach (DataRow lRow in ldtListado.Rows)
            {

                string lcFiltroBuscarFila;
                // Column lookups in a DataTable are case-insensitive. So these lower-case names
                // match the upper-case columns of the stock table and of this query.
                lcFiltroBuscarFila = " articulo = '" + lRow["articulo"].ToString().Trim() + "' and talla = '" + lRow["talla"].ToString().Trim() + "' and color = '" + lRow["color"].ToString().Trim() + "' ";
                DataRow[] ldrFilas = ldtStock.Select(lcFiltroBuscarFila);

                // Example: article A has sizes S and M, and stock exists only for S. A row for A
                // with size M is added, with TOTAL and every cost column set to 0.
                if (ldrFilas.Length == 0)
                {
                    DataRow ldrEspacio = ldtStock.NewRow();
                    ldrEspacio["ARTICULO"] = lRow["articulo"].ToString().Trim();
                    ldrEspacio["TALLA"] = lRow["talla"].ToString().Trim();
                    ldrEspacio["COLOR"] = lRow["color"].ToString().Trim();
                    ldrEspacio["TOTAL"] = 0.0;
                    ldrEspacio["PMCOMPRA"] = 0.0;
                    ldrEspacio["PMSTOCK"] = 0.0;
                    ldrEspacio["COST_ULT"] = 0.0;
                    ldrEspacio["PMCOMPRAUNI"] = 0.0;
                    ldrEspacio["PMSTOCKUNI"] = 0.0;
                    ldtStock.Rows.Add(ldrEspacio);
                }

            }

            // Cleared on every run so that a size or colour range from an earlier run cannot
            // remove rows now.
            _cTalla_Min = String.Empty;
            _cTalla_Max = String.Empty;
            _cColor_Min = String.Empty;
            _cColor_Max = String.Empty;

            if (ldtStock.Rows.Count > 0)
            {

                // A true result means a size filter was given with a blank value, and the else
                // branch then keeps only rows with no size. Otherwise, rows outside the size range
                // are removed, but only when both ends are set; a one-sided range removes nothing.
                if (!AsignarFiltroStocks(lSrStock, "Talla"))
                {
                    if (!String.IsNullOrWhiteSpace(_cTalla_Min) && !String.IsNullOrWhiteSpace(_cTalla_Max))
                    {
                        string lcTlla_Min = DB.SQLString(_cTalla_Min);
                        string lcTlla_Max = DB.SQLString(_cTalla_Max);
                        // The range check is a string comparison. Example: with range M to S, size
                        // L is below M and XL is above S, so both rows are removed.
                        DataRow[] ldrFilas = ldtStock.Select("TALLA<" + lcTlla_Min + " Or " + "TALLA>" + lcTlla_Max + "");
                        foreach (DataRow lRow in ldrFilas)
                        {
                            // The rows are removed by walking the array Select returned, not the
                            // Rows collection, so removing them does not disturb the loop.
                            ldtStock.Rows.Remove(lRow);
                        }
                    }
                }
                else
                {
                    DataRow[] ldrFilas = ldtStock.Select("TALLA <> '' ");
                    foreach (DataRow lRow in ldrFilas)
                    {
                        ldtStock.Rows.Remove(lRow);
                    }
                }

                // Colour follows the same rules as size: a blank colour filter keeps only rows
                // with no colour, and a range applies only when both ends are set.
                if (!AsignarFiltroStocks(lSrStock, "Color"))
                {
                    if (!String.IsNullOrWhiteSpace(_cColor_Min) && !String.IsNullOrWhiteSpace(_cColor_Max))
                    {
                        string lcColor_Min = DB.SQLString(_cColor_Min);
                        string lcColor_Max = DB.SQLString(_cColor_Max);
                        DataRow[] ldrFilas = ldtStock.Select("COLOR<" + lcColor_Min + " Or " + "COLOR>" + lcColor_Max + "");
                        foreach (DataRow lRow in ldrFilas)
                        {
                            ldtStock.Rows.Remove(lRow);
                        }
                    }
                }
                else
                {
                    DataRow[] ldrFilas = ldtStock.Select("COLOR <> '' ");
                    foreach (DataRow lRow in ldrFilas)
                    {
                        ldtStock.Rows.Remove(lRow);
                    }
                }

            }

            return ldtStock;
        }

        /// <summary>
        /// Resolves one filter type into a minimum and maximum. It checks, in this order, a single
        /// value ("Unico"), a list ("Lista") and a From/To pair ("Desde"/"Hasta"). It writes the
        /// result to the Stock object or, for size and colour, to this class's range fields. It
        /// returns the blank flag.
        /// </summary>
        private bool AsignarFiltroStocks(Stock toStock, string tcTipo_Filtro)
        {
            string lcFiltro_Ini = string.Empty;
            string lcFiltro_Fin = string.Empty;
            string lcFiltro_Aux = string.Empty;
            bool llVacio = false;

            // If the single-value key exists but is blank, llVacio becomes true. Both ends are
            // then blank, but the assignment still runs because llVacio is part of the condition.
            lcFiltro_Aux = FiltroString(tcTipo_Filtro + "Unico", ref llVacio);
            if (!string.IsNullOrWhiteSpace(lcFiltro_Aux) || llVacio)
            {
                lcFiltro_Ini = lcFiltro_Aux;
                lcFiltro_Fin = lcFiltro_Aux;
            }
            else if (!FiltroLista(tcTipo_Filtro, out lcFiltro_Ini, out lcFiltro_Fin))
            {
                lcFiltro_Ini = FiltroString(tcTipo_Filtro + "Desde", ref llVacio);
                // The flag is updated only for keys that exist, so the last one present decides
                // it. Example: Desde blank and Hasta "Z" ends with llVacio false.
                lcFiltro_Fin = FiltroString(tcTipo_Filtro + "Hasta", ref llVacio);
            }

            // The switch is skipped when no filter is set. In that case the Stock bounds and range
            // fields keep their earlier values; CalcularStock clears the size and colour fields
            // before it calls this method.
            if (!string.IsNullOrWhiteSpace(lcFiltro_Ini) || !string.IsNullOrWhiteSpace(lcFiltro_Fin) || llVacio)
            {
                switch (tcTipo_Filtro)
                {
                    case "Familia":
                        {
                            toStock._Familia_Min = lcFiltro_Ini;
                            toStock._Familia_Max = lcFiltro_Fin;
                            break;
                        }
                    case "Subfamilia":
                        {
                            toStock._Subfamilia_Min = lcFiltro_Ini;
                            toStock._Subfamilia_Max = lcFiltro_Fin;
                            break;
                        }
                    case "Marca":
                        {
                            toStock._Marca_Min = lcFiltro_Ini;
                            toStock._Marca_Max = lcFiltro_Fin;
                            break;
                        }
                    case "Articulo":
                        {
                            toStock._Articulo_Min = lcFiltro_Ini;
                            toStock._Articulo_Max = lcFiltro_Fin;
                            break;
                        }
                    case "Almacen":
                        {
                            toStock._Almacen_Min = lcFiltro_Ini;
                            toStock._Almacen_Max = lcFiltro_Fin;
                            break;
                        }
                    case "Talla":
                        {
                            _cTalla_Min = lcFiltro_Ini;
                            _cTalla_Max = lcFiltro_Fin;
                            break;
                        }
                    case "Color":
                        {
                            _cColor_Min = lcFiltro_Ini;
                            _cColor_Max = lcFiltro_Fin;
                            break;
                        }
                }
            }
            return llVacio;
        }


        /// <summary>
        /// Returns the filter's text, or an empty string when the key is missing. It sets tlVacio
        /// only when the key exists, so a missing key leaves the caller's flag as it was.
        /// </summary>
        private string FiltroString(string tcFiltro, ref bool tlVacio)
        {
            string lcRetorno = string.Empty;

            object loFiltro = null;
            _Filtros.TryGetValue(tcFiltro, out loFiltro);
            if (loFiltro != null)
            {
                lcRetorno = Convert.ToString(loFiltro);
                tlVacio = string.IsNullOrWhiteSpace(lcRetorno);
                loFiltro = null;
            }

            return lcRetorno;
        }


        /// <summary>
        /// Returns true only when the list key exists and holds at least one value. The out values
        /// are set to empty first, so they are never unassigned.
        /// </summary>
        private bool FiltroLista(string tcFiltro, out string tcFiltro_Ini, out string tcFiltro_Fin)
        {
            bool llRetorno = false;
            tcFiltro_Ini = string.Empty;
            tcFiltro_Fin = string.Empty;
            object loFiltro = null;
            _Filtros.TryGetValue(tcFiltro + "Lista", out loFiltro);
            if (loFiltro != null)
            {
                List<string> laFiltrados = (List<string>)loFiltro;
                if (laFiltrados.Count > 0)
                {
                    // Min and Max on strings use the default string comparer. This is the order
                    // the list range is taken from.
                    tcFiltro_Ini = laFiltrados.Min();
                    tcFiltro_Fin = laFiltrados.Max();
                    llRetorno = true;
                }
                loFiltro = null;
            }

            return llRetorno;
        }

        /// <summary>
        /// Handles the "Imprimir" action when there are results. If the dialog returns OK with a
        /// label format chosen, that format is written to every row of _ResultadoOriginal and to
        /// each checked grid row. With no format chosen, the given rows are printed. The base
        /// handler runs for every key, after this logic.
        /// </summary>
        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            if (tcKeyNavigate == "Imprimir" && _ResultadoOriginal.Rows.Count > 0)
            {
                gridViewList gvl = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");
                if (gvl != null)
                {
                    ImprimirEtiquetas _iE = new ImprimirEtiquetas();

                    if (_iE._ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {

                        if (!string.IsNullOrWhiteSpace(_iE.etiquetaSeleccionada))
                        {
                            foreach (DataRow dr in _ResultadoOriginal.Rows)
                            {
                                // The format is written to every original row, not only the
                                // checked ones. The grid cells are updated only for rows whose
                                // checkSelec box is ticked.
                                dr["reportetiq"] = _iE.etiquetaSeleccionada;
                            }
                            for (int i = 0; i < gvl.Rows.Count; i++)
                            {
                                if (Convert.ToBoolean(gvl.Rows[i].Cells["checkSelec"].Value))
                                {
                                    gvl.Rows[i].Cells["reportetiq"].Value = _iE.etiquetaSeleccionada;
                                }
                            }
                        }
                        else
                        {
                            _iE.ImprimirFormato(trRowList);
                        }
                    }

                }
            }
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// The "Imprimir" key here must match the key tested in _NavigateChecks.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get { return new Dictionary<string, string> { { "Imprimir", "Imprimir etiquetas" } }; }
        }

        /// <summary>
        /// Lists the report columns in display order. fecha and pvpanter appear only in
        /// price-change mode; in the other mode they hold the query date and zero. These names must
        /// match the columns built in PrepararListado.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                List<string> laRetorno = new List<string>();

                // The entity definitions are rebuilt on every read, which links the article, size,
                // colour and tariff columns to their master tables.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false, });
                _dicDefEntidades.Add("talla", new DefEntidad() { _DB = "COMUNES", _Tabla = "TALLAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false, });
                _dicDefEntidades.Add("color", new DefEntidad() { _DB = "COMUNES", _Tabla = "COLORES", _Campo = "CODIGO", _Relacion = "", _Empresa = false, });
                _dicDefEntidades.Add("tarifa", new DefEntidad() { _DB = "GESTION", _Tabla = "TARIFAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false, });

                if (_lSoloArticulosConCambioPrecio)
                {
                    laRetorno.Add("fecha");
                }

                laRetorno.AddRange(new List<string>(){
                "articulo",
                "definicion",
                "talla",
                "color",
                });

                laRetorno.Add("tarifa");

                if (_lSoloArticulosConCambioPrecio)
                {
                    laRetorno.Add("pvpanter");
                }

                laRetorno.AddRange(new List<string>(){
                "pvpnuevo",
                "stock",
                "reportetiq",
                "ubicacion",
                });



                return laRetorno;
            }
        }

        public override string _ReportFile
        {
            get
            {
                // The report file name is fixed and does not depend on the options.
                return "list_" + "reetiquetado_articulos" + ".report";
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Any dictionary passed in is replaced. Only these four captions are sent to the base
            // class.
            tldTranslate = new Dictionary<string, string>();


            tldTranslate.Add("pvpanter", "Precio anterior");
            tldTranslate.Add("pvpnuevo", "Precio");
            tldTranslate.Add("reportetiq", "Etiqueta");
            tldTranslate.Add("ubicacion", "Localización");


            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnMasks()
        {
            // With no results there are no columns to mask, so the base class is not called
            // either.
            if (_Resultados == null) return;

            foreach (DataColumn column in _Resultados.Columns)
            {

                switch (column.ColumnName.ToString().Trim())
                {
                    case "stock":
                        // Stock uses the unit mask, and both price columns use the amount mask.
                        // Other columns are left to the base class.
                        column.ExtendedProperties.Add("Mascara", _Mascara_Unidades);
                        break;
                    case "pvpanter":
                    case "pvpnuevo":
                        column.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                }
            }

            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults are applied first, and then filtering is turned off on the date
            // range control, if that control is present.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            if (toControlsFiltros != null && toControlsFiltros.ContainsKey(nameof(txtFechaDesdeHasta)))
                ((txtFechaDesdeHasta)toControlsFiltros[nameof(txtFechaDesdeHasta)])._Desactivar_Filtrado();
        }

        /// <summary>
        /// The "Articulo" key must match the key tested in _Navigate.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons { get { return new Dictionary<string, string> 
        { 
            { 
                "Articulo","Ver artículo" 
            }
        }; } set => base._NavigateButtons = value; }
        /// <summary>
        /// Opens the article screen for the row's article code. It does nothing for a null row, a
        /// blank code or any other key, and it does not call the base class.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null) return;
            if (tcKeyNavigate == "Articulo")
            {
                string lcArticulo = Convert.ToString(trRow["articulo"]);
                if (!string.IsNullOrWhiteSpace(lcArticulo))
                {
                    _Navegar(Pantalla.Articulo, new List<string> { lcArticulo }, null);
                }
            }
        }
    }

}
