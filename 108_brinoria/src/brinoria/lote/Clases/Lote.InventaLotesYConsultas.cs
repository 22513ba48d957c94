/*
 * Works out per-lot stock and handles lot data for document lines. The inventory query runs
 * fourteen movement queries in parallel, then adds each result, one after another, into the shared
 * working table _oDataTable. That table is then regularized, filtered and sorted. Other members
 * also use _oDataTable: the XML readers and the STOCKLOTES query fill it, and the sales-output
 * analysis reads it to build LinVenDetLotes entries in _oLinVenDetLotes._lisCodigos. The list
 * sorting and the subscription message both read _oLotesConfig, so _Cargar_LotesConfig has to run
 * before them.
 */
using brinoria.@global;
using brinoria.netvfp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using brinoria.db;
using System.Threading.Tasks;

namespace brinoria.lote.Clases
{
    public partial class Lote : ewbase.ewMante, interficies.IOperacionesExtendidas, interficies.IArticulosExtendidos
    {
        #region Metodos  Publicos
        // INVENTARIO CON LOTES EN BBDD

        /// <summary>
        /// Saber el estado del lote
        /// </summary>
        /// <param name="tcWhere">Parámetros SQL de buscar el lote</param>
        /// <param name="toTipo">Tipo de stock solicitado</param>
        /// <returns>Un DataTable con los lotes</returns>
        public DataTable _Inventa_Lotes(string tcWhere, InventaLotesTipo toTipo = InventaLotesTipo._Positivo)
        {
            // Drops any earlier result. The accumulation and later steps work on this shared
            // field, and whatever it holds after them is what the method returns.
            _oDataTable = null;

            // Each query gets its own local table, so the parallel lambdas below never write to
            // the same variable.
            DataTable ldtLtstini = new DataTable();
            DataTable ldtLtalbco = new DataTable();
            DataTable ldtLtalbve = new DataTable();
            DataTable ldtLtalbre = new DataTable();
            DataTable ldtLtalbtrS = new DataTable();
            DataTable ldtLtalbtrE = new DataTable();
            DataTable ldtLtdepco = new DataTable();
            DataTable ldtLtdepcoT = new DataTable();
            DataTable ldtLtdepve = new DataTable();
            DataTable ldtLtdepveT = new DataTable();
            DataTable ldtLtcprod = new DataTable();
            DataTable ldtLtdprod = new DataTable();
            DataTable ldtLtctran = new DataTable();
            DataTable ldtLtdtran = new DataTable();

            // Parallel.Invoke returns only after all fourteen queries have finished, or it throws
            // an AggregateException if any of them fails. So every local table is complete before
            // accumulation starts.
            Parallel.Invoke(
                () => { ldtLtstini = _Inventa_Lotes_Ltstini(tcWhere); },
                () => { ldtLtalbco = _Inventa_Lotes_Ltalbco(tcWhere); },
                () => { ldtLtalbve = _Inventa_Lotes_Ltalbve(tcWhere); },
                () => { ldtLtalbre = _Inventa_Lotes_Ltalbre(tcWhere, true); },
                () => { ldtLtalbtrS = _Inventa_Lotes_Ltalbtr_Salidas(tcWhere, true); },
                () => { ldtLtalbtrE = _Inventa_Lotes_Ltalbtr_Entradas(tcWhere); },
                () => { ldtLtdepco = _Inventa_Lotes_Ltdepco(tcWhere); },
                () => { ldtLtdepcoT = _Inventa_Lotes_Ltdepco_Trasp(tcWhere); },
                () => { ldtLtdepve = _Inventa_Lotes_Ltdepve(tcWhere, true); },
                () => { ldtLtdepveT = _Inventa_Lotes_Ltdepve_Trasp(tcWhere); },
                () => { ldtLtcprod = _Inventa_Lotes_Ltcprod(tcWhere); },
                () => { ldtLtdprod = _Inventa_Lotes_Ltdprod(tcWhere, true); },
                () => { ldtLtctran = _Inventa_Lotes_Ltctran(tcWhere, true); },
                () => { ldtLtdtran = _Inventa_Lotes_Ltdtran(tcWhere); }
            );

            // Acumular los datos en el datatable final

            _Inventa_Lotes_Acumular(ldtLtstini);
            // The accumulation calls run one at a time, outside the parallel block, because they
            // all change the same _oDataTable.
            _Inventa_Lotes_Acumular(ldtLtalbco);
            _Inventa_Lotes_Acumular(ldtLtalbve);
            _Inventa_Lotes_Acumular(ldtLtalbre);
            _Inventa_Lotes_Acumular(ldtLtalbtrS);
            _Inventa_Lotes_Acumular(ldtLtalbtrE);
            _Inventa_Lotes_Acumular(ldtLtdepco);
            _Inventa_Lotes_Acumular(ldtLtdepcoT);
            _Inventa_Lotes_Acumular(ldtLtdepve);
            _Inventa_Lotes_Acumular(ldtLtdepveT);
            _Inventa_Lotes_Acumular(ldtLtcprod);
            _Inventa_Lotes_Acumular(ldtLtdprod);
            _Inventa_Lotes_Acumular(ldtLtctran);
            _Inventa_Lotes_Acumular(ldtLtdtran);

            // Aplicar regularización de inventario y ajustar diferencias

            _Inventa_Lotes_Regularizacion_Datos(tcWhere);

            // Filtrar registros a solicitud del usuario 

            _Inventa_Lotes_Filtrar_Unidades(toTipo);

            // Ordenar

            _Inventa_Lotes_Ordenar();

            // This is the table the helper steps left in the shared field, not a private copy.
            return _oDataTable;
        }


        /// <summary>
        /// Consulta las líneas del documento de venta
        /// </summary>
        /// <param name="tcEmpresa">Código de empresa</param>
        /// <param name="tcNumero">Número de documento</param>
        /// <param name="tcLetra">Letra del documento</param>
        /// <param name="tnLinea">Número de línea del documento</param>
        /// <param name="toLtalbve">Lineas de venta de lotes</param>
        /// <returns>Verdadero o falso depende de si lo encuentra o no</returns>
        public bool _Consultar_Ltalbve(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toLtalbve)
        {
            // The query selects lot lines from LTALBVE for one document line: company, number,
            // letter and line, within the period held in the global variable "wc_any".
            string lcSql = string.Empty;
            lcSql = " SELECT EMPRESA, ALMACEN, ARTICULO, LINIA, TALLA, COLOR, NUMERO, LETRA, UBICA, LOTE, UNIDADES, PESO, CADUCIDAD, FECHA2 FROM " + db.DB.SQLDatabase("LOTES", "LTALBVE")
                + "  WHERE PERIODO = " + db.DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                + " AND EMPRESA = " + db.DB.SQLString(tcEmpresa) + " AND NUMERO  = " + db.DB.SQLString(tcNumero) + " AND LETRA   = " + db.DB.SQLString(tcLetra) + ""
                + " AND LINIA   = " + db.DB.SQLString(tnLinea);

            // Rows land in toLtalbve through the ref parameter. The return value is whatever
            // db.DB.SQLExec reports.
            return db.DB.SQLExec(lcSql, ref toLtalbve);

        }

        /// <summary>
        /// Consulta los lotes a dar entrada en el almacen de origen
        /// </summary>
        /// <param name="tcEmpresa">Código de empresa</param>
        /// <param name="tcNumero">Número de documento</param>
        /// <param name="tcLetra">Letra del documento</param>
        /// <param name="tnLinea">Número de línea del documento</param>
        /// <param name="toLtdepve">DataTable LTDEPVE</param>
        /// <returns>Verdadero o falso depende de si lo encuentra o no</returns>
        public bool _Consultar_Ltdepve(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref DataTable toLtdepve)
        {
            // Same query shape as _Consultar_Ltalbve, but it reads table LTDEPVE.
            string lcSql = string.Empty;
            lcSql = " SELECT EMPRESA, ALMACEN, ARTICULO, LINIA, TALLA, COLOR, NUMERO, LETRA, UBICA, LOTE, UNIDADES, PESO, CADUCIDAD, FECHA2 FROM " + db.DB.SQLDatabase("LOTES", "LTDEPVE")
                + "  WHERE PERIODO = " + db.DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")))
                + " AND EMPRESA = " + db.DB.SQLString(tcEmpresa) + " AND NUMERO  = " + db.DB.SQLString(tcNumero) + " AND LETRA   = " + db.DB.SQLString(tcLetra) + ""
                + " AND LINIA   = " + db.DB.SQLString(tnLinea);

            // The ref table receives the rows. The boolean comes straight from db.DB.SQLExec.
            return db.DB.SQLExec(lcSql, ref toLtdepve);

        }


        /// <summary>
        /// Anulación de una linea con lotes que no pasa por el generador de stock
        /// </summary>
        /// <param name="toLineaOrigen">Línea con los lotes</param>
        /// <param name="toLineaAnulacion">Línea con la anulación</param>
        public void _Anular_Linea(docventatpv.obveVanLinTPV toLineaOrigen, docventatpv.obveVanLinTPV toLineaAnulacion)
        {
            string lcSql = string.Empty;
            DataTable ldtLotAnul;

            // If either line is null, the method returns with nothing inserted and no units
            // changed.
            if (toLineaOrigen == null) { return; };
            if (toLineaAnulacion == null) { return; };

            // The table is created before the check on the origin line, which fills it through its
            // ref parameter.
            ldtLotAnul = new DataTable();

            // If the cancelling line already carries its own lots, the method returns at once.
            // Nothing is inserted and its units keep their sign.
            if (toLineaAnulacion.__Contiene_Lotes()) { return; };

            // Lots are copied only when the origin line reports that it contains lots and at least
            // one lot row comes back.
            if (toLineaOrigen.__Contiene_Lotes(ref ldtLotAnul))
            {
                if (ldtLotAnul.Rows.Count > 0)
                {
                    // generar ltalbve en negativo
                    foreach (DataRow loRec in ldtLotAnul.Rows)
                    {
                        // Each origin lot is written to LTALBVE under the cancelling line's
                        // company, letter, number, date, article, real line and warehouse. Units
                        // and weight are negated: a lot of 3 units and 1.5 weight becomes -3 and
                        // -1.5. FECHA2 is the current time and ASI is left empty. If any insert
                        // fails, the method returns straight away, so rows already inserted remain
                        // and the units on the cancelling line are not negated.
                        if (!db.DB.SQLExec("INSERT INTO " + db.DB.SQLDatabase("LOTES", "LTALBVE")
                        + "  (EMPRESA,LETRA,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) VALUES ("
                        + db.DB.SQLString(toLineaAnulacion._Empresa)
                        + ", " + db.DB.SQLString(toLineaAnulacion._Letra)
                        + ", " + db.DB.SQLString(toLineaAnulacion._Numero)
                        + ", " + db.DB.SQLString(toLineaAnulacion._Fecha)
                        + ", " + db.DB.SQLString(toLineaAnulacion._Articulo)
                        + ", " + db.DB.SQLString(toLineaAnulacion._LineaReal)
                        + ", " + db.DB.SQLString(Convert.ToString(loRec["lote"]))
                        + ", " + db.DB.SQLString(Convert.ToDecimal(loRec["unidades"]) * -1)
                        + ", " + db.DB.SQLString(_cPeriodo)
                        + ", " + db.DB.SQLString(toLineaAnulacion._Almacen)
                        + ", " + db.DB.SQLString(Convert.ToDateTime(loRec["caducidad"]))
                        + ", " + db.DB.SQLString(Convert.ToString(loRec["ubica"]))
                        + ", " + db.DB.SQLString(DateTime.Now)
                        + ", " + db.DB.SQLString(Convert.ToDecimal(loRec["peso"]) * -1)
                        + ", " + db.DB.SQLString(Convert.ToString(loRec["talla"]))
                        + ", " + db.DB.SQLString(Convert.ToString(loRec["color"]))
                        + ", " + db.DB.SQLString("")
                        + ") "))
                        { return; };
                    }
                }

            }
            // This line runs whether or not the origin had lots. For example, _Unidades of 2
            // becomes -2.
            toLineaAnulacion._Unidades = -1 * toLineaAnulacion._Unidades;
        }


        /// <summary>
        /// Comprueba si la suscripcion está vigente
        /// </summary>
        /// <param name="toMensajeError">Mensaje de error</param>
        /// <returns>indica si los controles han superado e validador</returns>
        public bool _Suscripcion_Valida(ref string toMensajeError)
        {
            // The message below is built only when the licence check reports that the lots
            // subscription has ended. It reads _oLotesConfig at that point, so the config must
            // already be loaded.
            if (ewbase.LICENCIAS._BajaSuscripcion("LOTES"))
            {
                // The text uses the configured lot definition, trimmed and lowercased.
                toMensajeError = "El periodo de suscripción para el trabajo con " + _oLotesConfig._Definicion.ToLower().Trim() + " ha finalizado. Contacte con su comercial habitual o distribuidor autorizado.";
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region  Metodos privados

        /// <summary>
        ///  METODO PRIVADO PARA CARGAR LOTESCONFIG
        /// </summary>
        private void _Cargar_LotesConfig()
        {
            // The config is loaded once and stored as a global variable, so later instances reuse
            // the same object instead of loading it again.
            if (EW_GLOBAL._GetVariable("wo_LotesConfig") == null)
            {
                LotesConfig loconfig;

                loconfig = new LotesConfig();

                loconfig._Load();

                EW_GLOBAL._SetVariable("wo_LotesConfig", loconfig);
            }

            // Every instance gets the config from the global store, whether it was created just
            // now or earlier.
            _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
        }


        /// <summary>
        /// Método privado para leer el xml de entrada para nueva asignación de lotes
        /// </summary>
        /// <param name="tcRutaXml">ruta del fichero xml</param>
        /// <returns>Indica si ha hecho la lectura correctamente</returns>
        private bool _Nueva_Asignacion_Leer_XML(string tcRutaXml)
        {
            // Load the XML document.  
            XmlDocument oXml = new XmlDocument();
            // With no resolver, the document loads without fetching external DTDs or entities.
            oXml.XmlResolver = null;
            oXml.PreserveWhitespace = true;
            oXml.Load(tcRutaXml);
            // GetElementsByTagName matches "curstlote" elements at any depth in the document. Each
            // match becomes one row.
            XmlNodeList oNodos = oXml.GetElementsByTagName("curstlote");
            string lcNombreCampo = string.Empty;

            // WHERE 1 = 2 returns no rows. The call only gives _oDataTable the STOCKLOTES columns
            // plus the extra control columns, and it replaces whatever the field held before.
            db.DB.SQLExec("SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + db.DB.SQLDatabase("LOTES", "STOCKLOTES") + "  WHERE 1= 2 ", ref _oDataTable);

            // Elements with no children are skipped and produce no row.
            foreach (XmlElement oXmlLote in oNodos)
            {
                if (oXmlLote.HasChildNodes)
                {

                    DataRow ldrRow = _oDataTable.NewRow();

                    // The company is read through dynamic, so the member is resolved at runtime
                    // from whatever object _oDocLin holds. The date and warehouse come from this
                    // instance.
                    ldrRow["empresa"] = ((dynamic)_oDocLin)._Empresa;
                    ldrRow["fecha"] = _FechaOperacion;
                    ldrRow["almacen"] = _Almacen;

                    // Every column gets a default first, so an element that lacks a child keeps
                    // these values. Caducidad stays DBNull.
                    ldrRow["uniasig"] = 0;
                    ldrRow["uni2"] = 0;
                    ldrRow["pesasig"] = 0;
                    ldrRow["pes2"] = 0;
                    ldrRow["asi"] = string.Empty;

                    ldrRow["sel"] = 0;
                    ldrRow["ajeno"] = 0;
                    ldrRow["regula"] = 0;
                    ldrRow["origen"] = string.Empty;
                    ldrRow["coste"] = 0;

                    ldrRow["articulo"] = string.Empty;
                    ldrRow["lote"] = string.Empty;
                    ldrRow["ubica"] = string.Empty;
                    ldrRow["talla"] = string.Empty;
                    ldrRow["color"] = string.Empty;
                    ldrRow["unidades"] = 0;
                    ldrRow["peso"] = 0;
                    ldrRow["caducidad"] = DBNull.Value;

                    for (int n = 0; n < oXmlLote.ChildNodes.Count; n++)
                    {
                        // Child names are compared trimmed and in lowercase, so "LOTE" and "lote"
                        // both match. Children with any other name are ignored.
                        lcNombreCampo = oXmlLote.ChildNodes[n].Name.ToLower().Trim();
                        switch (lcNombreCampo)
                        {
                            case "articulo":
                                ldrRow["articulo"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "lote":
                                ldrRow["lote"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "ubica":
                                ldrRow["ubica"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "talla":
                                ldrRow["talla"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "color":
                                ldrRow["color"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "unidades":
                                // Dots are turned into commas before Convert.ToDecimal, which
                                // parses with the current culture. For example, "12.5" becomes
                                // "12,5". A text that cannot be parsed throws, and the exception
                                // leaves the method.
                                ldrRow["unidades"] = Convert.ToDecimal(oXmlLote.ChildNodes[n].InnerText.Replace(".", ","));
                                break;
                            case "peso":
                                ldrRow["peso"] = Convert.ToDecimal(oXmlLote.ChildNodes[n].InnerText.Replace(".", ","));
                                break;
                            case "caducidad":
                                // Convert.ToDateTime also uses the current culture, and it throws
                                // on text it cannot read.
                                ldrRow["caducidad"] = Convert.ToDateTime(oXmlLote.ChildNodes[n].InnerText);
                                break;
                        }

                    }

                    // Rows are added in document order. The method returns true whenever it
                    // finishes without an exception.
                    _oDataTable.Rows.Add(ldrRow);

                }

            }
            return true;
        }


        /// <summary>
        /// Método privado para leer el xml de entrada para ánalisis de salidas tipo reserva 
        /// </summary>
        /// <param name="tcRutaXml">ruta del fichero xml</param>
        /// <returns>Indica si ha hecho la lectura correctamente</returns>
        private bool _Consultar_Asignacion_Salidas_Leer_XML(string tcRutaXml)
        {
            // Load the XML document.  
            XmlDocument oXml = new XmlDocument();
            // The XML is loaded the same way as in _Nueva_Asignacion_Leer_XML, but the rows go
            // into a local table, not into _oDataTable.
            oXml.XmlResolver = null;
            oXml.PreserveWhitespace = true;
            oXml.Load(tcRutaXml);
            XmlNodeList oNodos = oXml.GetElementsByTagName("curstlote");
            string lcNombreCampo = string.Empty;

            bool llCursorInventa;
            DataTable ldtRegularizaciones = new DataTable();


            // The empty result only supplies the column layout. llCursorInventa records whether
            // that query succeeded, and the matching step below runs only if it did.
            llCursorInventa = db.DB.SQLExec("SELECT LOTE, CADUCIDAD, UNIDADES, PESO, UBICA, TALLA, COLOR,  0.00000000000 AS UNIASIG,0.00000000000 AS PESASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + db.DB.SQLDatabase("LOTES", "STOCKLOTES") + "  WHERE 1= 2 ", ref ldtRegularizaciones);

            foreach (XmlElement oXmlLote in oNodos)
            {
                if (oXmlLote.HasChildNodes)
                {
                    DataRow ldrRow = ldtRegularizaciones.NewRow();

                    // Datos de control para la selección y los ajustes
                    ldrRow["uniasig"] = 0;
                    ldrRow["uni2"] = 0;
                    ldrRow["pesasig"] = 0;
                    ldrRow["pes2"] = 0;

                    ldrRow["asi"] = string.Empty;
                    ldrRow["sel"] = 0;
                    ldrRow["ajeno"] = 0;
                    ldrRow["regula"] = 0;
                    ldrRow["origen"] = string.Empty;
                    ldrRow["coste"] = 0;

                    ldrRow["lote"] = string.Empty;
                    ldrRow["ubica"] = string.Empty;
                    ldrRow["talla"] = string.Empty;
                    ldrRow["color"] = string.Empty;
                    ldrRow["unidades"] = 0;
                    ldrRow["peso"] = 0;
                    ldrRow["caducidad"] = DBNull.Value;

                    for (int n = 0; n < oXmlLote.ChildNodes.Count; n++)
                    {
                        // Name matching is case-insensitive, and unrecognized children are
                        // ignored. Note that an "articulo" child is not read here.
                        lcNombreCampo = oXmlLote.ChildNodes[n].Name.ToLower().Trim();
                        switch (lcNombreCampo)
                        {
                            case "lote":
                                ldrRow["lote"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "ubica":
                                ldrRow["ubica"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "talla":
                                ldrRow["talla"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "color":
                                ldrRow["color"] = Convert.ToString(oXmlLote.ChildNodes[n].InnerText);
                                break;
                            case "unidades":
                                ldrRow["unidades"] = Convert.ToDecimal(oXmlLote.ChildNodes[n].InnerText.Replace(".", ","));
                                break;
                            case "peso":
                                ldrRow["peso"] = Convert.ToDecimal(oXmlLote.ChildNodes[n].InnerText.Replace(".", ","));
                                break;
                            case "caducidad":
                                ldrRow["caducidad"] = Convert.ToDateTime(oXmlLote.ChildNodes[n].InnerText);
                                break;
                        }

                    }

                    // At this point each row holds the amounts read from XML, before any stock is
                    // added.
                    ldtRegularizaciones.Rows.Add(ldrRow);

                }
            }

            // This step expects _oDataTable to already hold stock rows with LOTE, UBICA, TALLA,
            // COLOR, UNIDADES and PESO columns.
            if (llCursorInventa && ldtRegularizaciones.Rows.Count > 0)
            {
                foreach (DataRow ldrRow in ldtRegularizaciones.Rows)
                {
                    // Single quotes are doubled so that values containing an apostrophe still form
                    // a valid DataTable.Select filter. All four fields must match exactly.
                    string lcFiltroRow = " LOTE = '" + Convert.ToString(ldrRow["LOTE"]).Replace("'", "''") + "' "
                            + " AND UBICA = '" + Convert.ToString(ldrRow["UBICA"]).Replace("'", "''") + "' "
                            + " AND TALLA = '" + Convert.ToString(ldrRow["TALLA"]).Replace("'", "''") + "' "
                            + " AND COLOR = '" + Convert.ToString(ldrRow["COLOR"]).Replace("'", "''") + "' ";

                    // More than one stock row can match the same lot. All matches are summed
                    // below.
                    DataRow[] filteredRows = _oDataTable.Select(lcFiltroRow);
                    if (filteredRows.Length > 0)
                    {
                        foreach (DataRow ldrOrigen in filteredRows)
                        {
                            // UNIDADES SUMSTOC.PRG-line:67
                            ldrRow["UNIDADES"] = Convert.ToDecimal(ldrRow["UNIDADES"]) + Convert.ToDecimal(ldrOrigen["UNIDADES"]);
                            ldrRow["PESO"] = Convert.ToDecimal(ldrRow["PESO"]) + Convert.ToDecimal(ldrOrigen["PESO"]);

                            // UNI2 SUMSTOC2.PRG-line:106
                            ldrRow["UNIASIG"] = Convert.ToDecimal(ldrRow["UNIASIG"]) + Convert.ToDecimal(ldrOrigen["UNIDADES"]);
                            ldrRow["PESASIG"] = Convert.ToDecimal(ldrRow["PESASIG"]) + Convert.ToDecimal(ldrOrigen["PESO"]);
                            ldrRow["SEL"] = 1;
                        }

                    }

                    // si se leen saldos
                    // SUMSTOC.PRG-line:190&196

                    if (Convert.ToDecimal(ldrRow["UNIDADES"]) != 0 || Convert.ToDecimal(ldrRow["PESO"]) != 0)
                    {
                        // Each listed row becomes a LinVenDetLotes built from the current document
                        // line, the row and the list's stock-entry setting.
                        _oLinVenDetLotes._lisCodigos.Add(new LinVenDetLotes((dynamic)_oDocLin, ldrRow, _oLinVenDetLotes._TratarEntradaStock));
                    }

                }

            }



            return true;
        }


        /// <summary>
        /// Método privado para ejecutar un: STOCLOTES_LOTERP  FOX 
        /// </summary>
        /// <param name="tcArticulo">Código de artículo</param>
        /// <param name="tdDataIni">Fecha inicial</param>
        /// <param name="tdDataFin">Fecha final</param>    
        /// <param name="tcAlmacen">Código del almacén</param>    
        /// <param name="tcTalla">Talla del artículo</param>    
        /// <param name="tcColor">Color del artículo</param>         
        /// <param name="tcUbica">Ubicación</param>            
        /// <returns> Nombre del cursor</returns>
        private string _Stocklote_Fox(string tcArticulo, DateTime tdDataIni, DateTime tdDataFin, string tcAlmacen, string tcTalla = "", string tcColor = "", string tcUbica = "")
        {
            string lccurStocklote = string.Empty;
            // The array order passed to the VFP function is: article, an empty string, the two
            // dates, warehouse, two false flags, then location, size and color. Note this is not
            // the order of this method's own parameters.
            object[] Param = new object[10] { tcArticulo, "", tdDataIni, tdDataFin, tcAlmacen, false, false, tcUbica, tcTalla, tcColor };
            // The result is the name of the cursor the VFP function returns. No data is loaded
            // into _oDataTable.
            lccurStocklote = NETVFP._Ejecutar_Funcion_VFP("STOCKLOTE_NET", Param);
            return lccurStocklote;
        }


        /// <summary>
        /// Método privado para consultar el stock de lotes en la tabla STOCKLOTES
        /// </summary>
        /// <param name="tcArticulo">Código de artículo</param>
        /// <param name="tdDataIni">Fecha inicial</param>
        /// <param name="tdDataFin">Fecha final</param>    
        /// <param name="tcAlmacen">Código del almacén</param>    
        /// <param name="tcTalla">Talla del artículo</param>    
        /// <param name="tcColor">Color del artículo</param>         
        /// <param name="tcUbica">Ubicación</param>            
        /// <returns>Indica si se han obtenido registros</returns>
        private bool _Stocklote_Cursor(string tcArticulo, DateTime tdDataIni, DateTime tdDataFin, string tcAlmacen, string tcTalla = "", string tcColor = "", string tcUbica = "")
        {
            string lccurStocklote = string.Empty;
            // The company condition comes from EW_GLOBAL._Consolida and starts the WHERE clause.
            // The other filters are joined to it with AND.
            lccurStocklote = EW_GLOBAL._Consolida("EMPRESA", true, false, "");

            bool llResult;

            // Location, size and color must match exactly, so the default empty strings match only
            // rows stored with empty values. Rows dated up to tdDataFin are returned, earliest
            // expiry first, and they replace _oDataTable.
            llResult = db.DB.SQLExec("SELECT *,   0.00000000000 AS UNIASIG, 0.00000000000 AS UNI2, 0.00000000000 AS PESASIG, 0.00000000000 AS PES2, space(20) as ASI,  cast(0 as bit) as SEL, cast(0 as bit) as AJENO, cast(0 as bit) as REGULA, space(80) as ORIGEN, 0.00000000000 AS COSTE FROM " + db.DB.SQLDatabase("LOTES", "STOCKLOTES") + "  WHERE " + lccurStocklote
                + " AND ARTICULO  = " + db.DB.SQLString(tcArticulo) + " AND ALMACEN = " + db.DB.SQLString(tcAlmacen) + " AND UBICA = " + db.DB.SQLString(tcUbica) + " AND TALLA = " + db.DB.SQLString(tcTalla) + " AND COLOR = " + db.DB.SQLString(tcColor) + " AND FECHA   <= " + db.DB.SQLString(tdDataFin) + " ORDER BY CADUCIDAD ", ref _oDataTable) && _oDataTable.Rows.Count > 0;

            // The result is true only if the query ran and returned at least one row. The row
            // count is checked only after a successful query.
            return llResult;
        }

        #region " ORDENAR DATAGRID "


        /// <summary>
        /// Método privado que ordena la lista, usado al iniciar la carga de la asignación de series
        /// </summary>
        private void _Iniciar_Ordenar_Lista()
        {
            List<LinVenDetLotes> lcSortedList;

            // The sort field comes from the lots config, so _oLotesConfig must be loaded before
            // this method runs.
            switch (Convert.ToInt16(_oLotesConfig._Ord_Campo))
            {
                case (short)LotesOrdenarCampo._Codigo:
                    //------------------------------------
                    // Ordenacion : Codigo
                    //------------------------------------
                    lcSortedList = _oLinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._Codigo).ToList();
                    break;

                case (short)LotesOrdenarCampo._Caducidad:
                    //------------------------------------
                    // Ordenacion : Caducidad
                    //------------------------------------
                    lcSortedList = _oLinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._Caducidad).ToList();
                    break;
                case (short)LotesOrdenarCampo._Stock:
                    //------------------------------------
                    // Ordenacion : Stock
                    //------------------------------------
                    lcSortedList = _oLinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._Stock).ToList();
                    break;

                case (short)LotesOrdenarCampo._StockPeso:
                    //------------------------------------
                    // Ordenacion : StockPeso
                    //------------------------------------
                    lcSortedList = _oLinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._StockPeso).ToList();
                    break;

                case (short)LotesOrdenarCampo._Ubicacion:
                    //------------------------------------
                    // Ordenacion : Ubicacion
                    //------------------------------------
                    lcSortedList = _oLinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._Ubicacion).ToList();
                    break;

                default:
                    // For an unrecognized field value, the current list order is used as it is.
                    lcSortedList = _oLinVenDetLotes._lisCodigos.ToList();
                    break;
            }

            // The list itself is never reordered. Each item only gets its rank in _Posicion. For
            // example, with expiry dates C, A and B, ascending gives A=1, B=2 and C=3, and
            // descending gives A=3, B=2 and C=1.
            if (Convert.ToInt16(_oLotesConfig._Ord_Tipo) == Convert.ToInt16(LotesOrdenarTipo._Ascendente))
            {
                int lnIndex = 1;
                foreach (LinVenDetLotes loEle in lcSortedList)
                {
                    // IndexOf looks up each sorted item in the original list, so the rank is
                    // written on the same item there.
                    _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.IndexOf(loEle)]._Posicion = lnIndex;
                    lnIndex++;
                }
            }
            else
            {
                int lnIndex = lcSortedList.Count();
                foreach (LinVenDetLotes loEle in lcSortedList)
                {
                    _oLinVenDetLotes._lisCodigos[_oLinVenDetLotes._lisCodigos.IndexOf(loEle)]._Posicion = lnIndex;
                    lnIndex--;
                }
            }
        }


        #endregion

        /// <summary>
        /// Método privado para calcular el total del coste por línea de los artículos con series
        /// </summary>
        /// <returns>decimal con el total del coste</returns>
        private decimal _Calcular_Coste()
        {
            decimal lnCoste;
            lnCoste = 0;

            Boolean llInventario;
            // For inventory documents, every line with units counts toward the cost. For other
            // documents, only selected lines count.
            llInventario = _Es_Documento_Inventario();

            // si es inventario las que se mueven
            // si no son inventario las que sean seleccionadas
            foreach (LinVenDetLotes loCodigo in _oLinVenDetLotes._lisCodigos)
            {
                // Lines with zero units add nothing and are skipped.
                if ((loCodigo._Sel || llInventario) && loCodigo._Unidades != 0)
                {
                    // Each line adds its unit cost times its units. For example, 2 units at 10
                    // plus 3 units at 20 gives 80.
                    lnCoste += loCodigo._Coste * loCodigo._Unidades;
                }
            }

            // With 5 assigned units, 80 / 5 gives an average of 16. When _UniAsig is zero, the
            // division is skipped to avoid a divide-by-zero, and the summed amount is returned as
            // it is.
            if (_oLinVenDetLotes._UniAsig != 0)
            {
                lnCoste = lnCoste / _oLinVenDetLotes._UniAsig;
            }

            return lnCoste;
        }


        #endregion

        #region Metodos privados Vta.PRG

        // INVENTARIO CON LOTES EN BBDD

        /// <summary>
        ///Metodo para consultar las lineas del documento en las series de venta
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable _Inventa_Lotes_Ltalbve(string tcWhere)
        {
            // The query returns per-lot sales movements from LTALBVE with signs flipped, so each
            // sale lowers stock.
            string lcSql = string.Empty;
            DataTable ldtResult = new DataTable();

            lcSql = " SELECT lt.almacen, lt.articulo, lt.talla, lt.color, lt.lote, lt.caducidad, lt.fecha, ";
            // A sale line's units are negated, except that the units are added back when they are
            // positive, the document type is 2, ASI is not empty and the linked LTDEPVE line is
            // dated on or before _dDataFin. For example, 5 units gives -5 + 5 = 0 in that case and
            // -5 otherwise. With no linked LTDEPVE row, lt2.fecha is NULL, so the ELSE branch
            // applies.
            lcSql += " lt.Unidades*(-1) + (CASE WHEN lt.unidades>0 and d.doc=2 and lt.asi != '' AND lt2.fecha <= " + db.DB.SQLString(_dDataFin) + " THEN lt.unidades ELSE 0000000000.000000 END) AS unidades, ";
            // Weight follows the same rule as units.
            lcSql += " lt.peso*(-1) + (CASE WHEN lt.peso>0 and d.doc=2 and lt.asi != '' AND lt2.fecha <= " + db.DB.SQLString(_dDataFin) + " THEN lt.peso ELSE 0000000000.000000 END) AS peso, ";
            lcSql += " lt.fecha2 ";
            // The inner join keeps only articles whose stock flag is 0.
            lcSql += " FROM " + db.DB.SQLDatabase("LOTES", "ltalbve") + " lt INNER JOIN " + db.DB.SQLDatabase("GESTION", "ARTICULO") + " a ON lt.articulo = a.codigo AND a.stock = 0 ";
            lcSql += " INNER JOIN " + db.DB.SQLDatabase("GESTION", "D_ALBVEN") + " d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.letra=d.letra and lt.linia=d.linia ";
            // The LEFT JOIN links a line to its LTDEPVE counterpart through ASI, company, line and
            // a document number made from LTDEPVE's number joined with its letter. It applies only
            // when the sale line's type is 2.
            lcSql += " LEFT JOIN " + db.DB.SQLDatabase("LOTES", "ltdepve") + " lt2 ON lt.ASI = lt2.ASI AND lt.EMPRESA = lt2.EMPRESA and d.DOC_NUM = lt2.NUMERO + lt2.LETRA and d.DOC = 2 and d.DOC_LIN = lt2.LINIA ";
            // tcWhere and the two date filters are added as raw text straight after the company
            // condition, so each must be a complete SQL fragment that fits at that point.
            lcSql += " WHERE " + _EmpStock("lt.Empresa") + tcWhere;
            lcSql += _FiltroFechaInicial + _FiltroFechaFinal;
            // The boolean result of the query is not checked. If the query fails, the method
            // returns the empty table created above.
            db.DB.SQLExec(lcSql, ref ldtResult);

            return ldtResult;
        }


        #endregion
    }

}
