/*
 * Shows a read-only list of invoices, titled as pending posting, from a DataTable the caller hands
 * over through _Datos before the form loads. On Load the form builds the grid columns by hand, may
 * add a computed foreign-currency amount column, fills the total boxes and then binds the table.
 * Row clicks and the grid's current row set _oSelecteRow. The Ir al documento button reads
 * _oSelecteRow to open that invoice through btNavegarFactura. The multicurrency flag, symbol and
 * rate are fixed in the constructor and shape both the columns and the totals.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Forms
{
    public partial class frmFacturasSinContabilizar : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// Holds the caller's own table, so the ImporteDivisa column added on Load stays on that
        /// table; the Contains check keeps a second Load from adding it twice.
        /// </summary>
        private DataTable _oDatos;
        /// <summary>
        /// The row the button opens: the first row after Load, then replaced by row clicks and, at
        /// button time, by the grid's current row.
        /// </summary>
        private DataRow _oSelecteRow;
        private bool _esMultidivisa;
        private string _simboloMultidivisa;
        /// <summary>
        /// Divisor for ImporteDivisa; the default of 1.0 makes the currency amount equal Importe.
        /// </summary>
        private decimal _cambioMultidivisa;

        /// <summary>
        /// Write-only, and it must be set before the form is shown because Load reads it without a
        /// null check.
        /// </summary>
        public DataTable _Datos
        {
            set
            {
                _oDatos = value;
            }
        }

        public frmFacturasSinContabilizar(bool lMostrarMultidivisa, string simboloMultidivisa = "", decimal cambioMultidivisa = 1.0m)
        {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _esMultidivisa = lMostrarMultidivisa;
            _simboloMultidivisa = simboloMultidivisa;
            _cambioMultidivisa = cambioMultidivisa;
        }

        private void frmMostrarRegistros_Load(object sender, EventArgs e)
        {
            // Columna calculada: Importe / cambio (en la divisa)
            if (_esMultidivisa && !_oDatos.Columns.Contains("ImporteDivisa"))
            {
                // DataColumn expressions need a dot as the decimal separator, so a rate printed in
                // a comma culture is rewritten: 1,25 becomes "Importe / 1.25", and an Importe of
                // 100 then shows 80.
                _oDatos.Columns.Add("ImporteDivisa", typeof(decimal), "Importe / " + _cambioMultidivisa.ToString().Replace(',', '.'));
            }

            ewGrid.Columns.Clear();
            ewGrid.AutoGenerateColumns = false;
            // This one template instance is shared by the four text columns below. The amount
            // columns get fresh instances so that their right alignment does not spread to the
            // text columns.
            DataGridViewCell cellTemplate = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxPasteCell();

            #region Columnas del DataGrid

            DataGridViewColumn Columna;

            // Columna Empresa
            Columna = new DataGridViewColumn();
            Columna.DataPropertyName = "empresa";
            Columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Columna.HeaderText = "Empresa";
            Columna.CellTemplate = cellTemplate;
            // Empresa is shown only when wl_normal is false.
            Columna.Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
            ewGrid.Columns.Add(Columna);

            // Columna Serie
            Columna = new DataGridViewColumn();
            Columna.DataPropertyName = "serie";
            Columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Columna.HeaderText = "Serie";
            Columna.CellTemplate = cellTemplate;
            // Serie needs both wl_Factser and wl_Serfact, the same test the button uses to decide
            // whether to send the series.
            Columna.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            ewGrid.Columns.Add(Columna);

            // Columna Numero
            Columna = new DataGridViewColumn();
            Columna.DataPropertyName = "numero";
            Columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Columna.HeaderText = "Número";
            Columna.CellTemplate = cellTemplate;
            ewGrid.Columns.Add(Columna);

            // Columna Fecha
            Columna = new DataGridViewColumn();
            Columna.DataPropertyName = "FECHA";
            Columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Columna.HeaderText = "Fecha";
            Columna.CellTemplate = cellTemplate;
            ewGrid.Columns.Add(Columna);

            // Columna Total (EUR)
            ewbase.ewMascara _MascaraC = new ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
            Columna = new DataGridViewColumn();
            Columna.DataPropertyName = "Importe";
            Columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (_esMultidivisa)
                Columna.HeaderText = "Importe €";
            else
                Columna.HeaderText = "Importe";
            // Row amounts use the wc_total mask, while the totals below use wc_grantotal.
            Columna.DefaultCellStyle.Format = _MascaraC._Mascara_Net;
            cellTemplate = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxPasteCell();
            Columna.CellTemplate = cellTemplate;
            cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewGrid.Columns.Add(Columna);

            // Columna Total divisa (solo multidivisa)
            if (_esMultidivisa)
            {
                Columna = new DataGridViewColumn();
                Columna.DataPropertyName = "ImporteDivisa";
                Columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                Columna.HeaderText = "Importe " + _simboloMultidivisa;
                Columna.DefaultCellStyle.Format = _MascaraC._Mascara_Net;
                cellTemplate = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxPasteCell();
                Columna.CellTemplate = cellTemplate;
                cellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewGrid.Columns.Add(Columna);
            }

            #endregion // Columnas del DataGrid

            // Replaces the placeholder caption set by the designer.
            this.Text = "Facturas pendientes de contabilizar";

            // Columnas del DataTable hay que realizar la conversión expícita porque por alguna razón
            // que desconozco dependiendo de la máquina el resultado de Compute es Double o Decimal
            decimal dTotal = _oDatos.AsEnumerable().Select(r => r.IsNull("Importe") ? 0 : r.Field<decimal>("Importe")).Sum();
            ewbase.ewMascara _MascaraGT = new ewbase.ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)));
            // Null Importe values count as 0 in the sum, and the grand-total mask text becomes the
            // format specifier inside {0:...}.
            txtTotal.Text = string.Format("{0:" + _MascaraGT._Mascara_Net + "}", dTotal);
            if (_esMultidivisa)
            {
                // Sums the computed column, so each row's value is already Importe divided by the
                // rate.
                decimal dTotalDiv = _oDatos.AsEnumerable().Select(r => r.IsNull("ImporteDivisa") ? 0 : r.Field<decimal>("ImporteDivisa")).Sum();
                txtTotalDiv.Text = string.Format("{0:" + _MascaraGT._Mascara_Net + "}", dTotalDiv);
            }
            else
            {
                txtTotalDiv.Visible = false;
                // Widens txtTotal to 2*79+5 = 163 pixels, so it reaches about the right edge of
                // the hidden box (354+79).
                txtTotal.Size = new Size(txtTotal.Size.Width*2+5, txtTotal.Size.Height);
            }


            ewIrA.Image = global::brinoria.images.Properties.Resources.doc_navigate;
            ewIrA.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // Starts the selection at the first row so the button works before any click. The
            // table must hold at least one row, or this indexing throws.
            _oSelecteRow = _oDatos.Rows[0];
            // Bound last, after the manual columns exist and AutoGenerateColumns is off, so only
            // those columns are shown.
            ewGrid.DataSource = _oDatos;
        }

        /// <summary>
        /// Opens the invoice of the grid's current row. The series is sent only when series
        /// invoicing is on; otherwise it stays empty.
        /// </summary>
        private void ewIrA_Click(object sender, EventArgs e)
        {
            // The current row wins over the last clicked row, so a row reached with the keyboard
            // is opened. With no current row, the previous selection is used.
            if (ewGrid.CurrentRow != null && ewGrid.CurrentRow.DataBoundItem is DataRowView)
                _oSelecteRow = ((DataRowView)ewGrid.CurrentRow.DataBoundItem).Row;
            string _EmpresaFactura = Convert.ToString(_oSelecteRow["empresa"]);
            string _NumeroFactura = "";
            string _SerieFactura = "";

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                _SerieFactura = Convert.ToString(_oSelecteRow["serie"]);
                _NumeroFactura = Convert.ToString(_oSelecteRow["numero"]);
            }
            else
            {
                _NumeroFactura = Convert.ToString(_oSelecteRow["numero"]);
            }

            // Built only so its click can be triggered from code; it is never added to the form's
            // controls.
            brinoria.botones.Clases.btNavegarFactura _NavFactura
                = new brinoria.botones.Clases.btNavegarFactura(_NumeroFactura, _SerieFactura, _EmpresaFactura);
            _NavFactura.PerformClick();
        }

        /// <summary>
        /// Header clicks give RowIndex -1 and are ignored. Keyboard moves are taken from the grid's
        /// current row when the button is pressed.
        /// </summary>
        private void ewGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Maps the grid row back to its DataRow through the DataRowView that binding to a
                // DataTable provides.
                DataRowView drv = ewGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
                _oSelecteRow = drv.Row;
            }
        }
    }
}
