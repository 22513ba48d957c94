namespace gardenix.amortiza.Visual.UserControls
{
    public partial class PartidasPaginaTablaFiscal
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtxtTotalFiscal = new brinoria.objetos.ewtextbox();
            this.ewlabelTotalFiscal = new brinoria.objetos.ewlabel();
            this.ewPanelTablaFiscal = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridTablaFiscal = new brinoria.objetos.ewgrid();
            this.ewtxtDescuadre = new brinoria.objetos.ewtextbox();
            this.ewlabelDescuadre = new brinoria.objetos.ewlabel();
            this.ewcmdCuadrarImportes = new brinoria.objetos.ewbutton();
            this.ewPanelTablaFiscal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTablaFiscal)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtxtTotalFiscal
            // 
            this.ewtxtTotalFiscal._CanChangeStyle = false;
            this.ewtxtTotalFiscal._ErrorValidation = false;
            this.ewtxtTotalFiscal._NoMostrarTecladoTactil = false;
            this.ewtxtTotalFiscal._PasswordChar = '\0';
            this.ewtxtTotalFiscal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtTotalFiscal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtTotalFiscal._SoloNumeros = false;
            this.ewtxtTotalFiscal._Tactil_Teclat_Numeric = false;
            this.ewtxtTotalFiscal._Tooltip = "";
            this.ewtxtTotalFiscal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtxtTotalFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTotalFiscal.Location = new System.Drawing.Point(123, 349);
            this.ewtxtTotalFiscal.Name = "ewtxtTotalFiscal";
            this.ewtxtTotalFiscal.Size = new System.Drawing.Size(101, 24);
            this.ewtxtTotalFiscal.TabIndex = 38;
            this.ewtxtTotalFiscal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelTotalFiscal
            // 
            this.ewlabelTotalFiscal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelTotalFiscal.AutoSize = true;
            this.ewlabelTotalFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTotalFiscal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelTotalFiscal.Location = new System.Drawing.Point(13, 351);
            this.ewlabelTotalFiscal.Name = "ewlabelTotalFiscal";
            this.ewlabelTotalFiscal.Size = new System.Drawing.Size(73, 17);
            this.ewlabelTotalFiscal.TabIndex = 28;
            this.ewlabelTotalFiscal.Text = "Total fiscal:";
            // 
            // ewPanelTablaFiscal
            // 
            // 
            // ewPanelTablaFiscal._Panel
            // 
            this.ewPanelTablaFiscal._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTablaFiscal._Panel.Name = "_Panel";
            this.ewPanelTablaFiscal._Panel.Size = new System.Drawing.Size(200, 196);
            this.ewPanelTablaFiscal._Panel.TabIndex = 1;
            this.ewPanelTablaFiscal._Titulo = "Tabla fiscal";
            this.ewPanelTablaFiscal.AllowDrop = true;
            this.ewPanelTablaFiscal.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTablaFiscal.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTablaFiscal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTablaFiscal.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTablaFiscal.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTablaFiscal.Name = "ewPanelTablaFiscal";
            this.ewPanelTablaFiscal.Size = new System.Drawing.Size(750, 30);
            this.ewPanelTablaFiscal.TabIndex = 24;
            this.ewPanelTablaFiscal.TabStop = false;
            // 
            // ewgridTablaFiscal
            // 
            this.ewgridTablaFiscal._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTablaFiscal._FiltrarPorColumna = false;
            this.ewgridTablaFiscal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridTablaFiscal.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTablaFiscal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridTablaFiscal.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridTablaFiscal.EnableHeadersVisualStyles = false;
            this.ewgridTablaFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridTablaFiscal.Location = new System.Drawing.Point(7, 33);
            this.ewgridTablaFiscal.Name = "ewgridTablaFiscal";
            this.ewgridTablaFiscal.RowHeadersVisible = false;
            this.ewgridTablaFiscal.Size = new System.Drawing.Size(735, 307);
            this.ewgridTablaFiscal.TabIndex = 25;
            // 
            // ewtxtDescuadre
            // 
            this.ewtxtDescuadre._CanChangeStyle = false;
            this.ewtxtDescuadre._ErrorValidation = false;
            this.ewtxtDescuadre._NoMostrarTecladoTactil = false;
            this.ewtxtDescuadre._PasswordChar = '\0';
            this.ewtxtDescuadre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtDescuadre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtDescuadre._SoloNumeros = false;
            this.ewtxtDescuadre._Tactil_Teclat_Numeric = false;
            this.ewtxtDescuadre._Tooltip = "";
            this.ewtxtDescuadre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtxtDescuadre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtDescuadre.Location = new System.Drawing.Point(383, 349);
            this.ewtxtDescuadre.Name = "ewtxtDescuadre";
            this.ewtxtDescuadre.Size = new System.Drawing.Size(101, 24);
            this.ewtxtDescuadre.TabIndex = 40;
            this.ewtxtDescuadre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelDescuadre
            // 
            this.ewlabelDescuadre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabelDescuadre.AutoSize = true;
            this.ewlabelDescuadre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDescuadre.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelDescuadre.Location = new System.Drawing.Point(273, 351);
            this.ewlabelDescuadre.Name = "ewlabelDescuadre";
            this.ewlabelDescuadre.Size = new System.Drawing.Size(73, 17);
            this.ewlabelDescuadre.TabIndex = 39;
            this.ewlabelDescuadre.Text = "Descuadre:";
            // 
            // ewcmdCuadrarImportes
            // 
            this.ewcmdCuadrarImportes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcmdCuadrarImportes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcmdCuadrarImportes._Tooltip = "Este botón recalculará el pendiente entre todos los meses y años que no estén amortizados";
            this.ewcmdCuadrarImportes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewcmdCuadrarImportes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmdCuadrarImportes.Location = new System.Drawing.Point(498, 348);
            this.ewcmdCuadrarImportes.Name = "ewcmdCuadrarImportes";
            this.ewcmdCuadrarImportes.Size = new System.Drawing.Size(119, 26);
            this.ewcmdCuadrarImportes.TabIndex = 44;
            this.ewcmdCuadrarImportes.Text = "Cuadrar &Importes";
            this.ewcmdCuadrarImportes.UseVisualStyleBackColor = true;
            this.ewcmdCuadrarImportes.Click += new System.EventHandler(this.ewcmdCuadrarImportes_Click);
            // 
            // PartidasPaginaTablaFiscal
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewcmdCuadrarImportes);
            this.Controls.Add(this.ewtxtDescuadre);
            this.Controls.Add(this.ewlabelDescuadre);
            this.Controls.Add(this.ewtxtTotalFiscal);
            this.Controls.Add(this.ewlabelTotalFiscal);
            this.Controls.Add(this.ewPanelTablaFiscal);
            this.Controls.Add(this.ewgridTablaFiscal);
            this.Name = "PartidasPaginaTablaFiscal";
            this.Size = new System.Drawing.Size(750, 384);
            this.ewPanelTablaFiscal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTablaFiscal)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTablaFiscal;
        private brinoria.objetos.ewgrid ewgridTablaFiscal;
        private brinoria.objetos.ewlabel ewlabelTotalFiscal;
        private brinoria.objetos.ewtextbox ewtxtTotalFiscal;
        private brinoria.objetos.ewtextbox ewtxtDescuadre;
        private brinoria.objetos.ewlabel ewlabelDescuadre;
        private brinoria.objetos.ewbutton ewcmdCuadrarImportes;
    }
}
