/*
 * Builds the columns of the article-label grid grdArticulos in a fixed order and then calls
 * _RecalcularDatos with TipoEtiqueta.Todas and true. Each column is bound through DataPropertyName
 * to an underscore-prefixed property of the row objects (_Sel, _Codigo, _Nombre, _Etiquetas,
 * _Barras and so on), so those objects must expose properties with these exact names. Form state
 * decides which optional columns are created: _lColor adds size and colour, _lLotes adds batch and
 * possibly expiry, and a non-null _Documento adds units per label and, with _lPeso, weight. After
 * those come six barcode combo columns and six read-only barcode-count columns, with only the
 * first of each group visible, and then two hidden per-row flags. The article, size and colour
 * columns are tied to browser buttons on F4 and to maintenance buttons on F5.
 */
using brinoria.formul.Forms;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.@global;
using brinoria.botones;
using brinoria.docscompra;
using System;
using System.Drawing;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.articulo.Forms
{
    public partial class frmEtiquetasArticulos: FormSalir
    {
		#region Private

		#region Methods

		#region Init_grid
		/// <summary>
		/// Adds every column with Columns.Add and never clears the collection first, so it expects
		/// a grid with no columns yet. It reads _lColor, _lLotes, _lPeso, _Documento,
		/// _oLotesConfig, loMascaraUnidades and loMascaraPeso, so all of them must be set before
		/// this runs. Columns are shown left to right in the order they are added, and the optional
		/// ones are inserted in place. For example, with _lColor false and _lLotes true, the batch
		/// column sits directly after Definicion.
		/// </summary>
		private void Init_grid()
        {
            // With EditOnEnter, a cell enters edit mode as soon as it receives focus, so the user
            // can type a code or toggle a checkbox without first pressing F2 or clicking a second
            // time.
            grdArticulos._Grid.EditMode = DataGridViewEditMode.EditOnEnter;
            grdArticulos._MostrarBrowMante = true;
            grdArticulos.BorderStyle = BorderStyle.None;

            #region Columna selección
            // This first column holds the per-row tick. It is bound to _Sel as a bool, so ticking
            // a cell writes straight back to the row object.
            using (var loColumnaSel = new ewDataGridViewCheckBoxColumn())
            {
                loColumnaSel.Name = "Sel";
                loColumnaSel.HeaderText = " ";
                loColumnaSel.ValueType = typeof(bool);
                loColumnaSel.DataPropertyName = "_Sel";
                loColumnaSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                loColumnaSel._SelectionColumn = true;
                loColumnaSel.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The width is fixed at 40 and Resizable is False, so the tick column keeps the
                // same size whatever the user drags.
                loColumnaSel.Width = 40;
                loColumnaSel._NoMover = true;
                loColumnaSel.Tag = "checked";
                loColumnaSel.Resizable = DataGridViewTriState.False;
                // The font is set on this column's DefaultCellStyle, so it applies to these cells
                // only and leaves the rest of the grid's style unchanged.
                loColumnaSel.DefaultCellStyle.Font = new Font("Segoe UI", 9.5f);
                grdArticulos._Grid.Columns.Add(loColumnaSel);
            }
            #endregion

            #region Columna articulo
            // The article code column is bound to _Codigo. It does not set ReadOnly, so it stays
            // editable and the user can type a code into it.
            using (var loColumnaArticulo = new ewDataGridViewTextBoxColumn())
            {
                loColumnaArticulo.Name = "Articulo";
                loColumnaArticulo.HeaderText = "Código";
                loColumnaArticulo.ValueType = typeof(string);
                loColumnaArticulo.DataPropertyName = "_Codigo";
                loColumnaArticulo.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaArticulo.Width = 80;
                grdArticulos._Grid.Columns.Add(loColumnaArticulo);

                // The first argument must match the Name set above ("Articulo"). F4 in this column
                // then opens the article browser button, and F5 opens the maintenance button.
                grdArticulos._TeclaF4("Articulo", _btBrowArticulo);
                // _Form is set before the button is handed to _TeclaF5, so the button already
                // names its target ("ARTICULO") when the grid registers it.
                _btManteArticulo._Form = "ARTICULO";
                grdArticulos._TeclaF5("Articulo", _btManteArticulo);
            }
            #endregion

            #region Columna definición
            // The description comes from _Nombre and is read-only, so it can only change through
            // whatever fills the row, not through typing in the cell.
            using (var loColumnaDefinicion = new ewDataGridViewTextBoxColumn())
            {
                loColumnaDefinicion.Name = "Definicion";
                loColumnaDefinicion.HeaderText = "Definición";
                loColumnaDefinicion.ValueType = typeof(string);
                loColumnaDefinicion.DataPropertyName = "_Nombre";
                loColumnaDefinicion.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Fill makes this column take whatever width the other columns leave free.
                // MinimumWidth keeps it at 150 or more, so on a narrow grid a horizontal scrollbar
                // appears instead of the description shrinking away.
                loColumnaDefinicion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                loColumnaDefinicion.MinimumWidth = 150;
                loColumnaDefinicion.ReadOnly = true;
                grdArticulos._Grid.Columns.Add(loColumnaDefinicion);
            }
            #endregion

            #region Columna Talla
            // Size and colour columns exist only when _lColor is true. When it is false, neither
            // column is added and neither _Click_Before handler is attached.
            if (_lColor)
            {
                using (var loColumnaTalla = new ewDataGridViewTextBoxColumn())
                {
                    // The maximum length for size input is read from the global field-length
                    // dictionary, so the cell cannot hold more characters than the stored field
                    // allows.
                    Int32 lnLen = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);

                    loColumnaTalla.Name = "Talla";
                    loColumnaTalla.ValueType = typeof(string);
                    loColumnaTalla.HeaderText = "Talla";
                    loColumnaTalla.MaxInputLength = lnLen;
                    // The width is ten pixels per allowed character, with a floor of 40. For
                    // example, lnLen 3 gives 30, raised to 40; lnLen 6 gives 60.
                    loColumnaTalla.Width = Math.Max(lnLen * 10, 40);
                    loColumnaTalla.DataPropertyName = "_Talla";
                    loColumnaTalla.SortMode = DataGridViewColumnSortMode.NotSortable;
                    grdArticulos._Grid.Columns.Add(loColumnaTalla);
					// The _Click_Before handler runs before the size browser opens. It is attached
					// before the button is bound to F4, so a browse started from the grid already
					// goes through it.
					_btBrowTalla._Click_Before += new btBrowser._Click_Before_Handler(_btBrowTalla__Click_Before);
                    grdArticulos._TeclaF4("Talla", _btBrowTalla);
                    // _Form is set to "TALLAS" before the button is registered for F5, in the same
                    // order as for the article column.
                    _btManteTalla._Form = "TALLAS";
                    grdArticulos._TeclaF5("Talla", _btManteTalla);
                }
                #endregion

                #region Color

                using (var loColumnaColor = new ewDataGridViewTextBoxColumn())
                {
                    // Colour uses its own length entry, wn_color, which gives it its own input
                    // limit and the same width rule of ten pixels per character with a floor of
                    // 40.
                    Int32 lnLen = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);

                    loColumnaColor.Name = "Color";
                    loColumnaColor.ValueType = typeof(string);
                    loColumnaColor.HeaderText = "Color";
                    loColumnaColor.MaxInputLength = lnLen;
                    loColumnaColor.Width = Math.Max(lnLen * 10, 40);
                    loColumnaColor.DataPropertyName = "_Color";
                    loColumnaColor.SortMode = DataGridViewColumnSortMode.NotSortable;
                    grdArticulos._Grid.Columns.Add(loColumnaColor);
					// The colour browser gets its own _Click_Before handler, attached before its
					// F4 registration, just as for size.
					_btBrowColor._Click_Before += new btBrowser._Click_Before_Handler(_btBrowColor__Click_Before);
                    grdArticulos._TeclaF4("Color", _btBrowColor);
                    _btManteColor._Form = "COLORES";
                    grdArticulos._TeclaF5("Color", _btManteColor);
                }
            }
            #endregion

            #region Lote
            // The batch column, and possibly expiry, are created only when _lLotes is true. The
            // hidden UsaLote column further down is created in every case.
            if (_lLotes)
            {
                #region Lote
                using (var loColumnaLote = new ewDataGridViewTextBoxColumn())
                {
                    loColumnaLote.Name = "Lote";
                    // The header and tooltip come from _oLotesConfig._Definicion, so the batch
                    // column shows the configured term rather than a fixed label.
                    loColumnaLote.HeaderText = _oLotesConfig._Definicion;
                    loColumnaLote.ValueType = typeof(string);
                    // The column exists but is hidden when the document is a purchase PROPUESTA or
                    // PEDIDO. For any other document type, and when _Documento is null (both "is"
                    // tests are then false), it is visible.
                    loColumnaLote.Visible = _Documento is ewDocCompraPROPUESTA || _Documento is ewDocCompraPEDIDO ? false : true;
                    loColumnaLote._NoParar = false;
                    loColumnaLote.ReadOnly = false;
                    loColumnaLote.Width = 100;
                    loColumnaLote.DataPropertyName = "_Lote";
                    // The input length comes from the batch configuration's _wn_Lote, which caps
                    // how many characters a batch code can have in this cell.
                    loColumnaLote.MaxInputLength = _oLotesConfig._wn_Lote;
                    loColumnaLote.ToolTipText = _oLotesConfig._Definicion;
                    grdArticulos._Grid.Columns.Add(loColumnaLote);
                }
                #endregion

                #region Caducidad
                // Ocultar la caducidad para que no la muestre cuando no se usa.
                if (!_oLotesConfig._Sin_Caducidad)
                {
                    // A CalendarColumn holds a DateTime value bound to _Caducidad. It uses the
                    // same PROPUESTA/PEDIDO visibility rule as the batch column.
                    using (var loColumnaCaducidad = new CalendarColumn())
                    {
                        loColumnaCaducidad.Name = "Caducidad";
                        loColumnaCaducidad.HeaderText = "Caducidad";
                        loColumnaCaducidad.ValueType = typeof(DateTime);
                        loColumnaCaducidad.Visible = _Documento is ewDocCompraPROPUESTA || _Documento is ewDocCompraPEDIDO ? false : true;
                        loColumnaCaducidad._NoParar = false;
                        // Expiry is shown and can be entered here, like the batch beside it.
                        loColumnaCaducidad.ReadOnly = false;
                        // The width is fixed at 80 and, unlike most columns here, SortMode is left
                        // at the column type's default.
                        loColumnaCaducidad.Width = 80;
                        loColumnaCaducidad.DataPropertyName = "_Caducidad";
                        loColumnaCaducidad.ToolTipText = "Fecha de caducidad";
                        grdArticulos._Grid.Columns.Add(loColumnaCaducidad);
                    }
                }
                #endregion
            }
            #endregion 

            #region Columna Unidades
            // Units per label, and optionally weight, appear only when the form was given a
            // document. Without one, the grid goes straight from the batch or description columns
            // to Nº Etiquetas.
            if (_Documento != null)
            {
                using (var loColumnaUnidades = new DataGridViewNumericUpDownColumn())
                {
                    loColumnaUnidades.Name = "Unidades";
                    loColumnaUnidades.HeaderText = "Uni. x etiq.";
                    loColumnaUnidades.ValueType = typeof(Decimal);
                    loColumnaUnidades.DataPropertyName = "_Unidades";
                    loColumnaUnidades.SortMode = DataGridViewColumnSortMode.NotSortable;
                    loColumnaUnidades.Width = 80;
                    // The tooltip text comes from the global variable "wc_desunidades", converted
                    // to a string and trimmed, so the column describes units with the configured
                    // wording.
                    loColumnaUnidades.ToolTipText = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
                    loColumnaUnidades.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // The display format, decimal places and Minimum/Maximum all come from
                    // loMascaraUnidades. Typed and spun values are therefore limited to that
                    // mask's range and precision.
                    loColumnaUnidades.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
                    loColumnaUnidades.DecimalPlaces = loMascaraUnidades._Num_Decimales;
                    loColumnaUnidades.Maximum = loMascaraUnidades._Rango_Max;
                    loColumnaUnidades.Minimum = loMascaraUnidades._Rango_Min;
                    // The spinner steps by 1 whatever the number of decimals, and
                    // ThousandsSeparator false keeps grouping symbols out of the edited text.
                    loColumnaUnidades.Increment = 1;
                    loColumnaUnidades.ThousandsSeparator = false;
                    grdArticulos._Grid.Columns.Add(loColumnaUnidades);
                }

                // Mostrar, opcionalmente, la columna de peso
                if (_lPeso)
                {
                    // The weight column is added only inside the _Documento branch and only when
                    // _lPeso is true. Its format, decimals and range come from loMascaraPeso
                    // instead of the units mask.
                    using (var loColumnaPeso = new DataGridViewNumericUpDownColumn())
                    {
                        loColumnaPeso.Name = "Peso";
                        loColumnaPeso.HeaderText = "Peso";
                        loColumnaPeso.ValueType = typeof(Decimal);
                        loColumnaPeso.DataPropertyName = "_Peso";
                        loColumnaPeso.SortMode = DataGridViewColumnSortMode.NotSortable;
                        loColumnaPeso.Width = 60;
                        loColumnaPeso.ToolTipText = "Peso";
                        loColumnaPeso.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                        loColumnaPeso.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
                        loColumnaPeso.DecimalPlaces = loMascaraPeso._Num_Decimales;
                        loColumnaPeso.Maximum = loMascaraPeso._Rango_Max;
                        loColumnaPeso.Minimum = loMascaraPeso._Rango_Min;
                        loColumnaPeso.Increment = 1;
                        loColumnaPeso.ThousandsSeparator = false;
                        grdArticulos._Grid.Columns.Add(loColumnaPeso);
                    }
                }
            }
            #endregion

            #region Columna Etiquetas
            // The label count is always created, whatever the flags. It holds an int bound to
            // _Etiquetas.
            using (var loColumnaEtiquetas = new DataGridViewNumericUpDownColumn())
            {
                loColumnaEtiquetas.Name = "Etiquetas";
                loColumnaEtiquetas.HeaderText = "Nº Etiquetas";
                loColumnaEtiquetas.ValueType = typeof(int);
                // The spinner caps the label count at 999 per row. The lower limit is left at the
                // column type's default.
                loColumnaEtiquetas.Maximum = 999;
                loColumnaEtiquetas.DataPropertyName = "_Etiquetas";
                loColumnaEtiquetas.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaEtiquetas.Width = 90;
                loColumnaEtiquetas.ToolTipText = "Número de etiquetas";
                loColumnaEtiquetas.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdArticulos._Grid.Columns.Add(loColumnaEtiquetas);
            }
            #endregion

            #region Columna Barras
            // Barras is the only barcode combo column left visible. The five after it are created
            // hidden and bound to _BarrasTyC, _BarrasProv, _BarrasArt, _BarrasArticuloTyC and
            // _BarrasArticuloLote.
            using (var loColumnaBarras = new ewDataGridViewComboBoxColumn())
            {
                loColumnaBarras.Name = "Barras";
                loColumnaBarras.HeaderText = "Código barras";
                loColumnaBarras.ValueType = typeof(string);
                loColumnaBarras.DataPropertyName = "_Barras";
                loColumnaBarras.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaBarras.Width = 140;
                // DisplayStyle ComboBox together with FlatStyle Flat draws the drop-down arrow in
                // every cell, not only in the cell being edited.
                loColumnaBarras.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                loColumnaBarras.FlatStyle = FlatStyle.Flat;
                grdArticulos._Grid.Columns.Add(loColumnaBarras);
            }
            #endregion

            #region Columna BarrasTyC
            using (var loColumnaBarrasTyc = new ewDataGridViewComboBoxColumn())
            {
                // All six barcode combo columns use the header "Código barras", so whichever of
                // them is visible shows the same heading.
                loColumnaBarrasTyc.Name = "BarrasTyC";
                loColumnaBarrasTyc.HeaderText = "Código barras";
                loColumnaBarrasTyc.ValueType = typeof(string);
                loColumnaBarrasTyc.DataPropertyName = "_BarrasTyC";
                loColumnaBarrasTyc.Visible = false;
                loColumnaBarrasTyc.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaBarrasTyc.Width = 140;
                loColumnaBarrasTyc.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                loColumnaBarrasTyc.FlatStyle = FlatStyle.Flat;

                grdArticulos._Grid.Columns.Add(loColumnaBarrasTyc);
            }
            #endregion

            #region Columna BarrasProv
            using (var loColumnaBarrasProv = new ewDataGridViewComboBoxColumn())
            {
                // Like BarrasTyC, this column is created hidden with the same width and style as
                // Barras, so making it visible needs no further layout changes.
                loColumnaBarrasProv.Name = "BarrasProv";
                loColumnaBarrasProv.HeaderText = "Código barras";
                loColumnaBarrasProv.ValueType = typeof(string);
                loColumnaBarrasProv.DataPropertyName = "_BarrasProv";
                loColumnaBarrasProv.Visible = false;
                loColumnaBarrasProv.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaBarrasProv.Width = 140;
                loColumnaBarrasProv.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                loColumnaBarrasProv.FlatStyle = FlatStyle.Flat;

                grdArticulos._Grid.Columns.Add(loColumnaBarrasProv);
            }
            #endregion

            #region Columna BarrasArt
            using (var loColumnaBarrasArt = new ewDataGridViewComboBoxColumn())
            {
                // Hidden barcode combo bound to _BarrasArt, configured the same way as the other
                // alternatives.
                loColumnaBarrasArt.Name = "BarrasArt";
                loColumnaBarrasArt.HeaderText = "Código barras";
                loColumnaBarrasArt.ValueType = typeof(string);
                loColumnaBarrasArt.DataPropertyName = "_BarrasArt";
                loColumnaBarrasArt.Visible = false;
                loColumnaBarrasArt.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaBarrasArt.Width = 140;
                loColumnaBarrasArt.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                loColumnaBarrasArt.FlatStyle = FlatStyle.Flat;

                grdArticulos._Grid.Columns.Add(loColumnaBarrasArt);
            }
            #endregion

            #region Columna BarrasArticuloTyC
            using (var loColumnaBarrasArticuloTyc = new ewDataGridViewComboBoxColumn())
            {
                // Hidden barcode combo bound to _BarrasArticuloTyC, configured the same way as the
                // other alternatives.
                loColumnaBarrasArticuloTyc.Name = "BarrasArticuloTyC";
                loColumnaBarrasArticuloTyc.HeaderText = "Código barras";
                loColumnaBarrasArticuloTyc.ValueType = typeof(string);
                loColumnaBarrasArticuloTyc.DataPropertyName = "_BarrasArticuloTyC";
                loColumnaBarrasArticuloTyc.Visible = false;
                loColumnaBarrasArticuloTyc.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaBarrasArticuloTyc.Width = 140;
                loColumnaBarrasArticuloTyc.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                loColumnaBarrasArticuloTyc.FlatStyle = FlatStyle.Flat;

                grdArticulos._Grid.Columns.Add(loColumnaBarrasArticuloTyc);
            }
            #endregion

			#region Columna BarrasArticuloLote
            using (var loColumnaBarrasArticuloLote = new ewDataGridViewComboBoxColumn())
            {
                // Hidden barcode combo bound to _BarrasArticuloLote. It is the last of the six
                // combo columns.
                loColumnaBarrasArticuloLote.Name = "BarrasArticuloLote";
                loColumnaBarrasArticuloLote.HeaderText = "Código barras";
                loColumnaBarrasArticuloLote.ValueType = typeof(string);
                loColumnaBarrasArticuloLote.DataPropertyName = "_BarrasArticuloLote";
                loColumnaBarrasArticuloLote.Visible = false;
                loColumnaBarrasArticuloLote.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaBarrasArticuloLote.Width = 140;
                loColumnaBarrasArticuloLote.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                loColumnaBarrasArticuloLote.FlatStyle = FlatStyle.Flat;

                grdArticulos._Grid.Columns.Add(loColumnaBarrasArticuloLote);
            }
            #endregion

            #region Columna NumCodBarras
            // The six count columns mirror the six barcode combos, one for each barcode property.
            // They are all read-only ints, and only NumCodBarras is visible.
            using (var loColumnaNumCodBarras = new DataGridViewNumericUpDownColumn())
            {
                loColumnaNumCodBarras.Name = "NumCodBarras";
                loColumnaNumCodBarras.HeaderText = "Nº Cod. Bar.";
                loColumnaNumCodBarras.ValueType = typeof(int);
                loColumnaNumCodBarras.DataPropertyName = "_NumCodBarras";
                loColumnaNumCodBarras.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaNumCodBarras.Width = 90;
                loColumnaNumCodBarras.ReadOnly = true;
                loColumnaNumCodBarras.Visible = true;
                loColumnaNumCodBarras.ToolTipText = "Número de códigos de barras";
                loColumnaNumCodBarras.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdArticulos._Grid.Columns.Add(loColumnaNumCodBarras);
            }
            #endregion

            #region Columna NumCodBarrasTyC
            // The count for the TyC barcodes is hidden and read-only, with the same header and
            // tooltip as NumCodBarras.
            using (var loColumnaNumCodBarrasTyc = new DataGridViewNumericUpDownColumn())
            {
                loColumnaNumCodBarrasTyc.Name = "NumCodBarrasTyC";
                loColumnaNumCodBarrasTyc.HeaderText = "Nº Cod. Bar.";
                loColumnaNumCodBarrasTyc.ValueType = typeof(int);
                loColumnaNumCodBarrasTyc.DataPropertyName = "_NumCodBarrasTyC";
                loColumnaNumCodBarrasTyc.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaNumCodBarrasTyc.Width = 90;
                loColumnaNumCodBarrasTyc.ReadOnly = true;
                loColumnaNumCodBarrasTyc.Visible = false;
                loColumnaNumCodBarrasTyc.ToolTipText = "Número de códigos de barras";
                loColumnaNumCodBarrasTyc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdArticulos._Grid.Columns.Add(loColumnaNumCodBarrasTyc);
            }
            #endregion

            #region Columna NumCodBarrasProv
            using (var loColumnaNumCodBarrasProv = new DataGridViewNumericUpDownColumn())
            {
                // The count for the Prov barcodes is hidden and read-only, like the other
                // alternative counts.
                loColumnaNumCodBarrasProv.Name = "NumCodBarrasProv";
                loColumnaNumCodBarrasProv.HeaderText = "Nº Cod. Bar.";
                loColumnaNumCodBarrasProv.ValueType = typeof(int);
                loColumnaNumCodBarrasProv.DataPropertyName = "_NumCodBarrasProv";
                loColumnaNumCodBarrasProv.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaNumCodBarrasProv.Width = 90;
                loColumnaNumCodBarrasProv.ReadOnly = true;
                loColumnaNumCodBarrasProv.Visible = false;
                loColumnaNumCodBarrasProv.ToolTipText = "Número de códigos de barras";
                loColumnaNumCodBarrasProv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdArticulos._Grid.Columns.Add(loColumnaNumCodBarrasProv);
            }
            #endregion

            #region Columna NumCodBarrasArt
            using (var loColumnaNumCodBarrasArt = new DataGridViewNumericUpDownColumn())
            {
                // The count for the Art barcodes is hidden and read-only.
                loColumnaNumCodBarrasArt.Name = "NumCodBarrasArt";
                loColumnaNumCodBarrasArt.HeaderText = "Nº Cod. Bar.";
                loColumnaNumCodBarrasArt.ValueType = typeof(int);
                loColumnaNumCodBarrasArt.DataPropertyName = "_NumCodBarrasArt";
                loColumnaNumCodBarrasArt.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaNumCodBarrasArt.Width = 90;
                loColumnaNumCodBarrasArt.ReadOnly = true;
                loColumnaNumCodBarrasArt.Visible = false;
                loColumnaNumCodBarrasArt.ToolTipText = "Número de códigos de barras";
                loColumnaNumCodBarrasArt.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdArticulos._Grid.Columns.Add(loColumnaNumCodBarrasArt);
            }
            #endregion

            #region Columna NumCodBarrasArticuloTyC
            using (var loColumnaNumCodBarrasArticuloTyc = new DataGridViewNumericUpDownColumn())
            {
                // The count for the ArticuloTyC barcodes is hidden and read-only.
                loColumnaNumCodBarrasArticuloTyc.Name = "NumCodBarrasArticuloTyC";
                loColumnaNumCodBarrasArticuloTyc.HeaderText = "Nº Cod. Bar.";
                loColumnaNumCodBarrasArticuloTyc.ValueType = typeof(int);
                loColumnaNumCodBarrasArticuloTyc.DataPropertyName = "_NumCodBarrasArticuloTyC";
                loColumnaNumCodBarrasArticuloTyc.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaNumCodBarrasArticuloTyc.Width = 90;
                loColumnaNumCodBarrasArticuloTyc.ReadOnly = true;
                loColumnaNumCodBarrasArticuloTyc.Visible = false;
                loColumnaNumCodBarrasArticuloTyc.ToolTipText = "Número de códigos de barras";
                loColumnaNumCodBarrasArticuloTyc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdArticulos._Grid.Columns.Add(loColumnaNumCodBarrasArticuloTyc);
            }
            #endregion

            #region Columna NumCodBarrasArticuloLote
            using (var loColumnaNumCodBarrasArticuloLote = new DataGridViewNumericUpDownColumn())
            {
                // The count for the ArticuloLote barcodes is hidden and read-only. It is the last
                // of the six count columns.
                loColumnaNumCodBarrasArticuloLote.Name = "NumCodBarrasArticuloLote";
                loColumnaNumCodBarrasArticuloLote.HeaderText = "Nº Cod. Bar.";
                loColumnaNumCodBarrasArticuloLote.ValueType = typeof(int);
                loColumnaNumCodBarrasArticuloLote.DataPropertyName = "_NumCodBarrasArticuloLote";
                loColumnaNumCodBarrasArticuloLote.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumnaNumCodBarrasArticuloLote.Width = 90;
                loColumnaNumCodBarrasArticuloLote.ReadOnly = true;
                loColumnaNumCodBarrasArticuloLote.Visible = false;
                loColumnaNumCodBarrasArticuloLote.ToolTipText = "Número de códigos de barras";
                loColumnaNumCodBarrasArticuloLote.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grdArticulos._Grid.Columns.Add(loColumnaNumCodBarrasArticuloLote);
            }
            #endregion

            #region Columna UsaTyC
            // This hidden bool column holds the row's _UsaTyC flag. The grid stores it as a column
            // but never shows it.
            using (var loColumna = new ewDataGridViewCheckBoxColumn())
            {
                loColumna.Name = "UsaTyC";
                loColumna.HeaderText = "UsaTyC";
                loColumna.ValueType = typeof(Boolean);
                loColumna.DataPropertyName = "_UsaTyC";
                loColumna.ToolTipText = "Inidica si el artículo de la fila trabaja con TyC";
                loColumna.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumna.Visible = false;
                loColumna.Width = 40;
                loColumna.DefaultCellStyle.Font = new Font("Segoe UI", 9.5f);
                grdArticulos._Grid.Columns.Add(loColumna);
            }
            #endregion

            #region Columna UsaLote
            // This hidden bool column holds _UsaLote. Its tooltip reads _oLotesConfig._Definicion
            // outside the _lLotes branch, so _oLotesConfig must be set even when batches are
            // turned off.
            using (var loColumna = new ewDataGridViewCheckBoxColumn())
            {
                loColumna.Name = "UsaLote";
                loColumna.HeaderText = "UsaLote";
                loColumna.ValueType = typeof(Boolean);
                loColumna.DataPropertyName = "_UsaLote";
                loColumna.ToolTipText = "Inidica si el artículo de la fila trabaja con " + _oLotesConfig._Definicion;
                loColumna.SortMode = DataGridViewColumnSortMode.NotSortable;
                loColumna.Visible = false;
                loColumna.Width = 40;
                loColumna.DefaultCellStyle.Font = new Font("Segoe UI", 9.5f);
                grdArticulos._Grid.Columns.Add(loColumna);
            }
            #endregion

            // With AutoGenerateColumns off, a bound data source does not add columns for its other
            // public properties. Only the columns built above are shown, each matched to its
            // property through DataPropertyName.
            grdArticulos._Grid.AutoGenerateColumns = false;
            // The recalculation runs last, after every column exists and auto-generation is off,
            // with TipoEtiqueta.Todas and true as arguments.
            _RecalcularDatos(brinoria.articulo.Clases.Etiquetas.TipoEtiqueta.Todas, true);
        }
		#endregion

		#endregion
		#endregion
    }
}
