namespace brinoria.sepa.Forms
{
    partial class frmIncid
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIncid));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
            this.dgvIncid = new brinoria.objetos.ewgrid();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanelAccesos = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.btNavegarFactura1 = new brinoria.botones.Clases.btNavegarFactura();
            this.btNavigateMandato = new brinoria.objetos.ewbutton();
            this.btPrevisionCliente = new brinoria.objetos.ewbutton();
            this.ewbuttonAsignarMandato = new brinoria.objetos.ewbutton();
            this.ewcheckboxExcluirTodas = new brinoria.objetos.ewcheckbox();
            this.ewpanelFichero = new brinoria.objetos.ewpanel();
            this.ewbuttonVerFichero = new brinoria.objetos.ewbutton();
            this.ewtextboxFichero = new brinoria.objetos.ewtextbox();
            this.ewlabelFicheroGenerado = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIncid)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewpanelAccesos.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanelFichero.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(802, 369);
            this.btDocCancelar1.TabIndex = 3;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(825, 16);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.Visible = true;
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(679, 369);
            this.btDocAceptar1.TabIndex = 2;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // dgvIncid
            // 
            this.dgvIncid._BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvIncid._FiltrarPorColumna = false;
            this.dgvIncid.AllowUserToAddRows = false;
            this.dgvIncid.AllowUserToDeleteRows = false;
            this.dgvIncid.AllowUserToOrderColumns = true;
            this.dgvIncid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvIncid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIncid.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvIncid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvIncid.EnableHeadersVisualStyles = false;
            this.dgvIncid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.dgvIncid.Location = new System.Drawing.Point(0, 0);
            this.dgvIncid.Name = "dgvIncid";
            this.dgvIncid.ReadOnly = true;
            this.dgvIncid.RowHeadersVisible = false;
            this.dgvIncid.Size = new System.Drawing.Size(928, 351);
            this.dgvIncid.TabIndex = 0;
            this.dgvIncid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIncid_CellContentClick);
            this.dgvIncid.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIncid_CellValidated);
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.btSalir1);
            this.ewpanel1.Controls.Add(this.ewpanelAccesos);
            this.ewpanel1.Controls.Add(this.ewpanelFichero);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 351);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(928, 67);
            this.ewpanel1.TabIndex = 1;
            this.ewpanel1.Controls.SetChildIndex(this.ewpanelFichero, 0);
            this.ewpanel1.Controls.SetChildIndex(this.ewpanelAccesos, 0);
            this.ewpanel1.Controls.SetChildIndex(this.btSalir1, 0);
            // 
            // ewpanelAccesos
            // 
            this.ewpanelAccesos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelAccesos.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanelAccesos.Controls.Add(this.ewcheckboxExcluirTodas);
            this.ewpanelAccesos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAccesos.Location = new System.Drawing.Point(3, 4);
            this.ewpanelAccesos.Name = "ewpanelAccesos";
            this.ewpanelAccesos.Size = new System.Drawing.Size(646, 61);
            this.ewpanelAccesos.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 5;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanel1.Controls.Add(this.btImprimir1, 4, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.btNavegarFactura1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.btNavigateMandato, 1, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.btPrevisionCliente, 2, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewbuttonAsignarMandato, 3, 0);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 25);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 1;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(618, 34);
            this.ewtablelayoutpanel1.TabIndex = 11;
            // 
            // btImprimir1
            // 
            configuracion1._Publica = false;
            this.btImprimir1._Configuracion = configuracion1;
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._Modulo = "";
            this.btImprimir1._Pantalla = "";
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimir1._Report = "";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = default(brinoria.reports.Report.TipoReport);
            this.btImprimir1._Title = "";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1._UtilizarSageReportsExportacionExcel = true;
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(510, 3);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(105, 28);
            this.btImprimir1.TabIndex = 4;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            this.btImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir1__Click_Before);
            // 
            // btNavegarFactura1
            // 
            this.btNavegarFactura1._Letra = "  ";
            this.btNavegarFactura1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNavegarFactura1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNavegarFactura1._TipoDocumentoGeneral = brinoria.global.eTipoDocumentoGeneral.Ventas;
            this.btNavegarFactura1._Tooltip = "";
            this.btNavegarFactura1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNavegarFactura1.Location = new System.Drawing.Point(3, 3);
            this.btNavegarFactura1.Name = "btNavegarFactura1";
            this.btNavegarFactura1.Size = new System.Drawing.Size(105, 28);
            this.btNavegarFactura1.TabIndex = 0;
            this.btNavegarFactura1.Text = "Ver &factura";
            this.btNavegarFactura1.UseVisualStyleBackColor = true;
            this.btNavegarFactura1._Click_Before += new brinoria.botones.Clases.btNavegarFactura._Click_Before_Handler(this.btNavegarFactura1__Click_Before);
            this.btNavegarFactura1.TextChanged += new System.EventHandler(this.btNavegarFactura1_TextChanged);
            // 
            // btNavigateMandato
            // 
            this.btNavigateMandato._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNavigateMandato._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNavigateMandato._Tooltip = "";
            this.btNavigateMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btNavigateMandato.Location = new System.Drawing.Point(114, 3);
            this.btNavigateMandato.Name = "btNavigateMandato";
            this.btNavigateMandato.Size = new System.Drawing.Size(105, 28);
            this.btNavigateMandato.TabIndex = 1;
            this.btNavigateMandato.Text = "Ver &mandato";
            this.btNavigateMandato.UseVisualStyleBackColor = true;
            this.btNavigateMandato.Click += new System.EventHandler(this.btNavigateMandato_Click);
            // 
            // btPrevisionCliente
            // 
            this.btPrevisionCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btPrevisionCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btPrevisionCliente._Tooltip = "";
            this.btPrevisionCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btPrevisionCliente.Location = new System.Drawing.Point(225, 3);
            this.btPrevisionCliente.Name = "btPrevisionCliente";
            this.btPrevisionCliente.Size = new System.Drawing.Size(105, 28);
            this.btPrevisionCliente.TabIndex = 2;
            this.btPrevisionCliente.Text = "Ver &previsión";
            this.btPrevisionCliente.UseVisualStyleBackColor = true;
            this.btPrevisionCliente.Click += new System.EventHandler(this.btPrevisionCliente_Click);
            // 
            // ewbuttonAsignarMandato
            // 
            this.ewbuttonAsignarMandato._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonAsignarMandato._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonAsignarMandato._Tooltip = "";
            this.ewbuttonAsignarMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonAsignarMandato.Location = new System.Drawing.Point(336, 3);
            this.ewbuttonAsignarMandato.Name = "ewbuttonAsignarMandato";
            this.ewbuttonAsignarMandato.Size = new System.Drawing.Size(168, 28);
            this.ewbuttonAsignarMandato.TabIndex = 3;
            this.ewbuttonAsignarMandato.Text = "&Asignar mandato vigente";
            this.ewbuttonAsignarMandato.UseVisualStyleBackColor = true;
            this.ewbuttonAsignarMandato.Click += new System.EventHandler(this.ewbuttonAsignarMandato_Click);
            // 
            // ewcheckboxExcluirTodas
            // 
            this.ewcheckboxExcluirTodas._GuardarEnSettings = false;
            this.ewcheckboxExcluirTodas._OpcionConfiguracion = "";
            this.ewcheckboxExcluirTodas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcheckboxExcluirTodas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcheckboxExcluirTodas.AutoSize = true;
            this.ewcheckboxExcluirTodas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxExcluirTodas.Location = new System.Drawing.Point(3, 3);
            this.ewcheckboxExcluirTodas.Name = "ewcheckboxExcluirTodas";
            this.ewcheckboxExcluirTodas.Size = new System.Drawing.Size(191, 21);
            this.ewcheckboxExcluirTodas.TabIndex = 0;
            this.ewcheckboxExcluirTodas.Text = "&Excluir todas las previsiones";
            this.ewcheckboxExcluirTodas.UseVisualStyleBackColor = true;
            this.ewcheckboxExcluirTodas.CheckedChanged += new System.EventHandler(this.ewcheckboxExcluirTodas_CheckedChanged);
            // 
            // ewpanelFichero
            // 
            this.ewpanelFichero.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelFichero.Controls.Add(this.ewbuttonVerFichero);
            this.ewpanelFichero.Controls.Add(this.ewtextboxFichero);
            this.ewpanelFichero.Controls.Add(this.ewlabelFicheroGenerado);
            this.ewpanelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFichero.Location = new System.Drawing.Point(3, 4);
            this.ewpanelFichero.Name = "ewpanelFichero";
            this.ewpanelFichero.Size = new System.Drawing.Size(664, 61);
            this.ewpanelFichero.TabIndex = 1;
            this.ewpanelFichero.Visible = false;
            // 
            // ewbuttonVerFichero
            // 
            this.ewbuttonVerFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbuttonVerFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbuttonVerFichero._Tooltip = "Ver fichero";
            this.ewbuttonVerFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonVerFichero.Location = new System.Drawing.Point(496, 22);
            this.ewbuttonVerFichero.Name = "ewbuttonVerFichero";
            this.ewbuttonVerFichero.Size = new System.Drawing.Size(29, 25);
            this.ewbuttonVerFichero.TabIndex = 2;
            this.ewbuttonVerFichero.UseVisualStyleBackColor = true;
            this.ewbuttonVerFichero.Click += new System.EventHandler(this.ewbuttonVerFichero_Click);
            // 
            // ewtextboxFichero
            // 
            this.ewtextboxFichero._CanChangeStyle = false;
            this.ewtextboxFichero._ErrorValidation = false;
            this.ewtextboxFichero._NoMostrarTecladoTactil = false;
            this.ewtextboxFichero._PasswordChar = '\0';
            this.ewtextboxFichero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxFichero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxFichero._SoloNumeros = false;
            this.ewtextboxFichero._Tactil_Teclat_Numeric = false;
            this.ewtextboxFichero._Tooltip = "";
            this.ewtextboxFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxFichero.Location = new System.Drawing.Point(6, 23);
            this.ewtextboxFichero.Name = "ewtextboxFichero";
            this.ewtextboxFichero.ReadOnly = true;
            this.ewtextboxFichero.Size = new System.Drawing.Size(486, 24);
            this.ewtextboxFichero.TabIndex = 1;
            // 
            // ewlabelFicheroGenerado
            // 
            this.ewlabelFicheroGenerado.AutoSize = true;
            this.ewlabelFicheroGenerado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFicheroGenerado.Location = new System.Drawing.Point(3, 3);
            this.ewlabelFicheroGenerado.Name = "ewlabelFicheroGenerado";
            this.ewlabelFicheroGenerado.Size = new System.Drawing.Size(111, 17);
            this.ewlabelFicheroGenerado.TabIndex = 0;
            this.ewlabelFicheroGenerado.Text = "Fichero generado";
            // 
            // frmIncid
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btDocCancelar1;
            this.ClientSize = new System.Drawing.Size(928, 418);
            this.Controls.Add(this.dgvIncid);
            this.Controls.Add(this.ewpanel1);
            this.Name = "frmIncid";
            this.ShowInTaskbar = false;
            this.Text = "Incidencias detectadas durante la generación SEPA";
            this.Shown += new System.EventHandler(this.frmIncid_Shown);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.dgvIncid, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIncid)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanelAccesos.ResumeLayout(false);
            this.ewpanelAccesos.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanelFichero.ResumeLayout(false);
            this.ewpanelFichero.PerformLayout();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewgrid dgvIncid;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewbutton ewbuttonAsignarMandato;
        private brinoria.objetos.ewcheckbox ewcheckboxExcluirTodas;
        private brinoria.objetos.ewbutton btNavigateMandato;
        private brinoria.botones.Clases.btNavegarFactura btNavegarFactura1;
        private brinoria.objetos.ewbutton btPrevisionCliente;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanelAccesos;
        private brinoria.objetos.ewpanel ewpanelFichero;
        private brinoria.objetos.ewbutton ewbuttonVerFichero;
        private brinoria.objetos.ewtextbox ewtextboxFichero;
        private brinoria.objetos.ewlabel ewlabelFicheroGenerado;
        private brinoria.botones.Clases.btImprimir btImprimir1;
    }
}
