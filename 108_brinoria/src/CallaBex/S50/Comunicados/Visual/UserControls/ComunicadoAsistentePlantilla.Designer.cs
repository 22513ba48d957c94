namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ComunicadoAsistentePlantilla
    {
        #region Only for Sage Auto generated code: Don't touch it. Use WinForms designer instead.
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
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.configuracionPlantillaComunicado1 = new CallaBex.S50.Comunicados.Visual.UserControls.ConfiguracionPlantillaComunicado();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewCkValidar = new brinoria.objetos.ewcheckbox();
            this.ewCmbTipoEnvio = new brinoria.objetos.ewcombobox();
            this.ewOpcionesEnvioMail = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewcomboImpresora = new brinoria.nortatro.PrinterSelector();
            this.ewlblImpresora = new brinoria.objetos.ewlabel();
            this.ewcombobox2 = new brinoria.objetos.ewcombobox();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewtxtAsunto = new brinoria.objetos.ewtextbox();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.SuspendLayout();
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
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.configuracionPlantillaComunicado1, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 3);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 10);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 5;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(717, 391);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewPanelTitulo1
            // 
            // 
            // _Panel (composite)
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(717, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Envío";
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(717, 26);
            this.ewPanelTitulo1.TabIndex = 2;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // configuracionPlantillaComunicado1
            // 
            this.configuracionPlantillaComunicado1._DesdeListado = false;
            this.configuracionPlantillaComunicado1._ForzarMaximizar = false;
            this.configuracionPlantillaComunicado1._GrupoDestinatarios = null;
            this.configuracionPlantillaComunicado1._IsAsistente = false;
            this.configuracionPlantillaComunicado1._Mante = null;
            this.configuracionPlantillaComunicado1._ReadOnly = false;
            this.configuracionPlantillaComunicado1._ShowButtonFiltros = false;
            this.configuracionPlantillaComunicado1._ShowButtonMaximixar = true;
            this.configuracionPlantillaComunicado1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.configuracionPlantillaComunicado1.Location = new System.Drawing.Point(0, 185);
            this.configuracionPlantillaComunicado1.Margin = new System.Windows.Forms.Padding(0);
            this.configuracionPlantillaComunicado1.Name = "configuracionPlantillaComunicado1";
            this.configuracionPlantillaComunicado1.Size = new System.Drawing.Size(717, 209);
            this.configuracionPlantillaComunicado1.TabIndex = 0;
            // 
            // ewPanelTitulo2
            // 
            // 
            // _Panel (composite)
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(717, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Plantilla";
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 89);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(717, 26);
            this.ewPanelTitulo2.TabIndex = 4;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Controls.Add(this.ewCkValidar);
            this.ewpanel1.Controls.Add(this.ewCmbTipoEnvio);
            this.ewpanel1.Controls.Add(this.ewOpcionesEnvioMail);
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewcomboImpresora);
            this.ewpanel1.Controls.Add(this.ewlblImpresora);
            this.ewpanel1.Controls.Add(this.ewcombobox2);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(717, 63);
            this.ewpanel1.TabIndex = 3;
            // 
            // ewCkValidar
            // 
            this.ewCkValidar._DescripcionError = "";
            this.ewCkValidar._DescripcionOpcional = null;
            this.ewCkValidar._EditMode = false;
            this.ewCkValidar._EsOpcionalConfigUser = false;
            this.ewCkValidar._GuardarEnSettings = false;
            this.ewCkValidar._OpcionConfiguracion = "";
            this.ewCkValidar._PermitirConfigUser = true;
            this.ewCkValidar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkValidar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkValidar._UsuarioPermiteConfigUser = false;
            this.ewCkValidar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewCkValidar.AutoSize = true;
            this.ewCkValidar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkValidar.Location = new System.Drawing.Point(500, 39);
            this.ewCkValidar.Name = "ewCkValidar";
            this.ewCkValidar.Size = new System.Drawing.Size(130, 21);
            this.ewCkValidar.TabIndex = 6;
            this.ewCkValidar.Text = "Validar uno a uno";
            this.ewCkValidar.UseVisualStyleBackColor = true;
            // 
            // ewCmbTipoEnvio
            // 
            this.ewCmbTipoEnvio._DescripcionError = "";
            this.ewCmbTipoEnvio._DescripcionOpcional = null;
            this.ewCmbTipoEnvio._EditMode = false;
            this.ewCmbTipoEnvio._ErrorValidation = false;
            this.ewCmbTipoEnvio._EsOpcionalConfigUser = false;
            this.ewCmbTipoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbTipoEnvio._PermitirConfigUser = true;
            this.ewCmbTipoEnvio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbTipoEnvio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoEnvio._UsuarioPermiteConfigUser = false;
            this.ewCmbTipoEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbTipoEnvio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbTipoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbTipoEnvio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoEnvio.FormattingEnabled = true;
            this.ewCmbTipoEnvio.Location = new System.Drawing.Point(100, 7);
            this.ewCmbTipoEnvio.Name = "ewCmbTipoEnvio";
            this.ewCmbTipoEnvio.Size = new System.Drawing.Size(208, 24);
            this.ewCmbTipoEnvio.TabIndex = 2;
            this.ewCmbTipoEnvio.SelectedValueChanged += new System.EventHandler(this.ewCmbTipoEnvio_SelectedValueChanged);
            // 
            // ewOpcionesEnvioMail
            // 
            this.ewOpcionesEnvioMail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewOpcionesEnvioMail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewOpcionesEnvioMail.AutoSize = true;
            this.ewOpcionesEnvioMail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewOpcionesEnvioMail.Location = new System.Drawing.Point(351, 11);
            this.ewOpcionesEnvioMail.Name = "ewOpcionesEnvioMail";
            this.ewOpcionesEnvioMail.Size = new System.Drawing.Size(136, 17);
            this.ewOpcionesEnvioMail.TabIndex = 4;
            this.ewOpcionesEnvioMail.Text = "Opciones envío email:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 11);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(91, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Tipo de envío:";
            // 
            // ewcomboImpresora
            // 
            this.ewcomboImpresora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboImpresora.Location = new System.Drawing.Point(499, 7);
            this.ewcomboImpresora.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcomboImpresora.Name = "ewcomboImpresora";
            this.ewcomboImpresora.Printer = "";
            this.ewcomboImpresora.ShowButtonConfigurations = false;
            this.ewcomboImpresora.Size = new System.Drawing.Size(210, 24);
            this.ewcomboImpresora.TabIndex = 7;
            // 
            // ewlblImpresora
            // 
            this.ewlblImpresora._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImpresora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblImpresora.AutoSize = true;
            this.ewlblImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImpresora.Location = new System.Drawing.Point(353, 11);
            this.ewlblImpresora.Name = "ewlblImpresora";
            this.ewlblImpresora.Size = new System.Drawing.Size(118, 17);
            this.ewlblImpresora.TabIndex = 4;
            this.ewlblImpresora.Text = "Impresora destino:";
            // 
            // ewcombobox2
            // 
            this.ewcombobox2._DescripcionError = "";
            this.ewcombobox2._DescripcionOpcional = null;
            this.ewcombobox2._EditMode = false;
            this.ewcombobox2._ErrorValidation = false;
            this.ewcombobox2._EsOpcionalConfigUser = false;
            this.ewcombobox2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcombobox2._PermitirConfigUser = true;
            this.ewcombobox2._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox2._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox2._UsuarioPermiteConfigUser = false;
            this.ewcombobox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcombobox2.BackColor = System.Drawing.SystemColors.Window;
            this.ewcombobox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcombobox2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcombobox2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcombobox2.FormattingEnabled = true;
            this.ewcombobox2.Location = new System.Drawing.Point(499, 7);
            this.ewcombobox2.Name = "ewcombobox2";
            this.ewcombobox2.Size = new System.Drawing.Size(208, 24);
            this.ewcombobox2.TabIndex = 5;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewtxtAsunto);
            this.ewpanel2.Controls.Add(this.ewlabel4);
            this.ewpanel2.Controls.Add(this.ewlabel3);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 115);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(717, 70);
            this.ewpanel2.TabIndex = 3;
            // 
            // ewtxtAsunto
            // 
            this.ewtxtAsunto._CanChangeStyle = false;
            this.ewtxtAsunto._DescripcionError = "";
            this.ewtxtAsunto._DescripcionOpcional = null;
            this.ewtxtAsunto._EditMode = false;
            this.ewtxtAsunto._ErrorValidation = false;
            this.ewtxtAsunto._EsOpcionalConfigUser = false;
            this.ewtxtAsunto._NoMostrarTecladoTactil = false;
            this.ewtxtAsunto._PasswordChar = '\0';
            this.ewtxtAsunto._PermitirConfigUser = true;
            this.ewtxtAsunto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtAsunto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtAsunto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtAsunto._SoloNumeros = false;
            this.ewtxtAsunto._Tactil_Teclat_Numeric = false;
            this.ewtxtAsunto._Tooltip = "";
            this.ewtxtAsunto._UsuarioPermiteConfigUser = false;
            this.ewtxtAsunto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtAsunto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtAsunto.Location = new System.Drawing.Point(54, 31);
            this.ewtxtAsunto.Name = "ewtxtAsunto";
            this.ewtxtAsunto.Size = new System.Drawing.Size(654, 24);
            this.ewtxtAsunto.TabIndex = 2;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(3, 35);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(51, 17);
            this.ewlabel4.TabIndex = 1;
            this.ewlabel4.Text = "Asunto:";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 5);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(626, 17);
            this.ewlabel3.TabIndex = 0;
            this.ewlabel3.Text = "Se creará automáticamente una plantilla con la información indicada, que será uti" +
    "lizada en el comunicado.";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(707, 11);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(0, 17);
            this.ewlabel2.TabIndex = 8;
            // 
            // ComunicadoAsistentePlantilla
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Name = "ComunicadoAsistentePlantilla";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(737, 411);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private ConfiguracionPlantillaComunicado configuracionPlantillaComunicado1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewcheckbox ewCkValidar;
        private brinoria.objetos.ewcombobox ewcombobox2;
        private brinoria.objetos.ewlabel ewOpcionesEnvioMail;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewtextbox ewtxtAsunto;
        private brinoria.objetos.ewlabel ewlblImpresora;
        private brinoria.nortatro.PrinterSelector ewcomboImpresora;
        private brinoria.objetos.ewcombobox ewCmbTipoEnvio;
        private brinoria.objetos.ewlabel ewlabel2;
    }
}
