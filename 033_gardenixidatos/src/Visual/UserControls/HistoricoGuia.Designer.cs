namespace gardenix.idatos.Visual.UserControls
{
    partial class HistoricoGuia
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
            this.ewPanelTituloProcesos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloIncidencias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtIncidencia = new System.Windows.Forms.RichTextBox();
            this.ewcmdVerFicheroDatos = new brinoria.objetos.ewbutton();
            this.ewgridHistorico = new brinoria.objetos.ewgrid();
            this.ewPanelTituloProcesos.SuspendLayout();
            this.ewPanelTituloIncidencias.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridHistorico)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelTituloProcesos
            // 
            this.ewPanelTituloProcesos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloProcesos._Panel.Name = "_Panel";
            this.ewPanelTituloProcesos._Panel.Size = new System.Drawing.Size(200, 163);
            this.ewPanelTituloProcesos._Panel.TabIndex = 1;
            this.ewPanelTituloProcesos._Titulo = "Procesos de importación ejecutados";
            this.ewPanelTituloProcesos.AllowDrop = true;
            this.ewPanelTituloProcesos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloProcesos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloProcesos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloProcesos.Location = new System.Drawing.Point(0, 2);
            this.ewPanelTituloProcesos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloProcesos.Name = "ewPanelTituloProcesos";
            this.ewPanelTituloProcesos.Size = new System.Drawing.Size(793, 25);
            this.ewPanelTituloProcesos.TabIndex = 1;
            // 
            // ewPanelTituloIncidencias
            // 
            this.ewPanelTituloIncidencias._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncidencias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncidencias._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloIncidencias._Panel.Name = "_Panel";
            this.ewPanelTituloIncidencias._Panel.Size = new System.Drawing.Size(793, 25);
            this.ewPanelTituloIncidencias._Panel.TabIndex = 1;
            this.ewPanelTituloIncidencias._Titulo = "Incidencias";
            this.ewPanelTituloIncidencias.AllowDrop = true;
            this.ewPanelTituloIncidencias.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloIncidencias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIncidencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloIncidencias.Location = new System.Drawing.Point(0, 361);
            this.ewPanelTituloIncidencias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIncidencias.Name = "ewPanelTituloIncidencias";
            this.ewPanelTituloIncidencias.Size = new System.Drawing.Size(793, 25);
            this.ewPanelTituloIncidencias.TabIndex = 3;
            // 
            // txtIncidencia
            // 
            this.txtIncidencia.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtIncidencia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIncidencia.Location = new System.Drawing.Point(14, 389);
            this.txtIncidencia.Name = "txtIncidencia";
            this.txtIncidencia.Size = new System.Drawing.Size(766, 95);
            this.txtIncidencia.TabIndex = 7;
            this.txtIncidencia.Text = "";
            // 
            // ewcmdVerFicheroDatos
            // 
            this.ewcmdVerFicheroDatos._Localizacion = ((brinoria.interficies.LocalizacionOpcion)(1));
            this.ewcmdVerFicheroDatos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcmdVerFicheroDatos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcmdVerFicheroDatos._Tooltip = "Ver fichero de datos";
            this.ewcmdVerFicheroDatos.AutoSize = true;
            this.ewcmdVerFicheroDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmdVerFicheroDatos.Location = new System.Drawing.Point(14, 34);
            this.ewcmdVerFicheroDatos.Name = "ewcmdVerFicheroDatos";
            this.ewcmdVerFicheroDatos.Size = new System.Drawing.Size(137, 27);
            this.ewcmdVerFicheroDatos.TabIndex = 44;
            this.ewcmdVerFicheroDatos.Text = "Ver fichero de datos";
            this.ewcmdVerFicheroDatos.UseVisualStyleBackColor = true;
            this.ewcmdVerFicheroDatos.Click += new System.EventHandler(this.ewcmdVerFicheroDatos_Click);
            // 
            // ewgridHistorico
            // 
            this.ewgridHistorico._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridHistorico._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridHistorico._DescripcionOpcional = null;
            this.ewgridHistorico._EditMode = false;
            this.ewgridHistorico._EsOpcionalConfigUser = false;
            this.ewgridHistorico._PermitirConfigUser = false;
            this.ewgridHistorico._UsuarioPermiteConfigUser = false;
            this.ewgridHistorico.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewgridHistorico.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridHistorico.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridHistorico.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridHistorico.EnableHeadersVisualStyles = false;
            this.ewgridHistorico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridHistorico.Location = new System.Drawing.Point(14, 68);
            this.ewgridHistorico.Name = "ewgridHistorico";
            this.ewgridHistorico.RowHeadersVisible = false;
            this.ewgridHistorico.Size = new System.Drawing.Size(766, 286);
            this.ewgridHistorico.TabIndex = 45;
            // 
            // HistoricoGuia
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewgridHistorico);
            this.Controls.Add(this.ewcmdVerFicheroDatos);
            this.Controls.Add(this.txtIncidencia);
            this.Controls.Add(this.ewPanelTituloIncidencias);
            this.Controls.Add(this.ewPanelTituloProcesos);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "HistoricoGuia";
            this.Size = new System.Drawing.Size(793, 504);
            this.ewPanelTituloProcesos.ResumeLayout(false);
            this.ewPanelTituloIncidencias.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridHistorico)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloProcesos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIncidencias;
        private System.Windows.Forms.RichTextBox txtIncidencia;
        private brinoria.objetos.ewbutton ewcmdVerFicheroDatos;
        private brinoria.objetos.ewgrid ewgridHistorico;
    }
}
