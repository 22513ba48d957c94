/*
 * Builds and then re-tunes the detail grid of the payment forecast dialog from two supplier
 * bounds, the chosen currency and the search mode in _TipoFormBusqueda. The first call, when the
 * grid has no columns, creates every bound column in a fixed order. Each later call keeps those
 * columns and only changes visibility, read-only state, headers and number formats. Shared form
 * state drives both paths: cmbDivisa1 compared with _lcMonedaEmpresa picks the company-currency or
 * foreign-currency columns, loMascaraImport supplies decimals, display format and range for amount
 * columns, and lRecargarFiltrosColumnas decides whether saved filters and order are restored. It
 * ends by sizing the columns and switching the grid and supplier box between touch and standard
 * layouts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.txtbox.UserControls;
using brinoria.docscompra.UserControls;
using brinoria.ewbase;
using brinoria.objetos;
using CallaBex.Controls;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Windows.Forms.DataVisualization.Charting;
using brinoria.contabilidad;
using System.Text.Json;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docscompra
{
    public partial class frmPrevisionPago : FormDialog
    {
        /// <summary>
        /// Takes the first and last supplier of the range being listed. Equal bounds mean a single
        /// supplier, so the account and supplier columns are hidden, except in Asientos mode on
        /// later calls. The column-count test picks creation or adjustment, so the method can run
        /// after every reload without adding duplicate columns.
        /// </summary>
        private void _ConfigurarGrid(string lcClienteIni, string lcClienteFin)
        {
            this.ewgridDetalle.Refresh();
            // Captured before anything touches the columns, because the creation branch below adds
            // them and the touch-mode block at the end must know whether this call was the one
            // that created them.
            bool llColumnasNuevas = this.ewgridDetalle.Columns.Count == 0;
            // Every column is defined by hand below with a DataPropertyName binding. With
            // auto-generation off, properties of the bound source that have no column here stay
            // out of the grid.
            this.ewgridDetalle.AutoGenerateColumns = false;
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.AllowUserToAddRows = false;
            this.ewgridDetalle.AllowUserToDeleteRows = false;
            this.ewgridDetalle._FiltrarPorColumna = true;
            this.ewgridDetalle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ewgridDetalle.AllowUserToResizeRows = false;
            this.ewgridDetalle.AllowUserToResizeColumns = true;
            this.ewgridDetalle.AllowUserToOrderColumns = false;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridDetalle.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.ewgridDetalle.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.ewgridDetalle.MultiSelect = true;
            // Fill is in force only during this setup, because the grid-wide mode is switched to
            // AllCells at the end of the method. A column that sets its own AutoSizeMode (None,
            // Fill or AllCells) uses that instead of the grid-wide value. Only columns left unset,
            // such as Periodo or Empresa, follow the grid.
            this.ewgridDetalle.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;

            // When the flag is false, the filter panel puts back the column filters it holds and
            // then the sort order, so a reload keeps what the user had set. When the flag is true,
            // both restores are skipped.
            if (!lRecargarFiltrosColumnas)
            {
                this.ewgridDetalle._PanelFiltrosColumnas._RestoreFiltros();
                this.ewgridDetalle._PanelFiltrosColumnas._RestoreOrder();
            }

            // Adjustment path for calls made after the columns exist. Names are looked up here in
            // lower case ("cambio", "importe divisa", "cuenta"), while the creation branch names
            // them "Cambio", "Importe divisa", "Cuenta". The lookups still resolve because the
            // WinForms column collection matches names without regard to case.
            if (this.ewgridDetalle.Columns.Count > 0)
            {
                // The company currency is selected, so the exchange-rate column and both
                // foreign-amount columns are hidden. The payment is then entered in the
                // company-currency Entrega column.
                if (this.cmbDivisa1._Codigo == _lcMonedaEmpresa)
                {
                    this.ewgridDetalle.Columns["cambio"].Visible = false;
                    this.ewgridDetalle.Columns["importe divisa"].Visible = false;
                    this.ewgridDetalle.Columns["entrega divisa"].Visible = false;
                    this.ewgridDetalle.Columns["entrega"].Visible = true;
                    // Same rule as in the creation branch: Entrega is read-only in Agrupaciones,
                    // Remesas or Pagares mode and editable in any other mode.
                    this.ewgridDetalle.Columns["entrega"].ReadOnly = _TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones || _TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || _TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares;
                }
                else
                {
                    // A foreign currency is selected. The rate column and both foreign columns are
                    // shown, and company-currency Entrega is hidden so that Entrega divisa takes
                    // the payment instead.
                    this.ewgridDetalle.Columns["cambio"].Visible = true;
                    this.ewgridDetalle.Columns["importe divisa"].Visible = true;
                    // The header is recomputed on each call, so picking another currency in
                    // cmbDivisa1 and reloading relabels the foreign columns with the new symbol
                    // without recreating them.
                    this.ewgridDetalle.Columns["importe divisa"].HeaderText = "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this.cmbDivisa1._Codigo) + ")";

                    this.ewgridDetalle.Columns["entrega"].Visible = false;
                    this.ewgridDetalle.Columns["entrega divisa"].Visible = true;
                    // After the header, the loMascaraImport format and decimal places are applied
                    // again to both foreign columns. The casts hold because the creation branch
                    // adds these two columns as DataGridViewNumericUpDownColumn. The
                    // company-currency branch above leaves their formats as they were.
                    this.ewgridDetalle.Columns["entrega divisa"].HeaderText = "Entrega (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this.cmbDivisa1._Codigo) + ")";

                    ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["importe divisa"]).DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["entrega divisa"]).DefaultCellStyle.Format = loMascaraImport._Mascara_Net;

                    ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["importe divisa"]).DecimalPlaces = loMascaraImport._Num_Decimales;
                    ((DataGridViewNumericUpDownColumn)this.ewgridDetalle.Columns["entrega divisa"]).DecimalPlaces = loMascaraImport._Num_Decimales;
                }

                // Example: with both bounds "400001" in any mode other than Asientos, the account
                // and supplier columns are hidden, since the range holds one supplier. With bounds
                // "400001" and "400099", or in Asientos mode, they are shown. Both arms set the
                // same AutoSizeMode values, so only visibility differs.
                if (lcClienteIni == lcClienteFin && _TipoFormBusqueda != TipoBusquedaPrevisiones.Asientos)
                {
                    this.ewgridDetalle.Columns["cuenta"].Visible = false;
                    this.ewgridDetalle.Columns["proveedor"].Visible = false;
                    this.ewgridDetalle.Columns["proveedor"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    this.ewgridDetalle.Columns["factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;//No modificar
                }
                else
                {
                    this.ewgridDetalle.Columns["cuenta"].Visible = true;
                    this.ewgridDetalle.Columns["proveedor"].Visible = true;
                    this.ewgridDetalle.Columns["proveedor"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    this.ewgridDetalle.Columns["factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;//No modificar
                }
            }
            else
            {
                // Creation path, reached only while the grid has no columns. The order of the Add
                // calls is the left-to-right order on screen, because user reordering is switched
                // off above. The names set here are what the adjustment path and the Agrupaciones
                // block look up, so renaming a column breaks those lookups.
                using (ewDataGridViewCheckBoxColumn Col = new ewDataGridViewCheckBoxColumn())
                {
                    Col.Name = "sel";
                    Col.HeaderText = " ";
                    Col._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    // Marked as the grid's selection column and bound to "sel", so the tick state
                    // is held in the data source. Besides the two Entrega columns, it is the only
                    // column that is not always read-only.
                    Col._SelectionColumn = true;
                    Col.ValueType = typeof(bool);
                    Col.Visible = true;
                    Col.ReadOnly = false;
                    Col.Width = 30;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    // Not sortable, so clicking this header never reorders rows by their tick
                    // state.
                    Col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "sel";
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Cuenta";
                    Col.HeaderText = "Cuenta";
                    Col.ValueType = typeof(string);
                    Col.Width = 80;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // The column headed "Cuenta" is bound to the "proveedor" field, and the
                    // "Proveedor" column below is bound to "nombre". When tracing a cell back to
                    // the data, go by DataPropertyName rather than by the header.
                    Col.DataPropertyName = "proveedor";
                    Col.ValueType = typeof(string);
                    // On creation, visibility depends only on whether the bounds differ. Unlike
                    // the adjustment path, Asientos mode does not force this column visible.
                    Col.Visible = (lcClienteIni != lcClienteFin);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Proveedor";
                    Col.HeaderText = "Proveedor";
                    Col.ValueType = typeof(string);
                    Col.Width = 180;
                    Col.MinimumWidth = 150;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    // Proveedor is the only column created with Fill, so it absorbs any spare
                    // width. MinimumWidth 150 keeps it readable when the grid is narrow.
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Col.DataPropertyName = "nombre";
                    Col.ValueType = typeof(string);
                    Col.Visible = (lcClienteIni != lcClienteFin);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Factura";
                    Col.HeaderText = "Nº factura";
                    Col.ValueType = typeof(string);
                    Col.Width = 100;
                    Col.MinimumWidth = 100;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    // AllCells sizes the invoice number to its longest value, header included. The
                    // adjustment path sets this same mode again on each later call.
                    Col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
                    Col.DataPropertyName = "factura";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Orden";
                    Col.HeaderText = "Orden";
                    Col.ValueType = typeof(int);
                    Col.Width = 70;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "orden";
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Referencia";
                    Col.HeaderText = "Referencia";
                    Col.ValueType = typeof(string);
                    Col.Width = 100;
                    Col.MinimumWidth = 100;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
                    Col.DataPropertyName = "referencia";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Emision";
                    Col.HeaderText = "Emisión";
                    Col.ValueType = typeof(DateTime);
                    // Day first, then the two-digit month and the four-digit year. The Vencimiento
                    // column below uses the same format.
                    Col.DefaultCellStyle.Format = "dd/MM/yyyy";
                    Col.Width = 100;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "emision";
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Vencim";
                    Col.HeaderText = "Vencimiento";
                    Col.ValueType = typeof(DateTime);
                    Col.DefaultCellStyle.Format = "dd/MM/yyyy";
                    Col.Width = 100;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "vencim";
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Cambio";
                    Col.HeaderText = "Cambio";
                    Col.ValueType = typeof(string);
                    Col.Width = 60;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "cambio";
                    Col.ValueType = typeof(string);
                    // Starts visible only when cmbDivisa1 holds a currency other than
                    // _lcMonedaEmpresa. The adjustment path repeats this test on later calls.
                    if (this.cmbDivisa1._Codigo == _lcMonedaEmpresa)
                    {
                        Col.Visible = false;
                    }
                    else
                    {
                        Col.Visible = true;
                    }
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (DataGridViewNumericUpDownColumn Col = new DataGridViewNumericUpDownColumn())
                {
                    Col.Name = "Importe";
                    // The header symbol comes from the global EW_GLOBAL._Moneda, not from
                    // cmbDivisa1, so this column keeps the company-currency label whatever
                    // currency is picked. It stays visible in both currency cases, and no later
                    // step in this method hides it.
                    Col.HeaderText = "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Moneda._Codigo) + ")";
                    Col.ValueType = typeof(decimal);
                    Col.Width = 120;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.DataPropertyName = "importe";
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Asientos mode swaps in the wc_grantotal mask, but only for decimal places
                    // and display format. Maximum and Minimum below still come from
                    // loMascaraImport, so the allowed range is the same in every mode.
                    if (_TipoFormBusqueda == TipoBusquedaPrevisiones.Asientos)
                    {
                        // en caso de que se utilice el formulario de previsiones de desde los asientos se cambian las mascaras
                        var loMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
                        Col.DecimalPlaces = loMascara._Num_Decimales;
                        Col.DefaultCellStyle.Format = loMascara._Mascara_Net;
                    }
                    else { 
                        Col.DecimalPlaces = loMascaraImport._Num_Decimales;
                        Col.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    }
                    Col.Maximum = loMascaraImport._Rango_Max;
                    Col.Minimum = loMascaraImport._Rango_Min;
                    Col.Increment = 1;
                    Col.ThousandsSeparator = false;
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (DataGridViewNumericUpDownColumn Col = new DataGridViewNumericUpDownColumn())
                {
                    Col.Name = "Importe divisa";
                    Col.HeaderText = "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this.cmbDivisa1._Codigo) + ")";
                    Col.ValueType = typeof(decimal);
                    Col.Width = 120;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.DataPropertyName = "divisa_importe";
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.DecimalPlaces = loMascaraImport._Num_Decimales;
                    Col.Maximum = loMascaraImport._Rango_Max;
                    Col.Minimum = loMascaraImport._Rango_Min;
                    Col.Increment = 1;
                    Col.ThousandsSeparator = false;
                    Col.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Starts visible only for a foreign currency, which matches the header built
                    // just above from the cmbDivisa1 symbol.
                    Col.Visible = this.cmbDivisa1._Codigo != _lcMonedaEmpresa;
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (DataGridViewNumericUpDownColumn Col = new DataGridViewNumericUpDownColumn())
                {
                    Col.Name = "Entrega";
                    Col.HeaderText = "Entrega (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Moneda._Codigo) + ")";
                    Col.ValueType = typeof(decimal);
                    Col.Width = 120;
                    Col.Visible = true;
                    // The payment is read-only in Agrupaciones, Remesas or Pagares mode. In any
                    // other mode, such as Asientos, the user can type the amount to pay.
                    Col.ReadOnly = (_TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones || _TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || _TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares);
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.DataPropertyName = "entrega";
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DecimalPlaces = loMascaraImport._Num_Decimales;
                    Col.Maximum = loMascaraImport._Rango_Max;
                    Col.Minimum = loMascaraImport._Rango_Min;
                    Col.Increment = 1;
                    Col.ThousandsSeparator = false;
                    Col.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    // This assignment overrides the true set above, so Entrega is shown only when
                    // cmbDivisa1 equals _lcMonedaEmpresa. Paired with the opposite test on Entrega
                    // divisa, exactly one of the two payment columns is visible after creation,
                    // until the Agrupaciones block hides both.
                    Col.Visible = this.cmbDivisa1._Codigo == _lcMonedaEmpresa;
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (DataGridViewNumericUpDownColumn Col = new DataGridViewNumericUpDownColumn())
                {
                    Col.Name = "Entrega divisa";
                    Col.HeaderText = "Entrega (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this.cmbDivisa1._Codigo) + ")";
                    Col.ValueType = typeof(decimal);
                    Col.Width = 120;
                    Col.Visible = true;
                    Col.ReadOnly = (_TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones || _TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || _TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares);
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    // Bound to "divisa_entrega", the foreign-currency counterpart of "entrega". It
                    // uses the same read-only rule and the same loMascaraImport decimals, range
                    // and format as the company-currency column.
                    Col.DataPropertyName = "divisa_entrega";
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.DecimalPlaces = loMascaraImport._Num_Decimales;
                    Col.Maximum = loMascaraImport._Rango_Max;
                    Col.Minimum = loMascaraImport._Rango_Min;
                    Col.Increment = 1;
                    Col.ThousandsSeparator = false;
                    Col.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // This again overrides the earlier true, leaving the column visible only for a
                    // foreign currency, the opposite of the Entrega test.
                    Col.Visible = this.cmbDivisa1._Codigo != _lcMonedaEmpresa;
                    this.ewgridDetalle.Columns.Add(Col);
                }

                using (ewDataGridViewCheckBoxColumn Col = new ewDataGridViewCheckBoxColumn())
                {
                    Col.Name = "Pagada";
                    Col.HeaderText = "Pagada";
                    Col.ValueType = typeof(bool);
                    Col.Visible = true;
                    // A read-only tick box bound to "pagada". It is not marked as a selection
                    // column here, so it only displays the stored state.
                    Col.ReadOnly = true;
                    Col.Width = 80;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "pagada";
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "pagare";
                    Col.HeaderText = "Pagaré";
                    Col.ValueType = typeof(string);
                    Col.Width = 100;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // The Pagaré and Remesa columns show the "num_pag" and "num_remesa" fields.
                    // They are among the columns hidden by the Agrupaciones block at the end.
                    Col.DataPropertyName = "num_pag";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "remesa";
                    Col.HeaderText = "Remesa";
                    Col.ValueType = typeof(string);
                    Col.Width = 100;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "num_remesa";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Periodo";
                    Col.HeaderText = "Periodo";
                    Col.ValueType = typeof(string);
                    Col.Width = 80;
                    // Periodo, Pendiente, Empresa and Divisa are created hidden but bound, so each
                    // row still carries their values in its cells. Nothing in this method makes
                    // them visible. They set no AutoSizeMode, so they follow whichever grid-wide
                    // mode is current.
                    Col.Visible = false;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.DataPropertyName = "periodo";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Pendiente";
                    Col.HeaderText = "Pendiente";
                    Col.ValueType = typeof(string);
                    Col.Width = 80;
                    Col.Visible = false;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.DataPropertyName = "pendiente";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Empresa";
                    Col.HeaderText = "Empresa";
                    Col.ValueType = typeof(string);
                    Col.Width = 80;
                    Col.Visible = false;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.DataPropertyName = "empresa";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Divisa";
                    Col.HeaderText = "Divisa";
                    Col.ValueType = typeof(string);
                    Col.Width = 80;
                    Col.Visible = false;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.DataPropertyName = "divisa";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "FPago";
                    Col.HeaderText = "F.Pago";
                    Col.ValueType = typeof(string);
                    Col.Width = 150;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "fnombre";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    Col.Name = "Banco";
                    Col.HeaderText = "Banco";
                    Col.ValueType = typeof(string);
                    Col.Width = 100;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "banco";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
                using (ewDataGridViewTextBoxColumn Col = new ewDataGridViewTextBoxColumn())
                {
                    // The column name and the bound field are both "refundir"; only the header
                    // reads "Agrupación". Look the column up by "refundir".
                    Col.Name = "refundir";
                    Col.HeaderText = "Agrupación";
                    Col.ValueType = typeof(string);
                    Col.Width = 130;
                    Col.Visible = true;
                    Col.ReadOnly = true;
                    Col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    Col.SortMode = DataGridViewColumnSortMode.Automatic;
                    Col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    Col.DataPropertyName = "refundir";
                    Col.ValueType = typeof(string);
                    this.ewgridDetalle.Columns.Add(Col);
                }
            }
            // Runs on every call, after either branch, so it overrides whatever visibility the
            // currency test just set. For example, with a foreign currency in this mode, the
            // adjustment path shows Entrega divisa and this block hides it again, so both payment
            // columns end hidden together with Pagada, remesa and pagare.
            if (_TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones)
            {
                ewgridDetalle.Columns["Entrega"].Visible = false;
                ewgridDetalle.Columns["Entrega divisa"].Visible = false;
                ewgridDetalle.Columns["Pagada"].Visible = false;
                ewgridDetalle.Columns["remesa"].Visible = false;
                ewgridDetalle.Columns["pagare"].Visible = false;
            }

            // First a one-off resize to the current contents, then the grid-wide mode becomes
            // AllCells for later data changes. Columns that set their own AutoSizeMode keep it.
            this.ewgridDetalle.AutoResizeColumns();
            this.ewgridDetalle.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;

            // In touch-screen mode, the row height is doubled on the call that creates the columns
            // (later calls keep it) for easier tapping, and the supplier box switches to its touch
            // variant.
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                // Example: a row height of 22 becomes 44 on the call that creates the columns.
                // Without the llColumnasNuevas test, each reload would double it again, to 88,
                // then 176, and so on.
                if (llColumnasNuevas)
                    this.ewgridDetalle._AlturaFila = this.ewgridDetalle._AlturaFila * 2;
                this.txtProveedor._Tactil = true;
            }
            else
            {
                // The non-touch branch turns off touch on the supplier box and also sets its
                // visual type to Estandar. The touch branch sets only _Tactil and leaves the
                // visual type as it was.
                this.txtProveedor._Tactil = false;
                this.txtProveedor._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            }
        }
    }
}
