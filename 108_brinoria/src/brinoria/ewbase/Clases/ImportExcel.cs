/*
 * Loads the first worksheet of a spreadsheet package into a DataTable using the Open XML SDK.
 * _ImportExcel2DataTable checks the path, then ImportarFicheroExcel turns row 1 into column names
 * and each later row into a data row, placing cells by their column letters. GetValue resolves
 * shared strings and passes other values to GetValueDate, which rewrites cells whose style is
 * treated as a date into dd/MM/yyyy text. Every value ends up as a string, and errors are reported
 * as false plus _MsgError.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace brinoria.ewbase.Clases
{
    public class ImportExcel
    {
        /// <summary>
        /// Holds the last error text. It is not cleared on success, so read it only after a false
        /// return.
        /// </summary>
        public string _MsgError = string.Empty;
        private string _FilePath = string.Empty;
        /// <summary>
        /// Style number-format ids that are treated as dates. Only whether an id is present
        /// matters: the pattern found is never used for formatting, because matches are always
        /// written as dd/MM/yyyy.
        /// </summary>
        readonly Dictionary<uint, string> DateFormatDictionary = new Dictionary<uint, string>
        {
            {14, "dd/MM/yyyy"},
            {15, "d-MMM-yy"},
            {16, "d-MMM"},
            {17, "MMM-yy"},
            {18, "h:mm AM/PM"},
            {19, "h:mm:ss AM/PM"},
            {20, "h:mm"},
            {21, "h:mm:ss"},
            {22, "M/d/yy h:mm"},
            {30, "M/d/yy" },
            {34, "yyyy-MM-dd"},
            {45, "mm:ss"},
            {46, "[h]:mm:ss"},
            {47, "mmss.0"},
            {51, "MM-dd"},
            {52, "yyyy-MM-dd" },
            {53, "yyyy-MM-dd" },
            {55, "yyyy-MM-dd" },
            {56, "yyyy-MM-dd" },
            {58, "MM-dd"},
            {165, "M/d/yy"},
            {166, "dd MMMM yyyy"},
            {167, "dd/MM/yyyy"},
            {168, "dd/MM/yy"},
            {169, "d.M.yy"},
            {170, "yyyy-MM-dd"},
            {171, "dd MMMM yyyy"},
            {172, "d MMMM yyyy"},
            {173, "M/d"},
            {174, "M/d/yy"},
            {175, "MM/dd/yy"},
            {176, "d-MMM"},
            {177, "d-MMM-yy"},
            {178, "dd-MMM-yy"},
            {179, "MMM-yy"},
            {180, "MMMM-yy"},
            {181, "MMMM d, yyyy"},
            {182, "M/d/yy hh:mm t"},
            {183, "M/d/y HH:mm"},
            {184, "MMM"},
            {185, "MMM-dd"},
            {186, "M/d/yyyy"},
            {187, "d-MMM-yyyy"}
        };

        #region Métodos públicos
        /// <summary>
        /// ldImport is replaced with a new table, not filled in place. Returns false with _MsgError
        /// set when the path is blank or missing, or when reading throws, for example on a bad
        /// shared string index or a repeated header.
        /// </summary>
        public bool _ImportExcel2DataTable(string filePath, ref DataTable ldImport)
        {
            bool lbOk = true;

            _FilePath = filePath;

            if (!ValidarFichero())
            {
                return false;
            }

            try
            {
                lbOk = ImportarFicheroExcel(ref ldImport);
            }
            catch (Exception ex)
            {
                lbOk = false;
                _MsgError = ex.Message;
            }

            return lbOk;
        }

        private bool ImportarFicheroExcel(ref DataTable ldImport)
        {
            // Opened read-only. Only the first sheet element of the workbook is read, and it is
            // resolved to its worksheet part by relationship id.
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(_FilePath, false))
            {
                //Read the first Sheet from Excel file.
                Sheet sheet = document.WorkbookPart.Workbook.Sheets.GetFirstChild<Sheet>();

                //Get the Worksheet instance.
                System.Collections.Generic.IEnumerable<Row> rows = (from r in ((WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id)).Worksheet.GetFirstChild<SheetData>().Descendants<Row>() select r);

                ldImport = new DataTable();
                //Loop through the Worksheet rows.
                foreach (Row row in rows)
                {
                    // Columns are created only from row 1, so a sheet whose headers start lower
                    // gets no columns, and every data cell is then skipped.
                    if (row.RowIndex == 1)
                    {
                        //Columnas
                        foreach (Cell cell in row.Descendants<Cell>())
                        {
                            //Añadir la columna
                            ldImport.Columns.Add(GetValue(document, cell));
                        }
                    }
                    else
                    {
                        // Every row after the header adds a DataRow, including rows with no cells,
                        // which stay empty.
                        ldImport.Rows.Add();

                        //Filas exceptuando la primera
                        int i = 0;
                        // Cells are placed by their column letter, so an empty cell Excel omits
                        // leaves its column empty; cells beyond the header columns are skipped.
                        foreach (Cell cell in row.Descendants<Cell>())
                        {
                            //Rellenar los datos una vez creadas las columnas
                            int col = cell.CellReference == null ? i : ExportExcel.ExcelCell.NumberFromExcelColumn(new string(cell.CellReference.Value.TakeWhile(char.IsLetter).ToArray())) - 1;
                            if (col < ldImport.Columns.Count)
                            {
                                ldImport.Rows[ldImport.Rows.Count - 1][col] = GetValue(document, cell);
                            }
                            i = col + 1;
                        }
                    }
                }
            }

            return ldImport != null;
        }

        private string GetValue(SpreadsheetDocument doc, Cell cell)
        {
            // A cell with no value becomes an empty string.
            string value = cell.CellValue?.InnerText ?? string.Empty;
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString)
            {
                // For shared strings the stored value is an index into the shared string table,
                // and that entry's text is returned without any date check.
                return doc.WorkbookPart.SharedStringTablePart.SharedStringTable.ChildElements.GetItem(int.Parse(value)).InnerText;
            }
            else
            {
                GetValueDate(doc, cell, ref value);
                return value;
            }
        }

        /// <summary>
        /// Changes value only when the cell's style is treated as a date. An exception during
        /// conversion blanks the value instead of failing the import.
        /// </summary>
        private void GetValueDate(SpreadsheetDocument doc, Cell cell, ref string value)
        {
            //Determina si es un dato de tipo fecha
            if (cell.StyleIndex != null)
            {
                // StyleIndex is a position in the stylesheet's CellFormats. A failed lookup here
                // is outside the try, so it aborts the whole import.
                CellFormat cellFormat = doc.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.ChildElements[int.Parse(cell.StyleIndex.InnerText)] as CellFormat;
                if (cellFormat != null)
                {
                    try
                    {
                        var dateFormat = GetDateTimeFormat(cellFormat.NumberFormatId);
                        // A style missing from the table still counts as a date in two cases: the
                        // value looks like a serial with a fraction (five digits, any character,
                        // then five to twelve digits), or DataType equals "n" and the value starts
                        // with five digits.
                        if (string.IsNullOrWhiteSpace(dateFormat) && Regex.Match(value, @"^\d{5}.\d{5,12}").Success)
                        {
                            dateFormat = cellFormat.NumberFormatId;
                        }

                        if (string.IsNullOrWhiteSpace(dateFormat) && cell.DataType == "n" && Regex.Match(value, @"^\d{5}").Success)
                        {
                            dateFormat = cellFormat.NumberFormatId;
                        }

                        if (!string.IsNullOrWhiteSpace(dateFormat))
                        {
                            // Only the first run of digits is kept. For 45123.75 only 45123 is
                            // used, so the time of day is dropped.
                            Match match = Regex.Match(value, @"\d+");
                            if (match.Success)
                            {

                                double parsed = Convert.ToDouble(match.Value);
                                value = DateTime.FromOADate(parsed).ToString("dd/MM/yyyy");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _ = ex.Message;
                        value = "";
                    }
                }
            }
        }

        private string GetDateTimeFormat(uint numberFormatId)
        {
            // An unknown id gives an empty string, which the caller reads as not a date.
            return !DateFormatDictionary.ContainsKey(numberFormatId) ? string.Empty : DateFormatDictionary[numberFormatId];
        }

        /// <summary>
        /// Only checks that a non-blank path exists; the file's format is not checked here.
        /// </summary>
        private bool ValidarFichero()
        {
            if (string.IsNullOrWhiteSpace(_FilePath))
            {
                _MsgError = "Es necesario un fichero válido.";
                return false;
            }

            if (!File.Exists(_FilePath))
            {
                _MsgError = "El fichero no existe.";
                return false;
            }

            return true;
        }
        #endregion
    }
}
