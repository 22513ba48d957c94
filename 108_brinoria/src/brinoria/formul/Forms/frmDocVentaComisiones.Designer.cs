namespace brinoria.formul.Forms
{
    partial class frmDocVentaComisiones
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocVentaComisiones));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.btRecalcularComisiones = new brinoria.objetos.ewbutton();
            this.btRecalcularCostes = new brinoria.objetos.ewbutton();
            this.btCaracVendedor = new brinoria.objetos.ewbutton();
            this.txtComision = new brinoria.objetos.ewtextbox();
            this.ewlabelComision = new brinoria.objetos.ewlabel();
            this.ewlabelBeneficio = new brinoria.objetos.ewlabel();
            this.txtBeneficio = new brinoria.objetos.ewtextbox();
            this.btComisiones = new brinoria.objetos.ewbutton();
            this.btImprimir1 = new brinoria.botones.Clases.btImprimir();
            this.ewPanelComisiones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelVendedor = new brinoria.objetos.ewpanel();
            this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
            this.ewlabelVendedor = new brinoria.objetos.ewlabel();
            this.ewpanelTarifa = new brinoria.objetos.ewpanel();
            this.txtTarifa = new brinoria.txtbox.UserControls.txtTarifa();
            this.ewlabelTarifa = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.ewPanelComisiones.SuspendLayout();
            this.ewpanelVendedor.SuspendLayout();
            this.ewpanelTarifa.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(945, 445);
            this.btSalir1.TabIndex = 13;
            // 
            // ewgridDatos
            // 
            this.ewgridDatos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.AllowUserToAddRows = false;
            this.ewgridDatos.AllowUserToDeleteRows = false;
            this.ewgridDatos.AllowUserToResizeRows = false;
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.EnableHeadersVisualStyles = false;
            this.ewgridDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(11, 117);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.RowHeadersVisible = false;
            this.ewgridDatos.Size = new System.Drawing.Size(1022, 275);
            this.ewgridDatos.TabIndex = 3;
            this.ewgridDatos.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgridDatos_CellValueChanged);
            // 
            // btRecalcularComisiones
            // 
            this.btRecalcularComisiones._Tooltip = "";
            this.btRecalcularComisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRecalcularComisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRecalcularComisiones.Location = new System.Drawing.Point(108, 445);
            this.btRecalcularComisiones.Name = "btRecalcularComisiones";
            this.btRecalcularComisiones.Size = new System.Drawing.Size(147, 44);
            this.btRecalcularComisiones.TabIndex = 9;
            this.btRecalcularComisiones.Text = "Recalcular co&misiones";
            this.btRecalcularComisiones.UseVisualStyleBackColor = true;
            this.btRecalcularComisiones.Click += new System.EventHandler(this.btRecalcularComisiones_Click);
            // 
            // btRecalcularCostes
            // 
            this.btRecalcularCostes._Tooltip = "";
            this.btRecalcularCostes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRecalcularCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRecalcularCostes.Location = new System.Drawing.Point(427, 445);
            this.btRecalcularCostes.Name = "btRecalcularCostes";
            this.btRecalcularCostes.Size = new System.Drawing.Size(125, 44);
            this.btRecalcularCostes.TabIndex = 11;
            this.btRecalcularCostes.Text = "Recalcular c&ostes";
            this.btRecalcularCostes.UseVisualStyleBackColor = true;
            this.btRecalcularCostes.Click += new System.EventHandler(this.btRecalcularCostes_Click);
            // 
            // btCaracVendedor
            // 
            this.btCaracVendedor._Tooltip = "";
            this.btCaracVendedor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCaracVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btCaracVendedor.Location = new System.Drawing.Point(261, 445);
            this.btCaracVendedor.Name = "btCaracVendedor";
            this.btCaracVendedor.Size = new System.Drawing.Size(160, 44);
            this.btCaracVendedor.TabIndex = 10;
            this.btCaracVendedor.Text = "Carac&terísticas comisión";
            this.btCaracVendedor.UseVisualStyleBackColor = true;
            this.btCaracVendedor.Click += new System.EventHandler(this.btCaracVendedor_Click);
            // 
            // txtComision
            // 
            this.txtComision._CanChangeStyle = false;
            this.txtComision._NoMostrarTecladoTactil = false;
            this.txtComision._PasswordChar = '\0';
            this.txtComision._SoloNumeros = false;
            this.txtComision._Tactil_Teclat_Numeric = false;
            this.txtComision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComision.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtComision.Location = new System.Drawing.Point(576, 407);
            this.txtComision.Name = "txtComision";
            this.txtComision.Size = new System.Drawing.Size(120, 24);
            this.txtComision.TabIndex = 5;
            this.txtComision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelComision
            // 
            this.ewlabelComision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelComision.AutoSize = true;
            this.ewlabelComision.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelComision.Location = new System.Drawing.Point(387, 410);
            this.ewlabelComision.Name = "ewlabelComision";
            this.ewlabelComision.Size = new System.Drawing.Size(157, 17);
            this.ewlabelComision.TabIndex = 4;
            this.ewlabelComision.Text = "Comisión por documento";
            // 
            // ewlabelBeneficio
            // 
            this.ewlabelBeneficio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelBeneficio.AutoSize = true;
            this.ewlabelBeneficio.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelBeneficio.Location = new System.Drawing.Point(727, 410);
            this.ewlabelBeneficio.Name = "ewlabelBeneficio";
            this.ewlabelBeneficio.Size = new System.Drawing.Size(155, 17);
            this.ewlabelBeneficio.TabIndex = 6;
            this.ewlabelBeneficio.Text = "Beneficio por documento";
            // 
            // txtBeneficio
            // 
            this.txtBeneficio._CanChangeStyle = false;
            this.txtBeneficio._NoMostrarTecladoTactil = false;
            this.txtBeneficio._PasswordChar = '\0';
            this.txtBeneficio._SoloNumeros = false;
            this.txtBeneficio._Tactil_Teclat_Numeric = false;
            this.txtBeneficio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBeneficio.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBeneficio.Location = new System.Drawing.Point(915, 407);
            this.txtBeneficio.Name = "txtBeneficio";
            this.txtBeneficio.Size = new System.Drawing.Size(120, 24);
            this.txtBeneficio.TabIndex = 7;
            this.txtBeneficio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btComisiones
            // 
            this.btComisiones._Tooltip = "";
            this.btComisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btComisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btComisiones.Location = new System.Drawing.Point(11, 445);
            this.btComisiones.Name = "btComisiones";
            this.btComisiones.Size = new System.Drawing.Size(91, 44);
            this.btComisiones.TabIndex = 8;
            this.btComisiones.Text = "Comisiones";
            this.btComisiones.UseVisualStyleBackColor = true;
            this.btComisiones.Click += new System.EventHandler(this.btComisiones_Click);
            // 
            // btImprimir1
            // 
            this.btImprimir1._DataTable = null;
            this.btImprimir1._FieldNameOnAutosizeForze = "";
            this.btImprimir1._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._Filtros")));
            this.btImprimir1._FiltrosNormales = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir1._FiltrosNormales")));
            this.btImprimir1._PathFolder = "";
            this.btImprimir1._Printer = "";
            this.btImprimir1._Report = "list_comisiones_doc.report";
            this.btImprimir1._ReportName = "";
            this.btImprimir1._SetFieldRandomBackColor = false;
            this.btImprimir1._TipoAccion = null;
            this.btImprimir1._TipoEtiqueta = null;
            this.btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Informe;
            this.btImprimir1._Title = "";
            this.btImprimir1._TitlePreview = "";
            this.btImprimir1._Tooltip = "";
            this.btImprimir1._WorksWithDivisa = false;
            this.btImprimir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir1.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir1.Image")));
            this.btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir1.Location = new System.Drawing.Point(843, 445);
            this.btImprimir1.Name = "btImprimir1";
            this.btImprimir1.Size = new System.Drawing.Size(96, 44);
            this.btImprimir1.TabIndex = 12;
            this.btImprimir1.Text = "Imprimir";
            this.btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir1.UseVisualStyleBackColor = true;
            this.btImprimir1._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir1__Click_Before);
            // 
            // ewPanelComisiones
            // 
            // 
            // ewPanelComisiones._Panel
            // 
            this.ewPanelComisiones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelComisiones._Panel.Name = "_Panel";
            this.ewPanelComisiones._Panel.Size = new System.Drawing.Size(200, 113);
            this.ewPanelComisiones._Panel.TabIndex = 1;
            this.ewPanelComisiones._Titulo = "Comisiones";
            this.ewPanelComisiones.AllowDrop = true;
            this.ewPanelComisiones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelComisiones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelComisiones.Location = new System.Drawing.Point(11, 9);
            this.ewPanelComisiones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelComisiones.Name = "ewPanelComisiones";
            this.ewPanelComisiones.Size = new System.Drawing.Size(1024, 29);
            this.ewPanelComisiones.TabIndex = 0;
            this.ewPanelComisiones.TabStop = false;
            // 
            // ewpanelVendedor
            // 
            this.ewpanelVendedor.AutoSize = true;
            this.ewpanelVendedor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelVendedor.Controls.Add(this.txtVendedor);
            this.ewpanelVendedor.Controls.Add(this.ewlabelVendedor);
            this.ewpanelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelVendedor.Location = new System.Drawing.Point(18, 41);
            this.ewpanelVendedor.Name = "ewpanelVendedor";
            this.ewpanelVendedor.Size = new System.Drawing.Size(972, 32);
            this.ewpanelVendedor.TabIndex = 1;
            // 
            // txtVendedor
            // 
            this.txtVendedor._Alto_Despleg_Combo = 106;
            this.txtVendedor._Ancho_Despleg_Combo = 197;
            this.txtVendedor._Autoload_Mante_FirstValue = false;
            this.txtVendedor._Browser_Campo_Predet = "NOMBRE";
            this.txtVendedor._Browser_Campos = "CODIGO,NOMBRE";
            this.txtVendedor._Browser_Clave = "CODIGO";
            this.txtVendedor._Browser_Database = "GESTION";
            this.txtVendedor._Browser_Tabla = "VENDEDOR";
            this.txtVendedor._Browser_Titulo = "Listado de vendedores";
            this.txtVendedor._Browser_Titulos_Campos = "Código,Nombre";
            this.txtVendedor._CaracterAncho = ' ';
            this.txtVendedor._Clave = "CODIGO";
            this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtVendedor._Database = "GESTION";
            this.txtVendedor._Documento = null;
            this.txtVendedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor._Imagen = "FOTO";
            this.txtVendedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedor._ListaTodosCodigos")));
            this.txtVendedor._Mante = "VENDEDOR";
            this.txtVendedor._Mensaje_No_Existe = "El código de vendedor no existe";
            this.txtVendedor._Mostrar_Mensaje = true;
            this.txtVendedor._Nombre = "NOMBRE";
            this.txtVendedor._Relleno = '0';
            this.txtVendedor._Tabla = "VENDEDOR";
            this.txtVendedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtVendedor._Valor_Vacio = true;
            this.txtVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor.Location = new System.Drawing.Point(170, 5);
            this.txtVendedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(800, 25);
            this.txtVendedor.TabIndex = 1;
            // 
            // ewlabelVendedor
            // 
            this.ewlabelVendedor.AutoSize = true;
            this.ewlabelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelVendedor.Location = new System.Drawing.Point(30, 8);
            this.ewlabelVendedor.Name = "ewlabelVendedor";
            this.ewlabelVendedor.Size = new System.Drawing.Size(69, 17);
            this.ewlabelVendedor.TabIndex = 0;
            this.ewlabelVendedor.Text = "Vendedor:";
            // 
            // ewpanelTarifa
            // 
            this.ewpanelTarifa.AutoSize = true;
            this.ewpanelTarifa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTarifa.Controls.Add(this.txtTarifa);
            this.ewpanelTarifa.Controls.Add(this.ewlabelTarifa);
            this.ewpanelTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTarifa.Location = new System.Drawing.Point(18, 79);
            this.ewpanelTarifa.Name = "ewpanelTarifa";
            this.ewpanelTarifa.Size = new System.Drawing.Size(972, 32);
            this.ewpanelTarifa.TabIndex = 2;
            // 
            // txtTarifa
            // 
            this.txtTarifa._Alto_Despleg_Combo = 106;
            this.txtTarifa._Ancho_Despleg_Combo = 197;
            this.txtTarifa._Autoload_Mante_FirstValue = false;
            this.txtTarifa._Browser_Campo_Predet = "NOMBRE";
            this.txtTarifa._Browser_Campos = "CODIGO,NOMBRE";
            this.txtTarifa._Browser_Clave = "CODIGO";
            this.txtTarifa._Browser_Database = "GESTION";
            this.txtTarifa._Browser_Tabla = "TARIFAS";
            this.txtTarifa._Browser_Titulo = "Listado de tarifas";
            this.txtTarifa._Browser_Titulos_Campos = "Código,Nombre";
            this.txtTarifa._CaracterAncho = ' ';
            this.txtTarifa._Clave = "CODIGO";
            this.txtTarifa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTarifa._Database = "GESTION";
            this.txtTarifa._Documento = null;
            this.txtTarifa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTarifa._ListaTodosCodigos")));
            this.txtTarifa._Mante = "TARIFAS1";
            this.txtTarifa._Mensaje_No_Existe = "El código de la tarifa no existe";
            this.txtTarifa._Mostrar_Mensaje = true;
            this.txtTarifa._Nombre = "NOMBRE";
            this.txtTarifa._Relleno = '0';
            this.txtTarifa._Tabla = "TARIFAS";
            this.txtTarifa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTarifa._Valor_Vacio = true;
            this.txtTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTarifa.Location = new System.Drawing.Point(170, 5);
            this.txtTarifa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTarifa.Name = "txtTarifa";
            this.txtTarifa.Size = new System.Drawing.Size(800, 25);
            this.txtTarifa.TabIndex = 1;
            // 
            // ewlabelTarifa
            // 
            this.ewlabelTarifa.AutoSize = true;
            this.ewlabelTarifa.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelTarifa.Location = new System.Drawing.Point(30, 8);
            this.ewlabelTarifa.Name = "ewlabelTarifa";
            this.ewlabelTarifa.Size = new System.Drawing.Size(44, 17);
            this.ewlabelTarifa.TabIndex = 0;
            this.ewlabelTarifa.Text = "Tarifa:";
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmDocVentaComisiones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1046, 497);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.ewPanelComisiones);
            this.Controls.Add(this.ewpanelTarifa);
            this.Controls.Add(this.ewpanelVendedor);
            this.Controls.Add(this.btImprimir1);
            this.Controls.Add(this.ewlabelBeneficio);
            this.Controls.Add(this.btComisiones);
            this.Controls.Add(this.txtBeneficio);
            this.Controls.Add(this.ewlabelComision);
            this.Controls.Add(this.txtComision);
            this.Controls.Add(this.btCaracVendedor);
            this.Controls.Add(this.btRecalcularCostes);
            this.Controls.Add(this.btRecalcularComisiones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MinimumSize = new System.Drawing.Size(1052, 477);
            this.Name = "frmDocVentaComisiones";
            this.Text = "Comisiones del documento";
            this.Shown += new System.EventHandler(this.frmDocVentaComisiones_Shown);
            this.Controls.SetChildIndex(this.btRecalcularComisiones, 0);
            this.Controls.SetChildIndex(this.btRecalcularCostes, 0);
            this.Controls.SetChildIndex(this.btCaracVendedor, 0);
            this.Controls.SetChildIndex(this.txtComision, 0);
            this.Controls.SetChildIndex(this.ewlabelComision, 0);
            this.Controls.SetChildIndex(this.txtBeneficio, 0);
            this.Controls.SetChildIndex(this.btComisiones, 0);
            this.Controls.SetChildIndex(this.ewlabelBeneficio, 0);
            this.Controls.SetChildIndex(this.btImprimir1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewpanelVendedor, 0);
            this.Controls.SetChildIndex(this.ewpanelTarifa, 0);
            this.Controls.SetChildIndex(this.ewPanelComisiones, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.ewPanelComisiones.ResumeLayout(false);
            this.ewpanelVendedor.ResumeLayout(false);
            this.ewpanelVendedor.PerformLayout();
            this.ewpanelTarifa.ResumeLayout(false);
            this.ewpanelTarifa.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private brinoria.objetos.ewgrid ewgridDatos;
        private brinoria.objetos.ewbutton btRecalcularComisiones;
        private brinoria.objetos.ewbutton btRecalcularCostes;
        private brinoria.objetos.ewbutton btCaracVendedor;
        private brinoria.objetos.ewtextbox txtComision;
        private brinoria.objetos.ewlabel ewlabelComision;
        private brinoria.objetos.ewlabel ewlabelBeneficio;
        private brinoria.objetos.ewtextbox txtBeneficio;
        private brinoria.objetos.ewbutton btComisiones;
        private brinoria.botones.Clases.btImprimir btImprimir1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelComisiones;
        private brinoria.objetos.ewpanel ewpanelVendedor;
        private brinoria.txtbox.UserControls.txtVendedor txtVendedor;
        private brinoria.objetos.ewlabel ewlabelVendedor;
        private brinoria.objetos.ewpanel ewpanelTarifa;
        private brinoria.txtbox.UserControls.txtTarifa txtTarifa;
        private brinoria.objetos.ewlabel ewlabelTarifa;
    }
}
