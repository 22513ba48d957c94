namespace brinoria.cliente.UserControls
{
    partial class FacturaEAsistenteCertificado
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacturaEAsistenteCertificado));
            this.ewtablelayoutpanel4 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewPanelCertificado = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.cmbCertificados = new brinoria.objetos.ewcombobox();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewLabelDesc1 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelPlantilla = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewtxtcodlabelFactElePlantilla = new brinoria.txtbox.UserControls.txtPleFact();
            this.ewlabel105 = new brinoria.objetos.ewlabel();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this._Panel = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel4.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewPanelCertificado.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelPlantilla.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewtablelayoutpanel4
            // 
            this.ewtablelayoutpanel4.ColumnCount = 1;
            this.ewtablelayoutpanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel4.Controls.Add(this.ewpanel4, 0, 0);
            this.ewtablelayoutpanel4.Controls.Add(this.ewPanelCertificado, 0, 1);
            this.ewtablelayoutpanel4.Controls.Add(this.ewPanelPlantilla, 0, 2);
            this.ewtablelayoutpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel4.Name = "ewtablelayoutpanel4";
            this.ewtablelayoutpanel4.RowCount = 3;
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel4.Size = new System.Drawing.Size(773, 553);
            this.ewtablelayoutpanel4.TabIndex = 4;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewLabelConf);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(773, 80);
            this.ewpanel4.TabIndex = 2;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(178, 32);
            this.ewLabelConf.TabIndex = 6;
            this.ewLabelConf.Text = "Configuración";
            // 
            // ewPanelCertificado
            // 
            this.ewPanelCertificado.Controls.Add(this.ewtablelayoutpanel2);
            this.ewPanelCertificado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelCertificado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCertificado.Location = new System.Drawing.Point(0, 80);
            this.ewPanelCertificado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCertificado.Name = "ewPanelCertificado";
            this.ewPanelCertificado.Size = new System.Drawing.Size(773, 184);
            this.ewPanelCertificado.TabIndex = 0;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel6, 0, 2);
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel5, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 3;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(773, 184);
            this.ewtablelayoutpanel2.TabIndex = 2;
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewlabel2);
            this.ewpanel6.Controls.Add(this.cmbCertificados);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 105);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(773, 79);
            this.ewpanel6.TabIndex = 2;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(6, 17);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(129, 17);
            this.ewlabel2.TabIndex = 9;
            this.ewlabel2.Text = "Certificado personal:";
            // 
            // cmbCertificados
            // 
            this.cmbCertificados._DescripcionError = "";
            this.cmbCertificados._DescripcionOpcional = null;
            this.cmbCertificados._EditMode = false;
            this.cmbCertificados._ErrorValidation = false;
            this.cmbCertificados._EsOpcionalConfigUser = false;
            this.cmbCertificados._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbCertificados._PermitirConfigUser = true;
            this.cmbCertificados._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbCertificados._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbCertificados._UsuarioPermiteConfigUser = false;
            this.cmbCertificados.BackColor = System.Drawing.SystemColors.Window;
            this.cmbCertificados.DropDownWidth = 499;
            this.cmbCertificados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbCertificados.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbCertificados.FormattingEnabled = true;
            this.cmbCertificados.Location = new System.Drawing.Point(141, 14);
            this.cmbCertificados.Name = "cmbCertificados";
            this.cmbCertificados.Size = new System.Drawing.Size(590, 24);
            this.cmbCertificados.TabIndex = 7;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewLabelDesc1);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 26);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(773, 79);
            this.ewpanel5.TabIndex = 1;
            // 
            // ewLabelDesc1
            // 
            this.ewLabelDesc1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc1.Location = new System.Drawing.Point(6, 8);
            this.ewLabelDesc1.Name = "ewLabelDesc1";
            this.ewLabelDesc1.Size = new System.Drawing.Size(742, 59);
            this.ewLabelDesc1.TabIndex = 7;
            this.ewLabelDesc1.Text = "Seleccione certificado para generar factura electrónica. \r\nEl certificado elegido se guardará en la configuración de empresa apartado ‘Factura electrónica’ dentro de ‘Configuración propia’.";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(773, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Configuración propia";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(773, 26);
            this.ewPanelTitulo1.TabIndex = 3;
            // 
            // ewPanelPlantilla
            // 
            this.ewPanelPlantilla.Controls.Add(this.ewtablelayoutpanel3);
            this.ewPanelPlantilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPlantilla.Location = new System.Drawing.Point(0, 264);
            this.ewPanelPlantilla.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPlantilla.Name = "ewPanelPlantilla";
            this.ewPanelPlantilla.Size = new System.Drawing.Size(773, 289);
            this.ewPanelPlantilla.TabIndex = 1;
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelTitulo2, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel8, 0, 2);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel7, 0, 1);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 3;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(773, 289);
            this.ewtablelayoutpanel3.TabIndex = 3;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(773, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Plantilla";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(773, 26);
            this.ewPanelTitulo2.TabIndex = 4;
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.ewtxtcodlabelFactElePlantilla);
            this.ewpanel8.Controls.Add(this.ewlabel105);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 83);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(773, 206);
            this.ewpanel8.TabIndex = 2;
            // 
            // ewtxtcodlabelFactElePlantilla
            // 
            this.ewtxtcodlabelFactElePlantilla._Alto_Despleg_Combo = 106;
            this.ewtxtcodlabelFactElePlantilla._Ancho_Despleg_Combo = 197;
            this.ewtxtcodlabelFactElePlantilla._AnchoCombo = 0;
            this.ewtxtcodlabelFactElePlantilla._Autoload_Mante_FirstValue = false;
            this.ewtxtcodlabelFactElePlantilla._Browser_Campo_Predet = "nombre";
            this.ewtxtcodlabelFactElePlantilla._Browser_Campos = "codigo,nombre";
            this.ewtxtcodlabelFactElePlantilla._Browser_Clave = "CODIGO";
            this.ewtxtcodlabelFactElePlantilla._Browser_Database = "comunes";
            this.ewtxtcodlabelFactElePlantilla._Browser_Tabla = "plefact_c";
            this.ewtxtcodlabelFactElePlantilla._Browser_Titulo = "Plantillas de factura electrónica";
            this.ewtxtcodlabelFactElePlantilla._Browser_Titulos_Campos = "Código,Nombre";
            this.ewtxtcodlabelFactElePlantilla._CaracterAncho = ' ';
            this.ewtxtcodlabelFactElePlantilla._Clave = "codigo";
            this.ewtxtcodlabelFactElePlantilla._Consultar_Usuario_Seleccion_Multiple = true;
            this.ewtxtcodlabelFactElePlantilla._CrearManteSiCodigoNoExiste = true;
            this.ewtxtcodlabelFactElePlantilla._Database = "comunes";
            this.ewtxtcodlabelFactElePlantilla._DescripcionError = "";
            this.ewtxtcodlabelFactElePlantilla._DescripcionOpcional = null;
            this.ewtxtcodlabelFactElePlantilla._EditMode = false;
            this.ewtxtcodlabelFactElePlantilla._EsOpcionalConfigUser = false;
            this.ewtxtcodlabelFactElePlantilla._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtcodlabelFactElePlantilla._Len = 10;
            this.ewtxtcodlabelFactElePlantilla._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("ewtxtcodlabelFactElePlantilla._ListaTodosCodigos")));
            this.ewtxtcodlabelFactElePlantilla._Mante = "PLEFACT";
            this.ewtxtcodlabelFactElePlantilla._MensajeNoSePuedeCrear = "El código no es válido.";
            this.ewtxtcodlabelFactElePlantilla._Mostrar_Mensaje = true;
            this.ewtxtcodlabelFactElePlantilla._PermitirConfigUser = true;
            this.ewtxtcodlabelFactElePlantilla._PermitirFiltradoAutomaticoTextoParcial = true;
            this.ewtxtcodlabelFactElePlantilla._Tabla = "plefact_c";
            this.ewtxtcodlabelFactElePlantilla._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.ewtxtcodlabelFactElePlantilla._UsuarioPermiteConfigUser = false;
            this.ewtxtcodlabelFactElePlantilla.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtcodlabelFactElePlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtcodlabelFactElePlantilla.Location = new System.Drawing.Point(141, 18);
            this.ewtxtcodlabelFactElePlantilla.Margin = new System.Windows.Forms.Padding(2);
            this.ewtxtcodlabelFactElePlantilla.Name = "ewtxtcodlabelFactElePlantilla";
            this.ewtxtcodlabelFactElePlantilla.Size = new System.Drawing.Size(488, 25);
            this.ewtxtcodlabelFactElePlantilla.TabIndex = 9;
            this.ewtxtcodlabelFactElePlantilla._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.ewtxtcodlabelFactElePlantilla__Codigo_Cambiado);
            // 
            // ewlabel105
            // 
            this.ewlabel105._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel105.AutoSize = true;
            this.ewlabel105.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel105.Location = new System.Drawing.Point(6, 22);
            this.ewlabel105.Name = "ewlabel105";
            this.ewlabel105.Size = new System.Drawing.Size(54, 17);
            this.ewlabel105.TabIndex = 8;
            this.ewlabel105.Text = "Código:";
            // 
            // ewpanel7
            // 
            this.ewpanel7.AutoSize = true;
            this.ewpanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel7.Controls.Add(this.ewlabel1);
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 26);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Size = new System.Drawing.Size(751, 57);
            this.ewpanel7.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(6, 13);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(742, 44);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "No está informada la plantilla en la ficha del cliente ni en el mantenimiento de empresa. Seleccione una plantilla para generar factura electrónica. ";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(304, 188);
            this._Panel.TabIndex = 1;
            // 
            // FacturaEAsistenteCertificado
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel4);
            this.Name = "FacturaEAsistenteCertificado";
            this.Size = new System.Drawing.Size(773, 553);
            this.ewtablelayoutpanel4.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewPanelCertificado.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelPlantilla.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel3.PerformLayout();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewpanel7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelDesc1;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewcombobox cmbCertificados;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel3;
        private brinoria.objetos.ewpanel ewpanel8;
        private brinoria.objetos.ewpanel ewpanel7;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel4;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewpanel ewPanelCertificado;
        private brinoria.objetos.ewpanel ewPanelPlantilla;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel _Panel;
        private brinoria.txtbox.UserControls.txtPleFact ewtxtcodlabelFactElePlantilla;
        private brinoria.objetos.ewlabel ewlabel105;
        private brinoria.objetos.ewlabel ewlabel2;
    }
}
