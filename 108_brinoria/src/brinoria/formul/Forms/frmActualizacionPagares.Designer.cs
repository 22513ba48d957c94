namespace brinoria.formul.Forms
{
    partial class frmActualizacionPagares
    {
        private System.ComponentModel.IContainer components = null;

        private brinoria.objetos.ewcheckbox ewchkVerAsientos;
        private brinoria.botones.Clases.btImprimir btImprimir1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewbutton btVerPagare;
        private brinoria.objetos.ewtextbox txtTotalPagaresSeleccionados;
        private brinoria.objetos.ewlabel ewlblTotalPagares;
        private brinoria.objetos.gridViewList ewgridDatos;
        private brinoria.objetos.ewcheckbox ewChkSelTodos;
        private brinoria.objetos.ewcheckbox ewchkImprimir;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmActualizacionPagares));
            brinoria.formul.Clases.Configuracion configuracion1 = new brinoria.formul.Clases.Configuracion();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewchkVerAsientos = new brinoria.objetos.ewcheckbox();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btVerPagare = new brinoria.objetos.ewbutton();
            this.txtTotalPagaresSeleccionados = new brinoria.objetos.ewtextbox();
            this.ewlblTotalPagares = new brinoria.objetos.ewlabel();
            this.ewgridDatos = new brinoria.objetos.gridViewList();
            this.ewChkSelTodos = new brinoria.objetos.ewcheckbox();
            this.ewchkImprimir = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1._Tooltip = "Cancelar proceso y abandonar pantalla";
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(875, 501);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1._Tooltip = "Abandonar pantalla";
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(-862, 504);
            this.btSalir1.Size = new System.Drawing.Size(132, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1._Tooltip = "Cobrar los pagarés seleccionados";
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(752, 501);
            // 
            // ewchkVerAsientos
            // 
            this.ewchkVerAsientos._GuardarEnSettings = false;
            this.ewchkVerAsientos._OpcionConfiguracion = "";
            this.ewchkVerAsientos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkVerAsientos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkVerAsientos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchkVerAsientos.AutoSize = true;
            this.ewchkVerAsientos.Checked = true;
            this.ewchkVerAsientos.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkVerAsientos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkVerAsientos.Location = new System.Drawing.Point(473, 514);
            this.ewchkVerAsientos.Name = "ewchkVerAsientos";
            this.ewchkVerAsientos.Size = new System.Drawing.Size(260, 20);
            this.ewchkVerAsientos.TabIndex = 2;
            this.ewchkVerAsientos.Text = "Presentar asientos contables generados";
            this.ewchkVerAsientos.UseVisualStyleBackColor = true;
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
            this.btImprimir1._Title = "INFORME";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "Imprimir";
            this.btImprimir1._UtilizarSageReportsExportacionExcel = true;
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btImprimir1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(11, 551);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(99, 44);
            this.btImprimir1.TabIndex = 6;
            this.btImprimir1.Text = "&Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            this.btImprimir1.Visible = false;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1000, 34);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Pagarés";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(6, 12);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1000, 30);
            this.ewPanelTitulo1.TabIndex = 15;
            // 
            // btVerPagare
            // 
            this.btVerPagare._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btVerPagare._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btVerPagare._Tooltip = "Consultar detalle del pagaré seleccionado";
            this.btVerPagare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerPagare.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerPagare.Location = new System.Drawing.Point(12, 501);
            this.btVerPagare.Name = "btVerPagare";
            this.btVerPagare.Size = new System.Drawing.Size(120, 44);
            this.btVerPagare.TabIndex = 16;
            this.btVerPagare.Text = "  Ver &pagaré";
            this.btVerPagare.UseVisualStyleBackColor = true;
            // 
            // txtTotalPagaresSeleccionados
            // 
            this.txtTotalPagaresSeleccionados._CanChangeStyle = false;
            this.txtTotalPagaresSeleccionados._ErrorValidation = false;
            this.txtTotalPagaresSeleccionados._NoMostrarTecladoTactil = false;
            this.txtTotalPagaresSeleccionados._PasswordChar = '\0';
            this.txtTotalPagaresSeleccionados._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTotalPagaresSeleccionados._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTotalPagaresSeleccionados._SoloNumeros = false;
            this.txtTotalPagaresSeleccionados._Tactil_Teclat_Numeric = false;
            this.txtTotalPagaresSeleccionados._Tooltip = "";
            this.txtTotalPagaresSeleccionados.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTotalPagaresSeleccionados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTotalPagaresSeleccionados.Location = new System.Drawing.Point(850, 465);
            this.txtTotalPagaresSeleccionados.MaxLength = 10;
            this.txtTotalPagaresSeleccionados.Name = "txtTotalPagaresSeleccionados";
            this.txtTotalPagaresSeleccionados.ReadOnly = true;
            this.txtTotalPagaresSeleccionados.Size = new System.Drawing.Size(146, 24);
            this.txtTotalPagaresSeleccionados.TabIndex = 32;
            this.txtTotalPagaresSeleccionados.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblTotalPagares
            // 
            this.ewlblTotalPagares.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblTotalPagares.AutoSize = true;
            this.ewlblTotalPagares.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotalPagares.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblTotalPagares.Location = new System.Drawing.Point(665, 469);
            this.ewlblTotalPagares.Name = "ewlblTotalPagares";
            this.ewlblTotalPagares.Size = new System.Drawing.Size(177, 17);
            this.ewlblTotalPagares.TabIndex = 31;
            this.ewlblTotalPagares.Text = "Total pagarés seleccionados:";
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos._Error_Message = null;
            this.ewgridDatos._Listado = null;
            this.ewgridDatos._NavegacionDirecta = false;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(12, 44);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.Size = new System.Drawing.Size(984, 409);
            this.ewgridDatos.TabIndex = 33;
            // 
            // ewChkSelTodos
            // 
            this.ewChkSelTodos._GuardarEnSettings = false;
            this.ewChkSelTodos._OpcionConfiguracion = "";
            this.ewChkSelTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewChkSelTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewChkSelTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewChkSelTodos.AutoSize = true;
            this.ewChkSelTodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewChkSelTodos.Location = new System.Drawing.Point(12, 467);
            this.ewChkSelTodos.Name = "ewChkSelTodos";
            this.ewChkSelTodos.Size = new System.Drawing.Size(202, 20);
            this.ewChkSelTodos.TabIndex = 37;
            this.ewChkSelTodos.Text = "Seleccionar todos los pagarés";
            this.ewChkSelTodos.UseVisualStyleBackColor = true;
            // 
            // ewchkImprimir
            // 
            this.ewchkImprimir._GuardarEnSettings = false;
            this.ewchkImprimir._OpcionConfiguracion = "";
            this.ewchkImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchkImprimir.AutoSize = true;
            this.ewchkImprimir.Checked = true;
            this.ewchkImprimir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewchkImprimir.Location = new System.Drawing.Point(334, 515);
            this.ewchkImprimir.Name = "ewchkImprimir";
            this.ewchkImprimir.Size = new System.Drawing.Size(123, 20);
            this.ewchkImprimir.TabIndex = 41;
            this.ewchkImprimir.Text = "Imprimir pagarés";
            this.ewchkImprimir.UseVisualStyleBackColor = true;
            // 
            // frmActualizacionPagares
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 557);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.ewchkImprimir);
            this.Controls.Add(this.ewPanelTitulo1);
            this.Controls.Add(this.btVerPagare);
            this.Controls.Add(this.ewChkSelTodos);
            this.Controls.Add(this.ewchkVerAsientos);
            this.Controls.Add(this.ewlblTotalPagares);
            this.Controls.Add(this.txtTotalPagaresSeleccionados);
            this.Controls.Add(this.btImprimir1);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 596);
            this.Name = "frmActualizacionPagares";
            this.Text = "Contabilización de pagarés";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtTotalPagaresSeleccionados, 0);
            this.Controls.SetChildIndex(this.ewlblTotalPagares, 0);
            this.Controls.SetChildIndex(this.ewchkVerAsientos, 0);
            this.Controls.SetChildIndex(this.ewChkSelTodos, 0);
            this.Controls.SetChildIndex(this.btVerPagare, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.ewchkImprimir, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
