/*
 * Reshapes ADO.NET DataTables for report listings: it transposes tables, appends aggregate and
 * percentage columns or rows, inserts group header and subtotal rows, collapses runs of equal
 * keys, converts object sequences to tables and adds a column of day counts. The grouping methods
 * walk rows in their current order and detect a new group by comparing a key built from the row
 * with the previous row's key, so input must already be sorted by the grouping fields. The string
 * "_@;,." serves as the "no previous group yet" marker in those walks. Rows added for totals and
 * group headers carry true in a boolean "bold" column; __ToListado can drop those rows and that
 * column before wrapping the table in a Listados report. Several methods change the table they
 * receive (new columns, appended or removed rows) and return that same instance, while the
 * __Agrupar overloads fill a new table made with Clone.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.global;
using brinoria.ewbase;
using static brinoria.listados.Clases.Listados;

namespace brinoria.listados.Clases
{

    public static class ExtensionesListados
    {
        /// <summary>
        /// Builds the schema of the transposed table. It has a string column named tcNombre, or
        /// "Consulta" when that is blank, and then one decimal column per source row, named after
        /// the text in that row's first cell. For example, source rows whose first cells are "Ene"
        /// and "Feb" give the columns Consulta, Ene and Feb. Every DataColumn here is a new object,
        /// so Union removes nothing. Two rows with the same first-cell text, or one that matches
        /// the name column, make AddRange throw because column names must be unique.
        /// </summary>
        private static void CrearColumnas(DataTable tdtOrigen, DataTable tdtResultado, string tcNombre = "")
        {
            if (string.IsNullOrWhiteSpace(tcNombre))
            {
                tcNombre = "Consulta";
            }

            // Names are taken from row[0] through Convert.ToString, so a DBNull first cell gives
            // an empty column name.
            DataColumn[] oColumnas = new DataColumn[] { new DataColumn(tcNombre, typeof(System.String)) }
            .ToList()
            .Union(
                tdtOrigen.Rows.Cast<DataRow>().ToList().Select(row => new DataColumn(Convert.ToString(row[0]), typeof(Decimal)))
            )
            .ToArray();

            tdtResultado.Columns.AddRange(oColumnas);
        }

        /// <summary>
        /// Fills the transposed table. Each source column after the first becomes one row: its name
        /// goes in the first cell, followed by that column's value from every source row in row
        /// order. For example, a column "Importe" holding 10 and 20 becomes the row ["Importe", 10,
        /// 20]. The result columns are decimal, so each source value must convert to decimal or
        /// Rows.Add throws.
        /// </summary>
        private static void CrearFilas(DataTable tdtOrigen, DataTable tdtResultado)
        {
            tdtOrigen.Columns.Cast<DataColumn>().Skip(1).ToList().ForEach(
                oColOrigen => tdtResultado.Rows.Add(
                    new string[] { oColOrigen.ColumnName }.Concat(
                        tdtOrigen.Rows.Cast<DataRow>().ToList().Select(row => row[oColOrigen.ColumnName])
                    ).ToArray()
                )
            );

            // Colocar 0 en filas que tengan NULL para que no de errores al calcular %           
            for (int nIndexColumna = 1; nIndexColumna < tdtResultado.Columns.Count; nIndexColumna++)
            {
                // Column 0 holds the former column names as text and is skipped. Every other cell
                // is a decimal column cell, where DBNull is replaced by zero.
                for (int nIndexFila = 0; nIndexFila < tdtResultado.Rows.Count; nIndexFila++)
                {
                    if (tdtResultado.Rows[nIndexFila][nIndexColumna].Equals(DBNull.Value))
                    {
                        tdtResultado.Rows[nIndexFila][nIndexColumna] = Decimal.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Swaps rows and columns. The first source column supplies the new column headers, and
        /// every other source column becomes a row. A source with 3 rows and 4 columns gives a
        /// result with a name column plus 3 decimal columns, and 3 rows (one each for source
        /// columns 1 to 3). The result keeps the source TableName.
        /// </summary>
        public static DataTable __Trasponer(this DataTable tdtOrigen, string tcNombre = "")
        {
            using (DataTable tdtResultado = new DataTable(tdtOrigen.TableName))
            {
                // CrearColumnas has to run first, because CrearFilas adds rows whose width must
                // match the columns created here.
                CrearColumnas(tdtOrigen, tdtResultado, tcNombre);
                CrearFilas(tdtOrigen, tdtResultado);
                return tdtResultado;
            }
        }

        /// <summary>
        /// Wraps a copy of the table in a new Listados report. It lists every source column except
        /// "bold" as a report column, runs _Execute, and then copies the source captions back onto
        /// the result columns with the same names. The source table itself is never modified.
        /// </summary>
        public static IListados __ToListado(this DataTable tdtOrigen, bool tlEliminar_bold = false)
        {
            Listados loInforme = new Listados();
            Dictionary<string, string> lodicColumnas = new Dictionary<string, string>();
            DataTable ltdtCopy = tdtOrigen.Clone();
            foreach (DataColumn ldc in tdtOrigen.Columns)
            {
                // Captions are saved from the source here because _Resultados is read again only
                // after _Execute. They are reapplied by column name in the loop at the end.
                lodicColumnas.Add(ldc.ColumnName, ldc.Caption);
            }
            if (tlEliminar_bold)
            {
                // Keeps rows whose "bold" is DBNull or false, so header and total rows marked by
                // __Totalizar or __Agrupar are dropped. The table must have a "bold" column that
                // reads as bool?, or IsNull and Field throw. If every row is bold, CopyToDataTable
                // has nothing to copy and throws.
                ltdtCopy = tdtOrigen.AsEnumerable().Where(loEle => loEle.IsNull("bold") || !loEle.Field<bool?>("bold").GetValueOrDefault())
                                .CopyToDataTable();
                ltdtCopy.Columns.Remove("bold");
            }
            else
            {
                // Without filtering, a full copy is used, so _Execute works on data separate from
                // the caller's table.
                ltdtCopy = tdtOrigen.Copy();
            }
            loInforme._Resultados = ltdtCopy;
            loInforme._ListadoFromDatatable = true;
            foreach (DataColumn ldc in tdtOrigen.Columns)
            {
                loInforme._ReportColumns.Add(ldc.ColumnName);
            }
            // List.Remove returns false when there is no "bold" entry, so this is harmless for
            // tables that never had that column.
            loInforme._ReportColumns.Remove("bold");
            loInforme._Execute();

            // Only result columns whose names also appear in the source get their caption back.
            // Any other columns keep the captions they already have.
            foreach (DataColumn loC in loInforme._Resultados.Columns)
            {
                if (lodicColumnas.ContainsKey(loC.ColumnName))
                {
                    loC.Caption = lodicColumnas[loC.ColumnName];
                }
            }
            return loInforme;
        }
        /// <summary>
        /// Builds a report straight over the caller's table, without copying it. The caller's own
        /// List instance becomes _ReportColumns. Unlike the other overload, this one does not call
        /// _Execute and does not filter bold rows.
        /// </summary>
        public static IListados __ToListado(this DataTable tdtOrigen, List<string> tlisColumnas)
        {
            Listados loInforme = new Listados()
            {
                _Resultados = tdtOrigen,
                _ListadoFromDatatable = true,
                _ReportColumns = tlisColumnas
            };
            return loInforme;
        }

        /// <param name="tnColumnas">Lista de indices de las columnas</param>
        public static DataTable __Totalizar(this DataTable tdtOrigen, List<int> tnColumnas, int tnColTexto = -1, string tcTitulo = "", _Operacion_Calculo toOperacion = _Operacion_Calculo.Suma, string tcCondicion = "")
        {
            // Adds one aggregate row to the table itself and returns the same instance. For each
            // index in tnColumnas, it computes the chosen operation over the rows that match
            // tcCondicion (a DataTable filter expression; empty means all rows) and stores the
            // result at that index in the new row. The row is added only at the end, so it never
            // counts in its own aggregates. A total row added by an earlier call is an ordinary
            // row here, though, and is included unless tcCondicion excludes it.
            DataRow loFila = tdtOrigen.NewRow();
            // The flag column is created when absent so that the new row can be marked bold at the
            // end.
            if (!tdtOrigen.Columns.Contains("bold") && !tdtOrigen.Columns.Contains("BOLD"))
            {
                tdtOrigen.Columns.Add(new DataColumn("bold", typeof(bool)));
            }

            foreach (int ln in tnColumnas)
            {
                object loCalculado = new object();
                string lcColumna = tdtOrigen.Columns[ln].ColumnName;
                switch (toOperacion)
                {
                    case _Operacion_Calculo.Max:
                        // The column name goes into the expression without brackets, so it must be
                        // a valid bare name in DataTable expression syntax. When no row matches,
                        // Compute returns DBNull.Value. That value is not null, so the cell is
                        // left empty rather than set to zero.
                        loCalculado = tdtOrigen.Compute("Max(" + lcColumna + ")", tcCondicion);
                        break;
                    case _Operacion_Calculo.Min:
                        loCalculado = tdtOrigen.Compute("Min(" + lcColumna + ")", tcCondicion);
                        break;
                    case _Operacion_Calculo.Avg:
                        loCalculado = tdtOrigen.Compute("Avg(" + lcColumna + ")", tcCondicion);
                        break;
                    case _Operacion_Calculo.Count:
                        loCalculado = tdtOrigen.Compute("Count(" + lcColumna + ")", tcCondicion);
                        break;
                    // Sum is calculated by hand over the filtered rows, skipping DBNull cells. For
                    // example, the values 10, DBNull and 5.5 give 15.5. Each non-null value must
                    // convert to decimal.
                    case _Operacion_Calculo.Suma:
                        decimal lnSumas = 0;
                        DataRow[] datRows = tdtOrigen.Select(tcCondicion);
                        foreach (DataRow loR in datRows)
                        {
                            if (!loR.ItemArray.GetValue(ln).Equals(DBNull.Value))
                            {
                                lnSumas += Convert.ToDecimal(loR.ItemArray.GetValue(ln));
                            }
                        }
                        loCalculado = lnSumas;
                        break;
                    default:
                        break;
                }

                // A value the column cannot hold, such as a decimal sum in a string column, is
                // logged through DB.Registrar_Error. That cell stays empty, and the row is still
                // added.
                try
                {
                    if (loCalculado != null)
                    {
                        loFila[ln] = loCalculado;
                    }
                    else
                    {
                        loFila[ln] = Decimal.Zero;
                    }

                }
                catch (Exception ex)
                {
                    brinoria.db.DB.Registrar_Error(ex);
                }



            }

            // The trimmed, upper-cased title is put in front of whatever that cell already holds.
            // For example, " total " with an empty cell gives "TOTAL". If tnColTexto is also in
            // tnColumnas, the title is prefixed to the computed value's text, so that column must
            // accept a string.
            if (tnColTexto >= 0)
            {
                loFila[tnColTexto] = tcTitulo.Trim().ToUpper() + loFila[tnColTexto].ToString();
            }
            // Marks the row so that __ToListado with tlEliminar_bold can recognise and drop it.
            loFila["bold"] = true;
            tdtOrigen.Rows.Add(loFila);

            return tdtOrigen;
        }

        /// <summary>
        /// Converts column names to ordinals in the order given, silently skipping names the table
        /// lacks, then calls the index overload. If no name matches, the table is returned
        /// unchanged: no total row and no "bold" column are added.
        /// </summary>
        public static DataTable __Totalizar(this DataTable tdtOrigen, List<string> tcColumnas, int tnColTexto = -1, string tcTitulo = "", _Operacion_Calculo toOperacion = _Operacion_Calculo.Suma, string tcCondicion = "")
        {
            List<int> lnoListadoOrdenAparicion = new List<int>();
            foreach (string lcNombreColumna in tcColumnas)
            {
                int loPosicion = tdtOrigen.Columns.IndexOf(lcNombreColumna);
                if (loPosicion != -1)
                {
                    lnoListadoOrdenAparicion.Add(loPosicion);
                }
            }
            if (lnoListadoOrdenAparicion.Count > 0)
            {
                return __Totalizar(tdtOrigen, lnoListadoOrdenAparicion, tnColTexto, tcTitulo, toOperacion, tcCondicion);
            }
            return tdtOrigen;

        }


        /// <summary>
        /// For each listed column, adds a decimal column "&lt;name&gt; %" right after it. That
        /// column holds each row's value as a percentage of the same column's value in the last
        /// row. When tlIncluyeTotales is false, a sum row is appended first, so the last row is the
        /// total. Otherwise the caller's last row must already be the total. For example, 20 and 30
        /// with a total of 50 give 40, 60 and 100.
        /// </summary>
        public static DataTable __Porcentualizar(this DataTable tdtOrigen, List<int> tnColumnas, bool tlIncluyeTotales = false)
        {
            if (!tlIncluyeTotales)
            {
                tdtOrigen = tdtOrigen.__Totalizar(tnColumnas);
            }

            // Sorts the caller's list in place, highest index first. Inserting a column after a
            // high index then never shifts the lower indices still to be processed. For [1, 3],
            // column 3 gets its percentage at position 4 first. Then column 1 gets its percentage
            // at position 2, and the older columns move one place right.
            tnColumnas.Sort((int a, int b) => -1 * a.CompareTo(b));
            foreach (int ln in tnColumnas)
            {
                DataColumn loCol = new DataColumn(tdtOrigen.Columns[ln].ColumnName + " %", typeof(Decimal));
                // The new column is appended at the end, so Columns.Count - 1 addresses it until
                // SetOrdinal moves it.
                tdtOrigen.Columns.Add(loCol);

                int count = tdtOrigen.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // Both cells must hold values that convert; Convert.ToDecimal throws on
                    // DBNull. The total row also receives its own share: 100 when its value is
                    // non-zero, 0 otherwise.
                    decimal lnTotal100 = Convert.ToDecimal(tdtOrigen.Rows[tdtOrigen.Rows.Count - 1][ln]);
                    decimal lnTotal = Convert.ToDecimal(tdtOrigen.Rows[i][ln]);
                    // A zero total writes 0 into every row of the percentage column, which avoids
                    // dividing by zero.
                    if (lnTotal100 != 0)
                    {
                        tdtOrigen.Rows[i][tdtOrigen.Columns.Count - 1] = ((lnTotal / lnTotal100) * 100);
                    }
                    else
                    {
                        tdtOrigen.Rows[i][tdtOrigen.Columns.Count - 1] = Decimal.Zero;
                    }
                }
                tdtOrigen.Columns[tdtOrigen.Columns.Count - 1].SetOrdinal(ln + 1);
            }

            return tdtOrigen;
        }

        /// <summary>
        /// Returns a new table listing the rows grouped by one code column. Each run of consecutive
        /// rows with the same trimmed code gets a bold header row ("code - name" in "titulo", the
        /// code in "codtitulo"), followed by the data rows. When tcCampoTotaliza is given, each run
        /// also gets a bold "TOTAL code - name" row holding the sum of that field. The result has
        /// the source columns plus titulo, codtitulo and bold. A code that reappears later starts a
        /// new group.
        /// </summary>
        public static DataTable __Agrupar(this DataTable tdtDatos,
                                          string tcCodigoAgrupa,
                                          string tcNombreAgrupa,
                                          string tcCampoTotaliza,
                                          bool tbTotalizar = true,
                                          string tcNombreAgrupaDefault = "")
        {
            DataTable ltdtResultado = new DataTable();

            ltdtResultado = tdtDatos.Clone();
            ltdtResultado.Columns.Add(new DataColumn("titulo", typeof(System.String)));
            ltdtResultado.Columns.Add(new DataColumn("codtitulo", typeof(System.String)));
            ltdtResultado.Columns.Add(new DataColumn("bold", typeof(System.Boolean)));

            // Starting with the marker value makes the first row count as a change, which opens
            // the first group without emitting a subtotal.
            string lcCodAgruAnterior = "_@;,.";
            string lcDescAgruAnterior = string.Empty;
            Decimal lnTotal = 0;
            Decimal lnTotalFinal = 0;

            foreach (DataRow loFila in tdtDatos.Rows)
            {
                if (lcCodAgruAnterior != loFila[tcCodigoAgrupa].ToString().Trim())
                {
                    // A subtotal closes the previous group, so it is written only after at least
                    // one group exists and only when a sum field is named.
                    if (lcCodAgruAnterior != "_@;,." && !string.IsNullOrEmpty(tcCampoTotaliza))
                    {
                        DataRow loTotalizacion = ltdtResultado.NewRow();
                        if (string.IsNullOrWhiteSpace(loFila[tcCodigoAgrupa].ToString().Trim()))
                        {
                            loTotalizacion["titulo"] = tcNombreAgrupaDefault;
                        }
                        else
                        {
                            loTotalizacion["titulo"] = string.Format("TOTAL {0}{1}", lcCodAgruAnterior, lcDescAgruAnterior);
                        }
                        loTotalizacion["bold"] = true;
                        loTotalizacion[tcCampoTotaliza] = lnTotal;
                        ltdtResultado.Rows.Add(loTotalizacion);
                    }

                    DataRow loFilaAgrupacion = ltdtResultado.NewRow();
                    // Builds the header title. For example, the code " 07 " with the name "Ventas"
                    // gives "07 - Ventas". A blank tcNombreAgrupa gives just "07" and skips
                    // reading a name column. tcNombreAgrupa must not be null because it is
                    // trimmed.
                    loFilaAgrupacion["titulo"] = string.Format("{0}{1}",
                                                               loFila[tcCodigoAgrupa].ToString().Trim(),
                                                               string.IsNullOrEmpty(tcNombreAgrupa.Trim()) ? string.Empty : " - " + loFila[tcNombreAgrupa].ToString().Trim());
                    loFilaAgrupacion["codtitulo"] = string.Format("{0}",
                                                  loFila[tcCodigoAgrupa].ToString().Trim());
                    loFilaAgrupacion["bold"] = true;
                    ltdtResultado.Rows.Add(loFilaAgrupacion);
                    lcCodAgruAnterior = loFila[tcCodigoAgrupa].ToString().Trim();
                    // The " - name" suffix is kept for the subtotal label of this group, which is
                    // written only when the next group starts. For example, it gives "TOTAL 07 -
                    // Ventas".
                    if (!string.IsNullOrEmpty(tcNombreAgrupa.Trim()))
                    {
                        lcDescAgruAnterior = " - " + loFila[tcNombreAgrupa].ToString().Trim();
                    }

                    // A group with a blank code is labelled by tcNombreAgrupaDefault in its
                    // subtotal instead of by its name.
                    if (string.IsNullOrWhiteSpace(lcCodAgruAnterior))
                    {
                        lcDescAgruAnterior = tcNombreAgrupaDefault;
                    }

                    lnTotal = 0;

                }

                // The data row is copied by value through its ItemArray. The three extra columns
                // at the end are left at their defaults in data rows.
                ltdtResultado.Rows.Add(loFila.ItemArray);

                if (!string.IsNullOrEmpty(tcCampoTotaliza))
                {
                    // The field must hold a convertible value in every row, because DBNull makes
                    // Convert.ToDecimal throw. The same amount feeds both the running group sum
                    // and the grand sum.
                    lnTotal += Convert.ToDecimal(loFila[tcCampoTotaliza]);
                    lnTotalFinal += Convert.ToDecimal(loFila[tcCampoTotaliza]);
                }
            }
            // The loop only closes a group when a later row changes the code, so the last group's
            // subtotal is written here. After it comes the optional "TOTAL FINAL" row with the
            // grand sum.
            if (!string.IsNullOrEmpty(tcCampoTotaliza))
            {
                DataRow loTotalUltimaAgrupacion = ltdtResultado.NewRow();
                loTotalUltimaAgrupacion["titulo"] = string.Format("TOTAL {0}{1}", lcCodAgruAnterior, lcDescAgruAnterior);
                loTotalUltimaAgrupacion["bold"] = true;
                loTotalUltimaAgrupacion[tcCampoTotaliza] = lnTotal;
                ltdtResultado.Rows.Add(loTotalUltimaAgrupacion);

                if (tbTotalizar)
                {
                    DataRow loFilaTotalFinal = ltdtResultado.NewRow();
                    loFilaTotalFinal["titulo"] = "TOTAL FINAL";
                    loFilaTotalFinal["bold"] = true;
                    loFilaTotalFinal[tcCampoTotaliza] = lnTotalFinal;
                    ltdtResultado.Rows.Add(loFilaTotalFinal);
                }
            }
            return ltdtResultado;
        }


        /// <summary>
        /// Groups by one code column and sums several fields. Before cloning, it changes the
        /// caller's table: "codtitulo" is added if missing, and with lbAddColumnTitulo "titulo" is
        /// added and moved to position 0. It also removes unknown names from tcCampoTotaliza.
        /// Header and total texts go into "titulo" when lbAddColumnTitulo is set; otherwise they go
        /// into the tcNombreAgrupa column of those extra rows. That column must then accept
        /// strings.
        /// </summary>
        public static DataTable __Agrupar(this DataTable tdtDatos,
                                          string tcCodigoAgrupa,
                                          string tcNombreAgrupa,
                                          List<string> tcCampoTotaliza,
                                          bool tbTotalizar = true, bool lbTitulo = true, bool lbAddColumnTitulo = false, string tcNombreAgrupaDefault = "")
        {
            DataTable ltdtResultado = new DataTable();
            if (!tdtDatos.Columns.Contains("codtitulo"))
            {
                tdtDatos.Columns.Add(new DataColumn("codtitulo", typeof(System.String)));
            }

            if (lbAddColumnTitulo && !tdtDatos.Columns.Contains("titulo"))
            {
                tdtDatos.Columns.Add(new DataColumn("titulo", typeof(System.String)));
                tdtDatos.Columns["titulo"].SetOrdinal(0);
            }

            ltdtResultado = tdtDatos.Clone();
            // The added "bold" column defaults to false, so copied data rows read as not bold
            // instead of DBNull.
            if (!ltdtResultado.Columns.Contains("bold"))
            {
                DataColumn loColNueva = new DataColumn("bold", typeof(System.Boolean));
                loColNueva.DefaultValue = false;

                ltdtResultado.Columns.Add(loColNueva);
            }

            string lctDato = (lbAddColumnTitulo ? "titulo" : tcNombreAgrupa);
            string lcCodAgruAnterior = "_@;,.";
            string lcDescAgruAnterior = "";

            // This trims the caller's list in place, so the dictionaries and loops below only meet
            // columns that exist.
            RevisarColumnasTotalizadas(tdtDatos, tcCampoTotaliza);

            Dictionary<string, decimal> lodicTotales = new Dictionary<string, decimal>();
            Dictionary<string, decimal> lodicTotalesFinal = new Dictionary<string, decimal>();
            foreach (string loCampo in tcCampoTotaliza)
            {
                lodicTotales.Add(loCampo, 0);
                lodicTotalesFinal.Add(loCampo, 0);
            }

            foreach (DataRow loFila in tdtDatos.Rows)
            {
                // The first header is written once, when the result is still empty and lbTitulo is
                // set. Later headers come from the check further down, which needs more than one
                // row so this header is not repeated. For example, the first row adds this header
                // (count 1), and its own code change then skips the second header. With lbTitulo
                // false, no headers are written at all.
                if (ltdtResultado.Rows.Count == 0 & lbTitulo)
                {
                    DataRow loFilaNueva = ltdtResultado.NewRow();
                    if (string.IsNullOrWhiteSpace(loFila[tcCodigoAgrupa].ToString().Trim()))
                    {
                        loFilaNueva[lctDato] = tcNombreAgrupaDefault;
                    }
                    else
                    {
                        // This first header always uses "code - name", so tcNombreAgrupa must name
                        // a real column here. A blank code shows tcNombreAgrupaDefault instead.
                        loFilaNueva[lctDato] = string.Format("{0} - {1}",
                                                         loFila[tcCodigoAgrupa].ToString().Trim(),
                                                         loFila[tcNombreAgrupa].ToString().Trim());
                    }
                    loFilaNueva["codtitulo"] = string.Format("{0}",
                                  loFila[tcCodigoAgrupa].ToString().Trim());
                    loFilaNueva["bold"] = true;
                    ltdtResultado.Rows.Add(loFilaNueva);
                }

                if (lcCodAgruAnterior != loFila[tcCodigoAgrupa].ToString().Trim())
                {
                    // The subtotal row takes each field's running sum and then resets it to zero
                    // for the new group. The grand sums are left alone.
                    if (lcCodAgruAnterior != "_@;,." && tcCampoTotaliza.Count > 0)
                    {
                        DataRow loTotalizacion = ltdtResultado.NewRow();
                        loTotalizacion["bold"] = true;
                        loTotalizacion[lctDato] = string.Format("TOTAL {0}{1}", lcCodAgruAnterior, lcDescAgruAnterior);

                        foreach (string loCampoAnterior in tcCampoTotaliza)
                        {
                            loTotalizacion[loCampoAnterior] = lodicTotales[loCampoAnterior];
                            lodicTotales[loCampoAnterior] = 0;
                        }
                        ltdtResultado.Rows.Add(loTotalizacion);
                    }

                    lcCodAgruAnterior = loFila[tcCodigoAgrupa].ToString().Trim();
                    // tcNombreAgrupa is read on every group change, so it must name an existing
                    // column in this overload.
                    lcDescAgruAnterior = " - " + loFila[tcNombreAgrupa].ToString().Trim();

                    if (string.IsNullOrWhiteSpace(lcCodAgruAnterior))
                    {
                        lcDescAgruAnterior = tcNombreAgrupaDefault;
                    }

                    if (lbTitulo && ltdtResultado.Rows.Count > 1)
                    {
                        DataRow loFilaAgrupacion = ltdtResultado.NewRow();
                        loFilaAgrupacion[lctDato] = string.Format("{0}{1}",
                                                                  lcCodAgruAnterior,
                                                                  lcDescAgruAnterior);
                        loFilaAgrupacion["codtitulo"] = string.Format("{0}",
                                                                  lcCodAgruAnterior);
                        loFilaAgrupacion["bold"] = true;
                        ltdtResultado.Rows.Add(loFilaAgrupacion);
                    }
                }

                ltdtResultado.Rows.Add(loFila.ItemArray);

                foreach (string loCampo in tcCampoTotaliza)
                {
                    // Each sum field must be non-null in every row, or Convert.ToDecimal throws.
                    lodicTotales[loCampo] += Convert.ToDecimal(loFila[loCampo]);
                    lodicTotalesFinal[loCampo] += Convert.ToDecimal(loFila[loCampo]);
                }
            }
            if (tcCampoTotaliza.Count > 0)
            {
                // With no input rows nothing has been written, so no last subtotal is added.
                // "TOTAL FINAL" is still added when tbTotalizar is set, with zero in each sum
                // field.
                if (ltdtResultado.Rows.Count > 0)
                {
                    DataRow loTotalUltimaAgrupacion = ltdtResultado.NewRow();
                    loTotalUltimaAgrupacion["bold"] = true;
                    loTotalUltimaAgrupacion[lctDato] = string.Format("TOTAL {0}{1}", lcCodAgruAnterior, lcDescAgruAnterior);

                    foreach (string loCampo in tcCampoTotaliza)
                    {
                        loTotalUltimaAgrupacion[loCampo] = lodicTotales[loCampo];
                    }
                    ltdtResultado.Rows.Add(loTotalUltimaAgrupacion);
                }

                if (tbTotalizar)
                {
                    DataRow loFilaTotalFinal = ltdtResultado.NewRow();
                    loFilaTotalFinal[lctDato] = ("TOTAL FINAL");
                    loFilaTotalFinal["bold"] = true;
                    foreach (string loCampo in tcCampoTotaliza)
                    {
                        loFilaTotalFinal[loCampo] = lodicTotalesFinal[loCampo];
                    }
                    ltdtResultado.Rows.Add(loFilaTotalFinal);
                }
            }
            return ltdtResultado;
        }

        /// <summary>
        /// Groups by several code columns whose trimmed values are joined into one key, and sums
        /// several fields. With tbListaCampos false, a single "titulo" column holds "code1 - code2
        /// - name" in header rows. With tbListaCampos true, each code field gets its own column
        /// pair named titulo/codtitulo, titulo1/codtitulo1 and so on, typed like that code column.
        /// Subtotal labels are "TOTAL " plus the last group's name, so codes do not appear in them.
        /// </summary>
        public static DataTable __Agrupar(this DataTable tdtDatos,
                                          List<string> tcCodigoAgrupa,
                                          string tcNombreAgrupa,
                                          List<string> tcCampoTotaliza,
                                          bool tbTotalizar = true,
                                          bool tbListaCampos = false,
                                          int tnColumnaTituloTotal = 0)
        {
            DataTable ltdtResultado = new DataTable();

            ltdtResultado = tdtDatos.Clone();
            ltdtResultado.Columns.Add(new DataColumn("bold", typeof(System.Boolean)));

            string lcCodAgruAnterior = "_@;,.";
            string lcDescAgruAnterior = string.Empty;
            int lnCountCols = 0;
            string lctDato = string.Empty;
            string lcCodigoCampo = string.Empty;
            // Only a non-null, non-empty list turns on totals. Without it, the output has only
            // headers and data rows.
            bool lbCamposTotalizarAlterados = tcCampoTotaliza == null || tcCampoTotaliza.Count == 0 ? false : true;

            if (lbCamposTotalizarAlterados)
            {
                RevisarColumnasTotalizadas(tdtDatos, tcCampoTotaliza);
            }

            if (!tbListaCampos)
            {
                ltdtResultado.Columns.Add(new DataColumn("titulo", typeof(System.String)));
            }
            else
            {
                // Nos añadimos las columnas que vamos a utilizar para guardar clave
                lnCountCols = 0;
                // Column pairs are numbered from the second on. For two code fields, the pairs are
                // titulo/codtitulo and titulo1/codtitulo1, each copying the type and default of
                // its code column.
                lctDato = "titulo";
                lcCodigoCampo = "codtitulo";
                foreach (string lcCampoAgrupa in tcCodigoAgrupa)
                {

                    DataColumn loCol = new DataColumn();
                    loCol.ColumnName = lctDato;
                    loCol.DataType = ltdtResultado.Columns[lcCampoAgrupa].DataType;
                    loCol.DefaultValue = ltdtResultado.Columns[lcCampoAgrupa].DefaultValue;

                    ltdtResultado.Columns.Add(loCol);

                    DataColumn loColCodigo = new DataColumn();
                    loColCodigo.ColumnName = lcCodigoCampo;
                    loColCodigo.DataType = ltdtResultado.Columns[lcCampoAgrupa].DataType;
                    loColCodigo.DefaultValue = ltdtResultado.Columns[lcCampoAgrupa].DefaultValue;

                    ltdtResultado.Columns.Add(loColCodigo);
                    lnCountCols++;

                    lctDato = "titulo" + lnCountCols.ToString().Trim();
                    lcCodigoCampo = "codtitulo" + lnCountCols.ToString().Trim();
                }
            }

            Dictionary<string, decimal> lodicTotales = new Dictionary<string, decimal>();
            Dictionary<string, decimal> lodicTotalesFinal = new Dictionary<string, decimal>();
            if (lbCamposTotalizarAlterados)
            {
                foreach (string loCampo in tcCampoTotaliza)
                {
                    lodicTotales.Add(loCampo, 0);
                    lodicTotalesFinal.Add(loCampo, 0);
                }
            }

            foreach (DataRow loFila in tdtDatos.Rows)
            {
                string lcCampoAgruAnterior = string.Empty;
                foreach (string lcCampoAgrupa in tcCodigoAgrupa)
                {
                    lcCampoAgruAnterior += loFila[lcCampoAgrupa].ToString().Trim();
                }

                if (lcCodAgruAnterior != lcCampoAgruAnterior)
                {
                    if (lcCodAgruAnterior != "_@;,." & lbCamposTotalizarAlterados)
                    {
                        DataRow loTotalizacion = ltdtResultado.NewRow();
                        if (tbListaCampos)
                        {
                            // tnColumnaTituloTotal selects which title column receives the total
                            // label: 0 means "titulo" and 2 means "titulo2".
                            loTotalizacion["titulo" + (tnColumnaTituloTotal > 0 ? tnColumnaTituloTotal.ToString() : "")] = ("TOTAL " + lcDescAgruAnterior);
                        }
                        else
                        {
                            loTotalizacion["titulo"] = ("TOTAL " + lcDescAgruAnterior);
                        }
                        loTotalizacion["bold"] = true;
                        foreach (string loCampoAnterior in tcCampoTotaliza)
                        {
                            loTotalizacion[loCampoAnterior] = lodicTotales[loCampoAnterior];
                            lodicTotales[loCampoAnterior] = 0;
                        }
                        ltdtResultado.Rows.Add(loTotalizacion);
                    }

                    DataRow loFilaAgrupacion = ltdtResultado.NewRow();
                    if (!tbListaCampos)
                    {
                        foreach (string lcCampoAgrupa in tcCodigoAgrupa)
                        {
                            // The cell of a fresh row is DBNull, whose string form is empty, so +=
                            // builds the title from scratch. For example, codes "A" and "B" with
                            // the name "X" give "A - B - X".
                            loFilaAgrupacion["titulo"] += (loFila[lcCampoAgrupa].ToString().Trim() + " - ");
                        }
                        if (!string.IsNullOrWhiteSpace(tcNombreAgrupa))
                        {
                            loFilaAgrupacion["titulo"] += loFila[tcNombreAgrupa].ToString().Trim();
                        }
                    }
                    else
                    {
                        // Nos añadimos las columnas que vamos a utilizar para guardar clave
                        lnCountCols = 0;
                        lctDato = "titulo";
                        lcCodigoCampo = "codtitulo";

                        foreach (string lcCampoAgrupa in tcCodigoAgrupa)
                        {
                            // In the separated layout, each code fills the title and code columns
                            // of its own level. The counter then moves on to the next pair's
                            // names.
                            loFilaAgrupacion[lctDato] += loFila[lcCampoAgrupa].ToString().TrimEnd();
                            loFilaAgrupacion[lcCodigoCampo] += loFila[lcCampoAgrupa].ToString().TrimEnd();

                            lnCountCols++;
                            lctDato = "titulo" + lnCountCols.ToString().Trim();
                            lcCodigoCampo = "codtitulo" + lnCountCols.ToString().Trim();
                        }
                    }

                    loFilaAgrupacion["bold"] = true;
                    ltdtResultado.Rows.Add(loFilaAgrupacion);

                    // The comparison key is rebuilt the same way as at the top of the loop, so the
                    // next row with the same codes is not taken as a change.
                    lcCodAgruAnterior = string.Empty;
                    foreach (string lcCampoAgrupa in tcCodigoAgrupa)
                    {
                        lcCodAgruAnterior += loFila[lcCampoAgrupa].ToString().Trim();
                    }
                    if (!string.IsNullOrWhiteSpace(tcNombreAgrupa))
                    {
                        // Without a name column, the description keeps its previous value, which
                        // starts out empty. Total labels are then just "TOTAL ".
                        lcDescAgruAnterior = loFila[tcNombreAgrupa].ToString().Trim();
                    }
                }

                ltdtResultado.Rows.Add(loFila.ItemArray);

                if (lbCamposTotalizarAlterados)
                {
                    foreach (string loCampo in tcCampoTotaliza)
                    {
                        // Here DBNull sum cells count as zero, unlike in the single-code
                        // overloads.
                        lodicTotales[loCampo] += loFila[loCampo] == DBNull.Value ? 0 : Convert.ToDecimal(loFila[loCampo]);
                        lodicTotalesFinal[loCampo] += loFila[loCampo] == DBNull.Value ? 0 : Convert.ToDecimal(loFila[loCampo]);
                    }
                }
            }
            // Closes the last group and adds the optional final row. Neither depends on whether
            // any input rows existed, so empty input still yields a "TOTAL " row with zero sums.
            if (lbCamposTotalizarAlterados)
            {
                DataRow loTotalUltimaAgrupacion = ltdtResultado.NewRow();
                if (tbListaCampos)
                {
                    loTotalUltimaAgrupacion["titulo" + (tnColumnaTituloTotal > 0 ? tnColumnaTituloTotal.ToString() : "")] = ("TOTAL " + lcDescAgruAnterior);
                }
                else
                {
                    loTotalUltimaAgrupacion["titulo"] = ("TOTAL " + lcDescAgruAnterior);
                }
                loTotalUltimaAgrupacion["bold"] = true;
                foreach (string loCampo in tcCampoTotaliza)
                {
                    loTotalUltimaAgrupacion[loCampo] = lodicTotales[loCampo];
                }
                ltdtResultado.Rows.Add(loTotalUltimaAgrupacion);

                if (tbTotalizar)
                {
                    loTotalUltimaAgrupacion = ltdtResultado.NewRow();
                    if (tbListaCampos)
                    {
                        loTotalUltimaAgrupacion["titulo" + (tnColumnaTituloTotal > 0 ? tnColumnaTituloTotal.ToString() : "")] = ("TOTAL FINAL ");
                    }
                    else
                    {
                        loTotalUltimaAgrupacion["titulo"] = ("TOTAL FINAL ");
                    }
                    loTotalUltimaAgrupacion["bold"] = true;
                    foreach (string loCampo in tcCampoTotaliza)
                    {
                        loTotalUltimaAgrupacion[loCampo] = lodicTotalesFinal[loCampo];
                    }
                    ltdtResultado.Rows.Add(loTotalUltimaAgrupacion);
                }
            }
            return ltdtResultado;
        }

        /// <summary>
        /// Hierarchical grouping. Each entry of CodigosAgrupaciones is a level, from outermost to
        /// innermost. For each row, the first level whose value differs from the stored one is the
        /// changed level. Subtotal rows then close from the innermost level up to that level, and
        /// header rows open from that level down to the innermost. Per-level sums live in
        /// lodicTotales under the key "level + marker + field", and grand sums in
        /// lodicTotalesFinal. Condicion only decides which rows add to the sums; every row is still
        /// listed.
        /// </summary>
        public static DataTable __Agrupar(this DataTable datos, AgruparConfigDTO config)
        {
            DataTable lcDataTable = new DataTable();

            Dictionary<string, decimal> lodicTotales = new Dictionary<string, decimal>();
            Dictionary<string, decimal> lodicTotalesFinal = new Dictionary<string, decimal>();
            Dictionary<string, string> lodicCompareValue = new Dictionary<string, string>();
            Dictionary<string, string> lodicCompareValueCaption = new Dictionary<string, string>();
            string lcCodDefault = "_@;,.";
            int lnCountCols = 0;
            bool lbDatosVacios = datos.Rows.Count == 0;
            // An empty copy of the schema is used as a one-row scratch table, so Condicion can be
            // tested against a single row with Select.
            DataTable ltdtFiltro = datos.Clone();


            lcDataTable = datos.Clone();
            lcDataTable.Columns.Add(new DataColumn("bold", typeof(System.Boolean)));

            string lcCampoAbucle = "codtitulo";
            bool lbCamposTotalizarAlterados = config.CamposTotalizar == null || config.CamposTotalizar.Count == 0 ? false : true;

            if (lbCamposTotalizarAlterados)
            {
                RevisarColumnasTotalizadas(datos, config.CamposTotalizar);
            }

            DataRow loFilaTotalizada;
            // With SepararColumnasTitulo, each level gets its own pair: titulo1/codtitulo1,
            // titulo2/codtitulo2 and so on. Headers and totals are written to config.ColumnaTitulo
            // plus the level number, so ColumnaTitulo must match these names or an existing
            // column.
            if (config.SepararColumnasTitulo)
            {
                lnCountCols = 1;
                foreach (string lcCampoAgrupa in config.CodigosAgrupaciones)
                {
                    lcDataTable.Columns.Add(new DataColumn("titulo" + lnCountCols.ToString(), typeof(System.String)));
                    lcDataTable.Columns.Add(new DataColumn(lcCampoAbucle + lnCountCols.ToString(), typeof(System.String)));
                    lnCountCols++;
                }
            }
            else
            {
                lcDataTable.Columns.Add(new DataColumn("titulo", typeof(System.String)));
                lcDataTable.Columns.Add(new DataColumn(lcCampoAbucle, typeof(System.String)));
            }

            // lbTotales lets the grand-total keys be added only while the first level is
            // processed, so each field appears once in lodicTotalesFinal.
            bool lbTotales = true;
            if (lbCamposTotalizarAlterados)
            {
                foreach (string loCampoAgrupa in config.CodigosAgrupaciones)
                {
                    // Every level starts at the marker, so the first row is not read as a change.
                    // lbPrimera handles the opening headers instead.
                    lodicCompareValue.Add(loCampoAgrupa, lcCodDefault);
                    lodicCompareValueCaption.Add(loCampoAgrupa, "");
                    foreach (string loCampo in config.CamposTotalizar)
                    {
                        lodicTotales.Add(loCampoAgrupa + lcCodDefault + loCampo, 0);
                        if (lbTotales)
                        {
                            lodicTotalesFinal.Add(loCampo, 0);
                        }
                    }
                    lbTotales = false;
                }
            }
            else
            {
                foreach (string loCampoAgrupa in config.CodigosAgrupaciones)
                {
                    lodicCompareValue.Add(loCampoAgrupa, lcCodDefault);
                    lodicCompareValueCaption.Add(loCampoAgrupa, "");
                }
            }


            bool lbPrimera = true;
            foreach (DataRow loFila in datos.Rows)
            {
                string lcCampoAgruAnterior = string.Empty;
                string lcClaveNueva = "";
                lnCountCols = 0;
                // Finds the outermost changed level and stops there, because every deeper level
                // counts as changed too. For levels [EMPRESA, CUENTA] and rows (1,A), (1,B),
                // (2,B), the second row changes CUENTA and the third changes EMPRESA. DateTime
                // levels are compared by their text in EW_GLOBAL._CustomFormatDate, so null dates
                // make Convert.ToDateTime throw.
                foreach (string lcCampoAgrupa in config.CodigosAgrupaciones)
                {
                    // Entramos cada fila y miramos si hemos cambiado de info
                    if (datos.Columns[lcCampoAgrupa].DataType.Name == "DateTime")
                    {
                        lcCampoAgruAnterior = Convert.ToDateTime(loFila[lcCampoAgrupa]).ToString(EW_GLOBAL._CustomFormatDate);
                    }
                    else
                    {
                        lcCampoAgruAnterior = loFila[lcCampoAgrupa].ToString().Trim();
                    }

                    if (lcCampoAgruAnterior != lodicCompareValue[lcCampoAgrupa] && lodicCompareValue[lcCampoAgrupa] != lcCodDefault)
                    {
                        lcClaveNueva = lcCampoAgrupa;
                        lnCountCols++;
                        break;
                    }
                }

                if (!string.IsNullOrEmpty(lcClaveNueva) | lbPrimera)
                {
                    if (!lbPrimera && lbCamposTotalizarAlterados)
                    {
                        // Generamos los totales desde el final al principio
                        lnCountCols = lodicCompareValue.Count - 1;
                        // ElementAt(i) is used as the level at position i, walking from the
                        // innermost level outward. With levels [EMPRESA, CUENTA] and a change at
                        // EMPRESA, this writes the CUENTA subtotal, then the EMPRESA subtotal, and
                        // stops at the changed key. A change at CUENTA writes only the CUENTA
                        // subtotal.
                        for (int i = lnCountCols; i >= 0; i--)
                        {
                            KeyValuePair<string, string> item = lodicCompareValue.ElementAt(i);
                            string key = System.Convert.ToString(item.Key);
                            string value = lodicCompareValue[key];
                            string valorCaption = lodicCompareValueCaption[key];
                            // A level named "EJERCICIO" shows only its value in the total label,
                            // with no caption.
                            if (key == "EJERCICIO")
                            {
                                valorCaption = "";
                            }

                            loFilaTotalizada = lcDataTable.NewRow();
                            if (config.SepararColumnasTitulo)
                            {
                                // In the separated layout, level i's total goes into the title
                                // column numbered i + 1. For example, the value "07" with the
                                // caption "VENTAS" gives "TOTAL 07 - VENTAS".
                                loFilaTotalizada[config.ColumnaTitulo + System.Convert.ToString(i + 1)] = _MakeCaption(value,
                                                                                                                       valorCaption,
                                                                                                                       "TOTAL",
                                                                                                                       config.TitulosSimples);
                            }
                            else
                            {
                                loFilaTotalizada[config.ColumnaTitulo] = _MakeCaption(value,
                                                                                      valorCaption,
                                                                                      "TOTAL",
                                                                                      config.TitulosSimples);
                            }
                            loFilaTotalizada["bold"] = true;
                            foreach (string loCampo in config.CamposTotalizar)
                            {
                                // The subtotal takes this level's sum for each field and resets
                                // it, so the next group of the same level starts at zero.
                                loFilaTotalizada[loCampo] = lodicTotales[key + lcCodDefault + loCampo];
                                lodicTotales[key + lcCodDefault + loCampo] = 0;
                            }
                            lcDataTable.Rows.Add(loFilaTotalizada);
                            if (key == lcClaveNueva)
                            {
                                break;
                            }
                        }
                    }

                    lnCountCols = 0;

                    // Once the changed level is reached, or on the first row, IncluirAgrupa stays
                    // true, so that level and every deeper one get a new header row. For example,
                    // a change at EMPRESA with two levels writes an EMPRESA header and then a
                    // CUENTA header, each on its own row.
                    bool IncluirAgrupa = false;
                    foreach (string lcCampoAgrupa in config.CodigosAgrupaciones)
                    {
                        // NombresAgrupaciones is read in step with CodigosAgrupaciones, so it
                        // needs at least as many entries. An empty entry means the level has no
                        // separate name column.
                        string lcColumnaTitulo = config.NombresAgrupaciones[lnCountCols];
                        lnCountCols++;

                        if (lcCampoAgrupa == lcClaveNueva | lbPrimera | IncluirAgrupa)
                        {
                            IncluirAgrupa = true;
                            DataRow loFilaAgrupacion = lcDataTable.NewRow();

                            string lcValorTituloAgrupacion = string.Empty;
                            if (datos.Columns[lcCampoAgrupa].DataType.Name == "DateTime")
                            {
                                lcValorTituloAgrupacion = Convert.ToDateTime(loFila[lcCampoAgrupa]).ToString(EW_GLOBAL._CustomFormatDate);
                            }
                            else
                            {
                                lcValorTituloAgrupacion = loFila[lcCampoAgrupa].ToString().Trim();
                            }
                            if (config.SepararColumnasTitulo)
                            {
                                // lnCountCols has already been incremented, so the first level
                                // writes to titulo1/codtitulo1.
                                loFilaAgrupacion[config.ColumnaTitulo + System.Convert.ToString(lnCountCols)] += lcValorTituloAgrupacion;
                                loFilaAgrupacion[lcCampoAbucle + System.Convert.ToString(lnCountCols)] += lcValorTituloAgrupacion;
                            }
                            else
                            {
                                loFilaAgrupacion[config.ColumnaTitulo] += lcValorTituloAgrupacion;
                                loFilaAgrupacion[lcCampoAbucle] += lcValorTituloAgrupacion;
                            }
                            // Stores the value for the next change test. The caption defaults to
                            // the upper-cased level field name and is replaced below by the name
                            // column's value when one is given.
                            lodicCompareValue[lcCampoAgrupa] = lcValorTituloAgrupacion;
                            lodicCompareValueCaption[lcCampoAgrupa] = lcCampoAgrupa.ToUpper();

                            if (!string.IsNullOrWhiteSpace(lcColumnaTitulo))
                            {
                                if (config.SepararColumnasTitulo)
                                {
                                    // Vemos si el campo de agrupación  es el que se quiere mostrar en la agrupación
                                    if (lcCampoAgrupa != lcColumnaTitulo)
                                    {
                                        // When the name field differs from the code field, the
                                        // title becomes "code - name". With TitulosSimples, a name
                                        // equal to the code collapses back to the code alone.
                                        loFilaAgrupacion[config.ColumnaTitulo + System.Convert.ToString(lnCountCols)] =
                                            _MakeCaption(System.Convert.ToString(loFilaAgrupacion[config.ColumnaTitulo + System.Convert.ToString(lnCountCols)]),
                                                         loFila[lcColumnaTitulo].ToString().Trim(),
                                                         "",
                                                         config.TitulosSimples);
                                    }
                                }
                                else
                                {
                                    // Vemos si el campo de agrupación  es el que se quiere mostrar en la agrupación
                                    if (lcCampoAgrupa != lcColumnaTitulo)
                                    {
                                        loFilaAgrupacion[config.ColumnaTitulo] =
                                            _MakeCaption(System.Convert.ToString(loFilaAgrupacion[config.ColumnaTitulo]),
                                                         loFila[lcColumnaTitulo].ToString().Trim(),
                                                         "",
                                                         config.TitulosSimples);
                                    }
                                }
                                lodicCompareValueCaption[lcCampoAgrupa] = loFila[lcColumnaTitulo].ToString().Trim().ToUpper();
                            }

                            loFilaAgrupacion["bold"] = true;
                            lcDataTable.Rows.Add(loFilaAgrupacion);
                        }
                    }
                    lbPrimera = false;
                }

                // The data row is added after any totals and headers for a change, so each group's
                // rows follow their own headers.
                lcDataTable.Rows.Add(loFila.ItemArray);

                if (lbCamposTotalizarAlterados)
                {

                    // Miramos si realmente debemos incluir estos datos en los calculos
                    bool lbTotalizar = true;
                    if (!string.IsNullOrEmpty(config.Condicion))
                    {
                        // The row is copied into the scratch table and filtered there. A row
                        // Condicion rejects stays in the output but adds nothing to any sum. Clear
                        // empties the scratch table before the next row.
                        ltdtFiltro.ImportRow(loFila);
                        if (ltdtFiltro.Select(config.Condicion).Length == 0)
                        {
                            lbTotalizar = false;
                        }
                        ltdtFiltro.Clear();
                    }

                    if (lbTotalizar)
                    {

                        lbTotales = true;
                        // Each row adds to the sums of every level. It adds to the grand sums only
                        // once, during the first level's pass.
                        foreach (string loCampoAgrupa in config.CodigosAgrupaciones)
                        {
                            foreach (string loCampo in config.CamposTotalizar)
                            {
                                lodicTotales[loCampoAgrupa + lcCodDefault + loCampo] += loFila[loCampo] == DBNull.Value ? 0 : Convert.ToDecimal(loFila[loCampo]);
                                if (lbTotales)
                                {
                                    lodicTotalesFinal[loCampo] += loFila[loCampo] == DBNull.Value ? 0 : Convert.ToDecimal(loFila[loCampo]);
                                }
                            }
                            lbTotales = false;
                        }
                    }

                }
            }

            // No later row closes the open groups, so every level is closed here, innermost first.
            // Empty input skips this and writes no subtotals.
            if (lbCamposTotalizarAlterados)
            {
                if (!lbDatosVacios)
                {
                    // Generamos los totales desde el final al principio
                    lnCountCols = lodicCompareValue.Count - 1;
                    for (int i = lnCountCols; i >= 0; i--)
                    {
                        KeyValuePair<string, string> item = lodicCompareValue.ElementAt(i);
                        string key = System.Convert.ToString(item.Key);
                        string value = lodicCompareValue[key];
                        string valorCaption;

                        // Values that parse exactly as dd/MM/yyyy in the invariant culture are
                        // treated as dates and get no caption in their total label.
                        if (System.DateTime.TryParseExact(value, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.NoCurrentDateDefault, out _))
                        {
                            //es una fecha
                            valorCaption = "";
                        }
                        else
                        {
                            if (key == "EJERCICIO")
                            {
                                valorCaption = "";
                            }
                            else
                            {
                                valorCaption = lodicCompareValueCaption[key];
                            }
                        }

                       
                        loFilaTotalizada = lcDataTable.NewRow();
                        if (config.SepararColumnasTitulo)
                        {
                            loFilaTotalizada[config.ColumnaTitulo + System.Convert.ToString(i + 1)] = _MakeCaption(value,
                                                                                                                   valorCaption,
                                                                                                                   "TOTAL",
                                                                                                                   config.TitulosSimples);
                        }
                        else
                        {
                            loFilaTotalizada[config.ColumnaTitulo] = _MakeCaption(value,
                                                                                  valorCaption,
                                                                                  "TOTAL",
                                                                                  config.TitulosSimples);
                        }
                        loFilaTotalizada["bold"] = true;
                        foreach (string loCampo in config.CamposTotalizar)
                        {
                            loFilaTotalizada[loCampo] = lodicTotales[key + lcCodDefault + loCampo];
                            lodicTotales[key + lcCodDefault + loCampo] = 0;
                        }
                        lcDataTable.Rows.Add(loFilaTotalizada);
                    }
                }
                // In the separated layout, "TOTAL FINAL" goes into the last level's title column,
                // numbered by the level count. With empty data, the row is still added but its sum
                // cells stay empty.
                if (config.Totalizar)
                {
                    loFilaTotalizada = lcDataTable.NewRow();
                    if (config.SepararColumnasTitulo)
                    {
                        loFilaTotalizada[config.ColumnaTitulo + lodicCompareValue.Count.ToString()] = ("TOTAL FINAL");
                    }
                    else
                    {
                        loFilaTotalizada[config.ColumnaTitulo] = ("TOTAL FINAL");
                    }

                    loFilaTotalizada["bold"] = true;
                    if (!lbDatosVacios)
                    {
                        foreach (string loCampo in config.CamposTotalizar)
                        {
                            loFilaTotalizada[loCampo] = lodicTotalesFinal[loCampo];
                        }
                    }
                    lcDataTable.Rows.Add(loFilaTotalizada);
                }
            }
            return lcDataTable;
        }

        public static DataTable __Agrupar(this DataTable tdtDatos,
                                   List<string> tcCodigoAgrupa,
                                   List<string> tcNombreAgrupa,
                                   List<string> tcCampoTotaliza,
                                   bool tbTotalizar = true,
                                   string tcColumnaTitulo = "titulo", bool tbSepararColumnasTitulo = false, string tcCondicion = "")
        {
            // Maps the positional parameters onto the configuration, with TitulosSimples turned
            // off, and delegates to the config overload.
            AgruparConfigDTO config = new AgruparConfigDTO()
            {
                CodigosAgrupaciones = tcCodigoAgrupa,
                NombresAgrupaciones = tcNombreAgrupa,
                CamposTotalizar = tcCampoTotaliza,
                Totalizar = tbTotalizar,
                ColumnaTitulo = tcColumnaTitulo,
                SepararColumnasTitulo = tbSepararColumnasTitulo,
                Condicion = tcCondicion,
                TitulosSimples = false
            };
            return __Agrupar(tdtDatos, config);
        }

        /// <summary>
        /// Removes from the caller's list every name that is not a column of tdtDatos, so later
        /// sums never index a missing column. The list is changed in place, so the caller also sees
        /// the shorter list. Names are collected first and removed afterwards, because removing
        /// from a List while enumerating it with foreach throws.
        /// </summary>
        private static void RevisarColumnasTotalizadas(DataTable tdtDatos, List<string> tcCampoTotaliza)
        {
            List<string> lcParaEliminarLista = new List<string>();
            foreach (string lcColumnaTotalizar in tcCampoTotaliza)
            {
                if (tdtDatos.Columns.IndexOf(lcColumnaTotalizar) == -1)
                {
                    lcParaEliminarLista.Add(lcColumnaTotalizar);
                }
            }
            foreach (string lcElimina in lcParaEliminarLista)
            {
                tcCampoTotaliza.Remove(lcElimina);
            }
        }

        /// <summary>
        /// Joins an optional prefix, a first part and a second part as "prefix first - second". For
        /// example, ("07", "Ventas", "TOTAL") gives "TOTAL 07 - Ventas". ("", "Ventas") gives
        /// "Ventas", because the separator is only set after a non-empty first part. ("07", "")
        /// gives "07".
        /// </summary>
        private static string _MakeCaption(string primeraParte, string segundaParte, string textoAdicional = "", bool titulosSimples = false)
        {
            string loValor = "";
            string laSepara = "";

            //Si el campo de agrupacion y el de valor son iguales o el de valor contiene una fecha se quedaran solo con el campo de agrupacion
            primeraParte = primeraParte.Trim();
            segundaParte = segundaParte.Trim();
            if (titulosSimples)
            {
                if (primeraParte.Equals(segundaParte, StringComparison.OrdinalIgnoreCase))
                {
                    segundaParte = "";
                }
                else
                {
                    if (segundaParte.StartsWith(primeraParte, StringComparison.OrdinalIgnoreCase) && segundaParte.EndsWith("0:00:00"))
                    {
                        segundaParte = "";
                    }
                }
            }

            // The prefix is right-trimmed and followed by exactly one space before the first part.
            if (!string.IsNullOrEmpty(textoAdicional))
            {
                loValor = textoAdicional.TrimEnd() + " ";
            }
            if (!string.IsNullOrEmpty(primeraParte))
            {
                loValor += primeraParte;
                laSepara = " - ";
            }
            if (!string.IsNullOrEmpty(segundaParte))
            {
                loValor += laSepara + segundaParte;
            }
            return loValor;
        }

        /// <summary>
        /// Groups all sub-rows belonging to a parent agrupator with one row each, summing the corresponding amounts
        /// </summary>
        public static DataTable __GroupBy(this DataTable tdtDatos, List<string> tcCamposAgrupa, List<string> tcCamposSum)
        {
            // The marker stands for "no previous key", so the first row neither closes a run nor
            // marks a row for deletion.
            string lcAnterior = "_@;,.";
            string lcNueva = "";

            DataRow ldrFielAnterior = null;
            // Collapses, in place, each run of consecutive rows with the same key (the joined,
            // trimmed tcCamposAgrupa values) into the run's last row. That row's tcCamposSum
            // fields are overwritten with the run's totals. For example, rows (A, 10), (A, 5), (B,
            // 3) become (A, 15) and (B, 3), keeping the second A row. Input must be sorted by the
            // key.
            var ldicTotalesSSC = new Dictionary<string, decimal>();

            foreach (string lcCampo in tcCamposSum)
            {
                ldicTotalesSSC.Add(lcCampo, 0);
            }

            DataColumn ldcField_Deleted = new DataColumn("field_deleted", typeof(System.Boolean));
            ldcField_Deleted.DefaultValue = false;
            // This helper column marks rows to remove and is dropped at the end, so the table must
            // not already have a column with this name.
            tdtDatos.Columns.Add(ldcField_Deleted);

            foreach (DataRow ldrRow in tdtDatos.Rows)
            {
                // Generamos la clave para agrupar
                lcNueva = "";
                foreach (string lcCampo in tcCamposAgrupa)
                {
                    lcNueva += ldrRow[lcCampo].ToString().Trim();
                }

                // A key change writes the finished totals into the last row of the previous run
                // and resets them. On the same key, the previous row is only marked for deletion,
                // because a later row of the run will carry the totals.
                if (lcAnterior != "_@;,." && lcAnterior != lcNueva)
                {
                    // Si hemos cambiado al siguiente registro
                    // Generamos el totalizado
                    foreach (string lcCampo in tcCamposSum)
                    {
                        ldrFielAnterior[lcCampo] = ldicTotalesSSC[lcCampo];
                        ldicTotalesSSC[lcCampo] = 0;
                    }
                }
                else
                {
                    if (lcAnterior != "_@;,.")
                    {
                        // eliminamos las filas de soporte a la suma
                        ldrFielAnterior["field_deleted"] = true;
                    }
                }
                foreach (string lcCampo in tcCamposSum)
                {
                    // DBNull prints as an empty string, so empty cells count as zero.
                    ldicTotalesSSC[lcCampo] += (ldrRow[lcCampo] == null || ldrRow[lcCampo].ToString() == "" ? 0 : Convert.ToDecimal(ldrRow[lcCampo]));
                }
                lcAnterior = lcNueva;
                ldrFielAnterior = ldrRow;
            }

            // The last run is never closed inside the loop, so its totals are written into the
            // final row here. An empty table skips this.
            if (ldrFielAnterior != null)
            {
                // Acumulamos los restantes totales
                foreach (string lcCampo in tcCamposSum)
                {
                    ldrFielAnterior[lcCampo] = ldicTotalesSSC[lcCampo];
                }
            }

            // Recorremos la tabla al final y eliminamos todos los registros no nesesarios
            for (int i = tdtDatos.Rows.Count - 1; i > -1; i--)
            {
                // Rows are removed from the end backwards, so RemoveAt does not shift rows that
                // have not been checked yet.
                if (Convert.ToBoolean(tdtDatos.Rows[i]["field_deleted"]))
                {
                    tdtDatos.Rows.RemoveAt(i);
                }
            }
            tdtDatos.Columns.Remove("field_deleted");

            return tdtDatos;
        }
        /// <summary>
        /// Replaces each non-blank value in the currency column with the result of
        /// Divisa._ObtenerSimboloDivisa for its trimmed text. DBNull and blank cells are left
        /// unchanged. The column must exist.
        /// </summary>
        public static DataTable __TransformarSimboloDivisa(this DataTable tdtDatos, string tcColumnaDivisa = "divisa")
        {
            foreach (DataRow loRow in tdtDatos.Rows)
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(loRow[tcColumnaDivisa])))
                {
                    loRow[tcColumnaDivisa] = Divisa._ObtenerSimboloDivisa(Convert.ToString(loRow[tcColumnaDivisa]).Trim());
                }
            }
            return tdtDatos;
        }

        /// <summary>
        /// Con este metodo se pueden convertir un IEnumerable, List, IQueryable, IOrderedQueryable, ObservableCollection a datatable.
        /// </summary>
        public static DataTable __CopyToDataTable<T>(this IEnumerable<T> info)
        {
            // Turns a sequence into a DataTable. A DataRow sequence is copied with
            // CopyToDataTable, and an empty one gives a new empty table, since CopyToDataTable
            // throws on no rows. For any other T, each public property of T becomes a column, and
            // each element becomes a row filled from its properties.
            Type type = typeof(T);

            if (type.Equals(typeof(DataRow)))
            {
                return info.AsEnumerable().Any() ? (info as IEnumerable<DataRow>).CopyToDataTable() : new DataTable();
            }
            else
            {

                DataTable dt = new DataTable();
                var properties = type.GetProperties().ToList(); //Con esto obtenemos los nombres de las columnas

                foreach (var prop in properties)
                {
                    // DataColumn does not accept Nullable<X> as a type, so nullable properties get
                    // a column of the underlying X that allows DBNull.
                    if (prop.PropertyType.Name != "Nullable`1")
                    {
                        dt.Columns.Add(prop.Name, prop.PropertyType);
                    }
                    else
                    {
                        Type columnType = prop.PropertyType;
                        if (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        {
                            columnType = prop.PropertyType.GetGenericArguments()[0];
                        }
                        else
                        {
                            columnType = typeof(DateTime);
                        }
                        var column = new DataColumn(prop.Name, columnType);
                        column.AllowDBNull = true;
                        column.DefaultValue = DBNull.Value;
                        dt.Columns.Add(column);
                    }
                }

                //Con esto obtenemos los valores correspondientes a las columnas
                foreach (T t in info)
                {
                    DataRow row = dt.NewRow();
                    // Properties are read from each element's runtime type. Elements must
                    // therefore be non-null, and must not have properties that T lacks, or there
                    // is no column for them.
                    foreach (var prop in t.GetType().GetProperties().ToList())
                    {
                        if (prop.PropertyType.Name == "Nullable`1")
                        {
                            // A null nullable value is stored as DBNull.Value, matching the
                            // column's default.
                            if (prop.GetValue(t, null) == null)
                            {
                                row[prop.Name] = DBNull.Value;
                            }
                            else
                            {
                                row[prop.Name] = prop.GetValue(t, null);
                            }
                        }
                        else
                        {
                            row[prop.Name] = prop.GetValue(t, null);
                        }
                    }
                    dt.Rows.Add(row);
                }
                return dt;
            }
        }


        public static DataTable __CalcularDiasAvisoSII(this DataTable tdtDatos, string lcCampoFecha = "fecha", bool tlVentas = true, bool tlFacturas = false)
        {
            // The column is added only when the global flag wl_sii is on, together with the sales
            // or purchases warning flag chosen by tlVentas. Otherwise the table is returned
            // untouched.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sii")))
            {
                return tdtDatos;
            }

            if ((tlVentas && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisosventas"))) ||
                 (!tlVentas && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_siiavisoscompras"))))
            {
                return tdtDatos;
            }

            DateTime ldtFecVenc;
            DateTime ldtFechaLimite = DateTime.Now.Date;
            int lnDiasDif;
            int lnTipo = 0;
            int lnDias = 0;

            // The column is added before the date and siiestado checks, so those early returns
            // leave "sii_dias" empty. A second call on the same table throws, because the column
            // already exists.
            tdtDatos.Columns.Add("sii_dias", typeof(System.Int32));

            if (!tdtDatos.Columns.Contains(lcCampoFecha))
            {
                return tdtDatos;
            }

            if (tlFacturas && !tdtDatos.Columns.Contains("siiestado"))
            {
                return tdtDatos;
            }
            foreach (DataRow row in tdtDatos.Rows)
            {
                if ((row[lcCampoFecha] != DBNull.Value) && (row[lcCampoFecha] != null))
                {
                    // Rows with a null date keep "sii_dias" as DBNull.
                    ldtFecVenc = Convert.ToDateTime(row[lcCampoFecha]);
                    if (tlFacturas)
                    {
                        // Only rows whose "siiestado" is 0 or 3 get a value; other states keep
                        // "sii_dias" as DBNull. A null "siiestado" is read as 0, so such a row is
                        // treated as state 0.
                        lnTipo = row["siiestado"] == DBNull.Value ? 0 : Convert.ToInt16(row["siiestado"]);
                        if (lnTipo == 0 || lnTipo == 3)
                        {
                            // Starting from 4, each weekday (Saturday and Sunday, DayOfWeek 0, are
                            // skipped) between the date and today changes the count. For a past
                            // date, each weekday from the date up to yesterday subtracts one; for
                            // example, a date three weekdays back gives 1. For a future date, each
                            // weekday from the date down to tomorrow adds one; for example, a date
                            // three weekdays ahead gives 7. A date equal to today gives 4.
                            lnDias = (ldtFecVenc - DateTime.Now.Date).Days;
                            ldtFechaLimite = ldtFecVenc;
                            lnDiasDif = 4;
                            if (lnDias < 0)
                            {
                                // Factura atrasada
                                for (; ldtFechaLimite < DateTime.Now.Date; ldtFechaLimite = ldtFechaLimite.AddDays(1))
                                {
                                    if (ldtFechaLimite.DayOfWeek != DayOfWeek.Saturday && ldtFechaLimite.DayOfWeek != 0)
                                    {
                                        // The loop only runs while the date is before today, so
                                        // this comparison is false inside it and every counted
                                        // weekday takes the decrement branch.
                                        if (ldtFechaLimite >= DateTime.Now.Date)
                                        {
                                            lnDiasDif++;
                                        }
                                        else
                                        {
                                            lnDiasDif--;
                                        }
                                    }
                                }
                            }
                            else if (lnDias > 0)
                            {
                                // Factura pendiente
                                for (; ldtFechaLimite > DateTime.Now.Date; ldtFechaLimite = ldtFechaLimite.AddDays(-1))
                                {
                                    if (ldtFechaLimite.DayOfWeek != DayOfWeek.Saturday && ldtFechaLimite.DayOfWeek != 0)
                                    {
                                        lnDiasDif++;
                                    }
                                }
                            }
                            row["sii_dias"] = Convert.ToInt32(lnDiasDif);
                        }
                    }
                    else
                    {
                        // Outside invoice mode, the value is the number of calendar days from
                        // today to the 15th of the month after the date. For example, a date on
                        // the 20th gives the 15th of the next month; if that is five days ahead,
                        // the value is 5. Past limits give negative numbers.
                        ldtFechaLimite = ldtFecVenc.AddMonths(1);
                        ldtFechaLimite = new DateTime(ldtFechaLimite.Year, ldtFechaLimite.Month, 15);
                        lnDiasDif = (ldtFechaLimite - DateTime.Now.Date).Days;
                        row["sii_dias"] = Convert.ToInt32(lnDiasDif);
                    }
                }
            }

            // AcceptChanges marks every row as unchanged, so the new "sii_dias" values do not show
            // as pending edits. The early returns above skip this step.
            tdtDatos.AcceptChanges();

            return tdtDatos;
        }
    }
}
