namespace brinoria.docscompra.Forms
{
    partial class frmGeneradorPagares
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGeneradorPagares));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ewGridPagares = new brinoria.objetos.UserControls.Mantegrid();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewFechaEmision = new brinoria.objetos.ewdate();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.txtBanco1 = new brinoria.txtbox.UserControls.txtBanco();
            this.ewCkPermitirCambiarBanco = new brinoria.objetos.ewcheckbox();
            this.ewChImprimir = new brinoria.objetos.ewcheckbox();
            this.ewTotal = new brinoria.objetos.ewtextbox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(867, 564);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(381, 390);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(742, 564);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ewGridPagares);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 112);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(999, 358);
            this.panel1.TabIndex = 4;
            // 
            // ewGridPagares
            // 
            this.ewGridPagares._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewGridPagares._Anadir_Text = "Añadir";
            this.ewGridPagares._Anadir_Tooltip = "";
            this.ewGridPagares._Anadir_Visible = false;
            this.ewGridPagares._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewGridPagares._Borrar_Text = "Borrar";
            this.ewGridPagares._Borrar_Tooltip = "";
            this.ewGridPagares._Borrar_Visible = false;
            this.ewGridPagares._CurrentCel = null;
            this.ewGridPagares._Insertar_Text = "Insertar";
            this.ewGridPagares._Insertar_Tooltip = "";
            this.ewGridPagares._InsertarConIntro = true;
            this.ewGridPagares._ManteTRel = null;
            this.ewGridPagares._MostrarBrowMante = false;
            this.ewGridPagares._PrintTitle = null;
            this.ewGridPagares._ReadOnly = false;
            this.ewGridPagares._RecuadroVisible = false;
            this.ewGridPagares._Tactil = false;
            this.ewGridPagares._Texto_Borrar_Registro = "";
            this.ewGridPagares.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridPagares.Location = new System.Drawing.Point(10, 10);
            this.ewGridPagares.Name = "ewGridPagares";
            this.ewGridPagares.Size = new System.Drawing.Size(979, 338);
            this.ewGridPagares.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ewPanelTitulo2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ewPanelTitulo1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ewpanel1, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(999, 620);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Opciones";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(999, 26);
            this.ewPanelTitulo2.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ewlabel1);
            this.panel2.Controls.Add(this.ewFechaEmision);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 26);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(999, 60);
            this.panel2.TabIndex = 5;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(14, 21);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(93, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Fecha emisión:";
            // 
            // ewFechaEmision
            // 
            this.ewFechaEmision._ErrorValidation = false;
            this.ewFechaEmision._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaEmision._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewFechaEmision._Intervalo_Ejercicio = false;
            this.ewFechaEmision.CustomFormat = "dd'/'MM'/'yyyy";
            this.ewFechaEmision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFechaEmision.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewFechaEmision.Location = new System.Drawing.Point(116, 18);
            this.ewFechaEmision.Name = "ewFechaEmision";
            this.ewFechaEmision.Size = new System.Drawing.Size(109, 24);
            this.ewFechaEmision.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(999, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Pagarés a generar";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 86);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(999, 26);
            this.ewPanelTitulo1.TabIndex = 6;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.txtBanco1);
            this.ewpanel1.Controls.Add(this.ewCkPermitirCambiarBanco);
            this.ewpanel1.Controls.Add(this.ewChImprimir);
            this.ewpanel1.Controls.Add(this.ewTotal);
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 473);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(993, 74);
            this.ewpanel1.TabIndex = 9;
            // 
            // txtBanco1
            // 
            this.txtBanco1._Alto_Despleg_Combo = 106;
            this.txtBanco1._Ancho_Despleg_Combo = 197;
            this.txtBanco1._AnchoCombo = 0;
            this.txtBanco1._Autoload_Mante_FirstValue = false;
            this.txtBanco1._CaracterAncho = ' ';
            this.txtBanco1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBanco1._CrearManteSiCodigoNoExiste = true;
            this.txtBanco1._DescripcionError = "";
            this.txtBanco1._DescripcionOpcional = null;
            this.txtBanco1._EditMode = false;
            this.txtBanco1._EsOpcionalConfigUser = false;
            this.txtBanco1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBanco1._ListaTodosCodigos")));
            this.txtBanco1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBanco1._Mostrar_Mensaje = true;
            this.txtBanco1._PermitirConfigUser = true;
            this.txtBanco1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBanco1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBanco1._UsuarioPermiteConfigUser = false;
            this.txtBanco1.Enabled = false;
            this.txtBanco1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBanco1.Location = new System.Drawing.Point(229, 39);
            this.txtBanco1.Margin = new System.Windows.Forms.Padding(2);
            this.txtBanco1.Name = "txtBanco1";
            this.txtBanco1.Size = new System.Drawing.Size(305, 25);
            this.txtBanco1.TabIndex = 11;
            this.txtBanco1._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtBanco1__Codigo_Cambiado);
            this.txtBanco1._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.txtBanco1__Codigo_Cambiado_Before_Extended);
            // 
            // ewCkPermitirCambiarBanco
            // 
            this.ewCkPermitirCambiarBanco._DescripcionError = "";
            this.ewCkPermitirCambiarBanco._DescripcionOpcional = null;
            this.ewCkPermitirCambiarBanco._EditMode = false;
            this.ewCkPermitirCambiarBanco._EsOpcionalConfigUser = false;
            this.ewCkPermitirCambiarBanco._GuardarEnSettings = false;
            this.ewCkPermitirCambiarBanco._OpcionConfiguracion = "";
            this.ewCkPermitirCambiarBanco._PermitirConfigUser = true;
            this.ewCkPermitirCambiarBanco._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewCkPermitirCambiarBanco._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewCkPermitirCambiarBanco._UsuarioPermiteConfigUser = false;
            this.ewCkPermitirCambiarBanco.AutoSize = true;
            this.ewCkPermitirCambiarBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkPermitirCambiarBanco.Location = new System.Drawing.Point(12, 41);
            this.ewCkPermitirCambiarBanco.Name = "ewCkPermitirCambiarBanco";
            this.ewCkPermitirCambiarBanco.Size = new System.Drawing.Size(213, 21);
            this.ewCkPermitirCambiarBanco.TabIndex = 10;
            this.ewCkPermitirCambiarBanco.Text = "Permitir modificar cuenta banco";
            this.ewCkPermitirCambiarBanco.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ewCkPermitirCambiarBanco.UseVisualStyleBackColor = true;
            this.ewCkPermitirCambiarBanco.CheckedChanged += new System.EventHandler(this.ewCkPermitirCambiarBanco_CheckedChanged);
            // 
            // ewChImprimir
            // 
            this.ewChImprimir._DescripcionError = "";
            this.ewChImprimir._DescripcionOpcional = null;
            this.ewChImprimir._EditMode = false;
            this.ewChImprimir._EsOpcionalConfigUser = false;
            this.ewChImprimir._GuardarEnSettings = false;
            this.ewChImprimir._OpcionConfiguracion = "";
            this.ewChImprimir._PermitirConfigUser = true;
            this.ewChImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewChImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewChImprimir._UsuarioPermiteConfigUser = false;
            this.ewChImprimir.AutoSize = true;
            this.ewChImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChImprimir.Location = new System.Drawing.Point(12, 12);
            this.ewChImprimir.Name = "ewChImprimir";
            this.ewChImprimir.Size = new System.Drawing.Size(216, 21);
            this.ewChImprimir.TabIndex = 3;
            this.ewChImprimir.Text = "Imprimir los pagarés generados";
            this.ewChImprimir.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.ewChImprimir.UseVisualStyleBackColor = true;
            // 
            // ewTotal
            // 
            this.ewTotal._CanChangeStyle = false;
            this.ewTotal._DescripcionError = "";
            this.ewTotal._DescripcionOpcional = null;
            this.ewTotal._EditMode = false;
            this.ewTotal._ErrorValidation = false;
            this.ewTotal._EsOpcionalConfigUser = false;
            this.ewTotal._NoMostrarTecladoTactil = false;
            this.ewTotal._PasswordChar = '\0';
            this.ewTotal._PermitirConfigUser = true;
            this.ewTotal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTotal._SoloNumeros = false;
            this.ewTotal._Tactil_Teclat_Numeric = false;
            this.ewTotal._Tooltip = "";
            this.ewTotal._UsuarioPermiteConfigUser = false;
            this.ewTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTotal.Location = new System.Drawing.Point(845, 10);
            this.ewTotal.Name = "ewTotal";
            this.ewTotal.ReadOnly = true;
            this.ewTotal.Size = new System.Drawing.Size(139, 24);
            this.ewTotal.TabIndex = 9;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(750, 13);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(91, 17);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Total pagarés:";
            // 
            // frmGeneradorPagares
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(999, 620);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = true;
            this.Name = "frmGeneradorPagares";
            this.Text = "Generador de pagarés de pago";
            this.Load += new System.EventHandler(this.frmGeneradorPagares_Load);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private System.Windows.Forms.Panel panel2;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.Mantegrid ewGridPagares;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewdate ewFechaEmision;
        private brinoria.objetos.ewcheckbox ewChImprimir;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtextbox ewTotal;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtBanco txtBanco1;
        private brinoria.objetos.ewcheckbox ewCkPermitirCambiarBanco;
    }
}
