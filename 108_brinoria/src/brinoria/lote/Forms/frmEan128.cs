// Written from its callers: no file held it. Lote._Show_Ean128 opens it with what an EAN-128
// (or QR) code gave (item, lot, units, weight, expiry) when a required value is missing; the
// user completes the data, and accepting hands it back through _Event_Aceptar (cancelling
// through _Event_Cancelar). The caller reads DialogResult afterwards.
using System;
using System.Windows.Forms;

namespace brinoria.lote.Forms
{
    public class frmEan128 : brinoria.formul.Forms.FormDialog
    {
        public delegate void _Event_Aceptar_Handler(string tcArticulo, string tcLote, int tnUnidades, decimal tnPeso, DateTime? tdCaducidad);
        public delegate void _Event_Cancelar_Handler();

        public event _Event_Aceptar_Handler _Event_Aceptar;
        public event _Event_Cancelar_Handler _Event_Cancelar;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpDatos;
        private Label lblCodigo;
        private TextBox txtCodigo;
        private Label lblArticulo;
        private TextBox txtArticulo;
        private Label lblLote;
        private TextBox txtLote;
        private Label lblUnidades;
        private NumericUpDown nudUnidades;
        private Label lblPeso;
        private NumericUpDown nudPeso;
        private Label lblCaducidad;
        private DateTimePicker dtpCaducidad;

        public frmEan128()
        {
            InitializeComponent();
        }

        public frmEan128(string tcCodigoEan, string tcArticulo, string tcLote, int tnUnidades, decimal tnPeso, DateTime? tdCaducidad)
            : this()
        {
            txtCodigo.Text = tcCodigoEan;
            txtArticulo.Text = tcArticulo;
            txtLote.Text = tcLote;
            nudUnidades.Value = tnUnidades;
            nudPeso.Value = tnPeso;
            // Without an expiry the picker stays unchecked and hands back null.
            dtpCaducidad.Checked = tdCaducidad.HasValue;
            if (tdCaducidad.HasValue)
                dtpCaducidad.Value = tdCaducidad.Value;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            _Event_Aceptar?.Invoke(txtArticulo.Text.Trim(), txtLote.Text.Trim(), Convert.ToInt32(nudUnidades.Value), nudPeso.Value,
                dtpCaducidad.Checked ? dtpCaducidad.Value.Date : null);
            DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            _Event_Cancelar?.Invoke();
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tlpDatos = new TableLayoutPanel();
            lblCodigo = new Label();
            txtCodigo = new TextBox();
            lblArticulo = new Label();
            txtArticulo = new TextBox();
            lblLote = new Label();
            txtLote = new TextBox();
            lblUnidades = new Label();
            nudUnidades = new NumericUpDown();
            lblPeso = new Label();
            nudPeso = new NumericUpDown();
            lblCaducidad = new Label();
            dtpCaducidad = new DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)nudUnidades).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudPeso).BeginInit();
            tlpDatos.SuspendLayout();
            SuspendLayout();

            tlpDatos.ColumnCount = 2;
            tlpDatos.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tlpDatos.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpDatos.RowCount = 6;
            tlpDatos.Controls.Add(lblCodigo, 0, 0);
            tlpDatos.Controls.Add(txtCodigo, 1, 0);
            tlpDatos.Controls.Add(lblArticulo, 0, 1);
            tlpDatos.Controls.Add(txtArticulo, 1, 1);
            tlpDatos.Controls.Add(lblLote, 0, 2);
            tlpDatos.Controls.Add(txtLote, 1, 2);
            tlpDatos.Controls.Add(lblUnidades, 0, 3);
            tlpDatos.Controls.Add(nudUnidades, 1, 3);
            tlpDatos.Controls.Add(lblPeso, 0, 4);
            tlpDatos.Controls.Add(nudPeso, 1, 4);
            tlpDatos.Controls.Add(lblCaducidad, 0, 5);
            tlpDatos.Controls.Add(dtpCaducidad, 1, 5);
            tlpDatos.Location = new System.Drawing.Point(12, 12);
            tlpDatos.Size = new System.Drawing.Size(480, 180);
            tlpDatos.Name = "tlpDatos";

            lblCodigo.AutoSize = true;
            lblCodigo.Text = "Código";
            txtCodigo.ReadOnly = true;
            txtCodigo.Dock = DockStyle.Fill;
            lblArticulo.AutoSize = true;
            lblArticulo.Text = "Artículo";
            txtArticulo.Dock = DockStyle.Fill;
            lblLote.AutoSize = true;
            lblLote.Text = "Lote";
            txtLote.Dock = DockStyle.Fill;
            lblUnidades.AutoSize = true;
            lblUnidades.Text = "Unidades";
            nudUnidades.Minimum = int.MinValue;
            nudUnidades.Maximum = int.MaxValue;
            lblPeso.AutoSize = true;
            lblPeso.Text = "Peso";
            nudPeso.DecimalPlaces = 3;
            nudPeso.Minimum = -999999999M;
            nudPeso.Maximum = 999999999M;
            lblCaducidad.AutoSize = true;
            lblCaducidad.Text = "Caducidad";
            dtpCaducidad.Format = DateTimePickerFormat.Short;
            dtpCaducidad.ShowCheckBox = true;

            btDocAceptar1.Location = new System.Drawing.Point(242, 200);
            btDocAceptar1.Click += btDocAceptar1_Click;
            btDocCancelar1.Location = new System.Drawing.Point(372, 200);
            btDocCancelar1.Click += btDocCancelar1_Click;

            ClientSize = new System.Drawing.Size(504, 256);
            Controls.Add(tlpDatos);
            Name = "frmEan128";
            Text = "Código EAN 128";
            ((System.ComponentModel.ISupportInitialize)nudUnidades).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudPeso).EndInit();
            tlpDatos.ResumeLayout(false);
            tlpDatos.PerformLayout();
            ResumeLayout(false);
        }
    }
}
