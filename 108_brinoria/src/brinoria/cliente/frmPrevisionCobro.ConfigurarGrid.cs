/*
 * Builds the column layout of the forecast detail grid ewgridDetalle, or re-adjusts it on later
 * calls. ConfigurarGrid takes one of two paths. When the grid has no columns, it creates every
 * column in display order and binds each one to a data source field through DataPropertyName. When
 * the columns already exist, it only changes visibility, headers, formats and fill behaviour to
 * match the selected currency and client range. Both paths end with a shared step that hides the
 * settlement columns in Agrupaciones mode and applies the touch or standard layout. The method
 * reads form state (cmbDivisa1, _MonedaEmpresa, _TipoFormBusqueda, loMascaraImport,
 * lRecargarFiltrosColumnas), so that state must be set before it runs.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.formul;
using brinoria.docscompra;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente
{
    /// <summary>
    /// Previsiones de cobro y pago
    /// </summary>
    public partial class frmPrevisionCobro : brinoria.formul.Forms.FormDialog
    {

        /// <summary>
        /// Configures ewgridDetalle for the account range lcClienteIni to lcClienteFin. Equal
        /// bounds mean a single account, which hides the account and client columns. A repeat call,
        /// for example after a currency change, re-applies visibility and headers without
        /// recreating anything. For that reason the names used on the adjust path must keep
        /// matching the names given at creation, or the lookups by name will not find the columns.
        /// </summary>
        private void ConfigurarGrid(string lcClienteIni, string lcClienteFin)
        {
            // Repaints the grid before its settings and columns are touched; nothing below depends
            // on a value this call returns.
            ewgridDetalle.Refresh();
            // Captured before any column is added, so it records whether this is the call that
            // builds the columns; the touch-mode row height at the end depends on it. Example: the
            // first call sees 0 columns and gets true, while every later call sees the full set
            // and gets false.
            bool lColumnasNuevas = ewgridDetalle.Columns.Count == 0;
            // With automatic generation off, only the columns added below appear. A data source
            // field with no matching DataPropertyName stays out of the grid instead of producing
            // an extra column.
            ewgridDetalle.AutoGenerateColumns = false;
            ewgridDetalle.RowHeadersVisible = false;
            ewgridDetalle.AllowUserToAddRows = false;
            ewgridDetalle.AllowUserToDeleteRows = false;
            // Turns on the grid's per-column filtering, whose saved filters and order are restored
            // a few lines below.
            ewgridDetalle._FiltrarPorColumna = true;
            ewgridDetalle.BorderStyle = BorderStyle.Fixed3D;
            ewgridDetalle.AllowUserToResizeRows = false;
            ewgridDetalle.AllowUserToResizeColumns = true;
            // Users cannot drag columns, so the display order is exactly the order of the
            // Columns.Add calls in the creation branch.
            ewgridDetalle.AllowUserToOrderColumns = false;
            ewgridDetalle.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ewgridDetalle.ScrollBars = ScrollBars.Both;
            // Cell selection with multiselect lets the user mark ranges of individual cells;
            // picking whole records is left to the "sel" check box column.
            ewgridDetalle.SelectionMode = DataGridViewSelectionMode.CellSelect;
            ewgridDetalle.MultiSelect = true;

            // Unless the filters are due to be reloaded, the filters and sort order held by the
            // grid's filter panel are put back. This happens before the visibility changes below.
            if (!lRecargarFiltrosColumnas)
            {
                ewgridDetalle._PanelFiltrosColumnas._RestoreFiltros();
                ewgridDetalle._PanelFiltrosColumnas._RestoreOrder();
            }
            // Two symbols are kept apart. lcSimboloDivisa belongs to the currency picked in
            // cmbDivisa1 and goes into the foreign-amount headers. sSimboloMoneda comes from the
            // global currency and goes into the base Importe and Entrega headers.
            string lcSimboloDivisa = Divisa._ObtenerSimboloDivisa(cmbDivisa1._Codigo);
            // The global symbol is only used when the base columns are created, so a later call
            // does not rename the Importe or Entrega headers.
            object sSimboloMoneda = Divisa._ObtenerSimboloDivisa(EW_GLOBAL._Moneda._Codigo);//Símbolo de la moneda, en euros es €.
            // Existing columns are only adjusted here. The creation branch leaves Columns.Count
            // above zero, so it runs once for the grid and every later call lands in this branch.
            if (ewgridDetalle.Columns.Count > 0)
            {

                // These lookups use lower-case names such as "cambio" and "importe divisa", while
                // the columns were added as "Cambio" and "Importe divisa"; the WinForms column
                // collection matches names without regard to case. When the company currency is
                // selected, only base-currency amounts are shown.
                if (cmbDivisa1._Codigo == _MonedaEmpresa)
                {
                    //Ocultar columnas al volver a seleccionar moneda empresa
					ewgridDetalle.Columns["cambio"].Visible = false;
                    ewgridDetalle.Columns["importe divisa"].Visible = false;
                    ewgridDetalle.Columns["entrega divisa"].Visible = false;
                    //Mostrar columnas en moneda empresa
                    ewgridDetalle.Columns["entrega"].Visible = true;
                    // Re-applies the read-only rule used at creation: entrega is locked in
                    // Agrupaciones, Remesas and Pagares modes and editable in every other mode.
                    // The matching rule for entrega divisa is not re-applied in this branch.
                    ewgridDetalle.Columns["entrega"].ReadOnly = (_TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones || _TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || _TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares) ? true : false;
                }
                else
                {
                    //Mostrar columnas al seleccionar una moneda diferente a la moneda de empresa.
                    ewgridDetalle.Columns["cambio"].Visible = true;
                    ewgridDetalle.Columns["importe divisa"].Visible = true;
                    // The header is rebuilt because the column still carries the symbol of the
                    // currency it was last given. For example, switching to a currency whose
                    // symbol is "$" turns the header into "Importe ($)".
                    ewgridDetalle.Columns["importe divisa"].HeaderText = "Importe ("+ lcSimboloDivisa +")";
                    // In a foreign currency the base entrega column gives way to entrega divisa,
                    // so the delivered amount appears in the selected currency instead.
                    ewgridDetalle.Columns["entrega"].Visible = false;
                    ewgridDetalle.Columns["entrega divisa"].Visible = true;
                    // After the headers, the display format and the decimal places of both
                    // foreign-amount columns are set again from loMascaraImport, the same mask
                    // used when they were created.
                    ewgridDetalle.Columns["entrega divisa"].HeaderText = "Entrega (" + lcSimboloDivisa + ")";

                    ((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["importe divisa"]).DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    ((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["entrega divisa"]).DefaultCellStyle.Format = loMascaraImport._Mascara_Net;

                    ((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["importe divisa"]).DecimalPlaces = loMascaraImport._Num_Decimales;
                    ((DataGridViewNumericUpDownColumn)ewgridDetalle.Columns["entrega divisa"]).DecimalPlaces = loMascaraImport._Num_Decimales;
                }

                // A single account (equal bounds) hides cuenta and cliente, except in Asientos
                // mode where both stay visible. Example: bounds "A" and "A" outside Asientos hide
                // both columns; bounds "A" and "B", or any bounds in Asientos mode, show them.
                if ((lcClienteIni == lcClienteFin) && _TipoFormBusqueda != TipoBusquedaPrevisiones.Asientos)
                {
                    //en el caso de sólo una cuenta están ocultos los campos Cuenta. y cliente
                    ewgridDetalle.Columns["cuenta"].Visible = false;
                    ewgridDetalle.Columns["cliente"].Visible = false;

                    // With cliente hidden, factura takes the Fill mode so the spare width still
                    // goes to one column.
                    ewgridDetalle.Columns["cliente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    ewgridDetalle.Columns["factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                else
                {
                    // For a range of accounts, or in Asientos mode, both identifying columns are
                    // shown again.
                    ewgridDetalle.Columns["cuenta"].Visible = true;
                    ewgridDetalle.Columns["cliente"].Visible = true;

                    // Here the roles swap back: cliente absorbs the spare width and factura stops
                    // filling.
                    ewgridDetalle.Columns["cliente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    ewgridDetalle.Columns["factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
            }
            else
            {
                //columnas del menu
                using (ewDataGridViewCheckBoxColumn col = new ewDataGridViewCheckBoxColumn())
                {
                    // The first column is a narrow, unsortable check box column. Every column
                    // added after it is read-only except the entrega pair, which is editable
                    // outside Agrupaciones, Remesas and Pagares modes.
                    col.Name = "sel";//<-- utilizado para la selección de la línea actual
                    col.HeaderText = " ";
                    col._ColumnHeaderImageAlign = HorizontalAlignment.Center;
                    col._SelectionColumn = true;
                    col.ValueType = typeof(Boolean);
                    col.Visible = true;
                    col.ReadOnly = false;
                    col.Width = 30;
                    col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    col.SortMode = DataGridViewColumnSortMode.NotSortable;
                    col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Binding it to the sel field puts each row's check state into the data
                    // source.
                    col.DataPropertyName = "sel";//<-- utilizado para devolver el registro seleccionado
                    ewgridDetalle.Columns.Add(col);
                }

                // The account column shares its visibility rule with the client column below; both
                // depend on whether the range covers one account.
                using (ewDataGridViewTextBoxColumn colCuenta = new ewDataGridViewTextBoxColumn())
                {
                    colCuenta.Name = "Cuenta";
                    colCuenta.HeaderText = "Cuenta";
                    colCuenta.ValueType = typeof(string);
                    colCuenta.Width = 70;
                    // At creation the single-account test alone decides visibility; the Asientos
                    // exception applied on later calls is not checked here. Example: bounds "A"
                    // and "A" hide this column even in Asientos mode until the next call.
                    colCuenta.Visible = !(lcClienteIni == lcClienteFin);
                    colCuenta.ReadOnly = true;
                    colCuenta.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colCuenta.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colCuenta.SortMode = DataGridViewColumnSortMode.Automatic;
                    colCuenta.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // The account column binds the cliente field, while the column named Cliente
                    // binds nombre, so the code and the name come from different fields.
                    colCuenta.DataPropertyName = "cliente";
                    colCuenta.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colCuenta);
                }

                using (ewDataGridViewTextBoxColumn colCliente = new ewDataGridViewTextBoxColumn())
                {
                    // Cliente gets a 180 minimum width but no AutoSizeMode of its own here; later
                    // calls switch it between Fill and None.
                    colCliente.Name = "Cliente";
                    colCliente.HeaderText = "Cliente";
                    colCliente.ValueType = typeof(string);
                    colCliente.Width = 180;
                    colCliente.ReadOnly = true;
                    colCliente.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colCliente.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colCliente.SortMode = DataGridViewColumnSortMode.Automatic;
                    colCliente.MinimumWidth = 180;
                    colCliente.Visible = !(lcClienteIni == lcClienteFin);
                    // Shows the nombre field.
                    colCliente.DataPropertyName = "nombre";
                    colCliente.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colCliente);
                }

                // Nº factura is right-aligned and read-only, bound to the factura field.
                using (ewDataGridViewTextBoxColumn colFactura = new ewDataGridViewTextBoxColumn())
                {
                    colFactura.Name = "Factura";
                    colFactura.HeaderText = "Nº factura";
                    colFactura.ValueType = typeof(string);
                    colFactura.Width = 100;
                    colFactura.Visible = true;
                    colFactura.ReadOnly = true;
                    colFactura.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colFactura.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colFactura.SortMode = DataGridViewColumnSortMode.Automatic;
                    // Factura sizes to its widest cell, with 85 as a floor. Later calls replace
                    // this with Fill or None depending on the account range.
                    colFactura.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    colFactura.MinimumWidth = 85;
                    colFactura.DataPropertyName = "factura";
                    colFactura.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colFactura);
                }

                // Orden is right-aligned and bound to orden, with an integer value type and a
                // fixed width.
                using (ewDataGridViewTextBoxColumn colOrden = new ewDataGridViewTextBoxColumn())
                {
                    colOrden.Name = "Orden";
                    colOrden.HeaderText = "Orden";
                    // Unlike the text columns, its value type is int and is not reset to String
                    // afterwards.
                    colOrden.ValueType = typeof(int);
                    colOrden.Width = 60;
                    colOrden.Visible = true;
                    colOrden.ReadOnly = true;
                    colOrden.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colOrden.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colOrden.SortMode = DataGridViewColumnSortMode.Automatic;
                    colOrden.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colOrden.DataPropertyName = "orden";
                    ewgridDetalle.Columns.Add(colOrden);
                }

                using (ewDataGridViewTextBoxColumn colReferencia = new ewDataGridViewTextBoxColumn())
                {
                    colReferencia.Name = "Referencia";
                    colReferencia.HeaderText = "Referencia";
                    colReferencia.ValueType = typeof(string);
                    colReferencia.Width = 100;
                    colReferencia.Visible = true;
                    colReferencia.ReadOnly = true;
                    colReferencia.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colReferencia.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colReferencia.SortMode = DataGridViewColumnSortMode.Automatic;
                    colReferencia.MinimumWidth = 85;
                    colReferencia.DataPropertyName = "referencia";
                    colReferencia.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colReferencia);
                }

                // Nº Fra. Expedición binds the siiframod field, shown as right-aligned text.
                using (ewDataGridViewTextBoxColumn colFraExpedicion = new ewDataGridViewTextBoxColumn())
                {
                    colFraExpedicion.Name = "FraExpedicion";
                    colFraExpedicion.HeaderText = "Nº Fra. Expedición";
                    colFraExpedicion.ValueType = typeof(string);
                    colFraExpedicion.Width = 100;
                    colFraExpedicion.Visible = true;
                    colFraExpedicion.ReadOnly = true;
                    colFraExpedicion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colFraExpedicion.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colFraExpedicion.SortMode = DataGridViewColumnSortMode.Automatic;
                    colFraExpedicion.MinimumWidth = 85;
                    colFraExpedicion.DataPropertyName = "siiframod";
                    colFraExpedicion.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colFraExpedicion);
                }


                // Emisión and Vencimiento are DateTime columns bound to emision and vencim,
                // centred and fixed in width.
                using (ewDataGridViewTextBoxColumn colEmision = new ewDataGridViewTextBoxColumn())
                {
                    colEmision.Name = "Emision";
                    colEmision.HeaderText = "Emisión";
                    colEmision.ValueType = typeof(DateTime);
                    // Renders day, month and four-digit year separated by slashes, with day and
                    // month padded to two digits.
                    colEmision.DefaultCellStyle.Format = "dd/MM/yyyy";
                    colEmision.Width = 75;
                    colEmision.Visible = true;
                    colEmision.ReadOnly = true;
                    colEmision.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colEmision.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colEmision.SortMode = DataGridViewColumnSortMode.Automatic;
                    colEmision.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colEmision.DataPropertyName = "emision";
                    ewgridDetalle.Columns.Add(colEmision);
                }

                // Vencimiento uses the same date format and alignment as Emisión, with a slightly
                // wider column.
                using (ewDataGridViewTextBoxColumn colVencimiento = new ewDataGridViewTextBoxColumn())
                {
                    colVencimiento.Name = "Vencim";
                    colVencimiento.HeaderText = "Vencimiento";
                    colVencimiento.ValueType = typeof(DateTime);
                    colVencimiento.DefaultCellStyle.Format = "dd/MM/yyyy";
                    colVencimiento.Width = 85;
                    colVencimiento.Visible = true;
                    colVencimiento.ReadOnly = true;
                    colVencimiento.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colVencimiento.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colVencimiento.SortMode = DataGridViewColumnSortMode.Automatic;
                    colVencimiento.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colVencimiento.DataPropertyName = "vencim";
                    ewgridDetalle.Columns.Add(colVencimiento);
                }

                // Cambio is a text column bound to cambio, holding the exchange value for the row.
                using (ewDataGridViewTextBoxColumn colCambio = new ewDataGridViewTextBoxColumn())
                {
                    colCambio.Name = "Cambio";
                    colCambio.HeaderText = "Cambio";
                    colCambio.ValueType = typeof(string);
                    colCambio.Width = 70;
                    colCambio.ReadOnly = true;
                    colCambio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colCambio.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colCambio.SortMode = DataGridViewColumnSortMode.Automatic;
                    colCambio.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colCambio.DataPropertyName = "cambio";
                    colCambio.ValueType = typeof(String);
                    // Shown only when the selected currency differs from the company currency, the
                    // same toggle that later calls apply.
                    colCambio.Visible = cmbDivisa1._Codigo != _MonedaEmpresa;

                    ewgridDetalle.Columns.Add(colCambio);
                }

                // Importe is the base-currency amount, bound to importe; nothing in this method
                // hides it in any mode or currency.
                using (DataGridViewNumericUpDownColumn colImporte = new DataGridViewNumericUpDownColumn())
                {
                    colImporte.Name = "Importe";
                    // The header embeds the global currency symbol, giving "Importe (€)" for a
                    // symbol of €.
                    colImporte.HeaderText = string.Format("Importe ({0})", sSimboloMoneda);
                    colImporte.ValueType = typeof(Decimal);
                    colImporte.Width = 100;
                    colImporte.Visible = true;
                    colImporte.ReadOnly = true;
                    colImporte.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colImporte.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colImporte.DataPropertyName = "importe";
                    colImporte.SortMode = DataGridViewColumnSortMode.Automatic;
                    colImporte.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // In Asientos mode, decimals and format come from a mask built from the
                    // wc_grantotal dictionary key; other modes use loMascaraImport. The range set
                    // below comes from loMascaraImport in both cases.
                    if (_TipoFormBusqueda == TipoBusquedaPrevisiones.Asientos)
                    {
                        ewMascara lomascaraImporte = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
                        colImporte.DecimalPlaces = lomascaraImporte._Num_Decimales;
                        colImporte.DefaultCellStyle.Format = lomascaraImporte._Mascara_Net;
                    }
                    else
                    {
                        colImporte.DecimalPlaces = loMascaraImport._Num_Decimales;
                        colImporte.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    }
                    // All four numeric columns take their Maximum and Minimum from
                    // loMascaraImport, with an increment of 1 and no thousands separator.
                    colImporte.Maximum = loMascaraImport._Rango_Max;
                    colImporte.Minimum = loMascaraImport._Rango_Min;
                    colImporte.Increment = 1;
                    colImporte.ThousandsSeparator = false;
                    ewgridDetalle.Columns.Add(colImporte);
                }

                // Importe divisa shows the amount in the currency of cmbDivisa1, bound to
                // divisa_importe.
                using (DataGridViewNumericUpDownColumn colImporteDivisa = new DataGridViewNumericUpDownColumn())
                {
                    colImporteDivisa.Name = "Importe divisa";
                    // Its header uses the selected currency's symbol and is rewritten on later
                    // calls when a foreign currency is chosen.
                    colImporteDivisa.HeaderText = "Importe (" + lcSimboloDivisa + ")";
                    colImporteDivisa.ValueType = typeof(Decimal);
                    colImporteDivisa.Width = 100;
                    colImporteDivisa.ReadOnly = true;
                    colImporteDivisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colImporteDivisa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colImporteDivisa.DataPropertyName = "divisa_importe";
                    colImporteDivisa.SortMode = DataGridViewColumnSortMode.Automatic;
                    colImporteDivisa.DecimalPlaces = loMascaraImport._Num_Decimales;
                    colImporteDivisa.Maximum = loMascaraImport._Rango_Max;
                    colImporteDivisa.Minimum = loMascaraImport._Rango_Min;
                    colImporteDivisa.Increment = 1;
                    colImporteDivisa.ThousandsSeparator = false;
                    colImporteDivisa.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    colImporteDivisa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Visible only for a foreign currency, mirroring the toggle applied on later
                    // calls.
                    colImporteDivisa.Visible = cmbDivisa1._Codigo != _MonedaEmpresa;
                    ewgridDetalle.Columns.Add(colImporteDivisa);
                }

                // Entrega holds the delivered amount in base currency, bound to entrega.
                using (DataGridViewNumericUpDownColumn colEntrega = new DataGridViewNumericUpDownColumn())
                {
                    colEntrega.Name = "Entrega";
                    colEntrega.HeaderText = string.Format("Entrega ({0})", sSimboloMoneda);
                    colEntrega.ValueType = typeof(Decimal);
                    colEntrega.Width = 90;
                    colEntrega.Visible = true;
                    // Editable except in Agrupaciones, Remesas and Pagares modes. The same test is
                    // repeated for entrega divisa below and for entrega on later calls.
                    colEntrega.ReadOnly = (_TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones || _TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || _TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares) ? true : false;
                    colEntrega.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colEntrega.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colEntrega.DataPropertyName = "entrega";
                    colEntrega.SortMode = DataGridViewColumnSortMode.Automatic;
                    colEntrega.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colEntrega.DecimalPlaces = loMascaraImport._Num_Decimales;
                    colEntrega.Maximum = loMascaraImport._Rango_Max;
                    colEntrega.Minimum = loMascaraImport._Rango_Min;
                    colEntrega.Increment = 1;
                    colEntrega.ThousandsSeparator = false;
                    colEntrega.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    // This later assignment overrides the Visible = true above: Entrega shows only
                    // while the company currency is selected. Together with entrega divisa,
                    // exactly one of the two is visible after creation, until the Agrupaciones
                    // step runs.
                    colEntrega.Visible = cmbDivisa1._Codigo == _MonedaEmpresa;
                    ewgridDetalle.Columns.Add(colEntrega);
                }

                // Entrega divisa is the foreign-currency counterpart of Entrega, bound to
                // divisa_entrega, with the same mask and read-only rule.
                using (DataGridViewNumericUpDownColumn colEntrega_divisa = new DataGridViewNumericUpDownColumn())
                {
                    colEntrega_divisa.Name = "Entrega divisa";
                    colEntrega_divisa.HeaderText = "Entrega (" + lcSimboloDivisa + ")";
                    colEntrega_divisa.ValueType = typeof(Decimal);
                    colEntrega_divisa.Width = 100;
                    colEntrega_divisa.Visible = true;
                    // Locked in the same three modes as Entrega, so the editable amount follows
                    // whichever of the two columns is visible.
                    colEntrega_divisa.ReadOnly = (_TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones || _TipoFormBusqueda == TipoBusquedaPrevisiones.Remesas || _TipoFormBusqueda == TipoBusquedaPrevisiones.Pagares) ? true : false;
                    colEntrega_divisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colEntrega_divisa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                    colEntrega_divisa.DataPropertyName = "divisa_entrega";
                    colEntrega_divisa.SortMode = DataGridViewColumnSortMode.Automatic;
                    colEntrega_divisa.DecimalPlaces = loMascaraImport._Num_Decimales;
                    colEntrega_divisa.Maximum = loMascaraImport._Rango_Max;
                    colEntrega_divisa.Minimum = loMascaraImport._Rango_Min;
                    colEntrega_divisa.Increment = 1;
                    colEntrega_divisa.ThousandsSeparator = false;
                    colEntrega_divisa.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
                    colEntrega_divisa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Overrides the Visible = true above, so the column appears only for a
                    // currency other than the company one.
                    colEntrega_divisa.Visible = cmbDivisa1._Codigo != _MonedaEmpresa;
                    ewgridDetalle.Columns.Add(colEntrega_divisa);
                }

                // Impago is a read-only check box column bound to impago.
                using (ewDataGridViewCheckBoxColumn colImpago = new ewDataGridViewCheckBoxColumn())
                {
                    colImpago.Name = "Impago";
                    colImpago.HeaderText = "Impago";
                    colImpago.ValueType = typeof(Boolean);
                    // The unpaid column is hidden when _llTorbetro is set.
                    colImpago.Visible = !_llTorbetro;
                    colImpago.ReadOnly = true;
                    colImpago.Width = 75;
                    colImpago.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colImpago.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colImpago.SortMode = DataGridViewColumnSortMode.Automatic;
                    colImpago.DataPropertyName = "impago";
                    colImpago.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    ewgridDetalle.Columns.Add(colImpago);
                }

                // Cobrada is a read-only check box bound to cobrada; the final step hides it in
                // Agrupaciones mode.
                using (ewDataGridViewCheckBoxColumn colCobrada = new ewDataGridViewCheckBoxColumn())
                {
                    colCobrada.Name = "Cobrada";
                    colCobrada.HeaderText = "Cobrada";
                    colCobrada.ValueType = typeof(Boolean);
                    colCobrada.Visible = true;
                    colCobrada.ReadOnly = true;
                    colCobrada.Width = 80;
                    colCobrada.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colCobrada.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colCobrada.SortMode = DataGridViewColumnSortMode.Automatic;
                    colCobrada.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colCobrada.DataPropertyName = "cobrada";
                    ewgridDetalle.Columns.Add(colCobrada);
                }

                // Pagaré, bound to pagare, is hidden by the final step in Agrupaciones mode.
                using (ewDataGridViewTextBoxColumn colPagare = new ewDataGridViewTextBoxColumn())
                {
                    colPagare.Name = "pagare";
                    colPagare.HeaderText = "Pagaré";
                    colPagare.ValueType = typeof(string);
                    colPagare.Width = 75;
                    colPagare.Visible = true;
                    colPagare.ReadOnly = true;
                    colPagare.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colPagare.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colPagare.SortMode = DataGridViewColumnSortMode.Automatic;
                    colPagare.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colPagare.DataPropertyName = "pagare";
                    colPagare.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colPagare);
                }

                // Remesa is hidden by the same final step in Agrupaciones mode.
                using (ewDataGridViewTextBoxColumn colremesa = new ewDataGridViewTextBoxColumn())
                {
                    colremesa.Name = "remesa";
                    colremesa.HeaderText = "Remesa";
                    colremesa.ValueType = typeof(string);
                    colremesa.Width = 75;
                    colremesa.Visible = true;
                    colremesa.ReadOnly = true;
                    colremesa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colremesa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colremesa.SortMode = DataGridViewColumnSortMode.Automatic;
                    colremesa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // The column is named remesa but binds the num_remesa field.
                    colremesa.DataPropertyName = "num_remesa";
                    colremesa.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colremesa);
                }

                // Periodo, Pendiente, Empresa and Impagado are created hidden, and nothing in this
                // method shows them; their cells are still filled from the bound fields.
                using (ewDataGridViewTextBoxColumn colPeriodos = new ewDataGridViewTextBoxColumn())
                {
                    colPeriodos.Name = "Periodo";
                    colPeriodos.HeaderText = "Periodo";
                    colPeriodos.ValueType = typeof(string);
                    colPeriodos.Width = 80;
                    // Created hidden; bound to periodo.
                    colPeriodos.Visible = false;
                    colPeriodos.ReadOnly = true;
                    colPeriodos.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colPeriodos.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colPeriodos.SortMode = DataGridViewColumnSortMode.Automatic;
                    colPeriodos.DataPropertyName = "periodo";
                    colPeriodos.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colPeriodos);
                }

                using (ewDataGridViewTextBoxColumn colPendiente = new ewDataGridViewTextBoxColumn())
                {
                    colPendiente.Name = "Pendiente";
                    colPendiente.HeaderText = "Pendiente";
                    colPendiente.ValueType = typeof(string);
                    colPendiente.Width = 80;
                    // Created hidden; bound to pendiente.
                    colPendiente.Visible = false;
                    colPendiente.ReadOnly = true;
                    colPendiente.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colPendiente.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colPendiente.SortMode = DataGridViewColumnSortMode.Automatic;
                    colPendiente.DataPropertyName = "pendiente";
                    colPendiente.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colPendiente);
                }

                using (ewDataGridViewTextBoxColumn colEmpresa = new ewDataGridViewTextBoxColumn())
                {
                    colEmpresa.Name = "Empresa";
                    colEmpresa.HeaderText = "Empresa";
                    colEmpresa.ValueType = typeof(string);
                    colEmpresa.Width = 80;
                    // Created hidden; bound to empresa.
                    colEmpresa.Visible = false;
                    colEmpresa.ReadOnly = true;
                    colEmpresa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colEmpresa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colEmpresa.SortMode = DataGridViewColumnSortMode.Automatic;
                    colEmpresa.DataPropertyName = "empresa";
                    colEmpresa.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colEmpresa);
                }

                // Impagado is an integer column bound to impagado, separate from the Impago check
                // box above.
                using (ewDataGridViewTextBoxColumn colImpagado = new ewDataGridViewTextBoxColumn())
                {
                    colImpagado.Name = "Impagado";
                    colImpagado.HeaderText = "Impagado";
                    colImpagado.ValueType = typeof(Int32);
                    colImpagado.Visible = false;
                    colImpagado.ReadOnly = true;
                    colImpagado.Width = 80;
                    colImpagado.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colImpagado.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colImpagado.SortMode = DataGridViewColumnSortMode.Automatic;
                    colImpagado.DataPropertyName = "impagado";
                    ewgridDetalle.Columns.Add(colImpagado);
                }

                // F.Pago shows the fnombre field at a fixed 150 width.
                using (ewDataGridViewTextBoxColumn colFPago = new ewDataGridViewTextBoxColumn())
                {
                    colFPago.Name = "FPago";
                    colFPago.HeaderText = "F.Pago";
                    colFPago.ValueType = typeof(string);
                    colFPago.Width = 150;
                    colFPago.Visible = true;
                    colFPago.ReadOnly = true;
                    colFPago.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colFPago.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colFPago.SortMode = DataGridViewColumnSortMode.Automatic;
                    colFPago.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    // Bound to fnombre, not to a field named after the column.
                    colFPago.DataPropertyName = "fnombre";
                    colFPago.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colFPago);
                }

                // Mandato binds mandato and is the widest fixed column at 220.
                using (ewDataGridViewTextBoxColumn colMandato = new ewDataGridViewTextBoxColumn())
                {
                    colMandato.Name = "Mandato";
                    colMandato.HeaderText = "Mandato";
                    colMandato.ValueType = typeof(string);
                    colMandato.Width = 220;
                    colMandato.Visible = true;
                    colMandato.ReadOnly = true;
                    colMandato.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colMandato.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colMandato.SortMode = DataGridViewColumnSortMode.Automatic;
                    colMandato.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colMandato.DataPropertyName = "mandato";
                    colMandato.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colMandato);
                }

                // There are two SEPA columns: tiposepa is hidden and binds the tiposepa field,
                // while Sepa is visible and shows nomsepa.
                using (ewDataGridViewTextBoxColumn coltiposepa = new ewDataGridViewTextBoxColumn())
                {
                    coltiposepa.Name = "tiposepa";
                    coltiposepa.HeaderText = "Esquema SEPA";
                    coltiposepa.ValueType = typeof(string);
                    coltiposepa.Width = 60;
                    coltiposepa.Visible = false;
                    coltiposepa.ReadOnly = true;
                    coltiposepa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    coltiposepa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    coltiposepa.SortMode = DataGridViewColumnSortMode.Automatic;
                    coltiposepa.DataPropertyName = "tiposepa";
                    coltiposepa.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(coltiposepa);
                }

                // Esq. SEPA is the visible SEPA column.
                using (ewDataGridViewTextBoxColumn colSepa = new ewDataGridViewTextBoxColumn())
                {
                    colSepa.Name = "Sepa";
                    colSepa.HeaderText = "Esq. SEPA";
                    colSepa.ValueType = typeof(string);
                    colSepa.Width = 85;
                    colSepa.Visible = true;
                    colSepa.ReadOnly = true;
                    colSepa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colSepa.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colSepa.SortMode = DataGridViewColumnSortMode.Automatic;
                    colSepa.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colSepa.DataPropertyName = "nomsepa";
                    colSepa.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colSepa);
                }

                // Banco binds banco.
                using (ewDataGridViewTextBoxColumn colBanco = new ewDataGridViewTextBoxColumn())
                {
                    colBanco.Name = "Banco";
                    colBanco.HeaderText = "Banco";
                    colBanco.ValueType = typeof(string);
                    colBanco.Width = 100;
                    colBanco.Visible = true;
                    colBanco.ReadOnly = true;
                    colBanco.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colBanco.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colBanco.SortMode = DataGridViewColumnSortMode.Automatic;
                    colBanco.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colBanco.DataPropertyName = "banco";
                    colBanco.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colBanco);
                }

                // Banco previsto binds banco_prev and sits beside the Banco column bound to banco.
                using (ewDataGridViewTextBoxColumn colBancoPrev = new ewDataGridViewTextBoxColumn())
                {
                    colBancoPrev.Name = "BancoPrev";
                    colBancoPrev.HeaderText = "Banco previsto";
                    colBancoPrev.ValueType = typeof(string);
                    colBancoPrev.Width = 120;
                    colBancoPrev.Visible = true;
                    colBancoPrev.ReadOnly = true;
                    colBancoPrev.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colBancoPrev.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colBancoPrev.SortMode = DataGridViewColumnSortMode.Automatic;
                    colBancoPrev.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colBancoPrev.DataPropertyName = "banco_prev";
                    colBancoPrev.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colBancoPrev);
                }

                // Agrupación binds refundir and is the last column added; the final step hides it
                // in Agrupaciones mode.
                using (ewDataGridViewTextBoxColumn colrefundir = new ewDataGridViewTextBoxColumn())
                {
                    colrefundir.Name = "refundir";
                    colrefundir.HeaderText = "Agrupación";
                    colrefundir.ValueType = typeof(string);
                    colrefundir.Width = 130;
                    colrefundir.Visible = true;
                    colrefundir.ReadOnly = true;
                    colrefundir.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colrefundir.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    colrefundir.SortMode = DataGridViewColumnSortMode.Automatic;
                    colrefundir.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    colrefundir.DataPropertyName = "refundir";
                    colrefundir.ValueType = typeof(String);
                    ewgridDetalle.Columns.Add(colrefundir);
                }
            }
            // Runs on both paths. In Agrupaciones mode the settlement columns stay hidden even
            // after a currency change in the adjust branch has set Entrega or Entrega divisa
            // visible again.
            if (_TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones)
            {
                // Capitalised names are used here, matching the names given at creation.
                ewgridDetalle.Columns["Entrega"].Visible = false;
                ewgridDetalle.Columns["Entrega divisa"].Visible = false;
                ewgridDetalle.Columns["Cobrada"].Visible = false;
                ewgridDetalle.Columns["remesa"].Visible = false;
                ewgridDetalle.Columns["pagare"].Visible = false;
                ewgridDetalle.Columns["refundir"].Visible = false;
            }
            // Touch mode doubles the row height only on the call that creates the columns, so
            // later calls keep the height already set.
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                // Example: with _AlturaFila at 20, the building call sets it to 40 and later calls
                // leave it at 40.
                if (lColumnasNuevas)
                    ewgridDetalle._AlturaFila *= 2;
                // The client code box follows the touch setting on every call, not only on the
                // building call.
                txtCliente._Tactil = true;
            }
            else
            {
                // Outside touch mode the box is also switched back to the standard visual type.
                txtCliente._Tactil = false;
                txtCliente._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            }
        }
	}
}
