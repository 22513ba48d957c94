/*
 * Shows a caller-supplied table of invoices pending collection in a read-only grid, with a grand
 * total and, in multi-currency mode, a second total converted at a fixed rate. The caller must
 * assign the table through _Datos before the form loads. The load handler then adds the converted
 * column, builds the grid columns, fills the totals and binds the data. Row clicks and the button
 * keep _oSelecteRow current, and the button opens the invoice held in that row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.images.Properties;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.cliente.Forms
{
    public class frmFactPendienteCobroRemesas : FormSalir
    {
        /// <summary>
        /// Caller's table, bound to the grid as is, so columns added at load also appear in the
        /// caller's table.
        /// </summary>
        private DataTable _oDatos;
        /// <summary>
        /// Row the navigate button opens; it starts at the first row and changes on cell click or
        /// on the grid's current row.
        /// </summary>
        private DataRow _oSelecteRow;

        private IContainer components;
        private objetos.ewgrid ewGrid;
        private objetos.ewpanel ewpanel1;
        private objetos.ewbutton ewIrA;
        private objetos.ewtextbox txtTotalDiv;
        private objetos.ewtextbox txtTotal;
        private objetos.ewlabel ewlabel1;
        /// <summary>
        /// Multi-currency settings fixed at construction; the rate divides the amount to get the
        /// converted amount.
        /// </summary>
        private bool _esMultidivisa;
        private string _simboloMultidivisa;
        private decimal _cambioMultidivisa;
        /// <summary>
        /// Write-only, so it must be set before Load, where the table is first read.
        /// </summary>
        public DataTable _Datos
        {
            set { _oDatos = value; }
        }

        public frmFactPendienteCobroRemesas(bool lMostrarMultidivisa, string simboloMultidivisa = "", decimal cambioMultidivisa = 1)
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
            // Checking for the column first lets the same table be loaded again without a
            // duplicate-column error.
            if (_esMultidivisa && !_oDatos.Columns.Contains("importeDivisa"))
            {
                // The expression needs a dot as decimal separator whatever the culture, so a rate
                // of 1,25 becomes "importe / 1.25" and an amount of 100 shows as 80.
                _oDatos.Columns.Add(
                    "importeDivisa",
                    typeof(decimal),
                    "importe / " + _cambioMultidivisa.ToString().Replace(',', '.'));
            }

            ewGrid.Columns.Clear();
            ewGrid.AutoGenerateColumns = false;

            // The first four text columns share this one cell template.
            DataGridViewCell cell = new ewDataGridViewTextBoxPasteCell();

            DataGridViewColumn colGroupEmpresa = new DataGridViewColumn();
            colGroupEmpresa.DataPropertyName = "empresa";
            colGroupEmpresa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colGroupEmpresa.HeaderText = "Empresa";
            colGroupEmpresa.CellTemplate = cell;
            // The company column is hidden when the wl_normal setting is true.
            colGroupEmpresa.Visible = !Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_normal"));
            ewGrid.Columns.Add(colGroupEmpresa);

            DataGridViewColumn colGroupFact = new DataGridViewColumn();
            colGroupFact.DataPropertyName = "FACTURA";
            colGroupFact.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colGroupFact.HeaderText = "Factura";
            colGroupFact.CellTemplate = cell;
            ewGrid.Columns.Add(colGroupFact);

            DataGridViewColumn colGroupEntidad = new DataGridViewColumn();
            colGroupEntidad.DataPropertyName = "cobro";
            colGroupEntidad.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colGroupEntidad.HeaderText = "Fecha cobro";
            colGroupEntidad.CellTemplate = cell;
            ewGrid.Columns.Add(colGroupEntidad);

            DataGridViewColumn colGroupFecha = new DataGridViewColumn();
            colGroupFecha.DataPropertyName = "vencim";
            colGroupFecha.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colGroupFecha.HeaderText = "Fecha vencimiento";
            colGroupFecha.CellTemplate = cell;
            ewGrid.Columns.Add(colGroupFecha);

            ewMascara mascara = new ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_total);
            DataGridViewColumn colGroupimporte = new DataGridViewColumn();
            colGroupimporte.DataPropertyName = "importe";
            colGroupimporte.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            if (_esMultidivisa)
                colGroupimporte.HeaderText = "Importe €";
            else
                colGroupimporte.HeaderText = "Importe";
            colGroupimporte.DefaultCellStyle.Format = mascara._Mascara_Net;
            // A fresh cell keeps the right alignment off the text columns that share the earlier
            // template.
            cell = new ewDataGridViewTextBoxPasteCell();
            colGroupimporte.CellTemplate = cell;
            cell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewGrid.Columns.Add(colGroupimporte);

            if (_esMultidivisa)
            {
                DataGridViewColumn colGroupimporteDivisa = new DataGridViewColumn();
                colGroupimporteDivisa.DataPropertyName = "importeDivisa";
                colGroupimporteDivisa.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colGroupimporteDivisa.HeaderText = "Importe " + _simboloMultidivisa;
                colGroupimporteDivisa.DefaultCellStyle.Format = mascara._Mascara_Net;
                cell = new ewDataGridViewTextBoxPasteCell();
                colGroupimporteDivisa.CellTemplate = cell;
                cell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewGrid.Columns.Add(colGroupimporteDivisa);
            }

            Text = "Facturas pendientes de cobro en remesas y pagarés";

            // Field<decimal> requires every importe to be a non-null decimal, whereas the
            // converted sum below counts nulls as zero.
            decimal total = _oDatos.AsEnumerable().Select(r => r.Field<decimal>("importe")).Sum();
            ewMascara m = new ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
            txtTotal.Text = string.Format("{0:" + m._Mascara_Net + "}", total);

            if (_esMultidivisa)
            {
                decimal totalDiv = _oDatos.AsEnumerable().Select(r => (r.IsNull("importeDivisa") ? 0 : r.Field<decimal>("importeDivisa"))).Sum();
                txtTotalDiv.Text = string.Format("{0:" + m._Mascara_Net + "}", totalDiv);
            }
            else
            {
                txtTotalDiv.Visible = false;
                // With no second total, the total box grows to 79 * 2 + 5 = 163 pixels, so from x
                // 269 it ends at 432, near the hidden box's right edge.
                txtTotal.Size = new Size(txtTotal.Size.Width * 2 + 5, txtTotal.Size.Height);
            }

            ewIrA.Image = Resources.doc_navigate;
            ewIrA.ImageAlign = ContentAlignment.MiddleLeft;

            // Load needs at least one row, since the first row is taken as the default selection.
            _oSelecteRow = _oDatos.Rows[0];

            ewGrid.DataSource = _oDatos;
        }

        private void ewIrA_Click(object sender, EventArgs e)
        {
            // The grid's current row, when bound to a DataRowView, wins over the row saved by the
            // last cell click.
            if (ewGrid.CurrentRow != null && ewGrid.CurrentRow.DataBoundItem is DataRowView)
                _oSelecteRow = ((DataRowView)ewGrid.CurrentRow.DataBoundItem).Row;

            string empresa = Convert.ToString(_oSelecteRow["empresa"]);

            string ejercicio = "";
            string serie = "";

            // Only when both settings are true does the invoice value carry a two-character series
            // prefix, so "A1123" gives series "A1" and "123" as the rest. In that case the value
            // must have at least two characters.
            if (Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Factser")) &&
                Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                // The row is read by "factura" while the grid binds "FACTURA". DataRow lookup by
                // name ignores case when no other column differs only in case.
                serie = Convert.ToString(_oSelecteRow["factura"]).Substring(0, 2);
                ejercicio = Convert.ToString(_oSelecteRow["factura"]).Substring(2);
            }
            else
            {
                ejercicio = Convert.ToString(_oSelecteRow["factura"]);
            }

            // Navigation is delegated to a button object built from the parsed values and clicked
            // in code.
            btNavegarFactura btNavegarFactura = new btNavegarFactura(ejercicio, serie, empresa);
            btNavegarFactura.PerformClick();
        }

        private void ewGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row index -1 and leave the selection unchanged.
            if (e.RowIndex >= 0)
            {
                DataRowView rowView = (DataRowView)ewGrid.Rows[e.RowIndex].DataBoundItem;
                _oSelecteRow = rowView.Row;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing from code and when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFactPendienteCobroRemesas));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewIrA = new brinoria.objetos.ewbutton();
            this.txtTotalDiv = new brinoria.objetos.ewtextbox();
            this.txtTotal = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(346, 333);
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.AllowUserToAddRows = false;
            this.ewGrid.AllowUserToDeleteRows = false;
            this.ewGrid.AllowUserToOrderColumns = true;
            this.ewGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25f);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGrid.EnableHeadersVisualStyles = false;
            this.ewGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewGrid.Location = new System.Drawing.Point(15, 15);
            this.ewGrid.MultiSelect = false;
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.ReadOnly = true;
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewGrid.Size = new System.Drawing.Size(418, 270);
            this.ewGrid.TabIndex = 1;
            this.ewGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGrid_CellClick);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.txtTotalDiv);
            this.ewpanel1.Controls.Add(this.txtTotal);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewGrid);
            this.ewpanel1.Controls.Add(this.ewIrA);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.MinimumSize = new System.Drawing.Size(448, 385);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(15, 15, 15, 100);
            this.ewpanel1.Size = new System.Drawing.Size(448, 385);
            this.ewpanel1.TabIndex = 2;
            // 
            // ewIrA
            // 
            this.ewIrA._Tooltip = "";
            this.ewIrA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewIrA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewIrA.Location = new System.Drawing.Point(15, 333);
            this.ewIrA.Name = "ewIrA";
            this.ewIrA.Size = new System.Drawing.Size(148, 40);
            this.ewIrA.TabIndex = 2;
            this.ewIrA.Text = "&Ir al documento";
            this.ewIrA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewIrA.UseVisualStyleBackColor = true;
            this.ewIrA.Click += new System.EventHandler(this.ewIrA_Click);
            // 
            // txtTotalDiv
            // 
            this.txtTotalDiv._CanChangeStyle = false;
            this.txtTotalDiv._NoMostrarTecladoTactil = false;
            this.txtTotalDiv._PasswordChar = '\0';
            this.txtTotalDiv._SoloNumeros = false;
            this.txtTotalDiv._Tactil_Teclat_Numeric = false;
            this.txtTotalDiv.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalDiv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotalDiv.Location = new System.Drawing.Point(354, 298);
            this.txtTotalDiv.Name = "txtTotalDiv";
            this.txtTotalDiv.ReadOnly = true;
            this.txtTotalDiv.Size = new System.Drawing.Size(79, 22);
            this.txtTotalDiv.TabIndex = 13;
            this.txtTotalDiv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtTotal
            // 
            this.txtTotal._CanChangeStyle = false;
            this.txtTotal._NoMostrarTecladoTactil = false;
            this.txtTotal._PasswordChar = '\0';
            this.txtTotal._SoloNumeros = false;
            this.txtTotal._Tactil_Teclat_Numeric = false;
            this.txtTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTotal.Location = new System.Drawing.Point(269, 298);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.ReadOnly = true;
            this.txtTotal.Size = new System.Drawing.Size(79, 22);
            this.txtTotal.TabIndex = 12;
            this.txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(177, 301);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(86, 16);
            this.ewlabel1.TabIndex = 11;
            this.ewlabel1.Text = "Total importe:";
            // 
            // frmFactPendienteCobroRemesas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 385);
            this.Controls.Add(this.ewpanel1);
            this.Name = "frmFactPendienteCobroRemesas";
            this.Text = "frmMostrarRegistros";
            this.Load += new System.EventHandler(this.frmMostrarRegistros_Load);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
