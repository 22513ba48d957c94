/*
 * Reads and updates article cost data by building SQL text and passing it, with a DataTable by
 * reference, to DB.SQLExec. Most queries join several sources with UNION ALL: C_ALBCOM/D_ALBCOM,
 * STOCKINI, REGULARI, C_ALBATR/D_ALBATR and C_ALBARE/D_ALBARE, plus C_PROD/D_PROD and
 * C_TRANS/D_TRANS when the wl_protran global is true. Each branch keeps only movements dated on or
 * after the wd_periodoini global. The one piece of instance state is _lcAny, read at construction
 * and used by Calcular_Ultimo_Coste to find the previous-year entry. Callers get raw DataTables or
 * a single decimal, and the two ModificarUltimoCoste overloads write cost_ult1 back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.Windows.Forms;

using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.articulo.DataAccess.Interfaz;
namespace brinoria.articulo.DataAccess.Clases
{
    /// <summary>
    /// Each public query method creates a new DataTable on every call, so an instance keeps no
    /// query results between calls. Disposal only sets isDisposed; the instance holds no connection
    /// or table of its own.
    /// </summary>
    public class ArticulosDA : IArticulosDA, IDisposable
    {
        #region Variables
        /// <summary>
        /// False until the first Dispose call. Dispose(bool) checks it, so any later call,
        /// including the one from the finalizer, returns straight away.
        /// </summary>
        bool isDisposed; // Para detectar llamadas redundantes             
        /// <summary>
        /// Read once, when the instance is built, and trimmed, so a later change to the wc_any
        /// global does not reach this instance. If _GetVariable returns null, the ToString call
        /// throws NullReferenceException during construction. Calcular_Ultimo_Coste uses it as the
        /// [any] key when it looks up EJERCICI.
        /// </summary>
        internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();
        #endregion

        #region Métodos Finalizadores y Dispose
        /// <summary>
        /// Finaliza el objeto ArticulosDA si el usuario olvidó llamar anteriormente Dispose
        /// </summary>
        ~ArticulosDA()
        {
            // No cambie este código. Coloque el código de limpieza en Dispose(bool isFinalizing) arriba.
            Dispose(false);
        }
        /// <summary>
        /// Eliminar ArticulosDA
        /// </summary>
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en Dispose(bool isFinalizing) abajo.
            Dispose(true);

            // Dispose(true) has already set isDisposed, so suppressing finalization only stops the
            // GC from later calling Dispose(false), which would return at once anyway.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Methods Interfaz
        /// <summary>
        /// 9272 - Costes 256
        /// Devuelve las regularizaciones de un artículo
        /// </summary>
        /// <param name="articulo">Articulo</param>
        /// <returns></returns>
        public DataTable GetRegularizacion(string articulo, string almacen = "", string talla = "", string color = "")
        {
            // A null or empty almacen gives a single space, so the concatenation at the end of the
            // query still has a separator. Otherwise the trimmed code is compared with the
            // unqualified almacen column. Example: almacen " 01 " adds " AND almacen=" +
            // DB.SQLString("01") + " ".
            string lcAlmacen = string.IsNullOrEmpty(almacen) ? " " : " AND almacen=" + DB.SQLString(almacen.ToString().Trim()) + " ";
            // Stays empty unless both talla and color are supplied.
            string lcTallaColor = string.Empty;

            // Both values are required. Talla "M" with an empty color adds no size or color
            // condition, so rows for every size and color of the article come back.
            if (!string.IsNullOrEmpty(talla) && !string.IsNullOrEmpty(color))
            {
                // Unqualified column names, because REGULARI is the only table in the FROM clause.
                lcTallaColor = " AND talla = "+ DB.SQLString(talla) + " AND color = " + DB.SQLString(color) + " ";
            }
            //seleccionamos todas las regularizaciones del articulo y almacen en los que el coste unitario es mayor a 0
            string lcSQL = " SELECT empresa, \r\n" +
                                 "      fecha, \r\n" +
                                 "      articulo, \r\n" +
                                 "      cost_ult\r\n" +
                          " FROM " +DB.SQLDatabase("GESTION", "REGULARI") + "\r\n" +
                          " WHERE articulo = " + DB.SQLString(articulo) + "\r\n" +
                               " AND fecha >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + "\r\n" +
                               " AND cost_ult != 0 " + lcAlmacen + lcTallaColor;

            // lcSQL now selects empresa, fecha, articulo and cost_ult from REGULARI for one
            // article, dated on or after wd_periodoini, with nonzero cost_ult and the optional
            // warehouse and size/color conditions. No ORDER BY is added, so row order is up to the
            // database.
            DataTable loDatos = new DataTable();
            // The boolean returned by DB.SQLExec is not checked here; loDatos is returned with
            // whatever it holds after the call.
            DB.SQLExec(lcSQL,ref loDatos);
            return loDatos;
        }

        /// <summary>
        /// 952 - Costes 256
        /// Devuelve los costes del stock inicial de un artículo
        /// </summary>
        /// <param name="empresa">Empresa</param>
        /// <param name="articulo">Articulo</param>
        /// <returns></returns>
        public DataTable GetStokInicial(string empresa, string articulo, string almacen = "", string talla = "", string color = "")
        {
            // Same pattern as GetRegularizacion: a blank warehouse adds only a space, and a
            // non-blank one adds an unqualified almacen condition, here on STOCKINI.
            string lcAlmacen = string.IsNullOrEmpty(almacen) ? " " : " AND almacen=" + DB.SQLString(almacen.ToString().Trim()) + " ";
            string lcTallaColor = string.Empty;

            // As in GetRegularizacion, a size or color given alone is ignored.
            if (!string.IsNullOrEmpty(talla) && !string.IsNullOrEmpty(color))
            {
                // Unqualified columns, because STOCKINI is the only table queried.
                lcTallaColor = " AND talla = " + DB.SQLString(talla) + " AND color = " + DB.SQLString(color) + " ";
            }
            //seleccionamos todas los costes del stock inicial del articulo por empresa y almacen en los que el coste unitario es mayor a 0
            string lcSQL = " SELECT empresa, \r\n" +
                                 "      fecha, \r\n" +
                                 "      articulo, \r\n" +
                                 "      cost_ult\r\n" +
                          " FROM " + DB.SQLDatabase("GESTION", "STOCKINI") + "\r\n" +
                          " WHERE articulo = " + DB.SQLString(articulo) + "\r\n" +
                               " AND empresa = " + DB.SQLString(empresa) + "\r\n" +
                               " AND fecha >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + "\r\n" +
                               " AND cost_ult != 0 " + lcAlmacen + lcTallaColor;

            // Unlike GetRegularizacion, the query also limits rows to one empresa. Columns, the
            // date lower bound and the nonzero cost_ult rule are the same, read from STOCKINI.
            DataTable loDatos = new DataTable();
            DB.SQLExec(lcSQL, ref loDatos);
            return loDatos;
        }

        /// <summary>
        /// 952 - Costes 256
        /// Devuelve los costes de los albaranes de una compra de un artículo
        /// </summary>
        /// <param name="articulo">Articulo</param>
        /// <returns></returns>
        public DataTable GetAlbaranesCompra(string articulo, string almacen = "", string talla = "", string color = "")
        {
            // Qualified with c. because the purchase branch joins C_ALBCOM as c. The
            // adjustment-entry branch reuses this string after renaming the column to almdest, and
            // the exit and production branches use it unchanged.
            string lcAlmacen = string.IsNullOrEmpty(almacen) ? " " : " AND c.almacen=" + DB.SQLString(almacen.ToString().Trim()) + " ";
            string lcTallaColor = string.Empty;

            if (!string.IsNullOrEmpty(talla) && !string.IsNullOrEmpty(color))
            {
                // Left unqualified for the first three branches. The wl_protran block below
                // overwrites this variable, first with c.-qualified and then with d.-qualified
                // columns, so the order of those assignments and appends matters.
                lcTallaColor = " AND talla = " + DB.SQLString(talla) + " AND color = " + DB.SQLString(color) + " ";
            }

            // First branch: purchase lines joined to their header on empresa, numero and
            // proveedor, keeping lines with nonnegative unidades and nonzero precio. Its column
            // names (empresa, fecha, proveedor, numero) name the whole UNION ALL result, because
            // SQL takes column names from the first SELECT.
            string lcSQL = " SELECT c.empresa, \r\n" +
                                 "      c.fecha, \r\n" +
                                 "      d.proveedor, \r\n" +
                                 "      d.numero\r\n" +
                          " FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + "  c\r\n" +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero= d.numero AND c.proveedor = d.proveedor\r\n" +
                          " WHERE d.articulo = " + DB.SQLString(articulo) + "\r\n" +
                               " AND d.unidades >= 0 \r\n" +
                               " AND c.fecha >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + "\r\n" +
                               " AND d.precio != 0" + lcAlmacen + lcTallaColor;
            //seleccionamos todos los ajustes de entrada del articulo por empresa y almacen en los que el coste unitario es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // Adds C_ALBATR/D_ALBATR lines with valora = 2 and nonnegative unidades. An empty
            // proveedor literal keeps the four columns aligned. The Replace turns " AND
            // c.almacen=…" into " AND c.almdest=…", so these rows match on their destination
            // warehouse; a blank filter of one space is left as it is.
            lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                 "      c.fecha, \r\n" +
                                 "      '' as proveedor, \r\n" +
                                 "      c.numero\r\n" +
                          " FROM " + DB.SQLDatabase("GESTION", "C_ALBATR") + " c\r\n" +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBATR") + " d ON c.empresa = d.empresa AND c.numero= d.numero\r\n" +
                          " WHERE d.articulo = " + DB.SQLString(articulo) + "\r\n" +
                                " AND d.valora = 2\r\n" +
                                " AND d.unidades >= 0 \r\n" +
                                " AND c.fecha >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + "\r\n" +
                                " AND d.pmcom != 0 " + lcAlmacen.Replace("almacen", "almdest") + lcTallaColor;
            //seleccionamos todos los ajustes de salida del articulo por empresa y almacen en los que el coste unitario es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // C_ALBARE/D_ALBARE lines with valora = 2 take the opposite sign, unidades < 0, and
            // need a nonzero coste. The warehouse condition applies to c.almacen unchanged.
            lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                 "      c.fecha, \r\n" +
                                 "      '' as proveedor, \r\n" +
                                 "      c.numero\r\n" +
                          " FROM " + DB.SQLDatabase("GESTION", "C_ALBARE") + " c\r\n" +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBARE") + " d ON c.empresa = d.empresa AND c.numero= d.numero\r\n" +
                          " WHERE d.articulo = " + DB.SQLString(articulo) + "\r\n" +
                                " AND d.valora = 2\r\n" +
                                " AND d.unidades < 0 \r\n" +
                                " AND c.fecha >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + "\r\n" +
                                " AND d.coste != 0 " + lcAlmacen + lcTallaColor;

            // Read again on each call. Convert.ToBoolean returns false for a null object and
            // throws FormatException for a string other than True or False.
            bool EW_PROTRAN = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
            // When false, the result holds only the three branches above.
            if (EW_PROTRAN)
            {
                //acabado de la producción
                if (!string.IsNullOrEmpty(talla) && !string.IsNullOrEmpty(color))
                {
                    // The production branch filters on the header's c.talla and c.color, because
                    // there the article itself is matched on C_PROD (c.articulo).
                    lcTallaColor = " AND c.talla = " + DB.SQLString(talla) + " AND c.color = " + DB.SQLString(color) + " ";
                }
                // Appended after the earlier branches, so the c.-qualified size/color string is
                // the one in use for this branch.
                lcSQL = lcSQL + " UNION ALL ";
                // Finished production orders (acabado = 1, actcostpri = 1) with nonzero pmcom.
                // f_acabado is returned as fecha, both so the lower bound applies to it and so the
                // final ORDER BY sorts these rows with the rest.
                lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                     "      c.f_acabado as fecha, \r\n" +
                                     "      '' as proveedor, \r\n" +
                                     "      c.numero\r\n" +
                              " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c\r\n" +
                              " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " d ON c.empresa = d.empresa AND c.numero= d.numero\r\n" +
                              " WHERE c.articulo = " + DB.SQLString(articulo) + "\r\n" +
                                    " AND c.acabado = 1\r\n" +
                                    " AND c.actcostpri = 1\r\n" +
                                    " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + "\r\n" +
                                    " AND c.pmcom != 0 " + lcAlmacen + lcTallaColor;
                //salidas de la produccion
                if (!string.IsNullOrEmpty(talla) && !string.IsNullOrEmpty(color))
                {
                    // Switched to d. columns for transfers, where the article is matched on the
                    // D_TRANS line. The production branch has already been appended with the c.
                    // version, so this assignment does not affect it.
                    lcTallaColor = " AND d.talla = " + DB.SQLString(talla) + " AND d.color = " + DB.SQLString(color) + " ";
                }
                lcSQL = lcSQL + " UNION ALL ";
                // Lines of finished C_TRANS headers with actcostcom = 1 and nonzero pc, again
                // dated by c.f_acabado returned as fecha.
                lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                     "      c.f_acabado as fecha, \r\n" +
                                     "      '' as proveedor, \r\n" +
                                     "      c.numero\r\n" +
                              " FROM " + DB.SQLDatabase("GESTION", "C_TRANS") + " c\r\n" +
                              " INNER JOIN " + DB.SQLDatabase("GESTION", "D_TRANS") + " d ON c.empresa = d.empresa AND c.numero= d.numero\r\n" +
                              " WHERE d.articulo = " + DB.SQLString(articulo) + "\r\n" +
                                    " AND c.acabado = 1\r\n" +
                                    " AND d.actcostcom = 1\r\n" +
                                    " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + "\r\n" +
                                    " AND d.pc != 0 " + lcAlmacen + lcTallaColor;
            }
            // A single ORDER BY after the last branch sorts the whole union newest first; none of
            // the branches has its own ORDER BY.
            lcSQL += " ORDER BY fecha DESC ";
            DataTable loDatos = new DataTable();
            // The DB.SQLExec result flag is ignored, as in the other list methods.
            DB.SQLExec(lcSQL, ref loDatos);
            return loDatos;
        }


        /// <summary>
        /// 7991 - Costes 256
        /// Devuelve una tabla con todos los articulos pasados como parametro
        /// </summary>
        /// <returns></returns>
        public DataTable GetArticulosTallasColores(string loArticulo = "")
        {
            // Filled by DB.SQLExec and returned as is.
            DataTable ldoDatos = new DataTable();

            // Each output column goes through DB.SQLNvl with an empty string literal as its second
            // argument. The size and color joins also require art.lcolor = 1, so an article with
            // any other lcolor gets no art_tall or art_colo match from those joins.
            string lcSQL = " SELECT " + DB.SQLNvl("art.codigo", DB.SQLString(string.Empty)) + " AS articulo,\r\n " +
                                        DB.SQLNvl("art.nombre", DB.SQLString(string.Empty)) + " AS nombrearticulo,\r\n " +
                                        DB.SQLNvl("atall.talla", DB.SQLString(string.Empty)) + " AS talla,\r\n " +
                                        DB.SQLNvl("tall.nombre", DB.SQLString(string.Empty)) + " AS nombretalla,\r\n" +
                                        "                                 " + DB.SQLNvl("acol.color", DB.SQLString(string.Empty)) + " AS color,\r\n" +
                                        "                                 " + DB.SQLNvl("col.nombre", DB.SQLString(string.Empty)) + " AS nombrecolor\r\n" +
                          " FROM " + DB.SQLDatabase("GESTION", "articulo") + "  AS art\r\n" +
                          " LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_tall") + " AS atall ON atall.articulo = art.codigo AND art.lcolor = 1\r\n" +
                          " LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_colo") + " AS acol ON acol.articulo = art.codigo AND art.lcolor = 1\r\n" +
                          " RIGHT JOIN " + DB.SQLDatabase("COMUNES", "tallas") + " AS tall ON tall.codigo = atall.talla\r\n" +
                          " RIGHT JOIN " + DB.SQLDatabase("COMUNES", "colores") + "  AS col ON col.codigo = acol.color";
            // A null or empty code leaves out the WHERE clause, so every article in the joined
            // result is returned.
            if(!string.IsNullOrEmpty(loArticulo))
            {
                // Matches one article code exactly.
                lcSQL += " WHERE art.codigo = " + DB.SQLString(loArticulo);
            }
            // Rows are sorted by size code, then by color code within each size.
            lcSQL +=" ORDER BY atall.talla, acol.color";

            DB.SQLExec(lcSQL, ref ldoDatos);

            return ldoDatos;
        }

        /// <summary>
        /// Returns the codes (and LCOLOR) of articles whose count of art_ultcos rows differs from
        /// the count the query derives from the number of warehouses, and for LCOLOR = 1 articles
        /// also from their color and size counts.
        /// </summary>
        public DataTable GetArticulos(string filtroArticulo)
        {
            DataTable ldatosArtFiltradoEnPrinc = new DataTable();
            DataTable ldoDatosAlmacenes = new DataTable();
            // Stays 0 when the count query returns no rows. With 0, the LCOLOR = 1 product is 0
            // and the LCOLOR = 0 comparison is against 0, so any article with at least one
            // matching art_ultcos row is listed.
            int numeroAlmacenes = 0;

            // Counts every row of the almacen table, with no condition.
            string sqlNumeroAlmacen = "SELECT COUNT(*) AS almacenes FROM " + DB.SQLDatabase("GESTION", "almacen");
            DB.SQLExec(sqlNumeroAlmacen, ref ldoDatosAlmacenes);
            // Guards the Rows[0] read below.
            if (ldoDatosAlmacenes != null && ldoDatosAlmacenes.Rows.Count > 0)
            {
                // The single COUNT row is converted with Convert.ToInt32.
                numeroAlmacenes = Convert.ToInt32(ldoDatosAlmacenes.Rows[0]["almacenes"]);
            }

            // For LCOLOR = 1 the expected count is warehouses × colors × sizes, compared only with
            // art_ultcos rows whose talla and color are both non-empty. Example: 3 warehouses, 2
            // colors and 4 sizes give 24, so the article is listed unless exactly 24 such rows
            // exist. For LCOLOR = 0 the expected count is just the warehouse count (3 here). Any
            // other LCOLOR value falls to ELSE 0 and is never listed. Placeholders {1} and {5}
            // both receive numeroAlmacenes, and {4} and {6} both receive the art_ultcos reference.
            string sqlPrincipio = string.Format("SELECT datos.*\r\n" +
                       "FROM(SELECT coalesce(art.codigo, '') AS articulo,\r\n" +
                                   "art.LCOLOR\r\n" +
                            "FROM {0} AS art) datos\r\n" +
                                "WHERE 1=1 " +
                                "AND CASE WHEN datos.LCOLOR = 1 AND ({1} * ( SELECT COUNT(*) FROM {2} col2 WHERE col2.ARTICULO = datos.articulo) * \r\n" +
															  "( SELECT COUNT(*) FROM {3} tal2 WHERE tal2.ARTICULO = datos.articulo)) != " +
															 "( SELECT COUNT(*) FROM {4} ultc WHERE ultc.ARTICULO = datos.articulo " +
																	"AND ultc.TALLA != '' AND ultc.COLOR != '')\r\n" +
					                                  "THEN 1\r\n" +
					                               "WHEN datos.LCOLOR = 0 AND {5} != " +
															"( SELECT COUNT(*) FROM {6} ultc WHERE ultc.ARTICULO = datos.articulo)\r\n" +
					                                  "THEN 1\r\n" +
					                               "ELSE 0\r\n" +
				                              "END = 1 ",
                                        DB.SQLDatabase("GESTION", "articulo"), numeroAlmacenes,
                                        DB.SQLDatabase("COMUNES", "art_colo"), DB.SQLDatabase("COMUNES", "art_tall"), DB.SQLDatabase("GESTION", "art_ultcos"), numeroAlmacenes, DB.SQLDatabase("GESTION", "art_ultcos"));

            // The filter is appended verbatim after the CASE condition, so it must be a complete
            // SQL fragment that starts with AND or OR. The derived table exposes only
            // datos.articulo and datos.LCOLOR to it.
            if (!string.IsNullOrEmpty(filtroArticulo))
            {
                sqlPrincipio += " " + filtroArticulo;
            }

            // Appended after the optional filter, because an ORDER BY must follow every WHERE
            // condition.
            sqlPrincipio += " ORDER BY datos.articulo ";

            // Rows come back ordered by article code.
            DB.SQLExec(sqlPrincipio, ref ldatosArtFiltradoEnPrinc);

            return ldatosArtFiltradoEnPrinc;
        }


        /// <summary>
        /// Returns how many distinct article codes pass the optional filter. The size and color
        /// joins multiply rows, and COUNT(DISTINCT) brings each article back to one: an LCOLOR = 1
        /// article with 3 sizes and 2 colors gives 6 joined rows but counts once.
        /// </summary>
        public int GetTotalArticulos(string filtroArticulo = "")
        {
            DataTable ldatosArtFiltradoEnPrinc = new DataTable();
            // Returned as 0 if the query yields no row.
            int loTotalArticulos = 0;

            // The derived table exposes articulo, familia, subfamilia, marca, talla and color, so
            // the appended filter may refer to any of these through datos. "WHERE 1=1" lets that
            // filter start with AND.
            string numeroSql = "SELECT Count(DISTINCT datos.articulo) AS total\r\n" +
                              "FROM (SELECT art.CODIGO as articulo,\r\n" +
	                                       "art.familia,\r\n" +
	                                       "art.subfamilia,\r\n" +
	                                       "art.marca,\r\n" +
		                                   "tall.talla,\r\n" +
		                                   "colo.color\r\n" +
                                    "FROM " + DB.SQLDatabase("GESTION", "articulo")+ " AS art\r\n" + //gestion
	                                "LEFT JOIN " + DB.SQLDatabase("COMUNES", "art_tall")+" tall ON tall.ARTICULO = art.CODIGO AND art.LCOLOR = 1\r\n" + // comunes
	                                "LEFT JOIN " + DB.SQLDatabase("COMUNES","art_colo") + " colo ON colo.ARTICULO = art.CODIGO AND art.LCOLOR = 1\r\n" + // comunes
                                   ") AS datos\r\n" +
                              "WHERE 1=1 ";
            // A null or empty filter counts every article.
            if (!string.IsNullOrEmpty(filtroArticulo))
            {
                // Added verbatim with a leading space, so the fragment must supply its own AND or
                // OR.
                numeroSql += " " + filtroArticulo;
            }


            DB.SQLExec(numeroSql, ref ldatosArtFiltradoEnPrinc);

            // Guards Rows[0]; a missing table or an empty result leaves the total at 0.
            if (ldatosArtFiltradoEnPrinc != null && ldatosArtFiltradoEnPrinc.Rows.Count > 0)
            {
                // The "total" column is converted with Convert.ToInt32.
                loTotalArticulos = Convert.ToInt32(ldatosArtFiltradoEnPrinc.Rows[0]["total"]);
            }
            return loTotalArticulos;
        }


        /// <summary>
        /// 952 - Costes 256
        /// Devuelve una tabla con Empresa, Fecha, Proveedor, Numero, Linia, Unidades, Peso, precio, Importe, Coste1, Dto1, Dto2, Dto4, Dto5, Dto6, Dto7, Factura, Precio_neto de todos costes de albaranes y ajustes de entrada, 
        /// stock inicial y regularizaciones y albaranes de transformacion y produccion si wl_protran==true.
        /// </summary>
        /// <returns></returns>
        public DataTable GetDatosCalculoCosteUltimo()
        {
            // Filled with the cost rows for every article, warehouse, size and color in the
            // period.
            DataTable ldatosCoste = new DataTable();

            // Unboxed once and used as the inclusive lower date bound of every branch. The query
            // below wraps all branches in a derived table Final and adds a last column, coste,
            // which is coste1 when it is nonzero and precio_neto otherwise. precio_neto applies
            // the six discounts one after another: precio 100 with dto1 10 and dto2 5, the rest 0,
            // gives 100 × 0.90 × 0.95 = 85.5. Every branch must list the same columns in the same
            // order, from empresa through color.
            DateTime loPeriodoIni = GetPeriodoInicial();

            //albaranes de compra
            string lcSQL = "SELECT *,\r\n" +
	                                 "IIF(Final.COSTE1<>0,Final.COSTE1, Final.PRECIO_NETO) AS coste\r\n" +
                              "FROM\r\n" +
                              "(SELECT c.empresa,\r\n" +
                                      "c.fecha, \r\n" +
                                      "d.proveedor, \r\n" +
                                      "d.numero, \r\n" +
                                      "d.linia, \r\n" +
                                      "d.unidades, \r\n" +
                                      "d.peso, d.precio,\r\n" +
                                      "d.importe, \r\n" +
                                      "d.coste as coste1, \r\n" +
                                      "d.dto1, \r\n" +
                                      "d.dto2, \r\n" +
                                      "d.dto4, \r\n" +
                                      "d.dto5, \r\n" +
                                      "d.dto6, \r\n" +
                                      "d.dto7, \r\n" +
                                      "c.factura,\r\n" +
                                      "d.precio*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) AS precio_neto,\r\n" +
                                      "c.created,\r\n" +
		                              "d.articulo,\r\n" +
		                              "c.almacen,\r\n" +
		                              "d.talla,\r\n" +
		                              "d.color\r\n" +
                              "FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c \r\n" +
                              " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor\r\n" +
                              " WHERE c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    " AND d.precio != 0 AND d.unidades >= 0 ";
            //Stock inicial de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // STOCKINI is joined to itself on empresa, almacen, fecha, articulo and linia. importe
            // multiplies d.COST_ULT by the header-side c.UNIDADES: COST_ULT 4 and 10 units give
            // 40. Discounts are literal 0 and coste1 is COST_ULT, which the filter requires to be
            // nonzero, so coste equals COST_ULT for these rows.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "'' as numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
		                        "d.COST_ULT as precio,\r\n" +
                                "d.COST_ULT* c.UNIDADES as importe, \r\n" +
                                "d.COST_ULT as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.COST_ULT as precio_neto,\r\n" +
                                "c.created,\r\n" +
		                        "d.articulo,\r\n" +
		                        "c.almacen,\r\n" +
		                        "d.talla,\r\n" +
		                        "d.color\r\n" +
                        "FROM " + DB.SQLDatabase("GESTION","STOCKINI") + " c\r\n" +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "STOCKINI") + " d ON c.EMPRESA = d.EMPRESA AND c.ALMACEN = d.ALMACEN AND c.FECHA = d.FECHA AND c.ARTICULO = d.ARTICULO AND c.LINIA = d.LINIA\r\n" +
                        "WHERE c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                            "AND d.COST_ULT != 0 AND d.unidades >= 0 ";
            //regularizaciones de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // REGULARI is joined to itself on empresa, almacen, fecha, linia and documento, and
            // importe here uses d.UNIDADES. As with the opening stock, coste comes out as
            // COST_ULT.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "'' as numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
		                        "d.COST_ULT as precio,\r\n" +
                                "d.COST_ULT * d.UNIDADES as importe, \r\n" +
                                "d.COST_ULT as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.COST_ULT as precio_neto,\r\n" +
                                "c.created,\r\n" +
		                        "d.articulo,\r\n" +
		                        "c.almacen,\r\n" +
		                        "d.talla,\r\n" +
		                        "d.color\r\n" +
                        "FROM " + DB.SQLDatabase("GESTION", "REGULARI") + " c\r\n" +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "REGULARI") + " d ON c.EMPRESA = d.EMPRESA AND c.ALMACEN = d.ALMACEN AND c.FECHA = d.FECHA AND c.LINIA = d.LINIA AND c.DOCUMENTO = d.DOCUMENTO\r\n" +
                        "WHERE c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                            "AND d.COST_ULT != 0 AND d.unidades >= 0";
            //ajustes de entrada de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // Adjustment entries with valora = 2. c.almdest is returned as almacen, so in the
            // final ORDER BY these rows sort under the destination warehouse. d.pmcom has no
            // alias, but it sits in the precio position and takes that name from the first branch.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "d.numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
                                "d.pmcom,\r\n" +
                                "d.unidades * d.pmcom as importe, \r\n" +
                                "d.pmcom as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.pmcom as precio_neto,\r\n" +
                                "c.created,\r\n" +
		                        "d.articulo,\r\n" +
		                        "c.almdest as almacen,\r\n" +
		                        "d.talla,\r\n" +
		                        "d.color\r\n" +
                              "FROM " + DB.SQLDatabase("GESTION", "C_ALBATR") + " c \r\n" +
                              " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBATR") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                              " WHERE c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    " AND d.valora = 2\r\n" +
                                    " AND d.pmcom != 0 AND d.unidades >= 0 ";
            //ajustes de salida de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // Adjustment exits with valora = 2 keep only negative unidades, so importe is
            // negative: -5 units at coste 3 give -15. d.coste fills precio, coste1 and
            // precio_neto.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "d.numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
                                "d.coste,\r\n" +
                                "d.unidades * d.coste as importe, \r\n" +
                                "d.coste as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.coste as precio_neto,\r\n" +
                                "c.created,\r\n" +
		                        "d.articulo,\r\n" +
		                        "c.almacen,\r\n" +
		                        "d.talla,\r\n" +
		                        "d.color\r\n" +
                              "FROM " + DB.SQLDatabase("GESTION", "C_ALBARE") + " c \r\n" +
                              " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBARE") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                              " WHERE c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    " AND d.valora = 2\r\n" +
                                    " AND d.coste != 0 AND d.unidades < 0 ";

            // Same global flag as in GetAlbaranesCompra; when it is false, only the five branches
            // above are included.
            bool EW_PROTRAN = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
            if (EW_PROTRAN)
            {
                //costes de los prod acabados de ProTran si wl_protran==true
                lcSQL = lcSQL + " UNION ALL ";
                // Finished production headers with actcostpri = 1. linia is a literal 0, unidades
                // comes from c.entrada and importe from c.totalcoste, while size, color and
                // warehouse are taken from the C_PROD header.
                lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                     "c.f_acabado AS fecha, \r\n" +
                                     "'' AS proveedor, \r\n" +
                                     "c.numero, \r\n" +
                                     "0 AS linia, \r\n" +
                                     "c.entrada AS unidades, \r\n" +
                                     "c.peso, \r\n" +
                                     "c.pmcom AS precio,\r\n" +
                                     "c.totalcoste AS importe, \r\n" +
                                     "c.pmcom AS coste1, \r\n" +
                                     "0 AS dto1, \r\n" +
                                     "0 AS dto2, \r\n" +
                                     "0 AS dto4, \r\n" +
                                     "0 AS dto5, \r\n" +
                                     "0 AS dto6, \r\n" +
                                     "0 AS dto7, \r\n" +
                                     "'' AS factura,\r\n" +
                                     "c.pmcom AS precio_neto, \r\n" +
                                     "c.created,\r\n" +
		                            "c.articulo,\r\n" +
		                            "c.almacen,\r\n" +
		                            "c.talla,\r\n" +
		                            "c.color\r\n" +
                             "FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c \r\n" +
                             "INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                             "WHERE  c.acabado = 1\r\n" +
                                    "AND c.actcostpri = 1\r\n" +
                                    "AND c.f_acabado >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    "AND c.pmcom != 0 ";

                //costes de los transferidos acabados de ProTran si wl_protran==true
                lcSQL = lcSQL + " UNION ALL ";
                // Transfer lines with actcostcom = 1. importe is pc × entrada: pc 2.5 with 8 units
                // gives 20. created, almacen, talla and color come from the D_TRANS line, and
                // fecha from the header's f_acabado.
                lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                     "c.f_acabado AS fecha, \r\n" +
                                     "'' AS proveedor, \r\n" +
                                     "c.numero, \r\n" +
                                     "0 AS linia, \r\n" +
                                     "d.entrada AS unidades, \r\n" +
                                     "d.peso, \r\n" +
                                     "d.pc AS precio,\r\n" +
                                     "d.pc * d.entrada AS importe, \r\n" +
                                     "d.pc AS coste1, \r\n" +
                                     "0 AS dto1, \r\n" +
                                     "0 AS dto2, \r\n" +
                                     "0 AS dto4, \r\n" +
                                     "0 AS dto5, \r\n" +
                                     "0 AS dto6, \r\n" +
                                     "0 AS dto7, \r\n" +
                                     "'' AS factura,\r\n" +
                                     "d.pc AS precio_neto, \r\n" +
                                     "d.created,\r\n" +
		                            "d.articulo,\r\n" +
		                            "d.almacen,\r\n" +
		                            "d.talla,\r\n" +
		                            "d.color\r\n" +
                             "FROM " + DB.SQLDatabase("GESTION", "C_TRANS") + " c \r\n" +
                             "INNER JOIN " + DB.SQLDatabase("GESTION", "D_TRANS") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                             "WHERE  c.acabado = 1\r\n" +
                                    "AND d.actcostcom = 1\r\n" +
                                    "AND c.f_acabado >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    "AND d.pc != 0 ";
            } //cierre del if wl_protran

            // Closes the derived table Final. Sorting by articulo, almacen, talla and color, then
            // fecha DESC and created DESC, makes the first row of each combination its most recent
            // movement. When two rows share a date, the later created wins.
            lcSQL += " ) AS Final\r\n" +
                         "ORDER BY articulo, almacen, talla, color, fecha DESC, created DESC ";

            // The result flag is ignored and the table is returned as filled.
            DB.SQLExec(lcSQL, ref ldatosCoste);

            return ldatosCoste;
        }

        /// <summary>
        /// 952 - Costes 256
        /// Devuelve una tabla con Empresa, Fecha, Proveedor, Numero, Linia, Unidades, Peso, precio, Importe, Coste1, Dto1, Dto2, Dto4, Dto5, Dto6, Dto7, Factura, Precio_neto de todos costes de albaranes y ajustes de entrada, 
        /// stock inicial y regularizaciones y albaranes de transformacion y produccion si wl_protran==true.
        /// </summary>
        /// <returns></returns>
        public DataTable GetDatosCalculoCosteUltimo(DatosCalculoCosteUltimoDto datos)
        {
            // Thin wrapper: every filtering rule lives in GetQueryCalculoCosteUltimo.
            DataTable ldatosCoste = new DataTable();


            //Montamos el filtro de Almacen y Fecha
            DB.SQLExec(GetQueryCalculoCosteUltimo(datos), ref ldatosCoste);

            // Column set and order follow that query; it differs from the parameterless overload.
            return ldatosCoste;
        }

        /// <summary>
        /// Devuelve la query para obtener los costes de un artículo, con sus tallaColor que pertenezcan al almacen, al artículo y a la fecha pasada
        /// </summary>
        /// <param name="datos">Datos necesarios para filtrar la query. Puede contener el almacen y la fecha, esto es opcional</param>
        /// <returns>La query para obtener los datos de los costes. Si la tallaColor que ha pasado no existe, la query no obtendrá valores(no hay valores por defecto para la tallaColor)</returns>
        private string GetQueryCalculoCosteUltimo(DatosCalculoCosteUltimoDto datos)
        {
            // Stays empty unless the size/color flag and both values are set.
            string lcTallaColor = string.Empty;
            // _Almacen must not be null, because Trim is called on it. A whitespace-only value
            // adds no condition; any other value is compared, untrimmed, with c.almacen.
            string lcAlmacen = !string.IsNullOrEmpty(datos._Almacen.Trim()) ? " AND c.almacen = " + DB.SQLString(datos._Almacen) + " " : "";
            // _Fecha is nullable. When it is set, it becomes an inclusive upper bound, so together
            // with wd_periodoini each branch keeps rows dated from the period start through
            // _Fecha.
            string lcFecha = datos._Fecha.HasValue ? " AND c.fecha <= " + DB.SQLString(datos._Fecha) + " " : "";

            // All branches share the same lcTallaColor, lcAlmacen and lcFecha strings, so each
            // branch must expose d.talla, d.color, c.almacen and c.fecha under those aliases, or
            // rewrite the strings with Replace as the production branch does. The column list ends
            // in almacen and created and has no articulo, talla or color, unlike the parameterless
            // overload.
            DateTime loPeriodoIni = GetPeriodoInicial();

            // When _Con_TallasyColores is false, or either value is empty, rows for every size and
            // color of the article are returned.
            if (datos._Con_TallasyColores && !string.IsNullOrEmpty(datos._Talla) && !string.IsNullOrEmpty(datos._Color))
            {
                // d.-qualified, because in most branches the size and color sit on the detail or
                // self-joined d row.
                lcTallaColor = " AND d.talla = " + DB.SQLString(datos._Talla) + " AND d.color = " + DB.SQLString(datos._Color) + " ";
            }

            //albaranes de compra
            string lcSQL = "SELECT *,\r\n" +
	                                 "IIF(Final.COSTE1<>0,Final.COSTE1, Final.PRECIO_NETO) AS coste\r\n" +
                              "FROM\r\n" +
                              "(SELECT c.empresa,\r\n" +
                                      "c.fecha, \r\n" +
                                      "d.proveedor, \r\n" +
                                      "d.numero, \r\n" +
                                      "d.linia, \r\n" +
                                      "d.unidades, \r\n" +
                                      "d.peso, \r\n" +
                                      "d.precio,\r\n" +
                                      "d.importe, \r\n" +
                                      "d.coste as coste1, \r\n" +
                                      "d.dto1, \r\n" +
                                      "d.dto2, \r\n" +
                                      "d.dto4, \r\n" +
                                      "d.dto5, \r\n" +
                                      "d.dto6, \r\n" +
                                      "d.dto7, \r\n" +
                                      "c.factura,\r\n" +
                                      "d.precio*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) AS precio_neto,\r\n" +
                                      "c.almacen,\r\n" +
                                      "c.created\r\n" +
                              "FROM " + DB.SQLDatabase("GESTION","C_ALBCOM") + " c \r\n" +
                              "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor\r\n" +
                              "WHERE d.articulo = " + DB.SQLString(datos._Articulo) + "\r\n" +
                                    lcTallaColor +
                                    lcAlmacen +
                                    lcFecha +
                                    "AND c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    "AND d.precio != 0 AND d.unidades >= 0 ";
            //Stock inicial de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // Opening stock for the one article, with the same three optional filters and the
            // period lower bound. importe again multiplies by c.UNIDADES.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "'' as numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
		                        "d.COST_ULT as precio,\r\n" +
                                "d.COST_ULT* c.UNIDADES as importe, \r\n" +
                                "d.COST_ULT as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.COST_ULT as precio_neto,\r\n" +
                                "c.almacen,\r\n" +
                                "c.created\r\n" +
                        "FROM " + DB.SQLDatabase("GESTION", "STOCKINI") + " c\r\n" +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "STOCKINI") + " d ON c.EMPRESA = d.EMPRESA AND c.ALMACEN = d.ALMACEN AND c.FECHA = d.FECHA AND c.ARTICULO = d.ARTICULO AND c.LINIA = d.LINIA\r\n" +
                        "WHERE d.articulo = " + DB.SQLString(datos._Articulo) + "\r\n" +
                            lcTallaColor +
                            lcAlmacen +
                            lcFecha +
                            "AND c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                            "AND d.COST_ULT != 0 AND d.unidades >= 0 ";

            //regularizaciones de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // Regularizations for the article, filtered the same way, with importe from
            // d.UNIDADES.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "'' as numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
		                        "d.COST_ULT as precio,\r\n" +
                                "d.COST_ULT * d.UNIDADES as importe, \r\n" +
                                "d.COST_ULT as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.COST_ULT as precio_neto,\r\n" +
                                "c.almacen,\r\n" +
                                "c.created\r\n" +
                        "FROM " + DB.SQLDatabase("GESTION", "REGULARI") + " c\r\n" +
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "REGULARI") + " d ON c.EMPRESA = d.EMPRESA AND c.ALMACEN = d.ALMACEN AND c.FECHA = d.FECHA AND c.LINIA = d.LINIA AND c.DOCUMENTO = d.DOCUMENTO\r\n" +
                        "WHERE d.articulo = " + DB.SQLString(datos._Articulo) + "\r\n" +
                            lcTallaColor +
                            lcAlmacen +
                            lcFecha +
                            "AND c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                            "AND d.COST_ULT != 0 AND d.unidades >= 0";

            //ajustes de salida de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // Adjustment exits (valora = 2, negative unidades). Branch order inside a UNION ALL
            // does not change the output order, which only the final ORDER BY sets.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "d.numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
                                "d.coste,\r\n" +
                                "d.unidades * d.coste as importe, \r\n" +
                                "d.coste as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.coste as precio_neto,\r\n" +
                                "c.almacen,\r\n" +
                                "c.created\r\n" +
                              "FROM " + DB.SQLDatabase("GESTION","C_ALBARE") + " c \r\n" +
                              "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBARE") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                              "WHERE d.articulo = " + DB.SQLString(datos._Articulo) + "\r\n" +
                                    lcTallaColor +
                                    lcAlmacen +
                                    lcFecha +
                                    "AND c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    "AND d.valora = 2    \r\n" +
                                    "AND d.coste != 0 AND d.unidades < 0 ";

            //ajustes de entrada de articulo por empresa y almacen en que el coste de ultimo es mayor a 0
            lcSQL = lcSQL + " UNION ALL ";
            // Adjustment entries for the article. The Replace moves the warehouse condition to
            // c.almdest, the same column returned as almacen. This branch has no unidades
            // condition, so entries with any sign are kept as long as pmcom is nonzero.
            lcSQL = lcSQL + " SELECT c.empresa,\r\n" +
                                "c.fecha, \r\n" +
                                "'' as proveedor, \r\n" +
                                "d.numero, \r\n" +
                                "d.linia, \r\n" +
                                "d.unidades, \r\n" +
                                "d.peso, \r\n" +
                                "d.pmcom,\r\n" +
                                "d.unidades * d.pmcom as importe, \r\n" +
                                "d.pmcom as coste1, \r\n" +
                                "0 as dto1, \r\n" +
                                "0 as dto2, \r\n" +
                                "0 as dto4, \r\n" +
                                "0 as dto5, \r\n" +
                                "0 as dto6, \r\n" +
                                "0 as dto7, \r\n" +
                                "'' as factura,\r\n" +
                                "d.pmcom as precio_neto,\r\n" +
                                "c.almdest as almacen,\r\n" +
                                "c.created\r\n" +
                              "FROM " + DB.SQLDatabase("GESTION", "C_ALBATR") + " c \r\n" +
                              "INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBATR") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                              "WHERE d.articulo = " + DB.SQLString(datos._Articulo) + "\r\n" +
                                    lcTallaColor +
                                    lcAlmacen.Replace("almacen", "almdest") +
                                    lcFecha +
                                    "AND c.fecha >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    "AND d.pmcom != 0 ";

            // Re-read for each query build, so a change to the global between calls alters the
            // branch set.
            bool EW_PROTRAN = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
            if (EW_PROTRAN)
            {
                //costes de los prod acabados de ProTran si wl_protran==true
                lcSQL = lcSQL + " UNION ALL ";
                // Replace("d.", "c.") turns " AND d.talla = … AND d.color = … " into c.talla and
                // c.color, matching the header columns this branch selects. lcAlmacen and lcFecha
                // already use c., so Replace leaves them as they are, and the date filter applies
                // to c.fecha while the lower bound applies to c.f_acabado.
                lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                     "c.f_acabado AS fecha, \r\n" +
                                     "'' AS proveedor, \r\n" +
                                     "c.numero, \r\n" +
                                     "0 AS linia, \r\n" +
                                     "c.entrada AS unidades, \r\n" +
                                     "c.peso, \r\n" +
                                     "c.pmcom AS precio,\r\n" +
                                     "c.totalcoste AS importe, \r\n" +
                                     "c.pmcom AS coste1, \r\n" +
                                     "0 AS dto1, \r\n" +
                                     "0 AS dto2, \r\n" +
                                     "0 AS dto4, \r\n" +
                                     "0 AS dto5, \r\n" +
                                     "0 AS dto6, \r\n" +
                                     "0 AS dto7, \r\n" +
                                     "'' AS factura,\r\n" +
                                     "c.pmcom AS precio_neto, \r\n" +
                                     "c.almacen,\r\n" +
                                     "c.created\r\n" +
                             "FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c \r\n" +
                             "INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                             "WHERE c.articulo = " + DB.SQLString(datos._Articulo) + "\r\n" +
                                    "AND c.acabado = 1\r\n" +
                                    "AND c.actcostpri = 1\r\n" +
                                    "AND c.f_acabado >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    lcTallaColor.Replace("d.", "c.") + lcAlmacen.Replace("d.", "c.") + lcFecha.Replace("d.", "c.") +
                                    "AND c.pmcom != 0 ";

                //costes de los transferidos acabados de ProTran si wl_protran==true
                lcSQL = lcSQL + " UNION ALL ";
                // Transfers take the filters without rewriting: c.almacen and c.fecha refer to the
                // C_TRANS header, and d.talla and d.color to the line. almacen and created in the
                // output still come from the d line.
                lcSQL = lcSQL + " SELECT c.empresa, \r\n" +
                                     "c.f_acabado AS fecha, \r\n" +
                                     "'' AS proveedor, \r\n" +
                                     "c.numero, \r\n" +
                                     "0 AS linia, \r\n" +
                                     "d.entrada AS unidades, \r\n" +
                                     "d.peso, \r\n" +
                                     "d.pc AS precio,\r\n" +
                                     "d.pc * d.entrada as importe, \r\n" +
                                     "d.pc AS coste1, \r\n" +
                                     "0 AS dto1, \r\n" +
                                     "0 AS dto2, \r\n" +
                                     "0 AS dto4, \r\n" +
                                     "0 AS dto5, \r\n" +
                                     "0 AS dto6, \r\n" +
                                     "0 AS dto7, \r\n" +
                                     "'' AS factura,\r\n" +
                                     "d.pc AS precio_neto, \r\n" +
                                     "d.almacen,\r\n" +
                                     "d.created\r\n" +
                             "FROM " + DB.SQLDatabase("GESTION", "C_TRANS") + " c \r\n" +
                             "INNER JOIN " + DB.SQLDatabase("GESTION", "D_TRANS") + " d ON c.empresa = d.empresa AND c.numero = d.numero\r\n" +
                             "WHERE d.articulo = " + DB.SQLString(datos._Articulo) + "\r\n" +
                                    "AND c.acabado = 1\r\n" +
                                    "AND d.actcostcom = 1\r\n" +
                                    "AND c.f_acabado >= " + DB.SQLString(loPeriodoIni) + "\r\n" +
                                    lcTallaColor + lcAlmacen + lcFecha +
                                    "AND d.pc != 0 ";
            } //cierre del if wl_protran

            lcSQL += " ) AS Final\r\n" +
                         "ORDER BY fecha DESC, almacen, created DESC, linia DESC ";

            // The statement is closed with a semicolon, so callers cannot append further clauses
            // to the returned text.
            lcSQL += " ; ";

            // Returns SQL text only; GetDatosCalculoCosteUltimo runs it.
            return lcSQL;
        }


        /// <summary>
        /// Returns, for one article, REFERPRO c_base and fecha_ult for each size/color pair found
        /// in ART_TALL and ART_COLO, keeping only each pair's most recent fecha_ult.
        /// </summary>
        public DataTable GetDatosCosteUltimoTallaColor(DatosCalculoCosteUltimoDto datos)
        {
            // Placeholders {0} and {1} receive EW_GLOBAL._GetLenCampo values for wn_talla and
            // wn_color. When wl_colorgrupem is true, {4}, {6}, {11} and {13} add a grupo condition
            // with the wc_grupo global; otherwise they are empty. The IN subquery returns the
            // maximum fecha_ult for the same article, size and color, so if a pair has REFERPRO
            // rows on two dates, only the later one survives. Rows with no REFERPRO match are
            // removed by "fecha_ult is not null". _Articulo fills both {8} and {15}.
            string lcSQl = string.Format("SELECT a.codigo as articulo, \r\n" +
                                         "     coalesce(at.talla, '{0}') AS talla,\r\n" +
                                         "     coalesce(ac.color, '{1}') AS color,\r\n" +
                                         "     coalesce(ref.c_base, 0.0) AS precio,\r\n" +
                                         "     coalesce(ref.fecha_ult, null) AS fecha_ult\r\n" +
                                         "FROM {2} AS a\r\n" +
                                         "LEFT JOIN {3} AS at ON at.articulo = a.codigo\r\n" +
                                         "      {4}\r\n" +
                                         "LEFT JOIN {5} AS ac ON ac.articulo = a.codigo\r\n" +
                                         "      {6}\r\n" +
                                         "LEFT JOIN {7} as ref ON ref.articulo = a.codigo AND ref.talla = at.talla AND ref.color = ac.color\r\n" +
                                         "WHERE a.codigo = {8}\r\n" +
                                         "       AND ref.fecha_ult is not null \r\n" +
                                         "       AND ref.fecha_ult IN (SELECT max(ref2.fecha_ult) as fecha_ult\r\n" +
                                         "                             FROM {9} AS a2\r\n" +
                                         "                             LEFT JOIN {10} AS at2 ON at2.articulo = a2.codigo\r\n" +
                                         "                                   {11}\r\n" +
                                         "                             LEFT JOIN {12} AS ac2 ON ac2.articulo = a2.codigo\r\n" +
                                         "                                   {13}\r\n" +
                                         "                             LEFT JOIN {14} AS ref2 ON ref2.articulo = a2.codigo AND ref2.talla = at2.talla AND ref2.color = ac2.color\r\n" +
                                         "                             WHERE a2.codigo = {15} AND ref2.articulo = ref.articulo AND ref2.talla = ref.talla AND ref2.color = ref.color\r\n" +
                                         "                             )",
                                        EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla), EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color),
                                        DB.SQLDatabase("ARTICULO"), DB.SQLDatabase("COMUNES", "ART_TALL"), Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")) ?  " AND at.grupo = " + Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo")) : "", DB.SQLDatabase("COMUNES", "ART_COLO"), Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")) ?  " AND ac.grupo = "+ Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo")) : "", DB.SQLDatabase("REFERPRO"), DB.SQLString(datos._Articulo), 
                                        DB.SQLDatabase("ARTICULO"), DB.SQLDatabase("COMUNES", "ART_TALL"), Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")) ?  " AND at2.grupo = " + Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo")) : "", DB.SQLDatabase("COMUNES", "ART_COLO"), Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")) ?  " AND ac2.grupo = "+ Convert.ToString(EW_GLOBAL._GetVariable("wc_grupo")) : "", DB.SQLDatabase("REFERPRO"), DB.SQLString(datos._Articulo));

            DataTable ldatosCoste = new DataTable();
            // Result flag ignored; the table is returned as filled.
            DB.SQLExec(lcSQl, ref ldatosCoste);

            return ldatosCoste;
        }

        /// <summary>
        /// Devuelve el coste ultimo del artículo, del último ejercicio, de la base de datos.
        /// </summary>
        /// <param name="articulo">Articulo</param>
        /// <param name="numeroEjercicios">Se pasa como 0(cero) si queremos en último ejercicio, en caso contrario se le pasariía y años de antigüedad. 
        /// Por ejemplo, GESTION o GESTION-1 o Gestion-2</param>
        /// <returns></returns>
        public decimal GetCosteUltimo(string articulo, int numeroEjercicios = 0)
        {
            // Returned as 0 when no value is found.
            decimal lnCoste = 0;

            // Database key; stays "GESTION" for numeroEjercicios of 0 or below, negative values
            // included.
            string longGestion = "GESTION";
            // True by default, so the current-year database is queried without an existence check.
            bool existBaseDeComparacion = true;

            if (numeroEjercicios > 0)
            {
                // Example: numeroEjercicios 2 gives "GESTION-2".
                longGestion += "-" + Convert.ToString(numeroEjercicios);
                // Only keys with a suffix are checked; if that database does not exist, the method
                // returns 0 without querying.
                existBaseDeComparacion = DB._SqlDatabaseGestionExists(longGestion);
            }

            if (existBaseDeComparacion)
            {
                // A blank table reference for this key ends the method with 0 before any query
                // runs.
                if (string.IsNullOrWhiteSpace(DB.SQLDatabase(longGestion, "articulo")))
                {
                    return lnCoste;
                }

                DataTable loDatosCosteUltimo = new DataTable();
                // Reads cost_ult1 from the article row whose code matches exactly.
                DB.SQLExec("SELECT cost_ult1 \r\n" +
                              "FROM " + DB.SQLDatabase(longGestion, "articulo") + "\r\n" +
                              "WHERE codigo = " + DB.SQLString(articulo), ref loDatosCosteUltimo);

                // Guards Rows[0]; no row means 0.
                if (loDatosCosteUltimo != null && loDatosCosteUltimo.Rows.Count > 0)
                {
                    // Only the first row is used. Convert.ToDecimal throws InvalidCastException if
                    // cost_ult1 is DBNull.
                    lnCoste = Convert.ToDecimal(loDatosCosteUltimo.Rows[0]["cost_ult1"]);
                }
            }
            // 0 when the database is missing, the table reference is blank or the article has no
            // row.
            return lnCoste;
        }

        /// <summary>
        /// Modificar el último coste del articulo pasado como argumento
        /// </summary>
        /// <param name="tcArticulo"></param>
        /// <param name="tnUltimoCoste"></param>
        /// <returns>Devuelve si ha realizado correctamente la modificación</returns>
        public bool ModificarUltimoCoste(string tcArticulo, decimal tnUltimoCoste)
        {
            // Sets cost_ult1 and stamps modified with the local DateTime.Now for one article code.
            // The method returns DB.SQLExec's boolean unchanged.
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("gestion","articulo") + "\r\n" +
                              "SET cost_ult1 = " + DB.SQLString(tnUltimoCoste) + ",\r\n" +
                                     "modified = " + DB.SQLString(DateTime.Now) + "\r\n" +
                              "WHERE codigo = " + DB.SQLString(tcArticulo));
        }

        /// <summary>
        /// Modificar el último coste de los articulos pasados como argumento
        /// </summary>
        /// <param name="listaDatos"></param>
        /// <returns>Devuelve si ha realizado correctamente la modificación</returns>
        public bool ModificarUltimoCoste(List<DatosModificarUltimoCosteArticuloDto> listaDatos)
        {
            // Holds one statement at a time before it is appended.
            string lcSQL = string.Empty;
            // Collects every UPDATE so the whole list goes out in a single DB.SQLExec call.
            StringBuilder loSQL = new StringBuilder();
            // One UPDATE per item; duplicate article codes produce several updates, and the last
            // one in list order appears last in the batch.
            foreach (DatosModificarUltimoCosteArticuloDto item in listaDatos)
            {
                // DateTime.Now is read for each item, so items in one batch can get slightly
                // different modified values. Each statement ends with "; " so the batch can be
                // concatenated.
                lcSQL = "UPDATE " + DB.SQLDatabase("gestion", "articulo") + "\r\n" +
                        "SET cost_ult1 = " + DB.SQLString(item._Cost_Ult1) + ",\r\n" +
                               "modified = " + DB.SQLString(DateTime.Now) + "\r\n" +
                        "WHERE codigo = " + DB.SQLString(item._Articulo) + "; ";
                
                loSQL.Append(lcSQL);
            }
            // A single call for the whole batch; its boolean is returned. An empty list sends an
            // empty string.
            return DB.SQLExec(loSQL.ToString());
        }

        /// <summary>
        /// Retorna el último coste del artículo con el precio aplicado de la moneda principal
        /// </summary>
        /// <param name="tcArticulo">Código de artículo</param>
        /// <param name="tcTalla">Talla del artículo</param>
        /// <param name="tcColor">Color del artículo</param>
        /// <param name="nCoste_unitario">Coste unitario</param>
        /// <returns>El último coste del artículo con el precio aplicado de la moneda principal</returns>
        public decimal Calcular_Ultimo_Coste(string tcArticulo, string tcTalla, string tcColor, decimal nCoste_unitario)
        {
            // Passing "" means no warehouse condition, because every warehouse check below uses
            // IsNullOrWhiteSpace.
            return Calcular_Ultimo_Coste(tcArticulo, tcTalla, tcColor, nCoste_unitario, "");
        }

        /// <summary>
        /// Retorna el último coste del artículo con el precio aplicado de la moneda principal
        /// </summary>
        /// <param name="tcArticulo">Código de artículo</param>
        /// <param name="tcTalla">Talla del artículo</param>
        /// <param name="tcColor">Color del artículo</param>
        /// <param name="nCoste_unitario">Coste unitario</param>
        /// <param name="tcAlmacen">Almacén del artículo</param>
        /// <returns>El último coste del artículo con el precio aplicado de la moneda principal</returns>
        public decimal Calcular_Ultimo_Coste(string tcArticulo, string tcTalla, string tcColor, decimal nCoste_unitario,
                                                    string tcAlmacen)
        {
            // Disposed through FUNCTIONS._DisposeDatatable before the method returns.
            DataTable ldtDatos = new DataTable();
            string lcSQL = string.Empty;

            // Outer shape: SELECT * FROM (SELECT TOP 1 … FROM (branch UNION ALL branch …) AS a
            // ORDER BY fecha DESC) AS b, optionally followed by UNION ALL and a previous-year
            // block. Each branch is itself TOP 1, so the inner union holds at most one row per
            // branch, and the outer TOP 1 keeps the newest of these.
            lcSQL = "Select * From " + Environment.NewLine +
                    " (Select TOP 1 a.empresa, a.numero, a.factura, a.proveedor, a.precio, a.preciodiv, "
                            + " a.fecha, a.talla, a.color, a.divisa, a.cambio, a.unidades, a.PESO, a.cajas From ( " + Environment.NewLine;

            // Current-year purchase lines. Both precio and preciodiv are reduced by the six
            // discounts: precio 50 with dto1 20 gives 40. Unlike the other cost queries, this
            // branch has no period lower bound.
            lcSQL = lcSQL + " SELECT TOP 1 c.empresa,c.numero,c.factura,c.proveedor,d.precio*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as precio, " + Environment.NewLine +
                                    "d.preciodiv*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as preciodiv,c.fecha," +
                                    "d.talla,d.color,c.divisa,c.cambio,d.unidades,d.peso,d.cajas " + Environment.NewLine;
            // Header joined to its lines on empresa, numero and proveedor.
            lcSQL = lcSQL + " FROM " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " c " + Environment.NewLine;
            lcSQL = lcSQL + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero= d.numero AND c.proveedor = d.proveedor " + Environment.NewLine;
            // Exact match on the article code of the line.
            lcSQL = lcSQL + " WHERE d.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine;
            // A blank value adds only a space; "M" adds " and d.talla = " + DB.SQLString("M") + "
            // ".
            lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcTalla) ? " and d.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine;
            // Same rule for color: a blank value adds no condition.
            lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcColor) ? " and d.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine;
            // Warehouse filter on the purchase header; blank for the four-argument overload.
            lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcAlmacen) ? " and c.almacen = " + DB.SQLString(tcAlmacen) + " " : " ") + Environment.NewLine;
            // Lines with a zero price are never chosen as the last cost.
            lcSQL = lcSQL + " AND d.precio!=0 " + Environment.NewLine;
            // This ORDER BY belongs to the TOP 1 of this branch, so the branch returns its latest
            // line.
            lcSQL = lcSQL + " ORDER BY c.fecha DESC " + Environment.NewLine;

            // When false, the inner union holds only the purchase branch.
            bool EW_PROTRAN = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
            if (EW_PROTRAN)
            {
                lcSQL = lcSQL + " UNION ALL " + Environment.NewLine;
                // Production rows use pmcom for both precio and preciodiv, with literal divisa
                // '000', cambio 1 and cajas 0, so they align column by column with the purchase
                // branch.
                lcSQL = lcSQL + " SELECT TOP 1 c.empresa, c.numero, '' as factura, '' as proveedor, c.pmcom as precio, c.pmcom as preciodiv, " + Environment.NewLine +
                        " c.f_acabado as fecha, c.talla, c.color, '000' as divisa, 1 as cambio, c.ENTRADA as unidades, c.PESO, 0 as cajas " + Environment.NewLine;
                // C_PROD is joined to D_PROD on empresa and numero; only header columns are
                // selected.
                lcSQL = lcSQL + " FROM " + DB.SQLDatabase("GESTION", "C_PROD") + " c " + Environment.NewLine;
                lcSQL = lcSQL + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero " + Environment.NewLine;
                // Article, size, color and warehouse are matched on the C_PROD header.
                lcSQL = lcSQL + " WHERE c.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcTalla) ? " and c.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcColor) ? " and c.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcAlmacen) ? " and c.almacen = " + DB.SQLString(tcAlmacen) + " " : " ") + Environment.NewLine;
                // Only finished orders count.
                lcSQL = lcSQL + " AND c.acabado = 1 " + Environment.NewLine;
                // Only headers with actcostpri = 1 count.
                lcSQL = lcSQL + " AND c.actcostpri = 1 " + Environment.NewLine;
                // A zero pmcom is never taken as a cost.
                lcSQL = lcSQL + " AND c.pmcom != 0 " + Environment.NewLine;
                // The production and transfer branches carry the wd_periodoini lower bound; the
                // purchase branch does not.
                lcSQL = lcSQL + " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + Environment.NewLine;
                // Picks this branch's latest row for its TOP 1.
                lcSQL = lcSQL + " ORDER BY c.fecha DESC " + Environment.NewLine;


                lcSQL = lcSQL + " UNION ALL " + Environment.NewLine;
                // Transfer rows take empresa, size, color and warehouse from the D_TRANS line, and
                // pc for both prices.
                lcSQL = lcSQL + " SELECT TOP 1 d.empresa, d.numero, '' as factura, '' as proveedor, d.pc as precio, d.pc as preciodiv, " + Environment.NewLine +
                                " c.f_acabado as fecha, d.talla, d.color, '000' as divisa, 1 as cambio, d.ENTRADA as unidades, d.PESO, 0 as cajas " + Environment.NewLine;
                // C_TRANS is joined to D_TRANS on empresa and numero.
                lcSQL = lcSQL + " FROM " + DB.SQLDatabase("GESTION", "C_TRANS") + " c " + Environment.NewLine;
                lcSQL = lcSQL + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_TRANS") + " d ON c.empresa = d.empresa AND c.numero = d.numero " + Environment.NewLine;
                // The article is matched on the transfer line.
                lcSQL = lcSQL + " WHERE d.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcTalla) ? " and d.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcColor) ? " and d.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine;
                // The warehouse filter applies to the line's almacen.
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcAlmacen) ? " and d.almacen = " + DB.SQLString(tcAlmacen) + " " : " ") + Environment.NewLine;
                // Only finished transfer headers count.
                lcSQL = lcSQL + " AND c.acabado = 1 " + Environment.NewLine;
                // Only lines with actcostcom = 1 count.
                lcSQL = lcSQL + " AND d.actcostcom = 1 " + Environment.NewLine;
                // A zero pc is never taken as a cost.
                lcSQL = lcSQL + " AND d.pc != 0 " + Environment.NewLine;
                // Same inclusive lower bound as the production branch.
                lcSQL = lcSQL + " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + Environment.NewLine;
                // Selects this branch's newest line for its TOP 1.
                lcSQL = lcSQL + " ORDER BY d.fecha DESC " + Environment.NewLine;
            }

            // Closes the branch union as a; the outer TOP 1 ORDER BY fecha DESC keeps the newest
            // branch winner. Example: if the latest purchase is dated before the latest finished
            // production, the production row's pmcom is chosen.
            lcSQL = lcSQL + " ) as a order by fecha desc ) as b ";

            // Receives the EJERCICI row that decides whether the previous-year block is added.
            DataTable ldtAnterior = new DataTable();

            // Looks up the EJERCICI row whose [any] equals _lcAny; the brackets delimit the column
            // name.
            DB.SQLExec("SELECT anterior FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] = " + DB.SQLString(_lcAny), ref ldtAnterior);

            // All four conditions must hold: an EJERCICI row exists, GESTION-1 exists, its
            // C_ALBCOM reference is non-blank and anterior is non-blank. The && operator stops at
            // the first false, so Rows[0] is read only after the row count has been checked.
            if (ldtAnterior.Rows.Count > 0 && DB._SqlDatabaseGestionExists("GESTION-1") && !string.IsNullOrWhiteSpace(DB.SQLDatabase("GESTION-1", "C_ALBCOM")) && !string.IsNullOrWhiteSpace(Convert.ToString(ldtAnterior.Rows[0]["anterior"]).Trim()))
            {
                // The previous-year block is appended as a second UNION ALL member after the
                // current-year b.
                lcSQL = lcSQL + " UNION ALL " + Environment.NewLine;
                // Unlike the current-year block, this one has no outer TOP 1, so it can add up to
                // one row per branch.
                lcSQL = lcSQL + " Select * From ( " + Environment.NewLine;
                // Same discounted purchase columns as the current-year branch, read from
                // GESTION-1.
                lcSQL = lcSQL + " SELECT TOP 1 c.empresa,c.numero,c.factura,c.proveedor,d.precio*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as precio, " + Environment.NewLine +
                                        "d.preciodiv*(1-d.dto1/100)*(1-d.dto2/100)*(1-d.dto4/100)*(1-d.dto5/100)*(1-d.dto6/100)*(1-d.dto7/100) as preciodiv,c.fecha," +
                                        "d.talla,d.color,c.divisa,c.cambio,d.unidades,d.peso,d.cajas " + Environment.NewLine;
                // Tables come from the GESTION-1 key.
                lcSQL = lcSQL + " FROM " + DB.SQLDatabase("GESTION-1", "C_ALBCOM") + " c " + Environment.NewLine;
                lcSQL = lcSQL + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "D_ALBCOM") + " d ON c.empresa = d.empresa AND c.numero= d.numero AND c.proveedor = d.proveedor " + Environment.NewLine;
                // The same optional size, color and warehouse conditions as the current year.
                lcSQL = lcSQL + " WHERE d.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcTalla) ? " and d.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcColor) ? " and d.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine;
                lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcAlmacen) ? " and c.almacen = " + DB.SQLString(tcAlmacen) + " " : " ") + Environment.NewLine;
                // Zero-price lines are again excluded.
                lcSQL = lcSQL + " AND d.precio!=0 " + Environment.NewLine;
                // Newest line of the previous-year purchases.
                lcSQL = lcSQL + " ORDER BY c.fecha DESC " + Environment.NewLine;

                // The same flag read earlier decides the previous-year production and transfer
                // branches.
                if (EW_PROTRAN)
                {
                    lcSQL = lcSQL + " UNION ALL " + Environment.NewLine;
                    // Production row shape identical to the current-year branch, including the
                    // literal divisa, cambio and cajas.
                    lcSQL = lcSQL + " SELECT TOP 1 c.empresa, c.numero, '' as factura, '' as proveedor, c.pmcom as precio, c.pmcom as preciodiv, " + Environment.NewLine +
                            " c.f_acabado as fecha, c.talla, c.color, '000' as divisa, 1 as cambio, c.ENTRADA as unidades, c.PESO, 0 as cajas " + Environment.NewLine;
                    // GESTION-1 production tables.
                    lcSQL = lcSQL + " FROM " + DB.SQLDatabase("GESTION-1", "C_PROD") + " c " + Environment.NewLine;
                    lcSQL = lcSQL + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "D_PROD") + " d ON c.empresa = d.empresa AND c.numero = d.numero " + Environment.NewLine;
                    lcSQL = lcSQL + " WHERE c.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine;
                    lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcTalla) ? " and c.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine;
                    lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcColor) ? " and c.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine;
                    lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcAlmacen) ? " and c.almacen = " + DB.SQLString(tcAlmacen) + " " : " ") + Environment.NewLine;
                    lcSQL = lcSQL + " AND c.acabado = 1 " + Environment.NewLine;
                    lcSQL = lcSQL + " AND c.actcostpri = 1 " + Environment.NewLine;
                    lcSQL = lcSQL + " AND c.pmcom != 0 " + Environment.NewLine;
                    // The period lower bound from wd_periodoini is also applied to the
                    // previous-year tables.
                    lcSQL = lcSQL + " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + Environment.NewLine;
                    // This branch's newest row only.
                    lcSQL = lcSQL + " ORDER BY c.fecha DESC " + Environment.NewLine;


                    lcSQL = lcSQL + " UNION ALL " + Environment.NewLine;
                    // Transfer row shape identical to the current-year transfer branch.
                    lcSQL = lcSQL + " SELECT TOP 1 d.empresa, d.numero, '' as factura, '' as proveedor, d.pc as precio, d.pc as preciodiv, " + Environment.NewLine +
                                    " c.f_acabado as fecha, d.talla, d.color, '000' as divisa, 1 as cambio, d.ENTRADA as unidades, d.PESO, 0 as cajas " + Environment.NewLine;
                    // GESTION-1 transfer tables.
                    lcSQL = lcSQL + " FROM " + DB.SQLDatabase("GESTION-1", "C_TRANS") + " c " + Environment.NewLine;
                    lcSQL = lcSQL + " INNER JOIN " + DB.SQLDatabase("GESTION-1", "D_TRANS") + " d ON c.empresa = d.empresa AND c.numero = d.numero " + Environment.NewLine;
                    lcSQL = lcSQL + " WHERE d.articulo= " + DB.SQLString(tcArticulo) + Environment.NewLine;
                    lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcTalla) ? " and d.talla = " + DB.SQLString(tcTalla) + " " : " ") + Environment.NewLine;
                    lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcColor) ? " and d.color = " + DB.SQLString(tcColor) + " " : " ") + Environment.NewLine;
                    lcSQL = lcSQL + (!string.IsNullOrWhiteSpace(tcAlmacen) ? " and d.almacen = " + DB.SQLString(tcAlmacen) + " " : " ") + Environment.NewLine;
                    lcSQL = lcSQL + " AND c.acabado = 1 " + Environment.NewLine;
                    lcSQL = lcSQL + " AND d.actcostcom = 1 " + Environment.NewLine;
                    lcSQL = lcSQL + " AND d.pc != 0 " + Environment.NewLine;
                    // Same lower bound, on c.f_acabado.
                    lcSQL = lcSQL + " AND c.f_acabado >= " + DB.SQLString(EW_GLOBAL._GetVariable("wd_periodoini")) + Environment.NewLine;
                    // This branch's newest line only.
                    lcSQL = lcSQL + " ORDER BY d.fecha DESC " + Environment.NewLine;
                }

                // Reusing the alias b is allowed because each derived table sits in its own UNION
                // ALL member.
                lcSQL = lcSQL + ") as b ";
            }

            // Returned unchanged when the query fails or finds no row.
            decimal lcCoste_unitario = nCoste_unitario;

            // Both conditions are required: DB.SQLExec must return true and at least one row must
            // exist.
            if (DB.SQLExec(lcSQL, ref ldtDatos) && ldtDatos.Rows.Count > 0)
            {
                // Only Rows[0] is read, and only its precio column (the discounted price, not
                // preciodiv).
                lcCoste_unitario = Convert.ToDecimal(ldtDatos.Rows[0]["precio"]);
                // Rounded with the Redondeo method of the _MascaraPrecioVenta of EW_GLOBAL._Moneda
                // before it is returned; the fallback nCoste_unitario is returned without this
                // rounding.
                lcCoste_unitario = EW_GLOBAL._Moneda._MascaraPrecioVenta.Redondeo(lcCoste_unitario);
            }

            // Called on every path, whether or not a row was found.
            FUNCTIONS._DisposeDatatable(ref ldtDatos);

            // Either the rounded found price or the caller's unrounded fallback.
            return lcCoste_unitario;
        }
        #endregion

        #region MétodosAuxiliares
        /// <summary>
        /// Devuelve la fecha del periodo inicial de la sesión actual
        /// </summary>
        /// <returns></returns>
        private DateTime GetPeriodoInicial()
        {
            // Unboxing cast: it throws NullReferenceException if the global is null and
            // InvalidCastException if it holds anything other than a DateTime.
            return (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
        }

        /// <summary>
        /// Método que se ha creado para dejar el Dispose del objeto.
        /// </summary>
        /// <param name="isFinilizing">isFinilizing = true significa que se acaba de crear el objeto, por lo que tenemos que eliminar recursos externos. isFinilizing = false significa que es un Finalizating y procedemos a 
        /// eliminar los recursos internos.
        /// </param>
        private void Dispose(bool isFinilizing)
        {
            //Si ya se ha llamado al Dispose, se retorna y no se hace nada.
            if (isDisposed)
            {
                // A second call, such as the finalizer after an explicit Dispose, ends here.
                return;
            }
            else
            {
                // Set on the first call; no other resource is released in this method.
                isDisposed = true;
                
            }
            // Both paths return without further work.
            return;
        }
        #endregion
    }
}
