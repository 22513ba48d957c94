namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasECPNA
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepositoCuentasECPNA));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panelBalanceECPNA = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtFiltroBalance = new brinoria.txtbox.UserControls.txtFiltroBalance();
            this.ewcmdPDF = new brinoria.objetos.ewbutton();
            this.ewcmdGenerar = new brinoria.objetos.ewbutton();
            this.ewgridECPNA = new brinoria.objetos.ewgrid();
            this.ewlabelAviso = new brinoria.objetos.ewlabel();
            this.panelBalanceECPNA._Panel.SuspendLayout();
            this.panelBalanceECPNA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridECPNA)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBalanceECPNA
            // 
            // 
            // panelBalanceECPNA._Panel
            // 
            this.panelBalanceECPNA._Panel.Controls.Add(this.txtFiltroBalance);
            this.panelBalanceECPNA._Panel.Controls.Add(this.ewcmdPDF);
            this.panelBalanceECPNA._Panel.Controls.Add(this.ewcmdGenerar);
            this.panelBalanceECPNA._Panel.Controls.Add(this.ewgridECPNA);
            this.panelBalanceECPNA._Panel.Controls.Add(this.ewlabelAviso);
            this.panelBalanceECPNA._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBalanceECPNA._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelBalanceECPNA._Panel.Name = "_Panel";
            this.panelBalanceECPNA._Panel.Size = new System.Drawing.Size(1002, 441);
            this.panelBalanceECPNA._Panel.TabIndex = 1;
            this.panelBalanceECPNA._Titulo = "Estado de ingresos y gastos reconocidos";
            this.panelBalanceECPNA.AllowDrop = true;
            this.panelBalanceECPNA.BackColor = System.Drawing.SystemColors.Control;
            this.panelBalanceECPNA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBalanceECPNA.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panelBalanceECPNA.Location = new System.Drawing.Point(0, 0);
            this.panelBalanceECPNA.Margin = new System.Windows.Forms.Padding(0);
            this.panelBalanceECPNA.Name = "panelBalanceECPNA";
            this.panelBalanceECPNA.Size = new System.Drawing.Size(1002, 441);
            this.panelBalanceECPNA.TabIndex = 50;
            // 
            // txtFiltroBalance
            // 
            this.txtFiltroBalance._Alto_Despleg_Combo = 106;
            this.txtFiltroBalance._Ancho_Despleg_Combo = 255;
            this.txtFiltroBalance._AnchoCombo = 0;
            this.txtFiltroBalance._Autoload_Mante_FirstValue = false;
            this.txtFiltroBalance._CaracterAncho = ' ';
            this.txtFiltroBalance._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFiltroBalance._CrearManteSiCodigoNoExiste = true;
            this.txtFiltroBalance._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroBalance._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFiltroBalance._ListaTodosCodigos")));
            this.txtFiltroBalance._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFiltroBalance._Mostrar_Browser = false;
            this.txtFiltroBalance._Mostrar_Mante = false;
            this.txtFiltroBalance._Mostrar_Mensaje = true;
            this.txtFiltroBalance._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFiltroBalance._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtFiltroBalance.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFiltroBalance.Location = new System.Drawing.Point(15, 47);
            this.txtFiltroBalance.Margin = new System.Windows.Forms.Padding(2);
            this.txtFiltroBalance.Name = "txtFiltroBalance";
            this.txtFiltroBalance.Size = new System.Drawing.Size(300, 25);
            this.txtFiltroBalance.TabIndex = 51;
            // 
            // ewcmdPDF
            // 
            this.ewcmdPDF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcmdPDF._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcmdPDF._Tooltip = "";
            this.ewcmdPDF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmdPDF.Location = new System.Drawing.Point(446, 38);
            this.ewcmdPDF.Name = "ewcmdPDF";
            this.ewcmdPDF.Size = new System.Drawing.Size(100, 41);
            this.ewcmdPDF.TabIndex = 28;
            this.ewcmdPDF.Text = "PDF";
            this.ewcmdPDF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewcmdPDF.UseVisualStyleBackColor = true;
            this.ewcmdPDF.Click += new System.EventHandler(this.ewcmdPDF_Click);
            // 
            // ewcmdGenerar
            // 
            this.ewcmdGenerar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcmdGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcmdGenerar._Tooltip = "";
            this.ewcmdGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmdGenerar.Location = new System.Drawing.Point(340, 38);
            this.ewcmdGenerar.Name = "ewcmdGenerar";
            this.ewcmdGenerar.Size = new System.Drawing.Size(100, 41);
            this.ewcmdGenerar.TabIndex = 27;
            this.ewcmdGenerar.Text = "Generar";
            this.ewcmdGenerar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ewcmdGenerar.UseVisualStyleBackColor = true;
            this.ewcmdGenerar.Click += new System.EventHandler(this.ewcmdGenerar_Click);
            // 
            // ewgridECPNA
            // 
            this.ewgridECPNA._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridECPNA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridECPNA.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridECPNA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridECPNA.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridECPNA.EnableHeadersVisualStyles = false;
            this.ewgridECPNA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridECPNA.Location = new System.Drawing.Point(15, 88);
            this.ewgridECPNA.Name = "ewgridECPNA";
            this.ewgridECPNA.RowHeadersVisible = false;
            this.ewgridECPNA.Size = new System.Drawing.Size(984, 331);
            this.ewgridECPNA.TabIndex = 47;
            // 
            // ewlabelAviso
            // 
            this.ewlabelAviso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAviso._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewlabelAviso.AutoSize = true;
            this.ewlabelAviso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelAviso.Location = new System.Drawing.Point(600, 53);
            this.ewlabelAviso.Name = "ewlabelAviso";
            this.ewlabelAviso.Size = new System.Drawing.Size(376, 17);
            this.ewlabelAviso.TabIndex = 46;
            this.ewlabelAviso.Text = "Se muestran en color rojo los datos modificados manualmente";
            this.ewlabelAviso.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // DepositoCuentasECPNA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelBalanceECPNA);
            this.Name = "DepositoCuentasECPNA";
            this.Size = new System.Drawing.Size(1002, 441);
            this.panelBalanceECPNA._Panel.ResumeLayout(false);
            this.panelBalanceECPNA._Panel.PerformLayout();
            this.panelBalanceECPNA.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridECPNA)).EndInit();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.UserControls.ewPanelTitulo panelBalanceECPNA;
        private brinoria.objetos.ewlabel ewlabelAviso;
        private brinoria.objetos.ewgrid ewgridECPNA;
        private brinoria.objetos.ewbutton ewcmdPDF;
        private brinoria.objetos.ewbutton ewcmdGenerar;
        private brinoria.txtbox.UserControls.txtFiltroBalance txtFiltroBalance;
    }
}
