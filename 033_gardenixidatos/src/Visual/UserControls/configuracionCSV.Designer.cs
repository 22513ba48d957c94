namespace gardenix.idatos.Visual.UserControls
{
    partial class configuracionCSV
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewPanelTituloCaracteristicas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelConfiguracion = new brinoria.objetos.ewpanel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtSelFichero = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewlblBooleanoFalse = new brinoria.objetos.ewlabel();
            this.ewtxtBooleanoFalse = new brinoria.objetos.ewtextbox();
            this.ewlblBooleanoTrue = new brinoria.objetos.ewlabel();
            this.ewtxtBooleanoTrue = new brinoria.objetos.ewtextbox();
            this.ewlblSeparadorMiles = new brinoria.objetos.ewlabel();
            this.ewtxtSeparadorMiles = new brinoria.objetos.ewtextbox();
            this.ewlblSeparadorDecimal = new brinoria.objetos.ewlabel();
            this.ewtxtSeparadorDecimal = new brinoria.objetos.ewtextbox();
            this.ewcmbHoraFormato = new brinoria.objetos.ewcombobox();
            this.ewlblHoraFormato = new brinoria.objetos.ewlabel();
            this.ewlblHoraLeyenda = new brinoria.objetos.ewlabel();
            this.ewcmbFechaFormato = new brinoria.objetos.ewcombobox();
            this.ewlblFechaFormato = new brinoria.objetos.ewlabel();
            this.ewlblFechaLeyenda = new brinoria.objetos.ewlabel();
            this.lblAyuda = new brinoria.objetos.ewlabel();
            this.btnInfo = new brinoria.objetos.ewbutton();
            this.ewchkPrimeraFila = new brinoria.objetos.ewcheckbox();
            this.ewlblDelimitador = new brinoria.objetos.ewlabel();
            this.ewtxtDelimitador = new brinoria.objetos.ewtextbox();
            this.ewchkTabulador = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloConfiguracion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCaracteristicas = new brinoria.objetos.ewpanel();
            this.ewcomboModo = new brinoria.objetos.ewcombobox();
            this.ewcomboTipoPlantilla = new brinoria.objetos.ewcombobox();
            this.ewlabelMODO = new brinoria.objetos.ewlabel();
            this.ewlabelTIPO = new brinoria.objetos.ewlabel();
            this.ewlblFichero = new brinoria.objetos.ewlabel();
            this.ewPanelTituloCaracteristicas.SuspendLayout();
            this.ewpanelConfiguracion.SuspendLayout();
            this.ewPanelTituloConfiguracion.SuspendLayout();
            this.ewpanelCaracteristicas.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloCaracteristicas
            // 
            this.ewPanelTituloCaracteristicas._Panel.AllowDrop = true;
            this.ewPanelTituloCaracteristicas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCaracteristicas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCaracteristicas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCaracteristicas._Panel.Name = "_Panel";
            this.ewPanelTituloCaracteristicas._Panel.Size = new System.Drawing.Size(797, 25);
            this.ewPanelTituloCaracteristicas._Panel.TabIndex = 1;
            this.ewPanelTituloCaracteristicas._Titulo = "Características";
            this.ewPanelTituloCaracteristicas.AllowDrop = true;
            this.ewPanelTituloCaracteristicas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCaracteristicas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCaracteristicas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloCaracteristicas.Location = new System.Drawing.Point(0, 2);
            this.ewPanelTituloCaracteristicas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCaracteristicas.Name = "ewPanelTituloCaracteristicas";
            this.ewPanelTituloCaracteristicas.Size = new System.Drawing.Size(797, 25);
            this.ewPanelTituloCaracteristicas.TabIndex = 0;
            // 
            // ewpanelConfiguracion
            // 
            this.ewpanelConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelConfiguracion.Controls.Add(this.ewlabel2);
            this.ewpanelConfiguracion.Controls.Add(this.ewlabel1);
            this.ewpanelConfiguracion.Controls.Add(this.txtSelFichero);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblBooleanoFalse);
            this.ewpanelConfiguracion.Controls.Add(this.ewtxtBooleanoFalse);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblBooleanoTrue);
            this.ewpanelConfiguracion.Controls.Add(this.ewtxtBooleanoTrue);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblSeparadorMiles);
            this.ewpanelConfiguracion.Controls.Add(this.ewtxtSeparadorMiles);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblSeparadorDecimal);
            this.ewpanelConfiguracion.Controls.Add(this.ewtxtSeparadorDecimal);
            this.ewpanelConfiguracion.Controls.Add(this.ewcmbHoraFormato);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblHoraFormato);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblHoraLeyenda);
            this.ewpanelConfiguracion.Controls.Add(this.ewcmbFechaFormato);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblFechaFormato);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblFechaLeyenda);
            this.ewpanelConfiguracion.Controls.Add(this.lblAyuda);
            this.ewpanelConfiguracion.Controls.Add(this.btnInfo);
            this.ewpanelConfiguracion.Controls.Add(this.ewchkPrimeraFila);
            this.ewpanelConfiguracion.Controls.Add(this.ewlblDelimitador);
            this.ewpanelConfiguracion.Controls.Add(this.ewtxtDelimitador);
            this.ewpanelConfiguracion.Controls.Add(this.ewchkTabulador);
            this.ewpanelConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelConfiguracion.Location = new System.Drawing.Point(0, 131);
            this.ewpanelConfiguracion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelConfiguracion.Name = "ewpanelConfiguracion";
            this.ewpanelConfiguracion.Size = new System.Drawing.Size(797, 297);
            this.ewpanelConfiguracion.TabIndex = 3;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(243, 217);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(83, 17);
            this.ewlabel2.TabIndex = 18;
            this.ewlabel2.Text = "Valor para SI";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(245, 183);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(54, 17);
            this.ewlabel1.TabIndex = 13;
            this.ewlabel1.Text = "Decimal";
            // 
            // txtSelFichero
            // 
            this.txtSelFichero._EsconderBotonBorrar = false;
            this.txtSelFichero._FromDialog = false;
            this.txtSelFichero._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.csvoexcel;
            this.txtSelFichero._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFichero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtSelFichero.Location = new System.Drawing.Point(246, 246);
            this.txtSelFichero.Name = "txtSelFichero";
            this.txtSelFichero.Size = new System.Drawing.Size(547, 24);
            this.txtSelFichero.TabIndex = 22;
            // 
            // ewlblBooleanoFalse
            // 
            this.ewlblBooleanoFalse._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblBooleanoFalse.AutoSize = true;
            this.ewlblBooleanoFalse.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBooleanoFalse.Location = new System.Drawing.Point(411, 217);
            this.ewlblBooleanoFalse.Name = "ewlblBooleanoFalse";
            this.ewlblBooleanoFalse.Size = new System.Drawing.Size(93, 17);
            this.ewlblBooleanoFalse.TabIndex = 20;
            this.ewlblBooleanoFalse.Text = "Valor para NO";
            // 
            // ewtxtBooleanoFalse
            // 
            this.ewtxtBooleanoFalse._CanChangeStyle = false;
            this.ewtxtBooleanoFalse._DescripcionError = "";
            this.ewtxtBooleanoFalse._DescripcionOpcional = null;
            this.ewtxtBooleanoFalse._EditMode = false;
            this.ewtxtBooleanoFalse._ErrorValidation = false;
            this.ewtxtBooleanoFalse._EsOpcionalConfigUser = false;
            this.ewtxtBooleanoFalse._NoMostrarTecladoTactil = false;
            this.ewtxtBooleanoFalse._PasswordChar = '\0';
            this.ewtxtBooleanoFalse._PermitirConfigUser = true;
            this.ewtxtBooleanoFalse._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtBooleanoFalse._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtBooleanoFalse._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtBooleanoFalse._SoloNumeros = false;
            this.ewtxtBooleanoFalse._Tactil_Teclat_Numeric = false;
            this.ewtxtBooleanoFalse._Tooltip = "";
            this.ewtxtBooleanoFalse._UsuarioPermiteConfigUser = false;
            this.ewtxtBooleanoFalse.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBooleanoFalse.Location = new System.Drawing.Point(510, 215);
            this.ewtxtBooleanoFalse.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtBooleanoFalse.Name = "ewtxtBooleanoFalse";
            this.ewtxtBooleanoFalse.Size = new System.Drawing.Size(62, 24);
            this.ewtxtBooleanoFalse.TabIndex = 21;
            // 
            // ewlblBooleanoTrue
            // 
            this.ewlblBooleanoTrue._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblBooleanoTrue.AutoSize = true;
            this.ewlblBooleanoTrue.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBooleanoTrue.Location = new System.Drawing.Point(11, 217);
            this.ewlblBooleanoTrue.Name = "ewlblBooleanoTrue";
            this.ewlblBooleanoTrue.Size = new System.Drawing.Size(213, 17);
            this.ewlblBooleanoTrue.TabIndex = 17;
            this.ewlblBooleanoTrue.Text = "Valor campos lógicos (CSV-EXCEL):";
            // 
            // ewtxtBooleanoTrue
            // 
            this.ewtxtBooleanoTrue._CanChangeStyle = false;
            this.ewtxtBooleanoTrue._DescripcionError = "";
            this.ewtxtBooleanoTrue._DescripcionOpcional = null;
            this.ewtxtBooleanoTrue._EditMode = false;
            this.ewtxtBooleanoTrue._ErrorValidation = false;
            this.ewtxtBooleanoTrue._EsOpcionalConfigUser = false;
            this.ewtxtBooleanoTrue._NoMostrarTecladoTactil = false;
            this.ewtxtBooleanoTrue._PasswordChar = '\0';
            this.ewtxtBooleanoTrue._PermitirConfigUser = true;
            this.ewtxtBooleanoTrue._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtBooleanoTrue._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtBooleanoTrue._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtBooleanoTrue._SoloNumeros = false;
            this.ewtxtBooleanoTrue._Tactil_Teclat_Numeric = false;
            this.ewtxtBooleanoTrue._Tooltip = "";
            this.ewtxtBooleanoTrue._UsuarioPermiteConfigUser = false;
            this.ewtxtBooleanoTrue.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBooleanoTrue.Location = new System.Drawing.Point(332, 214);
            this.ewtxtBooleanoTrue.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtBooleanoTrue.Name = "ewtxtBooleanoTrue";
            this.ewtxtBooleanoTrue.Size = new System.Drawing.Size(62, 24);
            this.ewtxtBooleanoTrue.TabIndex = 19;
            // 
            // ewlblSeparadorMiles
            // 
            this.ewlblSeparadorMiles._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblSeparadorMiles.AutoSize = true;
            this.ewlblSeparadorMiles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSeparadorMiles.Location = new System.Drawing.Point(347, 183);
            this.ewlblSeparadorMiles.Name = "ewlblSeparadorMiles";
            this.ewlblSeparadorMiles.Size = new System.Drawing.Size(39, 17);
            this.ewlblSeparadorMiles.TabIndex = 15;
            this.ewlblSeparadorMiles.Text = "Miles";
            // 
            // ewtxtSeparadorMiles
            // 
            this.ewtxtSeparadorMiles._CanChangeStyle = false;
            this.ewtxtSeparadorMiles._DescripcionError = "";
            this.ewtxtSeparadorMiles._DescripcionOpcional = null;
            this.ewtxtSeparadorMiles._EditMode = false;
            this.ewtxtSeparadorMiles._ErrorValidation = false;
            this.ewtxtSeparadorMiles._EsOpcionalConfigUser = false;
            this.ewtxtSeparadorMiles._NoMostrarTecladoTactil = false;
            this.ewtxtSeparadorMiles._PasswordChar = '\0';
            this.ewtxtSeparadorMiles._PermitirConfigUser = true;
            this.ewtxtSeparadorMiles._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtSeparadorMiles._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtSeparadorMiles._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtSeparadorMiles._SoloNumeros = false;
            this.ewtxtSeparadorMiles._Tactil_Teclat_Numeric = false;
            this.ewtxtSeparadorMiles._Tooltip = "";
            this.ewtxtSeparadorMiles._UsuarioPermiteConfigUser = false;
            this.ewtxtSeparadorMiles.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtSeparadorMiles.Location = new System.Drawing.Point(399, 180);
            this.ewtxtSeparadorMiles.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtSeparadorMiles.MaxLength = 1;
            this.ewtxtSeparadorMiles.Name = "ewtxtSeparadorMiles";
            this.ewtxtSeparadorMiles.Size = new System.Drawing.Size(22, 24);
            this.ewtxtSeparadorMiles.TabIndex = 16;
            // 
            // ewlblSeparadorDecimal
            // 
            this.ewlblSeparadorDecimal._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblSeparadorDecimal.AutoSize = true;
            this.ewlblSeparadorDecimal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSeparadorDecimal.Location = new System.Drawing.Point(11, 183);
            this.ewlblSeparadorDecimal.Name = "ewlblSeparadorDecimal";
            this.ewlblSeparadorDecimal.Size = new System.Drawing.Size(205, 17);
            this.ewlblSeparadorDecimal.TabIndex = 12;
            this.ewlblSeparadorDecimal.Text = "Separador importes (CSV-EXCEL):";
            // 
            // ewtxtSeparadorDecimal
            // 
            this.ewtxtSeparadorDecimal._CanChangeStyle = false;
            this.ewtxtSeparadorDecimal._DescripcionError = "";
            this.ewtxtSeparadorDecimal._DescripcionOpcional = null;
            this.ewtxtSeparadorDecimal._EditMode = false;
            this.ewtxtSeparadorDecimal._ErrorValidation = false;
            this.ewtxtSeparadorDecimal._EsOpcionalConfigUser = false;
            this.ewtxtSeparadorDecimal._NoMostrarTecladoTactil = false;
            this.ewtxtSeparadorDecimal._PasswordChar = '\0';
            this.ewtxtSeparadorDecimal._PermitirConfigUser = true;
            this.ewtxtSeparadorDecimal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtSeparadorDecimal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtSeparadorDecimal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtSeparadorDecimal._SoloNumeros = false;
            this.ewtxtSeparadorDecimal._Tactil_Teclat_Numeric = false;
            this.ewtxtSeparadorDecimal._Tooltip = "";
            this.ewtxtSeparadorDecimal._UsuarioPermiteConfigUser = false;
            this.ewtxtSeparadorDecimal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtSeparadorDecimal.Location = new System.Drawing.Point(305, 180);
            this.ewtxtSeparadorDecimal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtSeparadorDecimal.MaxLength = 1;
            this.ewtxtSeparadorDecimal.Name = "ewtxtSeparadorDecimal";
            this.ewtxtSeparadorDecimal.Size = new System.Drawing.Size(22, 24);
            this.ewtxtSeparadorDecimal.TabIndex = 14;
            // 
            // ewcmbHoraFormato
            // 
            this.ewcmbHoraFormato._DescripcionError = "";
            this.ewcmbHoraFormato._DescripcionOpcional = null;
            this.ewcmbHoraFormato._EditMode = false;
            this.ewcmbHoraFormato._ErrorValidation = false;
            this.ewcmbHoraFormato._EsOpcionalConfigUser = false;
            this.ewcmbHoraFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewcmbHoraFormato._PermitirConfigUser = true;
            this.ewcmbHoraFormato._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbHoraFormato._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraFormato._UsuarioPermiteConfigUser = false;
            this.ewcmbHoraFormato.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbHoraFormato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbHoraFormato.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbHoraFormato.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbHoraFormato.FormattingEnabled = true;
            this.ewcmbHoraFormato.Location = new System.Drawing.Point(246, 147);
            this.ewcmbHoraFormato.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcmbHoraFormato.Name = "ewcmbHoraFormato";
            this.ewcmbHoraFormato.Size = new System.Drawing.Size(140, 24);
            this.ewcmbHoraFormato.TabIndex = 10;
            // 
            // ewlblHoraFormato
            // 
            this.ewlblHoraFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblHoraFormato.AutoSize = true;
            this.ewlblHoraFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblHoraFormato.Location = new System.Drawing.Point(11, 149);
            this.ewlblHoraFormato.Name = "ewlblHoraFormato";
            this.ewlblHoraFormato.Size = new System.Drawing.Size(173, 17);
            this.ewlblHoraFormato.TabIndex = 9;
            this.ewlblHoraFormato.Text = "Formato horas (CSV-EXCEL):";
            // 
            // ewlblHoraLeyenda
            // 
            this.ewlblHoraLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblHoraLeyenda.AutoSize = true;
            this.ewlblHoraLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblHoraLeyenda.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblHoraLeyenda.Location = new System.Drawing.Point(428, 149);
            this.ewlblHoraLeyenda.Name = "ewlblHoraLeyenda";
            this.ewlblHoraLeyenda.Size = new System.Drawing.Size(215, 17);
            this.ewlblHoraLeyenda.TabIndex = 11;
            this.ewlblHoraLeyenda.Text = "h = hora; m = minuto; s = segundo";
            // 
            // ewcmbFechaFormato
            // 
            this.ewcmbFechaFormato._DescripcionError = "";
            this.ewcmbFechaFormato._DescripcionOpcional = null;
            this.ewcmbFechaFormato._EditMode = false;
            this.ewcmbFechaFormato._ErrorValidation = false;
            this.ewcmbFechaFormato._EsOpcionalConfigUser = false;
            this.ewcmbFechaFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewcmbFechaFormato._PermitirConfigUser = true;
            this.ewcmbFechaFormato._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbFechaFormato._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbFechaFormato._UsuarioPermiteConfigUser = false;
            this.ewcmbFechaFormato.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbFechaFormato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbFechaFormato.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmbFechaFormato.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbFechaFormato.FormattingEnabled = true;
            this.ewcmbFechaFormato.Location = new System.Drawing.Point(246, 112);
            this.ewcmbFechaFormato.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewcmbFechaFormato.Name = "ewcmbFechaFormato";
            this.ewcmbFechaFormato.Size = new System.Drawing.Size(140, 24);
            this.ewcmbFechaFormato.TabIndex = 7;
            // 
            // ewlblFechaFormato
            // 
            this.ewlblFechaFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblFechaFormato.AutoSize = true;
            this.ewlblFechaFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaFormato.Location = new System.Drawing.Point(11, 114);
            this.ewlblFechaFormato.Name = "ewlblFechaFormato";
            this.ewlblFechaFormato.Size = new System.Drawing.Size(177, 17);
            this.ewlblFechaFormato.TabIndex = 6;
            this.ewlblFechaFormato.Text = "Formato fechas (CSV-EXCEL):";
            // 
            // ewlblFechaLeyenda
            // 
            this.ewlblFechaLeyenda._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblFechaLeyenda.AutoSize = true;
            this.ewlblFechaLeyenda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaLeyenda.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlblFechaLeyenda.Location = new System.Drawing.Point(428, 114);
            this.ewlblFechaLeyenda.Name = "ewlblFechaLeyenda";
            this.ewlblFechaLeyenda.Size = new System.Drawing.Size(163, 17);
            this.ewlblFechaLeyenda.TabIndex = 8;
            this.ewlblFechaLeyenda.Text = "d = día; m = mes; a = año";
            // 
            // lblAyuda
            // 
            this.lblAyuda._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.lblAyuda.AutoSize = true;
            this.lblAyuda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblAyuda.Location = new System.Drawing.Point(10, 19);
            this.lblAyuda.Name = "lblAyuda";
            this.lblAyuda.Size = new System.Drawing.Size(331, 17);
            this.lblAyuda.TabIndex = 0;
            this.lblAyuda.Text = "Ayuda sobre los ficheros CSV-EXCEL y la configuración:";
            // 
            // btnInfo
            // 
            this.btnInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btnInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnInfo._Tooltip = "";
            this.btnInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btnInfo.Location = new System.Drawing.Point(345, 14);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(30, 30);
            this.btnInfo.TabIndex = 1;
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // ewchkPrimeraFila
            // 
            this.ewchkPrimeraFila._DescripcionError = "";
            this.ewchkPrimeraFila._DescripcionOpcional = null;
            this.ewchkPrimeraFila._EditMode = false;
            this.ewchkPrimeraFila._EsOpcionalConfigUser = false;
            this.ewchkPrimeraFila._GuardarEnSettings = false;
            this.ewchkPrimeraFila._OpcionConfiguracion = "";
            this.ewchkPrimeraFila._PermitirConfigUser = true;
            this.ewchkPrimeraFila._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkPrimeraFila._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkPrimeraFila._UsuarioPermiteConfigUser = false;
            this.ewchkPrimeraFila.AutoSize = true;
            this.ewchkPrimeraFila.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkPrimeraFila.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkPrimeraFila.Location = new System.Drawing.Point(246, 81);
            this.ewchkPrimeraFila.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewchkPrimeraFila.Name = "ewchkPrimeraFila";
            this.ewchkPrimeraFila.Size = new System.Drawing.Size(289, 21);
            this.ewchkPrimeraFila.TabIndex = 5;
            this.ewchkPrimeraFila.Text = "Primera fila con títulos de datos (CSV-EXCEL)";
            this.ewchkPrimeraFila.UseVisualStyleBackColor = true;
            // 
            // ewlblDelimitador
            // 
            this.ewlblDelimitador._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblDelimitador.AutoSize = true;
            this.ewlblDelimitador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDelimitador.Location = new System.Drawing.Point(10, 52);
            this.ewlblDelimitador.Name = "ewlblDelimitador";
            this.ewlblDelimitador.Size = new System.Drawing.Size(158, 17);
            this.ewlblDelimitador.TabIndex = 2;
            this.ewlblDelimitador.Text = "Carácter delimitador CSV:";
            // 
            // ewtxtDelimitador
            // 
            this.ewtxtDelimitador._CanChangeStyle = false;
            this.ewtxtDelimitador._DescripcionError = "";
            this.ewtxtDelimitador._DescripcionOpcional = null;
            this.ewtxtDelimitador._EditMode = false;
            this.ewtxtDelimitador._ErrorValidation = false;
            this.ewtxtDelimitador._EsOpcionalConfigUser = false;
            this.ewtxtDelimitador._NoMostrarTecladoTactil = false;
            this.ewtxtDelimitador._PasswordChar = '\0';
            this.ewtxtDelimitador._PermitirConfigUser = true;
            this.ewtxtDelimitador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtDelimitador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtDelimitador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtDelimitador._SoloNumeros = false;
            this.ewtxtDelimitador._Tactil_Teclat_Numeric = false;
            this.ewtxtDelimitador._Tooltip = "";
            this.ewtxtDelimitador._UsuarioPermiteConfigUser = false;
            this.ewtxtDelimitador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtDelimitador.Location = new System.Drawing.Point(246, 49);
            this.ewtxtDelimitador.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtDelimitador.MaxLength = 1;
            this.ewtxtDelimitador.Name = "ewtxtDelimitador";
            this.ewtxtDelimitador.Size = new System.Drawing.Size(22, 24);
            this.ewtxtDelimitador.TabIndex = 3;
            // 
            // ewchkTabulador
            // 
            this.ewchkTabulador._DescripcionError = "";
            this.ewchkTabulador._DescripcionOpcional = null;
            this.ewchkTabulador._EditMode = false;
            this.ewchkTabulador._EsOpcionalConfigUser = false;
            this.ewchkTabulador._GuardarEnSettings = false;
            this.ewchkTabulador._OpcionConfiguracion = "";
            this.ewchkTabulador._PermitirConfigUser = true;
            this.ewchkTabulador._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchkTabulador._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchkTabulador._UsuarioPermiteConfigUser = false;
            this.ewchkTabulador.AutoSize = true;
            this.ewchkTabulador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkTabulador.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkTabulador.Location = new System.Drawing.Point(294, 52);
            this.ewchkTabulador.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewchkTabulador.Name = "ewchkTabulador";
            this.ewchkTabulador.Size = new System.Drawing.Size(113, 21);
            this.ewchkTabulador.TabIndex = 4;
            this.ewchkTabulador.Text = "Tabulador CSV";
            this.ewchkTabulador.UseVisualStyleBackColor = true;
            this.ewchkTabulador.CheckedChanged += new System.EventHandler(this.ewchkTabulador_CheckedChanged);
            // 
            // ewPanelTituloConfiguracion
            // 
            this.ewPanelTituloConfiguracion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloConfiguracion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloConfiguracion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloConfiguracion._Panel.Name = "_Panel";
            this.ewPanelTituloConfiguracion._Panel.Size = new System.Drawing.Size(797, 25);
            this.ewPanelTituloConfiguracion._Panel.TabIndex = 1;
            this.ewPanelTituloConfiguracion._Titulo = "Configuración CSV-EXCEL";
            this.ewPanelTituloConfiguracion.AllowDrop = true;
            this.ewPanelTituloConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloConfiguracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloConfiguracion.Location = new System.Drawing.Point(0, 106);
            this.ewPanelTituloConfiguracion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloConfiguracion.Name = "ewPanelTituloConfiguracion";
            this.ewPanelTituloConfiguracion.Size = new System.Drawing.Size(797, 25);
            this.ewPanelTituloConfiguracion.TabIndex = 2;
            // 
            // ewpanelCaracteristicas
            // 
            this.ewpanelCaracteristicas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCaracteristicas.Controls.Add(this.ewcomboModo);
            this.ewpanelCaracteristicas.Controls.Add(this.ewcomboTipoPlantilla);
            this.ewpanelCaracteristicas.Controls.Add(this.ewlabelMODO);
            this.ewpanelCaracteristicas.Controls.Add(this.ewlabelTIPO);
            this.ewpanelCaracteristicas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCaracteristicas.Location = new System.Drawing.Point(0, 29);
            this.ewpanelCaracteristicas.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCaracteristicas.Name = "ewpanelCaracteristicas";
            this.ewpanelCaracteristicas.Size = new System.Drawing.Size(797, 77);
            this.ewpanelCaracteristicas.TabIndex = 1;
            // 
            // ewcomboModo
            // 
            this.ewcomboModo._DescripcionError = "";
            this.ewcomboModo._DescripcionOpcional = null;
            this.ewcomboModo._EditMode = false;
            this.ewcomboModo._ErrorValidation = false;
            this.ewcomboModo._EsOpcionalConfigUser = false;
            this.ewcomboModo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewcomboModo._PermitirConfigUser = true;
            this.ewcomboModo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboModo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboModo._UsuarioPermiteConfigUser = false;
            this.ewcomboModo.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboModo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboModo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboModo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboModo.FormattingEnabled = true;
            this.ewcomboModo.Location = new System.Drawing.Point(246, 42);
            this.ewcomboModo.Name = "ewcomboModo";
            this.ewcomboModo.Size = new System.Drawing.Size(210, 24);
            this.ewcomboModo.TabIndex = 3;
            // 
            // ewcomboTipoPlantilla
            // 
            this.ewcomboTipoPlantilla._DescripcionError = "";
            this.ewcomboTipoPlantilla._DescripcionOpcional = null;
            this.ewcomboTipoPlantilla._EditMode = false;
            this.ewcomboTipoPlantilla._ErrorValidation = false;
            this.ewcomboTipoPlantilla._EsOpcionalConfigUser = false;
            this.ewcomboTipoPlantilla._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewcomboTipoPlantilla._PermitirConfigUser = true;
            this.ewcomboTipoPlantilla._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboTipoPlantilla._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoPlantilla._UsuarioPermiteConfigUser = false;
            this.ewcomboTipoPlantilla.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboTipoPlantilla.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboTipoPlantilla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboTipoPlantilla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboTipoPlantilla.FormattingEnabled = true;
            this.ewcomboTipoPlantilla.Location = new System.Drawing.Point(246, 10);
            this.ewcomboTipoPlantilla.Name = "ewcomboTipoPlantilla";
            this.ewcomboTipoPlantilla.Size = new System.Drawing.Size(210, 24);
            this.ewcomboTipoPlantilla.TabIndex = 1;
            this.ewcomboTipoPlantilla.SelectedIndexChanged += new System.EventHandler(this.ewcomboTipoPlantilla_SelectedIndexChanged);
            // 
            // ewlabelMODO
            // 
            this.ewlabelMODO._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelMODO.AutoSize = true;
            this.ewlabelMODO.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMODO.Location = new System.Drawing.Point(10, 45);
            this.ewlabelMODO.Name = "ewlabelMODO";
            this.ewlabelMODO.Size = new System.Drawing.Size(140, 17);
            this.ewlabelMODO.TabIndex = 2;
            this.ewlabelMODO.Text = "Modo de importación:";
            // 
            // ewlabelTIPO
            // 
            this.ewlabelTIPO._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelTIPO.AutoSize = true;
            this.ewlabelTIPO.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTIPO.Location = new System.Drawing.Point(10, 12);
            this.ewlabelTIPO.Name = "ewlabelTIPO";
            this.ewlabelTIPO.Size = new System.Drawing.Size(153, 17);
            this.ewlabelTIPO.TabIndex = 0;
            this.ewlabelTIPO.Text = "Tipo de dato a importar:";
            // 
            // ewlblFichero
            // 
            this.ewlblFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlblFichero.AutoSize = true;
            this.ewlblFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFichero.Location = new System.Drawing.Point(10, 380);
            this.ewlblFichero.Name = "ewlblFichero";
            this.ewlblFichero.Size = new System.Drawing.Size(199, 17);
            this.ewlblFichero.TabIndex = 1;
            this.ewlblFichero.Text = "Fichero de muestra (CSV-EXCEL):";
            // 
            // configuracionCSV
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewlblFichero);
            this.Controls.Add(this.ewPanelTituloCaracteristicas);
            this.Controls.Add(this.ewpanelConfiguracion);
            this.Controls.Add(this.ewPanelTituloConfiguracion);
            this.Controls.Add(this.ewpanelCaracteristicas);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "configuracionCSV";
            this.Size = new System.Drawing.Size(797, 428);
            this.ewPanelTituloCaracteristicas.ResumeLayout(false);
            this.ewpanelConfiguracion.ResumeLayout(false);
            this.ewpanelConfiguracion.PerformLayout();
            this.ewPanelTituloConfiguracion.ResumeLayout(false);
            this.ewpanelCaracteristicas.ResumeLayout(false);
            this.ewpanelCaracteristicas.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCaracteristicas;
        private brinoria.objetos.ewpanel ewpanelConfiguracion;
        private brinoria.objetos.ewcheckbox ewchkTabulador;
        private brinoria.objetos.ewlabel ewlblDelimitador;
        private brinoria.objetos.ewtextbox ewtxtDelimitador;
        private brinoria.objetos.ewcheckbox ewchkPrimeraFila;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloConfiguracion;
        private brinoria.objetos.ewpanel ewpanelCaracteristicas;
        private brinoria.objetos.ewlabel lblAyuda;
        private brinoria.objetos.ewbutton btnInfo;
        private brinoria.objetos.ewcombobox ewcomboModo;
        private brinoria.objetos.ewcombobox ewcomboTipoPlantilla;
        private brinoria.objetos.ewlabel ewlabelMODO;
        private brinoria.objetos.ewlabel ewlabelTIPO;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlblBooleanoFalse;
        private brinoria.objetos.ewtextbox ewtxtBooleanoFalse;
        private brinoria.objetos.ewlabel ewlblBooleanoTrue;
        private brinoria.objetos.ewtextbox ewtxtBooleanoTrue;
        private brinoria.objetos.ewlabel ewlblSeparadorMiles;
        private brinoria.objetos.ewtextbox ewtxtSeparadorMiles;
        private brinoria.objetos.ewlabel ewlblSeparadorDecimal;
        private brinoria.objetos.ewtextbox ewtxtSeparadorDecimal;
        private brinoria.objetos.ewcombobox ewcmbHoraFormato;
        private brinoria.objetos.ewlabel ewlblHoraFormato;
        private brinoria.objetos.ewlabel ewlblHoraLeyenda;
        private brinoria.objetos.ewcombobox ewcmbFechaFormato;
        private brinoria.objetos.ewlabel ewlblFechaFormato;
        private brinoria.objetos.ewlabel ewlblFechaLeyenda;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero;
        private brinoria.objetos.ewlabel ewlblFichero;
    }
}
