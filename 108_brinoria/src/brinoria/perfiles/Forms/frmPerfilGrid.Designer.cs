namespace brinoria.perfiles.Forms
{
    partial class frmPerfilGrid
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.cmdCancelar = new System.Windows.Forms.Button();
            this.cmdAceptar = new System.Windows.Forms.Button();
            this.grManteGrid = new brinoria.objetos.ewgrid();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grManteGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancelar
            // 
            this.cmdCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancelar.Location = new System.Drawing.Point(314, 387);
            this.cmdCancelar.Name = "cmdCancelar";
            this.cmdCancelar.Size = new System.Drawing.Size(75, 23);
            this.cmdCancelar.TabIndex = 33;
            this.cmdCancelar.Text = "&Cancelar";
            this.cmdCancelar.UseVisualStyleBackColor = true;
            this.cmdCancelar.Click += new System.EventHandler(this.cmdCancelar_Click);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAceptar.Location = new System.Drawing.Point(238, 387);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(75, 23);
            this.cmdAceptar.TabIndex = 32;
            this.cmdAceptar.Text = "&Aceptar";
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.Click += new System.EventHandler(this.cmdAceptar_Click);
            // 
            // grManteGrid
            // 
            this.grManteGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.grManteGrid.AllowUserToAddRows = false;
            this.grManteGrid.AllowUserToDeleteRows = false;
            this.grManteGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grManteGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grManteGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grManteGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.grManteGrid.EnableHeadersVisualStyles = false;
            this.grManteGrid.Font = new System.Drawing.Font("Arial", 9.5F);
            this.grManteGrid.Location = new System.Drawing.Point(12, 15);
            this.grManteGrid.MultiSelect = false;
            this.grManteGrid.Name = "grManteGrid";
            this.grManteGrid.RowHeadersVisible = false;
            this.grManteGrid.Size = new System.Drawing.Size(370, 359);
            this.grManteGrid.TabIndex = 1;
            this.grManteGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grManteGrid_CellClick);
            this.grManteGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grManteGrid_CellValueChanged);
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro2.Location = new System.Drawing.Point(5, 0);
            this.ewRecuadro2.Margin = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Padding = new System.Windows.Forms.Padding(2);
            this.ewRecuadro2.Size = new System.Drawing.Size(382, 382);
            this.ewRecuadro2.TabIndex = 42;
            this.ewRecuadro2.TabStop = false;
            // 
            // frmPerfilGrid
            // 
            this._AplicarEstilos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancelar;
            this.ClientSize = new System.Drawing.Size(393, 412);
            this.Controls.Add(this.grManteGrid);
            this.Controls.Add(this.cmdCancelar);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.ewRecuadro2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPerfilGrid";
            this.ShowIcon = false;
            this.Text = "Configurar columnas visibles del documento";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grManteGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewgrid grManteGrid;
        internal System.Windows.Forms.Button cmdCancelar;
        internal System.Windows.Forms.Button cmdAceptar;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
    }
}
