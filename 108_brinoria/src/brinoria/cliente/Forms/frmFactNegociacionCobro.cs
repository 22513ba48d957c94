/*
 * Shows a read-only list of invoices in collection negotiation, taken from a table the caller
 * supplies, with their total, and opens the chosen invoice. The caller must set _Datos before the
 * form loads, because the Load handler uses that table. When multi-currency is on, the handler
 * adds a computed converted-amount column. It then builds a fixed set of grid columns, sums the
 * amounts into the total boxes and binds the table. Cell clicks and the navigation button share
 * _oSelecteRow. The button prefers the grid's current row and then hands the company, series and
 * number to a navigation button.
 */
using brinoria.botones.Clases;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul.Forms;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Forms
{
    public partial class frmFactNegociacionCobro : FormSalir
    {
        /// <summary>
        /// Set only through _Datos. Load needs it non-null and with at least one row, because
        /// Rows[0] is read.
        /// </summary>
        DataTable _oDatos;
        /// <summary>
        /// Starts as the first row on load and changes on each body-cell click or button press.
        /// </summary>
        DataRow _oSelecteRow;
        private bool _esMultidivisa;
        private string _simboloMultidivisa;
        /// <summary>
        /// Divisor from euro amount to the other currency: importe 100 with a rate of 1.25 gives
        /// importeDivisa 80.
        /// </summary>
        private decimal _cambioMultidivisa;

        public DataTable _Datos
        {
            set
            {
                _oDatos = value;
            }
        }
        public frmFactNegociacionCobro(bool lMostrarMultidivisa, string simboloMultidivisa = "", decimal cambioMultidivisa = 1)
        {
            InitializeComponent();
            _Pantalla = "PEDALB";
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;

            _esMultidivisa = lMostrarMultidivisa;
            _simboloMultidivisa = simboloMultidivisa;
            _cambioMultidivisa = cambioMultidivisa;
        }

        private void frmMostrarRegistros_Load(object sender, EventArgs e)
        {
            // The column is added only if absent, so reloading does not fail on a duplicate name.
            // A DataColumn expression needs a period as its decimal separator, so a culture that
            // prints the rate as "1,25" gets "importe / 1.25".
            if (_esMultidivisa && !_oDatos.Columns.Contains("importeDivisa")) _oDatos.Columns.Add("importeDivisa", typeof(decimal), "importe / " + _cambioMultidivisa.ToString().Replace(',', '.'));
            // En este formulario siempre mostraremos las columnas que nos interesan
            ewGrid.Columns.Clear();
            // Without this, binding would also generate a column for every field in the table, not
            // only those added below.
            ewGrid.AutoGenerateColumns = false;
            DataGridViewColumn column;
            DataGridViewCell tbEdit = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxPasteCell();
            column = new DataGridViewColumn();
            column.DataPropertyName = "empresa";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "Empresa";
            column.CellTemplate = tbEdit;
            // The company column is hidden whenever the global flag wl_normal is true.
            column.Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
            ewGrid.Columns.Add(column);
            column = new DataGridViewColumn();
            column.DataPropertyName = "FACTURA";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "Factura";
            column.CellTemplate = tbEdit;
            ewGrid.Columns.Add(column);
            column = new DataGridViewColumn();
            column.DataPropertyName = "emision";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "Fecha emision";
            column.CellTemplate = tbEdit;
            ewGrid.Columns.Add(column);
            column = new DataGridViewColumn();
            column.DataPropertyName = "fecha_des";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "Fecha dto.";
            column.CellTemplate = tbEdit;
            ewGrid.Columns.Add(column);
            ewMascara mascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
            column = new DataGridViewColumn();
            column.DataPropertyName = "vencim";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.HeaderText = "Fecha vencimiento";
            column.CellTemplate = tbEdit;
            ewGrid.Columns.Add(column);
            column = new DataGridViewColumn();
            column.DataPropertyName = "importe";
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (_esMultidivisa) column.HeaderText = "Importe €";
            else column.HeaderText = "Importe";
            column.DefaultCellStyle.Format = mascara._Mascara_Net;
            // A fresh template keeps the right alignment set below off the five text columns that
            // share the first template.
            tbEdit = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxPasteCell();
            column.CellTemplate = tbEdit;
            tbEdit.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            ewGrid.Columns.Add(column);

            if (_esMultidivisa)
            {
                column = new DataGridViewColumn();
                column.DataPropertyName = "importeDivisa";
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.HeaderText = "Importe " + _simboloMultidivisa;
                column.DefaultCellStyle.Format = mascara._Mascara_Net;
                tbEdit = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxPasteCell();
                column.CellTemplate = tbEdit;
                tbEdit.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                ewGrid.Columns.Add(column);
            }

            Text = "Facturas en negociación de cobro";

            //calculamos el total
            decimal total = _oDatos.AsEnumerable().Select(r => r.Field<decimal>("importe")).Sum();
            // Both totals use the grand-total mask, while grid cells use the plain total mask.
            ewMascara mGrantotal = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);
            txtTotal.Text = String.Format("{0:" + mGrantotal._Mascara_Net + "}", total);
            if (_esMultidivisa)
            {
                // A row whose converted amount is null counts as zero here.
                decimal totalDiv = _oDatos.AsEnumerable().Select(r => r.IsNull("importeDivisa") ? 0 : r.Field<decimal>("importeDivisa")).Sum();
                txtTotalDiv.Text = String.Format("{0:" + mGrantotal._Mascara_Net + "}", totalDiv);
            }
            else
            {
                txtTotalDiv.Visible = false;
                // With the second box hidden, the first is widened to 79 * 2 + 5 = 163 pixels.
                // From x = 269 it ends at 432, about where the hidden box ended (354 + 79).
                txtTotal.Size = new Size(txtTotal.Size.Width * 2 + 5, txtTotal.Size.Height);
            }

            ewIrA.Image = brinoria.images.Properties.Resources.doc_navigate;
            ewIrA.ImageAlign = ContentAlignment.MiddleLeft;

            // Al cargar se selecciona la primera fila
            _oSelecteRow = _oDatos.Rows[0];
            // Binding happens last, after the manual columns exist, so the data fills only them.
            ewGrid.DataSource = _oDatos;
        }

        // Al clicar en ir al documento, se navega a la factura seleccionada separando la serie si procede
        private void ewIrA_Click(object sender, EventArgs e)
        {
            // If the grid has no current row, the row stored by load or by the last click is used.
            if (ewGrid.CurrentRow != null && ewGrid.CurrentRow.DataBoundItem is DataRowView)
                _oSelecteRow = ((DataRowView)ewGrid.CurrentRow.DataBoundItem).Row;

            string _empresa = Convert.ToString(_oSelecteRow["empresa"]);
            string _factura = string.Empty;
            string _serie = string.Empty;
            // With both flags on, the first two characters are the series: "A1000123" gives series
            // "A1" and number "000123". The value must then have at least two characters.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                _serie = Convert.ToString(_oSelecteRow["factura"]).Substring(0, 2);
                _factura = Convert.ToString(_oSelecteRow["factura"]).Substring(2);
            }
            else
                _factura = Convert.ToString(_oSelecteRow["factura"]);

            // Navigation goes through a button object built here and clicked from code.
            btNavegarFactura _oBt = new btNavegarFactura(_factura, _serie, _empresa);
            _oBt.PerformClick();
        }

        private void ewGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row index -1 and have no bound row, so they leave the selection
            // unchanged.
            if (e.RowIndex >= 0)
            {
                DataRowView rowView = (DataRowView)ewGrid.Rows[e.RowIndex].DataBoundItem;
                _oSelecteRow = rowView.Row;
            }
        }
    }
}
