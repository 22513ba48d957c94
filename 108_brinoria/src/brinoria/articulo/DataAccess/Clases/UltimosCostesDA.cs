/*
 * Keeps the art_ultcos table, one last cost per article, warehouse, size and colour, in step with
 * the article and warehouse tables, and reads, updates and deletes its rows through SQL text built
 * here and run by DB.SQLExec. Both insert entry points add rows and then call EliminarSobrantes;
 * it and Insertar derive the expected key set from the same cross join of warehouses and articles
 * with colours and sizes. When the OFFLINE module is active, EliminarSobrantes first reports each
 * surplus row to the offline addon and then deletes it. Reads return DataTables in key order, with
 * a paged variant and a matching count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using brinoria.db;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using System.Text;
using brinoria.@global;
using IModuloOffline = brinoria.interficies.IModuloOffline;
using CallaBex.S50.Addons;



namespace brinoria.articulo.DataAccess.Clases
{
    public class UltimosCostesDA : BaseDA, IUltimosCostesDA
    {
        /// <summary>
        /// Set by the first Dispose call; later calls return early, and no resource is released
        /// either way.
        /// </summary>
        private bool isDisposed;

        ~UltimosCostesDA() { Dispose(false); }

        /// <summary>
        /// Disposal only flips isDisposed; SuppressFinalize keeps the finalizer from running after
        /// an explicit call.
        /// </summary>
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        /// <summary>
        /// Obtiene ultimo coste, si ya no existe añade los que faltan
        /// </summary>
        public bool InsertarUltimosCostes(string articulo = "")
        {
            // Adds missing key combinations first, then removes rows no longer expected; an empty
            // articulo works on every article, while a code limits both steps to that article.
            bool result = Insertar(articulo);

            // EliminarSobrantes runs only when the insert succeeded, so the method returns false
            // if either step fails.
            if (result)
                result = EliminarSobrantes(articulo);

            return result;
        }

        /// <summary>
        /// Inserta un ultimo coste si no existe
        /// </summary>
        public bool InsertarUltimoCoste(UltimoCosteDto ultimoCoste)
        {
            // INSERT ... SELECT with WHERE NOT EXISTS adds the row only when no row with the same
            // article, warehouse, size and colour is present, so an existing row keeps its cost
            // instead of being duplicated or overwritten.
            bool result = DB.SQLExec(" INSERT " + DB.SQLDatabase("GESTION", "art_ultcos") +
                                     "(articulo, almacen, talla, color, cost_ult)\r\n" +
                                     "                               SELECT " + DB.SQLString(ultimoCoste._Articulo, 0, ' ', false) + ", " +
                                                                              DB.SQLString(ultimoCoste._Almacen, 0, ' ', false) + ", " +
                                                                              DB.SQLString(ultimoCoste._Talla, 0, ' ', false) + ", " +
                                                                              DB.SQLString(ultimoCoste._Color, 0, ' ', false) + ", " +
                                                                              DB.SQLString(ultimoCoste._Cost_ult, 0, ' ', false) + "\r\n" +
                                     "                               WHERE NOT EXISTS(SELECT 1 \r\n" +
                                     "                                                FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + "\r\n" +
                                     "                                                WHERE articulo = " + DB.SQLString(ultimoCoste._Articulo, 0, ' ', false) + " AND\r\n" +
                                     "                                                      almacen = " + DB.SQLString(ultimoCoste._Almacen, 0, ' ', false) + " AND \r\n" +
                                     "                                                      talla = " + DB.SQLString(ultimoCoste._Talla, 0, ' ', false) + " AND    \r\n" +
                                     "                                                      color = " + DB.SQLString(ultimoCoste._Color, 0, ' ', false) + ") ");

            // Afterwards the article is trimmed to its expected combinations, so a row inserted
            // here whose warehouse, size or colour is not among them is deleted again straight
            // away.
            if (result)
                result = EliminarSobrantes(ultimoCoste._Articulo);

            return result;
        }

        /// <summary>
        /// Elimina el ultimo coste
        /// </summary>
        public bool EliminarUltimoCoste(string articulo)
        {
            // Matches on article alone, so every warehouse, size and colour row of that article is
            // removed.
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "art_ultcos") +
                              " WHERE articulo = " + DB.SQLString(articulo, 0, ' ', false));
        }

        /// <summary>
        /// Modificar Ultimo Coste
        /// </summary>
        public bool ModificarUltimoCoste(UltimoCosteDto ultimoCoste)
        {
            // Runs one UPDATE built by GetQueryModificarUltimoCoste; see there for how a blank
            // warehouse widens the match.
            return DB.SQLExec(GetQueryModificarUltimoCoste(ultimoCoste));
        }
        /// <summary>
        /// Modificar Ultimo Coste
        /// </summary>
        public bool ModificarUltimoCoste(List<UltimoCosteDto> listaUltimoCosteDto)
        {
            string query = string.Empty;
            // All UPDATE statements are joined with '; ' into one batch and sent in a single
            // SQLExec call, so two items give 'UPDATE ...; UPDATE ...; ' and an empty list sends
            // an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (UltimoCosteDto ult in listaUltimoCosteDto)
            {
                query = GetQueryModificarUltimoCoste(ult) + "; ";
                sb.Append(query);
            }

            return DB.SQLExec(sb.ToString());
        }

        private string GetQueryModificarUltimoCoste(UltimoCosteDto datos)
        {
            // Sets the new cost and stamps modified with DateTime.Now, the local clock of this
            // process. A null or empty _Almacen becomes 1=1, so the cost is written to that
            // article, size and colour in every warehouse; e.g. article A, size 40, colour red
            // with no warehouse updates the A/40/red row in each of three warehouses.
            return "UPDATE " + DB.SQLDatabase("gestion", "art_ultcos") + "\r\n" +
                   "                                SET cost_ult = " + DB.SQLString(datos._Cost_ult, 0, ' ', false) + ",\r\n" +
                   "                                    modified = " + DB.SQLString(DateTime.Now, 0, ' ', false) + "\r\n" +
                   "                              WHERE " + (string.IsNullOrEmpty(datos._Almacen) ? "1=1" : "almacen = " + DB.SQLString(datos._Almacen, 0, ' ', false)) + " AND \r\n" +
                   "                                    articulo = " + DB.SQLString(datos._Articulo, 0, ' ', false) + " AND \r\n" +
                   "                                    talla = " + DB.SQLString(datos._Talla, 0, ' ', false) + " AND \r\n" +
                   "                                    color = " + DB.SQLString(datos._Color, 0, ' ', false) + " ";
        }

        /// <summary>
        /// Eliminar ultimo coste
        /// </summary>
        public bool EliminarUltimoCoste(UltimoCosteDto ultimoCoste, bool lbSoloAlmacen = false)
        {
            // The warehouse condition is 1=1 when _Almacen is blank, and lbSoloAlmacen true drops
            // the article, size and colour conditions. So warehouse W with lbSoloAlmacen true
            // deletes every row of W, and a blank warehouse with lbSoloAlmacen true leaves only
            // WHERE 1=1 and deletes every row of the table.
            return DB.SQLExec("DELETE " + DB.SQLDatabase("gestion", "art_ultcos") + "\r\n" +
                              "                              WHERE " + (string.IsNullOrEmpty(ultimoCoste._Almacen) ? "1=1" : "almacen = " + DB.SQLString(ultimoCoste._Almacen, 0, ' ', false)) + "\r\n" +
                              "                                    " + (lbSoloAlmacen == true ? ""
                                                                                             : "AND articulo = " + DB.SQLString(ultimoCoste._Articulo, 0, ' ', false) + " \r\n" + 
                                                                                               "AND talla = " + DB.SQLString(ultimoCoste._Talla, 0, ' ', false) + " \r\n" + 
                                                                                               "AND color = " + DB.SQLString(ultimoCoste._Color, 0, ' ', false)));
        }

        /// <summary>
        /// Obtener ultimos costes
        /// </summary>
        public DataTable GetUltimosCostes(string loArticulo = "")
        {
            DataTable dt = new DataTable();

            // The inner join to articulo adds actua_colo, lcolor and cost_ult1 per row and leaves
            // out art_ultcos rows whose article code has no match in articulo.
            string lsSql = "SELECT ultcos.articulo,\r\n" +
                           "\t                                 ultcos.almacen,\r\n" +
                           "\t                                 ultcos.talla,\r\n" +
                           "\t                                 ultcos.color,\r\n" +
                           "\t                                 ultcos.cost_ult,\r\n" +
                           "\t                                 art.actua_colo,\r\n" +
                           "\t                                 art.lcolor,\r\n" +
                           "\t                                 art.cost_ult1\r\n" +
                           "                              FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + " AS ultcos\r\n" +
                           "                              INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " AS art ON art.codigo = ultcos.articulo ";

            // Without an article code the whole table is returned.
            if (!string.IsNullOrEmpty(loArticulo))
                lsSql += " WHERE articulo = " + DB.SQLString(loArticulo, 0, ' ', false);

            // Ordering by the four key columns keeps each article's rows together, warehouse by
            // warehouse.
            lsSql += " ORDER BY ultcos.articulo, ultcos.almacen, ultcos.talla, ultcos.color ";

            DB.SQLExec(lsSql, ref dt, 0, false);

            return dt;
        }

        public DataTable GetUltimosCostesDesglosado(string where, string filtroPaginado)
        {
            DataTable dt = new DataTable();

            // The inner query numbers its rows with ROW_NUMBER in key order, and the outer query
            // applies the paging filter to those numbers, so paging works on the already filtered
            // set. The joins to familias, subfam and marcas add no columns; only a where clause
            // can use their aliases fam, sub and mar.
            string lsSql = "SELECT *\r\n" +
                           "                              FROM (SELECT ultcos.articulo,\r\n" +
                           "\t                                       ultcos.almacen,\r\n" +
                           "\t                                       ultcos.talla,\r\n" +
                           "\t                                       ultcos.color,\r\n" +
                           "\t                                       ultcos.cost_ult,\r\n" +
                           "\t                                       art.actua_colo,\r\n" +
                           "\t                                       art.lcolor,\r\n" +
                           "\t                                       art.cost_ult1,\r\n" +
                           "\t                                       art.familia,\r\n" +
                           "\t                                       art.subfamilia,\r\n" +
                           "\t                                       art.marca,\r\n" +
                           "\t\t\t                               ROW_NUMBER() OVER (ORDER BY ultcos.articulo, ultcos.almacen, ultcos.talla, ultcos.color) AS rownum\r\n" +
                           "                              FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + " AS ultcos\r\n" +
                           "                              INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " AS art ON art.codigo = ultcos.articulo\r\n" +
                           "                              LEFT JOIN " + DB.SQLDatabase("GESTION", "familias") + " AS fam ON fam.codigo = art.familia\r\n" +
                           "                              LEFT JOIN " + DB.SQLDatabase("GESTION", "subfam") + " AS sub ON sub.codigo = art.subfamilia\r\n" +
                           "                              LEFT JOIN " + DB.SQLDatabase("GESTION", "marcas") + " AS mar ON mar.codigo = art.marca ";

            // where is SQL text appended unchanged after WHERE 1=1, so it must start with AND or
            // OR; it acts before numbering, so rownum runs 1, 2, 3 over only the matching rows.
            if (!string.IsNullOrEmpty(where))
                lsSql += " WHERE 1=1 " + where;

            lsSql += ") AS datos ";

            // filtroPaginado is appended unchanged against the datos columns and may use rownum;
            // e.g. ' AND rownum BETWEEN 51 AND 100' returns the second page of 50 rows.
            if (!string.IsNullOrEmpty(filtroPaginado))
                lsSql += " WHERE 1=1 " + filtroPaginado;

            lsSql += " ORDER BY datos.articulo, datos.almacen, datos.talla, datos.color ";

            DB.SQLExec(lsSql, ref dt, 0, false);

            return dt;
        }

        public int GetCountUltimosCostesDesglosado(string where)
        {
            DataTable dt = new DataTable();

            int liCuantos = 0;

            // Counts the rows of the same inner query as GetUltimosCostesDesglosado, without
            // ROW_NUMBER, so passing the same where gives the total that the pages split up; e.g.
            // 237 rows at 50 per page need 5 pages.
            string lsSql = "SELECT Count(*) AS total\r\n" +
                           "                              FROM (SELECT ultcos.articulo,\r\n" +
                           "\t                                       ultcos.almacen,\r\n" +
                           "\t                                       ultcos.talla,\r\n" +
                           "\t                                       ultcos.color,\r\n" +
                           "\t                                       ultcos.cost_ult,\r\n" +
                           "\t                                       art.actua_colo,\r\n" +
                           "\t                                       art.lcolor,\r\n" +
                           "\t                                       art.cost_ult1,\r\n" +
                           "\t                                       art.familia,\r\n" +
                           "\t                                       art.subfamilia,\r\n" +
                           "\t                                       art.marca\r\n" +
                           "                              FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + " AS ultcos\r\n" +
                           "                              INNER JOIN " + DB.SQLDatabase("GESTION", "articulo") + " AS art ON art.codigo = ultcos.articulo\r\n" +
                           "                              LEFT JOIN " + DB.SQLDatabase("GESTION", "familias") + " AS fam ON fam.codigo = art.familia\r\n" +
                           "                              LEFT JOIN " + DB.SQLDatabase("GESTION", "subfam") + " AS sub ON sub.codigo = art.subfamilia\r\n" +
                           "                              LEFT JOIN " + DB.SQLDatabase("GESTION", "marcas") + " AS mar ON mar.codigo = art.marca";

            if (!string.IsNullOrEmpty(where))
                lsSql += " WHERE 1=1 " + where;

            lsSql += ") AS datos ";

            DB.SQLExec(lsSql, ref dt, 0, false);

            // Returns 0 when the query yields no table or no row.
            if (dt != null && dt.Rows.Count > 0)
                liCuantos = Convert.ToInt32(dt.Rows[0]["total"]);

            return liCuantos;
        }

        /// <summary>
        /// Obtener ultimo coste
        /// </summary>
        public decimal GetUltimoCoste(UltimoCosteDto ultimoCoste, int numeroEjercicios = 0)
        {
            decimal cost_ult;

            cost_ult = 0;

            // numeroEjercicios above 0 switches to a database named GESTION-N, e.g. 2 gives
            // GESTION-2; 0 or a negative value reads GESTION.
            string lsDB = "GESTION";
            if (numeroEjercicios > 0)
                lsDB = lsDB + "-" + Convert.ToString(numeroEjercicios);

            // Only a numbered database is checked for existence; when it is missing the method
            // returns 0 without querying.
            bool lbExisteBD = true;
            //Si existe la base de datos
            if (numeroEjercicios > 0)
                lbExisteBD = DB._SqlDatabaseGestionExists(lsDB);

            // A blank name from SQLDatabase is taken to mean the table is absent from that
            // database, and this also yields 0.
            if (lbExisteBD)
            {
                //Si no existe la tabla en el año, no devolvemos ningun valor
                if (String.IsNullOrWhiteSpace(DB.SQLDatabase(lsDB, "art_ultcos")))
                    return cost_ult;

                DataTable dt = new DataTable();
                // Looks up the exact article, warehouse, size and colour key, with no 1=1 widening
                // for a blank warehouse, unlike the update and delete methods.
                DB.SQLExec(" SELECT ultcos.cost_ult\r\n" +
                                 "                               FROM " + DB.SQLDatabase(lsDB, "art_ultcos") + " ultcos\r\n" +
                                 "                               WHERE articulo = " + DB.SQLString(ultimoCoste._Articulo, 0, ' ', false) + " AND\r\n" +
                                 "                                     almacen = " + DB.SQLString(ultimoCoste._Almacen, 0, ' ', false) + " AND \r\n" +
                                 "                                     talla = " + DB.SQLString(ultimoCoste._Talla, 0, ' ', false) + " AND    \r\n" +
                                 "                                     color = " + DB.SQLString(ultimoCoste._Color, 0, ' ', false) + " ", ref dt, 0, false);

                // Takes the first row's cost and leaves 0 when no row matches.
                if (dt != null && dt.Rows.Count > 0)
                    cost_ult = Convert.ToDecimal(dt.Rows[0]["cost_ult"]);
            }

            return cost_ult;

        }

        /// <summary>
        /// Obtener ultimos costes agrupados por articulo
        /// </summary>
        public DataTable GetUltimosCostesAgrupadoPorArticulo(string loArticulo = "")
        {
            DataTable dt = new DataTable();

            // GROUP BY on article alone returns one row per article code present in art_ultcos, or
            // just the given one.
            string lsSql = "SELECT articulo \r\n" +
                           "                              FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + " ";

            if (!string.IsNullOrEmpty(loArticulo))
                lsSql += " WHERE articulo = " + DB.SQLString(loArticulo, 0, ' ', false);

            lsSql += " GROUP BY articulo";

            DB.SQLExec(lsSql, ref dt, 0, false);

            return dt;
        }

        private bool Insertar(string articulo = "")
        {
            // Inserts with cost 0 every expected key that art_ultcos lacks. The expected set is
            // each warehouse crossed with each article; when the article has LCOLOR = 1 it is
            // further multiplied by its colours and by its sizes, otherwise size and colour come
            // from the empty-string fallback. E.g. 2 warehouses and an article with 3 colours and
            // 2 sizes expect 2 × 3 × 2 = 12 rows, and an article without LCOLOR expects 2. EXCEPT
            // removes keys already stored and, being a set operation, duplicates too.
            return DB.SQLExec(" INSERT " + DB.SQLDatabase("GESTION", "art_ultcos") +
                               "(articulo, almacen, talla, color, cost_ult)\r\n" +
                               "                               SELECT FALTA.articulo AS articulo,\r\n" +
                               "\t                                  FALTA.almacen AS almacen,\r\n" +
                               "\t                                  " + DB.SQLNvl("FALTA.talla", DB.SQLString(string.Empty, 0, ' ', false)) + " AS talla,\r\n" +
                               "\t                                  " + DB.SQLNvl("FALTA.color", DB.SQLString(string.Empty, 0, ' ', false)) + " AS color, \r\n" +
                               "\t                                  0 AS cost_ult\r\n" +
                               "                                FROM (SELECT art.CODIGO AS articulo,\r\n" +
                               "                                             alm.CODIGO AS almacen,\r\n" +
                               "\t                                         " + DB.SQLNvl("tall.talla", DB.SQLString(string.Empty, 0, ' ', false)) + " AS talla,\r\n" +
                               "\t                                         " + DB.SQLNvl("col.color", DB.SQLString(string.Empty, 0, ' ', false)) + " AS color \r\n" +
                               "                                      FROM " + DB.SQLDatabase("GESTION", "almacen") + " AS alm\r\n" +
                               "                                      CROSS JOIN " + DB.SQLDatabase("GESTION", "articulo") + " AS art\r\n" +
                               "                                      LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_colo") + " AS col ON col.ARTICULO = art.CODIGO AND art.LCOLOR = 1\r\n" +
                               "                                      LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_tall") + " AS tall ON tall.ARTICULO = art.CODIGO AND art.LCOLOR = 1\r\n" +
                               "                                      WHERE " + (string.IsNullOrEmpty(articulo) ? "1=1" : "art.codigo = " + DB.SQLString(articulo, 0, ' ', false)) + "\r\n" +
                               "                                      EXCEPT\r\n" +
                               "                                      SELECT ultcos.articulo, \r\n" +
                               "                                             ultcos.almacen, \r\n" +
                               "                                             ultcos.talla,\r\n" +
                               "                                             ultcos.color \r\n" +
                               "                                      FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + " ultcos\r\n" +
                               "                                      WHERE " + (string.IsNullOrEmpty(articulo) ? "1=1" : "ultcos.articulo = " + DB.SQLString(articulo, 0, ' ', false)) + " \r\n" +
                               "                                      ) FALTA");
        }

        private bool EliminarSobrantes(string articulo = "")
        {
            // The FROM clause is built once and reused for both the SELECT that feeds the offline
            // records and the final DELETE, so both act on the same rows. SOBRA is the stored keys
            // minus the expected keys, built exactly as in Insertar, and joining it back to the
            // table on all four key columns picks the rows to remove; e.g. once a warehouse is
            // gone from almacen, all its rows fall into SOBRA.
            string lsSelect = " FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + "\r\n" +
                              " EXISTE\r\n" +
                                  "                               INNER JOIN(SELECT ultcos.articulo AS articulo,\r\n" +
                                  "                                                 ultcos.almacen AS almacen,\r\n" +
                                  "                                                 ultcos.talla AS talla,\r\n" +
                                  "                                                 ultcos.color AS color\r\n" +
                                  "                                          FROM " + DB.SQLDatabase("GESTION", "art_ultcos") + " ultcos\r\n" +
                                  "                                          WHERE " + (string.IsNullOrEmpty(articulo) ? "1=1" : "ultcos.articulo = " + DB.SQLString(articulo, 0, ' ', false)) + "\r\n" +
                                  "                               EXCEPT\r\n" +
                                  "                               SELECT art.CODIGO as articulo, \r\n" +
                                  "                                      alm.CODIGO as almacen, \r\n" +
                                  "                                      " + DB.SQLNvl("tall.talla", DB.SQLString(string.Empty, 0, ' ', false)) + " AS talla,\r\n" +
                                  "                                      " + DB.SQLNvl("col.color", DB.SQLString(string.Empty, 0, ' ', false)) + " AS color\r\n" +
                                  "                               FROM " + DB.SQLDatabase("GESTION", "almacen") + " AS alm\r\n" +
                                  "                               CROSS JOIN " + DB.SQLDatabase("GESTION", "articulo") + " AS art\r\n" +
                                  "                               LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_colo") + " AS col ON col.ARTICULO = art.CODIGO AND art.LCOLOR = 1\r\n" +
                                  "                               LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_tall") + " AS tall ON tall.ARTICULO = art.CODIGO AND art.LCOLOR = 1\r\n" +
                                  "                               WHERE " + (string.IsNullOrEmpty(articulo) ? "1=1" : "art.codigo = " + DB.SQLString(articulo, 0, ' ', false)) + ") SOBRA ON SOBRA.ALMACEN = EXISTE.ALMACEN AND SOBRA.ARTICULO = EXISTE.ARTICULO AND SOBRA.TALLA = EXISTE.TALLA AND SOBRA.COLOR = EXISTE.COLOR";

            // With the OFFLINE module active, each surplus row is read and reported before the
            // delete, because once deleted the rows could no longer be read.
            if (EW_GLOBAL._ModuloActivo("OFFLINE"))
            {
                DataTable loTabla_art_ultcos = new DataTable();

                DB.SQLExec(" SELECT * " + lsSelect, ref loTabla_art_ultcos, 0, false);

                // One random name, uppercased, is generated per call and set as _Id on every
                // record of this run, so all of them carry the same identifier.
                string lsTempNombreFichero = System.IO.Path.GetRandomFileName().ToUpper();
                string lsIdnetDesdeCore = string.Empty;
                IModuloOffline loModuloOffline;
                // The addon is fetched by name; the explicit cast throws InvalidCastException if
                // it is of another type.
                loModuloOffline = (IModuloOffline)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("OFFLINE");
                foreach (DataRow ldrW in loTabla_art_ultcos.Rows)
                {
                    // Builds a WHERE clause naming the row's four key values, with each single
                    // quote doubled so a value such as 12'A stays one SQL literal.
                    lsIdnetDesdeCore = " Where Articulo = '" + ldrW["articulo"].ToString().Replace("'", "''") + "' ";
                    lsIdnetDesdeCore += "And Almacen = '" + ldrW["almacen"].ToString().Replace("'", "''") + "' ";
                    lsIdnetDesdeCore += "And Talla = '" + ldrW["talla"].ToString().Replace("'", "''") + "' ";
                    lsIdnetDesdeCore += "And Color = '" + ldrW["color"].ToString().Replace("'", "''") + "' ";

                    // A new record per row; every field but _Sql is the same for all rows of the
                    // run.
                    brinoria.interficies.IDeletenetDesdeCore loDeletenetDesdeCore = new DeletenetDesdeCore();
                    loDeletenetDesdeCore._Id = lsTempNombreFichero;
                    loDeletenetDesdeCore._ClaveTab = "ARTICULO";
                    loDeletenetDesdeCore._Db = "GESTION";
                    loDeletenetDesdeCore._Tabla = "ART_ULTCOS";
                    loDeletenetDesdeCore._Ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
                    loDeletenetDesdeCore._Tipo = 1;
                    loDeletenetDesdeCore._Sql = lsIdnetDesdeCore;

                    // Each surplus row yields one call, and all of them are made before the DELETE
                    // below.
                    loModuloOffline.CrearDeletenetDesdeCore(loDeletenetDesdeCore);
                }
            }
            // Deletes the same rows the SELECT above read, through the shared FROM clause; its
            // SQLExec result becomes the method's result, which the insert methods pass on.
            return DB.SQLExec(" DELETE " + DB.SQLDatabase("GESTION", "art_ultcos") + " " + lsSelect);
        }

        /// <summary>
        /// Only sets the flag; the first call marks the instance and any later call returns at
        /// once.
        /// </summary>
        private void Dispose(bool isFinilizing)
        {
            if (isDisposed) return;
            isDisposed = true;
        }
    }
    
    /// <summary>
    /// Property bag carrying one offline delete record: EliminarSobrantes fills _Id, _ClaveTab,
    /// _Db, _Tabla, _Ejercicio, _Tipo and _Sql and passes it to CrearDeletenetDesdeCore.
    /// </summary>
    public class DeletenetDesdeCore : brinoria.interficies.IDeletenetDesdeCore
    {
        public String _Id { get; set; }
        public String _ClaveTab { get; set; }
        public String _Db { get; set; }
        public String _Tabla { get; set; }
        public String _Ejercicio { get; set; }
        public Int32 _Tipo { get; set; }
        public String _Sql { get; set; }
        public DeletenetDesdeCore() { }
    }
}
