namespace brinoria.objetos
{
    partial class ewCamposAdicionales
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ewCamposAdicionales));
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelAgregar = new brinoria.objetos.ewpanel();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.btAnadir = new brinoria.objetos.ewbutton();
            this.btBorrar = new brinoria.objetos.ewbutton();
            this.btManteCol = new brinoria.botones.btMante();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelAgregar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelAgregar, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewGrid, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(271, 181);
            this.ewtablelayoutpanel1.TabIndex = 3;
            // 
            // ewPanelAgregar
            // 
            this.ewPanelAgregar.Controls.Add(this.btAnadir);
            this.ewPanelAgregar.Controls.Add(this.btBorrar);
            this.ewPanelAgregar.Controls.Add(this.btManteCol);
            this.ewPanelAgregar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelAgregar.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAgregar.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAgregar.Name = "ewPanelAgregar";
            this.ewPanelAgregar.Size = new System.Drawing.Size(271, 30);
            this.ewPanelAgregar.TabIndex = 2;
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.AllowUserToAddRows = false;
            this.ewGrid.AllowUserToDeleteRows = false;
            this.ewGrid.AllowUserToOrderColumns = true;
            this.ewGrid.AllowUserToResizeRows = false;
            this.ewGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGrid.EnableHeadersVisualStyles = false;
            this.ewGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGrid.Location = new System.Drawing.Point(3, 33);
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.Size = new System.Drawing.Size(265, 145);
            this.ewGrid.TabIndex = 0;
            this.ewGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.ewGrid_CellBeginEdit);
            this.ewGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGrid_CellContentClick);
            this.ewGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGrid_CellEndEdit);
            this.ewGrid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ewGrid_CellMouseDoubleClick);
            this.ewGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.ewGrid_DataBindingComplete);
            this.ewGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ewGrid_DataError);
            this.ewGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ewGrid_KeyDown);
            // 
            // btAnadir
            // 
            this.btAnadir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAnadir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAnadir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAnadir._Tooltip = "";
            this.btAnadir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAnadir.Location = new System.Drawing.Point(4, 3);
            this.btAnadir.Name = "btAnadir";
            this.btAnadir.Size = new System.Drawing.Size(75, 25);
            this.btAnadir.TabIndex = 8;
            this.btAnadir.Text = "&Añadir";
            this.btAnadir.UseVisualStyleBackColor = true;
            this.btAnadir.Click += new System.EventHandler(this.btAnadir_Click);
            // 
            // btBorrar
            // 
            this.btBorrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar._Tooltip = "";
            this.btBorrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBorrar.Location = new System.Drawing.Point(79, 3);
            this.btBorrar.Name = "btBorrar";
            this.btBorrar.Size = new System.Drawing.Size(75, 25);
            this.btBorrar.TabIndex = 9;
            this.btBorrar.Text = "&Borrar";
            this.btBorrar.UseVisualStyleBackColor = true;
            this.btBorrar.Click += new System.EventHandler(this.btBorrar_Click);
            // 
            // btManteCol
            // 
            this.btManteCol._Codigo = null;
            this.btManteCol._CrearNuevoCodigo = false;
            this.btManteCol._Form = null;
            this.btManteCol._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btManteCol._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btManteCol._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btManteCol._ShowDialog = false;
            this.btManteCol._Tooltip = "";
            this.btManteCol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btManteCol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btManteCol.Image = ((System.Drawing.Image)(resources.GetObject("btManteCol.Image")));
            this.btManteCol.Location = new System.Drawing.Point(157, 3);
            this.btManteCol.Name = "btManteCol";
            this.btManteCol.Size = new System.Drawing.Size(25, 25);
            this.btManteCol.TabIndex = 10;
            this.btManteCol.UseVisualStyleBackColor = true;
            this.btManteCol.Click += new System.EventHandler(this.btManteCol_Click);
            // 
            // ewCamposAdicionales
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "ewCamposAdicionales";
            this.Size = new System.Drawing.Size(271, 181);
            this.Load += new System.EventHandler(this.ewCamposAdicionales_Load);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelAgregar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private ewgrid ewGrid;
        private ewpanel ewPanelAgregar;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewbutton btAnadir;
        private ewbutton btBorrar;
        private botones.btMante btManteCol;
    }
}
