namespace brinoria.contabilidad
{
    partial class frmAsientosPredefinidosTareaProgramada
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosPredefinidosTareaProgramada));
            this.ewtablelayoutpanelGeneral = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewbtCrearTarea = new brinoria.objetos.ewbutton();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.txtAsientoPredefinidoDesdeHasta1 = new brinoria.txtbox.UserControls.txtAsientoPredefinidoDesdeHasta();
            this.txtFechaDesdeHasta1 = new brinoria.txtbox.UserControls.txtFechaDesdeHasta();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanelGeneral.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(654, 178);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(672, 178);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(529, 178);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Text = "&Ejecutar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtablelayoutpanelGeneral
            // 
            this.ewtablelayoutpanelGeneral.ColumnCount = 1;
            this.ewtablelayoutpanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelGeneral.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanelGeneral.Controls.Add(this.ewpanel2, 0, 0);
            this.ewtablelayoutpanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelGeneral.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelGeneral.Location = new System.Drawing.Point(4, 4);
            this.ewtablelayoutpanelGeneral.Name = "ewtablelayoutpanelGeneral";
            this.ewtablelayoutpanelGeneral.RowCount = 2;
            this.ewtablelayoutpanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelGeneral.Size = new System.Drawing.Size(776, 227);
            this.ewtablelayoutpanelGeneral.TabIndex = 3;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewbtCrearTarea);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 170);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(770, 54);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewbtCrearTarea
            // 
            this.ewbtCrearTarea._Tooltip = "";
            this.ewbtCrearTarea.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtCrearTarea.Location = new System.Drawing.Point(3, 4);
            this.ewbtCrearTarea.Name = "ewbtCrearTarea";
            this.ewbtCrearTarea.Size = new System.Drawing.Size(195, 44);
            this.ewbtCrearTarea.TabIndex = 3;
            this.ewbtCrearTarea.Text = "Crear tarea automática";
            this.ewbtCrearTarea.UseVisualStyleBackColor = true;
            this.ewbtCrearTarea.Click += new System.EventHandler(this.ewbtCrearTarea_Click);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(770, 161);
            this.ewpanel2.TabIndex = 2;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.txtAsientoPredefinidoDesdeHasta1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.txtFechaDesdeHasta1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewlabel1, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(770, 161);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // txtAsientoPredefinidoDesdeHasta1
            // 
            this.txtAsientoPredefinidoDesdeHasta1._AnchoFijoFiltros = false;
            this.txtAsientoPredefinidoDesdeHasta1._ColorActivo = System.Drawing.Color.FromArgb(220, 255, 220);
            this.txtAsientoPredefinidoDesdeHasta1._ColorBase = System.Drawing.Color.White;
            this.txtAsientoPredefinidoDesdeHasta1._ColorFuenteActivo = System.Drawing.SystemColors.ControlText;
            this.txtAsientoPredefinidoDesdeHasta1._ColorFuenteBase = System.Drawing.SystemColors.ControlText;
            this.txtAsientoPredefinidoDesdeHasta1._Descripcion = "txtAsientoPredefinidoDesdeHasta";
            this.txtAsientoPredefinidoDesdeHasta1._DescripcionFiltroReport = "Asientos predef.";
            this.txtAsientoPredefinidoDesdeHasta1._FiltroRelacionado = null;
            this.txtAsientoPredefinidoDesdeHasta1._Lista = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAsientoPredefinidoDesdeHasta1._Lista")));
            this.txtAsientoPredefinidoDesdeHasta1._ModoVisual = brinoria.txtbox.Clases.ewFiltro.ModoVisual.None;
            this.txtAsientoPredefinidoDesdeHasta1._OcultarLineaInferior = false;
            this.txtAsientoPredefinidoDesdeHasta1._TituloFiltro = "Asientos predef.";
            this.txtAsientoPredefinidoDesdeHasta1._Todos = true;
            this.txtAsientoPredefinidoDesdeHasta1._ToolTip = null;
            this.txtAsientoPredefinidoDesdeHasta1._TooltipText = "Permite acotar los datos que se van a procesar";
            this.txtAsientoPredefinidoDesdeHasta1._UsarColorEnFiltrosActivos = true;
            this.txtAsientoPredefinidoDesdeHasta1._VariableFiltro = "AsientoPredefinido";
            this.txtAsientoPredefinidoDesdeHasta1.BackColor = System.Drawing.Color.White;
            this.txtAsientoPredefinidoDesdeHasta1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAsientoPredefinidoDesdeHasta1.Location = new System.Drawing.Point(0, 94);
            this.txtAsientoPredefinidoDesdeHasta1.Margin = new System.Windows.Forms.Padding(0);
            this.txtAsientoPredefinidoDesdeHasta1.Name = "txtAsientoPredefinidoDesdeHasta1";
            this.txtAsientoPredefinidoDesdeHasta1.Size = new System.Drawing.Size(770, 69);
            this.txtAsientoPredefinidoDesdeHasta1.TabIndex = 2;
            // 
            // txtFechaDesdeHasta1
            // 
            this.txtFechaDesdeHasta1._AnchoFijoFiltros = false;
            this.txtFechaDesdeHasta1._ColorActivo = System.Drawing.Color.FromArgb(220, 255, 220);
            this.txtFechaDesdeHasta1._ColorBase = System.Drawing.Color.FromArgb(240, 240, 240);
            this.txtFechaDesdeHasta1._ColorFuenteActivo = System.Drawing.SystemColors.ControlText;
            this.txtFechaDesdeHasta1._ColorFuenteBase = System.Drawing.SystemColors.ControlText;
            this.txtFechaDesdeHasta1._Descripcion = "txtFechaDesdeHasta";
            this.txtFechaDesdeHasta1._DescripcionFiltroReport = "Fechas";
            this.txtFechaDesdeHasta1._Desde = "09/02/2017";
            this.txtFechaDesdeHasta1._FiltroRelacionado = null;
            this.txtFechaDesdeHasta1._Hasta = "09/02/2017";
            this.txtFechaDesdeHasta1._Lista = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFechaDesdeHasta1._Lista")));
            this.txtFechaDesdeHasta1._ModoVisual = brinoria.txtbox.Clases.ewFiltro.ModoVisual.None;
            this.txtFechaDesdeHasta1._MostrarCheckTodos = false;
            this.txtFechaDesdeHasta1._TituloFiltro = "Fechas";
            this.txtFechaDesdeHasta1._Todos = false;
            this.txtFechaDesdeHasta1._ToolTip = null;
            this.txtFechaDesdeHasta1._TooltipText = "Permite acotar los datos que se van a procesar";
            this.txtFechaDesdeHasta1._UsarColorEnFiltrosActivos = true;
            this.txtFechaDesdeHasta1._VariableFiltro = "Fecha";
            this.txtFechaDesdeHasta1.BackColor = System.Drawing.Color.FromArgb(220, 255, 220);
            this.txtFechaDesdeHasta1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFechaDesdeHasta1.EsMultiejercicio = false;
            this.txtFechaDesdeHasta1.Location = new System.Drawing.Point(3, 29);
            this.txtFechaDesdeHasta1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFechaDesdeHasta1.Name = "txtFechaDesdeHasta1";
            this.txtFechaDesdeHasta1.Size = new System.Drawing.Size(764, 61);
            this.txtFechaDesdeHasta1.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(3, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(764, 25);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Ejecución de tareas programadas";
            // 
            // frmAsientosPredefinidosTareaProgramada
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 231);
            this.Controls.Add(this.ewtablelayoutpanelGeneral);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAsientosPredefinidosTareaProgramada";
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            this.Text = "Tareas programadas";
            this.Controls.SetChildIndex(this.ewtablelayoutpanelGeneral, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanelGeneral.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelGeneral;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewbutton ewbtCrearTarea;
        private brinoria.txtbox.UserControls.txtAsientoPredefinidoDesdeHasta txtAsientoPredefinidoDesdeHasta1;
        private brinoria.txtbox.UserControls.txtFechaDesdeHasta txtFechaDesdeHasta1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
