// Written from its callers: designer part of OpcionesImpresionPagares.
namespace brinoria.docscompra.UserControls
{
    partial class OpcionesImpresionPagares
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpOpciones;
        private System.Windows.Forms.Label lblTipoImpresion;
        private System.Windows.Forms.ComboBox cmbTipoImpresion;
        private System.Windows.Forms.Label lblFechaEmision;
        private System.Windows.Forms.DateTimePicker dtpFechaEmision;
        private System.Windows.Forms.Label lblEntidad;
        private System.Windows.Forms.TextBox txtEntidad;
        private System.Windows.Forms.Label lblBanco;
        private System.Windows.Forms.TextBox txtBanco;
        private System.Windows.Forms.Label lblCarta;
        private System.Windows.Forms.TextBox txtCarta;
        private System.Windows.Forms.Label lblCopias;
        private System.Windows.Forms.NumericUpDown nudCopias;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tlpOpciones = new System.Windows.Forms.TableLayoutPanel();
            this.lblTipoImpresion = new System.Windows.Forms.Label();
            this.cmbTipoImpresion = new System.Windows.Forms.ComboBox();
            this.lblFechaEmision = new System.Windows.Forms.Label();
            this.dtpFechaEmision = new System.Windows.Forms.DateTimePicker();
            this.lblEntidad = new System.Windows.Forms.Label();
            this.txtEntidad = new System.Windows.Forms.TextBox();
            this.lblBanco = new System.Windows.Forms.Label();
            this.txtBanco = new System.Windows.Forms.TextBox();
            this.lblCarta = new System.Windows.Forms.Label();
            this.txtCarta = new System.Windows.Forms.TextBox();
            this.lblCopias = new System.Windows.Forms.Label();
            this.nudCopias = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).BeginInit();
            this.tlpOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpOpciones
            // 
            this.tlpOpciones.ColumnCount = 2;
            this.tlpOpciones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tlpOpciones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpOpciones.Controls.Add(this.lblTipoImpresion, 0, 0);
            this.tlpOpciones.Controls.Add(this.cmbTipoImpresion, 1, 0);
            this.tlpOpciones.Controls.Add(this.lblFechaEmision, 0, 1);
            this.tlpOpciones.Controls.Add(this.dtpFechaEmision, 1, 1);
            this.tlpOpciones.Controls.Add(this.lblEntidad, 0, 2);
            this.tlpOpciones.Controls.Add(this.txtEntidad, 1, 2);
            this.tlpOpciones.Controls.Add(this.lblBanco, 0, 3);
            this.tlpOpciones.Controls.Add(this.txtBanco, 1, 3);
            this.tlpOpciones.Controls.Add(this.lblCarta, 0, 4);
            this.tlpOpciones.Controls.Add(this.txtCarta, 1, 4);
            this.tlpOpciones.Controls.Add(this.lblCopias, 0, 5);
            this.tlpOpciones.Controls.Add(this.nudCopias, 1, 5);
            this.tlpOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpOpciones.RowCount = 6;
            this.tlpOpciones.Name = "tlpOpciones";
            // 
            // labels
            // 
            this.lblTipoImpresion.AutoSize = true;
            this.lblTipoImpresion.Text = "Formato";
            this.lblFechaEmision.AutoSize = true;
            this.lblFechaEmision.Text = "Fecha de emisión";
            this.lblEntidad.AutoSize = true;
            this.lblEntidad.Text = "Entidad";
            this.lblBanco.AutoSize = true;
            this.lblBanco.Text = "Banco";
            this.lblCarta.AutoSize = true;
            this.lblCarta.Text = "Carta";
            this.lblCopias.AutoSize = true;
            this.lblCopias.Text = "Copias";
            // 
            // cmbTipoImpresion
            // 
            this.cmbTipoImpresion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoImpresion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbTipoImpresion.Name = "cmbTipoImpresion";
            this.cmbTipoImpresion.SelectedIndexChanged += new System.EventHandler(this.cmbTipoImpresion_SelectedIndexChanged);
            // 
            // dtpFechaEmision
            // 
            this.dtpFechaEmision.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFechaEmision.Name = "dtpFechaEmision";
            // 
            // txtEntidad, txtBanco, txtCarta
            // 
            this.txtEntidad.Name = "txtEntidad";
            this.txtBanco.Name = "txtBanco";
            this.txtCarta.Name = "txtCarta";
            // 
            // nudCopias
            // 
            this.nudCopias.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudCopias.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudCopias.Name = "nudCopias";
            // 
            // OpcionesImpresionPagares
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpOpciones);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "OpcionesImpresionPagares";
            this.Size = new System.Drawing.Size(360, 190);
            ((System.ComponentModel.ISupportInitialize)(this.nudCopias)).EndInit();
            this.tlpOpciones.ResumeLayout(false);
            this.tlpOpciones.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
