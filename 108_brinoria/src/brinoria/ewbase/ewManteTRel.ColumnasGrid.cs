/*
 * Builds the maintenance grid's columns from field definitions and reads field lengths and default
 * values from the database schema. Each definition goes through a switch on its column type that
 * picks the column class, binds it to the data column of the same name, applies a shared width
 * rule and adds type-specific settings. Field lengths come from _LenCamp, which first finds the
 * database holding the table. For editable combo columns, extra grid handlers keep typed values
 * that are not in the list: the text passes through _cComboEditingValue from EditingControlShowing
 * to CellEndEdit and is appended to the column's Items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.db;
using brinoria.objetos;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;


namespace brinoria.ewbase
{
    public partial class ewManteTRel<_LinTRel, _ClaveTRel> : IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>
    where _LinTRel : ILinTRel
    where _ClaveTRel : IClaves
    {


        #region Address
        /// <summary>
        /// Finds the database that holds the given table, then asks the three-argument overload for
        /// the field length. The main table is matched with an exact, case-sensitive comparison
        /// against _Tabla. Otherwise the addons are searched in order, and the first whose _Tabla
        /// matches ignoring case wins. If nothing matches, the database name stays empty and is
        /// passed on as it is.
        /// </summary>
        public int _LenCamp(string table, string field)
        {
            string cDataBase = "";
            if (table == _Tabla)
            {
                cDataBase = _DataBase;
            }
            else
            {
                foreach (var item in _Addons)
                {
                    // Addons are read through dynamic, so each value must expose _Tabla and
                    // _DataBase at run time or the member access throws.
                    dynamic loAddon = item.Value;
                    if (loAddon._Tabla.ToLower() == table.ToLower())
                    {
                        cDataBase = loAddon._DataBase;
                        break;
                    }
                }
            }
            // The resolved database, the original table name and the field go to the overload that
            // does the actual length lookup.
            return _LenCamp(cDataBase, table, field);
        }

        /// <summary>
        /// Shortcut for a field of this object's own table in its own database.
        /// </summary>
        public int _LenCamp(string tcColumnName)
        {
            return _LenCamp(_DataBase, _Tabla, tcColumnName);
        }
        #endregion


        /// <summary>
        /// Turns the schema default of a column of the main table into a value for a new row. It
        /// returns null when the column has no default or the default is NULL. It returns an empty
        /// string when the default is blank or its type is not handled. Otherwise it returns a
        /// value of the column's type; the two date types come back as strings.
        /// </summary>
        object PonerValoresPorDefecto(string tcColumnName)
        {
            object loValue = null;
            DB._TableInformationSchema loTable = (DB._TableInformationSchema)_dataAccess.TablesInformationSchema(_DataBase, _Tabla);
            object loDefaultValue = loTable._ValorPorDefecto(tcColumnName);
            if (loDefaultValue != null)
            {
                // The SQL type name decides the conversion below and is compared by exact
                // lowercase names such as int or varchar.
                string tipo = loTable._TipoCampo(tcColumnName);
                string auxStringValue = loDefaultValue.ToString().Trim();
                if (!String.IsNullOrWhiteSpace(auxStringValue))
                {
                    // Strips up to two levels of wrapping parentheses and then one pair of quotes,
                    // cutting the first and last character each time; only the first character is
                    // tested. Example: ((0)) becomes (0), then 0; ('abc') becomes 'abc', then abc.
                    if (auxStringValue.Substring(0, 1) == "(")
                    {
                        auxStringValue = auxStringValue.Substring(1, auxStringValue.Length - 2);
                    }
                    if (auxStringValue.Substring(0, 1) == "(")
                    {
                        auxStringValue = auxStringValue.Substring(1, auxStringValue.Length - 2);
                    }
                    if (auxStringValue.Substring(0, 1) == "'")
                    {
                        auxStringValue = auxStringValue.Substring(1, auxStringValue.Length - 2);
                    }
                    // The comparison ignores case, so a default written as null or Null also
                    // leaves the result null.
                    if (auxStringValue.ToUpper() != "NULL")
                    {
                        if (tipo == "char" || tipo == "varchar")
                        {
                            loValue = auxStringValue;
                        }
                        else if (tipo == "int")
                        {
                            // Convert.ToInt32 and Convert.ToDecimal throw FormatException when the
                            // stripped default is not a plain number.
                            loValue = Convert.ToInt32(auxStringValue);
                        }
                        else if (tipo == "numeric")
                        {
                            loValue = Convert.ToDecimal(auxStringValue);
                        }
                        else if (tipo == "bit")
                        {
                            // Any bit default other than exactly 0 counts as true; for example, 1
                            // gives true.
                            loValue = (auxStringValue != "0");
                        }
                        else if (tipo == "smalldatetime")
                        {
                            // For date types the default expression itself is not used:
                            // smalldatetime gets today's date in the application's custom date
                            // format, and datetime gets the current date and time in the current
                            // culture's format.
                            loValue = DateTime.Today.ToString(global::brinoria.@global.EW_GLOBAL._CustomFormatDate);
                        }
                        else if (tipo == "datetime")
                        {
                            loValue = DateTime.Now.ToString();
                        }
                        else
                        {
                            loValue = "";
                        }
                    }
                }
                else
                {
                    // A default made only of whitespace yields an empty string rather than null.
                    loValue = "";
                }
            }
            return loValue;
        }



        /// <summary> Añade un columna de texto al grid con el nombre especificado en el parámetro 'tcName' y cuya
        /// longitud de campo de toma de la tabla pasada en el parámetro 'Tabla' en el nombre de columna 'tcLenCamp'.
        /// </summary>
        /// <param name="toGrig">Grid al que se le añadirá la columna</param>
        /// <param name="tcName">Nombre de columna</param>
        /// <param name="tcText">Texto de título de columna</param>
        /// <param name="tcLenCamp">Campo de la tabla del que se tomará su longitud</param>
        /// <param name="tcAutoSizeMode">Modo de rezise de columna</param>
        protected void _addTextBoxCol(ref ewgrid toGrig, string tcName, string tcText, string tcLenCamp, DataGridViewAutoSizeColumnMode tcAutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
        {
            using (ewDataGridViewTextBoxColumn loCol = new ewDataGridViewTextBoxColumn())
            {
                loCol.Name = tcName;
                loCol.HeaderText = tcText;
                loCol.DataPropertyName = tcName;
                loCol.ValueType = typeof(string);
                // The input limit is the length of tcLenCamp in this object's own table, not the
                // length of tcName.
                loCol.MaxInputLength = this._LenCamp(tcLenCamp);
                // A minimum width is set only in Fill mode, at two pixels per character; for
                // example, a 40-character field gets a MinimumWidth of 80. A length of 0 or less
                // leaves the default.
                if (tcAutoSizeMode == System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill)
                {
                    if (_LenCamp(tcLenCamp) > 0)
                        loCol.MinimumWidth = _LenCamp(tcLenCamp) * 2;
                }
                // The width is 150 in every mode; with a non-None AutoSizeMode, the grid's own
                // sizing takes over from it.
                loCol.Width = 150;
                loCol.AutoSizeMode = tcAutoSizeMode;
                toGrig.Columns.Add(loCol);
            }
        }

        /// <summary>
        /// Añade un columna de texto al grid con el nombre especificado en el parámetro 'tcName' y cuya
        /// longitud de campo de toma de la tabla pasada en el parámetro 'Tabla' en el nombre de columna 'tcLenCamp'.
        /// </summary>
        /// <param name="toCampoTRel"></param>
        protected internal void _addTextBoxCol(ewCampoTRel toCampoTRel)
        {
            // Always targets _protectedGrid.
            this._addTextBoxCol(ref this._protectedGrid, toCampoTRel);
        }

        /// <summary>
        /// Añade un columna de texto al grid con el nombre especificado en el parámetro 'tcName' y cuya
        /// longitud de campo de toma de la tabla pasada en el parámetro 'Tabla' en el nombre de columna 'tcLenCamp'.
        /// </summary>
        /// <param name="toGrig"></param>
        /// <param name="toCampoTRel"></param>
        protected void _addTextBoxCol(ref ewgrid toGrig, ewCampoTRel toCampoTRel)
        {

            // Every branch except Boton binds the column to the data column named _Nombre, and
            // every branch sets ReadOnly from _Editable. All branches use the same width rule: a
            // nonzero _AnchoColumna gives a width of _AnchoColumna times 15 (for example, 8 gives
            // 120); otherwise a non-None _AutoModeSizeColumna is applied; otherwise a per-type
            // default width is used. Types not listed reach default and add no column.
            switch (toCampoTRel._TipoColumna)
            {
                case gridColumnsTypes.TextoFormateado:
                    // The masked column gets the definition's format string and four pixels of
                    // padding around the cell content.
                    using (ewDataGridViewMaskedTextColumn loCol = new ewDataGridViewMaskedTextColumn(toCampoTRel._FormatString))
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(string);
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        loCol.DefaultCellStyle.Padding = new Padding(4);
                        // Convert.ToInt16 throws OverflowException when _AnchoColumna times 15
                        // does not fit a 16-bit integer.
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else if (!String.IsNullOrWhiteSpace(toCampoTRel._CampoTabla))
                        {

                            // With no explicit width or autosize mode, the width follows the table
                            // field's length at 15 pixels per character, capped at 150. For
                            // example, a length of 6 gives 90 and a length of 20 gives 150. The
                            // length comes from the definition's own _Tabla, resolved through the
                            // addon lookup.
                            int llen = _LenCamp(toCampoTRel._Tabla, toCampoTRel._CampoTabla);
                            loCol.Width = Math.Min(llen * 15, 150);
                        }
                        else
                            loCol.Width = 150;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                case gridColumnsTypes.Texto:
                    using (ewDataGridViewTextBoxColumn loCol = new ewDataGridViewTextBoxColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(string);
                        // When a cell is emptied, an empty string rather than a null value is
                        // written back to the bound data.
                        loCol.DefaultCellStyle.DataSourceNullValue = string.Empty;
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (!String.IsNullOrWhiteSpace(toCampoTRel._CampoTabla))
                        {
                            // MaxInputLength is set only when the definition names a table field;
                            // otherwise the column keeps the DataGridView default limit.
                            loCol.MaxInputLength = this._LenCamp(toCampoTRel._Tabla, toCampoTRel._CampoTabla);
                        }
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else if (!String.IsNullOrWhiteSpace(toCampoTRel._CampoTabla))
                        {
                            loCol.Width = Math.Min(Math.Max(10, loCol.MaxInputLength) * 15, 150);
                        }
                        else
                            loCol.Width = 150;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                // Both numeric types use an up-down editor, right-aligned, with a default width of
                // 120.
                case gridColumnsTypes.Número:
                    using (DataGridViewNumericUpDownColumn loCol = new DataGridViewNumericUpDownColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(decimal);
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 120;
                        loCol.ValueType = typeof(decimal);
                        loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        // Without a mask, the column keeps its own default decimal places and
                        // range. With a mask, the display format, decimal places and limits all
                        // come from it.
                        if (toCampoTRel._Mascara != null)
                        {
                            loCol.DefaultCellStyle.Format = toCampoTRel._Mascara._Mascara_Net;
                            loCol.DecimalPlaces = toCampoTRel._Mascara._Num_Decimales;
                            loCol.Maximum = toCampoTRel._Mascara._Rango_Max;
                            loCol.Minimum = toCampoTRel._Mascara._Rango_Min;
                        }
                        // A step of 1 and no thousands separator apply whether or not a mask is
                        // present.
                        loCol.Increment = 1;
                        loCol.ThousandsSeparator = false;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                case gridColumnsTypes.Entero:
                    using (DataGridViewNumericUpDownColumn loCol = new DataGridViewNumericUpDownColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(int);
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 120;
                        loCol.ValueType = typeof(int);
                        loCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        if (toCampoTRel._Mascara != null)
                        {
                            loCol.DefaultCellStyle.Format = toCampoTRel._Mascara._Mascara_Net;
                            // The integer variant takes the mask's format and range but forces
                            // zero decimal places.
                            loCol.DecimalPlaces = 0;
                            loCol.Maximum = toCampoTRel._Mascara._Rango_Max;
                            loCol.Minimum = toCampoTRel._Mascara._Rango_Min;
                        }
                        loCol.Increment = 1;
                        loCol.ThousandsSeparator = false;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                case gridColumnsTypes.Fecha:
                    // Date columns use CalendarColumn, bound as DateTime, with a default width of
                    // 120.
                    using (CalendarColumn loCol = new CalendarColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(DateTime);
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 120;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                case gridColumnsTypes.Lógico:
                    // Logical fields become Boolean check box columns with a default width of 60.
                    using (DataGridViewCheckBoxColumn loCol = new ewDataGridViewCheckBoxColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(Boolean);
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 60;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                // Both combo types build the same column; only ComboEditable adds the handlers
                // further down that accept typed values.
                case gridColumnsTypes.Combo:
                case gridColumnsTypes.ComboEditable:
                    using (var loCol = new ewDataGridViewComboBoxColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.FlatStyle = FlatStyle.Flat;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 60;
                        if (toCampoTRel._ComboValues != null && toCampoTRel._ComboValues.Count > 0)
                        {
                            // The format is chosen from the first item only. If that item contains
                            // | after its first character, every item is read as key|text and must
                            // contain |. Otherwise the items are added as they are. Example:
                            // 01|Madrid stores the key 01 and shows Madrid; spaces around both
                            // parts are trimmed.
                            if (toCampoTRel._ComboValues[0].ToString().IndexOf("|") > 0)
                            {
                                // Keys and texts go into a two-column string table that becomes
                                // the data source. The value column is displayed and the index
                                // column is stored, so the cell value is the key string.
                                DataTable dt = new DataTable();
                                dt.Columns.Add("index", typeof(string), "");
                                dt.Columns.Add("value", typeof(string), "");
                                DataRow dRow;
                                int lnWidth = 0;
                                int lnMaxWidth = 0;
                                // A temporary combo box supplies a Graphics object to measure each
                                // text in Segoe UI 9.5. lnWidth keeps the widest measurement seen
                                // so far.
                                ewcombobox lcombo = new ewcombobox();
                                System.Drawing.Graphics loGraphics = lcombo.CreateGraphics();
                                System.Drawing.Font lFont = new System.Drawing.Font("Segoe UI", 9.5f);
                                foreach (string item in toCampoTRel._ComboValues)
                                {
                                    dRow = dt.NewRow();
                                    dRow[0] = item.Substring(0, item.IndexOf("|")).ToString().Trim();
                                    dRow[1] = item.Substring(item.IndexOf("|") + 1).ToString().Trim();
                                    dt.Rows.Add(dRow);

                                    lnMaxWidth = (int)loGraphics.MeasureString(dRow[1].ToString(), lFont).Width;
                                    if (lnWidth < lnMaxWidth)
                                    {
                                        lnWidth = lnMaxWidth;
                                    }
                                }
                                loCol.DisplayMember = "value";
                                loCol.ValueMember = "index";
                                loCol.DataSource = dt;
                                // The drop-down opens wide enough for the longest text, in whole
                                // pixels after the int cast.
                                loCol.DropDownWidth = lnWidth;
                            }
                            else
                            {
                                // Plain items are added as objects, so the cell value is the item
                                // itself.
                                foreach (object item in toCampoTRel._ComboValues)
                                {
                                    loCol.Items.Add(item);
                                }
                            }
                        }
                        toGrig.Columns.Add(loCol);

                        // The three lambdas capture this column so that their handlers can tell
                        // whether the current cell belongs to it. The class-level
                        // EditingControlShowing and CellEndEdit handlers look up the column
                        // definition themselves.
                        if (toCampoTRel._TipoColumna == gridColumnsTypes.ComboEditable)
                        {
                            toGrig.EditingControlShowing += delegate (object sender, DataGridViewEditingControlShowingEventArgs e)
                            {
                                toGrig_EditingControlShowing(sender, e, loCol);
                            };
                            toGrig.CellValidating += delegate (object sender, DataGridViewCellValidatingEventArgs e)
                            {
                                toGrig_CellValidating(sender, e, loCol);
                            };
                            toGrig.CellValidated += delegate (object sender, DataGridViewCellEventArgs e)
                            {
                                toGrig_CellValidated(sender, e, loCol);
                            };

                            toGrig.EditingControlShowing += this.toGrig_EditingControlShowing;
                            toGrig.CellEndEdit += this.toGrig_CellEndEdit;
                        }
                    }
                    break;
                // The button column is unbound, and every cell shows _TextButton because
                // UseColumnTextForButtonValue is set.
                case gridColumnsTypes.Boton:
                    using (var loCol = new ewDataGridViewButtonColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = "";
                        loCol.Text = toCampoTRel._TextButton;
                        loCol.UseColumnTextForButtonValue = true;
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 60;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                case gridColumnsTypes.Imagen:
                    using (var loCol = new ewDataGridViewImageColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(ewbutton);
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 60;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                // The text-and-image column receives the definition's image list through
                // _ListImages; like the plain image column, its default width is 60.
                case gridColumnsTypes.ImagenTexto:
                    using (var loCol = new ewDataGridViewTextAndImageColumn())
                    {
                        loCol.Name = toCampoTRel._Nombre;
                        loCol.HeaderText = toCampoTRel._Titulo;
                        loCol.DataPropertyName = toCampoTRel._Nombre;
                        loCol.ValueType = typeof(ewbutton);
                        loCol.MinimumWidth = toCampoTRel._MinimumWidth;
                        loCol._ListImages = toCampoTRel._ListImages;
                        loCol.ReadOnly = !toCampoTRel._Editable;
                        if (toCampoTRel._AnchoColumna != 0)
                            loCol.Width = Convert.ToInt16(toCampoTRel._AnchoColumna * 15);
                        else if (toCampoTRel._AutoModeSizeColumna != System.Windows.Forms.DataGridViewAutoSizeColumnMode.None)
                            loCol.AutoSizeMode = toCampoTRel._AutoModeSizeColumna;
                        else
                            loCol.Width = 60;
                        toGrig.Columns.Add(loCol);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs for every editing control the grid shows. For a ComboEditable column, it lets the
        /// user type into the combo and keeps _cComboEditingValue in step with the text on each
        /// change. For any other combo column, it records the text once, when editing starts. The
        /// definition is looked up in _ListDefCampos by the name of the column that owns
        /// _ManteGrid's current cell.
        /// </summary>
        private void toGrig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var combo = e.Control as ComboBox;
            if (combo != null)
            {
                if (this._ListDefCampos[this._ManteGrid._CurrentCel.OwningColumn.Name]._TipoColumna == gridColumnsTypes.ComboEditable)
                {
                    // DropDown style allows free text as well as choosing from the list.
                    combo.DropDownStyle = ComboBoxStyle.DropDown;
                    combo.TextChanged += delegate (object s, EventArgs ev)
                    {
                        this._cComboEditingValue = combo.Text;
                    };
                }
                else
                {
                    this._cComboEditingValue = combo.Text;
                }
            }
        }

        /// <summary>
        /// Finishes an edit in a combo column that has a plain Items list and no DataSource. If the
        /// text captured in _cComboEditingValue is non-empty and not yet in the list, it is added
        /// first and then assigned to the cell, because a combo cell's value has to be one of its
        /// items.
        /// </summary>
        private void toGrig_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewComboBoxColumn loCol = this._protectedGrid.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
            if (loCol != null && loCol.DataSource == null && this._cComboEditingValue != "" && !loCol.Items.Contains(this._cComboEditingValue))
            {
                loCol.Items.Add(this._cComboEditingValue);
                this._protectedGrid[e.ColumnIndex, e.RowIndex].Value = this._cComboEditingValue;
            }
        }

        /// <summary>
        /// After validation, if the current cell is in this column and its value is not among the
        /// items, the value is appended and assigned back to the cell so that it is set again
        /// against the updated list. The column is recognised by comparing the current column index
        /// with toCol.DisplayIndex.
        /// </summary>
        private void toGrig_CellValidated(object sender, DataGridViewCellEventArgs e, ewDataGridViewComboBoxColumn toCol)
        {
            if (this._protectedGrid.CurrentCellAddress.X == toCol.DisplayIndex && !toCol.Items.Contains(this._protectedGrid.CurrentCell.Value))
            {
                toCol.Items.Add(this._protectedGrid.CurrentCell.Value);
                this._protectedGrid.CurrentCell.Value = this._protectedGrid.CurrentCell.Value;
            }
        }

        /// <summary>
        /// Applies to this column's cells only: it switches the combo to DropDown so that text can
        /// be typed, and limits typed text to 30 characters.
        /// </summary>
        private void toGrig_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e, ewDataGridViewComboBoxColumn toCol)
        {
            if (this._protectedGrid.CurrentCellAddress.X == toCol.DisplayIndex)
            {
                var combo = e.Control as ComboBox;
                if (combo != null)
                {
                    combo.DropDownStyle = ComboBoxStyle.DropDown;
                    combo.MaxLength = 30;
                }
            }
        }

        /// <summary>
        /// Before the grid accepts the edit, typed text that is not yet in the column's items is
        /// appended and set as the cell value, so the combo cell can hold a value that was never in
        /// its list. Example: typing Other in a column whose items are A and B adds Other as a
        /// third item.
        /// </summary>
        private void toGrig_CellValidating(object sender, DataGridViewCellValidatingEventArgs e, ewDataGridViewComboBoxColumn toCol)
        {
            if (this._protectedGrid.CurrentCellAddress.X == toCol.DisplayIndex && !toCol.Items.Contains(e.FormattedValue))
            {
                toCol.Items.Add(e.FormattedValue);
                this._protectedGrid.CurrentCell.Value = e.FormattedValue;
            }
        }
    }
}
