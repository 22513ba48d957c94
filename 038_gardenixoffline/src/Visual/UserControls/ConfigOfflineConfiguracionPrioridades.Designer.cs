namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigOfflineConfiguracionPrioridades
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.tipodedato = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colprioridad = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn();
            this.visible = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clave = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgrid1._DescripcionOpcional = null;
            this.ewgrid1._EditMode = false;
            this.ewgrid1._EsOpcionalConfigUser = false;
            this.ewgrid1._PermitirConfigUser = false;
            this.ewgrid1._UsuarioPermiteConfigUser = false;
            this.ewgrid1.AllowUserToAddRows = false;
            this.ewgrid1.AllowUserToResizeRows = false;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tipodedato,
            this.colprioridad,
            this.visible,
            this.clave,
            this.id});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(40, 54);
            this.ewgrid1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(703, 243);
            this.ewgrid1.TabIndex = 9;
            this.ewgrid1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ewgrid1_CellBeginEdit);
            this.ewgrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ewgrid1_DataError);
            this.ewgrid1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.ewgrid1_EditingControlShowing);
            // 
            // tipodedato
            // 
            this.tipodedato.DataPropertyName = "nombre";
            this.tipodedato.HeaderText = "Tipo de dato";
            this.tipodedato.Name = "tipodedato";
            this.tipodedato.Width = 500;
            // 
            // colprioridad
            // 
            this.colprioridad._ColumnHeaderImage = null;
            this.colprioridad._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.colprioridad._Filtrar = true;
            this.colprioridad._NoMover = false;
            this.colprioridad._NoParar = false;
            this.colprioridad._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.colprioridad.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colprioridad.DataPropertyName = "prioridad";
            this.colprioridad.HeaderText = "Prioridad";
            this.colprioridad.Name = "colprioridad";
            // 
            // visible
            // 
            this.visible.DataPropertyName = "visible";
            this.visible.HeaderText = "Visible";
            this.visible.Name = "visible";
            this.visible.Visible = false;
            // 
            // clave
            // 
            this.clave.DataPropertyName = "clave";
            this.clave.HeaderText = "Clave";
            this.clave.Name = "clave";
            this.clave.Visible = false;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "Id";
            this.id.Name = "id";
            this.id.Visible = false;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Localizar;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(23, 16);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(507, 17);
            this.ewlabel1.TabIndex = 10;
            this.ewlabel1.Text = "Defina las prioridades para todos los tipos de dato que se pueden enviar y/o recibir:";
            // 
            // ConfigOfflineConfiguracionPrioridades
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewgrid1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConfigOfflineConfiguracionPrioridades";
            this.Size = new System.Drawing.Size(1136, 777);
            this.Load += new System.EventHandler(this.ConfigOfflineConfiguracionPrioridades_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewgrid ewgrid1;
        public brinoria.objetos.ewlabel ewlabel1;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipodedato;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewComboBoxColumn colprioridad;
        private System.Windows.Forms.DataGridViewCheckBoxColumn visible;
        private System.Windows.Forms.DataGridViewTextBoxColumn clave;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
    }
}
