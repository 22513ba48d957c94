namespace brinoria.formul.Forms
{
    partial class frmTraspasarAlbEmp
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewgrid ewgridResultados;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewtextbox ewtbTotalAlbaran;
        private brinoria.objetos.ewtextbox ewtbTotalTraspaso;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private System.Windows.Forms.ContextMenuStrip ctMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmSelectAll;
        private brinoria.txtbox.UserControls.txtEmpresa txtEmpresa;
        private System.Windows.Forms.ToolStripMenuItem tsmSelectComentarios;
        private System.Windows.Forms.ToolStripMenuItem tsmSelectArticulos;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmVerSeries;
        private System.Windows.Forms.ToolStripMenuItem tsmVerLotes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private brinoria.objetos.ewtextbox txtPassword;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        public brinoria.objetos.ewcheckbox _TraspasarPortes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTraspasarAlbEmp));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtPassword = new brinoria.objetos.ewtextbox();
            this.txtEmpresa = new brinoria.txtbox.UserControls.txtEmpresa();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this._TraspasarPortes = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewgridResultados = new brinoria.objetos.ewgrid();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtbTotalAlbaran = new brinoria.objetos.ewtextbox();
            this.ewtbTotalTraspaso = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ctMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmVerSeries = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmVerLotes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSelectComentarios = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSelectArticulos = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).BeginInit();
            this.ctMenuStrip.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(1032, 680);
            this.btDocCancelar1.Click += new System.EventHandler(this.BtDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(338, 224);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(914, 680);
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
            // 
            // txtPassword
            // 
            this.txtPassword._CanChangeStyle = false;
            this.txtPassword._NoMostrarTecladoTactil = false;
            this.txtPassword._PasswordChar = '*';
            this.txtPassword._SoloNumeros = false;
            this.txtPassword._Tactil_Teclat_Numeric = false;
            this.txtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPassword.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtPassword.Location = new System.Drawing.Point(3, 3);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(84, 25);
            this.txtPassword.TabIndex = 13;
            this.txtPassword.Visible = false;
            // 
            // txtEmpresa
            // 
            this.txtEmpresa._Alto_Despleg_Combo = 106;
            this.txtEmpresa._Ancho_Despleg_Combo = 292;
            this.txtEmpresa._Autoload_Mante_FirstValue = false;
            this.txtEmpresa._Browser_Campo_Predet = "codigo";
            this.txtEmpresa._Browser_Campos = "codigo,nombre";
            this.txtEmpresa._Browser_Clave = "codigo";
            this.txtEmpresa._Browser_Database = "gestion";
            this.txtEmpresa._Browser_Tabla = "empresa";
            this.txtEmpresa._Browser_Titulo = "Listado de empresas";
            this.txtEmpresa._Browser_Titulos_Campos = "Código,Nombre";
            this.txtEmpresa._CaracterAncho = ' ';
            this.txtEmpresa._Clave = "codigo";
            this.txtEmpresa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEmpresa._Database = "gestion";
            this.txtEmpresa._Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtEmpresa._Len = 2;
            this.txtEmpresa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresa._ListaTodosCodigos")));
            this.txtEmpresa._Mensaje_No_Existe = "El código de la empresa no existe";
            this.txtEmpresa._Mostrar_Mante = false;
            this.txtEmpresa._Mostrar_Mensaje = true;
            this.txtEmpresa._Nombre = "codigo";
            this.txtEmpresa._Tabla = "empresa";
            this.txtEmpresa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEmpresa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.txtEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtEmpresa.Location = new System.Drawing.Point(128, 37);
            this.txtEmpresa.Margin = new System.Windows.Forms.Padding(2);
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Size = new System.Drawing.Size(254, 26);
            this.txtEmpresa.TabIndex = 11;
            this.txtEmpresa._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.TxtEmpresa__Codigo_Cambiado);
            // 
            // ewlabel4
            // 
            this.ewlabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel4.Location = new System.Drawing.Point(10, 42);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(113, 17);
            this.ewlabel4.TabIndex = 10;
            this.ewlabel4.Text = "Empresa destino :";
            // 
            // _TraspasarPortes
            // 
            this._TraspasarPortes._GuardarEnSettings = false;
            this._TraspasarPortes._OpcionConfiguracion = "";
            this._TraspasarPortes.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this._TraspasarPortes.Location = new System.Drawing.Point(93, 3);
            this._TraspasarPortes.Name = "_TraspasarPortes";
            this._TraspasarPortes.Size = new System.Drawing.Size(127, 25);
            this._TraspasarPortes.TabIndex = 6;
            this._TraspasarPortes.Text = "Traspasar portes";
            this._TraspasarPortes.UseVisualStyleBackColor = true;
            this._TraspasarPortes.Click += new System.EventHandler(this._TraspasarPortes_Click);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(3, 683);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(3, 10, 3, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(413, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "* Atención, las notas del albarán deberán seleccionarse manualmente";
            this.ewlabel1.Visible = false;
            // 
            // ewgridResultados
            // 
            this.ewgridResultados._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridResultados.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridResultados.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridResultados.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridResultados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridResultados.EnableHeadersVisualStyles = false;
            this.ewgridResultados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridResultados.Location = new System.Drawing.Point(0, 0);
            this.ewgridResultados.Name = "ewgridResultados";
            this.ewgridResultados.RowHeadersVisible = false;
            this.ewgridResultados.Size = new System.Drawing.Size(1144, 483);
            this.ewgridResultados.TabIndex = 5;
            // 
            // ewlabel2
            // 
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 28);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(92, 17);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Total albarán :";
            // 
            // ewtbTotalAlbaran
            // 
            this.ewtbTotalAlbaran._CanChangeStyle = false;
            this.ewtbTotalAlbaran._NoMostrarTecladoTactil = false;
            this.ewtbTotalAlbaran._PasswordChar = '\0';
            this.ewtbTotalAlbaran._SoloNumeros = false;
            this.ewtbTotalAlbaran._Tactil_Teclat_Numeric = false;
            this.ewtbTotalAlbaran.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtbTotalAlbaran.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbTotalAlbaran.Location = new System.Drawing.Point(105, 24);
            this.ewtbTotalAlbaran.Multiline = true;
            this.ewtbTotalAlbaran.Name = "ewtbTotalAlbaran";
            this.ewtbTotalAlbaran.ReadOnly = true;
            this.ewtbTotalAlbaran.Size = new System.Drawing.Size(157, 24);
            this.ewtbTotalAlbaran.TabIndex = 7;
            this.ewtbTotalAlbaran.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtbTotalTraspaso
            // 
            this.ewtbTotalTraspaso._CanChangeStyle = false;
            this.ewtbTotalTraspaso._NoMostrarTecladoTactil = false;
            this.ewtbTotalTraspaso._PasswordChar = '\0';
            this.ewtbTotalTraspaso._SoloNumeros = false;
            this.ewtbTotalTraspaso._Tactil_Teclat_Numeric = false;
            this.ewtbTotalTraspaso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtbTotalTraspaso.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtbTotalTraspaso.Location = new System.Drawing.Point(378, 24);
            this.ewtbTotalTraspaso.Multiline = true;
            this.ewtbTotalTraspaso.Name = "ewtbTotalTraspaso";
            this.ewtbTotalTraspaso.ReadOnly = true;
            this.ewtbTotalTraspaso.Size = new System.Drawing.Size(157, 24);
            this.ewtbTotalTraspaso.TabIndex = 9;
            this.ewtbTotalTraspaso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel3
            // 
            this.ewlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(273, 28);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(99, 17);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Total traspaso :";
            // 
            // ctMenuStrip
            // 
            this.ctMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmVerSeries,
            this.tsmVerLotes,
            this.toolStripSeparator2,
            this.tsmSelectComentarios,
            this.tsmSelectArticulos,
            this.toolStripSeparator1,
            this.tsmSelectAll});
            this.ctMenuStrip.Name = "ctMenuStrip";
            this.ctMenuStrip.Size = new System.Drawing.Size(248, 126);
            // 
            // tsmVerSeries
            // 
            this.tsmVerSeries.Name = "tsmVerSeries";
            this.tsmVerSeries.Size = new System.Drawing.Size(247, 22);
            this.tsmVerSeries.Text = "Ver series";
            // 
            // tsmVerLotes
            // 
            this.tsmVerLotes.Name = "tsmVerLotes";
            this.tsmVerLotes.Size = new System.Drawing.Size(247, 22);
            this.tsmVerLotes.Text = "Ver partidas";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(244, 6);
            // 
            // tsmSelectComentarios
            // 
            this.tsmSelectComentarios.Name = "tsmSelectComentarios";
            this.tsmSelectComentarios.Size = new System.Drawing.Size(247, 22);
            this.tsmSelectComentarios.Text = "Seleccionar líneas de comentario";
            // 
            // tsmSelectArticulos
            // 
            this.tsmSelectArticulos.Name = "tsmSelectArticulos";
            this.tsmSelectArticulos.Size = new System.Drawing.Size(247, 22);
            this.tsmSelectArticulos.Text = "Seleccionar líneas de artículos";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(244, 6);
            // 
            // tsmSelectAll
            // 
            this.tsmSelectAll.Name = "tsmSelectAll";
            this.tsmSelectAll.Size = new System.Drawing.Size(247, 22);
            this.tsmSelectAll.Text = "Seleccionar todas las líneas";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewlabel1, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1164, 733);
            this.ewtablelayoutpanel1.TabIndex = 10;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel3.Controls.Add(this.txtEmpresa);
            this.ewpanel3.Controls.Add(this.ewPanelTitulo1);
            this.ewpanel3.Controls.Add(this.ewlabel4);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanel3.Location = new System.Drawing.Point(10, 10);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(1144, 90);
            this.ewpanel3.TabIndex = 9;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.txtPassword);
            this.ewFlowLayoutPanel1.Controls.Add(this._TraspasarPortes);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(387, 34);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(312, 30);
            this.ewFlowLayoutPanel1.TabIndex = 14;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(1144, 24);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Opciones de traspaso";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(10, 11, 10, 11);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(1144, 24);
            this.ewPanelTitulo1.TabIndex = 5;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewtbTotalAlbaran);
            this.ewpanel2.Controls.Add(this.ewlabel2);
            this.ewpanel2.Controls.Add(this.ewlabel3);
            this.ewpanel2.Controls.Add(this.ewtbTotalTraspaso);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(10, 593);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(1144, 80);
            this.ewpanel2.TabIndex = 9;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewgridResultados);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(10, 110);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(10, 10, 10, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(1144, 483);
            this.ewpanel1.TabIndex = 10;
            // 
            // frmTraspasarAlbEmp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 733);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmTraspasarAlbEmp";
            this.Text = "Traspaso de albaranes entre empresas";
            this.Load += new System.EventHandler(this.frmTraspasarAlbEmp_Load);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridResultados)).EndInit();
            this.ctMenuStrip.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewFlowLayoutPanel1.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
