namespace brinoria.ewbase.UserControls
{
    partial class ConfigBackup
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
            this.txtCopiaCC = new brinoria.objetos.ewtextbox();
            this.lblCopiaCC = new brinoria.objetos.ewlabel();
            this.txtCopiaPara = new brinoria.objetos.ewtextbox();
            this.lblCopiaPara = new brinoria.objetos.ewlabel();
            this.chkDomingo = new brinoria.objetos.ewcheckbox();
            this.chkSabado = new brinoria.objetos.ewcheckbox();
            this.chkViernes = new brinoria.objetos.ewcheckbox();
            this.chkJueves = new brinoria.objetos.ewcheckbox();
            this.chkMiercoles = new brinoria.objetos.ewcheckbox();
            this.chkMartes = new brinoria.objetos.ewcheckbox();
            this.chkLunes = new brinoria.objetos.ewcheckbox();
            this.lblDias = new brinoria.objetos.ewlabel();
            this.txtCopiaHora = new brinoria.objetos.ewmaskedtextbox();
            this.lblHora = new brinoria.objetos.ewlabel();
            this.lblCopias = new brinoria.objetos.ewlabel();
            this.numCopias = new brinoria.objetos.ewnumericupdown();
            this.chkCopiaFacturasElec = new brinoria.objetos.ewcheckbox();
            this.chkCopiaExportados = new brinoria.objetos.ewcheckbox();
            this.chkCopiaImagenes = new brinoria.objetos.ewcheckbox();
            this.chkCopiaReports = new brinoria.objetos.ewcheckbox();
            this.cmbEjercicios = new brinoria.objetos.ewcombobox();
            this.lblEjercicios = new brinoria.objetos.ewlabel();
            this.txtRutaLocal = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.lblRutaLocal = new brinoria.objetos.ewlabel();
            this.lblTipoCopia = new brinoria.objetos.ewlabel();
            this.cmbTipoCopia = new brinoria.objetos.ewcombobox();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panelGeneral = new brinoria.objetos.ewpanel();
            this.chkGenerarTodos = new brinoria.objetos.ewcheckbox();
            this.btnInfo = new brinoria.objetos.ewbutton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelAvanzadas = new brinoria.objetos.ewpanel();
            this.tpConfigEmail = new System.Windows.Forms.TabPage();
            this.panelNotificaciones = new brinoria.objetos.ewpanel();
            this.panelEmailNotif = new brinoria.objetos.ewpanel();
            this.chkEnvioNotificaciones = new brinoria.objetos.ewcheckbox();
            this._oEmailConfig = new brinoria.objetos.UserControls.EmailConfig();
            this.chkProgramarCopias = new brinoria.objetos.ewcheckbox();
            this.chkCopiaTodosGrupos = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this.numCopias)).BeginInit();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelAvanzadas.SuspendLayout();
            this.tpConfigEmail.SuspendLayout();
            this.panelNotificaciones.SuspendLayout();
            this.panelEmailNotif.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCopiaCC
            // 
            this.txtCopiaCC._CanChangeStyle = false;
            this.txtCopiaCC._DescripcionError = "";
            this.txtCopiaCC._DescripcionOpcional = null;
            this.txtCopiaCC._EditMode = false;
            this.txtCopiaCC._ErrorValidation = false;
            this.txtCopiaCC._EsOpcionalConfigUser = false;
            this.txtCopiaCC._NoMostrarTecladoTactil = false;
            this.txtCopiaCC._PasswordChar = '\0';
            this.txtCopiaCC._PermitirConfigUser = true;
            this.txtCopiaCC._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCopiaCC._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCopiaCC._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtCopiaCC._SoloNumeros = false;
            this.txtCopiaCC._Tactil_Teclat_Numeric = false;
            this.txtCopiaCC._Tooltip = "";
            this.txtCopiaCC._UsuarioPermiteConfigUser = false;
            this.txtCopiaCC.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCopiaCC.Location = new System.Drawing.Point(157, 33);
            this.txtCopiaCC.Name = "txtCopiaCC";
            this.txtCopiaCC.Size = new System.Drawing.Size(547, 22);
            this.txtCopiaCC.TabIndex = 1;
            // 
            // lblCopiaCC
            // 
            this.lblCopiaCC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCopiaCC.AutoSize = true;
            this.lblCopiaCC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCopiaCC.Location = new System.Drawing.Point(3, 35);
            this.lblCopiaCC.Name = "lblCopiaCC";
            this.lblCopiaCC.Size = new System.Drawing.Size(148, 17);
            this.lblCopiaCC.TabIndex = 52;
            this.lblCopiaCC.Text = "Email copia notificación:";
            // 
            // txtCopiaPara
            // 
            this.txtCopiaPara._CanChangeStyle = false;
            this.txtCopiaPara._DescripcionError = "";
            this.txtCopiaPara._DescripcionOpcional = null;
            this.txtCopiaPara._EditMode = false;
            this.txtCopiaPara._ErrorValidation = false;
            this.txtCopiaPara._EsOpcionalConfigUser = false;
            this.txtCopiaPara._NoMostrarTecladoTactil = false;
            this.txtCopiaPara._PasswordChar = '\0';
            this.txtCopiaPara._PermitirConfigUser = true;
            this.txtCopiaPara._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCopiaPara._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCopiaPara._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtCopiaPara._SoloNumeros = false;
            this.txtCopiaPara._Tactil_Teclat_Numeric = false;
            this.txtCopiaPara._Tooltip = "";
            this.txtCopiaPara._UsuarioPermiteConfigUser = false;
            this.txtCopiaPara.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCopiaPara.Location = new System.Drawing.Point(157, 8);
            this.txtCopiaPara.Name = "txtCopiaPara";
            this.txtCopiaPara.Size = new System.Drawing.Size(547, 22);
            this.txtCopiaPara.TabIndex = 0;
            // 
            // lblCopiaPara
            // 
            this.lblCopiaPara._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCopiaPara.AutoSize = true;
            this.lblCopiaPara.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCopiaPara.Location = new System.Drawing.Point(3, 10);
            this.lblCopiaPara.Name = "lblCopiaPara";
            this.lblCopiaPara.Size = new System.Drawing.Size(112, 17);
            this.lblCopiaPara.TabIndex = 50;
            this.lblCopiaPara.Text = "Email notificación:";
            // 
            // chkDomingo
            // 
            this.chkDomingo._DescripcionError = "";
            this.chkDomingo._DescripcionOpcional = null;
            this.chkDomingo._EditMode = false;
            this.chkDomingo._EsOpcionalConfigUser = false;
            this.chkDomingo._GuardarEnSettings = false;
            this.chkDomingo._OpcionConfiguracion = "";
            this.chkDomingo._PermitirConfigUser = true;
            this.chkDomingo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkDomingo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkDomingo._UsuarioPermiteConfigUser = false;
            this.chkDomingo.AutoSize = true;
            this.chkDomingo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkDomingo.Location = new System.Drawing.Point(642, 94);
            this.chkDomingo.Name = "chkDomingo";
            this.chkDomingo.Size = new System.Drawing.Size(78, 20);
            this.chkDomingo.TabIndex = 49;
            this.chkDomingo.Text = "Domingo";
            this.chkDomingo.UseVisualStyleBackColor = true;
            // 
            // chkSabado
            // 
            this.chkSabado._DescripcionError = "";
            this.chkSabado._DescripcionOpcional = null;
            this.chkSabado._EditMode = false;
            this.chkSabado._EsOpcionalConfigUser = false;
            this.chkSabado._GuardarEnSettings = false;
            this.chkSabado._OpcionConfiguracion = "";
            this.chkSabado._PermitirConfigUser = true;
            this.chkSabado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkSabado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkSabado._UsuarioPermiteConfigUser = false;
            this.chkSabado.AutoSize = true;
            this.chkSabado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkSabado.Location = new System.Drawing.Point(536, 94);
            this.chkSabado.Name = "chkSabado";
            this.chkSabado.Size = new System.Drawing.Size(71, 20);
            this.chkSabado.TabIndex = 48;
            this.chkSabado.Text = "Sábado";
            this.chkSabado.UseVisualStyleBackColor = true;
            // 
            // chkViernes
            // 
            this.chkViernes._DescripcionError = "";
            this.chkViernes._DescripcionOpcional = null;
            this.chkViernes._EditMode = false;
            this.chkViernes._EsOpcionalConfigUser = false;
            this.chkViernes._GuardarEnSettings = false;
            this.chkViernes._OpcionConfiguracion = "";
            this.chkViernes._PermitirConfigUser = true;
            this.chkViernes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkViernes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkViernes._UsuarioPermiteConfigUser = false;
            this.chkViernes.AutoSize = true;
            this.chkViernes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkViernes.Location = new System.Drawing.Point(429, 94);
            this.chkViernes.Name = "chkViernes";
            this.chkViernes.Size = new System.Drawing.Size(71, 20);
            this.chkViernes.TabIndex = 47;
            this.chkViernes.Text = "Viernes";
            this.chkViernes.UseVisualStyleBackColor = true;
            // 
            // chkJueves
            // 
            this.chkJueves._DescripcionError = "";
            this.chkJueves._DescripcionOpcional = null;
            this.chkJueves._EditMode = false;
            this.chkJueves._EsOpcionalConfigUser = false;
            this.chkJueves._GuardarEnSettings = false;
            this.chkJueves._OpcionConfiguracion = "";
            this.chkJueves._PermitirConfigUser = true;
            this.chkJueves._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkJueves._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkJueves._UsuarioPermiteConfigUser = false;
            this.chkJueves.AutoSize = true;
            this.chkJueves.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkJueves.Location = new System.Drawing.Point(328, 94);
            this.chkJueves.Name = "chkJueves";
            this.chkJueves.Size = new System.Drawing.Size(66, 20);
            this.chkJueves.TabIndex = 46;
            this.chkJueves.Text = "Jueves";
            this.chkJueves.UseVisualStyleBackColor = true;
            // 
            // chkMiercoles
            // 
            this.chkMiercoles._DescripcionError = "";
            this.chkMiercoles._DescripcionOpcional = null;
            this.chkMiercoles._EditMode = false;
            this.chkMiercoles._EsOpcionalConfigUser = false;
            this.chkMiercoles._GuardarEnSettings = false;
            this.chkMiercoles._OpcionConfiguracion = "";
            this.chkMiercoles._PermitirConfigUser = true;
            this.chkMiercoles._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkMiercoles._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkMiercoles._UsuarioPermiteConfigUser = false;
            this.chkMiercoles.AutoSize = true;
            this.chkMiercoles.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkMiercoles.Location = new System.Drawing.Point(212, 94);
            this.chkMiercoles.Name = "chkMiercoles";
            this.chkMiercoles.Size = new System.Drawing.Size(83, 20);
            this.chkMiercoles.TabIndex = 45;
            this.chkMiercoles.Text = "Miércoles";
            this.chkMiercoles.UseVisualStyleBackColor = true;
            // 
            // chkMartes
            // 
            this.chkMartes._DescripcionError = "";
            this.chkMartes._DescripcionOpcional = null;
            this.chkMartes._EditMode = false;
            this.chkMartes._EsOpcionalConfigUser = false;
            this.chkMartes._GuardarEnSettings = false;
            this.chkMartes._OpcionConfiguracion = "";
            this.chkMartes._PermitirConfigUser = true;
            this.chkMartes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkMartes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkMartes._UsuarioPermiteConfigUser = false;
            this.chkMartes.AutoSize = true;
            this.chkMartes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkMartes.Location = new System.Drawing.Point(108, 94);
            this.chkMartes.Name = "chkMartes";
            this.chkMartes.Size = new System.Drawing.Size(67, 20);
            this.chkMartes.TabIndex = 44;
            this.chkMartes.Text = "Martes";
            this.chkMartes.UseVisualStyleBackColor = true;
            // 
            // chkLunes
            // 
            this.chkLunes._DescripcionError = "";
            this.chkLunes._DescripcionOpcional = null;
            this.chkLunes._EditMode = false;
            this.chkLunes._EsOpcionalConfigUser = false;
            this.chkLunes._GuardarEnSettings = false;
            this.chkLunes._OpcionConfiguracion = "";
            this.chkLunes._PermitirConfigUser = true;
            this.chkLunes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkLunes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkLunes._UsuarioPermiteConfigUser = false;
            this.chkLunes.AutoSize = true;
            this.chkLunes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkLunes.Location = new System.Drawing.Point(9, 94);
            this.chkLunes.Name = "chkLunes";
            this.chkLunes.Size = new System.Drawing.Size(62, 20);
            this.chkLunes.TabIndex = 43;
            this.chkLunes.Text = "Lunes";
            this.chkLunes.UseVisualStyleBackColor = true;
            // 
            // lblDias
            // 
            this.lblDias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDias.AutoSize = true;
            this.lblDias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDias.Location = new System.Drawing.Point(6, 54);
            this.lblDias.Name = "lblDias";
            this.lblDias.Size = new System.Drawing.Size(174, 17);
            this.lblDias.TabIndex = 42;
            this.lblDias.Text = "Días que se ejecuta la copia:";
            // 
            // txtCopiaHora
            // 
            this.txtCopiaHora._ErrorValidation = false;
            this.txtCopiaHora._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtCopiaHora._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCopiaHora._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtCopiaHora.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCopiaHora.Location = new System.Drawing.Point(293, 14);
            this.txtCopiaHora.Mask = "00:00";
            this.txtCopiaHora.Name = "txtCopiaHora";
            this.txtCopiaHora.Size = new System.Drawing.Size(43, 22);
            this.txtCopiaHora.TabIndex = 41;
            this.txtCopiaHora.Text = "0000";
            // 
            // lblHora
            // 
            this.lblHora._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblHora.AutoSize = true;
            this.lblHora.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblHora.Location = new System.Drawing.Point(235, 16);
            this.lblHora.Name = "lblHora";
            this.lblHora.Size = new System.Drawing.Size(40, 17);
            this.lblHora.TabIndex = 40;
            this.lblHora.Text = "Hora:";
            // 
            // lblCopias
            // 
            this.lblCopias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCopias.AutoSize = true;
            this.lblCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCopias.Location = new System.Drawing.Point(6, 16);
            this.lblCopias.Name = "lblCopias";
            this.lblCopias.Size = new System.Drawing.Size(154, 17);
            this.lblCopias.TabIndex = 39;
            this.lblCopias.Text = "Núm. copias a mantener:";
            // 
            // numCopias
            // 
            this.numCopias._DescripcionError = "";
            this.numCopias._DescripcionOpcional = null;
            this.numCopias._EditMode = false;
            this.numCopias._ErrorValidation = false;
            this.numCopias._EsOpcionalConfigUser = false;
            this.numCopias._PermitirConfigUser = true;
            this.numCopias._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.numCopias._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.numCopias._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.numCopias._ReadOnly = false;
            this.numCopias._SelectOnEntry = false;
            this.numCopias._Tooltip = "";
            this.numCopias._UsuarioPermiteConfigUser = false;
            this.numCopias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.numCopias.Location = new System.Drawing.Point(175, 14);
            this.numCopias.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numCopias.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numCopias.Name = "numCopias";
            this.numCopias.Size = new System.Drawing.Size(43, 22);
            this.numCopias.TabIndex = 38;
            this.numCopias.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chkCopiaFacturasElec
            // 
            this.chkCopiaFacturasElec._DescripcionError = "";
            this.chkCopiaFacturasElec._DescripcionOpcional = null;
            this.chkCopiaFacturasElec._EditMode = false;
            this.chkCopiaFacturasElec._EsOpcionalConfigUser = false;
            this.chkCopiaFacturasElec._GuardarEnSettings = false;
            this.chkCopiaFacturasElec._OpcionConfiguracion = "";
            this.chkCopiaFacturasElec._PermitirConfigUser = true;
            this.chkCopiaFacturasElec._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkCopiaFacturasElec._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkCopiaFacturasElec._UsuarioPermiteConfigUser = false;
            this.chkCopiaFacturasElec.AutoSize = true;
            this.chkCopiaFacturasElec.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkCopiaFacturasElec.Location = new System.Drawing.Point(485, 168);
            this.chkCopiaFacturasElec.Name = "chkCopiaFacturasElec";
            this.chkCopiaFacturasElec.Size = new System.Drawing.Size(185, 20);
            this.chkCopiaFacturasElec.TabIndex = 37;
            this.chkCopiaFacturasElec.Text = "Incluir facturas electrónicas";
            this.chkCopiaFacturasElec.UseVisualStyleBackColor = true;
            // 
            // chkCopiaExportados
            // 
            this.chkCopiaExportados._DescripcionError = "";
            this.chkCopiaExportados._DescripcionOpcional = null;
            this.chkCopiaExportados._EditMode = false;
            this.chkCopiaExportados._EsOpcionalConfigUser = false;
            this.chkCopiaExportados._GuardarEnSettings = false;
            this.chkCopiaExportados._OpcionConfiguracion = "";
            this.chkCopiaExportados._PermitirConfigUser = true;
            this.chkCopiaExportados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkCopiaExportados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkCopiaExportados._UsuarioPermiteConfigUser = false;
            this.chkCopiaExportados.AutoSize = true;
            this.chkCopiaExportados.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkCopiaExportados.Location = new System.Drawing.Point(265, 168);
            this.chkCopiaExportados.Name = "chkCopiaExportados";
            this.chkCopiaExportados.Size = new System.Drawing.Size(204, 20);
            this.chkCopiaExportados.TabIndex = 36;
            this.chkCopiaExportados.Text = "Incluir documentos exportados";
            this.chkCopiaExportados.UseVisualStyleBackColor = true;
            // 
            // chkCopiaImagenes
            // 
            this.chkCopiaImagenes._DescripcionError = "";
            this.chkCopiaImagenes._DescripcionOpcional = null;
            this.chkCopiaImagenes._EditMode = false;
            this.chkCopiaImagenes._EsOpcionalConfigUser = false;
            this.chkCopiaImagenes._GuardarEnSettings = false;
            this.chkCopiaImagenes._OpcionConfiguracion = "";
            this.chkCopiaImagenes._PermitirConfigUser = true;
            this.chkCopiaImagenes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkCopiaImagenes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkCopiaImagenes._UsuarioPermiteConfigUser = false;
            this.chkCopiaImagenes.AutoSize = true;
            this.chkCopiaImagenes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkCopiaImagenes.Location = new System.Drawing.Point(129, 168);
            this.chkCopiaImagenes.Name = "chkCopiaImagenes";
            this.chkCopiaImagenes.Size = new System.Drawing.Size(121, 20);
            this.chkCopiaImagenes.TabIndex = 35;
            this.chkCopiaImagenes.Text = "Incluir imágenes";
            this.chkCopiaImagenes.UseVisualStyleBackColor = true;
            // 
            // chkCopiaReports
            // 
            this.chkCopiaReports._DescripcionError = "";
            this.chkCopiaReports._DescripcionOpcional = null;
            this.chkCopiaReports._EditMode = false;
            this.chkCopiaReports._EsOpcionalConfigUser = false;
            this.chkCopiaReports._GuardarEnSettings = false;
            this.chkCopiaReports._OpcionConfiguracion = "";
            this.chkCopiaReports._PermitirConfigUser = true;
            this.chkCopiaReports._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkCopiaReports._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkCopiaReports._UsuarioPermiteConfigUser = false;
            this.chkCopiaReports.AutoSize = true;
            this.chkCopiaReports.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkCopiaReports.Location = new System.Drawing.Point(9, 168);
            this.chkCopiaReports.Name = "chkCopiaReports";
            this.chkCopiaReports.Size = new System.Drawing.Size(105, 20);
            this.chkCopiaReports.TabIndex = 34;
            this.chkCopiaReports.Text = "Incluir reports";
            this.chkCopiaReports.UseVisualStyleBackColor = true;
            // 
            // cmbEjercicios
            // 
            this.cmbEjercicios._DescripcionError = "";
            this.cmbEjercicios._DescripcionOpcional = null;
            this.cmbEjercicios._EditMode = false;
            this.cmbEjercicios._ErrorValidation = false;
            this.cmbEjercicios._EsOpcionalConfigUser = false;
            this.cmbEjercicios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbEjercicios._PermitirConfigUser = true;
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbEjercicios._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios._UsuarioPermiteConfigUser = false;
            this.cmbEjercicios.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEjercicios.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEjercicios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbEjercicios.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbEjercicios.FormattingEnabled = true;
            this.cmbEjercicios.Location = new System.Drawing.Point(120, 112);
            this.cmbEjercicios.Name = "cmbEjercicios";
            this.cmbEjercicios.Size = new System.Drawing.Size(175, 24);
            this.cmbEjercicios.TabIndex = 33;
            // 
            // lblEjercicios
            // 
            this.lblEjercicios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEjercicios.AutoSize = true;
            this.lblEjercicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEjercicios.Location = new System.Drawing.Point(6, 115);
            this.lblEjercicios.Name = "lblEjercicios";
            this.lblEjercicios.Size = new System.Drawing.Size(65, 17);
            this.lblEjercicios.TabIndex = 32;
            this.lblEjercicios.Text = "Ejercicios:";
            // 
            // txtRutaLocal
            // 
            this.txtRutaLocal.AutoSize = true;
            this.txtRutaLocal.Location = new System.Drawing.Point(117, 64);
            this.txtRutaLocal.Margin = new System.Windows.Forms.Padding(0);
            this.txtRutaLocal.Name = "txtRutaLocal";
            this.txtRutaLocal.Padding = new System.Windows.Forms.Padding(2);
            this.txtRutaLocal.Size = new System.Drawing.Size(550, 30);
            this.txtRutaLocal.TabIndex = 31;
            // 
            // lblRutaLocal
            // 
            this.lblRutaLocal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRutaLocal.AutoSize = true;
            this.lblRutaLocal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRutaLocal.Location = new System.Drawing.Point(6, 69);
            this.lblRutaLocal.Name = "lblRutaLocal";
            this.lblRutaLocal.Size = new System.Drawing.Size(68, 17);
            this.lblRutaLocal.TabIndex = 30;
            this.lblRutaLocal.Text = "Ruta local:";
            // 
            // lblTipoCopia
            // 
            this.lblTipoCopia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoCopia.AutoSize = true;
            this.lblTipoCopia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoCopia.Location = new System.Drawing.Point(6, 15);
            this.lblTipoCopia.Name = "lblTipoCopia";
            this.lblTipoCopia.Size = new System.Drawing.Size(92, 17);
            this.lblTipoCopia.TabIndex = 29;
            this.lblTipoCopia.Text = "Tipo de copia:";
            // 
            // cmbTipoCopia
            // 
            this.cmbTipoCopia._DescripcionError = "";
            this.cmbTipoCopia._DescripcionOpcional = null;
            this.cmbTipoCopia._EditMode = false;
            this.cmbTipoCopia._ErrorValidation = false;
            this.cmbTipoCopia._EsOpcionalConfigUser = false;
            this.cmbTipoCopia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoCopia._PermitirConfigUser = true;
            this.cmbTipoCopia._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoCopia._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoCopia._UsuarioPermiteConfigUser = false;
            this.cmbTipoCopia.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoCopia.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoCopia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbTipoCopia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoCopia.FormattingEnabled = true;
            this.cmbTipoCopia.Location = new System.Drawing.Point(120, 13);
            this.cmbTipoCopia.Name = "cmbTipoCopia";
            this.cmbTipoCopia.Size = new System.Drawing.Size(175, 24);
            this.cmbTipoCopia.TabIndex = 27;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrol1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage2);
            this.ewtabcontrol1.Controls.Add(this.tpConfigEmail);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(3, 34);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(744, 248);
            this.ewtabcontrol1.TabIndex = 54;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.panelGeneral);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(736, 219);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General";
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.chkGenerarTodos);
            this.panelGeneral.Controls.Add(this.btnInfo);
            this.panelGeneral.Controls.Add(this.lblTipoCopia);
            this.panelGeneral.Controls.Add(this.cmbTipoCopia);
            this.panelGeneral.Controls.Add(this.lblRutaLocal);
            this.panelGeneral.Controls.Add(this.txtRutaLocal);
            this.panelGeneral.Controls.Add(this.lblEjercicios);
            this.panelGeneral.Controls.Add(this.cmbEjercicios);
            this.panelGeneral.Controls.Add(this.chkCopiaReports);
            this.panelGeneral.Controls.Add(this.chkCopiaImagenes);
            this.panelGeneral.Controls.Add(this.chkCopiaExportados);
            this.panelGeneral.Controls.Add(this.chkCopiaFacturasElec);
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelGeneral.Location = new System.Drawing.Point(3, 3);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(730, 213);
            this.panelGeneral.TabIndex = 40;
            // 
            // chkGenerarTodos
            // 
            this.chkGenerarTodos._DescripcionError = "";
            this.chkGenerarTodos._DescripcionOpcional = null;
            this.chkGenerarTodos._EditMode = false;
            this.chkGenerarTodos._EsOpcionalConfigUser = false;
            this.chkGenerarTodos._GuardarEnSettings = false;
            this.chkGenerarTodos._OpcionConfiguracion = "";
            this.chkGenerarTodos._PermitirConfigUser = true;
            this.chkGenerarTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkGenerarTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkGenerarTodos._UsuarioPermiteConfigUser = false;
            this.chkGenerarTodos.AutoSize = true;
            this.chkGenerarTodos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkGenerarTodos.Location = new System.Drawing.Point(9, 191);
            this.chkGenerarTodos.Name = "chkGenerarTodos";
            this.chkGenerarTodos.Size = new System.Drawing.Size(218, 20);
            this.chkGenerarTodos.TabIndex = 39;
            this.chkGenerarTodos.Text = "Crear copias de todos los grupos";
            this.chkGenerarTodos.UseVisualStyleBackColor = true;
            this.chkGenerarTodos.CheckedChanged += new System.EventHandler(this.chkGenerarTodos_CheckedChanged);
            // 
            // btnInfo
            // 
            this.btnInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnInfo._Tooltip = "";
            this.btnInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnInfo.Location = new System.Drawing.Point(678, 64);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(30, 30);
            this.btnInfo.TabIndex = 38;
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.panelAvanzadas);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(736, 219);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Avanzadas";
            // 
            // panelAvanzadas
            // 
            this.panelAvanzadas.Controls.Add(this.lblCopias);
            this.panelAvanzadas.Controls.Add(this.chkDomingo);
            this.panelAvanzadas.Controls.Add(this.chkSabado);
            this.panelAvanzadas.Controls.Add(this.numCopias);
            this.panelAvanzadas.Controls.Add(this.lblHora);
            this.panelAvanzadas.Controls.Add(this.txtCopiaHora);
            this.panelAvanzadas.Controls.Add(this.lblDias);
            this.panelAvanzadas.Controls.Add(this.chkLunes);
            this.panelAvanzadas.Controls.Add(this.chkMartes);
            this.panelAvanzadas.Controls.Add(this.chkViernes);
            this.panelAvanzadas.Controls.Add(this.chkMiercoles);
            this.panelAvanzadas.Controls.Add(this.chkJueves);
            this.panelAvanzadas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAvanzadas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelAvanzadas.Location = new System.Drawing.Point(3, 3);
            this.panelAvanzadas.Name = "panelAvanzadas";
            this.panelAvanzadas.Size = new System.Drawing.Size(730, 213);
            this.panelAvanzadas.TabIndex = 54;
            // 
            // tpConfigEmail
            // 
            this.tpConfigEmail.BackColor = System.Drawing.SystemColors.Control;
            this.tpConfigEmail.Controls.Add(this.panelNotificaciones);
            this.tpConfigEmail.Location = new System.Drawing.Point(4, 25);
            this.tpConfigEmail.Name = "tpConfigEmail";
            this.tpConfigEmail.Size = new System.Drawing.Size(736, 219);
            this.tpConfigEmail.TabIndex = 2;
            this.tpConfigEmail.Text = "Configuración notificaciones";
            // 
            // panelNotificaciones
            // 
            this.panelNotificaciones.AutoScroll = true;
            this.panelNotificaciones.Controls.Add(this.panelEmailNotif);
            this.panelNotificaciones.Controls.Add(this.chkEnvioNotificaciones);
            this.panelNotificaciones.Controls.Add(this._oEmailConfig);
            this.panelNotificaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNotificaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelNotificaciones.Location = new System.Drawing.Point(0, 0);
            this.panelNotificaciones.Name = "panelNotificaciones";
            this.panelNotificaciones.Size = new System.Drawing.Size(736, 219);
            this.panelNotificaciones.TabIndex = 0;
            // 
            // panelEmailNotif
            // 
            this.panelEmailNotif.Controls.Add(this.lblCopiaPara);
            this.panelEmailNotif.Controls.Add(this.lblCopiaCC);
            this.panelEmailNotif.Controls.Add(this.txtCopiaCC);
            this.panelEmailNotif.Controls.Add(this.txtCopiaPara);
            this.panelEmailNotif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelEmailNotif.Location = new System.Drawing.Point(9, 29);
            this.panelEmailNotif.Name = "panelEmailNotif";
            this.panelEmailNotif.Size = new System.Drawing.Size(707, 61);
            this.panelEmailNotif.TabIndex = 1;
            // 
            // chkEnvioNotificaciones
            // 
            this.chkEnvioNotificaciones._DescripcionError = "";
            this.chkEnvioNotificaciones._DescripcionOpcional = null;
            this.chkEnvioNotificaciones._EditMode = false;
            this.chkEnvioNotificaciones._EsOpcionalConfigUser = false;
            this.chkEnvioNotificaciones._GuardarEnSettings = false;
            this.chkEnvioNotificaciones._OpcionConfiguracion = "";
            this.chkEnvioNotificaciones._PermitirConfigUser = true;
            this.chkEnvioNotificaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkEnvioNotificaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkEnvioNotificaciones._UsuarioPermiteConfigUser = false;
            this.chkEnvioNotificaciones.Enabled = false;
            this.chkEnvioNotificaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkEnvioNotificaciones.Location = new System.Drawing.Point(9, 6);
            this.chkEnvioNotificaciones.Name = "chkEnvioNotificaciones";
            this.chkEnvioNotificaciones.Size = new System.Drawing.Size(418, 21);
            this.chkEnvioNotificaciones.TabIndex = 0;
            this.chkEnvioNotificaciones.Text = "Enviar notificación al realizar copia de seguridad programada";
            this.chkEnvioNotificaciones.UseVisualStyleBackColor = true;
            this.chkEnvioNotificaciones.CheckedChanged += new System.EventHandler(this.chkEnvioNotificaciones_CheckedChanged);
            // 
            // _oEmailConfig
            // 
            this._oEmailConfig._Email = "";
            this._oEmailConfig._Firma = "";
            this._oEmailConfig._Nombre = "";
            this._oEmailConfig._Password = "";
            this._oEmailConfig._ReadOnly = false;
            this._oEmailConfig._Requiere_Autentificacion = false;
            this._oEmailConfig._ServerPort = 0;
            this._oEmailConfig._Servidor_SMTP = "";
            this._oEmailConfig._SubRutaFirmas = "inforaut\\";
            this._oEmailConfig._Usar_Cifrado = false;
            this._oEmailConfig._Usuario = "";
            this._oEmailConfig.AutoSize = true;
            this._oEmailConfig.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oEmailConfig.Location = new System.Drawing.Point(5, 97);
            this._oEmailConfig.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oEmailConfig.MinimumSize = new System.Drawing.Size(642, 416);
            this._oEmailConfig.Name = "_oEmailConfig";
            this._oEmailConfig.Size = new System.Drawing.Size(659, 423);
            this._oEmailConfig.TabIndex = 2;
            // 
            // chkProgramarCopias
            // 
            this.chkProgramarCopias._DescripcionError = "";
            this.chkProgramarCopias._DescripcionOpcional = null;
            this.chkProgramarCopias._EditMode = false;
            this.chkProgramarCopias._EsOpcionalConfigUser = false;
            this.chkProgramarCopias._GuardarEnSettings = false;
            this.chkProgramarCopias._OpcionConfiguracion = "";
            this.chkProgramarCopias._PermitirConfigUser = true;
            this.chkProgramarCopias._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkProgramarCopias._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkProgramarCopias._UsuarioPermiteConfigUser = false;
            this.chkProgramarCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkProgramarCopias.Location = new System.Drawing.Point(7, 6);
            this.chkProgramarCopias.Name = "chkProgramarCopias";
            this.chkProgramarCopias.Size = new System.Drawing.Size(299, 21);
            this.chkProgramarCopias.TabIndex = 55;
            this.chkProgramarCopias.Text = "Programar copias de seguridad para el grupo";
            this.chkProgramarCopias.UseVisualStyleBackColor = true;
            this.chkProgramarCopias.CheckedChanged += new System.EventHandler(this.chkProgramarCopias_CheckedChanged);
            // 
            // chkCopiaTodosGrupos
            // 
            this.chkCopiaTodosGrupos._DescripcionError = "";
            this.chkCopiaTodosGrupos._DescripcionOpcional = null;
            this.chkCopiaTodosGrupos._EditMode = false;
            this.chkCopiaTodosGrupos._EsOpcionalConfigUser = false;
            this.chkCopiaTodosGrupos._GuardarEnSettings = false;
            this.chkCopiaTodosGrupos._OpcionConfiguracion = "";
            this.chkCopiaTodosGrupos._PermitirConfigUser = true;
            this.chkCopiaTodosGrupos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkCopiaTodosGrupos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkCopiaTodosGrupos._UsuarioPermiteConfigUser = false;
            this.chkCopiaTodosGrupos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkCopiaTodosGrupos.Location = new System.Drawing.Point(336, 7);
            this.chkCopiaTodosGrupos.Name = "chkCopiaTodosGrupos";
            this.chkCopiaTodosGrupos.Size = new System.Drawing.Size(351, 21);
            this.chkCopiaTodosGrupos.TabIndex = 56;
            this.chkCopiaTodosGrupos.Text = "Programar copias de seguridad de todos los grupos";
            this.chkCopiaTodosGrupos.UseVisualStyleBackColor = true;
            this.chkCopiaTodosGrupos.CheckedChanged += new System.EventHandler(this.chkCopiaTodosGrupos_CheckedChanged);
            // 
            // ConfigBackup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chkCopiaTodosGrupos);
            this.Controls.Add(this.chkProgramarCopias);
            this.Controls.Add(this.ewtabcontrol1);
            this.MinimumSize = new System.Drawing.Size(755, 291);
            this.Name = "ConfigBackup";
            this.Size = new System.Drawing.Size(755, 291);
            ((System.ComponentModel.ISupportInitialize)(this.numCopias)).EndInit();
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panelAvanzadas.ResumeLayout(false);
            this.panelAvanzadas.PerformLayout();
            this.tpConfigEmail.ResumeLayout(false);
            this.panelNotificaciones.ResumeLayout(false);
            this.panelNotificaciones.PerformLayout();
            this.panelEmailNotif.ResumeLayout(false);
            this.panelEmailNotif.PerformLayout();
            this.ResumeLayout(false);

        }

        private brinoria.objetos.ewtextbox txtCopiaCC;
        private brinoria.objetos.ewlabel lblCopiaCC;
        private brinoria.objetos.ewtextbox txtCopiaPara;
        private brinoria.objetos.ewlabel lblCopiaPara;
        private brinoria.objetos.ewcheckbox chkDomingo;
        private brinoria.objetos.ewcheckbox chkSabado;
        private brinoria.objetos.ewcheckbox chkViernes;
        private brinoria.objetos.ewcheckbox chkJueves;
        private brinoria.objetos.ewcheckbox chkMiercoles;
        private brinoria.objetos.ewcheckbox chkMartes;
        private brinoria.objetos.ewcheckbox chkLunes;
        private brinoria.objetos.ewlabel lblDias;
        private brinoria.objetos.ewmaskedtextbox txtCopiaHora;
        private brinoria.objetos.ewlabel lblHora;
        private brinoria.objetos.ewlabel lblCopias;
        private brinoria.objetos.ewnumericupdown numCopias;
        private brinoria.objetos.ewcheckbox chkCopiaFacturasElec;
        private brinoria.objetos.ewcheckbox chkCopiaExportados;
        private brinoria.objetos.ewcheckbox chkCopiaImagenes;
        private brinoria.objetos.ewcheckbox chkCopiaReports;
        private brinoria.objetos.ewcombobox cmbEjercicios;
        private brinoria.objetos.ewlabel lblEjercicios;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtRutaLocal;
        private brinoria.objetos.ewlabel lblRutaLocal;
        private brinoria.objetos.ewlabel lblTipoCopia;
        private brinoria.objetos.ewcombobox cmbTipoCopia;
        private brinoria.objetos.ewtabcontrol ewtabcontrol1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private brinoria.objetos.ewcheckbox chkProgramarCopias;
        private brinoria.objetos.ewbutton btnInfo;
        private brinoria.objetos.ewcheckbox chkCopiaTodosGrupos;
        private brinoria.objetos.ewcheckbox chkGenerarTodos;
        private brinoria.objetos.ewpanel panelGeneral;
        private brinoria.objetos.ewpanel panelAvanzadas;
        private System.Windows.Forms.TabPage tpConfigEmail;
        private brinoria.objetos.ewpanel panelNotificaciones;
        private brinoria.objetos.UserControls.EmailConfig _oEmailConfig;
        private brinoria.objetos.ewcheckbox chkEnvioNotificaciones;
        private brinoria.objetos.ewpanel panelEmailNotif;
    }
}
