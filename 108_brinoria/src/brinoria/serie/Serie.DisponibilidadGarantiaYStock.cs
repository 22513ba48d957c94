/*
 * Static and instance helpers on the Serie class that read and update the COMPRAS table in the
 * COMUNES database, one row per serial, keyed by SERIE. Each method builds a SQL string, with
 * values passed through DB.SQLString and table names resolved by DB.SQLDatabase, then runs it
 * through DB.SQLExec or reads a single column through DB.SQLValor. They cover availability checks,
 * high/low counts, warranty, cost and deposit lookups, serial listings and stock counts,
 * sold-serial reports, and inserting a new serial together with its history query. The instance
 * methods rely on state the object already holds, such as _oDocLin, _Codigo, _Serie and _cSerie,
 * and write back only _cArticulo. Most query methods return an empty DataTable when the query
 * fails.
 */
using brinoria.articulo;
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.serie
{
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Maps each requested serial to true when its row's BAJA is not "S", false when it is "S",
        /// and null when the serial has no row. If the query returns no rows at all, the dictionary
        /// comes back empty rather than holding nulls.
        /// </summary>
        public static Dictionary<string, bool?> _Disponibles(IEnumerable<string> tlisSeries)
        {
            Dictionary<string, bool?> dictionary = new Dictionary<string, bool?>();
            DataTable dataTable = new DataTable();
            // More than 500 serials go through a temporary table and a join instead of one long IN
            // list. For example, 501 serials take the temp-table path and 500 take the IN path.
            if (tlisSeries.Count<string>() > 500)
            {
                // In-memory table with a single SERIE column, one row per requested serial, used
                // as the bulk-copy source.
                DataTable dataTable2 = new DataTable();
                DataColumn dataColumn = new DataColumn("SERIE");
                dataTable2.Columns.Add(dataColumn);
                foreach (string loEle in tlisSeries)
                {
                    dataTable2.Rows.Add(new object[]
                    {
                        loEle
                    });
                }
                string text;
                // The GESTION alias gives the database name used to check whether _TEMPSER already
                // exists. The part before the first dot is kept and brackets are stripped, so
                // "[BASE].dbo" becomes "BASE".
                DB._oAliasDB.TryGetValue("GESTION", out text);
                if (!string.IsNullOrWhiteSpace(text))
                {
                    text = text.Split(new char[]
                    {
                        '.'
                    }).First<string>().ToString().Replace("[", "").Replace("]", "");
                }
                // Drops a leftover _TEMPSER first, so the SELECT INTO below can create the table
                // again.
                if (DB.SQLExisteTabla("_TEMPSER", text))
                {
                    DB.SQLExec("DROP TABLE " + DB.SQLDatabase("_TEMPSER"));
                }
                // WHERE 1=2 copies no rows and only creates an empty _TEMPSER whose SERIE column
                // takes its type from COMPRAS.SERIE.
                DB.SQLExec("SELECT SERIE INTO" + DB.SQLDatabase("_TEMPSER") + " FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE 1=2 ");
                DB._SQLVolcadoMasivo(dataTable2, DB.SQLDatabase("_TEMPSER"), 2700);
                // The join keeps only COMPRAS rows whose SERIE was requested. Grouping by SERIE
                // and BAJA gives one row per serial and status.
                DB.SQLExec(string.Concat(new string[]
                {
                    "SELECT COMPRAS.SERIE, COMPRAS.BAJA, COUNT(COMPRAS.SERIE) AS CONTA FROM ", 
                    DB.SQLDatabase("COMUNES", "COMPRAS"), 
                    " COMPRAS INNER JOIN ", 
                    DB.SQLDatabase("_TEMPSER"), 
                    " TMP ON COMPRAS.SERIE = TMP.SERIE  GROUP BY COMPRAS.SERIE, COMPRAS.BAJA"
                }), ref dataTable);
                // Removes the temporary table once the results are in dataTable.
                DB.SQLExec("DROP TABLE " + DB.SQLDatabase("_TEMPSER"));
            }
            else
            {
                // Quotes each serial with SQLString and joins them with commas into the IN list.
                // Aggregate throws on an empty sequence, so this path needs at least one serial.
                string loEle2 = tlisSeries.Select((string loEle) => DB.SQLString(loEle, 0, ' ', false)).ToList<string>().Aggregate((string x, string y) => x + "," + y);
                DB.SQLExec(string.Concat(new string[]
                {
                    "SELECT SERIE, BAJA, COUNT(*) AS CONTA FROM ", 
                    DB.SQLDatabase("COMUNES", "COMPRAS"), 
                    " WHERE SERIE IN( ", 
                    loEle2, 
                    ") GROUP BY SERIE, BAJA"
                }), ref dataTable);
            }
            if (dataTable.Rows.Count > 0)
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // SERIE is trimmed on the right so the key matches the caller's serial, which
                    // lets Except below find the ones that are missing.
                    dictionary.Add(Convert.ToString(dataRow["SERIE"]).TrimEnd(new char[0]), new bool?(!(Convert.ToString(dataRow["BAJA"]) == "S")));
                }
                // Requested serials with no COMPRAS row are added with a null value.
                foreach (string key in tlisSeries.Except(dictionary.Keys).ToList<string>())
                {
                    dictionary.Add(key, null);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Counts serials grouped into 'Baja' (BAJA = 'S') and 'Alta' (any other BAJA), followed by
        /// a 'Total' row. The same optional filters apply to both parts of the query.
        /// </summary>
        public static DataTable _ResumenSeries(string tcCodigoArticulo = "", string tcAlmacen = "", DateTime? FechaMinima = null)
        {
            DataTable result = new DataTable();
            string text = "";
            string text2 = "";
            // Each filter is added only when given. An empty article, warehouse or date leaves
            // that column unfiltered, because "WHERE 1=1" lets every filter start with AND.
            if (!string.IsNullOrWhiteSpace(tcCodigoArticulo))
            {
                text2 = text2 + " AND ARTICULO = " + DB.SQLString(tcCodigoArticulo, 0, ' ', false);
            }
            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                text2 = text2 + " AND ALMACEN = " + DB.SQLString(tcAlmacen, 0, ' ', false);
            }
            // Despite the parameter name, the date works as an upper bound: only rows with FECHA
            // on or before it are counted.
            if (FechaMinima != null)
            {
                text2 = text2 + " AND FECHA <= " + DB.SQLString(FechaMinima.Value, 0, ' ', false);
            }
            string text3 = text;
            text = string.Concat(new string[]
            {
                text3,
                "SELECT CASE BAJA WHEN 'S' THEN 'Baja' ELSE 'Alta' END AS Series, COUNT(*) AS Cantidad FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE 1=1 ",
                text2,
                " GROUP BY BAJA "
            });
            text3 = text;
            // UNION ALL appends the total row. It reuses text2, so the total equals the sum of the
            // grouped rows.
            text = string.Concat(new string[]
            {
                text3,
                " UNION ALL SELECT 'Total' AS Series, COUNT(*) AS Cantidad FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE 1=1 ",
                text2
            });
            DB.SQLExec(text, ref result);
            return result;
        }

        /// <summary>
        /// Counts serials that are not written off (BAJA = ''), split into 'Deposito' (DEPOSITO =
        /// 'D') and 'Alta', followed by a 'Total' row.
        /// </summary>
        public static DataTable _ResumenSeriesAlta(string tcCodigoArticulo = "", string tcAlmacen = "", DateTime? FechaMinima = null)
        {
            DataTable result = new DataTable();
            string text = "";
            string text2 = "";
            if (!string.IsNullOrWhiteSpace(tcCodigoArticulo))
            {
                text2 = text2 + " AND ARTICULO = " + DB.SQLString(tcCodigoArticulo, 0, ' ', false);
            }
            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                text2 = text2 + " AND ALMACEN = " + DB.SQLString(tcAlmacen, 0, ' ', false);
            }
            // The comparison here is strictly earlier (FECHA <), whereas _ResumenSeries includes
            // rows on the date itself.
            if (FechaMinima != null)
            {
                text2 = text2 + " AND FECHA < " + DB.SQLString(FechaMinima.Value, 0, ' ', false);
            }
            string text3 = text;
            text = string.Concat(new string[]
            {
                text3,
                "SELECT CASE DEPOSITO WHEN 'D' THEN 'Deposito' ELSE 'Alta' END AS Series, COUNT(*) AS Cantidad FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE BAJA = '' ",
                text2,
                " GROUP BY DEPOSITO "
            });
            text3 = text;
            text = string.Concat(new string[]
            {
                text3,
                " UNION ALL SELECT 'Total' AS Series, COUNT(*) AS Cantidad FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE BAJA = '' ",
                text2
            });
            DB.SQLExec(text, ref result);
            return result;
        }

        /// <summary>
        /// Writes the warranty date to every COMPRAS row with this SERIE.
        /// </summary>
        public static void _EstablecerGarantia(string tcSerie, DateTime tdGarantia)
        {
            DB.SQLExec(string.Concat(new string[]
            {
                "UPDATE ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " SET GARANTIA = ",
                DB.SQLString(tdGarantia, 0, ' ', false),
                " WHERE SERIE = ",
                DB.SQLString(tcSerie, 0, ' ', false)
            }));
        }

        /// <summary>
        /// Returns null when SQLValor returns null for the serial. Otherwise it converts the
        /// GARANTIA column to a date.
        /// </summary>
        public static DateTime? _ObtenerGarantia(string tcSerie)
        {
            object obj = DB.SQLValor("COMPRAS", "SERIE", tcSerie, "GARANTIA", "COMUNES");
            if (obj == null)
            {
                return null;
            }
            return new DateTime?(Convert.ToDateTime(obj));
        }

        /// <summary>
        /// Same lookup as _ObtenerGarantia, but reads and converts the COSTE column.
        /// </summary>
        public static decimal? _ObtenerCoste(string tcSerie)
        {
            object obj = DB.SQLValor("COMPRAS", "SERIE", tcSerie, "COSTE", "COMUNES");
            if (obj == null)
            {
                return null;
            }
            return new decimal?(Convert.ToDecimal(obj));
        }

        /// <summary>
        /// True only when the DEPOSITO column, with trailing blanks removed, is exactly "D". A null
        /// lookup returns false.
        /// </summary>
        public static bool _EstaEnDeposito(string tcSerie)
        {
            object obj = DB.SQLValor("COMPRAS", "SERIE", tcSerie, "DEPOSITO", "COMUNES");
            return !(obj == null) && Convert.ToString(obj).TrimEnd(new char[0]).Equals("D");
        }

        /// <summary>
        /// Null when there is no document line. A line counts as a refund when its units are
        /// negative after conversion to an integer. Convert.ToInt32 rounds, so units of -0.4 become
        /// 0 and return false.
        /// </summary>
        public bool? _EsUnAbono()
        {
            dynamic loDocLin = this._oDocLin;
            if (loDocLin == null)
            {
                return null;
            }
            if (Convert.ToInt32(loDocLin._Unidades) < 0)
            {
                return new bool?(true);
            }
            return new bool?(false);
        }

        /// <summary>
        /// The code is EAN-8 when its trimmed length is 8 and rebuilding it from its first seven
        /// characters with _StrToEan8 gives the same string. The length check comes first so
        /// Substring never goes past the end.
        /// </summary>
        public bool _EsEan8()
        {
            bool result = false;
            if (this._Codigo.Trim().Length == 8 && FUNCTIONS._StrToEan8(this._Codigo.Trim().Substring(0, 7), true) == this._Codigo.Trim())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Same test as _EsEan8, with length 13 and the first twelve characters passed to
        /// _StrToEan13.
        /// </summary>
        public bool _EsEan13()
        {
            bool result = false;
            if (this._Codigo.Trim().Length == 13 && FUNCTIONS._StrToEan13(this._Codigo.Trim().Substring(0, 12), true) == this._Codigo.Trim())
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Falls back to this._Serie when no serial is passed. It returns false without querying
        /// when both are blank.
        /// </summary>
        public virtual bool _Obtener_Articulo(string tcSerie = "")
        {
            bool result = false;
            if (string.IsNullOrWhiteSpace(tcSerie))
            {
                if (string.IsNullOrWhiteSpace(this._Serie))
                {
                    return result;
                }
                tcSerie = this._Serie;
            }
            // The serial is passed by ref, so Obtener_Serie_QR may replace it before the lookup.
            this.Obtener_Serie_QR(ref tcSerie);
            DataTable dataTable = new DataTable();
            result = DB.SQLExec(string.Concat(new string[]
            {
                "SELECT ARTICULO FROM",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE SERIE = ",
                DB.SQLString(tcSerie, 0, ' ', false)
            }), ref dataTable);
            // The result reports whether the query ran, not whether a row was found. When nothing
            // matches, it is still true and _cArticulo keeps its previous value.
            if (result && dataTable.Rows.Count > 0)
            {
                this._cArticulo = dataTable.Rows[0]["ARTICULO"].ToString();
            }
            return result;
        }

        /// <summary>
        /// Lists full COMPRAS rows for one article, ordered by SERIE, whether written off or not. A
        /// blank article returns an empty table without querying.
        /// </summary>
        public static DataTable _Obtener_Series_Todas(string tcArticulo, string tcSerieInicial = "", string tcSerieFinal = "", string tcAlmacen = "")
        {
            DataTable dataTable = new DataTable();
            string text = string.Empty;
            if (string.IsNullOrWhiteSpace(tcArticulo))
            {
                return dataTable;
            }
            text = " WHERE ARTICULO =" + DB.SQLString(tcArticulo.Trim(), 0, ' ', false);
            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                text = text + " AND ALMACEN = " + DB.SQLString(tcAlmacen.Trim(), 0, ' ', false);
            }
            // The serial range bounds are inclusive, and either bound can be omitted. Because of
            // IsNullOrEmpty, a blank-but-not-empty bound is still applied after trimming.
            if (!string.IsNullOrEmpty(tcSerieInicial))
            {
                text = text + " AND SERIE >= " + DB.SQLString(tcSerieInicial.Trim(), 0, ' ', false);
            }
            if (!string.IsNullOrEmpty(tcSerieFinal))
            {
                text = text + " AND SERIE <= " + DB.SQLString(tcSerieFinal.Trim(), 0, ' ', false);
            }
            if (DB.SQLExec(string.Concat(new string[]
            {
                "SELECT * FROM",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                text,
                " ORDER BY SERIE"
            }), ref dataTable))
            {
                return dataTable;
            }
            return new DataTable();
        }

        /// <summary>
        /// Returns SERIE, DEPOSITO and COSTE for an article's serials. tlBaja picks written-off
        /// (BAJA = 'S') or not-written-off rows, and the optional range, warehouse, extra clause
        /// and exclusion list narrow the set.
        /// </summary>
        public DataTable _Obtener_Series(string tcArticulo, bool tlBaja = false, string tcSerieInicial = "", string tcSerieFinal = "", string tcAlmacen = "", List<string> toLista = null, string tcClausulaWhereAdicional = "")
        {
            string arg = string.Empty;
            DataTable dataTable = new DataTable();
            string text = string.Empty;
            if (string.IsNullOrWhiteSpace(tcArticulo))
            {
                return dataTable;
            }
            text = " WHERE ARTICULO =" + DB.SQLString(tcArticulo.Trim(), 0, ' ', false);
            if (!tlBaja)
            {
                text += " AND BAJA <> 'S' ";
            }
            else
            {
                text += " AND BAJA = 'S' ";
            }
            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                text = text + " AND ALMACEN = " + DB.SQLString(tcAlmacen.Trim(), 0, ' ', false);
            }
            if (!string.IsNullOrEmpty(tcSerieInicial))
            {
                text = text + " AND SERIE >= " + DB.SQLString(tcSerieInicial.Trim(), 0, ' ', false);
            }
            if (!string.IsNullOrEmpty(tcSerieFinal))
            {
                text = text + " AND SERIE <= " + DB.SQLString(tcSerieFinal.Trim(), 0, ' ', false);
            }
            // The extra clause is inserted raw after the other conditions, so it has to start with
            // its own connector, such as AND. It is added only when
            // DB._Contiene_Palabras_Reservadas returns false for it.
            if (!string.IsNullOrEmpty(tcClausulaWhereAdicional) && !DB._Contiene_Palabras_Reservadas(tcClausulaWhereAdicional))
            {
                text = text + " " + tcClausulaWhereAdicional + " ";
            }
            string text2 = "";
            // Empty strings are dropped first. The remaining serials become a VALUES row list that
            // EXCEPT removes from the filtered set. For example, ["A1", "", "B2"] yields two rows,
            // built from A1 and B2.
            if (toLista != null)
            {
                toLista = toLista.Where(delegate (string s)
                {
                    return !string.IsNullOrEmpty(s);
                }).ToList<string>();
                if (toLista.Count > 0)
                {
                    List<string> list = toLista.Select((string r) => "(" + DB.SQLString(r.TrimEnd(new char[0]), 0, ' ', false) + ")").ToList<string>();
                    if (list.Any<string>())
                    {
                        text2 = " EXCEPT Select SeriesPresentes.SERIE FROM ( VALUES ";
                        text2 = text2 + " " + string.Join(", ", list) + " ";
                        text2 += ") AS SeriesPresentes(SERIE) ";
                    }
                }
            }
            // The inner query produces only the filtered SERIE values, since EXCEPT needs matching
            // single-column sets. The outer join brings back DEPOSITO and COSTE for each of them.
            arg = string.Concat(new string[]
            {
                "SELECT FILTRADAS.SERIE, COMPRAS.DEPOSITO, COMPRAS.COSTE FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " COMPRAS ",
                Environment.NewLine,
                "INNER JOIN (",
                Environment.NewLine,
                "      SELECT SERIE FROM",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                text,
                text2,
                Environment.NewLine,
                ") AS FILTRADAS ON COMPRAS.SERIE = FILTRADAS.SERIE ",
                Environment.NewLine,
                " ORDER BY FILTRADAS.SERIE "
            });
            // An exception is logged through DB.Registrar_Error and the method returns an empty
            // table instead of throwing.
            try
            {
                if (DB.SQLExec(arg, ref dataTable))
                {
                    return dataTable;
                }
                return new DataTable();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            return new DataTable();
        }

        /// <summary>
        /// Returns a one-row table with TOTAL, the count of the article's serials. The BAJA choice
        /// works as in _Obtener_Series, and optional warehouse, size and colour filters can narrow
        /// it. A blank article returns an empty table.
        /// </summary>
        public DataTable _Consultar_Stock_Series(string tcArticulo, bool tlBaja = false, string tcAlmacen = "", string tcTalla = "", string tcColor = "")
        {
            DataTable dataTable = new DataTable();
            string text = string.Empty;
            if (string.IsNullOrWhiteSpace(tcArticulo))
            {
                return dataTable;
            }
            text = " WHERE ARTICULO =" + DB.SQLString(tcArticulo.Trim(), 0, ' ', false);
            if (!tlBaja)
            {
                text += " AND BAJA <> 'S' ";
            }
            else
            {
                text += " AND BAJA = 'S' ";
            }
            if (!string.IsNullOrWhiteSpace(tcAlmacen))
            {
                text = text + " AND ALMACEN = " + DB.SQLString(tcAlmacen, 0, ' ', false);
            }
            if (!string.IsNullOrWhiteSpace(tcTalla))
            {
                text = text + " AND TALLA = " + DB.SQLString(tcTalla, 0, ' ', false);
            }
            if (!string.IsNullOrWhiteSpace(tcColor))
            {
                text = text + " AND COLOR = " + DB.SQLString(tcColor, 0, ' ', false);
            }
            if (DB.SQLExec(string.Concat(new string[]
            {
                "SELECT COUNT(SERIE) AS TOTAL FROM",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                text
            }), ref dataTable))
            {
                return dataTable;
            }
            return new DataTable();
        }

        /// <summary>
        /// Inserts a COMPRAS row for this._cSerie, so the caller must set it first. Nothing is
        /// written when a row with that serial already exists, and the method then returns false.
        /// </summary>
        public bool _Generar_Serie(DateTime ttFechaDoc, string tcArticulo, string tcNumeroDoc, string tcAlmacen, decimal tnCoste, bool tlBaja = false)
        {
            bool result = false;
            string text = "";
            // Name, family and warranty days come from the article record. The warranty is stored
            // as the document date plus those days, so a 730-day warranty gives GARANTIA = FECHA +
            // 730 days.
            Articulo ewArticulo = new Articulo(tcArticulo, "", "");
            string text2 = ewArticulo._Campo("nombre").ToString();
            string text3 = ewArticulo._Campo("familia").ToString();
            int days = Convert.ToInt32(ewArticulo._Campo("garantia"));
            // The current company code comes from the wc_empresa global. It is stored in CODEMP,
            // and its NOMBRE from the EMPRESA table is stored in EMPRESA.
            string text4 = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            string text5 = DB.SQLValor("EMPRESA", "CODIGO", text4, "NOMBRE", "GESTION").ToString();
            int num = 1;
            string text6 = string.Empty;
            if (tlBaja)
            {
                text6 = "S";
            }
            if (string.IsNullOrWhiteSpace(DB.SQLValor("COMPRAS", "SERIE", this._cSerie, "SERIE", "COMUNES").ToString()))
            {
                text = "INSERT INTO  " + DB.SQLDatabase("COMUNES", "COMPRAS") + "  (USUARIO,SERIE,ARTICULO,NOMBRE,COSTE,FAMILIA,GARANTIA,FECHA,ALBARAN,EMPRESA,LINEA,ALMACEN,CODEMP,ALMAINI";
                // BAJA and FBAJA appear in both the column list and the values only when tlBaja is
                // set, so both lists must stay in the same order and count.
                if (tlBaja)
                {
                    text += ",BAJA,FBAJA) ";
                }
                else
                {
                    text += ") ";
                }
                text = string.Concat(new string[]
                {
                    text,
                    "Values(",
                    DB.SQLString(this._NombreUsuarioToLog(), 0, ' ', false),
                    ", ",
                    DB.SQLString(this._cSerie, 0, ' ', false),
                    ", ",
                    DB.SQLString(tcArticulo, 0, ' ', false),
                    ", ",
                    DB.SQLString(text2, 0, ' ', false),
                    ", ",
                    DB.SQLString(tnCoste, 0, ' ', false),
                    ", ",
                    DB.SQLString(text3, 0, ' ', false),
                    ", ",
                    DB.SQLString(ttFechaDoc.AddDays(days), 0, ' ', false),
                    ", ",
                    DB.SQLString(ttFechaDoc, 0, ' ', false),
                    ", ",
                    DB.SQLString(tcNumeroDoc, 0, ' ', false),
                    ", ",
                    DB.SQLString(text5, 0, ' ', false),
                    ", ",
                    DB.SQLString(num, 0, ' ', false),
                    ", ",
                    DB.SQLString(tcAlmacen, 0, ' ', false),
                    ", ",
                    DB.SQLString(text4, 0, ' ', false),
                    ", ",
                    DB.SQLString(tcAlmacen, 0, ' ', false)
                });
                if (tlBaja)
                {
                    text = string.Concat(new string[]
                    {
                        text,
                        ", ",
                        DB.SQLString(text6, 0, ' ', false),
                        ", ",
                        DB.SQLString(ttFechaDoc, 0, ' ', false),
                        ") "
                    });
                }
                else
                {
                    text += ") ";
                }
                // The insert is made concatenable and the purchase history query is appended, so
                // both run in a single SQLExec call.
                text = ExtensionesSerie.__ToConcatenableQuery(text);
                text += this.ObtenerQueryHisserie(eOperacionesHisserie.Compra, tnCoste, "", "", true);
                result = DB.SQLExec(text);
            }
            return result;
        }

        /// <summary>
        /// The document counts as billable when the number of serials recorded for its company,
        /// number and letter equals the number of serials it should hold.
        /// </summary>
        public bool _Documento_Facturable(obveVanTPV toDocsVen)
        {
            int num = 0;
            string tcEmpresa = toDocsVen._Empresa;
            string tcNumero = toDocsVen._Numero;
            string tcLetra = toDocsVen._Letra;
            int num2 = this._Series_en_documento(tcEmpresa, tcNumero, tcLetra);
            num = this._Series_teoricas_en_documento(toDocsVen);
            return num2 == num;
        }

        /// <summary>
        /// Sold serials for a client, with ALB_VENTA returned as ALBARAN, optionally limited to one
        /// family. Returns an empty table when the query fails.
        /// </summary>
        public DataTable _Series_Vendidas(string tcCliente, string tcFamilia = "")
        {
            DataTable dataTable = new DataTable();
            string arg = string.Empty;
            arg = string.Concat(new string[]
            {
                "SELECT ALB_VENTA as ALBARAN, SERIE, NOMBRE, FEC_VENTA, GARANTIA  FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE CLIENTE = ",
                DB.SQLString(tcCliente, 0, ' ', false)
            });
            if (!string.IsNullOrWhiteSpace(tcFamilia))
            {
                arg = arg + " AND FAMILIA = " + DB.SQLString(tcFamilia, 0, ' ', false);
            }
            if (DB.SQLExec(arg, ref dataTable))
            {
                return dataTable;
            }
            return new DataTable();
        }

        /// <summary>
        /// Sales and deposits for a client in one table. Each half keeps only rows whose document
        /// column is not empty, and renames its document and date columns to DOCUMENTO and FECHA so
        /// UNION ALL lines them up.
        /// </summary>
        public DataTable _Series_Vendidas_con_Depositos(string tcCliente, string tcFamilia = "")
        {
            DataTable dataTable = new DataTable();
            string arg = string.Empty;
            arg = string.Concat(new string[]
            {
                "SELECT ALB_VENTA AS DOCUMENTO, SERIE, NOMBRE, FEC_VENTA AS FECHA, GARANTIA  FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE CLIENTE = ",
                DB.SQLString(tcCliente, 0, ' ', false),
                "  AND ALB_VENTA != ''"
            });
            if (!string.IsNullOrWhiteSpace(tcFamilia))
            {
                arg = arg + " AND FAMILIA = " + DB.SQLString(tcFamilia, 0, ' ', false);
            }
            arg += " UNION ALL ";
            arg = string.Concat(new string[]
            {
                arg,
                "SELECT ALB_DEPO AS DOCUMENTO, SERIE, NOMBRE, FEC_DEPO AS FECHA, GARANTIA  FROM ",
                DB.SQLDatabase("COMUNES", "COMPRAS"),
                " WHERE CLIENTE = ",
                DB.SQLString(tcCliente, 0, ' ', false),
                "  AND ALB_DEPO != ''"
            });
            // The family filter must be added again here because each SELECT in the union has its
            // own WHERE. Adding it only once would filter sales but not deposits.
            if (!string.IsNullOrWhiteSpace(tcFamilia))
            {
                arg = arg + " AND FAMILIA = " + DB.SQLString(tcFamilia, 0, ' ', false);
            }
            if (DB.SQLExec(arg, ref dataTable))
            {
                return dataTable;
            }
            return new DataTable();
        }
    }
}
