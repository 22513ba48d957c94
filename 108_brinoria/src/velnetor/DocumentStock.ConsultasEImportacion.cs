/*
 * Stock-document logic that imports article lines from a delimited text file, builds an article
 * list priced from current stock, keeps line numbers in order, finds related lines and drives
 * report printing. _Importar_Articulos reads the file one line at a time and checks each article,
 * size and colour against the database and against the article's own lists. It adds a document
 * line for each usable row, reports progress to the registered observers, and then saves the
 * document. _Obtener_Articulos_No_Incluidos copies a stock calculation into a temporary SQL table
 * and joins it with the article, size and colour tables. The line-number helpers share
 * _oDocumentLineas and _nLinMax, and _Show_Print passes the user's output choices to the
 * DocPrintDocumentStock held in _oDocPrint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using velnetor.Clases;
using brinoria.usuario;
using brinoria.reports;
using brinoria.functions;


namespace velnetor
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Cuestione de diseño")]
    /// <summary>
    /// Clase base de los documentos de stock
    /// </summary>
    public partial class DocumentStock<_TipoDocumentLinea> : ewMante, IDocumentoBase, IMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocument<_TipoDocumentLinea>, IGestionDocumental, IProgresoObservable<ProgresoProceso>, IProgresoObserver<ProgresoProceso> where _TipoDocumentLinea : IDocStockLinea
    {

        #region Colecciones Registros
        #endregion

        /// <summary>
        /// Records an article, size and colour combination in _oListaNoExisten once only. The key
        /// is the three codes without tnTipo, so a repeated combination keeps the tipo from its
        /// first call. Size and colour default to empty, so a call with only an article code
        /// matches entries that have blank size and colour.
        /// </summary>
        private void StockInicial_Anadir_No_Existen(int tnTipo, string tcArticulo, string tcTalla = "", string tcColor = "")
        {
            // The comparison is exact: codes that differ only by trailing spaces or letter case
            // count as different entries.
            if (_oListaNoExisten.Where(x => x.Item1 == tcArticulo && x.Item2 == tcTalla && x.Item3 == tcColor).FirstOrDefault() == null)
            {
                _oListaNoExisten.Add(new Tuple<string, string, string, int>(tcArticulo, tcTalla, tcColor, tnTipo));
            }
        }

        /// <summary>
        /// Hook for derived documents that build a line object from a DataRow. The base class
        /// returns null.
        /// </summary>
        protected virtual object NewLineAdd0(DataRow row)
        {
            return null;
        }

        #region Metodos privados de la clase

        private bool EsUnaLineaDeStockInicial(IDocStockLinea linea)
        {
            // Type check on the line object. Only lines of the nested StockINI.ArticuloStockINI
            // type count as initial-stock lines.
            return linea is StockINI.ArticuloStockINI;
        }

        private bool EsUnDocumentoDeStockInicial()
        {
            return this is StockINI;
        }

        /// <summary>
        /// Extension point called with a document line. The base class does nothing.
        /// </summary>
        protected virtual void _Extensiones(IDocStockLinea loDocLin)
        {

        }

        /// <summary>
        /// Extra SQL condition for article selection. The base class returns an empty string, so no
        /// filter is added. The value is placed in Stock._Condicion_Configurada and also appended
        /// as-is after the WHERE clause in _Obtener_Articulos_No_Incluidos, so an override must
        /// begin with a conjunction such as "and ...".
        /// </summary>
        public virtual string _Obtener_Condicion_Configurada()
        {
            return string.Empty;
        }


        public virtual DataTable _Obtener_Articulos_No_Incluidos()
        {
            // Stock is calculated at the date part of the document date, using the same configured
            // condition that later filters the article query.
            Stock loStock = new Stock
            {
                _Fecha = _Fecha.Value.Date,
                _TipoCalculo = Stock.TipoCalculo.Stocks,
                _Condicion_Configurada = _Obtener_Condicion_Configurada()
            };
            loStock._GetStock();
            // The three columns removed next are dropped so that every remaining column can be
            // mapped by name onto the temporary table created below. The bulk copy adds one
            // mapping for each column the DataTable still has.
            DataTable stock = loStock._Existencias(false, true, true, true);

            stock.Columns.Remove("TOTAL");
            stock.Columns.Remove("PMCOMPRAUNI");
            stock.Columns.Remove("PMSTOCKUNI");
            DataTable lotes = new DataTable();
            // Unique work-table name: the hyphens of a new GUID are stripped by the regex, giving
            // "tmp" followed by 32 hex characters. This keeps concurrent calls from sharing a
            // table.
            string tableName = "tmp" + System.Text.RegularExpressions.Regex.Replace(System.Guid.NewGuid().ToString(), "[^a-z\\u00F1çA-Z\\u00D1Ç0-9]+", "", RegexOptions.None);
            // The same drop-if-exists statement runs before the table is created and again in the
            // finally block. The temporary table is therefore removed whether the bulk copy
            // succeeds or throws.
            string TableExists = "IF EXISTS (SELECT * FROM " + DB.SQLDatabase("sysobjects") + " WHERE ID = OBJECT_ID(N'" + DB.SQLDatabase(tableName) + "')) BEGIN DROP TABLE " + DB.SQLDatabase(tableName) + " END; ";
            DB.SQLExec(TableExists);
            // SELECT INTO with a false WHERE clause creates an empty table whose six columns take
            // their types from stocks2. PMCOM is used for all three cost columns.
            DB.SQLExec("SELECT ARTICULO, TALLA, COLOR, PMCOM as PMCOMPRA, PMCOM as PMSTOCK, PMCOM as COST_ULT INTO " + DB.SQLDatabase(tableName) + " FROM " + DB.SQLDatabase("stocks2") + " where 1 = 2 ");

            try
            {
                using (SqlConnection destinationConnection = new SqlConnection(DB.Conexion))
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(destinationConnection))
                {
                    bulkCopy.DestinationTableName = DB.SQLDatabase(tableName);
                    foreach (DataColumn item in stock.Columns)
                    {
                        bulkCopy.ColumnMappings.Add(item.ColumnName, item.ColumnName);
                    }
                    destinationConnection.Open();
                    // Writes all stock rows to the temporary table in one bulk operation, on a
                    // connection of its own that is opened and closed around the copy.
                    bulkCopy.WriteToServer(stock);
                    destinationConnection.Close();
                    string filterGrupo = string.Empty;

                    // When the global flag wl_colorgrupem is set, articles are limited to the
                    // current group held in wc_grupo.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_colorgrupem")))
                    {
                        filterGrupo = "and A.grupo = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_grupo").ToString()) + " ";
                    }

                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                    {
                        filterGrupo += " and A.grupoerp = t.grupo ";
                    }

                    // The configured condition is added after any group filters, so all of them
                    // are appended to the WHERE clause in this order.
                    filterGrupo += _Obtener_Condicion_Configurada();

                    // Lists every active (BAJA = 0) article of TIPO 1 once for each combination of
                    // its linked sizes and colours, with '' where none is linked. Costs come from
                    // the matching stock row. Purchase and last cost fall back to the article's
                    // PMCOM1 and COST_ULT1 and then to 0, while PMSTOCK falls back straight to 0.
                    // Example: an article with sizes S and M and no colours gives two rows, (S,
                    // '') and (M, '').
                    DB.SQLExec("SELECT A.CODIGO as ARTICULO, A.NOMBRE, COALESCE(ART_TALL.TALLA,'') as TALLA, COALESCE(ART_COLO.COLOR, '') as COLOR, " + Environment.NewLine +
                              "COALESCE(STOCK.PMCOMPRA, COALESCE(A.PMCOM1, CAST(0 AS DECIMAL))) AS PMCOMPRA," + Environment.NewLine +
                              "COALESCE(STOCK.PMSTOCK, CAST(0 AS DECIMAL)) AS PMSTOCK," + Environment.NewLine +
                              "COALESCE(STOCK.COST_ULT, COALESCE(A.COST_ULT1, CAST(0 AS DECIMAL))) AS COST_ULT" + Environment.NewLine +
                              " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " A " + Environment.NewLine +
                              " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " ART_TALL on A.CODIGO = ART_TALL.ARTICULO " + Environment.NewLine +
                              " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " ART_COLO on A.CODIGO = ART_COLO.ARTICULO " + Environment.NewLine +
                              " LEFT JOIN " + DB.SQLDatabase("GESTION", tableName) + " STOCK on A.CODIGO = STOCK.ARTICULO and COALESCE(ART_TALL.TALLA,'') = STOCK.TALLA and COALESCE(ART_COLO.COLOR,'') = STOCK.COLOR" + Environment.NewLine +
                              " WHERE A.BAJA = 0 AND A.TIPO = 1 " + Environment.NewLine + filterGrupo
                    , ref lotes);
                }
            }
            catch (Exception ex)
            {
                // On any failure the error is logged, and a query with a false WHERE clause
                // returns an empty table with the same columns. Callers get an empty list instead
                // of an exception.
                DB.Registrar_Error(ex);
                DB.SQLExec("SELECT A.CODIGO as ARTICULO, A.NOMBRE, COALESCE(ART_TALL.TALLA,'') as TALLA, COALESCE(ART_COLO.COLOR, '') as COLOR, " + Environment.NewLine +
                              "CAST(0 AS DECIMAL) AS PMCOMPRA," + Environment.NewLine +
                              "CAST(0 AS DECIMAL) AS PMSTOCK," + Environment.NewLine +
                              "CAST(0 AS DECIMAL) AS COST_ULT" + Environment.NewLine +
                              " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " A " + Environment.NewLine +
                              " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " ART_TALL on A.CODIGO = ART_TALL.ARTICULO " + Environment.NewLine +
                              " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " ART_COLO on A.CODIGO = ART_COLO.ARTICULO " + Environment.NewLine +
                              " where 1=2 ", ref lotes);
            }
            finally
            {
                DB.SQLExec(TableExists);
            }

            stock._DisposeDatatable();
            // Sorting through DefaultView and ToTable returns a new table ordered by article code.
            lotes.DefaultView.Sort = "articulo ASC ";
            lotes = lotes.DefaultView.ToTable();
            return lotes;
        }

        /// <summary>
        /// Builds a text key for a row. The size and colour are joined to the article code with a
        /// fixed separator only when _llColor is set, and trailing spaces are trimmed from each
        /// part. Example: ARTICULO "A1  ", TALLA "M", COLOR "RJ" gives "A1xxXX@XXxxMxxXX@XXxxRJ",
        /// or just "A1" without colours.
        /// </summary>
        private string RowArticuloTallaColorToString(DataRow row)
        {
            string separador = "xxXX@XXxx";
            return row.Field<string>("ARTICULO").TrimEnd() + (_llColor ? separador + row.Field<string>("TALLA").TrimEnd() + separador + row.Field<string>("COLOR").TrimEnd() : "");
        }

        /// <param name="tcPathFichero">Ruta del fichero a importar.</param>
        /// <param name="tcSeparador">Caracter Separador</param>
        public virtual bool _Importar_Articulos(string tcPathFichero, string tcSeparador = "")
        {
            // Imports one document line per row of a .CSV or .TXT file. The fields are split on
            // any character of tcSeparador. The field count picks the layout: 2 is article and
            // amount; 3 adds discount; 4 adds size and colour; 5 is discount, size and colour; 6
            // adds a total. It returns false on a read-only document, a document with no key, a
            // missing file, no separator, another extension, or a row that stops the loop.
            bool llResultado = true;
            String lcLinea;
            List<string> loNoExistenArticulos = new List<string>();
            List<string> loNoExistenColores = new List<string>();
            List<string> loNoExistenTallas = new List<string>();
            List<string> loNoExistenArticulosFacturables = new List<string>();
            List<string> loNoExistenColoresVinculados = new List<string>();
            List<string> loNoExistenTallasVinculadas = new List<string>();
            string lcArticulo = "";
            string lcTalla = "";
            string lcColor = "";
            decimal lnPrecio = 0;
            decimal lnDescuento = 0;
            decimal lnTotal = 0;


            if (_Solo_Lectura)
            { return false; }
            if (string.IsNullOrWhiteSpace(_Obtener_Clave_Documento()))
            { return false; }

            // Preconditions are checked in this order: file exists, separator given, extension
            // .CSV or .TXT. Each failure sets _Mensaje_Error to its own text.
            if (System.IO.File.Exists(tcPathFichero))
            {
                string extension = System.IO.Path.GetExtension(tcPathFichero).ToUpper();
                if (!string.IsNullOrEmpty(tcSeparador))
                {
                    if (extension == ".CSV" || extension == ".TXT")
                    {
                        System.IO.StreamReader loFichImp = null;
                        try
                        {
                            loFichImp = new System.IO.StreamReader(tcPathFichero);
                        }
                        catch (Exception ex)
                        {
                            _Mensaje_Error = ex.Message;
                            return false;
                        }

                        int lnLineasLeidas = 0;
                        // The file is read a second time here only to count its lines for the
                        // progress bar.
                        int lnTotalLineas = System.IO.File.ReadAllLines(tcPathFichero).Length;
                        decimal lnFactor = lnTotalLineas > 0 ? 99.0m / lnTotalLineas : 0;
                        _lisObservadores.ForEach(loEle => loEle.OnStart());
                        // Takes the IMPORTAR_ARTICULOS lock for the user connection. It is
                        // released after the loop, before the summary message is shown.
                        Usuario._This._LockConnect("IMPORTAR_ARTICULOS");

                        // The non-short-circuit & means ReadLine is still called once after
                        // llResultado turns false. The loop then ends at that check, so a row that
                        // sets llResultado false stops the import before the next row is used.
                        while ((lcLinea = loFichImp.ReadLine()) != null & llResultado)
                        {
                            lnLineasLeidas++;
                            int lnProgres = Convert.ToInt32(lnLineasLeidas * lnFactor);
                            _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "Creando registros", lnProgres, "")));

                            // Size, colour, article, discount and total are reset for every row so
                            // values from the previous row never carry over. The amount is reset
                            // further down.
                            lcTalla = lcColor = "";
                            lcArticulo = "";
                            lnDescuento = 0;
                            lnTotal = 0;

                            // Every character of the separator string splits the row. Example:
                            // ";," splits "A1;5,2" into three fields.
                            string[] laFila = lcLinea.Split(tcSeparador.ToCharArray());

                            if (laFila.Length < 2)
                            {
                                _Mensaje_Error = "Se esperaban 2 campos y el fichero contiene " + laFila.Length.ToString();
                                llResultado = false;
                            }
                            else
                            {
                                // A fresh line object is created for each usable row. The line
                                // type must have a public constructor that takes this document.
                                _TipoDocumentLinea lnLin = (_TipoDocumentLinea)Activator.CreateInstance(typeof(_TipoDocumentLinea), this);
                                if (laFila.Length > 0)
                                {
                                    lcArticulo = laFila[0].ToString();
                                    lnPrecio = 0;
                                    // A non-numeric second field leaves the amount at 0 instead of
                                    // failing the row.
                                    if (laFila[1].ToString().__IsDecimal())
                                    {
                                        lnPrecio = System.Convert.ToDecimal(laFila[1].ToString());
                                    }

                                    switch (laFila.Length)
                                    {
                                        case 2:
                                            break;
                                        case 3:
                                            lnDescuento = 0;
                                            if (laFila[2].Length > 0)
                                            {
                                                if (laFila[2].ToString().__IsDecimal())
                                                {
                                                    lnDescuento = System.Convert.ToDecimal(laFila[2].ToString());
                                                }
                                            }
                                            break;
                                        case 4:
                                            if (laFila[2].Length > 0)
                                            {
                                                lcTalla = laFila[2].ToString();
                                            }
                                            if (laFila[3].Length > 0)
                                            {
                                                lcColor = laFila[3].ToString();
                                            }
                                            break;
                                        case 5:
                                            if (laFila[2].Length > 0)
                                            {
                                                if (laFila[2].ToString().__IsDecimal())
                                                {
                                                    lnDescuento = System.Convert.ToDecimal(laFila[2].ToString());
                                                }
                                            }
                                            if (laFila[3].Length > 0)
                                            {
                                                lcTalla = laFila[3].ToString();
                                            }
                                            if (laFila[4].Length > 0)
                                            {
                                                lcColor = laFila[4].ToString();
                                            }
                                            break;
                                        case 6:
                                            if (laFila[2].Length > 0)
                                            {
                                                if (laFila[2].ToString().__IsDecimal())
                                                {
                                                    lnDescuento = System.Convert.ToDecimal(laFila[2].ToString());
                                                }
                                            }
                                            if (laFila[3].Length > 0)
                                            {
                                                lcTalla = laFila[3].ToString();
                                            }
                                            if (laFila[4].Length > 0)
                                            {
                                                lcColor = laFila[4].ToString();
                                            }
                                            if (laFila[5].Length > 0)
                                            {
                                                if (laFila[5].ToString().__IsDecimal())
                                                {
                                                    lnTotal = System.Convert.ToDecimal(laFila[5].ToString());
                                                }
                                            }

                                            break;
                                        // More than six fields sets the error and ends the loop at
                                        // the next check. The current row still goes through the
                                        // checks below.
                                        default:
                                            _Mensaje_Error = "Combinación de campos no contemplada.";
                                            llResultado = false;
                                            break;
                                    }


                                    // A colour or size code missing from the COMUNES master tables
                                    // is noted once in its list and cleared. The line is then
                                    // imported without it.
                                    if (!string.IsNullOrWhiteSpace(lcColor))
                                    {
                                        if (!_Existen_Registros("COMUNES", new List<string>() { "COLORES" }, "CODIGO", lcColor))
                                        {
                                            if (!loNoExistenColores.Contains(lcColor))
                                            {
                                                loNoExistenColores.Add(lcColor);
                                            }
                                            lcColor = "";
                                        }
                                    }
                                    if (!string.IsNullOrWhiteSpace(lcTalla))
                                    {
                                        if (!_Existen_Registros("COMUNES", new List<string>() { "TALLAS" }, "CODIGO", lcTalla))
                                        {
                                            if (!loNoExistenTallas.Contains(lcTalla))
                                            {
                                                loNoExistenTallas.Add(lcTalla);
                                            }
                                            lcTalla = "";
                                        }
                                    }

                                    Articulo art = new Articulo(_oForm != null)
                                    {
                                        _Codigo = lcArticulo
                                    };

                                    // Articles of type 2 are noted once and skipped entirely with
                                    // continue, so no line is added for them.
                                    Boolean llExiste = art._Existe_Registro();
                                    if (llExiste && art._Tipo == 2)
                                    {
                                        //significa que es un articulo facturable...no se puede vender...
                                        if (!loNoExistenArticulosFacturables.Contains(lcArticulo))
                                        {
                                            loNoExistenArticulosFacturables.Add(lcArticulo);
                                        }
                                        continue;
                                    }
                                    else
                                    {
                                        // When the code is not an article code, it is looked up as
                                        // a barcode before the article is reported as missing.
                                        if (!llExiste)
                                        {
                                            //puede estar con codigo de barras
                                            llExiste = art._Buscar_Por_Barras(lcArticulo);
                                        }
                                        if (llExiste)
                                        {
                                            // A size or colour not given in the file, or cleared
                                            // above, is taken from the values art holds after the
                                            // lookup.
                                            if (string.IsNullOrWhiteSpace(lcTalla) && !string.IsNullOrWhiteSpace(art._Talla))
                                            {
                                                lcTalla = art._Talla;
                                            }
                                            if (string.IsNullOrWhiteSpace(lcColor) && !string.IsNullOrWhiteSpace(art._Color))
                                            {
                                                lcColor = art._Color;
                                            }


                                            // The size must also appear in the article's own size
                                            // list. Codes are compared after trimming both sides.
                                            // A size not linked to the article is noted once and
                                            // dropped from the line.
                                            if (!string.IsNullOrEmpty(lcTalla))
                                            {
                                                if (art._Tallas().AsEnumerable().Where(x => x.Field<string>("codigo").Trim() == lcTalla.Trim()).Count() == 0)
                                                {
                                                    if (!loNoExistenTallasVinculadas.Contains(lcTalla))
                                                    {
                                                        loNoExistenTallasVinculadas.Add(lcTalla);
                                                    }
                                                    lcTalla = "";
                                                }
                                            }

                                            if (!string.IsNullOrEmpty(lcColor))
                                            {
                                                if (art._Colores().AsEnumerable().Where(x => x.Field<string>("codigo").Trim() == lcColor.Trim()).Count() == 0)
                                                {
                                                    if (!loNoExistenColoresVinculados.Contains(lcColor))
                                                    {
                                                        loNoExistenColoresVinculados.Add(lcColor);
                                                    }
                                                    lcColor = "";
                                                }
                                            }



                                            // The second field, held in lnPrecio, is passed to
                                            // _Add together with the article code, size, colour,
                                            // discount and total.
                                            lnLin._Add(art._Codigo, lnPrecio, lcTalla, lcColor, lnDescuento, lnTotal);

                                            // When stock control is on and _Validar_Stock rejects
                                            // the amount, both lnPrecio and the line's units are
                                            // set to 0 before the line is added.
                                            if (_llStock)
                                            {
                                                if (!lnLin._Validar_Stock(0, lnPrecio, ""))
                                                {
                                                    lnPrecio = 0;
                                                    lnLin._Unidades = lnPrecio;
                                                }
                                            }

                                            // Adds the line at position -1. For lines that use
                                            // lots or series, a non-zero amount is written to
                                            // _Unidades again after the line is in the document.
                                            _AddLinea(lnLin, -1);
                                            if ((lnPrecio != 0) && (lnLin._UsaLotes || lnLin._UsaSeries))
                                                lnLin._Unidades = lnPrecio;

                                        }
                                        else
                                        {
                                            if (!loNoExistenArticulos.Contains(lcArticulo))
                                            {
                                                loNoExistenArticulos.Add(lcArticulo);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        Usuario._This._UnLockConnect();
                        _lisObservadores.ForEach(loEle => loEle.OnCompleted());

                        // The summary is shown only if at least one of the six lists has entries.
                        // Articles, colours and sizes missing from the database share one heading.
                        // Billable concepts and codes not linked to their article get separate
                        // paragraphs.
                        if (loNoExistenArticulos.Count > 0 || loNoExistenColores.Count > 0 || loNoExistenTallas.Count > 0 || loNoExistenArticulosFacturables.Count > 0 || loNoExistenColoresVinculados.Count > 0 || loNoExistenTallasVinculadas.Count > 0)
                        {
                            string lcMensaje = string.Empty;
                            if (loNoExistenArticulos.Count > 0)
                            {
                                lcMensaje += " - Artículos : " + string.Join(", ", loNoExistenArticulos.ToArray()) + Environment.NewLine;
                            }

                            if (loNoExistenColores.Count > 0)
                            {
                                lcMensaje += " - Colores : " + string.Join(", ", loNoExistenColores.ToArray()) + Environment.NewLine;
                            }

                            if (loNoExistenTallas.Count > 0)
                            {
                                lcMensaje += " - Tallas : " + string.Join(", ", loNoExistenTallas.ToArray()) + Environment.NewLine;
                            }

                            if (!string.IsNullOrWhiteSpace(lcMensaje))
                            {
                                lcMensaje = "No se han importado algunos de los datos del fichero ya que estos no existen en la Base de Datos:" + Environment.NewLine + lcMensaje;
                            }

                            // The "Errores de lectura automática." header is always put at the
                            // top, even when only the billable or linked-code paragraphs follow.
                            lcMensaje = "Errores de lectura automática." + Environment.NewLine + Environment.NewLine + lcMensaje;

                            if (loNoExistenArticulosFacturables.Count > 0)
                            {
                                lcMensaje += "No se han importado algunos de los datos del fichero ya que estos son conceptos facturables: " + Environment.NewLine + " - " + string.Join(", ", loNoExistenArticulosFacturables.ToArray()) + Environment.NewLine;
                            }

                            if (loNoExistenColoresVinculados.Count > 0 || loNoExistenTallasVinculadas.Count > 0)
                            {
                                lcMensaje += "No se han importado algunos de los datos del fichero ya que estos no estan asociados a sus correspondientes artículos:" + Environment.NewLine;

                                if (loNoExistenColoresVinculados.Count > 0)
                                {
                                    lcMensaje += " - Colores : " + string.Join(", ", loNoExistenColoresVinculados.ToArray()) + Environment.NewLine;
                                }
                                if (loNoExistenTallasVinculadas.Count > 0)
                                {
                                    lcMensaje += " - Tallas : " + string.Join(", ", loNoExistenTallasVinculadas.ToArray()) + Environment.NewLine;
                                }
                            }

                            _MessageBoxDoc(lcMensaje, "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        }

                        // The reader is closed and _Save runs after the loop whether or not a row
                        // set llResultado to false.
                        loFichImp.Close();
                        _Save();
                    }
                    else
                    {
                        _Mensaje_Error = "Extension '" + extension + "' no contemplada.";
                        llResultado = false;
                    }
                }
                else
                { _Mensaje_Error = "Se debe informar del caracter separador"; llResultado = false; }
            }
            else
            {
                _Mensaje_Error = "El fichero '" + tcPathFichero + "' no existe.";
                llResultado = false;
            }

            return llResultado;
        }
        #endregion
        #region Metodos protected internal
        #region Consultas
        /// <summary>
        /// Busca las lineas asociadas en las lineas de movimiento
        /// </summary>
        protected internal List<IDocStockLinea> _Consultar_Asociadas(string tcEscandal, int tnLinea)
        {
            // Finds the other lines that belong to the same group as line tnLinea. Every REG, AMP
            // and TYC marker is stripped from the _Escandal code, and then lines whose code
            // contains the remainder are collected. Example: "123REG" becomes "123" and matches
            // lines coded "123AMP" or "123", but never line tnLinea itself. A code that is empty
            // after stripping returns an empty list.
            List<IDocStockLinea> _llLineasAgrupadas = new List<IDocStockLinea>();
            tcEscandal = tcEscandal.Replace("REG", "").Replace("AMP", "").Replace("TYC", "").Trim(); //Eliminamos la parte que lo hace único
            if (!string.IsNullOrWhiteSpace(tcEscandal))
            {
                _llLineasAgrupadas = _oDocumentLineas.Where(lnLin => !string.IsNullOrWhiteSpace(lnLin._Escandal) && lnLin._Escandal.Contains(tcEscandal) && lnLin._Linea != tnLinea).ToList<_TipoDocumentLinea>().ConvertAll<IDocStockLinea>(lnLin => lnLin);
            }
            return _llLineasAgrupadas;
        }


        #endregion
        protected internal bool _Puedo_Insertar_Linea_Final(int tnLinea)
        {
            bool llResultado = true;

            if (!(_Documento_Vacio()))      //No vacío
            {
                int lnMax = _Maximo_Numero_Linea();
                if (tnLinea >= lnMax)
                {
                    llResultado = true;
                }
                else
                {
                    llResultado = false;
                }
            }

            return llResultado;
        }

        protected internal int _Maximo_Numero_Linea(bool tlSinLineasEnBlanco = true)
        {
            // Returns _nLinMax for an empty document. Otherwise it returns the highest _Linea,
            // counting by default only lines whose trimmed article or name is non-empty, and -1
            // when every line is blank. With tlSinLineasEnBlanco false, blank lines count too.
            int lnMaxLinea = -1;
            if (_Documento_Vacio())
                return _nLinMax;
            else
            {
                if (tlSinLineasEnBlanco)
                {
                    // Solo tiene en cuenta las que tengan algun dato                   

                    var loData = _oDocumentLineas.ToList<_TipoDocumentLinea>().Where(lcConsulta => !string.IsNullOrEmpty(lcConsulta._Articulo.Trim()) || !string.IsNullOrEmpty(lcConsulta._NombreArticulo.Trim()));
                    if (loData.Count() != 0)
                        lnMaxLinea = loData.Max(lcConsulta => lcConsulta._Linea);
                }
                else
                {
                    // Tiene en cuenta todas las lineas
                    lnMaxLinea = _oDocumentLineas.ToList<_TipoDocumentLinea>().Max(lcConsulta => lcConsulta._Linea);
                }
            }
            return lnMaxLinea;
        }

        private void Inicializar()
        {
            // Resets the header to defaults for the current company. New and old values are set to
            // the same value. The document date keeps only the day, while the stock date keeps the
            // current time.
            _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            _cAlmacen._NewVal = _cAlmacen._OldVal = "";
            _dFecha._NewVal = _dFecha._OldVal = DateTime.Now.Date;
            _dFechaStock._NewVal = _dFechaStock._OldVal = DateTime.Now;
            _cObservaciones = "";
            _nLinMax = 0;
            _dExportar = null;
            // Clears all lines and sets _nLinMax to 0 so line numbering starts again from an empty
            // document.
            _oDocumentLineas.Clear();
            FUNCTIONS._DocumentosGestionDocumental(this);
        }

        #region Auxiliares 
        #region Linea

        #region Movimiento
        /// <summary>
        /// Returns the list position at which a line numbered tnInserLinea should go, renumbering
        /// lines to make room when needed.
        /// </summary>
        private int Buscar_Indice_DocVentaLin(int tnInserLinea, bool tlInsertar = true)
        {
            int lnPosicion = 0, lnIDLinea = 0;
            bool llInsertar = false;

            // The matching line is searched from the end of the list. If it holds an article or a
            // name and tlInsertar is true, that line and every line after its position get their
            // number increased by 1. _nLinMax then takes the number of the last line in the list.
            if (_FindLinea(tnInserLinea) != null)
            {
                for (int lnDocVentaLinCount = _DocumentLineas.Count - 1; lnDocVentaLinCount >= 0; lnDocVentaLinCount--)
                {
                    _TipoDocumentLinea lnLin = _DocumentLineas[lnDocVentaLinCount];
                    if (lnLin._Linea == tnInserLinea)
                    {
                        lnIDLinea = lnDocVentaLinCount;

                        lnLin = _DocumentLineas[lnIDLinea];
                        if (String.IsNullOrWhiteSpace(lnLin._Articulo) && String.IsNullOrWhiteSpace(lnLin._NombreArticulo))
                        {
                            llInsertar = false;
                        }
                        else
                        {
                            llInsertar = true;
                        }
                        break;
                    }
                }

                if (llInsertar && tlInsertar)
                {
                    for (int lnDocVentaLinCount = _DocumentLineas.Count - 1; lnDocVentaLinCount >= lnIDLinea; lnDocVentaLinCount--)
                    {
                        _TipoDocumentLinea lnLin = _DocumentLineas[lnDocVentaLinCount];
                        lnLin._Linea = _DocumentLineas[lnDocVentaLinCount]._Linea + 1;
                    }
                    _nLinMax = _DocumentLineas[_DocumentLineas.Count - 1]._Linea;
                }
            }

            foreach (_TipoDocumentLinea lnDocVentaLinCount in _DocumentLineas)
            {
                if (lnDocVentaLinCount._Linea >= tnInserLinea)
                {
                    lnPosicion = _DocumentLineas.IndexOf(lnDocVentaLinCount);
                    break;
                }
            }

            return lnPosicion;
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #region Propiedades

        /// <summary>
        /// Campos de titulo del Report Preview
        /// </summary>
        public override string _Nombre
        {
            get
            {
                // _ReportTitlePreview throws NotImplementedException in this class, so _Nombre
                // only works where a derived class overrides that property.
                return _ReportTitlePreview;
            }
        }


        public IDocPrint _DocPrint
        {
            get
            {
                // The print helper is created on first use and kept. The setter stores the value
                // with an "as" cast, so anything that is not a DocPrintDocumentStock leaves the
                // field null and the next get creates a new helper.
                if (_oDocPrint == null)
                {
                    _oDocPrint = new DocPrintDocumentStock(this);
                }

                return _oDocPrint;
            }
            set
            {
                this._oDocPrint = value as DocPrintDocumentStock;
            }
        }

        string IDocumentoImprimible._Fecha
        {
            get
            {
                // The interface date is the document date as text in the global custom date
                // format.
                return _Fecha.Value.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        /// <summary>
        /// Informe base
        /// </summary>
        ///<exception cref="NotImplementedException">No se utiliza</exception>
        public virtual string _ReportBase
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Título del informe de vista previa
        /// </summary>
        ///<exception cref="NotImplementedException">No se utiliza</exception>
        public virtual string _ReportTitlePreview
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion
        //interface IDocumento

        /// <summary>
        /// Visualiza el DataGrid de Report, lo imprime o lo exporta en el formato deseado
        /// </summary>
        /// <param name="tnAbrirEn">Maquina en la que se abrira el informe 1 = cliente y 2 = Servidor</param>
        /// <returns>Regresa Verdadero si la impresión no ha sido cancelada</returns>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            // Returns true only after the user confirms the output dialog for a non-empty report.
            // In every other case it shows a message or does nothing and returns false.
            frmReportAction loForm;
            string lcFilename;
            string lcPrinter;
            // The report is built before any check, and its data decides which message is shown
            // when printing cannot go ahead.
            Report loReport = ((velnetor.Clases.DocPrintDocumentStock)this._DocPrint)._CrearReport();
            Int16 lnTipo = 99;
            velnetor.Clases.DocPrintDocumentStock loDocPrint = ((DocPrintDocumentStock)this._DocPrint);

            lcFilename = lcPrinter = "";
            // _ReportBase is read first. It throws in this class, so this method works only where
            // a derived class overrides it.
            if (!string.IsNullOrEmpty(this._ReportBase) && loReport._ReportData != null && loReport._ReportData.Rows.Count > 0)
            {
                loForm = new frmReportAction();
                // Loads the output type, file name and printer last saved for this report. These
                // fill the dialog, and the user's choices are saved back after OK.
                this._oUsuario.SageReportLoad(this._ReportBase, ref lnTipo, ref lcFilename, ref lcPrinter);

                //exportar
                loForm._Tipo = lnTipo;
                // The file name falls back to the preview title. It is moved to the desktop when
                // it equals that title, has no backslash, or points to a folder that does not
                // exist. Rooted paths keep only their file name. Example: "C:\Nope\inf.pdf" with
                // no C:\Nope becomes Desktop\inf.pdf, and "inf" becomes Desktop\inf.
                if (string.IsNullOrEmpty(lcFilename) || string.IsNullOrWhiteSpace(lcFilename))
                {
                    lcFilename = this._ReportTitlePreview;
                }
                lcFilename = lcFilename.Trim();
                if (lcFilename == this._ReportTitlePreview || !lcFilename.Contains("\\") || (lcFilename.Contains("\\") && !System.IO.Directory.Exists(lcFilename.Substring(0, lcFilename.LastIndexOf("\\")))))
                {
                    lcFilename = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), System.IO.Path.IsPathRooted(lcFilename) ? System.IO.Path.GetFileName(lcFilename) : lcFilename);
                }
                loForm._FilePath = lcFilename;

                //imprimir
                loForm._Printer = lcPrinter;

                loForm._ShowEditMode = true;
                loForm._ShowDialog();
                if (loForm.DialogResult == DialogResult.OK)
                {
                    this._oUsuario.SageReportSave(this._ReportBase, loForm._Tipo, loForm._FilePath, loForm._Printer);
                    if (loReport._ReportData.Rows.Count > 0)
                    {
                        loDocPrint._Vista_Preliminar = loForm._Action == Report.ReportAction.FilePreview;
                        loDocPrint._Ruta_Fichero = loForm._FilePath;
                        loDocPrint._Numero_Copias = loForm._PrinterCopies;
                        loDocPrint._Printer = loForm._Printer;
                        // _Exportar is true only outside edit mode and when the chosen action is
                        // not file preview, PDF to the database, sending mail, sending mail from
                        // the database, or HTML preview to the database.
                        loDocPrint._Exportar = !loForm._EditMode && loForm._Action != Report.ReportAction.ReportExportPDFDB && loForm._Action != Report.ReportAction.ReportSendMail && loForm._Action != Report.ReportAction.ReportSendMailDB && loForm._Action != Report.ReportAction.FilePreview && loForm._Action != Report.ReportAction.ReportExportHTMLPreviewDB;
                        loDocPrint._EditMode = loForm._EditMode;
                        loDocPrint._FieldRandomBackColor = loForm._FieldRandomBackColor;
                        loDocPrint._Formato_exportacion = loForm._FormatoExportacion;
                        return true;
                    }

                    FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                          MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
                }
            }
            else if (loReport._ReportData == null || loReport._ReportData.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No se puede imprimir un informe vacío", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                      MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
            }
            else
            {
                // Reached when there is data but no report base name.
                FUNCTIONS._MessageBox("No se ha establecido el fichero del Report", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                      MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
            }

            return false;
        }

        #region IMantenim Methods
        #endregion

        #region IDocImprimibles Methods
        #endregion


    }

}
