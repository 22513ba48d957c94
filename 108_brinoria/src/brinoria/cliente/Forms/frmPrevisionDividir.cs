/*
 * A dialog that splits one collection forecast into several rows, each with a due date and an
 * amount in the company currency, plus an amount in the forecast's own currency when that differs.
 * The constructor shows the forecast's client, invoice, amounts and exchange rate. Load builds a
 * DataTable with vencim, importe, importediv and linea columns, binds it to the grid and calls
 * _Calcular_Vencimientos for two rows. Changing the up-down count reruns that method, which adds
 * or truncates rows and spreads the total evenly, with the rounding remainder on the last row.
 * Accept checks that the rows sum back to the forecast total before passing the table to _Dividir.
 */
using brinoria.@global;
using brinoria.db;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    public partial class frmPrevisionDividir : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Forecast being split; the constructor that takes it is the one whose state Load and the
        /// other methods read.
        /// </summary>
        private PrevisionCobro _oPrevisionCobro;
        /// <summary>
        /// Mask for company-currency amounts; it also sets format, decimals and range on both grid
        /// amount columns.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImporte = new brinoria.ewbase.ewMascara("999,999,999.99");
        /// <summary>
        /// Rows bound to the grid; _Calcular_Vencimientos replaces this instance when it shrinks
        /// the row count, so the grid must be rebound afterwards.
        /// </summary>
        private DataTable _dtPrevCob = new DataTable();
        /// <summary>
        /// Company currency code; comparing it with the forecast's currency decides which controls
        /// and columns show and which total is validated.
        /// </summary>
        private string _lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        /// <summary>
        /// Last line number handed out; new rows continue from it, and truncation resets it to the
        /// kept count.
        /// </summary>
        private int _nLineas;
        /// <summary>
        /// Replaced in the constructor by the mask built from the forecast currency's grantotal
        /// field.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImporteDiv = new brinoria.ewbase.ewMascara("999,999,999.99");

        public frmPrevisionDividir()
        {
            this.InitializeComponent();
            // Hides the favourites, shortcut and access-management options of the base dialog.
            this._MostrarAccesoFavoritos = this._MostrarCrearAccesoDirecto = this._MostrarGestionAccesos = false;
        }

        public frmPrevisionDividir(PrevisionCobro toPrevisionCobro)
        {
            this.InitializeComponent();

            this._oPrevisionCobro = toPrevisionCobro;

            brinoria.cliente.Cliente oCliente = new brinoria.cliente.Cliente(this._oPrevisionCobro._Cliente);

            this.ewtextboxCliente.Text = this._oPrevisionCobro._Cliente + " - " + oCliente._Nombre;

            this.ewtextboxFactura.Text = this._oPrevisionCobro._Factura;

            this.ewtextboxImporte.Text = this._oPrevisionCobro._Importe.ToString(this._oMascaraImporte._Mascara_Net).Trim();

            this.oSimbolo.Text = brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this._lcMonedaEmpresa);

            brinoria.ewbase.Divisa oDivi = new brinoria.ewbase.Divisa(this._oPrevisionCobro._Divisa);

            // The foreign-currency amount is formatted with this currency-specific mask rather
            // than the fixed company one.
            brinoria.ewbase.ewMascara mGrantotal = new brinoria.ewbase.ewMascara(Convert.ToString(oDivi._Campo("grantotal")));

            this._oMascaraImporteDiv = mGrantotal;

            this.ewtextboxImporteDivisa.Text = this._oPrevisionCobro._ImporteDiv.ToString(this._oMascaraImporteDiv._Mascara_Net).Trim();

            this.oSimboloDivisa.Text = brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this._oPrevisionCobro._Divisa);

            this.ewtextboxCambio.Text = this._oPrevisionCobro._Cambio.ToString().Trim();

            // For a forecast in the company currency, the foreign amount, rate and symbol controls
            // have nothing distinct to show, so they are hidden.
            if (this._oPrevisionCobro._Divisa == this._lcMonedaEmpresa)
            {
                this.ewlabelImporteDivisa.Visible = this.ewlabelCambio.Visible = this.ewtextboxImporteDivisa.Visible = this.ewtextboxCambio.Visible = this.oSimboloDivisa.Visible = false;
            }

            this._MostrarAccesoFavoritos = this._MostrarCrearAccesoDirecto = this._MostrarGestionAccesos = false;
        }

        private void frmPrevisionDividir_Load(object sender, EventArgs e)
        {
            this._dtPrevCob.Columns.Add(new System.Data.DataColumn("vencim", System.Type.GetType("System.DateTime")));
            this._dtPrevCob.Columns.Add(new System.Data.DataColumn("importe", System.Type.GetType("System.Decimal")));
            this._dtPrevCob.Columns.Add(new System.Data.DataColumn("importediv", System.Type.GetType("System.Decimal")));
            this._dtPrevCob.Columns.Add(new System.Data.DataColumn("linea", System.Type.GetType("System.Int16")));

            // Without this, binding the DataTable would add its own columns next to the custom
            // ones below.
            this.ewgridPrevis.AutoGenerateColumns = false;

            CalendarColumn colCalendarVencim = new CalendarColumn();
            colCalendarVencim.Name = "vencim";
            colCalendarVencim.HeaderText = "Vencimiento";
            colCalendarVencim.ValueType = typeof(DateTime);
            colCalendarVencim.Visible = true;
            colCalendarVencim.ReadOnly = false;
            colCalendarVencim.Width = 150;
            colCalendarVencim.ToolTipText = "Vencimiento";
            this.ewgridPrevis.Columns.Add(colCalendarVencim);

            DataGridViewNumericUpDownColumn colNumeric = new DataGridViewNumericUpDownColumn();
            colNumeric.Name = "importe";
            colNumeric.HeaderText = "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this._lcMonedaEmpresa) + ")";
            colNumeric.ValueType = typeof(decimal);
            colNumeric.Visible = true;
            colNumeric.ReadOnly = false;
            colNumeric.Width = 100;
            colNumeric.ValueType = typeof(decimal);
            colNumeric.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colNumeric.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            colNumeric.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            colNumeric.Maximum = this._oMascaraImporte._Rango_Max;
            colNumeric.Minimum = this._oMascaraImporte._Rango_Min;
            colNumeric.Increment = 1;
            colNumeric.ThousandsSeparator = false;
            colNumeric.ToolTipText = "Importe";
            this.ewgridPrevis.Columns.Add(colNumeric);

            // For a foreign-currency forecast the company amount is read-only; it is filled from
            // the foreign amount in ewgridPrevis_CellValueChanged.
            if (this._oPrevisionCobro._Divisa != this._lcMonedaEmpresa)
            {
                colNumeric.ReadOnly = true;
            }

            DataGridViewNumericUpDownColumn colNumericSimbDivisa = new DataGridViewNumericUpDownColumn();
            colNumericSimbDivisa.Name = "importediv";
            colNumericSimbDivisa.HeaderText = "Importe (" + brinoria.ewbase.Divisa._ObtenerSimboloDivisa(this._oPrevisionCobro._Divisa) + ")";
            colNumericSimbDivisa.ValueType = typeof(decimal);
            colNumericSimbDivisa.Visible = true;
            colNumericSimbDivisa.ReadOnly = false;
            colNumericSimbDivisa.Width = 100;
            colNumericSimbDivisa.ValueType = typeof(decimal);
            colNumericSimbDivisa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colNumericSimbDivisa.DefaultCellStyle.Format = this._oMascaraImporte._Mascara_Net;
            colNumericSimbDivisa.DecimalPlaces = this._oMascaraImporte._Num_Decimales;
            colNumericSimbDivisa.Maximum = this._oMascaraImporte._Rango_Max;
            colNumericSimbDivisa.Minimum = this._oMascaraImporte._Rango_Min;
            colNumericSimbDivisa.Increment = 1;
            colNumericSimbDivisa.ThousandsSeparator = false;
            colNumericSimbDivisa.ToolTipText = "Importe divisa";
            this.ewgridPrevis.Columns.Add(colNumericSimbDivisa);

            // In the company currency only importe is edited; importediv stays hidden and is
            // filled by the change handler.
            if (this._oPrevisionCobro._Divisa == this._lcMonedaEmpresa)
            {
                colNumericSimbDivisa.Visible = false;
            }

            this.ewgridPrevis.CellValueChanged += ewgridPrevis_CellValueChanged;

            // Hidden line number, used by _Calcular_Vencimientos to keep the first N rows when the
            // count drops.
            DataGridViewNumericUpDownColumn colNumericLinea = new DataGridViewNumericUpDownColumn();
            colNumericLinea.Name = "linea";
            colNumericLinea.HeaderText = "Linea";
            colNumericLinea.ValueType = typeof(short);
            colNumericLinea.Visible = false;
            colNumericLinea._NoParar = false;
            colNumericLinea.ReadOnly = true;
            colNumericLinea.Width = 200;
            colNumericLinea.ValueType = typeof(short);
            colNumericLinea.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colNumericLinea.ToolTipText = "Linea";
            this.ewgridPrevis.Columns.Add(colNumericLinea);

            this.ewgridPrevis.DataSource = this._dtPrevCob;
            this.ewgridPrevis.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Binds each custom column to the DataTable column of the same name.
            foreach (DataGridViewColumn col in this.ewgridPrevis.Columns)
            {
                col.DataPropertyName = col.Name;
            }
            // Starts with two rows, matching the up-down's designer value and minimum.
            this._Calcular_Vencimientos(2);
        }

        private void ewnudPrevis_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits the up-down to 2..1000, so the count passed here is always
            // positive.
            this._Calcular_Vencimientos(Convert.ToInt16(this.ewnudPrevis.Value));
        }

        private void ewgridPrevis_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes raised while no row is current are ignored.
            if (this.ewgridPrevis.CurrentRow == null)
            {
                return;
            }

            decimal lnImportePrevis = 0;

            // Writes to the column immediately left, which relies on Load adding importe just
            // before importediv; the product is rounded with the company mask.
            if (this.ewgridPrevis.Columns[e.ColumnIndex].Name == "importediv")
            {
                lnImportePrevis = this._oMascaraImporte.Redondeo(Convert.ToDecimal(this.ewgridPrevis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) * Convert.ToDecimal(this.ewtextboxCambio.Text));
                this.ewgridPrevis.Rows[e.RowIndex].Cells[e.ColumnIndex - 1].Value = lnImportePrevis;
            }
            else if (this.ewgridPrevis.Columns[e.ColumnIndex].Name == "importe" && this.ewgridPrevis.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Visible == false)
            {
                // Only when importediv is hidden (same currency) is an importe edit copied across,
                // multiplied by the rate, so the hidden column follows the visible one.
                lnImportePrevis = this._oMascaraImporte.Redondeo(Convert.ToDecimal(this.ewgridPrevis.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) * Convert.ToDecimal(this.ewtextboxCambio.Text));
                this.ewgridPrevis.Rows[e.RowIndex].Cells[e.ColumnIndex + 1].Value = lnImportePrevis;
            }
        }

        private void _Calcular_Vencimientos(int tnVencimientos)
        {
            DateTime? lnProximoVencimiento = null;
            int lnPrevisiones;

            int lnPrevisionActual = 0;
            int lnPrevisionesNuevas = 0;
            decimal mPrecio = 0, mTotalPrevisiones = 0, mImportePrimera = 0,
                mTotalPrevisionesDiv = 0, mPrecioDiv = 0, mImportePrimeraDiv = 0,
                mImportePrimeraDivTrasRedondeo = 0;


            //Reseteamos el tamaño del grid antes de empezar a añadir líneas:
            this.ewgridPrevis.Width = 392;
            this.ewgridPrevis.Height = 207;

            // The existing row count decides below whether rows are truncated or appended.
            lnPrevisionActual = this._dtPrevCob.Rows.Count;

            //Calculamos el valor total de cada previsión:

            if (tnVencimientos > 0)
            {
                // Both currencies are divided with _oMascaraImporte; if Redondeo rounds to its two
                // decimals, 100.00 over 3 gives 33.33.
                mPrecio = this._oMascaraImporte.Redondeo(this._oPrevisionCobro._Importe / tnVencimientos);
                mPrecioDiv = this._oMascaraImporte.Redondeo(this._oPrevisionCobro._ImporteDiv / tnVencimientos);

                // Continuing the example, 33.33 * 3 = 99.99, which differs from 100.00 and
                // triggers the adjustment below.
                mTotalPrevisiones = (mPrecio) * tnVencimientos;
                mTotalPrevisionesDiv = (mPrecioDiv) * tnVencimientos;

                //Calculamos la diferencia entre el total de la previsión y el precio por el número de previsiones (ajuste en la última previsión).
                if (mTotalPrevisiones != this._oPrevisionCobro._Importe)
                {
                    // Despite the name, this value goes to the last row: 33.33 - (99.99 - 100.00)
                    // = 33.34, so the rows sum to 100.00 exactly.
                    mImportePrimera = this._oMascaraImporte.Redondeo(mPrecio - (mTotalPrevisiones - this._oPrevisionCobro._Importe));

                }

                if (mTotalPrevisionesDiv != this._oPrevisionCobro._ImporteDiv)
                {
                    // Same remainder logic for the foreign amount, here rounded with the
                    // currency-specific mask.
                    mImportePrimeraDiv = this._oMascaraImporteDiv.Redondeo(mPrecioDiv - (mTotalPrevisionesDiv - this._oPrevisionCobro._ImporteDiv));
                }
            }

            if (lnPrevisionActual >= tnVencimientos)
            {
                this._nLineas = tnVencimientos;
                // Keeps rows with linea 1..N and replaces the table with a copy, so dates already
                // shown for those rows are preserved.
                this._dtPrevCob = this._dtPrevCob.Select("linea <= " + DB.SQLString(tnVencimientos)).CopyToDataTable();
            }
            else if (lnPrevisionActual < tnVencimientos)
            {
                lnProximoVencimiento = null;

                if (lnPrevisionActual > 0)
                {
                    // New rows continue after the latest existing due date.
                    lnProximoVencimiento = Convert.ToDateTime(this._dtPrevCob.Compute("Max(vencim)", ""));
                }

                if (!lnProximoVencimiento.HasValue)
                {
                    lnProximoVencimiento = this._oPrevisionCobro._Fecha_Vencim;
                }

                lnPrevisiones = tnVencimientos - lnPrevisionActual;

                for (int i = 1; i <= lnPrevisiones; i++)
                {
                    // For a fresh table, the first row keeps the forecast's due date; later rows
                    // are moved forward to now if that date is past. E.g. with a past date and 3
                    // rows: row 1 = that date, row 2 = now + 1 day, row 3 = now + 2 days.
                    if (lnPrevisionActual == 0 && i > 1)
                    {
                        if (lnProximoVencimiento < System.DateTime.Now)
                        {
                            lnProximoVencimiento = System.DateTime.Now;
                        }
                    }

                    // Each new row is one day after the previous one; when rows already exist,
                    // this holds even for the first appended row.
                    if (lnPrevisionActual > 0 || i > 1)
                    {
                        lnProximoVencimiento = lnProximoVencimiento.Value.AddDays(1);
                    }

                    // Line numbers continue from the last one, so truncation and later growth keep
                    // them consecutive.
                    this._nLineas++;
                    System.Data.DataRow dr = this._dtPrevCob.NewRow();
                    dr["vencim"] = lnProximoVencimiento;
                    dr["importe"] = mPrecio;
                    dr["importediv"] = mPrecioDiv;
                    dr["linea"] = this._nLineas;

                    this._dtPrevCob.Rows.Add(dr);
                }
            }

            // Every row, including kept ones, is reset to the even split, so amounts edited in the
            // grid are lost whenever the count changes. Column lookup in a DataTable is
            // case-insensitive, so importeDiv finds importediv.
            foreach (System.Data.DataRow row in this._dtPrevCob.Rows)
            {
                row["importe"] = mPrecio;
                row["importeDiv"] = mPrecioDiv;
            }

            // A zero adjustment means the split was exact and the last row keeps the even price.
            if (mImportePrimera != 0 && this._dtPrevCob.Rows.Count > 0)
            {
                this._dtPrevCob.Rows[this._dtPrevCob.Rows.Count - 1]["importe"] = mImportePrimera;
            }

            if (mImportePrimeraDiv != 0 && this._dtPrevCob.Rows.Count > 0)
            {
                this._dtPrevCob.Rows[this._dtPrevCob.Rows.Count - 1]["importeDiv"] = mImportePrimeraDiv;
            }

            // Rebinding is needed because the truncation branch assigns a new table instance to
            // _dtPrevCob.
            this.ewgridPrevis.DataSource = this._dtPrevCob;
            this.ewgridPrevis.Refresh();
        }

        private bool _Validar_Vencimientos()
        {
            // Both sums are computed, but only one is checked, depending on whether the forecast
            // uses the company currency.
            decimal mTotalImportes = Convert.ToDecimal(this._dtPrevCob.Compute("Sum(importe)", ""));
            decimal mTotalImportesDiv = Convert.ToDecimal(this._dtPrevCob.Compute("Sum(importediv)", ""));

            if (this._oPrevisionCobro._Divisa == this._lcMonedaEmpresa)
            {
                // An exact decimal match is required, so any manual edit that changes the total
                // blocks the split.
                if (mTotalImportes != this._oPrevisionCobro._Importe)
                {
                    this._MessageBox("Para dividir una previsión es necesario que el total de la previsión coincida con la suma del importe de las diferentes previsiones.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, this.DialogResult);
                    return false;
                }
            }
            else
            {
                // For a foreign-currency forecast only the foreign total is checked; importe is
                // derived through the rate.
                if (mTotalImportesDiv != this._oPrevisionCobro._ImporteDiv)
                {
                    this._MessageBox("Para dividir una previsión es necesario que el total de la previsión coincida con la suma del importe de las diferentes previsiones.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, this.DialogResult);
                    return false;
                }
            }
            return true;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (!this._Validar_Vencimientos())
            {
                // Resetting the result to None keeps the dialog open so the user can correct the
                // rows.
                this.DialogResult = DialogResult.None;
            }
            else
            {
                // The forecast object receives the edited table and is then reloaded.
                this._oPrevisionCobro._Dividir(this._dtPrevCob);
                this._oPrevisionCobro._Load();
            }
        }
    }
}
