namespace gardenix.offline.Visual.UserControls
{
    partial class ConfigComunicaUsuarios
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
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.Selection = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.ewgridDetalle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelTitulo.Location = new System.Drawing.Point(11, 14);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(734, 24);
            this.ewLabelTitulo.TabIndex = 9;
            this.ewLabelTitulo.Text = "Seleccione que usuarios podrán realizar envío/recepción de datos manual usando esta configuración de comunicaciones:";
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDetalle._DescripcionOpcional = null;
            this.ewgridDetalle._EditMode = false;
            this.ewgridDetalle._EsOpcionalConfigUser = false;
            this.ewgridDetalle._PermitirConfigUser = false;
            this.ewgridDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridDetalle.AllowUserToAddRows = false;
            this.ewgridDetalle.AllowUserToDeleteRows = false;
            this.ewgridDetalle.AllowUserToResizeColumns = false;
            this.ewgridDetalle.AllowUserToResizeRows = false;
            this.ewgridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridDetalle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Selection,
            this.Codigo,
            this.Nombre});
            this.ewgridDetalle.Controls.Add(this.checkBox1);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDetalle.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(14, 43);
            this.ewgridDetalle.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.RowTemplate.Height = 28;
            this.ewgridDetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridDetalle.Size = new System.Drawing.Size(772, 316);
            this.ewgridDetalle.TabIndex = 25;
            this.ewgridDetalle.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridDetalle_CellContentClick);
            // 
            // Selection
            // 
            this.Selection._ColumnHeaderImage = null;
            this.Selection._ColumnHeaderImageAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.Selection._ColumnHeaderText = null;
            this.Selection._NoMover = false;
            this.Selection._NoParar = false;
            this.Selection._SelectionColumn = false;
            this.Selection._ShowGlifoOrder = System.Windows.Forms.SortOrder.None;
            this.Selection.DataPropertyName = "Seleccionada";
            this.Selection.HeaderText = "";
            this.Selection.Name = "Selection";
            this.Selection.Width = 35;
            // 
            // Codigo
            // 
            this.Codigo.DataPropertyName = "codigo";
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            // 
            // Nombre
            // 
            this.Nombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nombre.DataPropertyName = "Nombre";
            this.Nombre.HeaderText = "Nombre";
            this.Nombre.Name = "Nombre";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.checkBox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.checkBox1.Location = new System.Drawing.Point(10, 5);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.UseVisualStyleBackColor = false;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ConfigComunicaUsuarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewgridDetalle);
            this.Controls.Add(this.ewLabelTitulo);
            this.Name = "ConfigComunicaUsuarios";
            this.Size = new System.Drawing.Size(800, 400);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ewgridDetalle.ResumeLayout(false);
            this.ewgridDetalle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewgrid ewgridDetalle;
        private brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn Selection;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nombre;
        private System.Windows.Forms.CheckBox checkBox1;
    }
}
