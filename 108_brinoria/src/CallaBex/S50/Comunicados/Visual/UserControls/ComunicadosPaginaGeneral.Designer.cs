#pragma warning disable 1591

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ComunicadosPaginaGeneral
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewcomboImpresora = new brinoria.nortatro.PrinterSelector();
            this.ewlblTipoEnvio = new brinoria.objetos.ewlabel();
            this.ewcomboTipoEnvio = new brinoria.objetos.ewcombobox();
            this.ewlblOpcEmail = new brinoria.objetos.ewlabel();
            this.ewcomboEmail = new brinoria.objetos.ewcombobox();
            this.ewchkValidarUnoAUno = new brinoria.objetos.ewcheckbox();
            this.ewlblImpresora = new brinoria.objetos.ewlabel();
            this.btAdjuntosEmail = new brinoria.objetos.ewbutton();
            this.ewPanelTituloFechas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFechaCreacion = new brinoria.objetos.ewlabel();
            this.ewdateFechaCreacion = new brinoria.objetos.ewdate();
            this.ewlblFechaCierre = new brinoria.objetos.ewlabel();
            this.ewdateFechaCierre = new brinoria.objetos.ewdate();
            this.ewPanelTituloPlantilla = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloEnvio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewComunicadosPaginaPlantilla = new CallaBex.S50.Comunicados.Visual.UserControls.ComunicadosPaginaPlantilla();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelEnvio = new brinoria.objetos.ewpanel();
            this.ewlblGenPDF = new brinoria.objetos.ewlabel();
            this.chkGenPDF = new brinoria.objetos.ewcheckbox();
            this.ewpanelFechas = new brinoria.objetos.ewpanel();
            this.ewPanelTituloFechas.SuspendLayout();
            this.ewPanelTituloPlantilla.SuspendLayout();
            this.ewPanelTituloEnvio.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanelEnvio.SuspendLayout();
            this.ewpanelFechas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewcomboImpresora
            // 
            this.ewcomboImpresora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboImpresora.Location = new System.Drawing.Point(685, 6);
            this.ewcomboImpresora.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcomboImpresora.Name = "ewcomboImpresora";
            this.ewcomboImpresora.Printer = "";
            this.ewcomboImpresora.ShowButtonConfigurations = false;
            this.ewcomboImpresora.Size = new System.Drawing.Size(265, 24);
            this.ewcomboImpresora.TabIndex = 5;
            // 
            // ewlblTipoEnvio
            // 
            this.ewlblTipoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoEnvio.AutoSize = true;
            this.ewlblTipoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoEnvio.Location = new System.Drawing.Point(20, 10);
            this.ewlblTipoEnvio.Name = "ewlblTipoEnvio";
            this.ewlblTipoEnvio.Size = new System.Drawing.Size(72, 17);
            this.ewlblTipoEnvio.TabIndex = 0;
            this.ewlblTipoEnvio.Text = "Tipo envío:";
            // 
            // ewcomboTipoEnvio
            // 
            this.ewcomboTipoEnvio._DescripcionError = "";
            this.ewcomboTipoEnvio._DescripcionOpcional = null;
            this.ewcomboTipoEnvio._EditMode = false;
            this.ewcomboTipoEnvio._ErrorValidation = false;
            this.ewcomboTipoEnvio._EsOpcionalConfigUser = false;
            this.ewcomboTipoEnvio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboTipoEnvio._PermitirConfigUser = true;
            this.ewcomboTipoEnvio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEnvio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEnvio._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoEnvio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoEnvio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoEnvio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoEnvio.Location = new System.Drawing.Point(120, 6);
            this.ewcomboTipoEnvio.Name = "ewcomboTipoEnvio";
            this.ewcomboTipoEnvio.Size = new System.Drawing.Size(265, 24);
            this.ewcomboTipoEnvio.TabIndex = 0;
            // 
            // ewlblOpcEmail
            // 
            this.ewlblOpcEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblOpcEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblOpcEmail.AutoSize = true;
            this.ewlblOpcEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblOpcEmail.Location = new System.Drawing.Point(539, 10);
            this.ewlblOpcEmail.Name = "ewlblOpcEmail";
            this.ewlblOpcEmail.Size = new System.Drawing.Size(136, 17);
            this.ewlblOpcEmail.TabIndex = 2;
            this.ewlblOpcEmail.Text = "Opciones envío email:";
            // 
            // ewcomboEmail
            // 
            this.ewcomboEmail._DescripcionError = "";
            this.ewcomboEmail._DescripcionOpcional = null;
            this.ewcomboEmail._EditMode = false;
            this.ewcomboEmail._ErrorValidation = false;
            this.ewcomboEmail._EsOpcionalConfigUser = false;
            this.ewcomboEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboEmail._PermitirConfigUser = true;
            this.ewcomboEmail._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboEmail._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboEmail._UsuarioPermiteConfigUser = false;
            this.ewcomboEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcomboEmail.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboEmail.Location = new System.Drawing.Point(685, 6);
            this.ewcomboEmail.Name = "ewcomboEmail";
            this.ewcomboEmail.Size = new System.Drawing.Size(265, 24);
            this.ewcomboEmail.TabIndex = 2;
            // 
            // ewchkValidarUnoAUno
            // 
            this.ewchkValidarUnoAUno._DescripcionError = "";
            this.ewchkValidarUnoAUno._DescripcionOpcional = null;
            this.ewchkValidarUnoAUno._EditMode = false;
            this.ewchkValidarUnoAUno._EsOpcionalConfigUser = false;
            this.ewchkValidarUnoAUno._GuardarEnSettings = false;
            this.ewchkValidarUnoAUno._OpcionConfiguracion = "";
            this.ewchkValidarUnoAUno._PermitirConfigUser = true;
            this.ewchkValidarUnoAUno._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkValidarUnoAUno._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkValidarUnoAUno._UsuarioPermiteConfigUser = false;
            this.ewchkValidarUnoAUno.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchkValidarUnoAUno.AutoSize = true;
            this.ewchkValidarUnoAUno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkValidarUnoAUno.Location = new System.Drawing.Point(685, 36);
            this.ewchkValidarUnoAUno.Name = "ewchkValidarUnoAUno";
            this.ewchkValidarUnoAUno.Size = new System.Drawing.Size(130, 21);
            this.ewchkValidarUnoAUno.TabIndex = 4;
            this.ewchkValidarUnoAUno.Text = "Validar uno a uno";
            this.ewchkValidarUnoAUno.UseVisualStyleBackColor = true;
            // 
            // ewlblImpresora
            // 
            this.ewlblImpresora._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblImpresora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblImpresora.AutoSize = true;
            this.ewlblImpresora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblImpresora.Location = new System.Drawing.Point(537, 10);
            this.ewlblImpresora.Name = "ewlblImpresora";
            this.ewlblImpresora.Size = new System.Drawing.Size(118, 17);
            this.ewlblImpresora.TabIndex = 3;
            this.ewlblImpresora.Text = "Impresora destino:";
            // 
            // btAdjuntosEmail
            // 
            this.btAdjuntosEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAdjuntosEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btAdjuntosEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btAdjuntosEmail._Tooltip = "Adjuntar ficheros a comunicado Email";
            this.btAdjuntosEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAdjuntosEmail.Location = new System.Drawing.Point(120, 37);
            this.btAdjuntosEmail.Name = "btAdjuntosEmail";
            this.btAdjuntosEmail.Size = new System.Drawing.Size(265, 25);
            this.btAdjuntosEmail.TabIndex = 1;
            this.btAdjuntosEmail.Text = "&Documentos adjuntos al email";
            this.btAdjuntosEmail.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloFechas
            // 
            this.ewPanelTituloFechas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFechas._Panel.Name = "_Panel";
            this.ewPanelTituloFechas._Panel.Size = new System.Drawing.Size(994, 153);
            this.ewPanelTituloFechas._Panel.TabIndex = 1;
            this.ewPanelTituloFechas._Titulo = "Fechas";
            this.ewPanelTituloFechas.AllowDrop = true;
            this.ewPanelTituloFechas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFechas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFechas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFechas.Location = new System.Drawing.Point(0, 393);
            this.ewPanelTituloFechas.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelTituloFechas.Name = "ewPanelTituloFechas";
            this.ewPanelTituloFechas.Size = new System.Drawing.Size(961, 26);
            this.ewPanelTituloFechas.TabIndex = 9;
            this.ewPanelTituloFechas.TabStop = false;
            // 
            // ewlblFechaCreacion
            // 
            this.ewlblFechaCreacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaCreacion.AutoSize = true;
            this.ewlblFechaCreacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaCreacion.Location = new System.Drawing.Point(20, 8);
            this.ewlblFechaCreacion.Name = "ewlblFechaCreacion";
            this.ewlblFechaCreacion.Size = new System.Drawing.Size(97, 17);
            this.ewlblFechaCreacion.TabIndex = 10;
            this.ewlblFechaCreacion.Text = "Fecha creación:";
            // 
            // ewdateFechaCreacion
            // 
            this.ewdateFechaCreacion._ErrorValidation = false;
            this.ewdateFechaCreacion._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCreacion._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCreacion._Intervalo_Ejercicio = false;
            this.ewdateFechaCreacion.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaCreacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaCreacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaCreacion.Location = new System.Drawing.Point(120, 4);
            this.ewdateFechaCreacion.Name = "ewdateFechaCreacion";
            this.ewdateFechaCreacion.Size = new System.Drawing.Size(111, 24);
            this.ewdateFechaCreacion.TabIndex = 0;
            // 
            // ewlblFechaCierre
            // 
            this.ewlblFechaCierre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaCierre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblFechaCierre.AutoSize = true;
            this.ewlblFechaCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaCierre.Location = new System.Drawing.Point(750, 8);
            this.ewlblFechaCierre.Name = "ewlblFechaCierre";
            this.ewlblFechaCierre.Size = new System.Drawing.Size(81, 17);
            this.ewlblFechaCierre.TabIndex = 12;
            this.ewlblFechaCierre.Text = "Fecha cierre:";
            // 
            // ewdateFechaCierre
            // 
            this.ewdateFechaCierre._ErrorValidation = false;
            this.ewdateFechaCierre._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCierre._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaCierre._Intervalo_Ejercicio = false;
            this.ewdateFechaCierre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewdateFechaCierre.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaCierre.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaCierre.Location = new System.Drawing.Point(837, 4);
            this.ewdateFechaCierre.Name = "ewdateFechaCierre";
            this.ewdateFechaCierre.Size = new System.Drawing.Size(111, 24);
            this.ewdateFechaCierre.TabIndex = 1;
            // 
            // ewPanelTituloPlantilla
            // 
            this.ewPanelTituloPlantilla._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloPlantilla._Panel.Name = "_Panel";
            this.ewPanelTituloPlantilla._Panel.Size = new System.Drawing.Size(994, 163);
            this.ewPanelTituloPlantilla._Panel.TabIndex = 1;
            this.ewPanelTituloPlantilla._Titulo = "Plantilla";
            this.ewPanelTituloPlantilla.AllowDrop = true;
            this.ewPanelTituloPlantilla.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPlantilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloPlantilla.Location = new System.Drawing.Point(0, 91);
            this.ewPanelTituloPlantilla.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelTituloPlantilla.Name = "ewPanelTituloPlantilla";
            this.ewPanelTituloPlantilla.Size = new System.Drawing.Size(961, 26);
            this.ewPanelTituloPlantilla.TabIndex = 7;
            this.ewPanelTituloPlantilla.TabStop = false;
            // 
            // ewPanelTituloEnvio
            // 
            this.ewPanelTituloEnvio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEnvio._Panel.Name = "_Panel";
            this.ewPanelTituloEnvio._Panel.Size = new System.Drawing.Size(200, 184);
            this.ewPanelTituloEnvio._Panel.TabIndex = 1;
            this.ewPanelTituloEnvio._Titulo = "Envío";
            this.ewPanelTituloEnvio.AllowDrop = true;
            this.ewPanelTituloEnvio.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloEnvio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEnvio.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEnvio.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelTituloEnvio.Name = "ewPanelTituloEnvio";
            this.ewPanelTituloEnvio.Size = new System.Drawing.Size(961, 26);
            this.ewPanelTituloEnvio.TabIndex = 8;
            this.ewPanelTituloEnvio.TabStop = false;
            // 
            // ewComunicadosPaginaPlantilla
            // 
            this.ewComunicadosPaginaPlantilla._CodigoCargadoVisual = "";
            this.ewComunicadosPaginaPlantilla._ewMante = null;
            this.ewComunicadosPaginaPlantilla._Mante = null;
            this.ewComunicadosPaginaPlantilla._ReadOnly = false;
            this.ewComunicadosPaginaPlantilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewComunicadosPaginaPlantilla.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewComunicadosPaginaPlantilla.Location = new System.Drawing.Point(3, 120);
            this.ewComunicadosPaginaPlantilla.Name = "ewComunicadosPaginaPlantilla";
            this.ewComunicadosPaginaPlantilla.Size = new System.Drawing.Size(955, 270);
            this.ewComunicadosPaginaPlantilla.TabIndex = 1;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloEnvio, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelEnvio, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloPlantilla, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewComunicadosPaginaPlantilla, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloFechas, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelFechas, 0, 5);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 6;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(961, 454);
            this.ewtablelayoutpanel1.TabIndex = 14;
            // 
            // ewpanelEnvio
            // 
            this.ewpanelEnvio.AutoSize = true;
            this.ewpanelEnvio.Controls.Add(this.ewlblGenPDF);
            this.ewpanelEnvio.Controls.Add(this.chkGenPDF);
            this.ewpanelEnvio.Controls.Add(this.ewlblTipoEnvio);
            this.ewpanelEnvio.Controls.Add(this.ewcomboTipoEnvio);
            this.ewpanelEnvio.Controls.Add(this.btAdjuntosEmail);
            this.ewpanelEnvio.Controls.Add(this.ewcomboEmail);
            this.ewpanelEnvio.Controls.Add(this.ewchkValidarUnoAUno);
            this.ewpanelEnvio.Controls.Add(this.ewcomboImpresora);
            this.ewpanelEnvio.Controls.Add(this.ewlblOpcEmail);
            this.ewpanelEnvio.Controls.Add(this.ewlblImpresora);
            this.ewpanelEnvio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelEnvio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEnvio.Location = new System.Drawing.Point(0, 26);
            this.ewpanelEnvio.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewpanelEnvio.Name = "ewpanelEnvio";
            this.ewpanelEnvio.Size = new System.Drawing.Size(961, 65);
            this.ewpanelEnvio.TabIndex = 0;
            this.ewpanelEnvio.TabStop = true;
            // 
            // ewlblGenPDF
            // 
            this.ewlblGenPDF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblGenPDF.AutoSize = true;
            this.ewlblGenPDF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblGenPDF.Location = new System.Drawing.Point(407, 9);
            this.ewlblGenPDF.Name = "ewlblGenPDF";
            this.ewlblGenPDF.Size = new System.Drawing.Size(81, 17);
            this.ewlblGenPDF.TabIndex = 7;
            this.ewlblGenPDF.Text = "Generar PDF";
            // 
            // chkGenPDF
            // 
            this.chkGenPDF._DescripcionError = "";
            this.chkGenPDF._DescripcionOpcional = null;
            this.chkGenPDF._EditMode = false;
            this.chkGenPDF._EsOpcionalConfigUser = false;
            this.chkGenPDF._GuardarEnSettings = false;
            this.chkGenPDF._OpcionConfiguracion = "";
            this.chkGenPDF._PermitirConfigUser = true;
            this.chkGenPDF._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkGenPDF._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkGenPDF._UsuarioPermiteConfigUser = false;
            this.chkGenPDF.AutoSize = true;
            this.chkGenPDF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkGenPDF.Location = new System.Drawing.Point(497, 11);
            this.chkGenPDF.Name = "chkGenPDF";
            this.chkGenPDF.Size = new System.Drawing.Size(15, 14);
            this.chkGenPDF.TabIndex = 6;
            this.chkGenPDF.UseVisualStyleBackColor = true;
            // 
            // ewpanelFechas
            // 
            this.ewpanelFechas.Controls.Add(this.ewlblFechaCreacion);
            this.ewpanelFechas.Controls.Add(this.ewdateFechaCreacion);
            this.ewpanelFechas.Controls.Add(this.ewlblFechaCierre);
            this.ewpanelFechas.Controls.Add(this.ewdateFechaCierre);
            this.ewpanelFechas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelFechas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechas.Location = new System.Drawing.Point(0, 419);
            this.ewpanelFechas.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewpanelFechas.Name = "ewpanelFechas";
            this.ewpanelFechas.Size = new System.Drawing.Size(961, 35);
            this.ewpanelFechas.TabIndex = 2;
            this.ewpanelFechas.TabStop = true;
            // 
            // ComunicadosPaginaGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "ComunicadosPaginaGeneral";
            this.Size = new System.Drawing.Size(961, 454);
            this.ewPanelTituloFechas.ResumeLayout(false);
            this.ewPanelTituloPlantilla.ResumeLayout(false);
            this.ewPanelTituloEnvio.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanelEnvio.ResumeLayout(false);
            this.ewpanelEnvio.PerformLayout();
            this.ewpanelFechas.ResumeLayout(false);
            this.ewpanelFechas.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.nortatro.PrinterSelector ewcomboImpresora;
        private brinoria.objetos.ewlabel ewlblTipoEnvio;
        private brinoria.objetos.ewcombobox ewcomboTipoEnvio;
        private brinoria.objetos.ewlabel ewlblOpcEmail;
        private brinoria.objetos.ewcombobox ewcomboEmail;
        private brinoria.objetos.ewcheckbox ewchkValidarUnoAUno;
        private brinoria.objetos.ewlabel ewlblImpresora;
        private brinoria.objetos.ewbutton btAdjuntosEmail;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFechas;
        private brinoria.objetos.ewlabel ewlblFechaCreacion;
        private brinoria.objetos.ewdate ewdateFechaCreacion;
        private brinoria.objetos.ewlabel ewlblFechaCierre;
        private brinoria.objetos.ewdate ewdateFechaCierre;
        private ComunicadosPaginaPlantilla ewComunicadosPaginaPlantilla;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloPlantilla;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEnvio;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanelFechas;
        private brinoria.objetos.ewpanel ewpanelEnvio;
        private brinoria.objetos.ewlabel ewlblGenPDF;
        private brinoria.objetos.ewcheckbox chkGenPDF;
    }
}
#pragma warning restore 1591
