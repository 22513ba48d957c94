namespace brinoria.docsven
{
    partial class frmPlanificacionesPendientes
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlanificacionesPendientes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewGrid = new brinoria.objetos.ewgrid();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewGenerarDoc = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).BeginInit();
            this.ewpanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(714, 439);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(735, 439);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(7, 437);
            this.btDocAceptar1.Text = "Ver plantilla";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(843, 492);
            this.ewtablelayoutpanel1.TabIndex = 4;
            // 
            // ewPanelTitulo1
            // 
            // 
            // 
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(843, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Planificaciones pendientes de ejecutar";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(843, 26);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewGrid);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(843, 406);
            this.ewpanel1.TabIndex = 2;
            // 
            // ewGrid
            // 
            this.ewGrid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGrid._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGrid._DescripcionOpcional = null;
            this.ewGrid._EditMode = false;
            this.ewGrid._EsOpcionalConfigUser = false;
            this.ewGrid._PermitirConfigUser = false;
            this.ewGrid._UsuarioPermiteConfigUser = false;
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
            this.ewGrid.Location = new System.Drawing.Point(10, 10);
            this.ewGrid.Name = "ewGrid";
            this.ewGrid.RowHeadersVisible = false;
            this.ewGrid.Size = new System.Drawing.Size(823, 386);
            this.ewGrid.TabIndex = 1;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewGenerarDoc);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 435);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(837, 54);
            this.ewpanel2.TabIndex = 6;
            // 
            // ewGenerarDoc
            // 
            this.ewGenerarDoc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewGenerarDoc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewGenerarDoc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewGenerarDoc._Tooltip = "";
            this.ewGenerarDoc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGenerarDoc.Location = new System.Drawing.Point(529, 7);
            this.ewGenerarDoc.Name = "ewGenerarDoc";
            this.ewGenerarDoc.Size = new System.Drawing.Size(175, 41);
            this.ewGenerarDoc.TabIndex = 1;
            this.ewGenerarDoc.Text = "Generar documentos";
            this.ewGenerarDoc.UseVisualStyleBackColor = true;
            this.ewGenerarDoc.Click += new System.EventHandler(this.ewGenerarDoc_Click);
            // 
            // frmPlanificacionesPendientes
            // 
            this.ClientSize = new System.Drawing.Size(843, 492);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmPlanificacionesPendientes";
            this.Text = "Planificaciones pendientes de ejecutar";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGrid)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewgrid ewGrid;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewbutton ewGenerarDoc;
    }
}
