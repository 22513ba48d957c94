/*
 * Builds report data for document lines whose lot is blank or equal to the article code, keeping
 * those where the summed lot units are non-zero and differ from the line units. Recupera_Datos
 * uses the first parameter to choose between a positive-units query and a four-part union of
 * negative-unit documents and escandallo breakdowns. It groups the rows to one per company, number
 * and line and stores them in curSinLotes. It copies rows without a lot into curSinMov and rows
 * whose lot differs from the article into curMovSol, creating each table only when it gets rows.
 * For the 'SinTXLGroup' grouping it also makes sure curSinLotes has an 'L' row for the current
 * company.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.reports;
using brinoria.listados;

namespace gardenix.trazabilidad.Negocio.Listados
{
    /// <summary>
    /// Listing that overrides the base listing's data, sort and dataset hooks; only the data hook
    /// does any work here.
    /// </summary>
    public class LotesDocsSinMov : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Replaces the passed DataSet with a new one, so anything the caller put in ds is dropped.
        /// Table order matters: both branches add curSinLotes first and, when created, curSinMov
        /// second, because later lines reach them as Tables[0] and Tables[1].
        /// </summary>
        protected override void Recupera_Datos(ref DataSet ds)
        {
            ds = new DataSet();

            // Tables added later inherit this locale, so the Select filter on letra and empresa
            // compares strings under the current culture, and case-insensitively while
            // CaseSensitive keeps its default of false.
            ds.Locale = System.Threading.Thread.CurrentThread.CurrentCulture;

            // The namespace only affects the DataSet's XML form; the queries and filters below do
            // not use it.
            ds.Namespace = "NetFrameWork";



            // Parametros[0] is the mode switch: the literal 'No Lotificados' takes the
            // positive-units branch and any other value takes the negative-units branch. In that
            // branch the same value is reused as the LIKE pattern for the escandallo manufacturing
            // lot.
            if (this.Parametros[0].Value.ToString() == "No Lotificados")
            {
                // This branch reads no other parameter, so the query spans every company, article,
                // warehouse and date in the view.
                string StrSql = "";

                // =======================================================================================
                // Artículos no lotificados con unidades > 0 (Tiendas/ERP utiliza lote = código artículo)
                // =======================================================================================
                StrSql =  "select empresa, numero, letra, linia, articulo, details_0 as nombre_articulo " +
                        ", almacen, fecha, cuenta, talla, color, unidades, unilot, artlot, tipo, documento, tipo_documento " +

                            ", clase_articulo " +
                            ", cantidad_lote_art " +

                        "from v_trz_documentos_con_lote " +
                        "where trim(artlot) IN ('', articulo) " +
                        "AND unidades >= 0  " +
                        "AND clase_linea IN ('0', '1', '98', '') " +
                        "AND cantidad_lote_art NOT IN ('0')" +
                        "AND unidades > 0 " +
                        "ORDER BY empresa, numero, linia";      








              
                // _Cursor is reused for three row sets in turn: rows without a lot, rows whose lot
                // differs from the article, and the company's 'L' rows.
                DataRow[] _Cursor;

                // Added before any other table so it sits at index 0, which the Clone calls below
                // rely on.
                ds.Tables.Add("curSinLotes");

            // Crear las columnas de la nueva tabla
            ds.Tables["curSinLotes"].Columns.Add("empresa", typeof(string));
            // Column order must match the positional Rows.Add below. The query also returns
            // clase_articulo and cantidad_lote_art, which have no column here and are not carried
            // over.
            ds.Tables["curSinLotes"].Columns.Add("numero", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("letra", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("linia", typeof(int));
            ds.Tables["curSinLotes"].Columns.Add("articulo", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("nombre_articulo", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("almacen", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("fecha", typeof(DateTime));
            ds.Tables["curSinLotes"].Columns.Add("cuenta", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("talla", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("color", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("unidades", typeof(decimal));
            ds.Tables["curSinLotes"].Columns.Add("unilot", typeof(decimal));
            ds.Tables["curSinLotes"].Columns.Add("artlot", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("tipo", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("documento", typeof(string));
            ds.Tables["curSinLotes"].Columns.Add("tipo_documento", typeof(string));

      
            
            // The grouping that follows keeps one entry per company, number and line, and only if
            // its summed unilot is non-zero and differs from its largest unidades. Example:
            // unidades 10 with lot rows of 4 and 3 sums to 7 and is kept; 4 and 6 sums to 10 and
            // is dropped; all zeros sum to 0 and are dropped. Field<int> and Field<decimal> cast
            // to non-nullable types, so linia, unidades and unilot must not be NULL in any
            // returned row.
            DataTable originalTable = Sage.DAC.ExecuteSqlDataTable(StrSql, null, 600);

            // Filtrar los datos para incluir solo los registros donde la suma de 'unilot' difiere de 'unidades' y no es cero
            var query = from row in originalTable.AsEnumerable()
                        group row by new { empresa = row.Field<string>("empresa"), numero = row.Field<string>("numero"), linia = row.Field<int>("linia") } into g
                        where g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot"))
                        where g.Sum(x => x.Field<decimal>("unilot")) != 0
                        select new
                        {
                            // Every non-key field takes the group's greatest value. Max with the
                            // default string comparer skips nulls, so a text field is null only
                            // when it is null in all rows of the group. unidades is the maximum
                            // while unilot is the sum of the group's rows.
                            empresa = g.Key.empresa,
                            numero = g.Key.numero,
                            letra = g.Max(x => x.Field<string>("letra")),
                            linia = g.Key.linia,
                            articulo = g.Max(x => x.Field<string>("articulo")),
                            nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                            almacen = g.Max(x => x.Field<string>("almacen")),
                            fecha = g.Max(x => x.Field<DateTime>("fecha")),
                            cuenta = g.Max(x => x.Field<string>("cuenta")),
                            talla = g.Max(x => x.Field<string>("talla")),
                            color = g.Max(x => x.Field<string>("color")),
                            unidades = g.Max(x => x.Field<decimal>("unidades")),
                            unilot = g.Sum(z => z.Field<decimal>("unilot")),  // Suma de 'unilot' de los registros que cumplen con el filtro
                            artlot = g.Max(x => x.Field<string>("artlot")),
                            tipo = g.Max(x => x.Field<string>("tipo")),
                            documento = g.Max(x => x.Field<string>("documento")),
                            tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                        };

      
            // Agregar los datos filtrados a la nueva tabla
            foreach (var item in query)
            {
               // Values are passed by position in the column order above. LINQ groups come out in
               // the order their first row appeared, so the SQL ORDER BY on empresa, numero, linia
               // carries over to curSinLotes.
               ds.Tables["curSinLotes"].Rows.Add(item.empresa, item.numero, item.letra, item.linia, item.articulo, item.nombre_articulo, item.almacen, item.fecha, item.cuenta, item.talla, item.color, item.unidades, item.unilot, item.artlot, item.tipo, item.documento, item.tipo_documento);
            }

            // Filtrar registros con artlot igual a cadena vacía y unidades diferentes de cero
            _Cursor = ds.Tables["curSinLotes"].AsEnumerable()
                        .Where(cursinmov => cursinmov.Field<string>("artlot").Trim() == string.Empty && cursinmov.Field<decimal>("unidades") != 0)
                        .ToArray();

                // curSinMov gets the grouped rows whose trimmed lot is empty and whose units are
                // non-zero. The loop below writes to Tables[1] only when _Cursor is non-empty,
                // which is exactly when this table has just been added at index 1.
                if (_Cursor.Length >= 1)
                {
                    // Clone copies columns and locale but no rows.
                    DataTable curSinMov = ds.Tables[0].Clone();
                    curSinMov.TableName = "curSinMov";
                    ds.Tables.Add(curSinMov);
                }
                
                // ImportRow copies each selected row's values; the rows also stay in curSinLotes.
                for (int i = 0; i < _Cursor.Length; i++)
                    ds.Tables[1].ImportRow(_Cursor[i]);

                // Filtrar registros con lote informado distinto del propio artículo
                _Cursor = ds.Tables["curSinLotes"].AsEnumerable()
                            .Where(curmovsol => curmovsol.Field<string>("artlot").Trim() != string.Empty && curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim())
                            .ToArray();

                // curMovSol gets the rows whose trimmed lot is present and differs from the
                // trimmed article. It is reached by name because it lands at index 1 when
                // curSinMov was not created and at index 2 otherwise.
                if (_Cursor.Length >= 1)
                {
                    DataTable curMovSol = ds.Tables[0].Clone();
                    curMovSol.TableName = "curMovSol";
                    ds.Tables.Add(curMovSol);
                }

                for (int i = 0; i < _Cursor.Length; i++)
                    ds.Tables["curMovSol"].ImportRow(_Cursor[i]);

                // Runs after curSinMov and curMovSol are filled, so the placeholder row added here
                // appears only in curSinLotes.
                if (this.Grupos[this.cmbcGrupos.SelectedIndex].Value.ToString() == "SinTXLGroup")
                {

                    // Si no hay registros con letra 'L' de la empresa, se añade uno vacío
                    // ============================================================================================================
                    _Cursor = ds.Tables["curSinLotes"].Select("letra='L' AND empresa = '" + ew.db.roMensajes.Mensaje("Empresa") + "'");

                    // If the company already has an 'L' row, nothing is added. Otherwise one row
                    // is appended with only empresa, letra and linia set, and every other column
                    // is left DBNull. Because the comparison ignores case, an 'l' row also counts
                    // as present.
                    if (_Cursor.Length == 0)
                    {
                        DataTable curSinLotes = ds.Tables["curSinLotes"];


                        DataRow curSinLotesNew = curSinLotes.NewRow();
                        // Same company value as the Select filter, so the row added here is the
                        // one the filter looks for.
                        curSinLotesNew["empresa"] = ew.db.roMensajes.Mensaje("Empresa");
                        curSinLotesNew["letra"] = "L";
                        curSinLotesNew["linia"] = 1;

                        curSinLotes.Rows.Add(curSinLotesNew);
                    }




                }


            }
            else
            {
                // =======================================================================================
                // Artículos no lotificados con unidades < 0 ==> Contabilidad
                // =======================================================================================
                string strSQLsinlotes = "select v_m.empresa, v_m.numero"
                             + ", v_m.letra"
                             + ", v_m.linia"
                             + ", v_m.articulo"
                             + ", v_m.details_0 as nombre_articulo"
                             + ", v_m.almacen"
                             + ", v_m.fecha, v_m.cuenta, v_m.talla, v_m.color, v_m.unidades, v_m.unilot, v_m.artlot, v_m.tipo, v_m.documento, v_m.tipo_documento "

                             + ", v_m.clase_articulo "
                             + ", v_m.cantidad_lote_art "

                             + "from v_trz_documentos_con_lote v_m"
                             + " where trim(v_m.artlot) IN ('', v_m.articulo)"
                             + "and v_m.unidades < 0 "
                             + "and v_m.clase_linea  <> '4' "
                             + " and v_m.cantidad_lote_art <> 0 ";

                // =======================================================================================
                // Lotes escandallo negativos ==> Contabilidad
                // =======================================================================================

                string strEscLot = "select " 
                    + "       null as empresa, "
                    + "    ds.num_doc_sql AS NUMERO "  // Número de mov_escandallo
                    + "       , null as letra"
                    + "       , BDS.LINIA"
                    + "       , BDD.cod_barras AS ARTICULO"
                    + "       , ' ' as nombre_articulo"
                    + "       , BDS.almacen"
                    + "       , BDS.fecha_desglose as fecha"
                    + "       , null as cuenta"
                    + "       , ' ' as talla"
                    + "       , ' ' as color"
                    + "       , BDD.unidad_producida as unidades"
                    + "       , BDD.unidades as unilot"
                    + "       , BDS.lote_fabr AS ARTLOT"
                    + "       , null as tipo"
                    + "       , null as documento"
                    + "       , null as tipo_documento"
                    + "       , null as clase_articulo"
                    + "       , null as cantidad_lote_art"
                    + " from sa_lin_desglose_sql BDS"
                    + " inner join sa_desglose_det_sql BDD ON BDD.num_desglose = BDS.num_desglose  "
                    + " inner join sa_documentos_sql ds on BDS.sql_docs_sql = ds.C$HANDLE"
            ;

                // Parametros[3] company, [4] warehouse and [5] article are used as LIKE patterns,
                // so any wildcards they contain apply. [1] and [2] bound fecha inclusively. Each
                // value is quote-escaped by EscaparSql, and the dates reach the server as text
                // inside cast(... as datetime), so their string form must be one the server reads
                // as a date.
                string strSQLsinlotesYCondicionesOriginal = " AND v_m.empresa like '" + EscaparSql(this.Parametros[3].Value) + "'"
                                                              + " AND v_m.articulo like '" + EscaparSql(this.Parametros[5].Value) + "'"
                                                              + " AND v_m.almacen like '" + EscaparSql(this.Parametros[4].Value) + "'"
                                                              + " AND v_m.[fecha] >= cast('" + EscaparSql(this.Parametros[1].Value) + @"' as datetime)
                                                                  AND v_m.[fecha] <= cast('" + EscaparSql(this.Parametros[2].Value) + @"' as datetime)";

            // Condiciones para lotes escandallo negativos
                string strSQLsinlotesYCondicionesAdicional = " AND BDS.LOTE_FABR LIKE '" + EscaparSql(this.Parametros[0].Value) + "'"
                                                                + " AND BDS.fecha_desglose >= cast('" + EscaparSql(this.Parametros[1].Value) + @"' as datetime) "
                                                              + "  AND BDS.fecha_desglose <= cast('" + EscaparSql(this.Parametros[2].Value) + @"' as datetime)"                                                            
                                                              + " AND ds.empresa like '" + EscaparSql(this.Parametros[3].Value) + "'"
                                                              + " AND BDD.cod_barras like '" + EscaparSql(this.Parametros[5].Value) + "'"
                                                              + " AND BDS.almacen like '" + EscaparSql(this.Parametros[4].Value) + "'"
                ;

                // The filtered view query, still without a document class; the CR and CP
                // subqueries are both built from it.
                string strSQLsinlotesYCondiciones = strSQLsinlotes + strSQLsinlotesYCondicionesOriginal;
                // Escandallo breakdowns with matching filters: the lot is lote_fabr, the article
                // is cod_barras, unidades is unidad_producida and unilot is the detail units. Its
                // select list has the same nineteen columns in the same order as the view query,
                // with NULL or blank where it has no value, which UNION ALL needs.
                string strSQLsinlotesEsc = strEscLot + strSQLsinlotesYCondicionesAdicional;


                // CR documents: the filtered view query limited to clase_doc 'CR'.
                string strSQLsinlotesPED = strSQLsinlotesYCondiciones.Replace("v_m.unilot = 0", "v_m.unilot_alb < 0") + "and v_m.clase_doc IN ('CR') ";
                // Escandallos of forms CN21 and CN22. This reads strSQLsinlotesEsc before the next
                // lines reassign it; swapping the order would put both form conditions in this
                // subquery.
                string strSQLsinlotesPEDesc = strSQLsinlotesEsc.Replace("v_m.unilot = 0", "BDD.unidades < 0") + "and ds.C$FORM_CODE IN ('CN21','CN22') ";

                // CP documents. strSQLsinlotes is reused for this subquery and then for the full
                // union, so after this line it no longer holds the bare base query.
                strSQLsinlotes = strSQLsinlotesYCondiciones.Replace("v_m.unidades = 0", "v_m.unidades < 0") + "and v_m.clase_doc IN ('CP') ";
                // Escandallos of forms CN23 and CN24.
                strSQLsinlotesEsc = strSQLsinlotesEsc.Replace("v_m.unidades = 0", "BDD.unidades < 0") + "and ds.C$FORM_CODE IN ('CN23','CN24') ";
               
                // ============ CONCATENACIÓN DE CONSULTAS ============
               strSQLsinlotes =
                            // MOVIMIENTOS DE DOCUMENTOS CR
                            strSQLsinlotesPED
                             + " UNION ALL " +
                                // MOVIMIENTOS DE DOCUMENTOS CP
                              strSQLsinlotes
                             + " UNION ALL " +

                             // ESCANDALLOS CN21 / CN22
                             strSQLsinlotesPEDesc +
                             " UNION ALL " +

                             // ESCANDALLOS CN23 / CN24
                             strSQLsinlotesEsc + " ORDER BY empresa, numero, linia";

                // From here on, the steps repeat the 'No Lotificados' branch on the rows of the
                // union.
                DataRow[] _Cursor;

                // Added first again, so Tables[0] and Tables[1] mean the same as in the other
                // branch.
                ds.Tables.Add("curSinLotes");

                // Crear las columnas de la nueva tabla
                ds.Tables["curSinLotes"].Columns.Add("empresa", typeof(string));
                    // Column order must match the positional Rows.Add below.
                    ds.Tables["curSinLotes"].Columns.Add("numero", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("letra", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("linia", typeof(int));
                    ds.Tables["curSinLotes"].Columns.Add("articulo", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("nombre_articulo", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("almacen", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("fecha", typeof(DateTime));
                    ds.Tables["curSinLotes"].Columns.Add("cuenta", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("talla", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("color", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("unidades", typeof(decimal));
                    ds.Tables["curSinLotes"].Columns.Add("unilot", typeof(decimal));
                    ds.Tables["curSinLotes"].Columns.Add("artlot", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("tipo", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("documento", typeof(string));
                    ds.Tables["curSinLotes"].Columns.Add("tipo_documento", typeof(string));

                // Runs the four subqueries joined by UNION ALL in the order CR, CP, CN21/CN22,
                // CN23/CN24, with one ORDER BY over the whole result. Escandallo rows carry NULL
                // empresa, so they group apart from document rows and are told apart from each
                // other by numero and linia.
                DataTable originalTable = Sage.DAC.ExecuteSqlDataTable(strSQLsinlotes, null, 600);



                // Filtrar los datos para incluir solo los registros donde la suma de 'unilot' difiere de 'unidades' y no es cero
                var query = from row in originalTable.AsEnumerable()
                            group row by new { empresa = row.Field<string>("empresa"), numero = row.Field<string>("numero"), linia = row.Field<int>("linia") } into g
                            where g.Max(x => x.Field<decimal>("unidades")) != g.Sum(x => x.Field<decimal>("unilot"))
                            where g.Sum(x => x.Field<decimal>("unilot")) != 0
                            select new
                            {
                              // Same filter and projection as the other branch. Example: an
                              // escandallo line producing 5 units whose detail units sum to -2 is
                              // kept with unilot -2, while one summing to 5 or to 0 is dropped.
                              empresa = g.Key.empresa,
                              numero = g.Key.numero,
                              letra  = g.Max(x => x.Field<string>("letra")),
                              linia = g.Key.linia,
                              articulo = g.Max(x => x.Field<string>("articulo")),
                              nombre_articulo = g.Max(x => x.Field<string>("nombre_articulo")),
                              almacen  = g.Max(x => x.Field<string>("almacen")),
                              fecha  = g.Max(x => x.Field<DateTime>("fecha")),
                              cuenta  = g.Max(x => x.Field<string>("cuenta")),
                              talla  = g.Max(x => x.Field<string>("talla")),
                              color   = g.Max(x => x.Field<string>("color")),
                              unidades  = g.Max(x => x.Field<decimal>("unidades")),
                              unilot   = g.Sum(z => z.Field<decimal>("unilot")),  // Suma de 'unilot' de los registros que cumplen con el filtro
                              artlot   = g.Max(x => x.Field<string>("artlot")),
                              tipo  = g.Max(x => x.Field<string>("tipo")),
                              documento  = g.Max(x => x.Field<string>("documento")),
                              tipo_documento = g.Max(x => x.Field<string>("tipo_documento")),
                            };

           

            // Agregar los datos filtrados a la nueva tabla
            foreach (var item in query)
                {
                    // Same positional order as the columns of curSinLotes.
                    ds.Tables["curSinLotes"].Rows.Add(item.empresa, item.numero, item.letra, item.linia, item.articulo, item.nombre_articulo, item.almacen, item.fecha, item.cuenta, item.talla, item.color, item.unidades, item.unilot, item.artlot, item.tipo, item.documento, item.tipo_documento);
                }

                // Filtrar registros con artlot igual a cadena vacía y unidades diferentes de cero
                _Cursor = ds.Tables["curSinLotes"].AsEnumerable()
                            .Where(cursinmov => cursinmov.Field<string>("artlot").Trim() == string.Empty && cursinmov.Field<decimal>("unidades") != 0)
                            .ToArray();

                    // For escandallo rows artlot is lote_fabr, so an escandallo with an empty
                    // manufacturing lot and non-zero units lands in curSinMov.
                    if (_Cursor.Length >= 1)
                    {
                        DataTable curSinMov = ds.Tables[0].Clone();
                        curSinMov.TableName = "curSinMov";
                        ds.Tables.Add(curSinMov);
                    }
                
                    for (int i = 0; i < _Cursor.Length; i++)
                        ds.Tables[1].ImportRow(_Cursor[i]);

                    // Filtrar registros con lote informado distinto del propio artículo
                    _Cursor = ds.Tables["curSinLotes"].AsEnumerable()
                                .Where(curmovsol => curmovsol.Field<string>("artlot").Trim() != string.Empty && curmovsol.Field<string>("artlot").Trim() != curmovsol.Field<string>("articulo").Trim())
                                .ToArray();

                    // Escandallo rows whose lote_fabr differs from cod_barras land in curMovSol.
                    if (_Cursor.Length >= 1)
                    {
                        DataTable curMovSol = ds.Tables[0].Clone();
                        curMovSol.TableName = "curMovSol";
                        ds.Tables.Add(curMovSol);
                    }

                    for (int i = 0; i < _Cursor.Length; i++)
                        ds.Tables["curMovSol"].ImportRow(_Cursor[i]);

                    // As in the other branch, the 'L' placeholder is added only after the split
                    // tables are filled, so it stays out of them.
                    if (this.Grupos[this.cmbcGrupos.SelectedIndex].Value.ToString() == "SinTXLGroup")
                {

                    // Si no hay registros con letra 'L' de la empresa, se añade uno vacío
                    // ============================================================================================================
                    _Cursor = ds.Tables["curSinLotes"].Select("letra='L' AND empresa = '" + ew.db.roMensajes.Mensaje("Empresa") + "'");

                    if (_Cursor.Length == 0)
                    {
                        DataTable curSinLotes = ds.Tables["curSinLotes"];
                        
                        DataRow curSinLotesNew = curSinLotes.NewRow();
                        curSinLotesNew["empresa"]   = ew.db.roMensajes.Mensaje("Empresa");
                        curSinLotesNew["letra"]    = "L";
                        curSinLotesNew["linia"]     = 1;

                        curSinLotes.Rows.Add(curSinLotesNew);
                    }




                }






            } //Fin else

            // Sin Información
            if (ds.Tables.Count == 0)
            {
                // Shows a message box, owned by this listing, when the DataSet holds no tables.
                ew.db.comunes.roVentanaMensajes.Mensaje(this, "No Existe Información", "", ew.db.comunes.roVentanaMensajes.TipoVentanas.MsgBox, null);
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. Convert.ToString turns null into an empty string. Percent and underscore are left
        /// as they are, so they still act as LIKE wildcards.
        /// </summary>
        private static string EscaparSql(object valor)
        {
            return Convert.ToString(valor).Replace("'", "''");
        }

        /// <summary>
        /// Adds no sort here; curSinLotes keeps the order set by the query and the grouping.
        /// </summary>
        protected override void Define_Sort()
        {
        }

        /// <summary>
        /// Makes no changes to the DataSet that Recupera_Datos built.
        /// </summary>
        protected override void Personaliza_DataSet(ref DataSet ds)
        {

        }

    }
}
