/*
 * Holds static helpers for database-backed screens: a cached count of rows in the COMUNES EJERCICI
 * table, builders that turn a descriptor array into an empty typed DataTable, and routines that
 * compare, merge and dispose of DataTables. Errors are not thrown to callers. They go into the
 * shared static _cMensajeError and, when _lMostrarMensajes is set, into a message box as well. The
 * merge and the row comparison both run SQLCompareDatatable first, so changing its matching rules
 * changes both of them. The cached count is process-wide static state, and nothing in this class
 * resets it once it is set.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Data.SqlClient;
namespace brinoria.db
{
    public static class DBfunctions
    {
        /// <summary>
        /// When true, every error path below also shows a modal message box, so it should stay
        /// false where no user interface is available.
        /// </summary>
        public static bool _lMostrarMensajes = false;
        /// <summary>
        /// Holds the text of the last error; the methods here overwrite it but never clear it, so a
        /// non-empty value may come from an earlier call.
        /// </summary>
        public static string _cMensajeError = String.Empty;
        // Just used like a "holder" of the calculated value "_Numero_Ejercicios".
        private static int _nNumEjecicios = -1;


        // Number of laboral years stored in the database.
        public static int _Numero_Ejercicios
        {
            get
            {
                string lcSql = String.Empty;
                DataTable dtDatos = new DataTable();

                // A negative value means the count is not loaded yet; once a count, even 0, is
                // stored, it is reused for the rest of the process.
                if (_nNumEjecicios < 0)
                {
                    DB.SQLExec("SELECT COUNT(*) AS EJERCICIOS FROM " + DB.SQLDatabase("COMUNES", "EJERCICI"), ref dtDatos, 0, false);
                    // If the query yields no table or no rows, the cache stays at -1, so the
                    // property returns -1 and the next read runs the query again.
                    if (dtDatos != null && dtDatos.Rows.Count > 0)
                    {
                        _nNumEjecicios = Convert.ToInt32(dtDatos.Rows[0]["EJERCICIOS"]);
                    }
                }

                return _nNumEjecicios;
            }
        }


        // Let us know if the database has one or more laboral years.
        public static Boolean _Multi_Ejercicio
        {
            get
            {
                // The -1 "not loaded" value, 0 and 1 all give false here.
                return _Numero_Ejercicios > 1;
            }
        }


        // Create a DataTable from a specific array.
        public static System.Data.DataTable _Crear_DtTable(Object[,] tastruc)
        {
            // Each row of tastruc describes one column: [name, type text, maximum length, "Y" to
            // allow nulls]. For example, {"Nombre", "string", 50, "N"} yields a String column
            // named "nombre" with caption "Nombre", MaxLength 50, nulls not allowed and default
            // "".
            int lnCo = 0, lnElementos = 0;
            string lcTipo = String.Empty;

            DataColumn lco;
            DataTable dtTable = new DataTable();

            // Check if the array passed to the function has 2 rank of dimension.
            if (tastruc.Rank != 2)
            {
                if (_lMostrarMensajes)
                {
                    MessageBox.Show("La matriz pasada como parámetro a Crar_DtTable no es de dos dimensiones.",
                        "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return dtTable;
            }

            try
            {
                lnElementos = tastruc.GetLength(0);

                // Create the DataTable columns
                for (lnCo = 0; lnCo < lnElementos; lnCo++)
                {
                    lco = new DataColumn();

                    // A null or non-string type entry throws here; the catch below then ends the
                    // whole loop.
                    lcTipo = ((String)tastruc[lnCo, 1]).ToUpper().Trim();
                    if (lcTipo == "BYTE" ||
                        lcTipo == "BOOLEAN" ||
                        lcTipo == "INT" ||
                        lcTipo == "DECIMAL" ||
                        lcTipo == "STRING" ||
                        lcTipo == "DATETIME")
                    {
                        // The name is lowercased but the caption keeps its case, so "Id" and "ID"
                        // collide on Add, and the exception ends the loop.
                        lco.ColumnName = Convert.ToString(tastruc[lnCo, 0]).Trim().ToLower();
                        lco.Caption = Convert.ToString(tastruc[lnCo, 0]).Trim();

                        // Only "Y" or "y", with any surrounding spaces, allows nulls; any other
                        // text disallows them, and a null entry throws.
                        lco.AllowDBNull = ((String)tastruc[lnCo, 3]).ToUpper().Trim() == "Y" ? true : false;

                        lco.ReadOnly = false;
                        lco.Unique = false;

                        switch (lcTipo)
                        {
                            case "STRING":
                                lco.DataType = System.Type.GetType("System.String");
                                lco.DefaultValue = "";
                                // The length entry is unboxed and must be a boxed Int32; a long or
                                // string entry throws InvalidCastException. Other column types
                                // never read this entry.
                                lco.MaxLength = (Int32)tastruc[lnCo, 2];
                                break;
                            case "DECIMAL":
                                lco.DataType = System.Type.GetType("System.Decimal");
                                lco.DefaultValue = 0.0M;
                                break;
                            case "BYTE":
                                lco.DataType = System.Type.GetType("System.Byte");
                                lco.DefaultValue = (byte)0;
                                break;
                            case "INT":
                                lco.DataType = System.Type.GetType("System.Int32");
                                lco.DefaultValue = 0;
                                break;
                            case "DATETIME":
                                lco.DataType = System.Type.GetType("System.DateTime");
                                lco.DefaultValue = null;
                                break;
                            case "BOOLEAN":
                                lco.DataType = System.Type.GetType("System.Boolean");
                                lco.DefaultValue = false;
                                break;
                        }

                        dtTable.Columns.Add(lco);
                    }
                    else
                    {
                        // An unknown type skips only this column and the loop goes on, so later
                        // columns take lower ordinals than their rows in tastruc.
                        _cMensajeError = "Error en Crear_DtTable.\n\nSe pasó un tipo de columna incorrecto (lc_tipo=" + lcTipo + ")";
                        if (_lMostrarMensajes)
                        {
                            MessageBox.Show(_cMensajeError,
                                "Mensaje dE EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception loEx)
            {
                // Columns added before the failure stay, so callers get a partial table and must
                // check _cMensajeError to notice.
                _cMensajeError = "Error en Crear_DtTable.\n\n" + loEx.Message;
                if (_lMostrarMensajes)
                {
                    MessageBox.Show(_cMensajeError,
                        "Mensaje dE EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return dtTable;
        }


        // Create a DataTable from a specific array but with null property for each column.
        public static System.Data.DataTable _Crear_DtTable_Nulls(Object[,] tastruc)
        {
            // Same descriptor layout and error handling as _Crear_DtTable. Only the default values
            // differ.
            int lnCo = 0, lnElementos = 0;
            string lcTipo = String.Empty;

            DataColumn lco;
            DataTable dtTable = new DataTable();

            // Check if the array passed to the function has 2 rank of dimension.
            if (tastruc.Rank != 2)
            {
                if (_lMostrarMensajes)
                {
                    MessageBox.Show("La matriz pasada como parámetro a Crar_DtTable no es de dos dimensiones.",
                        "Mensaje de EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return dtTable;
            }

            try
            {
                lnElementos = tastruc.GetLength(0);

                // Create the DataTable columns
                for (lnCo = 0; lnCo < lnElementos; lnCo++)
                {
                    lco = new DataColumn();

                    lcTipo = ((String)tastruc[lnCo, 1]).ToUpper().Trim();
                    if (lcTipo == "BYTE" ||
                        lcTipo == "BOOLEAN" ||
                        lcTipo == "INT" ||
                        lcTipo == "DECIMAL" ||
                        lcTipo == "STRING" ||
                        lcTipo == "DATETIME")
                    {
                        lco.ColumnName = Convert.ToString(tastruc[lnCo, 0]).Trim().ToLower();
                        lco.Caption = Convert.ToString(tastruc[lnCo, 0]).Trim();

                        lco.AllowDBNull = ((String)tastruc[lnCo, 3]).ToUpper().Trim() == "Y" ? true : false;

                        lco.ReadOnly = false;
                        lco.Unique = false;

                        switch (lcTipo)
                        {
                            case "STRING":
                                lco.DataType = System.Type.GetType("System.String");
                                lco.DefaultValue = "";
                                lco.MaxLength = (Int32)tastruc[lnCo, 2];
                                break;
                            case "DECIMAL":
                                lco.DataType = System.Type.GetType("System.Decimal");
                                // DECIMAL, BYTE and INT columns get a null default here where
                                // _Crear_DtTable uses zero, so new rows do not start with 0 in
                                // them.
                                lco.DefaultValue = null;
                                break;
                            case "BYTE":
                                lco.DataType = System.Type.GetType("System.Byte");
                                lco.DefaultValue = null;
                                break;
                            case "INT":
                                lco.DataType = System.Type.GetType("System.Int32");
                                lco.DefaultValue = null;
                                break;
                            case "DATETIME":
                                lco.DataType = System.Type.GetType("System.DateTime");
                                lco.DefaultValue = null;
                                break;
                            case "BOOLEAN":
                                lco.DataType = System.Type.GetType("System.Boolean");
                                // BOOLEAN keeps false and STRING keeps "" as defaults, as in
                                // _Crear_DtTable.
                                lco.DefaultValue = false;
                                break;
                        }

                        dtTable.Columns.Add(lco);
                    }
                    else
                    {
                        // The message text is identical to _Crear_DtTable's, so _cMensajeError
                        // does not show which builder failed.
                        _cMensajeError = "Error en Crear_DtTable.\n\nSe pasó un tipo de columna incorrecto (lc_tipo=" + lcTipo + ")";
                        if (_lMostrarMensajes)
                        {
                            MessageBox.Show(_cMensajeError,
                                "Mensaje dE EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                _cMensajeError = "Error en Crear_DtTable.\n\n" + eX.Message;
                if (_lMostrarMensajes)
                {
                    MessageBox.Show(_cMensajeError,
                        "Mensaje dE EW_GLOBAL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return dtTable;
        }


        //+ tdtPrimero - Origin DataTable + tdtSegundo - Rows in that DataTable.
        /// <summary>
        /// Add the rows of the secont table to the first one
        /// </summary>
        /// <param name="tdtPrimero">Primer data table a unir</param>
        /// <param name="tdtSegundo">Segundo data table a unir</param>
        public static bool SQLUnionDatatable(ref System.Data.DataTable tdtPrimero, DataTable tdtSegundo)
        {
            // Si las dos tener la misma estructura
            if (DBfunctions.SQLCompareDatatable(tdtPrimero, tdtSegundo) == false)
            {
                // tdtPrimero is left untouched when the structures differ.
                return false;
            }

            //Clonar la misma estructura.
            DataColumn[] _DcCol = new DataColumn[tdtPrimero.Columns.Count];
            for (int i = 0; i < tdtPrimero.Columns.Count; i++)
            {
                _DcCol[i] = new DataColumn(tdtPrimero.Columns[i].ColumnName, tdtPrimero.Columns[i].DataType);
            }

            //Leer los registros del segundo Datatable
            foreach (DataRow _drCopy in tdtSegundo.Rows)
            {
                //Añadir los registros del segundo datatable al primero
                tdtPrimero.LoadDataRow(_drCopy.ItemArray, true);
            }

            // Each row of tdtSegundo was loaded above by ItemArray, so values land by column
            // position. The true argument accepts changes, leaving loaded rows Unchanged. If
            // tdtPrimero has a primary key, a row whose key already exists updates that row
            // instead of adding another.
            tdtPrimero.EndLoadData();

            return true;
        }


        // Indican whether the properties Rows of two DataTables are the same.
        public static bool SQLCompareRowsDatatable(DataTable tdtDatos1, DataTable tdtDatos2)
        {
            // Comparing row counts first is the cheapest check and avoids the column scan for
            // tables of different sizes.
            if (tdtDatos1.Rows.Count != tdtDatos2.Rows.Count)
            {
                return false;
            }

            // Si las dos tener la misma estructura.
            if (SQLCompareDatatable(tdtDatos1, tdtDatos2) == false)
            {
                return false;
            }

            for (int i = 0; i < tdtDatos1.Rows.Count; i++)
            {
                for (int j = 0; j < tdtDatos1.Columns.Count; j++)
                {
                    // Rows are compared by index, so the same rows in a different order give
                    // false. Object.Equals treats two DBNull.Value cells as equal.
                    if (!Object.Equals(tdtDatos1.Rows[i][j], tdtDatos2.Rows[i][j]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }


        // Comparing that the 2 DataTables have the same structure.
        public static bool SQLCompareDatatable(DataTable tabla1, DataTable tabla2)
        {
            Boolean lx = false;

            // Two tables with no columns skip the loop below and return false from here, so they
            // never compare as equal.
            if (tabla1.Columns.Count != tabla2.Columns.Count)
            {
                return lx;
            }

            // Each column of tabla1 must find a column in tabla2 with the same caption at the same
            // ordinal. A caption defaults to the column name when it was never set. For example,
            // columns (id, nombre) against (nombre, id) fail on "id": it is found at ordinal 1
            // instead of 0.
            foreach (DataColumn _loCol1 in tabla1.Columns)
            {
                lx = false;
                foreach (DataColumn _loCol2 in tabla2.Columns)
                {
                    // The inner loop stops at the first caption match, so a duplicate caption in
                    // tabla2 is judged only by its first occurrence.
                    if (_loCol1.Caption == _loCol2.Caption)
                    {
                        if ((_loCol1.Ordinal == _loCol2.Ordinal) &&
                            (_loCol1.GetType() == _loCol2.GetType()))
                        {
                            lx = true;
                            break;
                        }
                        else
                        {
                            lx = false;
                            break;
                        }
                    }
                }
                // Salida anticipada del bucle principal cuando no se ha encontrado una igualdad
                if (!lx) break;
            }

            return lx;
        }


        // Dispose a DataTable that was passed as parameter.
        public static void _DisposeDatatable(DataTable tdtDatatable)
        {
            if (tdtDatatable != null && tdtDatatable.Rows != null)
            {
                tdtDatatable.Rows.Clear();

                // Constraints are cleared before the columns they refer to.
                if (tdtDatatable.Constraints != null && tdtDatatable.Constraints.Count > 0)
                    tdtDatatable.Constraints.Clear();

                tdtDatatable.Columns.Clear();
                // The table is emptied and disposed in place, so the caller's reference points to
                // an empty table afterwards.
                tdtDatatable.Dispose();
            }
        }
    }
}
