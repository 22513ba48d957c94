/*
 * Writes one or more DataTables into an Excel workbook file with the Open XML SDK, one worksheet
 * per dictionary entry, plus optional caller-supplied head and footer cells. CreateFile drives the
 * work: for each table it picks and orders the columns, sizes them from measured text, then writes
 * head cells, a caption row, the data rows and footer cells, passing a running row number from
 * step to step. Cell styles are built on demand by _GetStyle, which appends fonts, fills, number
 * formats and cell formats to one shared stylesheet and caches their indexes so equal combinations
 * reuse one entry. Per-row bold and colours come from companion columns named "bold",
 * "<column>_forecolor" and "<column>_backcolor". A progress bar is updated throughout, and its
 * cancellation flag stops the data loop and turns the result into false.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Validation;
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.ewbase.Clases
{
    /// <summary>
    /// Each instance keeps state between calls: the style cache, the colour maps and the next
    /// custom number format id. _GenerateStyleSheet clears the style cache for every new workbook,
    /// but the number format counter keeps counting up.
    /// </summary>
    public class ExportExcel
    {
        /// <summary>
        /// Only assigned on failure or cancellation and never cleared when CreateFile starts, so
        /// read it through _ErrorMessage only after a false result.
        /// </summary>
        private string _cErrorMessage;
        private string _cPathFile;
        private static int _FontSizeDefault = 11;
        private static string _FontNameDefault = "Calibri";
        /// <summary>
        /// Colours are kept as "RGB(r,g,b)" text, the form ExcelCell accepts and _TransformColor
        /// parses; _GetStyle compares background text against the exact white string below to
        /// decide that no fill is needed.
        /// </summary>
        private static string _BlackColorDefault = "RGB(0,0,0)";
        private static string _WhiteColorDefault = "RGB(255,255,255)";
        private static string _ColumnHeaderBackGroundColorDefault = "RGB(80,80,80)";
        /// <summary>
        /// Maps colour text exactly as found in the data to its parsed Open XML colour; filled per
        /// table by _PrepareDataColumns so _GetStyle can skip reparsing the same text for every
        /// cell.
        /// </summary>
        private Dictionary<string, Color> _oBackColors = new Dictionary<string, Color>();
        private Dictionary<string, Color> _oForeColors = new Dictionary<string, Color>();
        private Dictionary<string, UInt32> _oStylesIndex = new Dictionary<string, UInt32>();
        private List<string> _oListNotAllowedAutomaticEspecialColumns;
        /// <summary>
        /// Custom number formats need ids of 164 or more; each new mask takes the current value and
        /// increments it, so the first mask gets 164 and the second 165.
        /// </summary>
        private UInt32 _nExcelIndex = 164;
        /// <summary>
        /// When true and the table has a "bold" column, an extra text column labelling every row is
        /// appended and filled through ManagerTipoLinea.
        /// </summary>
        private bool _lCrearTiposRegistro = true;
        public bool _CrearTiposRegistro
        {
            get { return _lCrearTiposRegistro; }
            set { _lCrearTiposRegistro = value; }
        }
        public string _ErrorMessage { get { return _cErrorMessage; } }
        public Dictionary<string, Color> _BackColors { get { return _oBackColors; } }
        public Dictionary<string, Color> _ForeColors { get { return _oForeColors; } }
        /// <summary>
        /// Lower-case names of columns that are never exported as ordinary columns; "bold" is
        /// instead read per row to set font weight. Column names are lower-cased before the lookup.
        /// </summary>
        private List<string> _ListNotAllowedAutomaticEspecialColumns
        {
            get
            {
                if (_oListNotAllowedAutomaticEspecialColumns == null)
                {
                    _oListNotAllowedAutomaticEspecialColumns = new List<string>();
                    _oListNotAllowedAutomaticEspecialColumns.Add("bold");
                    _oListNotAllowedAutomaticEspecialColumns.Add("_ids50");
                }
                return _oListNotAllowedAutomaticEspecialColumns;
            }
        }
        brinoria.formul.Classes.ProcessBar _oProcessBar;
        /// <summary>
        /// The path is only stored here; the file is created by CreateFile. A default progress bar
        /// is built so every later gauge and cancellation call has an object to use.
        /// </summary>
        public ExportExcel(string tcPathFile)
        {
            _cPathFile = tcPathFile;
            _oProcessBar = new brinoria.formul.Classes.ProcessBar(false, "");
        }
        /// <summary>
        /// Chains to the path constructor first, so the default progress bar is created and then
        /// replaced by the caller's.
        /// </summary>
        public ExportExcel(brinoria.formul.Classes.ProcessBar toProcessBar, string tcPathFile) : this(tcPathFile)
        {
            _oProcessBar = toProcessBar;
            _oProcessBar._SleepTime = 100;
        }
        /// <summary>
        /// Single-sheet form: wraps the table in a one-entry dictionary whose key becomes the sheet
        /// title.
        /// </summary>
        public Boolean CreateFile(string tcTitle, DataTable toDt, List<ExportExcel.ExcelCell> toListCells = null)
        {
            return CreateFile(new Dictionary<string, DataTable> { { tcTitle, toDt } }, toListCells);
        }
        /// <summary>
        /// Returns true when every sheet was written; any exception is caught, stored in
        /// _ErrorMessage and turned into false, and a pending cancellation forces false in the
        /// finally block even without an exception.
        /// </summary>
        public Boolean CreateFile(Dictionary<string, DataTable> toListData, List<ExportExcel.ExcelCell> toListCells = null)
        {
            Boolean result = true;
            DataTable tables;
            // Each sheet gets the next id starting at 1, because sheet ids must be unique within
            // the workbook.
            UInt32 lnActualHojaExcel = 1;
            try
            {
                _oProcessBar._SleepTime = 200;
                List<ProcessedColumn> laColumns;
                // Disposing the document at the end of the using block is what writes the package
                // to the path.
                using (var document = SpreadsheetDocument.Create(_cPathFile, SpreadsheetDocumentType.Workbook))
                {
                    var workbookpart = document.AddWorkbookPart();
                    workbookpart.Workbook = new Workbook();
                    workbookpart.AddNewPart<WorkbookStylesPart>();
                    // One stylesheet serves every sheet of the workbook, so style indexes cached
                    // while writing the first sheet stay valid for the following ones.
                    var stylesheet = _GenerateStyleSheet();
                    workbookpart.WorkbookStylesPart.Stylesheet = stylesheet;
                    /// Como además puede tener un grupo de hojas, el siguiente Sheets 
                    /// será el repositorio de hojas existentes                    
                    var sheets = workbookpart.Workbook.AppendChild(new Sheets());                   
                    foreach (var item in toListData)
                    {
                        tables = item.Value;
                        // The gauge range is twice the row count and is stepped to a third, two
                        // thirds and the full count before the data loop; for 300 rows the range
                        // is 600 and the steps are 100, 200 and 300.
                        _oProcessBar.InitGauge(0, (tables.Rows.Count * 2), "Preparando documento");
                        // Can throw when no column survives the filtering, which aborts the whole
                        // export; it may also add a label column to the caller's DataTable.
                        laColumns = _PrepareDataColumns(tables);
                        _oProcessBar.UpdateGauge((tables.Rows.Count / 3), "Preparando documento");
                        /// En el siguiente paso se personaliza cada hoja 
                        /// haciendo 'WorksheetPart'
                        _oProcessBar.UpdateGauge(2*(tables.Rows.Count / 3), "Creando columnas");
                        WorksheetPart worksheetPart = workbookpart.AddNewPart<WorksheetPart>();
                        worksheetPart.Worksheet = new Worksheet();
                        // The Columns element is appended before SheetData because the worksheet
                        // schema requires column definitions to come first.
                        worksheetPart.Worksheet.AppendChild(_CreateColumns(laColumns, tables));

                        var sheet = new Sheet()
                        {
                            Id = workbookpart.GetIdOfPart(worksheetPart),
                            SheetId = lnActualHojaExcel++,
                            Name = _GetTitle(item.Key)
                        };
                        sheets.Append(sheet);
                        var sheetData = worksheetPart.Worksheet.AppendChild(new SheetData());                                                
                        // Zero means nothing has been written yet; _CreateHeadFooter returns it
                        // unchanged when there are no head cells.
                        Int32 lnRow = 0;
                        /// Escribimos la cabecera
                        lnRow = _CreateHeadFooter(sheetData, stylesheet, lnRow, toListCells, ExportExcel.ExcelCell.TypeCell.Head);
                        /// Mensaje progress bar
                        _oProcessBar.UpdateGauge(tables.Rows.Count, "Creando cabeceras");
                        /// Escribimos la posición de las columnas
                        /// Si hay cabecera dejamos una fila en blanco y añadimos la cabecera del datatable
                        lnRow += lnRow > 0 ? 2 : 1;
                        // With no head cells the captions land on row 1; if head cells end on row
                        // 3 they land on row 5, leaving row 4 blank. Data rows follow, and the
                        // data step returns the last row it wrote, which becomes the base for
                        // footer offsets: captions on row 1 and ten data rows end on row 11, so a
                        // footer cell with _Row 2 lands on row 13.
                        lnRow = _CreateRowCaptions(sheetData, stylesheet, lnRow, laColumns, tables);
                        /// Escribimos los datos
                        lnRow = _CreateRowData(sheetData, stylesheet, lnRow, laColumns, tables);
                        /// Escribimos el pie
                        _CreateHeadFooter(sheetData, stylesheet, lnRow, toListCells, ExportExcel.ExcelCell.TypeCell.Footer); ;
                        // Saved after every sheet, so the workbook part already lists each sheet
                        // written so far.
                        workbookpart.Workbook.Save();
                    }
                }
                result = true;
            }
            catch (IOException ex)
            {
                _cErrorMessage = string.Format("No se puede crear el documento: {0}", ex.Message);
                result = false;
            }
            catch (Exception ex)
            {
                _cErrorMessage = string.Format("Se ha producido un error: {0}", ex.Message);
                result = false;
            }
            finally
            {
                // Checked after success and after errors alike, so a cancelled export always
                // reports false with the cancellation message, replacing any error text.
                if (_oProcessBar._CancellationPending == true)
                {
                    _cErrorMessage = "Operación cancelada por el usuario";
                    result = false;
                }
                // Passes the outcome to the progress bar so its owner can read it there as well.
                _oProcessBar._Result = result;
            }
            return result;
        }
        /// <summary>
        /// Takes only the cells of the requested kind, orders them by row and then by column text,
        /// and emits one Row per distinct _Row at _Row plus tnInitialRow. Returns the last sheet
        /// row written, or tnInitialRow when nothing was written; head cells on rows 1 and 3 with a
        /// base of 0 produce rows 1 and 3 and return 3.
        /// </summary>
        private Int32 _CreateHeadFooter(SheetData toSheetData, Stylesheet toStyleSheet, Int32 tnInitialRow, List<ExcelCell> toListCells, ExcelCell.TypeCell toType)
        {
            // This starting value is overwritten by each group and is returned only when at least
            // one group exists.
            Int32 lnRow = 1;
            List<OpenXmlElement> loListRows = new List<OpenXmlElement>();
            if (toListCells != null && !_oProcessBar._CancellationPending)
            {
                var laListGroupRows = toListCells.Where(loCell => loCell._TypeCell == toType).OrderBy(loCell => loCell._Row)
                   .ThenBy(loCell => loCell._Column).GroupBy(loCell => new { loCell._Row })
                   .Select(g => new { RowIndex = g.Key._Row, Cells = g }).ToList();
                if (laListGroupRows.Count() > 0)
                {
                    foreach (var loCells in laListGroupRows)
                    {
                        Row loRow = new Row();
                        Int32 lnRowExcel = loCells.RowIndex + tnInitialRow;
                        loRow.RowIndex = (UInt32)lnRowExcel;
                        lnRow = lnRowExcel;
                        foreach (var loCell in loCells.Cells)
                        {
                            Cell cell = new Cell();
                            // The type comes from the value's text: "12" becomes Number, "abc"
                            // stays InlineString, and a null value turns into empty text and is
                            // therefore a string.
                            cell.DataType = _ResolveTypeByValue(Convert.ToString(loCell._Value));
                            Decimal ldNumber;
                            // Every Int32 also parses as a Decimal, so the raw text is kept only
                            // for values typed as strings.
                            cell.CellValue = new CellValue(cell.DataType.Value == CellValues.Number && Decimal.TryParse(Convert.ToString(loCell._Value), out ldNumber) ? ldNumber.ToString(CultureInfo.InvariantCulture) : Convert.ToString(loCell._Value));
                            // The reference joins column letters and the computed row, so column
                            // "C" on row 5 becomes "C5".
                            cell.CellReference = string.Format("{0}{1}", loCell._Column, lnRow);
                            // Defaults are written back into the caller's ExcelCell objects, so
                            // after the call they carry explicit white and black values.
                            if (string.IsNullOrEmpty(loCell._BackColor))
                            {
                                loCell._BackColor = _WhiteColorDefault;
                            }
                            if (string.IsNullOrEmpty(loCell._ForeColor))
                            {
                                loCell._ForeColor = _BlackColorDefault;
                            }
                            cell.StyleIndex = _GetStyle(toStyleSheet, loCell._Bold, loCell._BackColor, loCell._ForeColor);
                            loRow.Append(cell);
                        }
                        loListRows.Add(loRow);
                    }
                    toSheetData.Append(loListRows);
                    return lnRow;
                }
            }
            return tnInitialRow;
        }
        /// <summary>
        /// Only the type is chosen here; the caller writes numeric values in invariant form, so a
        /// culture-formatted decimal such as "1,5" is stored with a dot.
        /// </summary>
        private EnumValue<CellValues> _ResolveTypeByValue(string tcValue)
        {
            Int32 lnInt = 0;
            Decimal ldDecimal = new Decimal();
            // Parsing follows the current culture; the caller turns any numeric value into
            // invariant text.
            if (Int32.TryParse(tcValue, out lnInt) || Decimal.TryParse(tcValue, out ldDecimal))
            {
                return CellValues.Number;
            }
            return CellValues.InlineString;
        }
        /// <summary>
        /// Strips one leading character from the set / ^ space ' * [ ] \ : ?, then turns remaining
        /// [ ] / \ : ? into spaces, so "Ventas/Norte" becomes "Ventas Norte". The result is trimmed
        /// and cut to 31 characters only when its trimmed length is over 31; shorter titles come
        /// back untrimmed.
        /// </summary>
        private String _GetTitle(String tcTitle)
        {
            if (Regex.IsMatch(tcTitle, @"^[/^ '*\[\]/\\:?]"))
            {
                tcTitle = Regex.Replace(tcTitle, @"^[/^ '*\[\]/\\:?]", "");
            }
            if (Regex.IsMatch(tcTitle, @"[[\]/\\:?]"))
            {
                tcTitle = Regex.Replace(tcTitle, @"[[\]/\\:?]", " ");
            }
            if (tcTitle.Trim().Length > 31)
            {
                tcTitle = tcTitle.Trim().Substring(0, 31);
            }
            return tcTitle;
        }
        /// <summary>
        /// Emits one Column per processed column in list order, with Min and Max equal to its
        /// 1-based position so each definition covers exactly one sheet column.
        /// </summary>
        private Columns _CreateColumns(List<ProcessedColumn> loListColumns, DataTable toDt)
        {
            UInt32 lcColumnNumber = 1;
            Columns loListColumn = new Columns();
            foreach (ProcessedColumn loCol in loListColumns)
            {
                Column loColumn = new Column();
                loColumn.BestFit = false;
                loColumn.Min = loColumn.Max = lcColumnNumber++;
                loColumn.Width = _GetWidth(_FontNameDefault, _FontSizeDefault, loCol, toDt);
                loListColumn.Append(loColumn);
            }
            return loListColumn;
        }
        private Double _GetWidth(String tcFont, Int32 tnFontSize, ProcessedColumn toColum, DataTable toDt)
        {
            System.Drawing.Font loFont = new System.Drawing.Font(tcFont, tnFontSize);
            /// Y la salida será:
            /// Translate the Excel column width
            Decimal ldWidth = Math.Round(Convert.ToDecimal((Convert.ToDouble(_GetMaxString(toColum, toDt, loFont)) / 7 * 256 - 18) / 256) + 0.2m, 2);
            return (Double)ldWidth;
        }
        /// <summary>
        /// Measures every non-null value, trimmed, and the caption in pixels with TextRenderer,
        /// then adds 10 to the widest. Values are measured as their ToString text, not as the
        /// masked output Excel will show. A label column that was just added still holds nulls at
        /// this point, so only its caption is measured.
        /// </summary>
        private Int32 _GetMaxString(ProcessedColumn toColum, DataTable toDt, System.Drawing.Font toFont)
        {
            Int32 lnMaxWidth = 0;
            List<String> laStrings = toDt.AsEnumerable().Where(loRow => !loRow.IsNull(toColum._ColumName)).Select(loRow => loRow[toColum._ColumName].ToString().Trim()).ToList();
            Int32 lnCaptionWidth = TextRenderer.MeasureText(toColum._Caption, toFont).Width;
            if (laStrings.Count > 0)
            {
                lnMaxWidth = laStrings.Select(lcCadena => TextRenderer.MeasureText(lcCadena, toFont).Width).Max();
            }            
            return Math.Max(lnCaptionWidth, lnMaxWidth) + 10;
        }
        /// <summary>
        /// Builds the minimum a workbook needs: fill 0 with no pattern, fill 1 gray125, one empty
        /// border, font 0 black Calibri 11 and cell format 0. Style index 0 is what _CreateCell
        /// uses for failed or empty date cells, and because two fills already exist, the first
        /// custom fill gets index 2.
        /// </summary>
        private Stylesheet _GenerateStyleSheet()
        {
            Stylesheet styleSheet = new Stylesheet();
            styleSheet.Fonts = new Fonts();
            styleSheet.CellFormats = new CellFormats();
            styleSheet.CellStyleFormats = new CellStyleFormats();
            styleSheet.NumberingFormats = new NumberingFormats();
            styleSheet.Fills = new Fills();
            styleSheet.Borders = new Borders();
            /// Primer fill que ya viene por defecto para no utilizarlo
            Fill fill = new Fill();            
            PatternFill patternFill = new PatternFill();
            patternFill.PatternType = PatternValues.None;
            fill.PatternFill = patternFill;
            styleSheet.Fills.Append(fill);
            /// Segundo fill por defecto también
            Fill fill1 = new Fill();
            PatternFill patternFill1 = new PatternFill();
            patternFill1.PatternType = PatternValues.Gray125;
            fill1.PatternFill = patternFill1;
            styleSheet.Fills.Append(fill1);
            /// Por defecto el border inicial de la hoja
            Border border = new Border();
            border.LeftBorder = new LeftBorder();
            border.RightBorder = new RightBorder();
            border.TopBorder = new TopBorder();
            border.BottomBorder = new BottomBorder();
            border.DiagonalBorder = new DiagonalBorder();
            styleSheet.Borders.Append(border);
            /// Primer style por defecto de la hoja            
            Color lcColor;
            // Yields the hex text "000000" for the default black font.
            lcColor = _TransformColor("RGB(0,0,0)");
            var arialFont = new Font(new FontSize() { Val = _FontSizeDefault },
                                                       new DocumentFormat.OpenXml.Spreadsheet.Color() { Rgb = new HexBinaryValue(lcColor.Rgb) },
                                                       new FontName() { Val = _FontNameDefault });
            styleSheet.Fonts.Append(arialFont);
            /// Y el cellformat por defecto de la hoja
            CellFormat cellFormat = new CellFormat();
            cellFormat.NumberFormatId = 0;
            cellFormat.FontId = 0;
            cellFormat.FillId = 0;
            cellFormat.BorderId = 0;
            styleSheet.CellStyleFormats.Append(cellFormat);            
            /// El segundo será el que va a aplicar la hoja al crear la celda
            cellFormat = new CellFormat();
            cellFormat.NumberFormatId = 0;
            cellFormat.FontId = 0;
            cellFormat.FillId = 0;
            cellFormat.BorderId = 0;
            styleSheet.CellFormats.Append(cellFormat);
            /// Limpiamos el índice de estilos
            _oStylesIndex.Clear();
            /// Retornamos
            return styleSheet;
        }
        /// <summary>
        /// Matches "RGB(r,g,b)" case-insensitively with no spaces inside the parentheses and
        /// returns six hex digits, so "rgb(80,80,80)" becomes "505050". It returns null when the
        /// text does not match, and a component above 255, such as 300, makes Color.FromArgb throw.
        /// </summary>
        private Color _TransformColor(String tcColor)
        {
            Match loParse = Regex.Match(tcColor.Trim(), @"RGB\((?<R>[0-9]{1,3}),(?<G>[0-9]{1,3}),(?<B>[0-9]{1,3})\)", RegexOptions.IgnoreCase);
            Color loDefaultColor = null;
            if(loParse.Success)
            {
                Boolean lbRed, lbGreen, lbBlue;
                Int32 lnRed,lnGreen,lnBlue;
                lbRed = Int32.TryParse(loParse.Groups["R"].Value, out lnRed);
                lbGreen = Int32.TryParse(loParse.Groups["G"].Value, out lnGreen);
                lbBlue = Int32.TryParse(loParse.Groups["B"].Value, out lnBlue);
                if (lbRed && lbGreen && lbBlue)
                {
                    System.Drawing.Color loColor = System.Drawing.Color.FromArgb(lnRed, lnGreen, lnBlue);
                    loDefaultColor = new Color();
                    loDefaultColor.Rgb = new HexBinaryValue() { Value = String.Format("{0}{1}{2}", loColor.R.ToString("X2"), loColor.G.ToString("X2"), loColor.B.ToString("X2")) };
                }
            }
            return loDefaultColor;
        }
        /// <summary>
        /// Caption cells use white text on the RGB(80,80,80) fill, not bold, with no number format.
        /// </summary>
        private UInt32Value _GetStyleCaptions(Stylesheet toStyleSheet)
        {
            return _GetStyle(toStyleSheet, false, _ColumnHeaderBackGroundColorDefault, _WhiteColorDefault);
        }
        /// <summary>
        /// Bold is read from the row's "bold" value, with null meaning not bold. Colours come from
        /// the row's "&lt;column&gt;_forecolor" and "&lt;column&gt;_backcolor" values, falling back
        /// to black on white when the column is missing or the value is null; column "importe" with
        /// "importe_backcolor" set to "RGB(255,0,0)" gets a red fill for that row only. The
        /// column's mask and type code are passed on.
        /// </summary>
        private UInt32Value _GetStyle(ProcessedColumn toColumn, DataRow toRowData, Stylesheet toStyleSheet)
        {
            Boolean lbBold = toRowData.Table.Columns.Contains("bold") && !toRowData.IsNull("bold") && Convert.ToBoolean(toRowData["bold"]);
            String lcForeColor = toRowData.Table.Columns.Contains(String.Format("{0}_forecolor", toColumn._ColumName)) && !toRowData.IsNull(String.Format("{0}_forecolor", toColumn._ColumName)) ? Convert.ToString(toRowData[String.Format("{0}_forecolor", toColumn._ColumName)]) : _BlackColorDefault;
            String lcBackColor = toRowData.Table.Columns.Contains(String.Format("{0}_backcolor", toColumn._ColumName)) && !toRowData.IsNull(String.Format("{0}_backcolor", toColumn._ColumName)) ? Convert.ToString(toRowData[String.Format("{0}_backcolor", toColumn._ColumName)]) : _WhiteColorDefault;
            return _GetStyle(toStyleSheet, lbBold, lcBackColor, lcForeColor, toColumn._Mascara, toColumn._TypeCode);
        }
        /*
        16.8.31 numFmt (Number Format)
        This element specifies number format properties which indicate how to format 
        and render the numeric values of cells within the document.
        [Example: Consider the following WorkbookStyles part: 
            <styleSheet xmlns="...">
            <fonts count="2">
            <font>
            <name val="Verdana"/>
            <sz val="12"/>
            <color theme="1"/>
            <family val="2"/>
            <scheme val="minor"/>
            </font>
            <font>
            <name val="Arial"/>
            <sz val="10"/>
            <color rgb="FFFF0000"/>
            <family val="2"/>
            <scheme val="minor"/>
            </font>
            </fonts>
            <numFmts count="1">
            <numFmt numFmtId="164" formatCode="&quot;$&quot;#,##0.00"/>
            </numFmts>
            ...
            </styleSheet>
            When a custom numFmt element is saved, a format ID 
            must be greater than or equal to 164. (end example]

        Parent Elements
        numFmt (§12.3.18); numFmts (§12.3.19)

        Attributes Description
        numFmtId (Number Format Id) Specifies the number format which is being defined. [Example: numFmtId="164" precedes 
        referencing this numFmt element from a cellFormat. end example]

        formatCode (Format Code) Specifies the number format string which represents this number format code ID.
        */
        private UInt32Value _GetStyle(Stylesheet toStyleSheet, Boolean tlBold, String tcBackColor, String tcForeColor,
            String tcMascara = "", TypeCode toTypeCode = TypeCode.String)
        {
            // Resolves a font index, a number format id and a fill index, each through the cache,
            // then finds or appends the cell format combining them and returns its position for
            // Cell.StyleIndex. The first plain black, non-bold request appends font 1, because the
            // generator's font 0 is not cached, and creates format "format_0_1_0__18" at index 1.
            Font loFont;            
            Color loColor;
            UInt32 lnStyleLength = (UInt32)toStyleSheet.Fonts.ChildElements.Count - 1;            
            UInt32 lnNumberLength = 0;
            UInt32 lnFillsLength = 0;
            UInt32 lnFormatLength = 0;
            // Colour text seen in the table is taken from the per-table map; other text, such as
            // ExcelCell colours or the defaults, is parsed now.
            loColor = _ForeColors.ContainsKey(tcForeColor) ? _ForeColors[tcForeColor] : _TransformColor(tcForeColor);
            // The key uses the parsed hex, so "rgb(0,0,0)" and "RGB(0,0,0)" share one font entry.
            String lcIndexName = String.Format("font_{0}_{1}", tlBold,loColor.Rgb.Value);
            if (!_oStylesIndex.ContainsKey(lcIndexName))
            {
                loFont = new Font(new FontSize() { Val = _FontSizeDefault },
                                                           new DocumentFormat.OpenXml.Spreadsheet.Color() { Rgb = new HexBinaryValue(loColor.Rgb) },
                                                           new FontName() { Val = _FontNameDefault });
                if (tlBold)
                {
                    loFont.Bold = new Bold();
                }
                toStyleSheet.Fonts.Append(loFont);
                lnStyleLength = (UInt32)toStyleSheet.Fonts.ChildElements.Count - 1;
                _oStylesIndex.Add(lcIndexName, lnStyleLength);
            }
            else
            {
                lnStyleLength = _oStylesIndex[lcIndexName];
            }
            // Reset so that no mask leaves built-in number format 0 (General) and a white
            // background leaves fill 0.
            lnNumberLength = 0;
            lnFillsLength = 0;
            if(!String.IsNullOrEmpty(tcMascara))
            {
                lcIndexName = String.Format("masc_{0}", tcMascara);
                if (!_oStylesIndex.ContainsKey(lcIndexName))
                {
                    NumberingFormat loMask = new NumberingFormat();
                    loMask.NumberFormatId = _nExcelIndex++;
                    loMask.FormatCode = tcMascara;                    
                    toStyleSheet.NumberingFormats.Append(loMask);
                    lnNumberLength = (UInt32)loMask.NumberFormatId;
                    _oStylesIndex.Add(lcIndexName, lnNumberLength);
                }
                else
                {
                    lnNumberLength = _oStylesIndex[lcIndexName];
                }
            }
            // This is an exact string comparison: only the literal default white skips the fill,
            // and any other spelling of white gets its own solid fill.
            if (tcBackColor != _WhiteColorDefault) 
            {
                loColor = _BackColors.ContainsKey(tcBackColor) ? _BackColors[tcBackColor] : _TransformColor(tcBackColor);
                lcIndexName = String.Format("fill_{0}", loColor.Rgb.Value);
                if(!_oStylesIndex.ContainsKey(lcIndexName))
                {
                    Fill lofill = new Fill();
                    PatternFill lopatternFill = new PatternFill();
                    lopatternFill.PatternType = PatternValues.Solid;
                    ForegroundColor loForegroundColor = new ForegroundColor() { Rgb = loColor.Rgb };
                    BackgroundColor loBackgroundColor = new BackgroundColor() { Indexed = 64 };
                    lopatternFill.Append(loForegroundColor);
                    lopatternFill.Append(loBackgroundColor);
                    lofill.Append(lopatternFill);
                    toStyleSheet.Fills.Append(lofill);
                    lnFillsLength = (UInt32)toStyleSheet.Fills.ChildElements.Count - 1;
                    _oStylesIndex.Add(lcIndexName, lnFillsLength);
                }
                else
                {
                    lnFillsLength = _oStylesIndex[lcIndexName];
                }
            }
            // The mask text and type code are part of the key because a date format carries an
            // alignment that a text format with the same font and fill must not share.
            lcIndexName = string.Format("format_{0}_{1}_{2}_{3}_{4}", lnNumberLength,lnStyleLength,lnFillsLength,tcMascara,Convert.ToInt16(toTypeCode));
            if(!_oStylesIndex.ContainsKey(lcIndexName))
            {
                CellFormat lostyleFormat = new CellFormat();
                lostyleFormat.NumberFormatId = lnNumberLength;
                lostyleFormat.FontId = lnStyleLength;
                lostyleFormat.FillId = lnFillsLength;                
                lostyleFormat.BorderId = 0;
                lostyleFormat.FormatId = 0;
                lostyleFormat.ApplyNumberFormat = true;
                // Only masked DateTime columns get right and centre alignment. _Mascara always
                // supplies a mask for DateTime, so every data date cell gets it, while head and
                // footer cells pass no mask and never do.
                if(!String.IsNullOrEmpty(tcMascara) && toTypeCode == TypeCode.DateTime)
                {
                    lostyleFormat.Alignment = new Alignment() { Horizontal = DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.Right, Vertical = DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues.Center };
                    lostyleFormat.ApplyAlignment = true;
                }
                toStyleSheet.CellFormats.Append(lostyleFormat);
                // Cell.StyleIndex refers to the position within CellFormats, so that position is
                // what gets cached and returned.
                lnFormatLength = (UInt32)toStyleSheet.CellFormats.ChildElements.Count - 1;
                _oStylesIndex.Add(lcIndexName, lnFormatLength);
            }
            else
            {
                lnFormatLength = _oStylesIndex[lcIndexName]; 
            }
            return lnFormatLength;
        }
        /// <summary>
        /// When the table's "ListadosExcel" property is true, a column is kept only if its
        /// "VisibleExcel" property is true. Otherwise a column is kept if it has no "Visible"
        /// property, or if that property is true. The "bold" column, the other listed names and
        /// every colour companion column are always skipped, and the survivors are sorted by
        /// DisplayIndex.
        /// </summary>
        private List<ProcessedColumn> _PrepareDataColumns(DataTable toDt)
        {
            Boolean lbForListadosExcel = toDt.ExtendedProperties.ContainsKey("ListadosExcel") && Convert.ToBoolean(toDt.ExtendedProperties["ListadosExcel"]);
            /// El visible de Excel está por encima de dos
            String lcNombreVisible = lbForListadosExcel ? "VisibleExcel" : "Visible";
            List<ProcessedColumn> laColumns = new List<ProcessedColumn>();
            /// Limpiamos la lista de colores
            _ForeColors.Clear();
            _BackColors.Clear();
            foreach (DataColumn loColum in toDt.Columns)
            {
                 if (!_ListNotAllowedAutomaticEspecialColumns.Contains(loColum.ColumnName.ToLower()))
                {
                    if ((!loColum.ExtendedProperties.ContainsKey(lcNombreVisible) && !lbForListadosExcel) || (loColum.ExtendedProperties.ContainsKey(lcNombreVisible) && Convert.ToBoolean(loColum.ExtendedProperties[lcNombreVisible])))
                    {
                        if (!loColum.ColumnName.EndsWith("_forecolor") && !loColum.ColumnName.EndsWith("_backcolor"))
                        {
                            // Colours are collected only when both companion columns exist; a
                            // column with just one of them still gets per-row colours from
                            // _GetStyle, parsed there instead.
                            if (toDt.Columns.Contains(String.Format("{0}_forecolor", loColum.ColumnName)) &&
                                toDt.Columns.Contains(String.Format("{0}_backcolor", loColum.ColumnName)))
                            {
                                // Null values become empty text here and are stored with a null
                                // colour; _GetStyle never looks that key up because it substitutes
                                // defaults for null cells.
                                List<String> laForeColorsDistinct = toDt.AsEnumerable().Select(loRow => Convert.ToString(loRow[String.Format("{0}_forecolor", loColum.ColumnName)])).Distinct().ToList<String>();
                                List<String> laBackColorsDistinct = toDt.AsEnumerable().Select(loRow => Convert.ToString(loRow[String.Format("{0}_backcolor", loColum.ColumnName)])).Distinct().ToList<String>();
                                foreach (String lcForeColor in laForeColorsDistinct)
                                {
                                    if (!_ForeColors.ContainsKey(lcForeColor))
                                    {
                                        _ForeColors.Add(lcForeColor, _TransformColor(lcForeColor));
                                    }
                                }
                                foreach (String lcBackColor in laBackColorsDistinct)
                                {
                                    if (!_BackColors.ContainsKey(lcBackColor))
                                    {
                                        _BackColors.Add(lcBackColor, _TransformColor(lcBackColor));
                                    }
                                }
                            }
                            laColumns.Add(new ProcessedColumn(loColum));
                        }
                    }
                }
            }
            // May add a column to the caller's DataTable and appends its processed column with a
            // DisplayIndex one above the current maximum.
            if (_CrearTiposRegistro)
            {
                ManagerTipoLinea._AddColumnTipoLinea(laColumns, toDt);
            }
            /// No hay colores definidos, por lo tanto añadimos los de por defecto al principio
            if (_ForeColors.Count == 0)
            {
                // Defaults are added only when no colour text was collected at all.
                _ForeColors.Add(_BlackColorDefault, _TransformColor(_BlackColorDefault));
            }
            if (_BackColors.Count == 0)
            {
                _BackColors.Add(_WhiteColorDefault, _TransformColor(_WhiteColorDefault));
            }
            if (laColumns.Count > 0)
            {
                // OrderBy is stable, so columns with equal DisplayIndex, including the 0 used when
                // it is missing, keep their table order.
                laColumns = laColumns.OrderBy(f => f._DisplayIndex).ToList<ProcessedColumn>();
            }
            else
            {
                // Caught by CreateFile and reported through _ErrorMessage as a general error.
                throw new Exception("No hay datos para mostrar");
            }
            return laColumns;
        }
        /// <summary>
        /// Writes one Row per DataRow from tnInitialRow onward and returns the last row index
        /// written. For an empty table that is tnInitialRow − 1, the caption row. Cancellation is
        /// checked after each row is added, so rows up to and including the current one are still
        /// written.
        /// </summary>
        private Int32 _CreateRowData(SheetData toSheetData, Stylesheet toStyleSheet, Int32 tnInitialRow, List<ProcessedColumn> toListColumns, DataTable toDt)
        {
            Row loRow;
            Int32 lnRows = 0;
            List<OpenXmlElement> loListRows = new List<OpenXmlElement>();
            lnRows = toDt.Rows.Count;
            _oProcessBar._SleepTime = 5;
            foreach (DataRow loRowData in toDt.Rows)
            {
                loRow = new Row();
                loRow.RowIndex = (UInt32)tnInitialRow++;
                if (lnRows % 50 == 0)
                {
                    _oProcessBar.UpdateGauge(lnRows, "Exportando datos");
                }
                lnRows++;
                if (_CrearTiposRegistro)
                {
                    // Must run before the cells are built, so that the label column read by
                    // _CreateCell already holds this row's value. The label also depends on the
                    // rows before it, so rows are processed in table order.
                    ManagerTipoLinea._EstableceTipoLinea(loRowData);
                }
                foreach (ProcessedColumn loProcessRow in toListColumns)
                {
                    Cell loCell = _CreateCell(loRowData, loProcessRow, toStyleSheet);
                    loRow.Append(loCell);
                }
                loListRows.Add(loRow);
                if(_oProcessBar._CancellationPending)
                {
                    break;
                }
            }
            toSheetData.Append(loListRows);
            return tnInitialRow - 1;
        }
        /// <summary>
        /// The cell type follows the column's declared type, not the value. Integers are written as
        /// their text and decimals in invariant form, both as Number. Dates become OLE Automation
        /// serial numbers. Every other type, Double included, becomes inline text. Any exception
        /// yields an empty text cell with style 0.
        /// </summary>
        private Cell _CreateCell(DataRow toRowData, ProcessedColumn toColumn, Stylesheet toStyleSheet)
        {
            DateTime ldDateTime;
            EnumValue<CellValues> lnValue;
            CellValue loValue;
            UInt32 lnType = 0;
            try
            {
                switch (toColumn._TypeCode)
                {
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                        lnValue = CellValues.Number;
                        loValue = new CellValue(Convert.ToString(toRowData[toColumn._ColumName]));
                        lnType = _GetStyle(toColumn, toRowData, toStyleSheet);
                        break;
                    case TypeCode.Decimal:
                        lnValue = CellValues.Number;
                        // Field<Decimal?> returns null for DBNull, which leaves the cell value
                        // empty.
                        Decimal? ldDecimal = toRowData.Field<Decimal?>(toColumn._ColumName);
                        if (ldDecimal.HasValue)
                        {
                            loValue = new CellValue(Convert.ToDecimal(toRowData[toColumn._ColumName]).ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            loValue = new CellValue();
                        }
                        lnType = _GetStyle(toColumn, toRowData, toStyleSheet);
                        break;
                    case TypeCode.DateTime:
                        /// Comprobar que la fecha es válida
                        lnValue = CellValues.Number;
                        // The value goes through its text and back using the current culture; null
                        // becomes empty text, fails to parse, and leaves an empty cell with style
                        // 0.
                        if (DateTime.TryParse(toRowData[toColumn._ColumName].ToString(), out ldDateTime))
                        {
                            // The serial number's whole part counts days and its fraction is the
                            // time of day, so noon adds .5.
                            loValue = new CellValue(ldDateTime.ToOADate().ToString(CultureInfo.InvariantCulture));
                            lnType = _GetStyle(toColumn, toRowData, toStyleSheet);
                        }
                        else
                        {
                            loValue = new CellValue();
                        }
                        break;
                    default:
                        /// Set Type To InlineString
                        lnValue = CellValues.InlineString;
                        loValue = new CellValue(Convert.ToString(toRowData[toColumn._ColumName]));
                        lnType = _GetStyle(toColumn, toRowData, toStyleSheet);
                        break;
                }
            }
            catch
            {
                // Style 0 points to the stylesheet's default format, so a failed cell shows plain
                // text.
                lnValue = CellValues.InlineString;
                loValue = new CellValue(string.Empty);
                lnType = 0;
            }
            Cell loCell = new Cell();
            loCell.DataType = lnValue;
            loCell.CellValue = loValue;
            loCell.StyleIndex = lnType;
            /// Enlace estilo
            /// https://social.msdn.microsoft.com/Forums/es-ES/2120e60e-8f99-47de-a0c3-5e3495b4d124/crear-hojas-de-excel-con-formatos-numricos-y-de-texto-desde-openxml-sdk-v20?forum=es-ES
            return loCell;
        }
        /// <summary>
        /// Writes one caption row at tnInitialRow, using the shared caption style, and returns the
        /// next free row.
        /// </summary>
        private Int32 _CreateRowCaptions(SheetData toSheetData, Stylesheet toStyleSheet, Int32 tnInitialRow, List<ProcessedColumn> toListColumns, DataTable toDt)
        {
            Row loRow;
            Cell loCell;
            List<OpenXmlElement> loListRows = new List<OpenXmlElement>();
            loRow = new Row();
            loRow.RowIndex = (UInt32)tnInitialRow;            
            foreach (ProcessedColumn loColum in toListColumns)
            {
                loCell = new Cell();
                loCell.CellValue = new CellValue(loColum._Caption);
                loCell.DataType = CellValues.InlineString;
                loCell.StyleIndex = _GetStyleCaptions(toStyleSheet);
                loRow.Append(loCell);
            }
            loListRows.Add(loRow);
            toSheetData.Append(loListRows);
            return tnInitialRow + 1;
        }
        /// <summary>
        /// Opens the written file for editing, runs the Open XML validator and writes each error's
        /// number, description, XPath and part URI to Trace. Any exception thrown during validation
        /// is also written to Trace.
        /// </summary>
        private void _ValidateExcel(string tcPath)
        {
            OpenXmlValidator loValidator = new OpenXmlValidator();
            using (SpreadsheetDocument loSpreet = SpreadsheetDocument.Open(tcPath, true))
            {
                try
                {
                    /// InvalidOperationException is thrown when the Sax Pareser Errors
                    Int32 lcCouter = 0;
                    foreach (ValidationErrorInfo loInfoError in loValidator.Validate(loSpreet))
                    {
                        lcCouter++;
                        System.Diagnostics.Trace.WriteLine("Error " + lcCouter);
                        System.Diagnostics.Trace.WriteLine("Description: " + loInfoError.Description);
                        System.Diagnostics.Trace.WriteLine("Path: " + loInfoError.Path.XPath);
                        System.Diagnostics.Trace.WriteLine("Part: " + loInfoError.Part.Uri);
                        System.Diagnostics.Trace.WriteLine("-------------------------------------");
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
                loSpreet.Dispose();
            }
        }
        /// <summary>
        /// All state is static, so it is shared by every instance and carried from one table to the
        /// next. _AddColumnTipoLinea must run for a table before its rows are labelled, because it
        /// sets _Activo and the list of columns searched. Rows are labelled "Detalle", "Cabecera"
        /// or "Total n".
        /// </summary>
        private class ManagerTipoLinea
        {
            private static List<String> _ColumnsName;
            private static Boolean _Activo = false;
            private static Boolean _LastRowIsTotal = false;
            private static Int32 _ContadorTotal = 1;
            public static void _AddColumnTipoLinea(List<ProcessedColumn> toColumns, DataTable toDt)
            {
                // Labelling is active only when the table has a "bold" column.
                _Activo = toDt.Columns.Contains("bold");
                if (_Activo)
                {
                    // Only string-typed columns are later searched for the word TOTAL.
                    _ColumnsName = toColumns.Where(loColum => loColum._TypeCode == TypeCode.String).Select(loColum => loColum._ColumName).ToList<String>();
                    Int32 lnMaxDisplayIndex = toColumns.Select(loCol => loCol._DisplayIndex).Max();
                    DataColumn loColum;
                    // An existing label column is reused, so exporting the same table again does
                    // not add a second one.
                    if (!toDt.Columns.Contains("desglose_excel_tipo_linea"))
                    {
                        loColum = new DataColumn("desglose_excel_tipo_linea", typeof(string));
                        loColum.Caption = "Tipo registro";
                        loColum.ExtendedProperties.Add("DisplayIndex", lnMaxDisplayIndex + 1);
                        toDt.Columns.Add(loColum);
                    }
                    else
                    {
                        loColum = toDt.Columns["desglose_excel_tipo_linea"];
                    }
                    toColumns.Add(new ProcessedColumnTipoLinea(loColum));
                }
            }
            /// <summary>
            /// A non-bold row is "Detalle". A bold row containing TOTAL in any string column is a
            /// total. Any other bold row is "Cabecera".
            /// </summary>
            public static void _EstableceTipoLinea(DataRow toRow)
            {
                if (_Activo)
                {
                    if ((toRow.IsNull("bold") || !Convert.ToBoolean(toRow["bold"])))
                    {
                        toRow["desglose_excel_tipo_linea"] = "Detalle";
                        _LastRowIsTotal = false;
                    }
                    else
                    {
                        /// Cabecera o Total
                        if (_ContainsTotal(toRow))
                        {
                            // Consecutive total rows are numbered "Total 1", "Total 2", "Total 3",
                            // and any other row resets the count. Because the flags are static,
                            // the first row of a new table continues the count if the previous
                            // table ended on a total.
                            _ContadorTotal = _LastRowIsTotal ? _ContadorTotal + 1 : 1;
                            toRow["desglose_excel_tipo_linea"] = String.Format("Total {0}", _ContadorTotal);
                            _LastRowIsTotal = true;
                        }
                        else
                        {
                            toRow["desglose_excel_tipo_linea"] = "Cabecera";
                            _LastRowIsTotal = false;
                        }
                    }
                }
            }
            private static Boolean _ContainsTotal(DataRow toRow)
            {
                // The match ignores case through ToUpper, and null values become empty text that
                // never matches.
                IEnumerable<String> laString = _ColumnsName.Where(lcColumn => Convert.ToString(toRow[lcColumn]).ToUpper().Contains("TOTAL"));
                if (laString == null)
                {
                    return false;
                }
                return laString.Count() > 0;
            }
        }
        /// <summary>
        /// Marks the appended label column; it adds no behaviour to the base class.
        /// </summary>
        private class ProcessedColumnTipoLinea : ProcessedColumn
        {
            public ProcessedColumnTipoLinea(DataColumn toColum) : base(toColum) { }
        }
        /// <summary>
        /// Wraps a DataColumn and reads its extended properties on every access, so changes made to
        /// the column after wrapping are seen.
        /// </summary>
        private class ProcessedColumn
        {
            private DataColumn _oColumn;
            public String _ColumName { get { return _oColumn.ColumnName; } }
            /// <summary>
            /// Falls back to the column name when the caption is empty, before passing it to
            /// _FormatearStringEspecial.
            /// </summary>
            public String _Caption { get { return brinoria.functions.FUNCTIONS._FormatearStringEspecial(String.IsNullOrEmpty(_oColumn.Caption) ? _oColumn.ColumnName : _oColumn.Caption); } }
            /// <summary>
            /// Returns 0 when "DisplayIndex" is missing or its text is not an integer.
            /// </summary>
            public Int32 _DisplayIndex
            {
                get
                {
                    Int32 lnIndex = 0;
                    if (!_oColumn.ExtendedProperties.ContainsKey("DisplayIndex") || !Int32.TryParse(_oColumn.ExtendedProperties["DisplayIndex"].ToString(), out lnIndex))
                    {
                        return 0;
                    }
                    return lnIndex;
                }
            }
            public TypeCode _TypeCode { get { return Type.GetTypeCode(_oColumn.DataType); } }
            public Boolean _HasMascara()
            {
                return _oColumn.ExtendedProperties.ContainsKey("Mascara") && !String.IsNullOrEmpty(_oColumn.ExtendedProperties["Mascara"].ToString());
            }
            /// <summary>
            /// Checks in order: a non-empty "Mascara" property, then "dd/MM/yyyy" for DateTime,
            /// then the global mask for Decimal and Double, and an empty string for everything
            /// else, which means General.
            /// </summary>
            public String _Mascara
            {
                get
                {
                    if (_HasMascara())
                    {
                        return Convert.ToString(_oColumn.ExtendedProperties["Mascara"]);
                    }
                    if (!_HasMascara() && _TypeCode == TypeCode.DateTime)
                    {
                        return "dd/MM/yyyy";
                    }
                    if (!_HasMascara())
                    {
                        if (_TypeCode == TypeCode.Decimal || _TypeCode == TypeCode.Double)
                        {
                            return brinoria.global.EW_GLOBAL._GetMascaraNet(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_total);
                        }
                    }
                    return String.Empty;
                }
            }
            public ProcessedColumn(DataColumn toColum)
            {
                _oColumn = toColum;
            }
        }
        /// <summary>
        /// Describes a caller-supplied head or footer cell. _Row is an offset added to the sheet
        /// row where that block starts, _Column holds letters, and colours use "RGB(r,g,b)" text,
        /// with empty meaning the default.
        /// </summary>
        public class ExcelCell
        {
            private Int32 _nRow;
            private String _cColumn = "A";
            private String _cBackColor = "";
            private String _cForeColor = "";
            private Boolean _bBold;
            private Object _oValue;
            private TypeCell _oTypeCell;
            public enum TypeCell
            {
                Head,
                Footer
            }
            public Int32 _Row { get { return _nRow; } set { _nRow = value; } }
            public String _Column
            {
                get { return _cColumn; }
                set
                {
                    // Letters are upper-cased, so "ab" is stored as "AB"; anything with digits,
                    // such as "A1", throws.
                    String lcColumue = value.Trim().ToUpper();
                    if (!Regex.IsMatch(lcColumue, @"^[a-zA-Z]+$"))
                    {
                        throw new Exception("La columna debe ser una letra");
                    }
                    _cColumn = lcColumue;
                }
            }
            public Object _Value { get { return _oValue; } set { _oValue = value; } }
            public String _BackColor
            {
                get { return _cBackColor; }
                set
                {
                    // Spaces are removed and the text is upper-cased, so " rgb(1, 2, 3) " becomes
                    // "RGB(1,2,3)". Empty text is accepted and means the default; text that fails
                    // the pattern throws rather than returning false.
                    value = _TreatColor(value);
                    if (_ValidateColor(value))
                    {
                        _cBackColor = value;
                    }
                }
            }
            public String _ForeColor
            {
                get { return _cForeColor; }
                set
                {
                    value = _TreatColor(value);
                    if (_ValidateColor(value))
                    { _cForeColor = value; }
                }
            }
            public Boolean _Bold {  get { return _bBold; } set { _bBold = value; } }
            public TypeCell _TypeCell { get { return _oTypeCell; } set { _oTypeCell = value; } }
            private String _TreatColor(String tcColor)
            {
                tcColor = tcColor.Trim().ToUpper();
                tcColor = tcColor.Replace(" ", "");
                return tcColor;
            }
            private Boolean _ValidateColor(String tcColor)
            {
                if (!String.IsNullOrEmpty(tcColor) && !Regex.IsMatch(tcColor, @"^RGB\([0-9]{1,3},[0-9]{1,3},[0-9]{1,3}\)"))
                {
                    throw new Exception("La definicion del color debe ser en RGB ej: RGB(255,255,255)");
                }
                return true;
            }
            /// <summary>
            /// A call with exactly four arguments binds to this constructor rather than the one
            /// with optional parameters, leaving both colours empty and bold false.
            /// </summary>
            public ExcelCell(Int32 tnRow, string tcColumn, Object toValue, ExportExcel.ExcelCell.TypeCell toType)
            {
                _Row = tnRow;
                _Column = tcColumn;
                _Value = toValue;
                _TypeCell = toType;
            }
            public ExcelCell(Int32 tnRow, string tcColumn, Object toValue, ExportExcel.ExcelCell.TypeCell toType, string tcBackColor = "", string tcForeColor = "", Boolean tbBold = false) : this(tnRow, tcColumn, toValue, toType)
            {
                _BackColor = tcBackColor;
                _ForeColor = tcForeColor;
                _Bold = tbBold;
            }
            /// <summary>
            /// Turns a 1-based number into letters: 28 recurses on 27 / 26 = 1, giving "A", then
            /// appends 'A' + 27 % 26, giving "AB". Zero or negative input gives an empty string.
            /// </summary>
            static string ExcelColumnFromNumber(int tnColumn)
            {
                if (tnColumn < 1)
                    return string.Empty;
                else
                    return ExcelColumnFromNumber((tnColumn - 1) / 26) + (char)('A' + (tnColumn - 1) % 26);
            }
            /// <summary>
            /// Reads upper-case letters as base 26 with A = 1, so "AA" is 1 × 26 + 1 = 27. An empty
            /// string makes Aggregate throw.
            /// </summary>
            internal static int NumberFromExcelColumn(String tcColumn)
            {
                /// https://stackoverflow.com/questions/849460/convert-excel-column-alphabet-e-g-aa-to-number-e-g-25
                return tcColumn.Select(c => c - 'A' + 1).Aggregate((sum, next) => sum * 26 + next);
            }
            /// <summary>
            /// Moves tnAdd columns along: "Z" plus 1 is 26 + 1 = 27, which is "AA". A negative
            /// tnAdd moves back, and results below 1 give an empty string.
            /// </summary>
            public static string _GetNextExcelColumn(string tcColumn, int tnAdd = 1)
            {
                return ExcelColumnFromNumber(NumberFromExcelColumn(tcColumn) + tnAdd);
            }
        }
    }
}
