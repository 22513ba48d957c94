using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace CallaBex.S50.Extensions
{
    /// <summary>
    /// Test-data helpers for DataTable: fill a table from a delimited file, or rebuild a column
    /// schema (one row per column) from a CREATE TABLE script.
    /// </summary>
    public static class ExtensionsDataTable
    {
        /// <summary>
        /// Reads the first line as column names and the rest as data rows. Cell types are inferred
        /// per cell: int first, then DateTime, otherwise string. An empty cell or the text NULL
        /// becomes DBNull.
        /// </summary>
        public static void ImportCSV(this DataTable dataTable, string csvFile, string separator = ";", bool hasFieldsEnclosedInQuotes = true, bool primeraFilaDatos = true)
        {
            // Becomes true once the first data row is added. A DataColumn's DataType can only be
            // changed while the table has no rows, so types are set only from that first row.
            bool isIni = false;
            // Any exception is swallowed here, so a bad file can leave the table partly filled,
            // with some columns and rows already added.
            try
            {
                using (TextFieldParser csvReader = new TextFieldParser(csvFile))
                {
                    // The separator defaults to ";", not ",".
                    csvReader.SetDelimiters(new string[] { separator });
                    csvReader.HasFieldsEnclosedInQuotes = hasFieldsEnclosedInQuotes;

                    //La primera fila del CSV es el nombre de la columna
                    foreach (string column in csvReader.ReadFields())
                    {
                        DataColumn dataColumn;
                        dataColumn = new DataColumn(column);
                        // Columns must accept DBNull because empty and NULL cells are stored as
                        // DBNull.
                        dataColumn.AllowDBNull = true;
                        dataTable.Columns.Add(dataColumn);
                    }
                    //De la primera fila de datos del CSV identificamos el tipo de datos por columna, ya que en el SGBD la definición de las columnas 
                    //puede ser diferente (e.g. si no se informa algún campo el CSV no lo trae pero la tabla del S50 puede definir campos not null por defecto)
                    //a su vez, si fuera el caso y todos los campos de la columna fueran nulos quedarían como cadena, pero ya no es un problema porque
                    //insertaremos null.
                    while (!csvReader.EndOfData)
                    {
                        string[] fieldData = csvReader.ReadFields();
                        List<object> fieldDataToInsert = new List<object>();

                        for (int i = 0; i <= fieldData.Length - 1; i++)
                        {
                            // int is tried before DateTime, so a cell like "2024" becomes an int
                            // rather than a date. DateTime.TryParse uses the current culture.
                            if (int.TryParse(fieldData[i].ToString(), out int num))
                            {
                                fieldDataToInsert.Add(num);
                                if (isIni == false)
                                {
                                    // Setting the type from the first row means this column then
                                    // only accepts int values in later rows.
                                    dataTable.Columns[i].DataType = typeof(int);
                                }
                            }
                            else
                            {
                                if (DateTime.TryParse(fieldData[i].ToString(), out DateTime date))
                                {
                                    fieldDataToInsert.Add(date);
                                    if (isIni == false)
                                    {
                                        dataTable.Columns[i].DataType = typeof(DateTime);
                                    }
                                }
                                else
                                {
                                    if (fieldData[i].ToString() == "" || fieldData[i].ToString() == "NULL")
                                        fieldDataToInsert.Add(DBNull.Value);
                                    else
                                        fieldDataToInsert.Add(fieldData[i]);
                                }
                            }
                        }
                        // Values go in by position, so a row's field count must not exceed the
                        // number of header columns.
                        dataTable.Rows.Add(fieldDataToInsert.ToArray());
                        isIni = true;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Looks for the script under &lt;current
        /// dir&gt;/CallaBex.S50.SSDT.&lt;DataBase&gt;/dbo/Tables/&lt;sqlFilePath&gt;. For example,
        /// DataBase "X" and "T.sql" resolve to ...\CallaBex.S50.SSDT.X\dbo\Tables\T.sql. The current
        /// directory is the test output folder, not the solution root.
        /// </summary>
        public static void ImportSchemaFromScript(this DataTable dataTable, string DataBase, string sqlFilePath)
        {
            string solutionDirectory = Directory.GetCurrentDirectory();
            string solutionFolder = Path.Combine(solutionDirectory, "CallaBex.S50.SSDT." + DataBase);
            string path = Path.Combine(solutionFolder, "dbo", "Tables", sqlFilePath);
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("SQL file not found: " + path);
            }

            string sqlContent = File.ReadAllText(path);
            ImportFromScript(dataTable, sqlContent);
        }

        /// <summary>
        /// Replaces the table's columns with an INFORMATION_SCHEMA.COLUMNS-like layout and adds one
        /// row per parsed column. Any parsing error is rethrown as InvalidOperationException with
        /// the original as inner exception.
        /// </summary>
        private static void ImportFromScript(this DataTable dataTable, string sqlContent)
        {
            try
            {
                // Clear existing data
                dataTable.Columns.Clear();
                SetupSchemaColumns(dataTable);

                // Parse the CREATE TABLE statement
                TableInfo tableInfo = ParseCreateTableStatement(sqlContent);

                // Add column information to the DataTable
                int ordinalPosition = 1;
                foreach (ColumnInfo col in tableInfo.Columns)
                {
                    DataRow row = dataTable.NewRow();
                    row["column_name"] = col.Name;
                    row["data_type"] = col.DataType.ToLower();
                    row["is_nullable"] = col.IsNullable ? "YES" : "NO";
                    // If no length is given, text gets int.MaxValue (2147483647) and ntext gets
                    // 1073741823, which is half of that because each character takes two bytes.
                    // Other types get DBNull.
                    row["character_maximum_length"] = col.MaxLength ?? (col.DataType.ToLower() == "text" ? int.MaxValue : (col.DataType.ToLower() == "ntext" ? 1073741823 : (object)DBNull.Value));
                    row["column_default"] = !string.IsNullOrEmpty(col.DefaultValue) ? col.DefaultValue : DBNull.Value;
                    row["numeric_precision"] = col.NumericPrecision ?? (object)DBNull.Value;
                    row["numeric_scale"] = col.NumericScale ?? (object)DBNull.Value;
                    // Ordinal position is 1-based and follows the order of the columns in the
                    // script. Skipped constraints do not use up a number.
                    row["ordinal_position"] = ordinalPosition++;
                    row["collation_name"] = !string.IsNullOrEmpty(col.Collation) ? col.Collation : DBNull.Value;

                    dataTable.Rows.Add(row);
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Error parsing SQL CREATE TABLE statement: " + ex.Message, ex);
            }
        }

        private static void SetupSchemaColumns(DataTable dataTable)
        {
            dataTable.Columns.Add("column_name", typeof(string));
            dataTable.Columns.Add("data_type", typeof(string));
            dataTable.Columns.Add("is_nullable", typeof(string));
            dataTable.Columns.Add("character_maximum_length", typeof(int));
            dataTable.Columns.Add("column_default", typeof(string));
            dataTable.Columns.Add("numeric_precision", typeof(int));
            dataTable.Columns.Add("numeric_scale", typeof(int));
            dataTable.Columns.Add("ordinal_position", typeof(int));
            dataTable.Columns.Add("collation_name", typeof(string));
        }

        /// <summary>
        /// Comments are stripped before whitespace is collapsed. Otherwise a "--" comment would run
        /// to the end of the single joined line and swallow the rest of the script.
        /// </summary>
        private static TableInfo ParseCreateTableStatement(string sqlContent)
        {
            TableInfo tableInfo = new TableInfo();

            // Remove comments and normalize the SQL
            sqlContent = RemoveComments(sqlContent);

            // Clean up the content
            sqlContent = Regex.Replace(sqlContent, @"\s+", " ").Trim();

            // Extract table name from CREATE TABLE statement
            Match tableNameMatch = Regex.Match(sqlContent,
                @"CREATE\s+TABLE\s+(?:\w+\.)?(?:\[)?(\w+)(?:\])?",
                RegexOptions.IgnoreCase);

            if (tableNameMatch.Success)
            {
                tableInfo.TableName = tableNameMatch.Groups[1].Value;
            }

            // Extract column definitions section (between the outermost parentheses following CREATE TABLE)
            Match tableDefMatch = Regex.Match(sqlContent,
                @"CREATE\s+TABLE[^(]+\(\s*(.*?)\s*\)\s*(?:GO|$)",
                RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (!tableDefMatch.Success)
            {
                throw new InvalidOperationException("Could not find column definitions in CREATE TABLE statement");
            }

            string columnsSection = tableDefMatch.Groups[1].Value;

            // Parse individual column definitions
            var columns = ParseColumnDefinitions(columnsSection);
            tableInfo.Columns.AddRange(columns);

            return tableInfo;
        }

        private static List<ColumnInfo> ParseColumnDefinitions(string columnSection)
        {
            var columns = new List<ColumnInfo>();

            // Split columns while respecting parentheses and brackets
            var columnDefinitions = SplitColumnDefinitions(columnSection);

            foreach (string columnDef in columnDefinitions)
            {
                string trimmedDef = columnDef.Trim();

                // Skip constraint definitions
                if (IsConstraintDefinition(trimmedDef)) continue;

                var columnInfo = ParseSingleColumnDefinition(trimmedDef);
                if (columnInfo != null)
                {
                    columns.Add(columnInfo);
                }
            }

            return columns;
        }

        /// <summary>
        /// Splits on commas only at nesting depth zero, so "decimal(5,2)" and "[a,b]" stay in one
        /// definition. The comma that splits is dropped; every other character is kept.
        /// </summary>
        private static List<string> SplitColumnDefinitions(string columnSection)
        {
            var definitions = new List<string>();
            var current = new StringBuilder();
            int parenthesesCount = 0;
            int bracketCount = 0;

            for (int i = 0; i < columnSection.Length; i++)
            {
                char c = columnSection[i];

                if (c == '(')
                {
                    parenthesesCount++;
                }
                else if (c == ')')
                {
                    parenthesesCount--;
                }
                else if (c == '[')
                {
                    bracketCount++;
                }
                else if (c == ']')
                {
                    bracketCount--;
                }
                else if (c == ',' && parenthesesCount == 0 && bracketCount == 0)
                {
                    definitions.Add(current.ToString());
                    current.Clear();
                    continue;
                }

                current.Append(c);
            }

            // A trailing comma produces no empty last entry.
            if (current.Length > 0)
            {
                definitions.Add(current.ToString());
            }

            return definitions;
        }

        /// <summary>
        /// Only named table constraints ("CONSTRAINT ...") are skipped. An unnamed "PRIMARY KEY
        /// (...)" reaches the column parser, which returns null for it unless it happens to match
        /// the pattern.
        /// </summary>
        private static bool IsConstraintDefinition(string definition)
        {
            return Regex.IsMatch(definition, @"^\s*CONSTRAINT\s+", RegexOptions.IgnoreCase);
        }

        private static ColumnInfo ParseSingleColumnDefinition(string columnDef)
        {
            // Pattern to match column definitions like:
            // [column_name] data_type(precision,scale) COLLATE collation_name NOT NULL
            // [column_name] datetime2(7) COLLATE collation_name NULL
            // [column_name] binary(16) NOT NULL (without collation)
            // [column_name] int NULL

            var pattern = @"^\s*(?:\[)?(\w+)(?:\])?\s+(\w+)(?:\(([^)]+)\))?\s*(?:COLLATE\s+(\S+))?\s*(?:CONSTRAINT\s+\S+\s+DEFAULT\s+(NULL|'[^']*'|[^N\s]+(?:\([^)]*\))?|\w+\(\)))?\s*(?:IDENTITY\s*(?:\([^)]*\))?\s*)?(?:(NOT\s+)?NULL|$)";
            var match = Regex.Match(columnDef, pattern, RegexOptions.IgnoreCase);

            if (!match.Success)
            {
                // Try alternative pattern for columns without constraint names
                var altPattern = @"^\s*(?:\[)?(\w+)(?:\])?\s+(\w+)(?:\(([^)]+)\))?\s*(?:COLLATE\s+(\S+))?\s*(?:DEFAULT\s+(NULL|'[^']*'|[^N\s]+(?:\([^)]*\))?|\w+\(\)))?\s*(?:IDENTITY\s*(?:\([^)]*\))?\s*)?(?:(NOT\s+)?NULL|$)";
                match = Regex.Match(columnDef, altPattern, RegexOptions.IgnoreCase);

                if (!match.Success)
                {
                    return null;
                }
            }

            var columnInfo = new ColumnInfo
            {
                Name = match.Groups[1].Value,
                DataType = match.Groups[2].Value.ToLower(),
                IsNullable = !match.Groups[6].Success
            };

            // Handle data type parameters (precision, scale, length)
            if (match.Groups[3].Success)
            {
                string typeParams = match.Groups[3].Value;
                // "5,2" gives precision 5 and scale 2. "max" fails TryParse, so nvarchar(max) is
                // left with no length.
                if (typeParams.Contains(","))
                {
                    // Numeric type with precision and scale (e.g., decimal(5,2))
                    string[] parts = typeParams.Split(',');
                    if (int.TryParse(parts[0].Trim(), out int precision))
                    {
                        columnInfo.NumericPrecision = precision;
                    }

                    if (parts.Length > 1 && int.TryParse(parts[1].Trim(), out int scale))
                    {
                        columnInfo.NumericScale = scale;
                    }
                }
                else
                {
                    // Single parameter - could be length for datetime2 or max length for varchar
                    if (int.TryParse(typeParams, out int param))
                    {
                        // A single number is a length for character types and a precision for
                        // anything else, e.g. datetime2(7) gives precision 7.
                        if (IsCharacterType(columnInfo.DataType))
                        {
                            columnInfo.MaxLength = param;
                        }
                        else
                        {
                            columnInfo.NumericPrecision = param;
                        }
                    }
                }
            }

            // Set default values for types that don't have explicit precision
            // These are common SQL Server defaults for specific data types
            if (columnInfo.DataType == "int")
            {
                // For int, GetSchema typically returns 10 for numeric precision regardless of explicit definition
                if (!columnInfo.NumericPrecision.HasValue)
                {
                    // Only applied when no precision was parsed, to match what GetSchema reports
                    // for int (10,0).
                    columnInfo.NumericPrecision = 10;
                    columnInfo.NumericScale = 0;
                }
            }

            if (IsDateTimeType(columnInfo.DataType))
            {
                // For smalldatetime, GetSchema returns specific format: 16,0
                // For datetime, GetSchema returns specific format: 23,3
                if (columnInfo.DataType == "smalldatetime")
                {
                    columnInfo.NumericPrecision = 16;
                    columnInfo.NumericScale = 0;
                }
                else if (columnInfo.DataType == "datetime")
                {
                    columnInfo.NumericPrecision = 23;
                    columnInfo.NumericScale = 3;
                }
            }

            // Handle collation
            if (match.Groups[4].Success)
            {
                columnInfo.Collation = match.Groups[4].Value;
            }

            // Handle default value: clean up quotes and special cases
            if (match.Groups[5].Success)
            {
                string defaultValue = match.Groups[5].Value.Trim();

                // Clean up the default value for SQL Server INFORMATION_SCHEMA format
                if (defaultValue.ToUpper() == "NULL")
                {
                    // Mirrors how SQL Server reports defaults: a NULL default appears as "(NULL)".
                    columnInfo.DefaultValue = "(NULL)";
                }
                else
                {
                    // Remove any existing outer parentheses first
                    if (defaultValue.StartsWith("(") && defaultValue.EndsWith(")"))
                    {
                        // Peels one outer pair of parentheses, e.g. "(0)" becomes "0", before the
                        // value is re-wrapped below.
                        defaultValue = defaultValue.Substring(1, defaultValue.Length - 2);
                    }

                    // Remove outer quotes if present
                    bool isQuoted = false;
                    if (defaultValue.StartsWith("'") && defaultValue.EndsWith("'") && defaultValue.Length > 2)
                    {
                        defaultValue = defaultValue.Substring(1, defaultValue.Length - 2);
                        isQuoted = true;
                    }

                    // Format for SQL Server INFORMATION_SCHEMA
                    if (!isQuoted && Regex.IsMatch(defaultValue, @"^\w+\(\)$", RegexOptions.IgnoreCase))
                    {
                        // Function calls: (getdate()), (newid()), etc.
                        columnInfo.DefaultValue = "(" + defaultValue.ToLower() + ")";
                    }
                    else if (!isQuoted && int.TryParse(defaultValue, out int numeric))
                    {
                        // Numeric values: ((0))
                        columnInfo.DefaultValue = "((" + defaultValue + "))";
                    }
                    else
                    {
                        // String values: ('value') - the parentheses are part of the default value format
                        columnInfo.DefaultValue = "(" + (isQuoted ? "'" + defaultValue + "'" : defaultValue) + ")";
                    }
                }
            }

            return columnInfo;
        }

        private static bool IsCharacterType(string dataType)
        {
            return dataType == "char" || dataType == "varchar" || dataType == "nchar" ||
                   dataType == "nvarchar" || dataType == "text" || dataType == "ntext";
        }

        private static bool IsDateTimeType(string dataType)
        {
            return dataType == "datetime" || dataType == "smalldatetime" || dataType == "date" ||
                   dataType == "time" || dataType == "datetime2";
        }

        private static string RemoveComments(string sql)
        {
            // Remove SQL comments
            sql = Regex.Replace(sql, @"--.*$", "", RegexOptions.Multiline);
            sql = Regex.Replace(sql, @"/\*.*?\*/", "", RegexOptions.Singleline);
            return sql;
        }

        // Helper classes
        private class TableInfo
        {
            public string TableName { get; set; }
            public List<ColumnInfo> Columns { get; set; } = new List<ColumnInfo>();
        }

        private class ColumnInfo
        {
            public string Name { get; set; }
            public string DataType { get; set; }
            public int? MaxLength { get; set; }
            public string DefaultValue { get; set; }
            public int? NumericPrecision { get; set; }
            public int? NumericScale { get; set; }
            public string Collation { get; set; }
            /// <summary>
            /// Starts as nullable. The parser always sets it from whether "NOT" was present.
            /// </summary>
            public bool IsNullable { get; set; } = true;
        }
    }
}
