/*
 * Records, for each row of an uploaded DataTable, a control entry in a table of the OFFLINE
 * database that stores where the row came from (ORIGEN) and when it was touched (MODIFIED). The
 * source name arrives as "BD!TABLA", and the table part picks a switch branch. That branch sets
 * which key columns identify a row, builds a WHERE clause and an INSERT column/value list from
 * them, and builds an INNER JOIN fragment that links alias A to the source table B and, for some
 * tables, to a third table C. Each row then gets one SQL batch that updates the control entry if
 * its key already exists and inserts it otherwise. The method returns the join fragment, which
 * depends only on the BD!TABLA name and tnId and never on row values.
 */
namespace gardenix.offline.Negocio.Clases
{
    using System;
    using System.Data;
    using brinoria.db;
    using brinoria.@global;

    internal partial class OfflineUploader : OfflineUpAndDown
    {
        /// <summary>
        /// Upserts one control entry per row of table into OFFLINE tcTablaControl and returns the
        /// join fragment for tcBdTabla. tnId is written as IDTABREL for some tables and, for
        /// ASIENTOS, chooses the extra joined table. With an empty table no SQL runs and
        /// String.Empty is returned, because every fragment is only filled inside the loop.
        /// </summary>
        private static string Actualizar_Tabla_Control(DataTable table, string tcBdTabla, string tcTablaControl, int tnId, OfflineDatosComunicaciones datos)
        {
            // WHERE clause that locates this row's control entry, rebuilt on each row from that
            // row's key columns and reused by both the IF EXISTS test and the UPDATE.
            string lcComplementosSet = String.Empty;
            // Column list plus VALUES tuple for the INSERT branch, used only when no control entry
            // matches the WHERE yet.
            string lcComplementosValues = String.Empty;
            // Extra SET assignments appended to the UPDATE after ORIGEN and MODIFIED. Only the
            // REPOSI and COB_PAGO branches fill it (with ARQUEO), so it stays empty for every
            // other table. Because _tabla is fixed for the whole loop, the same branch runs on
            // each row and the value cannot carry over to another table.
            string lcComplemenosSetCantidades = String.Empty;
            // Value of the global variable wc_any, read once as text before the loop and written
            // as EJERCICIO in the branches that store or match that column.
            string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();

            // Common UPDATE SET part: ORIGEN becomes "CENTRAL" on the central side or the branch
            // name otherwise, and MODIFIED becomes the local time. It is computed once before the
            // loop, so every row of one call gets the same timestamp.
            string lcActualizarSet = " Set ORIGEN = " + (datos._IsCentral ? DB.SQLString("CENTRAL") : DB.SQLString(datos._Sucursal)) +
                                     ", MODIFIED = " + DB.SQLString(DateTime.Now);

            // Plain-text origin used in the INSERT values. It is the same choice as the ORIGEN in
            // lcActualizarSet, so inserted and updated entries carry the same origin text.
            string lnOrigen = (datos._IsCentral ? "CENTRAL" : datos._Sucursal);
            // Join text returned to the caller. B is the source table _bd._tabla and C an optional
            // third table. A is not defined here, so the fragment only works when appended after a
            // FROM that names an alias A. It is reassigned on each row, but because it uses no row
            // data each row yields the same text.
            string lcComplementosJoin = String.Empty;
            string _tabla = String.Empty;
            string _bd = String.Empty;
            // tcBdTabla is expected as database and table separated by '!'; for example
            // "GESTION!C_ALBVEN" gives _bd "GESTION" and _tabla "C_ALBVEN". Trailing blanks are
            // trimmed from each part, but leading ones are kept. With no '!' or more than one,
            // both names stay empty and every row falls into the default branch.
            string[] _bdcompleta = tcBdTabla.Split('!');
            if (_bdcompleta.Length == 2)
            {
                _bd = _bdcompleta[0].TrimEnd();
                _tabla = _bdcompleta[1].TrimEnd();
            }
            // One control entry per row: each pass rebuilds the WHERE, VALUES and JOIN strings and
            // then sends its own SQL batch, so rows are written one by one rather than as a set.
            foreach (DataRow row in table.Rows)
            {
                // The table name selects the key layout. Column names read from the row are
                // lower-case. DataRow.Field<T> throws if a column is missing or a value-type
                // column holds DBNull, which stops the loop after earlier rows have already been
                // sent.
                switch (_tabla)
                {
                    // Plain code tables: the control entry is keyed by CODIGO alone, with no
                    // EJERCICIO in the WHERE or the INSERT, so one entry serves every value of
                    // wc_any.
                    case "COLORES":
                    case "TALLAS":
                    case "GRUPCOLO":
                    case "GRUPTALL":
                    case "TCP":
                    case "CLASIF":
                    case "LETRAS":
                    case "OBRA":
                    case "SUPLIDOS":
                    case "CAJAS":
                    case "DEFVALES":
                    case "CONCEP":
                    case "EMPLEADO":
                    case "MAND_CONCE":
                    case "F_COBROS":
                    case "TIPO_REG":
                    case "C_PLANT":
                        // The row's codigo is read as a string; a DBNull value comes back as null
                        // from Field<String> and is handed to DB.SQLString as is.
                        lcComplementosSet = " WHERE CODIGO = " + DB.SQLString(row.Field<String>("codigo"));
                        lcComplementosValues = @"(CODIGO, ORIGEN) Values(" + DB.SQLString(row.Field<String>("codigo")) + ", " + DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.CODIGO = B.CODIGO ";
                        break;
                    // Same CODIGO-only match as above, but the INSERT also records EJERCICIO. An
                    // entry created under one ejercicio is later found and updated under any
                    // other, and the UPDATE never touches EJERCICIO, so the first stored value
                    // stays.
                    case "G_CONTRI":
                    case "MODREFEC":
                        lcComplementosSet = " WHERE CODIGO = " + DB.SQLString(row.Field<String>("codigo"));
                        lcComplementosValues = @"(CODIGO, EJERCICIO, ORIGEN) Values(" + DB.SQLString(row.Field<String>("codigo")) + ", " + DB.SQLString(ejercicio) + ", " + DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.CODIGO = B.CODIGO ";
                        break;
                    // Composite key of nine columns. CATALOGO and LINEA are concatenated as raw
                    // integers rather than through DB.SQLString, so a catalogo of 3 yields " AND
                    // CATALOGO = 3". The INSERT also stores tnId as IDTABREL.
                    case "FACTORPTOS":
                        lcComplementosSet = " WHERE CLIENTE = " + DB.SQLString(row.Field<String>("cliente")) +
                                       " AND ARTICULO = " + DB.SQLString(row.Field<String>("articulo")) +
                                       " AND FAMILIA = " + DB.SQLString(row.Field<String>("familia")) +
                                       " AND SUBFAMILIA = " + DB.SQLString(row.Field<String>("subfamilia")) +
                                       " AND MARCA = " + DB.SQLString(row.Field<String>("marca")) +
                                       " AND ACTIVIDAD = " + DB.SQLString(row.Field<String>("actividad")) +
                                       " AND TARIFA = " + DB.SQLString(row.Field<String>("tarifa")) +
                                       " AND CATALOGO = " + row.Field<Int32>("catalogo") +
                                       " AND LINEA = " + row.Field<Int32>("linea");
                        // The column list and the values that follow are matched by position.
                        // Adding a key column means extending both in the same order, and
                        // extending the WHERE and the JOIN as well.
                        lcComplementosValues = @"(CLIENTE, ARTICULO, FAMILIA, SUBFAMILIA, MARCA, ACTIVIDAD, TARIFA, CATALOGO, LINEA, ORIGEN, IDTABREL) Values(" +
                                          DB.SQLString(row.Field<String>("cliente")) + ", " +
                                          DB.SQLString(row.Field<String>("articulo")) + ", " +
                                          DB.SQLString(row.Field<String>("familia")) + ", " +
                                          DB.SQLString(row.Field<String>("subfamilia")) + ", " +
                                          DB.SQLString(row.Field<String>("marca")) + ", " +
                                          DB.SQLString(row.Field<String>("actividad")) + ", " +
                                          DB.SQLString(row.Field<String>("tarifa")) + ", " +
                                          row.Field<Int32>("catalogo") + ", " +
                                          row.Field<Int32>("linea") + ", " +
                                          DB.SQLString(lnOrigen) + ", " +
                                          DB.SQLString(tnId) + ")";
                        // The join repeats all nine key columns, so a B row is paired only with
                        // entries that share its whole key.
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.CLIENTE = B.CLIENTE AND A.ARTICULO = B.ARTICULO AND A.FAMILIA = B.FAMILIA " +
                                        " AND A.SUBFAMILIA = B.SUBFAMILIA AND A.MARCA = B.MARCA AND A.ACTIVIDAD = B.ACTIVIDAD AND A.TARIFA = B.TARIFA " +
                                        " AND A.CATALOGO = B.CATALOGO AND A.LINEA = B.LINEA ";
                        break;
                    // Accounting lines keyed by EMPRESA, NUMERO and LINEA, with EJERCICIO in the
                    // WHERE and the INSERT. tnId goes into IDTABREL and also decides which
                    // document table is joined as C below.
                    case "ASIENTOS":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND NUMERO = " + DB.SQLString(row.Field<Int32>("numero")) +
                                       " AND LINEA = " + DB.SQLString(row.Field<Int32>("linea")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(EMPRESA, NUMERO, LINEA, EJERCICIO, ORIGEN, IDTABREL) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<Int32>("numero")) + ", " +
                                          DB.SQLString(row.Field<Int32>("linea")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                           DB.SQLString(lnOrigen) + ", " +
                                           DB.SQLString(tnId) + ")";
                        // The A–B join compares EMPRESA, NUMERO and LINEA only; EJERCICIO is not
                        // compared.
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LINEA = B.LINEA ";

                        // For the listed tnId values, B is joined to a document table C through
                        // its ASI column, so as an inner join it keeps only lines that have such a
                        // document. Any other tnId adds nothing and leaves just the A–B join. For
                        // example, tnId 286 joins GESTION C_TRANSDUA on B.ASI = C.ASI_DUA, while
                        // 285 uses C.ASI_TRANS of the same table.
                        switch (tnId)
                        {
                            case 7:
                            case 96:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("TPV", "TIKETS") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI ";
                                break;
                            case 9:
                            case 98:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("TPV", "REPOSI") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI ";
                                break;
                            case 68:
                            case 301:
                            case 326:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI ";
                                break;
                            case 74:
                            case 99:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("TPV", "COB_PAGO") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI ";
                                break;
                            case 113:
                            case 318:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("GESTION", "ENTRE_CL") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI ";
                                break;
                            case 216:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI ";
                                break;
                            case 285:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("GESTION", "C_TRANSDUA") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI_TRANS ";
                                break;
                            case 286:
                                lcComplementosJoin += " INNER JOIN " + DB.SQLDatabase("GESTION", "C_TRANSDUA") + " C ON B.EMPRESA = C.EMPRESA AND B.ASI = C.ASI_DUA ";
                                break;
                        }
                        break;
                    // One entry per EMPRESA and ARTICULO, with no EJERCICIO in the WHERE, the
                    // INSERT or the join.
                    case "C_FORMUL":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND ARTICULO = " + DB.SQLString(row.Field<String>("articulo"));
                        lcComplementosValues = @"(EMPRESA, ARTICULO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("articulo")) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.ARTICULO = B.ARTICULO ";
                        break;
                    // Keyed by EMPRESA plus CODIGO, with no EJERCICIO anywhere.
                    case "CANALES":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND CODIGO = " + DB.SQLString(row.Field<String>("codigo"));
                        lcComplementosValues = @"(EMPRESA, CODIGO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("codigo")) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.CODIGO = B.CODIGO ";
                        break;
                    // Matched on EMPRESA and CODIGO only, yet the INSERT stores EJERCICIO, so the
                    // ejercicio of the first write is kept through later updates.
                    case "PLEFACT_C":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND CODIGO = " + DB.SQLString(row.Field<String>("codigo"));
                        lcComplementosValues = @"(EMPRESA, CODIGO, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("codigo")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.CODIGO = B.CODIGO ";
                        break;
                    // Unlike PLEFACT_C, EJERCICIO is part of the WHERE here, so each ejercicio
                    // gets its own control entry; the join still ignores it.
                    case "IDIOMA":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND CODIGO = " + DB.SQLString(row.Field<String>("codigo")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(EMPRESA, CODIGO, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("codigo")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.CODIGO = B.CODIGO ";
                        break;
                    // Keyed by the CONIRPF/CONGASING pair per ejercicio; the join matches the pair
                    // across all ejercicios.
                    case "CONIRPF":
                        lcComplementosSet = " WHERE CONIRPF = " + DB.SQLString(row.Field<String>("conirpf")) +
                                       " AND CONGASING = " + DB.SQLString(row.Field<String>("congasing")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(CONIRPF, CONGASING, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("conirpf")) + ", " +
                                          DB.SQLString(row.Field<String>("congasing")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.CONIRPF = B.CONIRPF AND A.CONGASING = B.CONGASING ";
                        break;
                    // Keyed by ARTICULO, CLIENTE and LINEA per ejercicio, with LINEA read as an
                    // integer and passed through DB.SQLString.
                    case "OFERTAS":
                        lcComplementosSet = " WHERE ARTICULO = " + DB.SQLString(row.Field<String>("articulo")) +
                                       " AND CLIENTE = " + DB.SQLString(row.Field<String>("cliente")) +
                                       " AND LINEA = " + DB.SQLString(row.Field<Int32>("linea")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(ARTICULO, CLIENTE, LINEA, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("articulo")) + ", " +
                                          DB.SQLString(row.Field<String>("cliente")) + ", " +
                                          DB.SQLString(row.Field<Int32>("linea")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.ARTICULO = B.ARTICULO AND A.CLIENTE = B.CLIENTE AND A.LINEA = B.LINEA ";
                        break;
                    // Six-column key that includes PENDIENTE as a Decimal. Because PENDIENTE is
                    // part of the key, a row whose pending amount has changed matches no existing
                    // entry and gets a new insert instead of an update. tnId is stored as
                    // IDTABREL.
                    case "PREVI_CL":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND PERIODO = " + DB.SQLString(row.Field<Int32>("periodo")) +
                                       " AND FACTURA = " + DB.SQLString(row.Field<String>("factura")) +
                                       " AND ORDEN = " + DB.SQLString(row.Field<Int32>("orden")) +
                                       " AND IMPAGADO = " + DB.SQLString(row.Field<Int32>("impagado")) +
                                       " AND PENDIENTE = " + DB.SQLString(row.Field<Decimal>("pendiente"));
                        lcComplementosValues = @"(EMPRESA, PERIODO, FACTURA, ORDEN, IMPAGADO, PENDIENTE, ORIGEN, IDTABREL) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<Int32>("periodo")) + ", " +
                                          DB.SQLString(row.Field<String>("factura")) + ", " +
                                          DB.SQLString(row.Field<Int32>("orden")) + ", " +
                                          DB.SQLString(row.Field<Int32>("impagado")) + ", " +
                                          DB.SQLString(row.Field<Decimal>("pendiente")) + ", " +
                                          DB.SQLString(lnOrigen) + ", " +
                                          DB.SQLString(tnId) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.PERIODO = B.PERIODO " +
                                        " AND A.FACTURA = B.FACTURA AND A.ORDEN = B.ORDEN AND A.IMPAGADO = B.IMPAGADO AND A.PENDIENTE = B.PENDIENTE ";
                        break;
                    // The WHERE compares YEAR(EMISION) with the row's periodo, while the INSERT
                    // stores the full emision date and the join compares EMISION directly. An
                    // entry is found again as long as its emission year equals periodo. PENDIENTE
                    // is read as Int32 here, so the row's column must hold an integer or
                    // Field<Int32> throws.
                    case "PREVIS":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND YEAR(EMISION) = " + DB.SQLString(row.Field<Int32>("periodo")) +
                                       " AND PROVEEDOR = " + DB.SQLString(row.Field<String>("proveedor")) +
                                       " AND FACTURA = " + DB.SQLString(row.Field<String>("factura")) +
                                       " AND NUMEREB = " + DB.SQLString(row.Field<Int32>("numereb")) +
                                       " AND PENDIENTE = " + DB.SQLString(row.Field<Int32>("pendiente"));
                        lcComplementosValues = @"(EMPRESA, EMISION, PROVEEDOR, FACTURA, NUMEREB, PENDIENTE, ORIGEN, IDTABREL) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<DateTime>("emision")) + ", " +
                                          DB.SQLString(row.Field<String>("proveedor")) + ", " +
                                          DB.SQLString(row.Field<String>("factura")) + ", " +
                                          DB.SQLString(row.Field<Int32>("numereb")) + ", " +
                                          DB.SQLString(row.Field<Int32>("pendiente")) + ", " +
                                          DB.SQLString(lnOrigen) + ", " +
                                          DB.SQLString(tnId) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.EMISION = B.EMISION " +
                                        " AND A.PROVEEDOR = B.PROVEEDOR AND A.FACTURA = B.FACTURA AND A.NUMEREB = B.NUMEREB AND A.PENDIENTE = B.PENDIENTE ";
                        break;
                    // Stock lines keyed by EMPRESA, FECHA, ALMACEN, ARTICULO and LINIA per
                    // ejercicio; FECHA is read as a DateTime and passed through DB.SQLString in
                    // both the WHERE and the INSERT.
                    case "STOCKINI":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND FECHA = " + DB.SQLString(row.Field<DateTime>("fecha")) +
                                       " AND ALMACEN = " + DB.SQLString(row.Field<String>("almacen")) +
                                       " AND ARTICULO = " + DB.SQLString(row.Field<String>("articulo")) +
                                       " AND LINIA = " + DB.SQLString(row.Field<Int32>("linia")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(EMPRESA, FECHA, ALMACEN, ARTICULO, LINIA, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<DateTime>("fecha")) + ", " +
                                          DB.SQLString(row.Field<String>("almacen")) + ", " +
                                          DB.SQLString(row.Field<String>("articulo")) + ", " +
                                          DB.SQLString(row.Field<Int32>("linia")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.FECHA = B.FECHA " +
                                        " AND A.ALMACEN = B.ALMACEN AND A.ARTICULO = B.ARTICULO AND A.LINIA = B.LINIA ";
                        break;
                    // Keyed by CODIGO per ejercicio, with tnId stored as IDTABREL; the join uses
                    // CODIGO alone.
                    case "SECCIONES":
                        lcComplementosSet = " WHERE CODIGO = " + DB.SQLString(row.Field<String>("codigo")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(CODIGO, EJERCICIO, ORIGEN, IDTABREL) Values(" +
                                          DB.SQLString(row.Field<String>("codigo")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ", " +
                                          DB.SQLString(tnId) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.CODIGO = B.CODIGO ";
                        break;
                    // Sales documents identified by EMPRESA, NUMERO and LETRA per ejercicio, with
                    // NUMERO read as a string.
                    case "C_ALBVEN":
                    case "C_ALBDEP":
                    case "C_PEDIVE":
                    case "C_PRESUV":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                              " AND NUMERO = " + DB.SQLString(row.Field<String>("numero")) +
                              " AND LETRA = " + DB.SQLString(row.Field<String>("letra")) +
                              " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        // Only C_ALBVEN also stores tnId as IDTABREL; the other three tables of
                        // this group insert the same columns without it.
                        if (_tabla == "C_ALBVEN")
                        {
                            lcComplementosValues = @"(EMPRESA, NUMERO, LETRA, EJERCICIO, ORIGEN, IDTABREL) Values(" +
                                                   DB.SQLString(row.Field<String>("empresa")) + ", " +
                                                   DB.SQLString(row.Field<String>("numero")) + ", " +
                                                   DB.SQLString(row.Field<String>("letra")) + ", " +
                                                   DB.SQLString(ejercicio) + ", " +
                                                   DB.SQLString(lnOrigen) + ", " +
                                                   DB.SQLString(tnId) + ")";
                        }
                        else
                        {
                            lcComplementosValues = @"(EMPRESA, NUMERO, LETRA, EJERCICIO, ORIGEN) Values(" +
                                                   DB.SQLString(row.Field<String>("empresa")) + ", " +
                                                   DB.SQLString(row.Field<String>("numero")) + ", " +
                                                   DB.SQLString(row.Field<String>("letra")) + ", " +
                                                   DB.SQLString(ejercicio) + ", " +
                                                   DB.SQLString(lnOrigen) + ")";
                        }
                        // Like most branches, the join leaves out EJERCICIO, so it pairs entries
                        // and source rows of every ejercicio.
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.LETRA ";
                        break;
                    // Documents identified by EMPRESA and NUMERO per ejercicio; LETRA is not part
                    // of their key.
                    case "C_FACTUVEN":
                    case "C_ALBARE":
                    case "C_ALBATR":
                    case "C_DEPCOM":
                    case "C_PEDICO":
                    case "C_PRECOM":
                    case "C_PROD":
                    case "C_TRANS":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND NUMERO = " + DB.SQLString(row.Field<String>("numero")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        // C_FACTUVEN is the only table in this group that stores IDTABREL.
                        if (_tabla == "C_FACTUVEN")
                        {
                            lcComplementosValues = @"(EMPRESA, NUMERO, EJERCICIO, ORIGEN, IDTABREL) Values(" +
                                              DB.SQLString(row.Field<String>("empresa")) + ", " +
                                              DB.SQLString(row.Field<String>("numero")) + ", " +
                                              DB.SQLString(ejercicio) + ", " +
                                              DB.SQLString(lnOrigen) + ", " +
                                              DB.SQLString(tnId) + ")";
                        }
                        else
                        {
                            lcComplementosValues = @"(EMPRESA, NUMERO, EJERCICIO, ORIGEN) Values(" +
                                              DB.SQLString(row.Field<String>("empresa")) + ", " +
                                              DB.SQLString(row.Field<String>("numero")) + ", " +
                                              DB.SQLString(ejercicio) + ", " +
                                              DB.SQLString(lnOrigen) + ")";
                        }
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ";
                        // For C_FACTUVEN the fragment also inner-joins GESTION C_ALBVEN as C where
                        // the FACTURA of C equals the NUMERO of B, so only B rows with at least
                        // one such C row remain. The other tables of the group get an empty
                        // addition.
                        lcComplementosJoin += _tabla == "C_FACTUVEN" ? " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C ON B.EMPRESA = C.EMPRESA AND B.NUMERO = C.FACTURA " : "";
                        break;
                    // Purchase-side documents add PROVEEDOR to the key, so the same NUMERO from
                    // two suppliers yields two separate entries.
                    case "C_ALBCOM":
                    case "C_FACTUCOM":
                    case "C_TRANSDUA":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND NUMERO = " + DB.SQLString(row.Field<String>("numero")) +
                                       " AND PROVEEDOR = " + DB.SQLString(row.Field<String>("proveedor")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(EMPRESA, NUMERO, PROVEEDOR, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("numero")) + ", " +
                                          DB.SQLString(row.Field<String>("proveedor")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.PROVEEDOR = B.PROVEEDOR ";
                        // C_FACTUCOM joins GESTION C_ALBCOM as C on FACTURA and PROVEEDOR, in the
                        // same way as the C_FACTUVEN join above.
                        lcComplementosJoin += _tabla == "C_FACTUCOM" ? " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " C ON B.EMPRESA = C.EMPRESA AND B.NUMERO = C.FACTURA AND B.PROVEEDOR = C.PROVEEDOR " : "";
                        break;
                    // Matched on EMPRESA and NUMERO without EJERCICIO, although the INSERT stores
                    // it. NUMERO is read as an integer here, unlike the string NUMERO of the
                    // document tables.
                    case "ARQUEOS":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND NUMERO = " + DB.SQLString(row.Field<Int32>("numero"));
                        lcComplementosValues = @"(EMPRESA, NUMERO, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<Int32>("numero")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ";
                        break;
                    // Keyed by EMPRESA and NUMERO only; neither the WHERE nor the INSERT carries
                    // EJERCICIO.
                    case "PEDINT_C":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND NUMERO = " + DB.SQLString(row.Field<String>("numero"));
                        lcComplementosValues = @"(EMPRESA, NUMERO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("numero")) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ";
                        break;
                    // The row's column is named linea while the control column is LINIA, and the
                    // join likewise pairs A.LINIA with B.LINEA, so the names must be kept as
                    // written on each side.
                    case "D_PARTES":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND NUMERO = " + DB.SQLString(row.Field<String>("numero")) +
                                       " AND LINIA = " + DB.SQLString(row.Field<Int32>("linea")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(EMPRESA, NUMERO, LINIA, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("numero")) + ", " +
                                          DB.SQLString(row.Field<Int32>("linea")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LINIA = B.LINEA ";
                        break;
                    // Stock adjustments keyed by five columns plus EJERCICIO. In the INSERT, LINIA
                    // comes before DOCUMENTO in both the column list and the values, unlike the
                    // WHERE order; only the positions within the INSERT have to stay aligned.
                    case "REGULARI":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND ALMACEN = " + DB.SQLString(row.Field<String>("almacen")) +
                                       " AND FECHA = " + DB.SQLString(row.Field<DateTime>("fecha")) +
                                       " AND DOCUMENTO = " + DB.SQLString(row.Field<String>("documento")) +
                                       " AND LINIA = " + DB.SQLString(row.Field<Int32>("linia")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(EMPRESA, ALMACEN, FECHA, LINIA, DOCUMENTO, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("almacen")) + ", " +
                                          DB.SQLString(row.Field<DateTime>("fecha")) + ", " +
                                          DB.SQLString(row.Field<Int32>("linia")) + ", " +
                                          DB.SQLString(row.Field<String>("documento")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.ALMACEN = B.ALMACEN " +
                                        " AND A.FECHA = B.FECHA AND A.DOCUMENTO = B.DOCUMENTO AND A.LINIA = B.LINIA ";
                        break;
                    // EMPRESA, LETRA, TICKET and ORDEN identify the entry; EJERCICIO is inserted
                    // but not matched.
                    case "VALES":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND LETRA = " + DB.SQLString(row.Field<String>("letra")) +
                                       " AND TICKET = " + DB.SQLString(row.Field<String>("ticket")) +
                                       " AND ORDEN = " + DB.SQLString(row.Field<Int32>("orden"));
                        lcComplementosValues = @"(EMPRESA, LETRA, TICKET, ORDEN, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("letra")) + ", " +
                                          DB.SQLString(row.Field<String>("ticket")) + ", " +
                                          DB.SQLString(row.Field<Int32>("orden")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA" +
                                        " AND A.LETRA = B.LETRA AND A.TICKET = B.TICKET  AND A.ORDEN = B.ORDEN ";
                        break;
                    // Cash movements keyed by EMPRESA, CAJA, MONEDA, FECHA, OPERARIO and LINEA.
                    // ARQUEO is not part of the key: it is inserted with a new entry and, through
                    // lcComplemenosSetCantidades, rewritten on each update, so an existing entry
                    // follows the row's current ARQUEO.
                    case "REPOSI":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND CAJA = " + DB.SQLString(row.Field<String>("caja")) +
                                       " AND MONEDA = " + DB.SQLString(row.Field<String>("moneda")) +
                                       " AND FECHA = " + DB.SQLString(row.Field<DateTime>("fecha")) +
                                       " AND OPERARIO = " + DB.SQLString(row.Field<String>("operario")) +
                                       " AND LINEA = " + DB.SQLString(row.Field<Int32>("linea"));
                        lcComplementosValues = @"(EMPRESA, CAJA, MONEDA, FECHA, OPERARIO, ARQUEO, LINEA, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("caja")) + ", " +
                                          DB.SQLString(row.Field<String>("moneda")) + ", " +
                                          DB.SQLString(row.Field<DateTime>("fecha")) + ", " +
                                          DB.SQLString(row.Field<String>("operario")) + ", " +
                                          DB.SQLString(row.Field<Int32>("arqueo")) + ", " +
                                          DB.SQLString(row.Field<Int32>("linea")) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.CAJA = B.CAJA" +
                                        " AND A.MONEDA = B.MONEDA  AND A.FECHA = B.FECHA AND A.OPERARIO = B.OPERARIO AND A.LINEA = B.LINEA ";
                        // Built from this row's arqueo, replacing the value set for the previous
                        // row; the text starts with a comma because it follows the MODIFIED
                        // assignment.
                        lcComplemenosSetCantidades = ", ARQUEO = " + DB.SQLString(row.Field<Int32>("arqueo"));
                        break;
                    // Same scheme as REPOSI without MONEDA in the key; ARQUEO is again kept
                    // current through the extra SET fragment.
                    case "COB_PAGO":
                        lcComplementosSet = " WHERE EMPRESA = " + DB.SQLString(row.Field<String>("empresa")) +
                                       " AND CAJA = " + DB.SQLString(row.Field<String>("caja")) +
                                       " AND FECHA = " + DB.SQLString(row.Field<DateTime>("fecha")) +
                                       " AND OPERARIO = " + DB.SQLString(row.Field<String>("operario")) +
                                       " AND LINEA = " + DB.SQLString(row.Field<Int32>("linea"));
                        lcComplementosValues = @"(EMPRESA, CAJA, FECHA, OPERARIO, ARQUEO, LINEA, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("empresa")) + ", " +
                                          DB.SQLString(row.Field<String>("caja")) + ", " +
                                          DB.SQLString(row.Field<DateTime>("fecha")) + ", " +
                                          DB.SQLString(row.Field<String>("operario")) + ", " +
                                          DB.SQLString(row.Field<Int32>("arqueo")) + ", " +
                                          DB.SQLString(row.Field<Int32>("linea")) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.EMPRESA = B.EMPRESA AND A.CAJA = B.CAJA " +
                                        " AND A.FECHA = B.FECHA AND A.OPERARIO = B.OPERARIO AND A.LINEA = B.LINEA ";
                        lcComplemenosSetCantidades = ", ARQUEO = " + DB.SQLString(row.Field<Int32>("arqueo"));
                        break;
                    // CODIGO is read as Int32 here, unlike the string codes elsewhere, and is
                    // matched together with EJERCICIO.
                    case "PRCLIENT":
                        lcComplementosSet = " WHERE CODIGO = " + DB.SQLString(row.Field<Int32>("codigo")) +
                                       " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        lcComplementosValues = @"(CODIGO, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<Int32>("codigo")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.CODIGO = B.CODIGO ";
                        break;
                    // Any table not listed above, including the empty name left by a malformed
                    // tcBdTabla, is handled as a code table, so the row must then have a string
                    // column codigo.
                    default:
                        // LOTES MCAMPOS matches on CODIGO alone, while every other default table
                        // matches CODIGO plus EJERCICIO.
                        if (_bd == "LOTES" && _tabla == "MCAMPOS")
                        {
                            lcComplementosSet = " WHERE CODIGO = " + DB.SQLString(row.Field<String>("codigo"));
                        }
                        else
                        {
                            lcComplementosSet = " WHERE CODIGO = " + DB.SQLString(row.Field<String>("codigo")) +
                                                " AND EJERCICIO = " + DB.SQLString(ejercicio);
                        }
                        // The INSERT writes EJERCICIO in both default cases. For LOTES MCAMPOS a
                        // later ejercicio adds no entry, because the WHERE finds the first one and
                        // only updates it.
                        lcComplementosValues = @"(CODIGO, EJERCICIO, ORIGEN) Values(" +
                                          DB.SQLString(row.Field<String>("codigo")) + ", " +
                                          DB.SQLString(ejercicio) + ", " +
                                          DB.SQLString(lnOrigen) + ")";
                        lcComplementosJoin = " INNER JOIN " + DB.SQLDatabase(_bd, _tabla) + " B ON A.CODIGO = B.CODIGO ";
                        break;
                }
                // One batch per row: if OFFLINE tcTablaControl already has an entry for the WHERE,
                // only ORIGEN, MODIFIED and any extra assignment are updated, so key columns,
                // EJERCICIO and IDTABREL keep their first values. Otherwise a new entry is
                // inserted with the listed columns. For example, a COLORES row with codigo "R1" on
                // the central side either gets ORIGEN "CENTRAL" and the current MODIFIED where
                // CODIGO is "R1", or is inserted as ("R1", "CENTRAL").
                DB.SQLExec(@" IF EXISTS " + Environment.NewLine + @" ( SELECT ORIGEN FROM " + DB.SQLDatabase("OFFLINE", tcTablaControl) + lcComplementosSet + @" ) " + Environment.NewLine +
                           @" BEGIN " + Environment.NewLine + @" Update " + DB.SQLDatabase("OFFLINE", tcTablaControl) + lcActualizarSet +
                           lcComplemenosSetCantidades + lcComplementosSet + Environment.NewLine +
                           @" END " + Environment.NewLine + @" ELSE " + Environment.NewLine + @" BEGIN" + Environment.NewLine +
                           @"Insert Into " + DB.SQLDatabase("OFFLINE", tcTablaControl) + lcComplementosValues +
                           @" END ");
            }
            // Returns the join built on the last pass. Because it uses no row data, it equals the
            // text of every pass, and with no rows it is String.Empty.
            return lcComplementosJoin;
        }
    }
}
