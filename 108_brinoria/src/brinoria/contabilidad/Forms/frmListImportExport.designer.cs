namespace brinoria.contabilidad.Forms
{
    partial class frmListImportExport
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmListImportExport));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.grdFichero = new brinoria.objetos.ewgrid();
            this.btnEditarFichero = new brinoria.objetos.ewbutton();
            this.btnVerDocumento = new brinoria.objetos.ewbutton();
            this.btnGenerarFichero = new brinoria.objetos.ewbutton();
            this.ewPanelGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btnFichero = new brinoria.objetos.ewbutton();
            this.txtFichero = new brinoria.objetos.ewtextbox();
            this.lblFichero = new brinoria.objetos.ewlabel();
            this.ewTipoFichero = new brinoria.objetos.ewradiobuttonGroup();
            this.rbCompras = new brinoria.objetos.ewradiobutton();
            this.rbVentas = new brinoria.objetos.ewradiobutton();
            this.lblTipo = new brinoria.objetos.ewlabel();
            this.ewprogressbar = new brinoria.objetos.ewprogressbar();
            this.lblInfoAdicional = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFichero)).BeginInit();
            this.ewPanelGeneral._Panel.SuspendLayout();
            this.ewPanelGeneral.SuspendLayout();
            this.ewTipoFichero.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.AutoSize = true;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(1341, 700);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // grdFichero
            // 
            this.grdFichero._BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdFichero._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.grdFichero._DescripcionOpcional = null;
            this.grdFichero._EditMode = false;
            this.grdFichero._EsOpcionalConfigUser = false;
            this.grdFichero._PermitirConfigUser = false;
            this.grdFichero._UsuarioPermiteConfigUser = false;
            this.grdFichero.AllowUserToAddRows = false;
            this.grdFichero.AllowUserToDeleteRows = false;
            this.grdFichero.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdFichero.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdFichero.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdFichero.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdFichero.EnableHeadersVisualStyles = false;
            this.grdFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.grdFichero.Location = new System.Drawing.Point(12, 120);
            this.grdFichero.MultiSelect = false;
            this.grdFichero.Name = "grdFichero";
            this.grdFichero.RowHeadersVisible = false;
            this.grdFichero.Size = new System.Drawing.Size(1419, 573);
            this.grdFichero.TabIndex = 4;
            // 
            // btnEditarFichero
            // 
            this.btnEditarFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnEditarFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnEditarFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnEditarFichero._Tooltip = "";
            this.btnEditarFichero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditarFichero.AutoSize = true;
            this.btnEditarFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnEditarFichero.Location = new System.Drawing.Point(1122, 700);
            this.btnEditarFichero.Name = "btnEditarFichero";
            this.btnEditarFichero.Size = new System.Drawing.Size(100, 44);
            this.btnEditarFichero.TabIndex = 26;
            this.btnEditarFichero.Text = "Editar fichero";
            this.btnEditarFichero.UseVisualStyleBackColor = true;
            this.btnEditarFichero.Click += new System.EventHandler(this.btnEditarFichero_Click);
            // 
            // btnVerDocumento
            // 
            this.btnVerDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnVerDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnVerDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnVerDocumento._Tooltip = "";
            this.btnVerDocumento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnVerDocumento.AutoSize = true;
            this.btnVerDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnVerDocumento.Location = new System.Drawing.Point(12, 700);
            this.btnVerDocumento.Name = "btnVerDocumento";
            this.btnVerDocumento.Size = new System.Drawing.Size(120, 44);
            this.btnVerDocumento.TabIndex = 27;
            this.btnVerDocumento.Text = "Ver documento";
            this.btnVerDocumento.UseVisualStyleBackColor = true;
            this.btnVerDocumento.Visible = false;
            this.btnVerDocumento.Click += new System.EventHandler(this.btnVerDocumento_Click);
            // 
            // btnGenerarFichero
            // 
            this.btnGenerarFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnGenerarFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnGenerarFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnGenerarFichero._Tooltip = "";
            this.btnGenerarFichero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerarFichero.AutoSize = true;
            this.btnGenerarFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnGenerarFichero.Location = new System.Drawing.Point(1229, 700);
            this.btnGenerarFichero.Name = "btnGenerarFichero";
            this.btnGenerarFichero.Size = new System.Drawing.Size(106, 45);
            this.btnGenerarFichero.TabIndex = 8;
            this.btnGenerarFichero.Text = "Generar fichero";
            this.btnGenerarFichero.UseVisualStyleBackColor = true;
            this.btnGenerarFichero.Click += new System.EventHandler(this.btnGenerarFichero_Click);
            // 
            // ewPanelGeneral
            // 
            // 
            // ewPanelGeneral.Panel
            // 
            this.ewPanelGeneral._Panel.Controls.Add(this.btnFichero);
            this.ewPanelGeneral._Panel.Controls.Add(this.txtFichero);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblFichero);
            this.ewPanelGeneral._Panel.Controls.Add(this.ewTipoFichero);
            this.ewPanelGeneral._Panel.Controls.Add(this.lblTipo);
            this.ewPanelGeneral._Panel.Location = new System.Drawing.Point(0, 5);
            this.ewPanelGeneral._Panel.Name = "_Panel";
            this.ewPanelGeneral._Panel.Size = new System.Drawing.Size(961, 114);
            this.ewPanelGeneral._Panel.TabIndex = 1;
            this.ewPanelGeneral._Titulo = "Presentación fichero Intrastat";
            this.ewPanelGeneral.AllowDrop = true;
            this.ewPanelGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneral.Location = new System.Drawing.Point(15, 7);
            this.ewPanelGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneral.Name = "ewPanelGeneral";
            this.ewPanelGeneral.Size = new System.Drawing.Size(1416, 110);
            this.ewPanelGeneral.TabIndex = 139;
            // 
            // btnFichero
            // 
            this.btnFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnFichero._Tooltip = "";
            this.btnFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnFichero.Location = new System.Drawing.Point(931, 68);
            this.btnFichero.Name = "btnFichero";
            this.btnFichero.Size = new System.Drawing.Size(28, 22);
            this.btnFichero.TabIndex = 31;
            this.btnFichero.Text = "...";
            this.btnFichero.UseVisualStyleBackColor = true;
            this.btnFichero.Click += new System.EventHandler(this.btnFichero_Click);
            // 
            // txtFichero
            // 
            this.txtFichero._CanChangeStyle = false;
            this.txtFichero._DescripcionError = "";
            this.txtFichero._DescripcionOpcional = null;
            this.txtFichero._EditMode = false;
            this.txtFichero._ErrorValidation = false;
            this.txtFichero._EsOpcionalConfigUser = false;
            this.txtFichero._NoMostrarTecladoTactil = false;
            this.txtFichero._PasswordChar = '\0';
            this.txtFichero._PermitirConfigUser = true;
            this.txtFichero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFichero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFichero._SoloNumeros = false;
            this.txtFichero._Tactil_Teclat_Numeric = false;
            this.txtFichero._Tooltip = "";
            this.txtFichero._UsuarioPermiteConfigUser = false;
            this.txtFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFichero.Location = new System.Drawing.Point(139, 68);
            this.txtFichero.Name = "txtFichero";
            this.txtFichero.Size = new System.Drawing.Size(786, 22);
            this.txtFichero.TabIndex = 30;
            // 
            // lblFichero
            // 
            this.lblFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFichero.AutoSize = true;
            this.lblFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFichero.Location = new System.Drawing.Point(10, 70);
            this.lblFichero.Name = "lblFichero";
            this.lblFichero.Size = new System.Drawing.Size(123, 17);
            this.lblFichero.TabIndex = 29;
            this.lblFichero.Text = "Fichero documento:";
            // 
            // ewTipoFichero
            // 
            this.ewTipoFichero._DescripcionError = "";
            this.ewTipoFichero._DescripcionOpcional = null;
            this.ewTipoFichero._EditMode = false;
            this.ewTipoFichero._EsOpcionalConfigUser = false;
            this.ewTipoFichero._PermitirConfigUser = true;
            this.ewTipoFichero._Tooltip = "";
            this.ewTipoFichero._UsuarioPermiteConfigUser = false;
            this.ewTipoFichero.Controls.Add(this.rbCompras);
            this.ewTipoFichero.Controls.Add(this.rbVentas);
            this.ewTipoFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTipoFichero.Location = new System.Drawing.Point(139, 32);
            this.ewTipoFichero.Name = "ewTipoFichero";
            this.ewTipoFichero.Size = new System.Drawing.Size(198, 30);
            this.ewTipoFichero.TabIndex = 28;
            // 
            // rbCompras
            // 
            this.rbCompras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCompras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCompras.AutoSize = true;
            this.rbCompras.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbCompras.Location = new System.Drawing.Point(105, 6);
            this.rbCompras.Name = "rbCompras";
            this.rbCompras.Size = new System.Drawing.Size(78, 20);
            this.rbCompras.TabIndex = 2;
            this.rbCompras.TabStop = true;
            this.rbCompras.Text = "Compras";
            this.rbCompras.UseVisualStyleBackColor = true;
            this.rbCompras.CheckedChanged += new System.EventHandler(this.rbCompras_CheckedChanged);
            // 
            // rbVentas
            // 
            this.rbVentas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbVentas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbVentas.AutoSize = true;
            this.rbVentas.Checked = true;
            this.rbVentas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbVentas.Location = new System.Drawing.Point(22, 6);
            this.rbVentas.Name = "rbVentas";
            this.rbVentas.Size = new System.Drawing.Size(66, 20);
            this.rbVentas.TabIndex = 1;
            this.rbVentas.TabStop = true;
            this.rbVentas.Text = "Ventas";
            this.rbVentas.UseVisualStyleBackColor = true;
            this.rbVentas.CheckedChanged += new System.EventHandler(this.rbVentas_CheckedChanged);
            // 
            // lblTipo
            // 
            this.lblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipo.AutoSize = true;
            this.lblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipo.Location = new System.Drawing.Point(10, 39);
            this.lblTipo.Name = "lblTipo";
            this.lblTipo.Size = new System.Drawing.Size(100, 17);
            this.lblTipo.TabIndex = 26;
            this.lblTipo.Text = "Tipo de fichero:";
            // 
            // ewprogressbar
            // 
            this.ewprogressbar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewprogressbar.Location = new System.Drawing.Point(12, 710);
            this.ewprogressbar.Name = "ewprogressbar";
            this.ewprogressbar.Size = new System.Drawing.Size(509, 23);
            this.ewprogressbar.TabIndex = 143;
            this.ewprogressbar.Visible = false;
            // 
            // lblInfoAdicional
            // 
            this.lblInfoAdicional._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInfoAdicional.AutoSize = true;
            this.lblInfoAdicional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInfoAdicional.Location = new System.Drawing.Point(12, 713);
            this.lblInfoAdicional.Name = "lblInfoAdicional";
            this.lblInfoAdicional.Size = new System.Drawing.Size(726, 17);
            this.lblInfoAdicional.TabIndex = 147;
            this.lblInfoAdicional.Text = "(*) Nota: Si la mercancía cumplimentada requiriera Cod. Adicional, el formato del c" +
    "ampo será (N8)+(A4). Ej: 85182190R001.";
            // 
            // frmListImportExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1447, 756);
            this.Controls.Add(this.grdFichero);
            this.Controls.Add(this.lblInfoAdicional);
            this.Controls.Add(this.ewprogressbar);
            this.Controls.Add(this.ewPanelGeneral);
            this.Controls.Add(this.btnVerDocumento);
            this.Controls.Add(this.btnEditarFichero);
            this.Controls.Add(this.btnGenerarFichero);
            this.Name = "frmListImportExport";
            this.Text = "Visualizar fichero (INTRASTAT)";
            this.Shown += new System.EventHandler(this.frmListImportExport_Shown);
            this.Controls.SetChildIndex(this.btnGenerarFichero, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btnEditarFichero, 0);
            this.Controls.SetChildIndex(this.btnVerDocumento, 0);
            this.Controls.SetChildIndex(this.ewPanelGeneral, 0);
            this.Controls.SetChildIndex(this.ewprogressbar, 0);
            this.Controls.SetChildIndex(this.lblInfoAdicional, 0);
            this.Controls.SetChildIndex(this.grdFichero, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdFichero)).EndInit();
            this.ewPanelGeneral._Panel.ResumeLayout(false);
            this.ewPanelGeneral._Panel.PerformLayout();
            this.ewPanelGeneral.ResumeLayout(false);
            this.ewTipoFichero.ResumeLayout(false);
            this.ewTipoFichero.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private objetos.ewgrid grdFichero;
        private objetos.ewbutton btnGenerarFichero;
        private objetos.ewbutton btnEditarFichero;
        private objetos.ewbutton btnVerDocumento;
        private objetos.UserControls.ewPanelTitulo ewPanelGeneral;
        private objetos.ewlabel lblTipo;
        private objetos.ewbutton btnFichero;
        private objetos.ewtextbox txtFichero;
        private objetos.ewlabel lblFichero;
        private objetos.ewradiobuttonGroup ewTipoFichero;
        private objetos.ewradiobutton rbCompras;
        private objetos.ewradiobutton rbVentas;
        private objetos.ewprogressbar ewprogressbar;
        private objetos.ewlabel lblInfoAdicional;
    }
}
