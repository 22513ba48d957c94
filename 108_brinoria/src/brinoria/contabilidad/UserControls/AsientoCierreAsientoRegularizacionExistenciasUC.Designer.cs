namespace brinoria.contabilidad.UserControls
{
    partial class AsientoCierreAsientoRegularizacionExistenciasUC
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutPpal = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelDatos = new brinoria.objetos.ewpanel();
            this.ewGridRegularizacionExistencias = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.lblConceptoDelAsiento = new brinoria.objetos.ewlabel();
            this.ewdateAsiento = new brinoria.objetos.ewdate();
            this.lblFechaAsiento = new brinoria.objetos.ewlabel();
            this.ewFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this.btExtracto = new brinoria.objetos.ewbutton();
            this.btEstadistica = new brinoria.objetos.ewbutton();
            this.btMayor = new brinoria.objetos.ewbutton();
            this.btRevision = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).BeginInit();
            this.ewPanelDatos.SuspendLayout();
            this.ewtablelayoutPpal.SuspendLayout();
            this.PanelDatos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridRegularizacionExistencias)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewFlowBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDatos
            // 
            this.ewPanelDatos.Controls.Add(this.ewtablelayoutPpal);
            // 
            // ewtablelayoutPpal
            // 
            this.ewtablelayoutPpal.ColumnCount = 1;
            this.ewtablelayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutPpal.Controls.Add(this.PanelDatos, 0, 1);
            this.ewtablelayoutPpal.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutPpal.Controls.Add(this.ewFlowBotones, 0, 2);
            this.ewtablelayoutPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutPpal.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutPpal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutPpal.Name = "ewtablelayoutPpal";
            this.ewtablelayoutPpal.RowCount = 3;
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutPpal.Size = new System.Drawing.Size(890, 480);
            this.ewtablelayoutPpal.TabIndex = 1;
            // 
            // PanelDatos
            // 
            this.PanelDatos.Controls.Add(this.ewGridRegularizacionExistencias);
            this.PanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelDatos.Location = new System.Drawing.Point(0, 74);
            this.PanelDatos.Margin = new System.Windows.Forms.Padding(0);
            this.PanelDatos.Name = "PanelDatos";
            this.PanelDatos.Padding = new System.Windows.Forms.Padding(10);
            this.PanelDatos.Size = new System.Drawing.Size(890, 356);
            this.PanelDatos.TabIndex = 1;
            // 
            // ewGridRegularizacionExistencias
            // 
            this.ewGridRegularizacionExistencias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridRegularizacionExistencias._FiltrarPorColumna = false;
            this.ewGridRegularizacionExistencias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridRegularizacionExistencias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridRegularizacionExistencias.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridRegularizacionExistencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridRegularizacionExistencias.EnableHeadersVisualStyles = false;
            this.ewGridRegularizacionExistencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridRegularizacionExistencias.Location = new System.Drawing.Point(10, 10);
            this.ewGridRegularizacionExistencias.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewGridRegularizacionExistencias.Name = "ewGridRegularizacionExistencias";
            this.ewGridRegularizacionExistencias.RowHeadersVisible = false;
            this.ewGridRegularizacionExistencias.Size = new System.Drawing.Size(870, 336);
            this.ewGridRegularizacionExistencias.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.txtConcepto);
            this.ewpanel1.Controls.Add(this.lblConceptoDelAsiento);
            this.ewpanel1.Controls.Add(this.ewdateAsiento);
            this.ewpanel1.Controls.Add(this.lblFechaAsiento);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 4);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(639, 66);
            this.ewpanel1.TabIndex = 2;
            // 
            // txtConcepto
            // 
            this.txtConcepto._CanChangeStyle = false;
            this.txtConcepto._ErrorValidation = false;
            this.txtConcepto._NoMostrarTecladoTactil = false;
            this.txtConcepto._PasswordChar = '\0';
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtConcepto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtConcepto._SoloNumeros = false;
            this.txtConcepto._Tactil_Teclat_Numeric = false;
            this.txtConcepto._Tooltip = "";
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(170, 38);
            this.txtConcepto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(466, 24);
            this.txtConcepto.TabIndex = 4;
            // 
            // lblConceptoDelAsiento
            // 
            this.lblConceptoDelAsiento.AutoSize = true;
            this.lblConceptoDelAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConceptoDelAsiento.Location = new System.Drawing.Point(6, 40);
            this.lblConceptoDelAsiento.Name = "lblConceptoDelAsiento";
            this.lblConceptoDelAsiento.Size = new System.Drawing.Size(113, 17);
            this.lblConceptoDelAsiento.TabIndex = 3;
            this.lblConceptoDelAsiento.Text = "Concepto asiento:";
            // 
            // ewdateAsiento
            // 
            this.ewdateAsiento._ErrorValidation = false;
            this.ewdateAsiento._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateAsiento._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateAsiento._Intervalo_Ejercicio = false;
            this.ewdateAsiento.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewdateAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateAsiento.Location = new System.Drawing.Point(170, 3);
            this.ewdateAsiento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewdateAsiento.Name = "ewdateAsiento";
            this.ewdateAsiento.Size = new System.Drawing.Size(109, 24);
            this.ewdateAsiento.TabIndex = 2;
            this.ewdateAsiento.ValueChanged += new System.EventHandler(this.ewdateAsiento_ValueChanged);
            // 
            // lblFechaAsiento
            // 
            this.lblFechaAsiento.AutoSize = true;
            this.lblFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaAsiento.Location = new System.Drawing.Point(6, 7);
            this.lblFechaAsiento.Name = "lblFechaAsiento";
            this.lblFechaAsiento.Size = new System.Drawing.Size(112, 17);
            this.lblFechaAsiento.TabIndex = 1;
            this.lblFechaAsiento.Text = "Fecha del asiento:";
            // 
            // ewFlowBotones
            // 
            this.ewFlowBotones.Controls.Add(this.btExtracto);
            this.ewFlowBotones.Controls.Add(this.btEstadistica);
            this.ewFlowBotones.Controls.Add(this.btMayor);
            this.ewFlowBotones.Controls.Add(this.btRevision);
            this.ewFlowBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowBotones.Location = new System.Drawing.Point(0, 430);
            this.ewFlowBotones.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowBotones.Name = "ewFlowBotones";
            this.ewFlowBotones.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ewFlowBotones.Size = new System.Drawing.Size(890, 50);
            this.ewFlowBotones.TabIndex = 4;
            // 
            // btExtracto
            // 
            this.btExtracto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btExtracto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btExtracto._Tooltip = "";
            this.btExtracto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btExtracto.Location = new System.Drawing.Point(9, 4);
            this.btExtracto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btExtracto.Name = "btExtracto";
            this.btExtracto.Size = new System.Drawing.Size(120, 40);
            this.btExtracto.TabIndex = 0;
            this.btExtracto.Text = "Extracto";
            this.btExtracto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExtracto.UseVisualStyleBackColor = true;
            // 
            // btEstadistica
            // 
            this.btEstadistica._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btEstadistica._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btEstadistica._Tooltip = "";
            this.btEstadistica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btEstadistica.Location = new System.Drawing.Point(135, 4);
            this.btEstadistica.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btEstadistica.Name = "btEstadistica";
            this.btEstadistica.Size = new System.Drawing.Size(120, 40);
            this.btEstadistica.TabIndex = 1;
            this.btEstadistica.Text = "Estadística";
            this.btEstadistica.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btEstadistica.UseVisualStyleBackColor = true;
            // 
            // btMayor
            // 
            this.btMayor._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btMayor._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btMayor._Tooltip = "";
            this.btMayor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btMayor.Location = new System.Drawing.Point(261, 4);
            this.btMayor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btMayor.Name = "btMayor";
            this.btMayor.Size = new System.Drawing.Size(120, 40);
            this.btMayor.TabIndex = 2;
            this.btMayor.Text = "Mayor";
            this.btMayor.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btMayor.UseVisualStyleBackColor = true;
            // 
            // btRevision
            // 
            this.btRevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btRevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btRevision._Tooltip = "";
            this.btRevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRevision.Location = new System.Drawing.Point(387, 4);
            this.btRevision.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btRevision.Name = "btRevision";
            this.btRevision.Size = new System.Drawing.Size(120, 40);
            this.btRevision.TabIndex = 3;
            this.btRevision.Text = "Revisión";
            this.btRevision.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRevision.UseVisualStyleBackColor = true;
            // 
            // AsientoCierreAsientoRegularizacionExistenciasUC
            // 
            this._Descripcion = "Generar asientos de regularización de existencias";
            this._Titulo = "Regularización de existencias";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AsientoCierreAsientoRegularizacionExistenciasUC";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).EndInit();
            this.ewPanelDatos.ResumeLayout(false);
            this.ewtablelayoutPpal.ResumeLayout(false);
            this.ewtablelayoutPpal.PerformLayout();
            this.PanelDatos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridRegularizacionExistencias)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewFlowBotones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutPpal;
        private brinoria.objetos.ewpanel PanelDatos;
        private brinoria.objetos.ewgrid ewGridRegularizacionExistencias;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox txtConcepto;
        private brinoria.objetos.ewlabel lblConceptoDelAsiento;
        private brinoria.objetos.ewdate ewdateAsiento;
        private brinoria.objetos.ewlabel lblFechaAsiento;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowBotones;
        private brinoria.objetos.ewbutton btExtracto;
        private brinoria.objetos.ewbutton btEstadistica;
        private brinoria.objetos.ewbutton btMayor;
        private brinoria.objetos.ewbutton btRevision;
    }
}
