/*
 * Loads import-guide definitions and reads CSV or Excel files into string DataTables ready for
 * import. cargarPlantilla reads the guide's PLINTER_D rows and fills the caller's InfoFields list,
 * one entry per row that _LoadImportacion accepts, with column type, width, rule and default taken
 * from the metadata helpers at the end of the class. The first leerFichero overload then applies
 * those entries by position to every data row through ComprobacionesEspeciales. Before parsing,
 * both overloads flatten in-field line breaks into a temporary copy via ReplaceCRorLF, which reads
 * the separator field set just before. cargarPlantilla must run first when codigoGuia is needed by
 * LoadPlinter_D1 or obtenerInfoCampo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using brinoria.db;

using brinoria.listados.Clases;
using System.IO;
using brinoria.ewbase.Clases;
using brinoria.ewbase;
using System.Data.OleDb;
using brinoria.@global;
using gardenix.idatos.Negocio.Mantes;
using brinoria.@global.Diccionarios;
using gardenix.idatos.DataAccess.Interfaz;
using brinoria.@global.DependencyInjection;

namespace gardenix.idatos.Negocio.Clases
{
    public class CargarDatos
    {
        /// <summary>
        /// Read once per instance from the global variables; cargarPlantilla substitutes it for
        /// "{0}" in template field names shown in the grid.
        /// </summary>
        private string _cIva = EW_GLOBAL._GetVariable("wc_iva").ToString();
        public string FileCSV = "";
        /// <summary>
        /// Header names for the CSV being read: the first line's fields, or generated
        /// single-character names when the first line is data. The first leerFichero overload
        /// treats its length as the field count every later line must match.
        /// </summary>
        private string[] cabecerasCSV;
        /// <summary>
        /// Template rows of the current guide, loaded by cargarPlantilla; each row becomes at most
        /// one InfoFields entry.
        /// </summary>
        public DataTable dtPlinter_D;
        /// <summary>
        /// Refilled by LoadPlinter_D1 with the PLINTER_D1 rows of codigoGuia; cargarPlantilla
        /// filters it by ID_RELA for detail columns.
        /// </summary>
        public DataTable dtPlinter_D1;

        /// <summary>
        /// Resolved only by the parameterless constructor, so instanciarPlinter_d needs an instance
        /// built that way.
        /// </summary>
        private ICargarDatosDA _cargarDatosDA;

        /// <summary>
        /// Reused for every template row: _LoadImportacion loads one row into its properties, which
        /// cargarPlantilla reads before moving to the next row.
        /// </summary>
        public plinter_d loPlinter_D = new plinter_d();

        /// <summary>
        /// Static, so every instance shares it: the first leerFichero overload sets it to the
        /// source path with "_no_importados" added before the extension and deletes any file
        /// already there.
        /// </summary>
        public static string CSVOutFile = "";
        /// <summary>
        /// Static raw text of the header line, or empty when the first line is data; overwritten by
        /// each CSV read.
        /// </summary>
        public static string lineHeader = "";
        /// <summary>
        /// Field catalogue refreshed on each _NombreDetalle call through _ObtenerCamposTipoDato.
        /// </summary>
        public DataTable _dbCamposTipoDato;
        /// <summary>
        /// Set by cargarPlantilla; LoadPlinter_D1 and obtenerInfoCampo (for field 50042) query with
        /// this code.
        /// </summary>
        public string codigoGuia = string.Empty;
        /// <summary>
        /// Copied from the guide's CSV configuration. When true the first line is taken as headers
        /// and skipped; when false cargarPlantilla also adds grid columns and line names from the
        /// template.
        /// </summary>
        public bool primeraFilaDatos = true;

        /// <summary>
        /// Field delimiter; both leerFichero overloads overwrite it from the guide before
        /// ReplaceCRorLF reads it. The CSV branches split with Convert.ToChar, so it must be
        /// exactly one character there or a FormatException is thrown.
        /// </summary>
        public string separator = ";";

        /// <summary>
        /// Creates empty working tables and resolves the data-access service; the template tables
        /// are replaced later by cargarPlantilla and LoadPlinter_D1.
        /// </summary>
        public CargarDatos()
        {
            dtPlinter_D = new DataTable();
            _dbCamposTipoDato = new DataTable();
            dtPlinter_D1 = new DataTable();
            _cargarDatosDA = DependencyInjector.Instance.Retrieve<ICargarDatosDA>();
        }

        /// <summary>
        /// Field initialisers still run (_cIva, loPlinter_D, separator), but the DataTables and
        /// _cargarDatosDA stay null, so only members that do not touch them are usable on such an
        /// instance.
        /// </summary>
        public CargarDatos(Boolean b)
        {
            // Para XML le pasamos algo distinto para que no pase por el constructor actual.
        }
        #region CSV-EXCEL

        /// <summary>
        /// Fills dtGrid from a spreadsheet. The boolean returned by the import is not checked, so a
        /// missing file or missing Excel support shows its own message and dtGrid is still
        /// returned; only an exception here shows a message and returns null.
        /// </summary>
        public DataTable leerFicheroExcel(string cFileExcel, DataTable dtGrid)
        {
            try
            {
                _ImportExcel2DataTable(cFileExcel, ref dtGrid);
            }
            catch (Exception _exc)
            {
                idatosConfig._MessageBox("Se ha producido error al obtener los datos del fichero " + _exc.Message, "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return null;
            }
            return dtGrid;
        }

        /// <summary>
        /// Validates the path before importing: blank or non-existent paths show a message and
        /// return false without touching ldImport. Exceptions from the import are shown and turned
        /// into false.
        /// </summary>
        public static bool _ImportExcel2DataTable(string filePath, ref DataTable ldImport)
        {
            bool b = true;

            if (string.IsNullOrWhiteSpace(filePath))
            {
                idatosConfig._MessageBox("Es necesario un fichero válido.", "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (!File.Exists(filePath))
            {
                idatosConfig._MessageBox("El fichero no existe.", "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            try
            {
                b = ImportarFicheroExcel(filePath, ref ldImport);
            }
            catch (Exception ex)
            {
                b = false;
                idatosConfig._MessageBox(ex.Message, "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return b;
        }

        /// <summary>
        /// Reads a CSV or Excel file into a string table whose columns come from the headers,
        /// checking every data row against InfoFields in column order. Each kept row is also copied
        /// as raw text into dtCSVLines, so the two tables stay row-aligned. Returns null when a row
        /// has a field count different from the header or fails ComprobacionesEspeciales; an
        /// IOException is logged and shown, and whatever dtCSV holds at that point is returned.
        /// </summary>
        public DataTable leerFichero(string cFileCSV, DataTable dtGrid, string cCodigoGuia, List<stInfoFields> InfoFields, ref DataTable dtCSVLines)

        {
            plinter_c loConfCSV = new plinter_c(cCodigoGuia);

            CSVConfig _ConfiguraCSV = loConfCSV._ObtenerConfiguracionCSV();


            // The separator must be set before ReplaceCRorLF runs, because that method counts
            // separator bytes to tell where a record ends.
            if (_ConfiguraCSV._DelimitadorTabulador)
                separator = '\t'.ToString();
            else
                separator = _ConfiguraCSV._DelimitadorCaracter;

            DataTable dtCSV = new DataTable();

            // The LINE column is created once, so the same dtCSVLines can be passed to several
            // reads.
            if (!dtCSVLines.Columns.Contains("LINE"))
            {
                DataColumn dcLINE = new DataColumn("LINE", typeof(System.String));
                dtCSVLines.Columns.Add(dcLINE);
            }

            //Comprobación de que el formato de fichero sea el correcto
            string FileExt = Path.GetExtension(cFileCSV).ToLower();

            string cFilePathTrans;
            int iCampos;
            try
            {
                string cFilePath = cFileCSV;
                // The "_no_importados" file is only named and cleared here; it is not written in
                // this method.
                CSVOutFile = Path.Combine(Path.GetDirectoryName(cFileCSV), Path.GetFileNameWithoutExtension(cFileCSV));
                CSVOutFile = CSVOutFile + "_no_importados" + FileExt;
                if (File.Exists(CSVOutFile))
                    File.Delete(CSVOutFile);

                // Temporary flattened copy next to the source file, e.g. C:\in\datos.csv becomes
                // C:\in\datos_transform.csv; FileDelete removes it on every normal exit.
                cFilePathTrans = Path.Combine(Path.GetDirectoryName(cFilePath), Path.GetFileNameWithoutExtension(cFilePath)) + "_transform" + FileExt;
                string cFilePathTrans2 = (Path.Combine(Path.GetDirectoryName(cFilePath), Path.GetFileNameWithoutExtension(cFilePath))) + "_transform2" + FileExt;

                StreamReader din = new StreamReader(cFilePath, System.Text.Encoding.Default);
                // The field count comes from the first raw line. Split uses every character of
                // separator, and an empty file still gives 1. Example: "a;b;c" gives 3, which
                // ReplaceCRorLF uses to decide which line breaks end a record.
                iCampos = (din.ReadLine() ?? string.Empty).Split(separator.ToCharArray()).Count();
                din.Close();

                // The transformed copy is produced before the extension check, so it is also
                // created and deleted for spreadsheet files.
                ReplaceCRorLF(cFilePath, cFilePathTrans, "\r", " ",iCampos);
                string[] ficheros = { cFilePathTrans };

                // Spreadsheet branch: the file is read through OLE DB or ImportExcel rather than
                // as text, and each row is rebuilt as a string array shaped like a CSV line.
                if (FileExt == ".xls" || FileExt == ".xlsx")
                {
                    dtGrid = leerFicheroExcel(cFileCSV, dtGrid);
                    string[] camposDatos = { };
                    string cfila = string.Empty;
                    bool LoadColumnas = true;
                    bool sumar = false;
                    // Columns are created from the first row's table schema. Duplicate upper-cased
                    // names get a suffix from one counter shared by all duplicates: X, X, Y, Y
                    // becomes X, X1, Y, Y2.
                    foreach (DataRow pRow in dtGrid.Rows)
                    {
                        if (LoadColumnas)
                        {
                            int Repetidos = 0;
                            for (int i = 0; i < dtGrid.Columns.Count; i++)
                            {
                                DataColumn col = new DataColumn(dtGrid.Columns[i].ColumnName.ToUpper(), typeof(System.String));
                                if (!dtCSV.Columns.Contains(Convert.ToString(col)))
                                {
                                    dtCSV.Columns.Add(col);
                                }
                                else
                                {
                                    Repetidos += 1;
                                    dtCSV.Columns.Add(col + Convert.ToString(Repetidos));
                                }
                            }
                            LoadColumnas = false;
                        }
                        sumar = false;
                        camposDatos = new string[dtGrid.Columns.Count];
                        cfila = string.Empty;
                        for (int i = 0; i < dtGrid.Columns.Count; i++)
                        {
                            // A row is kept only if at least one cell is non-blank; fully blank
                            // spreadsheet rows are skipped and never reach dtCSVLines.
                            sumar = sumar || !string.IsNullOrWhiteSpace(pRow[i].ToString());

                            camposDatos[i] = pRow[i].ToString();
                            // The raw copy always joins cells with ";" plus a trailing ";",
                            // whatever the configured separator: cells "1" and "x" give "1;x;".
                            cfila = cfila + pRow[i].ToString() + ";";
                        }
                        if (sumar)
                        {
                            // Informamos tabla temporal con líneas originales
                            DataRow drLine = dtCSVLines.NewRow();
                            drLine["LINE"] = cfila;
                            dtCSVLines.Rows.Add(drLine);

                            DataRow drCSV = dtCSV.NewRow();

                            // A failed check aborts the whole read: the temporary copy is deleted
                            // and null is returned, discarding rows already added.
                            if (ComprobacionesEspeciales(InfoFields, dtCSV, camposDatos, drCSV) == false)
                            {
                                FileDelete(ficheros);
                                return null;
                            }
                            dtCSV.Rows.Add(drCSV);
                        }
                    }
                }
                else
                {
                    //Leer fichero CSV y añadirlo a un DataTable
                    StreamReader sr = new StreamReader(cFilePathTrans, System.Text.Encoding.Default);
                    string inputLine = string.Empty;

                    int Counter = 0;
                    while ((inputLine = sr.ReadLine()) != null)
                    {
                        //con esta variable posteriormente se comprueba el campo vacio y se descarta la línea
                        string[] camposDatos = inputLine.Split(Convert.ToChar(separator));

                        // Informamos tabla temporal con líneas originales
                        DataRow drLine = dtCSVLines.NewRow();
                        drLine["LINE"] = inputLine;
                        // The header line is not copied to dtCSVLines, keeping its rows aligned
                        // with the data rows of dtCSV.
                        if (Counter != 0 || !_ConfiguraCSV._PrimeraFilaDatos)
                            dtCSVLines.Rows.Add(drLine);

                        // The first line fixes the column set: it supplies the header names, or,
                        // when it is data, only their count.
                        if (Counter++ == 0)  // //Añado el nº de columnas necesario al datatable
                        {
                            if (_ConfiguraCSV._PrimeraFilaDatos)
                            {
                                cabecerasCSV = camposDatos;
                                lineHeader = inputLine;
                            }
                            else
                            {
                                lineHeader = "";
                                // Hay que generarla por que no se habrán cargado las cabeceras en la util
                                cabecerasCSV = new string[camposDatos.Length];
                                // Generated names are taken in order from these 62 characters, so
                                // a line with more than 62 fields makes Substring throw. ToUpper
                                // below makes the lowercase ones collide: field 27 ('a') becomes
                                // "A1" and field 28 ('b') becomes "B2".
                                string _columnString = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
                                for (int i = 0; i < camposDatos.Length; i++)
                                {
                                    cabecerasCSV[i] = _columnString.Substring(i, 1);
                                }
                            }
                            int Repetidos = 0;
                            foreach (string nomCol in cabecerasCSV)
                            {
                                DataColumn col = new DataColumn(nomCol.ToUpper(), typeof(System.String));
                                if (!dtCSV.Columns.Contains(Convert.ToString(col)))
                                {
                                    dtCSV.Columns.Add(col);
                                }
                                else
                                {
                                    Repetidos += 1;
                                    dtCSV.Columns.Add(col + Convert.ToString(Repetidos));
                                }
                            }
                            // With a header line nothing more is done for it; otherwise execution
                            // falls through and the first line is stored as data.
                            if (_ConfiguraCSV._PrimeraFilaDatos)
                                continue;
                        }

                        // Every record must have exactly as many fields as the header. Example:
                        // header "a;b;c" and line "1;2" give 2 against 3, so the read is abandoned
                        // with a message and null.
                        if (camposDatos.Length != cabecerasCSV.Length)
                        {
                            sr.Close();
                            dtCSV = new DataTable();
                            FileDelete(ficheros);
                            idatosConfig._MessageBox("El fichero CSV-EXCEL no está bien formado. No todas las filas tienen el mismo número de campos", "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return null;
                        }

                        DataRow row = dtCSV.NewRow();
                        if (ComprobacionesEspeciales(InfoFields, dtCSV, camposDatos, row) == false)
                        {
                            sr.Close();
                            FileDelete(ficheros);
                            return null;
                        }
                        dtCSV.Rows.Add(row);
                    }
                    sr.Close();
                }
                FileDelete(ficheros);
            }
            catch (IOException ex)
            {
                DB.Registrar_Error(ex);
                idatosConfig._MessageBox("Se ha producido el siguiente error al leer fichero: " + ex.Message, "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return dtCSV;
        }      
        
        /// <summary>
        /// Fills row column by column from camposDatos, using InfoFields at the same position to
        /// decide when an empty cell takes the template default. Returns false with a message when
        /// the table has more columns than InfoFields entries; otherwise true. The other branches,
        /// in order, handle an InformarCheck rule, field 1272 with default "000", field 8298 and
        /// field 8710.
        /// </summary>
        private bool ComprobacionesEspeciales(List<stInfoFields> InfoFields, DataTable dtCSV, string[] camposDatos, DataRow row)
        {
            int Counter = 0;
            foreach (DataColumn dr in dtCSV.Columns)
            {
                if (Counter >= InfoFields.Count)
                {
                    dtCSV = new DataTable();
                    idatosConfig._MessageBox("El fichero CSV-EXCEL no está bien formado." + Environment.NewLine + "Revise resultados", "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // With the InformarCheck rule an empty cell always takes the default, even though
                // a rule is present.
                if (!string.IsNullOrEmpty(InfoFields[Counter].regla) && InfoFields[Counter].regla == "InformarCheck")
                {
                    row[dr.ColumnName] = (string.IsNullOrEmpty(camposDatos[Counter]) && InfoFields.Count > Counter) ? InfoFields[Counter].valordefecto :
                           camposDatos[Counter];
                }
                else if (InfoFields[Counter].idCampo == 1272 && InfoFields[Counter].valordefecto.ToString().Trim() == "000")
                {
                    // For field 1272 with default "000", an empty cell with no rule stays empty
                    // instead of receiving "000".
                    row[dr.ColumnName] = (string.IsNullOrEmpty(camposDatos[Counter]) && InfoFields.Count > Counter && string.IsNullOrWhiteSpace(InfoFields[Counter].regla)) ? "" : camposDatos[Counter];
                }
                else if (InfoFields[Counter].idCampo == 8298)
                {
                    // Field 8298 is normalised to "Anual" or "Mensual". Recognised inputs
                    // (case-insensitive): ANUAL, FALSE, .F. give Anual; MENSUAL, TRUE, .T. give
                    // Mensual; any other non-empty text gives Anual. An empty cell with no rule
                    // gets "Mensual", or "Anual" when the default is ".F."; with a rule it gets
                    // "Anual".
                    string _defecto = "Mensual";
                    if (InfoFields[Counter].valordefecto.ToString().Trim() == ".F.") //Generarlo anual
                        _defecto = "Anual";

                    string _CampoTransl = "Anual";
                    if (!string.IsNullOrEmpty(camposDatos[Counter]))
                    {
                        if (camposDatos[Counter].ToString().ToUpper() == "ANUAL" || camposDatos[Counter].ToString().ToUpper() == "FALSE" || camposDatos[Counter].ToString().ToUpper() == ".F.")
                            _CampoTransl = "Anual";
                        if (camposDatos[Counter].ToString().ToUpper() == "MENSUAL" || camposDatos[Counter].ToString().ToUpper() == "TRUE" || camposDatos[Counter].ToString().ToUpper() == ".T.")
                            _CampoTransl = "Mensual";
                    }
                    row[dr.ColumnName] = (string.IsNullOrEmpty(camposDatos[Counter]) && InfoFields.Count > Counter && string.IsNullOrWhiteSpace(InfoFields[Counter].regla)) ? _defecto : _CampoTransl;
                }
                else if (InfoFields[Counter].idCampo == 8710)
                {
                    // For field 8710 an empty cell receives the default, first mapped through
                    // CodigoIVA to the matching TIPO_IVA "iva" value when the default is
                    // non-empty; a default with no match is used unchanged.
                    string _InDefecto = InfoFields[Counter].valordefecto;
                    if (string.IsNullOrEmpty(camposDatos[Counter]) && !string.IsNullOrEmpty(InfoFields[Counter].valordefecto))
                    {
                        _InDefecto = CodigoIVA(InfoFields[Counter].valordefecto);
                    }
                    row[dr.ColumnName] = (string.IsNullOrEmpty(camposDatos[Counter]) && InfoFields.Count > Counter) ?
                           _InDefecto : camposDatos[Counter];
                }
                else
                {
                    // General case: an empty cell takes the default only when the field has no
                    // rule; with a rule the empty value is kept so the rule can handle it.
                    row[dr.ColumnName] = (string.IsNullOrEmpty(camposDatos[Counter]) && InfoFields.Count > Counter && string.IsNullOrWhiteSpace(InfoFields[Counter].regla)) ? InfoFields[Counter].valordefecto :
                           camposDatos[Counter];
                }

                Counter += 1;
            }

            return true;
        }

        /// <summary>
        /// Same reading as the other overload but with the guide's configuration already in hand
        /// and no per-field checks. Cells are copied straight into columns, blank spreadsheet rows
        /// are kept, and the "_no_importados" path is not touched.
        /// </summary>
        public DataTable leerFichero(string cFileCSV, DataTable dtGrid, ref DataTable dtCSVLines, plinter_c _PlantillaDatos)
        {
            CSVConfig _ConfiguraCSV = _PlantillaDatos._ObtenerConfiguracionCSV();

            if (_ConfiguraCSV._DelimitadorTabulador)
                separator = '\t'.ToString();
            else
                separator = _ConfiguraCSV._DelimitadorCaracter;

            DataTable dtCSV = new DataTable();

            if (!dtCSVLines.Columns.Contains("LINE"))
            {
                DataColumn dcLINE = new DataColumn("LINE", typeof(System.String));
                dtCSVLines.Columns.Add(dcLINE);
            }

            //Comprobación de que el formato de fichero sea el correcto
            string FileExt = Path.GetExtension(cFileCSV).ToLower();

            try
            {

                string cFilePath = cFileCSV;

                string cFilePathTrans = Path.Combine(Path.GetDirectoryName(cFilePath), Path.GetFileNameWithoutExtension(cFilePath)) + "_transform" + FileExt;
                string cFilePathTrans2 = (Path.Combine(Path.GetDirectoryName(cFilePath), Path.GetFileNameWithoutExtension(cFilePath))) + "_transform2" + FileExt;

                StreamReader din = new StreamReader(cFilePath, System.Text.Encoding.Default);
                // Counts the first line's fields as in the other overload; ReplaceCRorLF needs
                // this count.
                var iCampos = (din.ReadLine() ?? string.Empty).Split(separator.ToCharArray()).Count();
                din.Close();

                ReplaceCRorLF(cFilePath, cFilePathTrans, "\r", " ",iCampos);
                string[] ficheros = { cFilePathTrans };

                if (FileExt == ".xls" || FileExt == ".xlsx")
                {
                    dtGrid = leerFicheroExcel(cFileCSV, dtGrid);
                    string[] camposDatos = { };
                    string cfila = string.Empty;
                    bool LoadColumnas = true;


                    // Duplicate-column naming follows the same shared-counter rule as the other
                    // overload.
                    foreach (DataRow pRow in dtGrid.Rows)
                    {
                        if (LoadColumnas)
                        {
                            int Repetidos = 0;
                            for (int i = 0; i < dtGrid.Columns.Count; i++)
                            {
                                DataColumn col = new DataColumn(dtGrid.Columns[i].ColumnName.ToUpper(), typeof(System.String));
                                if (!dtCSV.Columns.Contains(Convert.ToString(col)))
                                {
                                    dtCSV.Columns.Add(col);
                                }
                                else
                                {
                                    Repetidos += 1;
                                    dtCSV.Columns.Add(col + Convert.ToString(Repetidos));
                                }
                            }
                            LoadColumnas = false;
                        }
                        camposDatos = new string[dtGrid.Columns.Count];
                        cfila = string.Empty;

                        for (int i = 0; i < dtGrid.Columns.Count; i++)
                        {
                            camposDatos[i] = pRow[i].ToString();
                            cfila = cfila + pRow[i].ToString() + ";";
                        }
                        // Informamos tabla temporal con líneas originales
                        DataRow drLine = dtCSVLines.NewRow();
                        drLine["LINE"] = cfila;
                        dtCSVLines.Rows.Add(drLine);

                        var Counter = 0;

                        DataRow row = dtCSV.NewRow();
                        // Cells are copied by position: column i receives camposDatos[i].
                        foreach (DataColumn dr in dtCSV.Columns)
                        {
                            row[dr.ColumnName] = camposDatos[Counter];
                            Counter += 1;
                        }
                        Counter = 0;
                        dtCSV.Rows.Add(row);
                    }
                }
                else
                {
                    //Leer fichero CSV y añadirlo a un DataTable
                    StreamReader sr = new StreamReader(cFilePathTrans, System.Text.Encoding.Default);
                    string inputLine = string.Empty;

                    // posColumn is reset after each record so every line is mapped from its first
                    // field.
                    int posColumn = 0;
                    int Counter = 0;
                    while ((inputLine = sr.ReadLine()) != null)
                    {
                        //con esta variable posteriormente se comprueba el campo vacio y se descarta la línea
                        string[] camposDatos = inputLine.Split(Convert.ToChar(separator));

                        // Informamos tabla temporal con líneas originales
                        DataRow drLine = dtCSVLines.NewRow();
                        drLine["LINE"] = inputLine;
                        if (Counter != 0 || !_ConfiguraCSV._PrimeraFilaDatos)
                            dtCSVLines.Rows.Add(drLine);

                        if (Counter++ == 0)  // Añado el nº de columnas necesario al datatable
                        {
                            if (_ConfiguraCSV._PrimeraFilaDatos)
                            {
                                cabecerasCSV = camposDatos;
                                lineHeader = inputLine;
                            }
                            else
                            {
                                lineHeader = "";
                                // Hay que generarla por que no se habrán cargado las cabeceras en la util
                                cabecerasCSV = new string[camposDatos.Length];
                                string _columnString = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
                                for (int i = 0; i < camposDatos.Length; i++)
                                {
                                    cabecerasCSV[i] = _columnString.Substring(i, 1);
                                }
                            }
                            int Repetidos = 0;
                            foreach (string nomCol in cabecerasCSV)
                            {
                                DataColumn col = new DataColumn(nomCol.ToUpper(), typeof(System.String));
                                if (!dtCSV.Columns.Contains(Convert.ToString(col)))
                                {
                                    dtCSV.Columns.Add(col);
                                }
                                else
                                {
                                    Repetidos += 1;
                                    dtCSV.Columns.Add(col + Convert.ToString(Repetidos));
                                }
                            }
                            if (_ConfiguraCSV._PrimeraFilaDatos)
                                continue;
                        }

                        DataRow row = dtCSV.NewRow();
                        // There is no field-count check here. Extra fields are ignored; a line
                        // with fewer fields than columns raises IndexOutOfRangeException, which
                        // neither catch clause below handles.
                        foreach (DataColumn dr in dtCSV.Columns)
                        {
                            row[dr.ColumnName] = camposDatos[posColumn];
                            posColumn += 1;
                        }
                        posColumn = 0;
                        dtCSV.Rows.Add(row);
                    }
                    sr.Close();
                }
                FileDelete(ficheros);
            }
            catch (IOException ex)
            {
                DB.Registrar_Error(ex);
                idatosConfig._MessageBox("Se ha producido el siguiente error al leer fichero: " + ex.Message, "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (ExcepcionCSV ex)
            {
                DB.Registrar_Error(ex);
                idatosConfig._MessageBox(ex.Message, "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return dtCSV;
        }

        /// <summary>
        /// Deletes each listed file that exists; missing paths are ignored.
        /// </summary>
        private void FileDelete(string[] ficheros)
        {
            foreach (var fichero in ficheros)
            {
                if (File.Exists(fichero))
                    File.Delete(fichero);
            }
        }

        /// <summary>
        /// Chooses an encoding from the first four bytes by matching the byte-order marks listed
        /// below, falling back to ASCII when none matches. A file shorter than four bytes leaves
        /// the remaining array bytes at zero. ReplaceCRorLF uses the result only to encode CR, LF
        /// and the separator.
        /// </summary>
        private System.Text.Encoding GetEncoding(string filename)
        {
            var bom = new byte[4];
            using (System.IO.FileStream file = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                file.Read(bom, 0, 4);
            }

            // Analyze the BOM
            if (bom[0] == 0x2b && bom[1] == 0x2f && bom[2] == 0x76) return System.Text.Encoding.UTF7;
            else if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) return System.Text.Encoding.UTF8;
            else if (bom[0] == 0xff && bom[1] == 0xfe) return System.Text.Encoding.Unicode; //UTF-16LE
            else if (bom[0] == 0xfe && bom[1] == 0xff) return System.Text.Encoding.BigEndianUnicode; //UTF-16BE
            else if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) return System.Text.Encoding.UTF32;
            else return System.Text.Encoding.ASCII;
        }

        #endregion CSV-EXCEL

        /// <summary>
        /// Runs revisarCampo on four fixed table/field pairs of the given guide, each against the
        /// PLINTER table named with it.
        /// </summary>
        public void revisarCamposAmpliablesGuia(string cCodPlan)
        {
            revisarCampo(cCodPlan, 3, 1357, "PLINTER_D2");
            revisarCampo(cCodPlan, 55, 50028, "PLINTER_D2");
            revisarCampo(cCodPlan, 60008, 50040, "PLINTER_D1");
            revisarCampo(cCodPlan, 20, 1266, "PLINTER_D");
        }

        /// <summary>
        /// Método para hacer una sustitución de texto en un fichero de texto plano de forma binaria
        /// </summary>
        /// <param name="originalFile">Entrada del fichero</param>
        /// <param name="outputFile">Destino del fichero (puede ser el mismo que el originalFile)</param>
        /// <param name="searchTerm">Texto a sustituir (como string aunque se convertirá a binario con UTF8)</param>
        /// <param name="replaceTerm">Texto a poner (como string aunque se convertirá a binario con UTF8)</param>
        private static void ReplaceTextInBinaryFile(string originalFile, string outputFile, string searchTerm, string replaceTerm)
        {
            byte[] searchBytes = System.Text.Encoding.UTF8.GetBytes(searchTerm.ToUpper());
            byte[] searchBytes2 = System.Text.Encoding.UTF8.GetBytes(searchTerm.ToLower());
            byte[] bufferOrg = new byte[searchBytes.Length];
            int searchLen = searchBytes.Length;
            byte searchBeg = searchBytes[0];
            byte searchBeg2 = searchBytes2[0];
            byte[] replaceBytes = System.Text.Encoding.UTF8.GetBytes(replaceTerm);
            int counter = 0;
            byte Myb;



            using (FileStream fs = File.OpenRead(originalFile))
            {
                long fileLength = fs.Length;

                using (BinaryReader br = new BinaryReader(fs))
                {
                    using (FileStream fss = File.OpenWrite(outputFile))
                    {
                        using (BinaryWriter brs = new BinaryWriter(fss))
                        {
                            for (var i = 0; i < fileLength; i++)
                            {
                                byte Mybb = br.ReadByte();
                                Myb = Mybb;

                                // A possible match starts: the following bytes are read ahead into
                                // bufferOrg until one differs or the whole term is matched.
                                if (Mybb == searchBeg || Myb == searchBeg2)
                                {
                                    bufferOrg[0] = Myb;
                                    int j;
                                    for (j = 1; j < searchLen; j++)
                                    {
                                        byte bufferOortg = bufferOrg[j] = br.ReadByte();
                                        Myb = bufferOortg;
                                        if (bufferOortg != searchBytes[j] && Myb != searchBytes2[j])
                                            break;
                                    }
                                    if (j == searchLen)
                                    {
                                        counter += 1;
                                        brs.Write(replaceBytes);
                                        // i has to skip the bytes read ahead: the term is fully
                                        // consumed, and the loop's i++ accounts for the first
                                        // byte.
                                        i += j - 1;
                                    }
                                    else
                                    {
                                        // On a mismatch the buffered bytes, including the one that
                                        // broke the match, are written unchanged, and i advances
                                        // past all of them.
                                        brs.Write(bufferOrg, 0, j + 1);
                                        i += j;
                                    }
                                }
                                else
                                {
                                    brs.Write(Myb);
                                }
                            }
                        }
                    }
                }
            }
            Console.WriteLine("ReplaceTextInBinaryFile.counter = " + counter.ToString());
        }

        /// <summary>
        /// Método para hacer una sustitución de texto en un fichero de texto plano de forma binaria
        /// </summary>
        /// <param name="originalFile">Entrada del fichero</param>
        /// <param name="outputFile">Destino del fichero (puede ser el mismo que el originalFile)</param>
        /// <param name="searchTerm">Texto a sustituir (como string aunque se convertirá a binario con UTF8)</param>
        /// <param name="replaceTerm">Texto a poner (como string aunque se convertirá a binario con UTF8)</param>
        private void ReplaceCRorLF(string originalFile, string outputFile, string searchTerm, string replaceTerm, int campos)
        {
            // Only the first byte of each encoded character is compared, so the byte values depend
            // on the detected encoding.
            System.Text.Encoding source = GetEncoding(originalFile);

            byte[] bufferOrg = new byte[1];
            byte[] searchBytesCR = source.GetBytes("\r");
            byte[] searchBytesLF = source.GetBytes("\n");
            byte[] searchBytesC = source.GetBytes(separator);
            byte searchBeg = searchBytesCR[0];
            byte searchBeg2 = searchBytesLF[0];
            byte searchBegC = searchBytesC[0];
            byte num1 = 0x22; //"""
            byte num2 = 0x20; //" "
            byte[] searchBytes = source.GetBytes("\r\n");
            int counter = 0;
            int Countcamp = 0;


            using (FileStream fs = File.OpenRead(originalFile))
            {
                long fileLength = fs.Length;

                using (BinaryReader br = new BinaryReader(fs))
                {
                    // File.Create truncates any existing output, so a leftover transform file from
                    // an earlier run is overwritten completely.
                    using (FileStream fss = File.Create(outputFile))
                    {
                        using (BinaryWriter brs = new BinaryWriter(fss))
                        {
                            for (var i = 0; i < fileLength; i++)
                            {
                                var myChar = br.ReadByte();
                                          
                                // Separators are counted even inside quoted text, so a separator
                                // within a field also counts towards campos-1.
                                if(myChar == searchBegC)
                                {
                                    Countcamp += 1;
                                                brs.Write(myChar);
                                }
                                else if (myChar == searchBeg || myChar == searchBeg2)
                                {
                                    if (Countcamp== campos-1)
                                    {
                                        brs.Write(myChar);
                                        // Only LF resets the count, so for CR LF endings the CR is
                                        // written first and the following LF, still at the full
                                        // count, is written and ends the record.
                                        if (myChar == searchBeg2)
                                        {
                                            Countcamp = 0;
                                        }
                                    }
                                    else
                                    {
                                        brs.Write(num2);
                                    }
                                }
                                else if (myChar != num1)
                                {
                                    brs.Write(myChar);
                                }
                            }
                        }
                    }
                }
            }
            Console.WriteLine("ReplaceTextInBinaryFile.counter = " + counter.ToString());
        }
        

        /// <summary>
        /// Adjusts the stored default (val_def) of one guide field to the current configured width.
        /// Field 1357 uses the wn_almacen width and is padded with leading zeros or cut to its
        /// rightmost characters: width 4 turns "12" into "0012" and "001234" into "1234". Other
        /// fields use wn_digitos and keep their first three characters: width 6 turns "ABC12" into
        /// "ABC012", width 4 turns "ABC012" into "ABC2". Empty values, "NUEVO" and values
        /// containing "wc_" are left as they are.
        /// </summary>
        public void revisarCampo(string cCodPlan, int idTabla, int idCampo, string cTabla)
        {
            int iLenCampo = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_almacen);
            int wnIDCampo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
            int iLenCampoNeeded = idCampo == 1357 ? iLenCampo : wnIDCampo;

            DataTable loTemp = new DataTable();
            string cChechCmp = string.Empty;

            cChechCmp =
                "SELECT codigo, idcampo, idtabla, val_def FROM " + DB.SQLDatabase("IDATOS", cTabla) +
                " WHERE idtabla = " + DB.SQLString(idTabla) +
                " AND idcampo = " + DB.SQLString(idCampo) +
                " AND codigo = " + DB.SQLString(cCodPlan) + " ";

            DB.SQLExec(cChechCmp, ref loTemp);

            foreach (DataRow drL in loTemp.Rows)
            {
                if (!string.IsNullOrEmpty(drL["val_def"].ToString()) && drL["val_def"].ToString().ToUpper().Trim() != "NUEVO")
                {
                    int iLongVal = drL["val_def"].ToString().Trim().Length;
                    string sValor = drL["val_def"].ToString().Trim();
                    if (iLenCampoNeeded != iLongVal)
                    {
                        if (iLenCampoNeeded > iLongVal)
                        {
                            if (idCampo == 1357)
                            {
                                sValor = sValor.PadLeft(iLenCampoNeeded, '0');
                            }
                            else
                            {
                                // The three-character prefix is taken unconditionally, so a value
                                // shorter than three characters makes Substring throw.
                                if (!sValor.Contains("wc_"))
                                    sValor = sValor.Substring(0, 3) + new string('0', iLenCampoNeeded - iLongVal) + sValor.Substring(3);
                            }
                        }
                        else
                        {
                            if (idCampo == 1357)
                            {
                                sValor = sValor.Substring(iLongVal - iLenCampoNeeded);
                            }
                            else
                            {
                                if (!sValor.Contains("wc_"))
                                    sValor = sValor.Substring(0, 3) + sValor.Substring(3 + (iLongVal - iLenCampoNeeded));
                            }
                        }
                        // The update uses the same key as the query and runs only when the length
                        // differed.
                        string strUpdate = " UPDATE " + DB.SQLDatabase("IDATOS", cTabla) + " SET val_def = " + DB.SQLString(sValor) +
                                " WHERE idtabla = " + DB.SQLString(idTabla) +
                                " AND idcampo = " + DB.SQLString(idCampo) +
                                " AND codigo = " + DB.SQLString(cCodPlan) + " ";

                        DB.SQLExec(strUpdate);
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the injected data-access service; on an instance built with the bool
        /// constructor the service is null.
        /// </summary>
        public plinter_d instanciarPlinter_d(string cCodPlan)
        {
            return _cargarDatosDA.instanciarPlinter_d(cCodPlan);
        }

        /// <summary>
        /// Rebuilds InfoFields and _lisLineasGrid from the guide's template; both lists are cleared
        /// only when the guide has rows, otherwise they keep their old contents. Each row accepted
        /// by _LoadImportacion adds exactly one InfoFields entry, in template order, and that
        /// position is how ComprobacionesEspeciales matches entries to file columns. When the file
        /// has no header line, matching columns are also added to dtGrid.
        /// </summary>
        public void cargarPlantilla(List<stInfoFields> InfoFields, List<string> _lisLineasGrid, DataTable dtGrid, string cCodPlan)
        {
            codigoGuia = cCodPlan;
            loPlinter_D._Codigo = codigoGuia;
            dtPlinter_D = loPlinter_D.LoadPlinter_d(loPlinter_D._Codigo);

            plinter_c loConfCSV = new plinter_c(codigoGuia);

            CSVConfig _ConfiguraCSV = loConfCSV._ObtenerConfiguracionCSV();

            primeraFilaDatos = _ConfiguraCSV._PrimeraFilaDatos;

            int i = 1;

            if (dtPlinter_D != null && dtPlinter_D.Rows.Count > 0)
            {
                _lisLineasGrid.Clear();
                InfoFields.Clear();

                foreach (DataRow dtRow in dtPlinter_D.Rows)
                {
                    // Loads the row into loPlinter_D; all property reads below refer to this row
                    // until the next iteration.
                    bool detalle = loPlinter_D._LoadImportacion(dtRow);
                    int IdCampoad = 0;

                    //Obtenemos si estamos en un campo que cambia su valor. 
                    bool IsCampoInfAdi = Convert.ToBoolean(dtRow["inf_adi"]);

                    if (detalle)
                    {
                        //Si el mismo campo no está definido en la primera línea de datos, añado el nombre a la lista de líneas del grid
                        if (!primeraFilaDatos && !loPlinter_D._Auto)
                        {
                            if (loPlinter_D._NombreCampo.Contains("{0}"))
                            {
                                _lisLineasGrid.Add(loPlinter_D._NombreCampo.Replace("{0}", _cIva));
                            }
                            else
                            {
                                _lisLineasGrid.Add(loPlinter_D._NombreCampo);
                            }
                        }
                        //Obtenemos la Base de datos y la tabla asociada  idTabla                                
                        string TipoColumna = string.Empty;
                        string Campo = string.Empty;
                        string valdef = string.Empty;
                        //Si el id de tabla es 0 es que está en blanco
                        if (loPlinter_D._IdCampo != 0 && loPlinter_D._IdTabla != 0)
                        {
                            if (!loPlinter_D._Auto && !loPlinter_D._Detalle)
                            {
                                // Item1 of the tuple is the catalogue "campo" column name, which
                                // the type, width and expandability lookups below use as the
                                // column name.
                                Tuple<String, String, String> ldTuple = obtenerInfoCampo(loPlinter_D._IdCampo, IdCampoad, IsCampoInfAdi);
                                if (ldTuple != null)
                                {
                                    TipoColumna = ldTuple.Item1.Trim();
                                    Campo = ldTuple.Item2.Trim();
                                    valdef = loPlinter_D._ValDef;
                                }
                                if (!IsCampoInfAdi)
                                {
                                    // Fields 50021 to 50025 are looked up against table 107 and
                                    // fields 50026 to 50027 against table 53, instead of the
                                    // template's own table.
                                    if (loPlinter_D._IdCampo >= 50021 && loPlinter_D._IdCampo <= 50027) // Ref 8 Artículos
                                    {
                                        int tnIdTabla = loPlinter_D._IdCampo >= 50021 && loPlinter_D._IdCampo <= 50025 ? 107 : 53;
                                        InfoFields.Add(new stInfoFields(loPlinter_D._IdCampo, 0, ObtenerTipoColumna(tnIdTabla, Convert.ToString(TipoColumna)), ObtenerLongitudColumna(tnIdTabla, Convert.ToString(TipoColumna)), EsAmpliable(tnIdTabla, Convert.ToString(TipoColumna)),
                                        Campo, valdef));
                                    }
                                    else
                                    {
                                        InfoFields.Add(new stInfoFields(loPlinter_D._IdCampo, 0, ObtenerTipoColumna(loPlinter_D._IdTabla, Convert.ToString(TipoColumna)), ObtenerLongitudColumna(loPlinter_D._IdTabla, Convert.ToString(TipoColumna)), EsAmpliable(loPlinter_D._IdTabla, Convert.ToString(TipoColumna)),
                                        Campo, valdef));
                                    }
                                }
                                else
                                {
                                    // Additional-information fields are flagged (last argument
                                    // true) and store the PLINTER_D1 table id in the second
                                    // member; fields 50003 and 50032 use an empty column name for
                                    // the type lookup.
                                    InfoFields.Add(new stInfoFields(loPlinter_D._IdCampo, loPlinter_D._IdTabla_D1, ObtenerTipoColumna(
                                        loPlinter_D._IdTabla,
                                        (loPlinter_D._IdCampo == 50003 || loPlinter_D._IdCampo == 50032) ? string.Empty : Convert.ToString(TipoColumna)),
                                        ObtenerLongitudColumna(loPlinter_D._IdTabla, Convert.ToString(TipoColumna)),
                                        EsAmpliable(loPlinter_D._IdTabla, Convert.ToString(TipoColumna)),
                                        Campo, valdef, true));
                                }
                            }
                            else
                            {
                                // Auto or detail rows are described by their PLINTER_D1 field
                                // rather than the main one.
                                Tuple<String, String, String> ldTuple = obtenerInfoCampo(loPlinter_D._IdCampo_D1, IdCampoad, IsCampoInfAdi);
                                if (ldTuple != null)
                                {
                                    TipoColumna = ldTuple.Item1.Trim();
                                    Campo = ldTuple.Item2.Trim();
                                    valdef = loPlinter_D._ValDef;
                                    if (loPlinter_D._IdCampo_D1 == 50042)
                                    {
                                        valdef = ldTuple.Item3.Trim();
                                    }
                                    // The literal default "DATE()" is replaced by today's date in
                                    // the current culture's short format, fixed when the template
                                    // is loaded.
                                    if (valdef == "DATE()")
                                    {
                                        DateTime ldateTime = DateTime.Now;
                                        valdef = ldateTime.ToShortDateString();
                                    }
                                }
                                // A nonzero real PLINTER_D1 field and table replace the linked
                                // ones in the entry and in all three metadata lookups.
                                if (loPlinter_D._IdCampoReal_D1 != 0)
                                {
                                    InfoFields.Add(new stInfoFields(loPlinter_D._IdCampoReal_D1, loPlinter_D._IdTablaReal_D1, ObtenerTipoColumna(loPlinter_D._IdTablaReal_D1, Convert.ToString(TipoColumna)), ObtenerLongitudColumna(loPlinter_D._IdTablaReal_D1, Convert.ToString(TipoColumna)), EsAmpliable(
                                    loPlinter_D._IdTablaReal_D1, Convert.ToString(TipoColumna)), Campo, valdef));
                                }
                                else
                                {
                                    InfoFields.Add(new stInfoFields(loPlinter_D._IdCampo_D1, loPlinter_D._IdTabla_D1, ObtenerTipoColumna(loPlinter_D._IdTabla_D1, Convert.ToString(TipoColumna)), ObtenerLongitudColumna(loPlinter_D._IdTabla_D1, Convert.ToString(TipoColumna)), EsAmpliable(
                                    loPlinter_D._IdTabla_D1, Convert.ToString(TipoColumna)), Campo, valdef));
                                }
                            }
                        }
                        else
                        {
                            InfoFields.Add(new stInfoFields(0, 0, string.Empty, 0, false, string.Empty, string.Empty));
                        }
                        i++;
                    }
                }
            }

            // Without a header line dtGrid gets one column per non-auto template row, named from
            // the field catalogue. For detail rows the name comes from the first PLINTER_D1 row
            // linked through ID_RELA, made unique with GetNewName; when that lookup finds no
            // catalogue row, the PLINTER_D row's own field name is used.
            if (!primeraFilaDatos)
            {
                foreach (DataRow PlinterDRow in dtPlinter_D.AsEnumerable().Where(y => y.Field<bool>("auto") == false).ToList().__CopyToDataTable().Rows)
                {
                    int tnIdCampo = Convert.ToInt32(PlinterDRow["idcampo"]);

                    if (Convert.ToBoolean(PlinterDRow["detalle"]) == false)
                    {
                        //Añadimos una columna por cada campo de tipo detalle 
                        DataColumn wcdetalle = new DataColumn(_NombreDetalle(tnIdCampo), typeof(System.String));
                        dtGrid.Columns.Add(wcdetalle);
                    }
                    else
                    {
                        string _ID_Rela = PlinterDRow["ID_RELA"].ToString().Trim();

                        DataTable dtCamposDetalle = new DataTable();
                        DataTable dtPlinterD1 = new DataTable();

                        // Reloaded for every detail row, so each detail reads the current
                        // PLINTER_D1 contents of codigoGuia.
                        LoadPlinter_D1();
                        dtPlinterD1 = dtPlinter_D1.AsEnumerable().Where(y => y.Field<string>("id_d").ToString().Trim() == _ID_Rela).ToList().__CopyToDataTable();

                        if (dtPlinterD1.Rows.Count > 0)
                        {
                            int _tnIdCampo = Convert.ToInt32(dtPlinterD1.Rows[0]["idcampo"]);
                            dtCamposDetalle = _ObtenerDetalle(_tnIdCampo);

                            if (dtCamposDetalle.Rows.Count > 0)
                            {
                                string strCampoDetalle = dtCamposDetalle.Rows[0]["nombre"].ToString().Trim();

                                if (dtGrid.Columns.Contains(strCampoDetalle))
                                {
                                    strCampoDetalle = GetNewName(dtGrid.Columns, strCampoDetalle);
                                }

                                //Añadimos una columna por cada campo de tipo detalle 
                                DataColumn wcdetalle = new DataColumn(strCampoDetalle, typeof(System.String));
                                dtGrid.Columns.Add(wcdetalle);
                            }
                            else
                            {
                                //Añadimos una columna por cada campo de tipo detalle 
                                DataColumn wcdetalle = new DataColumn(_NombreDetalle(tnIdCampo), typeof(System.String));
                                dtGrid.Columns.Add(wcdetalle);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the smallest numeric suffix not already in use: with NOMBRE and NOMBRE1 taken,
        /// returns NOMBRE2; a free name is returned unchanged.
        /// </summary>
        private string GetNewName(System.Data.DataColumnCollection columns, string name)
        {
            int i = 1;
            string newName = name;
            while (columns.Contains(newName))
            {
                newName = name + (i++).ToString().Trim();
            }
            return newName;
        }

        /// <summary>
        /// Reports whether the file can be opened for writing; an IOException, typically from a
        /// lock held by another process, means open. OpenWrite creates the file when it does not
        /// exist, and other exceptions such as access denial propagate.
        /// </summary>
        public bool IsFileOpen(string cFileCSV)
        {
            bool wnFileOpen = false;

            try
            {
                // Just opening the file as open/create
                System.IO.File.OpenWrite(cFileCSV).Close();

                // If required we can check for read/write by using fs.CanRead or fs.CanWrite
            }
            catch (System.IO.IOException)
            {
                wnFileOpen = true;
            }

            return wnFileOpen;
        }

        /// <summary>
        /// Maps a TIPO_IVA code to its "iva" value; when no row matches, the code itself is
        /// returned.
        /// </summary>
        private string CodigoIVA(string lcCodigo)
        {
            DataTable curCodigoIVA = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE CODIGO = " + DB.SQLString(lcCodigo), ref curCodigoIVA);
            if (curCodigoIVA != null && curCodigoIVA.Rows.Count > 0)
            {
                lcCodigo = curCodigoIVA.Rows[0]["iva"].ToString().Trim();
            }
            return lcCodigo;
        }

        /// <summary>
        /// Resolves a virtual table id to its real table, finds that table's database and name, and
        /// asks DB for the column's type; an unknown id gives an empty database name.
        /// </summary>
        private string ObtenerTipoColumna(int idtabla, string campo)
        {
            idtabla = buscarTablaVirtual(idtabla);

            string tabla = string.Empty;
            string tabla2 = ObtenerBaseDatosTabla(idtabla, ref tabla);

            return DB.SQLTipoCampo(tabla2, tabla.Trim(), campo);
        }

        public string obtenerTipoColumna(int idtabla, string campo)
        {
            return ObtenerTipoColumna(idtabla, campo);
        }

        public int idTablaVirtual(int idtabla)
        {
            return buscarTablaVirtual(idtabla);
        }

        /// <summary>
        /// Returns the real table id registered for an importable virtual table (tipo_tabla 2) in
        /// TABLAS_VIR, or the given id unchanged when there is none.
        /// </summary>
        private static int buscarTablaVirtual(int idtabla)
        {
            DataTable dtdisc = new DataTable();
            DB.SQLExec("SELECT idtabla FROM " + DB.SQLDatabase("IDATOS", "TABLAS_VIR") + " WHERE id = " + DB.SQLString(idtabla) +
                        " AND importable = 1 AND tipo_tabla = 2 ", ref dtdisc);
            if (dtdisc != null && dtdisc.Rows.Count > 0)
            {
                idtabla = Convert.ToInt32(dtdisc.Rows[0]["idtabla"]);

            }
            return idtabla;
        }

        /// <summary>
        /// Returns the database name of a catalogued table and writes its trimmed table name into
        /// tabla; when the id is not found it returns "" and leaves tabla unchanged.
        /// </summary>
        private string ObtenerBaseDatosTabla(int idtabla, ref string tabla)
        {
            DataTable dtdisc = new DataTable();
            DB.SQLExec("SELECT BASEDATOS, TABLA FROM " + DB.SQLDatabase("COMUNES", "TABLAS") + " WHERE ID = " + idtabla, ref dtdisc);


            if (dtdisc.Rows.Count > 0)
            {
                tabla = dtdisc.Rows[0]["TABLA"].ToString().Trim();
                return dtdisc.Rows[0]["BASEDATOS"].ToString().Trim();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Método para pasar el contenido de un fichero excel a dataTable
        /// </summary>
        /// <param name="filePath"> Fichero excel (extension .xls o .xlsx) </param>
        /// <param name="ldImport"> Datatable para recibir el contenido </param>
        /// <returns></returns>
        private static bool ImportarFicheroExcel(string filePath, ref DataTable ldImport)
        {
            if (Type.GetTypeFromProgID("Excel.Application") == null)
            {
                // Si no tenemos instalado office tendremos que utilizar la nueva libreria importexcel para trabajar con los fichero xlsx
                if (Path.GetExtension(filePath).ToLower() == ".xlsx")
                {
                    ImportExcel _ImportExcel = new ImportExcel();
                    return _ImportExcel._ImportExcel2DataTable(filePath, ref ldImport);
                }
                else
                {
                    idatosConfig._MessageBox("No dispone de una versión de Microsoft Office instalada en el Terminal de Sage 50. No será posible utilizar fichero tipo XLS. " +
                 "Puede realizar una transformación de XLS a XLSX utilizando la opción “Guardar como” o “Exportar” desde su gestor de Hojas de cálculo y seleccionar como formato Excel XLSX",
                 "Error CSV-EXCEL", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            string strConnection = string.Format("Provider = Microsoft.ACE.OLEDB.12.0; Data Source = {0}; Extended Properties = Excel 8.0;", filePath);

            using (OleDbConnection excelConnection = new OleDbConnection(strConnection))
            {
                ldImport = new DataTable();
                excelConnection.Open();

                var sheet = excelConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (sheet == null)
                {
                    return false;
                }

                // Only the first schema row is read; an empty schema table makes Rows[0] throw.
                var sheetName = sheet.Rows[0]["TABLE_NAME"]?.ToString();
                var select = "select * from [" + sheetName + "]";
                var adapter = new OleDbDataAdapter(select, excelConnection);
                adapter.Fill(ldImport);
                // Every "#" in a column name becomes "." again, since the Excel OLE DB provider
                // reports dots in header names as "#".
                for (int i = 0; i < ldImport.Columns.Count; i++)
                {
                    ldImport.Columns[i].ColumnName = ldImport.Columns[i].ColumnName.Replace("#", ".");
                }
            }

            return ldImport != null;
        }

        /// <summary>
        /// Refreshes _dbCamposTipoDato from idatosConfig with field id 0 and returns it.
        /// </summary>
        private DataTable _ObtenerCamposTipoDato()
        {
            int pnIdCampo = 0;
            _dbCamposTipoDato = idatosConfig._ObtenerCampos(pnIdCampo);
            return _dbCamposTipoDato;
        }

        /// <summary>
        /// Returns the catalogue name of a field, or an empty string when it is not listed or the
        /// catalogue could not be loaded.
        /// </summary>
        private string _NombreDetalle(int tnId)
        {
            _ObtenerCamposTipoDato();
            if (_dbCamposTipoDato != null)
            {
                DataRow[] drCamposTD = _dbCamposTipoDato.Select("idcampo = '" + tnId.ToString() + "'");
                if (drCamposTD.Count() > 0)
                    return drCamposTD[0]["nombre"].ToString().Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// With a nonzero id, returns that field's name if it is importable and named; with 0 no
        /// WHERE clause is added and the whole CAMPOS table comes back.
        /// </summary>
        private DataTable _ObtenerDetalle(int tnCampo = 0)
        {
            DataTable _dtDetalle = new DataTable();
            string _where = string.Empty;

            _where = @"SELECT CONVERT(int, idcampo) as idcampo, RTRIM(nombre) as nombre 
                                            FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " ";

            if (tnCampo != 0)
            {
                _where += @"WHERE idcampo != 0 AND nombre != '' AND importable = 1 AND 
                                            idcampo = " + DB.SQLString(tnCampo) + @"  
                                            ORDER BY nombre ";
            }

            DB.SQLExec(_where, ref _dtDetalle);

            return _dtDetalle;
        }

        /// <summary>
        /// Needs codigoGuia set first (cargarPlantilla does this); results replace dtPlinter_D1
        /// through the ref argument.
        /// </summary>
        private void LoadPlinter_D1()
        {
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE codigo = " + DB.SQLString(codigoGuia), ref dtPlinter_D1);
        }

        /// <summary>
        /// Looks a field up in both the common and the virtual field catalogue and returns (column
        /// name from "campo", rules, default), or null when neither has it. Fields 50017 to 50020
        /// are looked up as 7955 and 50005 as 1373. When adi is set, the rules are replaced by
        /// those of virtual field _idcampoad if it exists.
        /// </summary>
        public Tuple<String, String, String> obtenerInfoCampo(int _idcampo, int _idcampoad = 0, bool adi = false)
        {
            DataTable loTemp = new DataTable();
            string cCampos = string.Empty;

            string TipoColumna = string.Empty;
            string Campo = string.Empty;
            string ValDef = string.Empty;

            if (_idcampo >= 50017 && _idcampo <= 50020)
            {
                _idcampo = 7955;
            }
            if (_idcampo == 50005)
            {
                _idcampo = 1373; // el campo [COD_FORMU] de la tabla [REGISTROS]
            }

            cCampos = "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, clave " +
                      "FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") + " " +
                      "WHERE idcampo = " + DB.SQLString(_idcampo) + " " +
                      "UNION ALL " +
                      "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores, cast(0 as bit) as clave " +
                      "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " " +
                      "WHERE idcampo = " + DB.SQLString(_idcampo) + " ";
            DB.SQLExec(cCampos, ref loTemp);

            if (loTemp == null || loTemp.Rows.Count == 0)
            {
                return null;
            }

            TipoColumna = Convert.ToString(loTemp.Rows[0]["campo"]);
            Campo = Convert.ToString(loTemp.Rows[0]["reglas"]);
            ValDef = Convert.ToString(loTemp.Rows[0]["val_def"]);

            // SI ES UN CAMPO ADICIONAL CAMBIO CAMPOS DE REGLAS T VALDEF
            if (adi)
            {
                cCampos = string.Empty +
                         "SELECT  idtabla, campo, nombre, importable, idmante, campo_ad, juntar, contrario, idcampo, base, reglas, val_def, valores " +
                         "FROM " + DB.SQLDatabase("IDATOS", "CAMPOS_VIR") + " " +
                         "WHERE idcampo = " + DB.SQLString(_idcampoad) + " ";
                DB.SQLExec(cCampos, ref loTemp);

                // If the additional field is missing, the tuple is returned here, so the 50042
                // default below is not applied.
                if (loTemp == null || loTemp.Rows.Count == 0)
                {
                    return new Tuple<String, String, String>(TipoColumna, Campo, ValDef);
                }
                else
                {
                    Campo = Convert.ToString(loTemp.Rows[0]["reglas"]);
                }
            }

            // Field 50042 takes its default from the current guide's PLINTER_D1 definition instead
            // of the catalogue.
            if (_idcampo == 50042)
            {
                ValDef = valorDefectoGuia(codigoGuia, _idcampo);
            }

            return new Tuple<String, String, String>(TipoColumna, Campo, ValDef);
        }

        /// <summary>
        /// Returns VAL_DEF of the first PLINTER_D1 row for the given guide code, table 60008 and
        /// field, joined to PLINTER_D through ID_RELA; "" when there is none. The parameter hides
        /// the codigoGuia field.
        /// </summary>
        public string valorDefectoGuia(string codigoGuia, int _idcampo)
        {
            DataTable loTemp = new DataTable();

            DB.SQLExec("SELECT a.COLUMNA, a.ID_RELA, b.VAL_DEF FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " a "
                       + " LEFT JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " B ON a.ID_RELA=b.ID_D "
                       + " WHERE B.CODIGO = " + DB.SQLString(codigoGuia) + " AND B.IDTABLA = " + 60008.ToString()
                       + " AND B.IDCAMPO = " + _idcampo.ToString(), ref loTemp);

            if (loTemp == null || loTemp.Rows.Count == 0)
            {
                return "";
            }

            return Convert.ToString(loTemp.Rows[0]["val_def"]);
        }

        /// <summary>
        /// Same table resolution as ObtenerTipoColumna, but returns the column's width from DB.
        /// </summary>
        private int ObtenerLongitudColumna(int idtabla, string campo)
        {
            idtabla = buscarTablaVirtual(idtabla);

            string tabla = string.Empty;
            string tabla2 = ObtenerBaseDatosTabla(idtabla, ref tabla);

            return DB.SQLAnchuraCampo(tabla2,tabla, campo);
        }

        /// <summary>
        /// True when CONFIG lists the column for this table, meaning its width is configurable.
        /// CONFIG is read from COMUNES, or from IDATOS for tables in PARTINVE. The id is used as
        /// given, without the virtual-table mapping the type and width lookups apply.
        /// </summary>
        private bool EsAmpliable(int idtabla, string campo)
        {
            DataTable storetable = new DataTable();
            string tabla = string.Empty;
            string tabla2 = "COMUNES";

            string cBase = ObtenerBaseDatosTabla(idtabla, ref tabla);
            if (cBase == "PARTINVE")
            {
                tabla2 = "IDATOS";
            }
            DB.SQLExec("select COUNT(*) as num from " + DB.SQLDatabase(tabla2, "CONFIG") + " where fichero = " + DB.SQLString(tabla) +
                " and nombre = " + DB.SQLString(campo.Trim()), ref storetable);

            return (storetable != null && storetable.Rows.Count > 0 && Convert.ToInt64(storetable.Rows[0]["num"]) != 0);
        }

        /// <summary>
        /// One entry per accepted template column, filled by cargarPlantilla and read by position
        /// in ComprobacionesEspeciales. idMante receives a PLINTER_D1 table id, or 0 for main-table
        /// fields; camposvir is true only for additional-information fields.
        /// </summary>
        public struct stInfoFields
        {
            public int idCampo;
            public int idMante;
            public string tipoColumna;
            public int lenColumna;
            public bool ampliable;
            public string regla;
            public string valordefecto;
            public bool camposvir;

            public stInfoFields(int _idCampo, int _idMante, string tipo, int len, bool amp, string _regla, string valdef, bool campos_vir = false)
            {
                idCampo = _idCampo;
                idMante = _idMante;
                tipoColumna = tipo;
                lenColumna = len;
                ampliable = amp;
                regla = _regla;
                valordefecto = valdef;
                camposvir = campos_vir;
            }
        }
    }
}
