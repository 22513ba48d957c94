/*
 * Applies part of a received offline file. TratamientoEspecialRecepcion copies the primary and
 * secondary tables into temporary tables and passes each one to an importer chosen by table name.
 * For lot document tables, ImportarLotesDocumentos turns today's document lines into net stock
 * changes per company, warehouse, article, size, colour and lot, and keeps them in the shared
 * static table _dtStockLotesOffline. ImportarStocklotesRevisarRegularizacion reads that same table
 * and subtracts those changes from the STOCKSOFFLINE regularization lines in REGULARI and LTREGUL.
 * The two insert helpers each write one row to REGULARI or LTREGUL.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using brinoria.db;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;

namespace gardenix.offline.Negocio.Clases
{
    partial class OfflineDownloader : OfflineUpAndDown
    {
        #region Métodos públicos
        
        /// <summary>
        /// Subtracts each accumulated movement in _dtStockLotesOffline from the matching
        /// STOCKSOFFLINE regularization dated tdFechaMaxima, in both REGULARI and the lot table
        /// LTREGUL. Rows are handled in groups of company plus warehouse. Each group's
        /// regularization rows are loaded once into dtr and dtrlt and adjusted in memory. Then
        /// every loaded row is written back with an UPDATE, whether or not it changed. Nothing
        /// happens when the table is null or has no rows.
        /// </summary>
        private static void ImportarStocklotesRevisarRegularizacion(DateTime tdFechaMaxima)
        {
            // trobat records whether the current row matched exactly one REGULARI line, and linia
            // keeps that line's LINIA so the lot lookup targets the same line.
            bool trobat = false;
            int linia = 0;
            string sEmpresa = string.Empty;
            string sAlmacen = string.Empty;
            string sDocumento;
            string sWhere = string.Empty;
            string sWhereReal = string.Empty;

            // dtr and dtrlt hold the current group's REGULARI and LTREGUL rows, and they are
            // refilled by reference whenever the group changes.
            DataTable dtr = new DataTable();
            DataTable dtrlt = new DataTable();

            if (_dtStockLotesOffline != null && _dtStockLotesOffline.Rows.Count > 0)
            {
                // "##@@" is a sentinel meaning that no group is loaded yet, so the first row loads
                // its group without flushing anything.
                sEmpresa = "##@@";
                sDocumento = "STOCKSOFFLINE";

                //Para asegurar el orden del datatable, hacemos un datatable sorteado. Esto puede afectar en rendimiento con grandes cantidades de datos...
                _dtStockLotesOffline.DefaultView.Sort = "EMPRESA, ALMACEN, ARTICULO, TALLA, COLOR";
                // The field is replaced by the sorted copy so that all rows of one company and
                // warehouse are contiguous. Without this, a group that reappears later would be
                // flushed and queried again each time.
                _dtStockLotesOffline = _dtStockLotesOffline.DefaultView.ToTable();

                foreach (DataRow row in _dtStockLotesOffline.Rows)
                {
                    // The group key is EMPRESA concatenated with ALMACEN, and a different key
                    // means the previous group is finished.
                    if (sEmpresa != row.Field<string>("EMPRESA") + row.Field<string>("ALMACEN"))
                    {
                        // The previous group must be written before the SELECTs below overwrite
                        // dtr and dtrlt with the new group's rows.
                        if (sEmpresa != "##@@")
                        {
                            // Each REGULARI row is identified by company, warehouse, date, the
                            // STOCKSOFFLINE document and LINIA. Rows that no offline line touched
                            // are rewritten with their loaded values.
                            foreach (DataRow r in dtr.Rows)
                            {
                                //Insertamos en la tabla de Regulari los requeridos
                                DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "REGULARI") +
                                " SET UNIDADES = " + DB.SQLString(r.Field<decimal>("UNIDADES"), 0, ' ', false) +
                                " , PESO = " + DB.SQLString(r.Field<decimal>("PESO"), 0, ' ', false) +
                                " WHERE EMPRESA = " + DB.SQLString(r.Field<string>("EMPRESA"), 0, ' ', false) +
                                " AND ALMACEN = " + DB.SQLString(r.Field<string>("ALMACEN"), 0, ' ', false) +
                                " AND FECHA = " + DB.SQLString(tdFechaMaxima, 0, ' ', false) +
                                " AND DOCUMENTO = " + DB.SQLString(sDocumento, 0, ' ', false) +
                                " AND LINIA = " + DB.SQLString(Convert.ToInt32(r["LINIA"]), 0, ' ', false));
                            }

                            // Lot lines use the same key as REGULARI plus LOTE, so each lot within
                            // a line is updated separately.
                            foreach (DataRow rlt in dtrlt.Rows)
                            {
                                //Insertamos en la tabla de Lotes_Regulari los requeridos
                                DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTREGUL") +
                                " SET UNIDADES = " + DB.SQLString(rlt.Field<decimal>("UNIDADES"), 0, ' ', false) +
                                " , PESO = " + DB.SQLString(rlt.Field<decimal>("PESO"), 0, ' ', false) +
                                " WHERE EMPRESA = " + DB.SQLString(rlt.Field<string>("EMPRESA"), 0, ' ', false) +
                                " AND ALMACEN = " + DB.SQLString(rlt.Field<string>("ALMACEN"), 0, ' ', false) +
                                " AND FECHA = " + DB.SQLString(tdFechaMaxima, 0, ' ', false) +
                                " AND DOCUMENTO = " + DB.SQLString(sDocumento, 0, ' ', false) +
                                " AND LOTE = " + DB.SQLString(rlt.Field<string>("LOTE"), 0, ' ', false) +
                                " AND LINIA = " + DB.SQLString(rlt.Field<int>("LINIA"), 0, ' ', false)); 
                            }
                        }

                        //Obtenemos la regulari del almacen actual. Esto evita consultar siempre el mismo almacén para cada línea de los lotes
                        DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("GESTION", "REGULARI") +
                                    " WHERE EMPRESA = " + DB.SQLString(row.Field<string>("EMPRESA"), 0, ' ', false) +
                                    " AND ALMACEN = " + DB.SQLString(row.Field<string>("ALMACEN"), 0, ' ', false) +
                                    " AND FECHA = " + DB.SQLString(tdFechaMaxima, 0, ' ', false) +
                                    " AND DOCUMENTO = " + DB.SQLString(sDocumento, 0, ' ', false), ref dtr);

                        //Obtenemos la regulari del almacen actual. Esto evita consultar siempre el mismo almacén para cada línea de los lotes
                        DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTREGUL") +
                                    " WHERE EMPRESA = " + DB.SQLString(row.Field<string>("EMPRESA"), 0, ' ', false) +
                                    " AND ALMACEN = " + DB.SQLString(row.Field<string>("ALMACEN"), 0, ' ', false) +
                                    " AND FECHA = " + DB.SQLString(tdFechaMaxima, 0, ' ', false) +
                                    " AND DOCUMENTO = " + DB.SQLString(sDocumento, 0, ' ', false), ref dtrlt);

                        // The key is stored only after both tables are reloaded, so the next row
                        // with the same company and warehouse skips the flush and the queries.
                        sEmpresa = row.Field<string>("EMPRESA") + row.Field<string>("ALMACEN");
                    }

                    //Aquí revisaremos las quantitats requerides a la taula STOCKLOTES
                    sWhereReal = "ARTICULO = '" + row.Field<string>("ARTICULO").Trim() + "' and TALLA = '" + row.Field<string>("TALLA").Trim() + "' and COLOR = '" +
                        row.Field<string>("COLOR").Trim() + "'";
                    // The lot condition is kept apart because only LTREGUL has a LOTE column,
                    // while REGULARI is matched by article, size and colour alone. Every value is
                    // trimmed before it goes into the filter.
                    sWhere = " and LOTE = '" + row.Field<string>("LOTE").Trim() + "'";

                    // This is reset for each row so that a match from the previous row cannot
                    // trigger a lot adjustment here.
                    trobat = false;

                    //Las columnas EMPRESA y ALMACEN no hacen falta para hacer el select en el DataTable
                    DataRow[] fila = dtr.Select(sWhereReal);
                    // Only a single exact match is adjusted, and zero or several matches leave
                    // both tables unchanged for this row. For example, a line with UNIDADES 10 and
                    // PESO 4, less a row with 3 units and 1.5 weight, becomes 7 and 2.5.
                    if (fila.Length == 1)
                    {
                        fila[0]["UNIDADES"] = Convert.ToDecimal(fila[0]["UNIDADES"]) - row.Field<decimal>("UNIDADES"); 
                        fila[0]["PESO"] = Convert.ToDecimal(fila[0]["PESO"]) - row.Field<decimal>("PESO");
                        linia = Convert.ToInt32(fila[0]["LINIA"]);
                        trobat = true;
                    }

                    // The lot line is searched only after a REGULARI match, because its LINIA
                    // comes from that match.
                    if (trobat)
                    {
                        // The filter now combines article, size and colour with the row's lot and
                        // the LINIA of the matched REGULARI line.
                        sWhereReal = sWhereReal + sWhere + " AND LINIA = " + DB.SQLString(linia, 0, ' ', false) ;
                        DataRow[] filalt = dtrlt.Select(sWhereReal);
                        // The same subtraction is applied per lot. If no single lot line matches,
                        // the REGULARI line stays adjusted while LTREGUL is left unchanged.
                        if (filalt.Length == 1)
                        {
                            filalt[0]["UNIDADES"] = Convert.ToDecimal(filalt[0]["UNIDADES"]) - row.Field<decimal>("UNIDADES");
                            filalt[0]["PESO"] = Convert.ToDecimal(filalt[0]["PESO"]) - row.Field<decimal>("PESO");
                        }
                    }

                }

                    //Aquí ya tendremos almacenadas en los respectivos datatables los datos que necesitamos importar.
                    //Nos ocupamos de la importación de los mismos
                    foreach (DataRow r in dtr.Rows)
                {
                    //Insertamos en la tabla de Regulari los requeridos
                    DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "REGULARI") +
                    " SET UNIDADES = " + DB.SQLString(r.Field<decimal>("UNIDADES"), 0, ' ', false) +
                    " , PESO = " + DB.SQLString(r.Field<decimal>("PESO"), 0, ' ', false) +
                    " WHERE EMPRESA = " + DB.SQLString(r.Field<string>("EMPRESA"), 0, ' ', false) +
                    " AND ALMACEN = " + DB.SQLString(r.Field<string>("ALMACEN"), 0, ' ', false) +
                    " AND FECHA = " + DB.SQLString(tdFechaMaxima, 0, ' ', false) +
                    " AND DOCUMENTO = " + DB.SQLString(sDocumento, 0, ' ', false) +
                    " AND LINIA = " + DB.SQLString(Convert.ToInt32(r["LINIA"]), 0, ' ', false));
                }

                // The last group never sees a change of key inside the loop, so its REGULARI rows
                // (just above) and its lot rows are written here.
                foreach (DataRow rlt in dtrlt.Rows)
                {
                    //Insertamos en la tabla de Lotes_Regulari los requeridos
                    DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTREGUL") +
                    " SET UNIDADES = " + DB.SQLString(rlt.Field<decimal>("UNIDADES"), 0, ' ', false) +
                    " , PESO = " + DB.SQLString(rlt.Field<decimal>("PESO"), 0, ' ', false) +
                    " WHERE EMPRESA = " + DB.SQLString(rlt.Field<string>("EMPRESA"), 0, ' ', false) +
                    " AND ALMACEN = " + DB.SQLString(rlt.Field<string>("ALMACEN"), 0, ' ', false) +
                    " AND FECHA = " + DB.SQLString(tdFechaMaxima, 0, ' ', false) +
                    " AND DOCUMENTO = " + DB.SQLString(sDocumento, 0, ' ', false) +
                    " AND LOTE = " + DB.SQLString(rlt.Field<string>("LOTE"), 0, ' ', false) +
                    " AND LINIA = " + DB.SQLString(rlt.Field<int>("LINIA"), 0, ' ', false));
                }

            }
        }

        /// <summary>
        /// Inserts one REGULARI row, copying fourteen columns from row unchanged. The decimal, date
        /// and integer columns are read with non-nullable Field&lt;T&gt;, so a DBNull in any of
        /// them throws InvalidCastException before the insert runs.
        /// </summary>
        private static void ImportarStocklotesRegulari(DataRow row)
        {
            DB.SQLExec(" Insert Into " + DB.SQLDatabase("GESTION", "REGULARI") + Environment.NewLine +
            " (EMPRESA, ALMACEN, DOCUMENTO, FECHA, FECHASTOCK, OBSERVACIONES, ARTICULO, UNIDADES, LINIA, PMSTOCK, PMCOM, TALLA, COLOR, PESO) " + Environment.NewLine +
            " Values(" + DB.SQLString(row.Field<string>("empresa"), 0, ' ', false) + ", " + DB.SQLString(row.Field<string>("almacen"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<string>("documento"), 0, ' ', false) + ", " + DB.SQLString(row.Field<DateTime>("fecha"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<DateTime>("fechastock"), 0, ' ', false) + ", " + DB.SQLString(row.Field<string>("observaciones"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<string>("articulo"), 0, ' ', false) + ", " + DB.SQLString(row.Field<decimal>("unidades"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<int>("linia"), 0, ' ', false) + ", " + DB.SQLString(row.Field<decimal>("pmstock"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<decimal>("pmcom"), 0, ' ', false) + ", " + DB.SQLString(row.Field<string>("talla"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<string>("color"), 0, ' ', false) + ", " + DB.SQLString(row.Field<decimal>("peso"), 0, ' ', false) + ")" + Environment.NewLine);
        }

        /// <summary>
        /// Inserts one LTREGUL row and fills both FECHA and FECHA2 from the same fecha value. The
        /// expiry date is read as nullable so a line without one can still be inserted, but the
        /// other typed columns must hold values.
        /// </summary>
        private static void ImportarStocklotesLtregul(DataRow row)
        {

            DB.SQLExec(" Insert Into " + DB.SQLDatabase("LOTES", "LTREGUL") + Environment.NewLine +
            "(EMPRESA,ALMACEN,FECHA,LINIA,DOCUMENTO,ARTICULO,LOTE,UNIDADES,CADUCIDAD,FECHA2,PESO,TALLA,COLOR) " + Environment.NewLine +
            " Values(" + DB.SQLString(row.Field<string>("empresa"), 0, ' ', false) + ", " + DB.SQLString(row.Field<string>("almacen"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<DateTime>("fecha"), 0, ' ', false) + ", " + DB.SQLString(row.Field<int>("linia"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<string>("documento"), 0, ' ', false) + ", " + DB.SQLString(row.Field<string>("articulo"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<string>("lote"), 0, ' ', false) + ", " + DB.SQLString(row.Field<decimal>("unidades"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<DateTime?>("caducidad"), 0, ' ', false) + ", " + DB.SQLString(row.Field<DateTime>("fecha"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<decimal>("peso"), 0, ' ', false) + ", " + DB.SQLString(row.Field<string>("talla"), 0, ' ', false) +
            ", " + DB.SQLString(row.Field<string>("color"), 0, ' ', false) + ")" + Environment.NewLine);
        }

        /// <summary>
        /// Accumulates today's lines of a lot document table as net stock changes in
        /// _dtStockLotesOffline. It first gives that table the STOCKLOTES columns through a query
        /// whose condition is never true. Each line then adds to or creates the row for its
        /// company, article, size, colour, lot and warehouse. The method always returns true.
        /// </summary>
        private static bool ImportarLotesDocumentos(RegistroTabRel registro)
        {
            bool existeix = false;
            string almacen = string.Empty;
            decimal unidades = 0, peso = 0;

            string _bdPrincipal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBPrincipal);
            string _bdSecundario = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);

            //Cargamos la tabla de STOCKLOTES en memoria para hacer verificaciones de las líneas una a una
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("LOTES", "STOCKLOTES") + " WHERE 1 = 2 ", ref _dtStockLotesOffline);

            //Almacenem la informació del tbl fitxer LTALB
            DataTable dtFJALB = new DataTable();
            // Reads every row of the _Secundaria table in the temporary database whose name is
            // _cRaizDataBaseTemporal followed by _DBSecundaria.
            DB.SQLExec("SELECT * FROM [" + OfflineUpAndDown._cRaizDataBaseTemporal + registro._DBSecundaria + "].dbo.[_Secundaria] ", ref dtFJALB);
            foreach (DataRow row2 in dtFJALB.Rows)
            {
                // The DateTime comparison includes the time of day, so only lines dated exactly at
                // today's midnight are processed.
                if (row2.Field<DateTime>("fecha") != System.DateTime.Today)
                {
                    //Això només passa amb els documents de dates anteriors o posteriors a la dels fitxers actualitzables.
                    continue;
                }

                // existeix set to true means this line causes no stock change, and the shared
                // accumulation block below is skipped.
                existeix = false;
                //Chequeamos el tipus de tabla que tenim.
                switch (registro._TablaSecundaria)
                {
                    // A transfer produces two movements. For example, 5 units moved from warehouse
                    // A to B add +5 to B here, and the code after this block subtracts 5 from A.
                    case "LTALBTR":
                        //Buscamos donde cargara la regularitzación (Row Destino)
                        DataRow[] rowDestino = _dtStockLotesOffline.Select("empresa = '" + row2.Field<string>("EMPRESA") + "' " +
                            " and articulo = '" + row2.Field<string>("ARTICULO") + "' " +
                            " and talla = '" + row2.Field<string>("TALLA") + "' " +
                            " and color = '" + row2.Field<string>("COLOR") + "' " +
                            " and lote = '" + row2.Field<string>("LOTE") + "' " +
                            " and almacen = '" + row2.Field<string>("ALMDEST") + "' ");
                        // The first movement for the destination key creates a row dated today,
                        // holding this line's quantities as the starting values.
                        if (rowDestino.Length == 0)
                        {
                            //No existeix, creem una línia nova
                            DataRow mynewrow = _dtStockLotesOffline.NewRow();
                            mynewrow["EMPRESA"] = row2.Field<string>("EMPRESA");
                            mynewrow["ALMACEN"] = row2.Field<string>("almdest");
                            mynewrow["FECHA"] = DateTime.Today;
                            mynewrow["ARTICULO"] = row2.Field<string>("articulo");
                            mynewrow["UNIDADES"] = row2.Field<decimal>("unidades");
                            mynewrow["PESO"] = row2.Field<decimal>("peso");
                            mynewrow["TALLA"] = row2.Field<string>("TALLA");
                            mynewrow["COLOR"] = row2.Field<string>("COLOR");
                            mynewrow["LOTE"] = row2.Field<string>("lote");
                            // CADUCIDAD is set only when the line has an expiry date, and
                            // otherwise keeps the column's default.
                            if (row2.Field<DateTime?>("caducidad").HasValue)
                            {
                                mynewrow["CADUCIDAD"] = row2.Field<DateTime?>("caducidad");
                            }
                            _dtStockLotesOffline.Rows.Add(mynewrow);
                        }
                        else
                        {
                            //Sí que existeix, fem les actualitzacions pertinents.
                            rowDestino[0]["UNIDADES"] = Convert.ToDecimal(rowDestino[0]["UNIDADES"]) + row2.Field<decimal>("UNIDADES");
                            rowDestino[0]["PESO"] = Convert.ToDecimal(rowDestino[0]["PESO"]) + row2.Field<decimal>("PESO");
                        }

                        // The origin warehouse and the negated quantities are set up so that the
                        // shared block below records the outgoing side of the transfer.
                        almacen = row2.Field<string>("ALMORIG");
                        unidades = -1 * row2.Field<decimal>("UNIDADES");
                        peso = -1 * row2.Field<decimal>("PESO");
                        break;
                    // These document types add their quantities to the line's own ALMACEN.
                    case "LTALBCO":
                    case "LTPEDCO":
                    case "LTDEPCO":
                    case "LTCPROD":
                    case "LTDTRAN":
                        //Factura de compra, depósito a proveedor con incremento de stock
                        almacen = row2.Field<string>("ALMACEN");
                        unidades = row2.Field<decimal>("UNIDADES");
                        peso = row2.Field<decimal>("PESO");
                        break;
                    // These document types subtract their quantities from the line's own ALMACEN.
                    case "LTDPROD":
                    case "LTCTRAN":
                    case "LTALBRE":
                    case "LTDEPVE":
                    case "LTALBVE":
                    case "LTPEDVE":
                        //Fctura de venta, depósito a cliente, y recepción de proveedor con decremento de stock
                        almacen = row2.Field<string>("ALMACEN");
                        unidades = -1 * row2.Field<decimal>("UNIDADES");
                        peso = -1 * row2.Field<decimal>("PESO");
                        break;
                    // Regularization and initial stock lines leave _dtStockLotesOffline untouched.
                    case "LTREGUL":
                    case "LTSTINI":
                        //Regularización
                        existeix = true;
                        unidades = 0;
                        peso = 0;
                        break;
                }

                // This block is shared by every case except regularization. It looks up the
                // warehouse and signed quantities chosen above, using the same six-column key as
                // the transfer destination.
                if (!existeix)
                {
                    //Ara es revisarà cada linea del fitxer origen per a ver si existeix a l'altre fitxer, si no existeix es crearà
                    DataRow[] r = _dtStockLotesOffline.Select("empresa = '" + row2.Field<string>("EMPRESA") + "' " +
                        " and articulo = '" + row2.Field<string>("ARTICULO") + "' " +
                        " and talla = '" + row2.Field<string>("TALLA") + "' " +
                        " and color = '" + row2.Field<string>("COLOR") + "' " +
                        " and lote = '" + row2.Field<string>("LOTE") + "' " +
                        " and almacen = '" + almacen + "' ");
                    // An unmatched key gets a new row, and later movements add to it. For example,
                    // −2 followed by +5 leaves UNIDADES at 3.
                    if (r.Length == 0)
                    {
                        //No existeix, creem una línia nova
                        DataRow mynewrow = _dtStockLotesOffline.NewRow();
                        mynewrow["EMPRESA"] = row2.Field<string>("EMPRESA");
                        mynewrow["ALMACEN"] = almacen;
                        mynewrow["FECHA"] = DateTime.Today;
                        mynewrow["ARTICULO"] = row2.Field<string>("articulo");
                        mynewrow["UNIDADES"] = unidades;
                        mynewrow["PESO"] = peso;
                        mynewrow["TALLA"] = row2.Field<string>("TALLA");
                        mynewrow["COLOR"] = row2.Field<string>("COLOR");
                        mynewrow["LOTE"] = row2.Field<string>("lote");
                        if (row2.Field<DateTime?>("caducidad").HasValue)
                        {
                            mynewrow["CADUCIDAD"] = row2.Field<DateTime?>("caducidad");
                        }
                        _dtStockLotesOffline.Rows.Add(mynewrow);
                    }
                    else
                    {
                        //Sí que existeix, fem les actualitzacions pertinents.
                        r[0]["UNIDADES"] = Convert.ToDecimal(r[0]["UNIDADES"]) + unidades;
                        r[0]["PESO"] = Convert.ToDecimal(r[0]["PESO"]) + peso;
                    }
                }
            }


            // The result does not depend on how many lines were processed or skipped.
            return true;
        }

        /// <summary>
        /// Creates temporary tables for the record's primary and secondary tables, then runs the
        /// importer matching each table name. When a table is missing from the received file, the
        /// method writes a log entry with Resultado 3 and clears that database and table name on
        /// the caller's registro (passed by ref). The return value is whatever blnResultado holds
        /// after the secondary switch.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private static bool TratamientoEspecialRecepcion(OfflineDatosComunicaciones datos, ref RegistroTabRel registro,
            ILog_comoffRepository logRepository)
        {
            bool blnResultado = false;

            if (!string.IsNullOrWhiteSpace(registro._DBPrincipal))
            {
                blnResultado = CrearTablaTemporal(registro._DBPrincipal, registro._TablaPrincipal, registro._Sufijo, registro._Empresa, true);
                // After the names are cleared, the blank table name matches no case in the
                // switches below and falls to default.
                if (!blnResultado)
                {
                    Log_comoffDto log = logRepository.GetDto(datos);
                    log.TipoDato = clsOfflineUtils.ObtenerTipoDato(registro._Clave);
                    log.Resultado = 3;
                    log.Detalle = "No existe la tabla " + registro._DBPrincipal + "!" + registro._TablaPrincipal + " en el fichero recibido.";
                    logRepository.Insert(log);
                    registro._DBPrincipal = "";
                    registro._TablaPrincipal = "";
                }
            }
            if (!string.IsNullOrWhiteSpace(registro._DBSecundaria))
            {
                blnResultado = CrearTablaTemporal(registro._DBSecundaria, registro._TablaSecundaria, registro._Sufijo, registro._EmpresaSecundaria, false);
                if (!blnResultado)
                {
                    Log_comoffDto log = logRepository.GetDto(datos);
                    log.TipoDato = clsOfflineUtils.ObtenerTipoDato(registro._Clave);
                    log.Resultado = 3;
                    log.Detalle = "No existe la tabla " + registro._DBSecundaria + "!" + registro._TablaSecundaria + " en el fichero recibido.";
                    logRepository.Insert(log);
                    registro._DBSecundaria = "";
                    registro._TablaSecundaria = "";
                }
            }

            #region TABLAS PRINCIPALES

            // Each primary table name sends the record to its own importer, and any other name
            // counts as success.
            switch (registro._TablaPrincipal)
            {
                case "ENTIDAD":
                    blnResultado = ImportarEntidad(registro);
                    break;
                case "MODELOS":
                case "VERIFAUTOR":
                case "MOD140240A":
                    blnResultado = Importar(registro);
                    break;
                case "CAJAS":
                    blnResultado = ImportarCajas(registro);
                    break;
                case "ACCESOS":
                    // At the central site, ACCESOS is skipped and blnResultado keeps the value
                    // returned by CrearTablaTemporal.
                    if (datos._IsCentral)
                    {
                        //Si es la central no hacerlo al actualizar para no cambiar password
                        break;
                    }
                    blnResultado = Importar(registro);
                    break;
                case "C_ALBVEN":
                case "C_ALBCOM":
                    blnResultado = ImportarAlbaranesFacturas(registro);
                    break;
                case "EMPRESA":
                    blnResultado = ImportarEmpresas(registro);
                    break;
                // CONFTICK imports nothing and leaves blnResultado as it was.
                case "CONFTICK":
                    break;
                default:
                    blnResultado = true;
                    break;
            }

            #endregion

            #region TABLAS SECUNDARIAS

            // Most cases here assign blnResultado and so replace the primary table's result. Only
            // the branches that break without assigning keep it. For example, if the primary
            // import returns false and the secondary name is blank, default sets true and the
            // method returns true.
            switch (registro._TablaSecundaria)
            {
                case "STOCKLOTES":
                    // At the central site, STOCKLOTES is not imported and the earlier result is
                    // kept.
                    if (datos._IsCentral)
                    {
                        break;
                    }
                    blnResultado = ImportarStocklotes(registro);
                    break;
                case "LTALBRE":
                case "LTALBTR":
                case "LTALBCO":
                case "LTPEDCO":
                case "LTDEPCO":
                case "LTDEPVE":
                case "LTALBVE":
                case "LTPEDVE":
                case "LTREGUL":
                case "LTSTINI":
                case "LTCPROD":
                case "LTDPROD":
                case "LTCTRAN":
                case "LTDTRAN":
                    // At the central site, lot documents are not accumulated into
                    // _dtStockLotesOffline.
                    if (datos._IsCentral)
                    {
                        break;
                    }
                    blnResultado = ImportarLotesDocumentos(registro);
                    break;
                case "UNIUSERS":
                    blnResultado = ImportarUniUsers(registro);
                    break;
                case "ACCESOGRUP":
                    blnResultado = ImportarAccesoGrup(registro);
                    break;
                // FCFACTUVEN, FCTICKETS and D_TICKERECT import nothing here and leave the earlier
                // result unchanged.
                case "FCFACTUVEN":
                    break;
                case "FCTICKETS":
                    break;
                case "D_TICKERECT":
                    break;
                default:
                    blnResultado = true;
                    break;
            }

            #endregion

            return blnResultado;
        }

        #endregion
    }
}
