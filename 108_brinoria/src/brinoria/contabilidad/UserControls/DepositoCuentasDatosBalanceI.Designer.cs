namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasDatosBalanceI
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
            this.panelGrupoSociedades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtSoDomUltimaNif = new brinoria.objetos.ewtextbox();
            this.txtSoDomDirNif = new brinoria.objetos.ewtextbox();
            this.txtSoDomUltima = new brinoria.objetos.ewtextbox();
            this.txtSoDomDir = new brinoria.objetos.ewtextbox();
            this.lbl01060 = new brinoria.objetos.ewlabel();
            this.lbl01040 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lblNif = new brinoria.objetos.ewlabel();
            this.lblDenominacionSocial = new brinoria.objetos.ewlabel();
            this.lblSoDomUltima = new brinoria.objetos.ewlabel();
            this.lblSoDomDir = new brinoria.objetos.ewlabel();
            this.panelPersonalAsalariado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTerminoEjercicioMujeres = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTerminoEjercicioHombres = new brinoria.objetos.ewlabel();
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo = new brinoria.objetos.ewnumericupdown();
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo = new brinoria.objetos.ewnumericupdown();
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo = new brinoria.objetos.ewnumericupdown();
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo = new brinoria.objetos.ewnumericupdown();
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo = new brinoria.objetos.ewnumericupdown();
            this.lblPersonalAsalariadoTermino04123 = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTermino04121 = new brinoria.objetos.ewlabel();
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo = new brinoria.objetos.ewnumericupdown();
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo = new brinoria.objetos.ewnumericupdown();
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo = new brinoria.objetos.ewnumericupdown();
            this.lblPersonalAsalariadoTermino04122 = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTermino04120 = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTerminoEjercicioAnt = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTerminoEjercicio = new brinoria.objetos.ewlabel();
            this.txtNumeroMedioDiscapacidadEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtNumeroMedioNoFijosEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtNumeroMedioFijosEjercicioAnt = new brinoria.objetos.ewnumericupdown();
            this.txtNumeroMedioDiscapacidadEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtNumeroMedioNoFijosEjercicio = new brinoria.objetos.ewnumericupdown();
            this.txtNumeroMedioFijosEjercicio = new brinoria.objetos.ewnumericupdown();
            this.lblDiscapacidad = new brinoria.objetos.ewlabel();
            this.lblNoFijo = new brinoria.objetos.ewlabel();
            this.lblFijo = new brinoria.objetos.ewlabel();
            this.lblNumeroMedioEjercicioAnt = new brinoria.objetos.ewlabel();
            this.lblNumeroMedioEjercicio = new brinoria.objetos.ewlabel();
            this.lblPersonalAsalariadoTermino = new brinoria.objetos.ewlabel();
            this.lblNumeroMedioPersonal = new brinoria.objetos.ewlabel();
            this.panelPresentacionCuentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewchMicroempresa = new brinoria.objetos.ewcheckbox();
            this.txtCausasFaltaCifras = new brinoria.objetos.ewtextbox();
            this.lblCausasFaltaCifras = new brinoria.objetos.ewlabel();
            this.txtNumPaginasPresentadasDeposito = new brinoria.objetos.ewnumericupdown();
            this.lblNumPaginasPresentadasDeposito = new brinoria.objetos.ewlabel();
            this.panelOrganoAdministracion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtNumeroMiembrosAdminAnt = new brinoria.objetos.ewnumericupdown();
            this.txtNumeroMiembrosAdmin = new brinoria.objetos.ewnumericupdown();
            this.lblNumeroMiembrosAdmin = new brinoria.objetos.ewlabel();
            this.txtNumeroMujeresAdminAnt = new brinoria.objetos.ewnumericupdown();
            this.txtNumeroMujeresAdmin = new brinoria.objetos.ewnumericupdown();
            this.lblPorcenMujeresEjercicioAnt = new brinoria.objetos.ewlabel();
            this.lblPorcenMujeresEjercicio = new brinoria.objetos.ewlabel();
            this.lblNumeroMujeresAdmin = new brinoria.objetos.ewlabel();
            this.panelGrupoSociedades._Panel.SuspendLayout();
            this.panelGrupoSociedades.SuspendLayout();
            this.panelPersonalAsalariado._Panel.SuspendLayout();
            this.panelPersonalAsalariado.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioHombresFijo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioDiscapacidadEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioNoFijosEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioFijosEjercicioAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioDiscapacidadEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioNoFijosEjercicio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioFijosEjercicio)).BeginInit();
            this.panelPresentacionCuentas._Panel.SuspendLayout();
            this.panelPresentacionCuentas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumPaginasPresentadasDeposito)).BeginInit();
            this.panelOrganoAdministracion._Panel.SuspendLayout();
            this.panelOrganoAdministracion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMiembrosAdminAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMiembrosAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMujeresAdminAnt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMujeresAdmin)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGrupoSociedades
            // 
            this.panelGrupoSociedades._Panel.Controls.Add(this.txtSoDomUltimaNif);
            this.panelGrupoSociedades._Panel.Controls.Add(this.txtSoDomDirNif);
            this.panelGrupoSociedades._Panel.Controls.Add(this.txtSoDomUltima);
            this.panelGrupoSociedades._Panel.Controls.Add(this.txtSoDomDir);
            this.panelGrupoSociedades._Panel.Controls.Add(this.lbl01060);
            this.panelGrupoSociedades._Panel.Controls.Add(this.lbl01040);
            this.panelGrupoSociedades._Panel.Controls.Add(this.ewlabel1);
            this.panelGrupoSociedades._Panel.Controls.Add(this.lblNif);
            this.panelGrupoSociedades._Panel.Controls.Add(this.lblDenominacionSocial);
            this.panelGrupoSociedades._Panel.Controls.Add(this.lblSoDomUltima);
            this.panelGrupoSociedades._Panel.Controls.Add(this.lblSoDomDir);
            this.panelGrupoSociedades._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrupoSociedades._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelGrupoSociedades._Panel.Name = "_Panel";
            this.panelGrupoSociedades._Panel.Size = new System.Drawing.Size(1005, 106);
            this.panelGrupoSociedades._Panel.TabIndex = 1;
            this.panelGrupoSociedades._Titulo = "Pertenencia a un grupo de sociedades";
            // 
            // panelGrupoSociedades
            // 
            this.panelGrupoSociedades.AllowDrop = true;
            this.panelGrupoSociedades.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelGrupoSociedades.BackColor = System.Drawing.SystemColors.Control;
            this.panelGrupoSociedades.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelGrupoSociedades.Location = new System.Drawing.Point(0, 0);
            this.panelGrupoSociedades.Margin = new System.Windows.Forms.Padding(0);
            this.panelGrupoSociedades.Name = "panelGrupoSociedades";
            this.panelGrupoSociedades.Size = new System.Drawing.Size(1005, 106);
            this.panelGrupoSociedades.TabIndex = 1;
            // 
            // txtSoDomUltimaNif
            // 
            this.txtSoDomUltimaNif._CanChangeStyle = false;
            this.txtSoDomUltimaNif._DescripcionError = "";
            this.txtSoDomUltimaNif._DescripcionOpcional = null;
            this.txtSoDomUltimaNif._EditMode = false;
            this.txtSoDomUltimaNif._ErrorValidation = false;
            this.txtSoDomUltimaNif._EsOpcionalConfigUser = false;
            this.txtSoDomUltimaNif._NoMostrarTecladoTactil = false;
            this.txtSoDomUltimaNif._PasswordChar = '\0';
            this.txtSoDomUltimaNif._PermitirConfigUser = true;
            this.txtSoDomUltimaNif._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtSoDomUltimaNif._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSoDomUltimaNif._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSoDomUltimaNif._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtSoDomUltimaNif._SoloNumeros = false;
            this.txtSoDomUltimaNif._Tactil_Teclat_Numeric = false;
            this.txtSoDomUltimaNif._Tooltip = "";
            this.txtSoDomUltimaNif._UsuarioPermiteConfigUser = false;
            this.txtSoDomUltimaNif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSoDomUltimaNif.Location = new System.Drawing.Point(826, 75);
            this.txtSoDomUltimaNif.MaxLength = 15;
            this.txtSoDomUltimaNif.Name = "txtSoDomUltimaNif";
            this.txtSoDomUltimaNif.Size = new System.Drawing.Size(173, 24);
            this.txtSoDomUltimaNif.TabIndex = 9;
            // 
            // txtSoDomDirNif
            // 
            this.txtSoDomDirNif._CanChangeStyle = false;
            this.txtSoDomDirNif._DescripcionError = "";
            this.txtSoDomDirNif._DescripcionOpcional = null;
            this.txtSoDomDirNif._EditMode = false;
            this.txtSoDomDirNif._ErrorValidation = false;
            this.txtSoDomDirNif._EsOpcionalConfigUser = false;
            this.txtSoDomDirNif._NoMostrarTecladoTactil = false;
            this.txtSoDomDirNif._PasswordChar = '\0';
            this.txtSoDomDirNif._PermitirConfigUser = true;
            this.txtSoDomDirNif._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtSoDomDirNif._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSoDomDirNif._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSoDomDirNif._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtSoDomDirNif._SoloNumeros = false;
            this.txtSoDomDirNif._Tactil_Teclat_Numeric = false;
            this.txtSoDomDirNif._Tooltip = "";
            this.txtSoDomDirNif._UsuarioPermiteConfigUser = false;
            this.txtSoDomDirNif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSoDomDirNif.Location = new System.Drawing.Point(826, 45);
            this.txtSoDomDirNif.MaxLength = 15;
            this.txtSoDomDirNif.Name = "txtSoDomDirNif";
            this.txtSoDomDirNif.Size = new System.Drawing.Size(173, 24);
            this.txtSoDomDirNif.TabIndex = 5;
            // 
            // txtSoDomUltima
            // 
            this.txtSoDomUltima._CanChangeStyle = false;
            this.txtSoDomUltima._DescripcionError = "";
            this.txtSoDomUltima._DescripcionOpcional = null;
            this.txtSoDomUltima._EditMode = false;
            this.txtSoDomUltima._ErrorValidation = false;
            this.txtSoDomUltima._EsOpcionalConfigUser = false;
            this.txtSoDomUltima._NoMostrarTecladoTactil = false;
            this.txtSoDomUltima._PasswordChar = '\0';
            this.txtSoDomUltima._PermitirConfigUser = true;
            this.txtSoDomUltima._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtSoDomUltima._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSoDomUltima._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSoDomUltima._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtSoDomUltima._SoloNumeros = false;
            this.txtSoDomUltima._Tactil_Teclat_Numeric = false;
            this.txtSoDomUltima._Tooltip = "";
            this.txtSoDomUltima._UsuarioPermiteConfigUser = false;
            this.txtSoDomUltima.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSoDomUltima.Location = new System.Drawing.Point(333, 75);
            this.txtSoDomUltima.MaxLength = 40;
            this.txtSoDomUltima.Name = "txtSoDomUltima";
            this.txtSoDomUltima.Size = new System.Drawing.Size(413, 24);
            this.txtSoDomUltima.TabIndex = 7;
            // 
            // txtSoDomDir
            // 
            this.txtSoDomDir._CanChangeStyle = false;
            this.txtSoDomDir._DescripcionError = "";
            this.txtSoDomDir._DescripcionOpcional = null;
            this.txtSoDomDir._EditMode = false;
            this.txtSoDomDir._ErrorValidation = false;
            this.txtSoDomDir._EsOpcionalConfigUser = false;
            this.txtSoDomDir._NoMostrarTecladoTactil = false;
            this.txtSoDomDir._PasswordChar = '\0';
            this.txtSoDomDir._PermitirConfigUser = true;
            this.txtSoDomDir._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtSoDomDir._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtSoDomDir._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtSoDomDir._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtSoDomDir._SoloNumeros = false;
            this.txtSoDomDir._Tactil_Teclat_Numeric = false;
            this.txtSoDomDir._Tooltip = "";
            this.txtSoDomDir._UsuarioPermiteConfigUser = false;
            this.txtSoDomDir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSoDomDir.Location = new System.Drawing.Point(333, 45);
            this.txtSoDomDir.MaxLength = 40;
            this.txtSoDomDir.Name = "txtSoDomDir";
            this.txtSoDomDir.Size = new System.Drawing.Size(413, 24);
            this.txtSoDomDir.TabIndex = 3;
            // 
            // lbl01060
            // 
            this.lbl01060._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbl01060.AutoSize = true;
            this.lbl01060.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbl01060.Location = new System.Drawing.Point(766, 78);
            this.lbl01060.Name = "lbl01060";
            this.lbl01060.Size = new System.Drawing.Size(54, 17);
            this.lbl01060.TabIndex = 8;
            this.lbl01060.Text = "(01060):";
            // 
            // lbl01040
            // 
            this.lbl01040._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbl01040.AutoSize = true;
            this.lbl01040.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lbl01040.Location = new System.Drawing.Point(766, 48);
            this.lbl01040.Name = "lbl01040";
            this.lbl01040.Size = new System.Drawing.Size(54, 17);
            this.lbl01040.TabIndex = 4;
            this.lbl01040.Text = "(01040):";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(696, -103);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(27, 17);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "NIF";
            // 
            // lblNif
            // 
            this.lblNif._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNif.AutoSize = true;
            this.lblNif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNif.Location = new System.Drawing.Point(896, 25);
            this.lblNif.Name = "lblNif";
            this.lblNif.Size = new System.Drawing.Size(27, 17);
            this.lblNif.TabIndex = 1;
            this.lblNif.Text = "NIF";
            // 
            // lblDenominacionSocial
            // 
            this.lblDenominacionSocial._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDenominacionSocial.AutoSize = true;
            this.lblDenominacionSocial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDenominacionSocial.Location = new System.Drawing.Point(490, 25);
            this.lblDenominacionSocial.Name = "lblDenominacionSocial";
            this.lblDenominacionSocial.Size = new System.Drawing.Size(128, 17);
            this.lblDenominacionSocial.TabIndex = 0;
            this.lblDenominacionSocial.Text = "Denominación social";
            // 
            // lblSoDomUltima
            // 
            this.lblSoDomUltima._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSoDomUltima.AutoSize = true;
            this.lblSoDomUltima.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSoDomUltima.Location = new System.Drawing.Point(30, 78);
            this.lblSoDomUltima.Name = "lblSoDomUltima";
            this.lblSoDomUltima.Size = new System.Drawing.Size(279, 17);
            this.lblSoDomUltima.TabIndex = 6;
            this.lblSoDomUltima.Text = "Sociedad dominante última del grupo (01061):";
            // 
            // lblSoDomDir
            // 
            this.lblSoDomDir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSoDomDir.AutoSize = true;
            this.lblSoDomDir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSoDomDir.Location = new System.Drawing.Point(30, 48);
            this.lblSoDomDir.Name = "lblSoDomDir";
            this.lblSoDomDir.Size = new System.Drawing.Size(222, 17);
            this.lblSoDomDir.TabIndex = 2;
            this.lblSoDomDir.Text = "Sociedad dominante directa (01041):";
            // 
            // panelPersonalAsalariado
            // 
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTerminoEjercicioAntMujeres);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTerminoEjercicioMujeres);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTerminoEjercicioAntHombres);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTerminoEjercicioHombres);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTermino04123);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTermino04121);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtPersonalAsalariadoTerminoEjercicioHombresFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTermino04122);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTermino04120);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTerminoEjercicioAnt);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTerminoEjercicio);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtNumeroMedioDiscapacidadEjercicioAnt);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtNumeroMedioNoFijosEjercicioAnt);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtNumeroMedioFijosEjercicioAnt);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtNumeroMedioDiscapacidadEjercicio);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtNumeroMedioNoFijosEjercicio);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.txtNumeroMedioFijosEjercicio);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblDiscapacidad);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblNoFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblFijo);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblNumeroMedioEjercicioAnt);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblNumeroMedioEjercicio);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblPersonalAsalariadoTermino);
            this.panelPersonalAsalariado._Panel.Controls.Add(this.lblNumeroMedioPersonal);
            this.panelPersonalAsalariado._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPersonalAsalariado._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPersonalAsalariado._Panel.Name = "_Panel";
            this.panelPersonalAsalariado._Panel.Size = new System.Drawing.Size(1005, 202);
            this.panelPersonalAsalariado._Panel.TabIndex = 1;
            this.panelPersonalAsalariado._Titulo = "Personal asalariado";
            // 
            // panelPersonalAsalariado
            // 
            this.panelPersonalAsalariado.AllowDrop = true;
            this.panelPersonalAsalariado.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPersonalAsalariado.BackColor = System.Drawing.SystemColors.Control;
            this.panelPersonalAsalariado.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPersonalAsalariado.Location = new System.Drawing.Point(0, 214);
            this.panelPersonalAsalariado.Margin = new System.Windows.Forms.Padding(0);
            this.panelPersonalAsalariado.Name = "panelPersonalAsalariado";
            this.panelPersonalAsalariado.Size = new System.Drawing.Size(1005, 202);
            this.panelPersonalAsalariado.TabIndex = 2;
            // 
            // lblPersonalAsalariadoTerminoEjercicioAntMujeres
            // 
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres.AutoSize = true;
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres.Location = new System.Drawing.Point(906, 72);
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres.Name = "lblPersonalAsalariadoTerminoEjercicioAntMujeres";
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres.Size = new System.Drawing.Size(55, 17);
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres.TabIndex = 18;
            this.lblPersonalAsalariadoTerminoEjercicioAntMujeres.Text = "Mujeres";
            // 
            // lblPersonalAsalariadoTerminoEjercicioMujeres
            // 
            this.lblPersonalAsalariadoTerminoEjercicioMujeres._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTerminoEjercicioMujeres.AutoSize = true;
            this.lblPersonalAsalariadoTerminoEjercicioMujeres.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTerminoEjercicioMujeres.Location = new System.Drawing.Point(699, 72);
            this.lblPersonalAsalariadoTerminoEjercicioMujeres.Name = "lblPersonalAsalariadoTerminoEjercicioMujeres";
            this.lblPersonalAsalariadoTerminoEjercicioMujeres.Size = new System.Drawing.Size(55, 17);
            this.lblPersonalAsalariadoTerminoEjercicioMujeres.TabIndex = 16;
            this.lblPersonalAsalariadoTerminoEjercicioMujeres.Text = "Mujeres";
            // 
            // lblPersonalAsalariadoTerminoEjercicioAntHombres
            // 
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres.AutoSize = true;
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres.Location = new System.Drawing.Point(808, 72);
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres.Name = "lblPersonalAsalariadoTerminoEjercicioAntHombres";
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres.Size = new System.Drawing.Size(62, 17);
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres.TabIndex = 17;
            this.lblPersonalAsalariadoTerminoEjercicioAntHombres.Text = "Hombres";
            // 
            // lblPersonalAsalariadoTerminoEjercicioHombres
            // 
            this.lblPersonalAsalariadoTerminoEjercicioHombres._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTerminoEjercicioHombres.AutoSize = true;
            this.lblPersonalAsalariadoTerminoEjercicioHombres.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTerminoEjercicioHombres.Location = new System.Drawing.Point(542, 72);
            this.lblPersonalAsalariadoTerminoEjercicioHombres.Name = "lblPersonalAsalariadoTerminoEjercicioHombres";
            this.lblPersonalAsalariadoTerminoEjercicioHombres.Size = new System.Drawing.Size(62, 17);
            this.lblPersonalAsalariadoTerminoEjercicioHombres.TabIndex = 15;
            this.lblPersonalAsalariadoTerminoEjercicioHombres.Text = "Hombres";
            // 
            // txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.Location = new System.Drawing.Point(899, 122);
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.Name = "txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo";
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.TabIndex = 30;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.Location = new System.Drawing.Point(899, 92);
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.Name = "txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo";
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.TabIndex = 24;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.Location = new System.Drawing.Point(795, 122);
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.Name = "txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo";
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.TabIndex = 29;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtPersonalAsalariadoTerminoEjercicioAntHombresFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.Location = new System.Drawing.Point(795, 92);
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.Name = "txtPersonalAsalariadoTerminoEjercicioAntHombresFijo";
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.TabIndex = 23;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.Location = new System.Drawing.Point(683, 122);
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.Name = "txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo";
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.TabIndex = 28;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblPersonalAsalariadoTermino04123
            // 
            this.lblPersonalAsalariadoTermino04123._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTermino04123.AutoSize = true;
            this.lblPersonalAsalariadoTermino04123.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTermino04123.Location = new System.Drawing.Point(630, 126);
            this.lblPersonalAsalariadoTermino04123.Name = "lblPersonalAsalariadoTermino04123";
            this.lblPersonalAsalariadoTermino04123.Size = new System.Drawing.Size(51, 17);
            this.lblPersonalAsalariadoTermino04123.TabIndex = 27;
            this.lblPersonalAsalariadoTermino04123.Text = "(04123)";
            // 
            // lblPersonalAsalariadoTermino04121
            // 
            this.lblPersonalAsalariadoTermino04121._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTermino04121.AutoSize = true;
            this.lblPersonalAsalariadoTermino04121.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTermino04121.Location = new System.Drawing.Point(631, 93);
            this.lblPersonalAsalariadoTermino04121.Name = "lblPersonalAsalariadoTermino04121";
            this.lblPersonalAsalariadoTermino04121.Size = new System.Drawing.Size(51, 17);
            this.lblPersonalAsalariadoTermino04121.TabIndex = 21;
            this.lblPersonalAsalariadoTermino04121.Text = "(04121)";
            // 
            // txtPersonalAsalariadoTerminoEjercicioMujeresFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.Location = new System.Drawing.Point(683, 92);
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.Name = "txtPersonalAsalariadoTerminoEjercicioMujeresFijo";
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.TabIndex = 22;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtPersonalAsalariadoTerminoEjercicioHombresNoFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.Location = new System.Drawing.Point(528, 122);
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.Name = "txtPersonalAsalariadoTerminoEjercicioHombresNoFijo";
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.TabIndex = 26;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtPersonalAsalariadoTerminoEjercicioHombresFijo
            // 
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._DescripcionError = "";
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._DescripcionOpcional = null;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._EditMode = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._ErrorValidation = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._EsOpcionalConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._PermitirConfigUser = true;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._ReadOnly = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._SelectOnEntry = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._Tooltip = "";
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo._UsuarioPermiteConfigUser = false;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.Location = new System.Drawing.Point(528, 92);
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.Minimum = new decimal(new int[] {
            999999999,
            0,
            0,
            -2147483648});
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.Name = "txtPersonalAsalariadoTerminoEjercicioHombresFijo";
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.Size = new System.Drawing.Size(100, 24);
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.TabIndex = 20;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.ThousandsSeparator = true;
            this.txtPersonalAsalariadoTerminoEjercicioHombresFijo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblPersonalAsalariadoTermino04122
            // 
            this.lblPersonalAsalariadoTermino04122._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTermino04122.AutoSize = true;
            this.lblPersonalAsalariadoTermino04122.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTermino04122.Location = new System.Drawing.Point(477, 125);
            this.lblPersonalAsalariadoTermino04122.Name = "lblPersonalAsalariadoTermino04122";
            this.lblPersonalAsalariadoTermino04122.Size = new System.Drawing.Size(51, 17);
            this.lblPersonalAsalariadoTermino04122.TabIndex = 25;
            this.lblPersonalAsalariadoTermino04122.Text = "(04122)";
            // 
            // lblPersonalAsalariadoTermino04120
            // 
            this.lblPersonalAsalariadoTermino04120._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTermino04120.AutoSize = true;
            this.lblPersonalAsalariadoTermino04120.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTermino04120.Location = new System.Drawing.Point(477, 95);
            this.lblPersonalAsalariadoTermino04120.Name = "lblPersonalAsalariadoTermino04120";
            this.lblPersonalAsalariadoTermino04120.Size = new System.Drawing.Size(51, 17);
            this.lblPersonalAsalariadoTermino04120.TabIndex = 19;
            this.lblPersonalAsalariadoTermino04120.Text = "(04120)";
            // 
            // lblPersonalAsalariadoTerminoEjercicioAnt
            // 
            this.lblPersonalAsalariadoTerminoEjercicioAnt._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTerminoEjercicioAnt.AutoSize = true;
            this.lblPersonalAsalariadoTerminoEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTerminoEjercicioAnt.Location = new System.Drawing.Point(868, 55);
            this.lblPersonalAsalariadoTerminoEjercicioAnt.Name = "lblPersonalAsalariadoTerminoEjercicioAnt";
            this.lblPersonalAsalariadoTerminoEjercicioAnt.Size = new System.Drawing.Size(36, 17);
            this.lblPersonalAsalariadoTerminoEjercicioAnt.TabIndex = 14;
            this.lblPersonalAsalariadoTerminoEjercicioAnt.Text = "2018";
            // 
            // lblPersonalAsalariadoTerminoEjercicio
            // 
            this.lblPersonalAsalariadoTerminoEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTerminoEjercicio.AutoSize = true;
            this.lblPersonalAsalariadoTerminoEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTerminoEjercicio.Location = new System.Drawing.Point(626, 55);
            this.lblPersonalAsalariadoTerminoEjercicio.Name = "lblPersonalAsalariadoTerminoEjercicio";
            this.lblPersonalAsalariadoTerminoEjercicio.Size = new System.Drawing.Size(36, 17);
            this.lblPersonalAsalariadoTerminoEjercicio.TabIndex = 13;
            this.lblPersonalAsalariadoTerminoEjercicio.Text = "2019";
            // 
            // txtNumeroMedioDiscapacidadEjercicioAnt
            // 
            this.txtNumeroMedioDiscapacidadEjercicioAnt._DescripcionError = "";
            this.txtNumeroMedioDiscapacidadEjercicioAnt._DescripcionOpcional = null;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._EditMode = false;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._ErrorValidation = false;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._EsOpcionalConfigUser = false;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._PermitirConfigUser = true;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMedioDiscapacidadEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMedioDiscapacidadEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMedioDiscapacidadEjercicioAnt._ReadOnly = false;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._SelectOnEntry = false;
            this.txtNumeroMedioDiscapacidadEjercicioAnt._Tooltip = "";
            this.txtNumeroMedioDiscapacidadEjercicioAnt._UsuarioPermiteConfigUser = false;
            this.txtNumeroMedioDiscapacidadEjercicioAnt.DecimalPlaces = 2;
            this.txtNumeroMedioDiscapacidadEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMedioDiscapacidadEjercicioAnt.Location = new System.Drawing.Point(334, 152);
            this.txtNumeroMedioDiscapacidadEjercicioAnt.Maximum = new decimal(new int[] {
            1215752092,
            23,
            0,
            131072});
            this.txtNumeroMedioDiscapacidadEjercicioAnt.Minimum = new decimal(new int[] {
            1215752092,
            23,
            0,
            -2147352576});
            this.txtNumeroMedioDiscapacidadEjercicioAnt.Name = "txtNumeroMedioDiscapacidadEjercicioAnt";
            this.txtNumeroMedioDiscapacidadEjercicioAnt.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMedioDiscapacidadEjercicioAnt.TabIndex = 11;
            this.txtNumeroMedioDiscapacidadEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMedioDiscapacidadEjercicioAnt.ThousandsSeparator = true;
            this.txtNumeroMedioDiscapacidadEjercicioAnt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumeroMedioNoFijosEjercicioAnt
            // 
            this.txtNumeroMedioNoFijosEjercicioAnt._DescripcionError = "";
            this.txtNumeroMedioNoFijosEjercicioAnt._DescripcionOpcional = null;
            this.txtNumeroMedioNoFijosEjercicioAnt._EditMode = false;
            this.txtNumeroMedioNoFijosEjercicioAnt._ErrorValidation = false;
            this.txtNumeroMedioNoFijosEjercicioAnt._EsOpcionalConfigUser = false;
            this.txtNumeroMedioNoFijosEjercicioAnt._PermitirConfigUser = true;
            this.txtNumeroMedioNoFijosEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMedioNoFijosEjercicioAnt._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMedioNoFijosEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMedioNoFijosEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMedioNoFijosEjercicioAnt._ReadOnly = false;
            this.txtNumeroMedioNoFijosEjercicioAnt._SelectOnEntry = false;
            this.txtNumeroMedioNoFijosEjercicioAnt._Tooltip = "";
            this.txtNumeroMedioNoFijosEjercicioAnt._UsuarioPermiteConfigUser = false;
            this.txtNumeroMedioNoFijosEjercicioAnt.DecimalPlaces = 2;
            this.txtNumeroMedioNoFijosEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMedioNoFijosEjercicioAnt.Location = new System.Drawing.Point(334, 122);
            this.txtNumeroMedioNoFijosEjercicioAnt.Maximum = new decimal(new int[] {
            1215752092,
            23,
            0,
            131072});
            this.txtNumeroMedioNoFijosEjercicioAnt.Minimum = new decimal(new int[] {
            1215752092,
            23,
            0,
            -2147352576});
            this.txtNumeroMedioNoFijosEjercicioAnt.Name = "txtNumeroMedioNoFijosEjercicioAnt";
            this.txtNumeroMedioNoFijosEjercicioAnt.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMedioNoFijosEjercicioAnt.TabIndex = 8;
            this.txtNumeroMedioNoFijosEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMedioNoFijosEjercicioAnt.ThousandsSeparator = true;
            this.txtNumeroMedioNoFijosEjercicioAnt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumeroMedioFijosEjercicioAnt
            // 
            this.txtNumeroMedioFijosEjercicioAnt._DescripcionError = "";
            this.txtNumeroMedioFijosEjercicioAnt._DescripcionOpcional = null;
            this.txtNumeroMedioFijosEjercicioAnt._EditMode = false;
            this.txtNumeroMedioFijosEjercicioAnt._ErrorValidation = false;
            this.txtNumeroMedioFijosEjercicioAnt._EsOpcionalConfigUser = false;
            this.txtNumeroMedioFijosEjercicioAnt._PermitirConfigUser = true;
            this.txtNumeroMedioFijosEjercicioAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMedioFijosEjercicioAnt._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMedioFijosEjercicioAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMedioFijosEjercicioAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMedioFijosEjercicioAnt._ReadOnly = false;
            this.txtNumeroMedioFijosEjercicioAnt._SelectOnEntry = false;
            this.txtNumeroMedioFijosEjercicioAnt._Tooltip = "";
            this.txtNumeroMedioFijosEjercicioAnt._UsuarioPermiteConfigUser = false;
            this.txtNumeroMedioFijosEjercicioAnt.DecimalPlaces = 2;
            this.txtNumeroMedioFijosEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMedioFijosEjercicioAnt.Location = new System.Drawing.Point(334, 92);
            this.txtNumeroMedioFijosEjercicioAnt.Maximum = new decimal(new int[] {
            1215752092,
            23,
            0,
            131072});
            this.txtNumeroMedioFijosEjercicioAnt.Minimum = new decimal(new int[] {
            1215752092,
            23,
            0,
            -2147352576});
            this.txtNumeroMedioFijosEjercicioAnt.Name = "txtNumeroMedioFijosEjercicioAnt";
            this.txtNumeroMedioFijosEjercicioAnt.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMedioFijosEjercicioAnt.TabIndex = 5;
            this.txtNumeroMedioFijosEjercicioAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMedioFijosEjercicioAnt.ThousandsSeparator = true;
            this.txtNumeroMedioFijosEjercicioAnt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumeroMedioDiscapacidadEjercicio
            // 
            this.txtNumeroMedioDiscapacidadEjercicio._DescripcionError = "";
            this.txtNumeroMedioDiscapacidadEjercicio._DescripcionOpcional = null;
            this.txtNumeroMedioDiscapacidadEjercicio._EditMode = false;
            this.txtNumeroMedioDiscapacidadEjercicio._ErrorValidation = false;
            this.txtNumeroMedioDiscapacidadEjercicio._EsOpcionalConfigUser = false;
            this.txtNumeroMedioDiscapacidadEjercicio._PermitirConfigUser = true;
            this.txtNumeroMedioDiscapacidadEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMedioDiscapacidadEjercicio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMedioDiscapacidadEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMedioDiscapacidadEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMedioDiscapacidadEjercicio._ReadOnly = false;
            this.txtNumeroMedioDiscapacidadEjercicio._SelectOnEntry = false;
            this.txtNumeroMedioDiscapacidadEjercicio._Tooltip = "";
            this.txtNumeroMedioDiscapacidadEjercicio._UsuarioPermiteConfigUser = false;
            this.txtNumeroMedioDiscapacidadEjercicio.DecimalPlaces = 2;
            this.txtNumeroMedioDiscapacidadEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMedioDiscapacidadEjercicio.Location = new System.Drawing.Point(218, 152);
            this.txtNumeroMedioDiscapacidadEjercicio.Maximum = new decimal(new int[] {
            1215752092,
            23,
            0,
            131072});
            this.txtNumeroMedioDiscapacidadEjercicio.Minimum = new decimal(new int[] {
            1215752092,
            23,
            0,
            -2147352576});
            this.txtNumeroMedioDiscapacidadEjercicio.Name = "txtNumeroMedioDiscapacidadEjercicio";
            this.txtNumeroMedioDiscapacidadEjercicio.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMedioDiscapacidadEjercicio.TabIndex = 10;
            this.txtNumeroMedioDiscapacidadEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMedioDiscapacidadEjercicio.ThousandsSeparator = true;
            this.txtNumeroMedioDiscapacidadEjercicio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumeroMedioNoFijosEjercicio
            // 
            this.txtNumeroMedioNoFijosEjercicio._DescripcionError = "";
            this.txtNumeroMedioNoFijosEjercicio._DescripcionOpcional = null;
            this.txtNumeroMedioNoFijosEjercicio._EditMode = false;
            this.txtNumeroMedioNoFijosEjercicio._ErrorValidation = false;
            this.txtNumeroMedioNoFijosEjercicio._EsOpcionalConfigUser = false;
            this.txtNumeroMedioNoFijosEjercicio._PermitirConfigUser = true;
            this.txtNumeroMedioNoFijosEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMedioNoFijosEjercicio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMedioNoFijosEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMedioNoFijosEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMedioNoFijosEjercicio._ReadOnly = false;
            this.txtNumeroMedioNoFijosEjercicio._SelectOnEntry = false;
            this.txtNumeroMedioNoFijosEjercicio._Tooltip = "";
            this.txtNumeroMedioNoFijosEjercicio._UsuarioPermiteConfigUser = false;
            this.txtNumeroMedioNoFijosEjercicio.DecimalPlaces = 2;
            this.txtNumeroMedioNoFijosEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMedioNoFijosEjercicio.Location = new System.Drawing.Point(218, 122);
            this.txtNumeroMedioNoFijosEjercicio.Maximum = new decimal(new int[] {
            1215752092,
            23,
            0,
            131072});
            this.txtNumeroMedioNoFijosEjercicio.Minimum = new decimal(new int[] {
            1215752092,
            23,
            0,
            -2147352576});
            this.txtNumeroMedioNoFijosEjercicio.Name = "txtNumeroMedioNoFijosEjercicio";
            this.txtNumeroMedioNoFijosEjercicio.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMedioNoFijosEjercicio.TabIndex = 7;
            this.txtNumeroMedioNoFijosEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMedioNoFijosEjercicio.ThousandsSeparator = true;
            this.txtNumeroMedioNoFijosEjercicio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumeroMedioFijosEjercicio
            // 
            this.txtNumeroMedioFijosEjercicio._DescripcionError = "";
            this.txtNumeroMedioFijosEjercicio._DescripcionOpcional = null;
            this.txtNumeroMedioFijosEjercicio._EditMode = false;
            this.txtNumeroMedioFijosEjercicio._ErrorValidation = false;
            this.txtNumeroMedioFijosEjercicio._EsOpcionalConfigUser = false;
            this.txtNumeroMedioFijosEjercicio._PermitirConfigUser = true;
            this.txtNumeroMedioFijosEjercicio._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMedioFijosEjercicio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMedioFijosEjercicio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMedioFijosEjercicio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMedioFijosEjercicio._ReadOnly = false;
            this.txtNumeroMedioFijosEjercicio._SelectOnEntry = false;
            this.txtNumeroMedioFijosEjercicio._Tooltip = "";
            this.txtNumeroMedioFijosEjercicio._UsuarioPermiteConfigUser = false;
            this.txtNumeroMedioFijosEjercicio.DecimalPlaces = 2;
            this.txtNumeroMedioFijosEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMedioFijosEjercicio.Location = new System.Drawing.Point(218, 92);
            this.txtNumeroMedioFijosEjercicio.Maximum = new decimal(new int[] {
            1215752092,
            23,
            0,
            131072});
            this.txtNumeroMedioFijosEjercicio.Minimum = new decimal(new int[] {
            1215752092,
            23,
            0,
            -2147352576});
            this.txtNumeroMedioFijosEjercicio.Name = "txtNumeroMedioFijosEjercicio";
            this.txtNumeroMedioFijosEjercicio.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMedioFijosEjercicio.TabIndex = 4;
            this.txtNumeroMedioFijosEjercicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMedioFijosEjercicio.ThousandsSeparator = true;
            this.txtNumeroMedioFijosEjercicio.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblDiscapacidad
            // 
            this.lblDiscapacidad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDiscapacidad.AutoSize = true;
            this.lblDiscapacidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDiscapacidad.Location = new System.Drawing.Point(41, 155);
            this.lblDiscapacidad.Name = "lblDiscapacidad";
            this.lblDiscapacidad.Size = new System.Drawing.Size(176, 17);
            this.lblDiscapacidad.TabIndex = 9;
            this.lblDiscapacidad.Text = "Discapacidad>=33% (04010)";
            // 
            // lblNoFijo
            // 
            this.lblNoFijo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoFijo.AutoSize = true;
            this.lblNoFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoFijo.Location = new System.Drawing.Point(41, 125);
            this.lblNoFijo.Name = "lblNoFijo";
            this.lblNoFijo.Size = new System.Drawing.Size(95, 17);
            this.lblNoFijo.TabIndex = 6;
            this.lblNoFijo.Text = "No fijo (04002)";
            // 
            // lblFijo
            // 
            this.lblFijo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFijo.AutoSize = true;
            this.lblFijo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFijo.Location = new System.Drawing.Point(41, 95);
            this.lblFijo.Name = "lblFijo";
            this.lblFijo.Size = new System.Drawing.Size(75, 17);
            this.lblFijo.TabIndex = 3;
            this.lblFijo.Text = "Fijo (04001)";
            // 
            // lblNumeroMedioEjercicioAnt
            // 
            this.lblNumeroMedioEjercicioAnt._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumeroMedioEjercicioAnt.AutoSize = true;
            this.lblNumeroMedioEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumeroMedioEjercicioAnt.Location = new System.Drawing.Point(357, 72);
            this.lblNumeroMedioEjercicioAnt.Name = "lblNumeroMedioEjercicioAnt";
            this.lblNumeroMedioEjercicioAnt.Size = new System.Drawing.Size(36, 17);
            this.lblNumeroMedioEjercicioAnt.TabIndex = 2;
            this.lblNumeroMedioEjercicioAnt.Text = "2018";
            // 
            // lblNumeroMedioEjercicio
            // 
            this.lblNumeroMedioEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumeroMedioEjercicio.AutoSize = true;
            this.lblNumeroMedioEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumeroMedioEjercicio.Location = new System.Drawing.Point(248, 72);
            this.lblNumeroMedioEjercicio.Name = "lblNumeroMedioEjercicio";
            this.lblNumeroMedioEjercicio.Size = new System.Drawing.Size(36, 17);
            this.lblNumeroMedioEjercicio.TabIndex = 1;
            this.lblNumeroMedioEjercicio.Text = "2019";
            // 
            // lblPersonalAsalariadoTermino
            // 
            this.lblPersonalAsalariadoTermino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPersonalAsalariadoTermino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPersonalAsalariadoTermino.Location = new System.Drawing.Point(470, 31);
            this.lblPersonalAsalariadoTermino.Name = "lblPersonalAsalariadoTermino";
            this.lblPersonalAsalariadoTermino.Size = new System.Drawing.Size(488, 41);
            this.lblPersonalAsalariadoTermino.TabIndex = 12;
            this.lblPersonalAsalariadoTermino.Text = "b) Personal asalariado al término del ejercicio, por tipo de contrato y sexo:";
            // 
            // lblNumeroMedioPersonal
            // 
            this.lblNumeroMedioPersonal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumeroMedioPersonal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumeroMedioPersonal.Location = new System.Drawing.Point(30, 31);
            this.lblNumeroMedioPersonal.Name = "lblNumeroMedioPersonal";
            this.lblNumeroMedioPersonal.Size = new System.Drawing.Size(414, 41);
            this.lblNumeroMedioPersonal.TabIndex = 0;
            this.lblNumeroMedioPersonal.Text = "a) Nº medio de personas empleadas en el ejercicio, por tipo de contrato y empleo:";
            // 
            // panelPresentacionCuentas
            // 
            this.panelPresentacionCuentas._Panel.Controls.Add(this.ewchMicroempresa);
            this.panelPresentacionCuentas._Panel.Controls.Add(this.txtCausasFaltaCifras);
            this.panelPresentacionCuentas._Panel.Controls.Add(this.lblCausasFaltaCifras);
            this.panelPresentacionCuentas._Panel.Controls.Add(this.txtNumPaginasPresentadasDeposito);
            this.panelPresentacionCuentas._Panel.Controls.Add(this.lblNumPaginasPresentadasDeposito);
            this.panelPresentacionCuentas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPresentacionCuentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelPresentacionCuentas._Panel.Name = "_Panel";
            this.panelPresentacionCuentas._Panel.Size = new System.Drawing.Size(1005, 152);
            this.panelPresentacionCuentas._Panel.TabIndex = 1;
            this.panelPresentacionCuentas._Titulo = "Presentación de las cuentas";
            // 
            // panelPresentacionCuentas
            // 
            this.panelPresentacionCuentas.AllowDrop = true;
            this.panelPresentacionCuentas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPresentacionCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.panelPresentacionCuentas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelPresentacionCuentas.Location = new System.Drawing.Point(0, 406);
            this.panelPresentacionCuentas.Margin = new System.Windows.Forms.Padding(0);
            this.panelPresentacionCuentas.Name = "panelPresentacionCuentas";
            this.panelPresentacionCuentas.Size = new System.Drawing.Size(1005, 152);
            this.panelPresentacionCuentas.TabIndex = 3;
            // 
            // ewchMicroempresa
            // 
            this.ewchMicroempresa._DescripcionError = "";
            this.ewchMicroempresa._DescripcionOpcional = null;
            this.ewchMicroempresa._EditMode = false;
            this.ewchMicroempresa._EsOpcionalConfigUser = false;
            this.ewchMicroempresa._GuardarEnSettings = false;
            this.ewchMicroempresa._OpcionConfiguracion = "";
            this.ewchMicroempresa._PermitirConfigUser = true;
            this.ewchMicroempresa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchMicroempresa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchMicroempresa._UsuarioPermiteConfigUser = false;
            this.ewchMicroempresa.AutoSize = true;
            this.ewchMicroempresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchMicroempresa.Location = new System.Drawing.Point(33, 115);
            this.ewchMicroempresa.Name = "ewchMicroempresa";
            this.ewchMicroempresa.Size = new System.Drawing.Size(159, 21);
            this.ewchMicroempresa.TabIndex = 7;
            this.ewchMicroempresa.Text = "Microempresa (01902)";
            this.ewchMicroempresa.UseVisualStyleBackColor = true;
            // 
            // txtCausasFaltaCifras
            // 
            this.txtCausasFaltaCifras._CanChangeStyle = false;
            this.txtCausasFaltaCifras._DescripcionError = "";
            this.txtCausasFaltaCifras._DescripcionOpcional = null;
            this.txtCausasFaltaCifras._EditMode = false;
            this.txtCausasFaltaCifras._ErrorValidation = false;
            this.txtCausasFaltaCifras._EsOpcionalConfigUser = false;
            this.txtCausasFaltaCifras._NoMostrarTecladoTactil = false;
            this.txtCausasFaltaCifras._PasswordChar = '\0';
            this.txtCausasFaltaCifras._PermitirConfigUser = true;
            this.txtCausasFaltaCifras._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtCausasFaltaCifras._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtCausasFaltaCifras._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCausasFaltaCifras._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtCausasFaltaCifras._SoloNumeros = false;
            this.txtCausasFaltaCifras._Tactil_Teclat_Numeric = false;
            this.txtCausasFaltaCifras._Tooltip = "";
            this.txtCausasFaltaCifras._UsuarioPermiteConfigUser = false;
            this.txtCausasFaltaCifras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCausasFaltaCifras.Location = new System.Drawing.Point(33, 84);
            this.txtCausasFaltaCifras.Name = "txtCausasFaltaCifras";
            this.txtCausasFaltaCifras.Size = new System.Drawing.Size(966, 24);
            this.txtCausasFaltaCifras.TabIndex = 3;
            // 
            // lblCausasFaltaCifras
            // 
            this.lblCausasFaltaCifras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCausasFaltaCifras.AutoSize = true;
            this.lblCausasFaltaCifras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCausasFaltaCifras.Location = new System.Drawing.Point(30, 64);
            this.lblCausasFaltaCifras.Name = "lblCausasFaltaCifras";
            this.lblCausasFaltaCifras.Size = new System.Drawing.Size(557, 17);
            this.lblCausasFaltaCifras.TabIndex = 2;
            this.lblCausasFaltaCifras.Text = "En caso de no figurar consignadas cifras en alguno de los ejercicios, indique la c" +
    "ausa (01903):";
            // 
            // txtNumPaginasPresentadasDeposito
            // 
            this.txtNumPaginasPresentadasDeposito._DescripcionError = "";
            this.txtNumPaginasPresentadasDeposito._DescripcionOpcional = null;
            this.txtNumPaginasPresentadasDeposito._EditMode = false;
            this.txtNumPaginasPresentadasDeposito._ErrorValidation = false;
            this.txtNumPaginasPresentadasDeposito._EsOpcionalConfigUser = false;
            this.txtNumPaginasPresentadasDeposito._PermitirConfigUser = true;
            this.txtNumPaginasPresentadasDeposito._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumPaginasPresentadasDeposito._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumPaginasPresentadasDeposito._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumPaginasPresentadasDeposito._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumPaginasPresentadasDeposito._ReadOnly = false;
            this.txtNumPaginasPresentadasDeposito._SelectOnEntry = false;
            this.txtNumPaginasPresentadasDeposito._Tooltip = "";
            this.txtNumPaginasPresentadasDeposito._UsuarioPermiteConfigUser = false;
            this.txtNumPaginasPresentadasDeposito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumPaginasPresentadasDeposito.Location = new System.Drawing.Point(357, 34);
            this.txtNumPaginasPresentadasDeposito.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtNumPaginasPresentadasDeposito.Name = "txtNumPaginasPresentadasDeposito";
            this.txtNumPaginasPresentadasDeposito.Size = new System.Drawing.Size(71, 24);
            this.txtNumPaginasPresentadasDeposito.TabIndex = 1;
            this.txtNumPaginasPresentadasDeposito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumPaginasPresentadasDeposito.ThousandsSeparator = true;
            this.txtNumPaginasPresentadasDeposito.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblNumPaginasPresentadasDeposito
            // 
            this.lblNumPaginasPresentadasDeposito._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumPaginasPresentadasDeposito.AutoSize = true;
            this.lblNumPaginasPresentadasDeposito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumPaginasPresentadasDeposito.Location = new System.Drawing.Point(30, 37);
            this.lblNumPaginasPresentadasDeposito.Name = "lblNumPaginasPresentadasDeposito";
            this.lblNumPaginasPresentadasDeposito.Size = new System.Drawing.Size(321, 17);
            this.lblNumPaginasPresentadasDeposito.TabIndex = 0;
            this.lblNumPaginasPresentadasDeposito.Text = "Número de páginas presentadas al depósito (01901):";
            // 
            // panelOrganoAdministracion
            // 
            this.panelOrganoAdministracion._Panel.AllowDrop = true;
            this.panelOrganoAdministracion._Panel.Controls.Add(this.txtNumeroMiembrosAdminAnt);
            this.panelOrganoAdministracion._Panel.Controls.Add(this.txtNumeroMiembrosAdmin);
            this.panelOrganoAdministracion._Panel.Controls.Add(this.lblNumeroMiembrosAdmin);
            this.panelOrganoAdministracion._Panel.Controls.Add(this.txtNumeroMujeresAdminAnt);
            this.panelOrganoAdministracion._Panel.Controls.Add(this.txtNumeroMujeresAdmin);
            this.panelOrganoAdministracion._Panel.Controls.Add(this.lblPorcenMujeresEjercicioAnt);
            this.panelOrganoAdministracion._Panel.Controls.Add(this.lblPorcenMujeresEjercicio);
            this.panelOrganoAdministracion._Panel.Controls.Add(this.lblNumeroMujeresAdmin);
            this.panelOrganoAdministracion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelOrganoAdministracion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOrganoAdministracion._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelOrganoAdministracion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelOrganoAdministracion._Panel.Name = "_Panel";
            this.panelOrganoAdministracion._Panel.Size = new System.Drawing.Size(1005, 107);
            this.panelOrganoAdministracion._Panel.TabIndex = 1;
            this.panelOrganoAdministracion._Titulo = "Órgano de administración";
            // 
            // panelOrganoAdministracion
            // 
            this.panelOrganoAdministracion.AllowDrop = true;
            this.panelOrganoAdministracion.BackColor = System.Drawing.SystemColors.Control;
            this.panelOrganoAdministracion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelOrganoAdministracion.Location = new System.Drawing.Point(0, 107);
            this.panelOrganoAdministracion.Margin = new System.Windows.Forms.Padding(0);
            this.panelOrganoAdministracion.Name = "panelOrganoAdministracion";
            this.panelOrganoAdministracion.Size = new System.Drawing.Size(1005, 107);
            this.panelOrganoAdministracion.TabIndex = 4;
            // 
            // txtNumeroMiembrosAdminAnt
            // 
            this.txtNumeroMiembrosAdminAnt._DescripcionError = "";
            this.txtNumeroMiembrosAdminAnt._DescripcionOpcional = null;
            this.txtNumeroMiembrosAdminAnt._EditMode = false;
            this.txtNumeroMiembrosAdminAnt._ErrorValidation = false;
            this.txtNumeroMiembrosAdminAnt._EsOpcionalConfigUser = false;
            this.txtNumeroMiembrosAdminAnt._PermitirConfigUser = true;
            this.txtNumeroMiembrosAdminAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMiembrosAdminAnt._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMiembrosAdminAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMiembrosAdminAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMiembrosAdminAnt._ReadOnly = false;
            this.txtNumeroMiembrosAdminAnt._SelectOnEntry = false;
            this.txtNumeroMiembrosAdminAnt._Tooltip = "";
            this.txtNumeroMiembrosAdminAnt._UsuarioPermiteConfigUser = false;
            this.txtNumeroMiembrosAdminAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMiembrosAdminAnt.Location = new System.Drawing.Point(636, 73);
            this.txtNumeroMiembrosAdminAnt.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNumeroMiembrosAdminAnt.Name = "txtNumeroMiembrosAdminAnt";
            this.txtNumeroMiembrosAdminAnt.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMiembrosAdminAnt.TabIndex = 9;
            this.txtNumeroMiembrosAdminAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMiembrosAdminAnt.ThousandsSeparator = true;
            this.txtNumeroMiembrosAdminAnt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumeroMiembrosAdmin
            // 
            this.txtNumeroMiembrosAdmin._DescripcionError = "";
            this.txtNumeroMiembrosAdmin._DescripcionOpcional = null;
            this.txtNumeroMiembrosAdmin._EditMode = false;
            this.txtNumeroMiembrosAdmin._ErrorValidation = false;
            this.txtNumeroMiembrosAdmin._EsOpcionalConfigUser = false;
            this.txtNumeroMiembrosAdmin._PermitirConfigUser = true;
            this.txtNumeroMiembrosAdmin._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMiembrosAdmin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMiembrosAdmin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMiembrosAdmin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMiembrosAdmin._ReadOnly = false;
            this.txtNumeroMiembrosAdmin._SelectOnEntry = false;
            this.txtNumeroMiembrosAdmin._Tooltip = "";
            this.txtNumeroMiembrosAdmin._UsuarioPermiteConfigUser = false;
            this.txtNumeroMiembrosAdmin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMiembrosAdmin.Location = new System.Drawing.Point(520, 73);
            this.txtNumeroMiembrosAdmin.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNumeroMiembrosAdmin.Name = "txtNumeroMiembrosAdmin";
            this.txtNumeroMiembrosAdmin.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMiembrosAdmin.TabIndex = 8;
            this.txtNumeroMiembrosAdmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMiembrosAdmin.ThousandsSeparator = true;
            this.txtNumeroMiembrosAdmin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblNumeroMiembrosAdmin
            // 
            this.lblNumeroMiembrosAdmin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumeroMiembrosAdmin.AutoSize = true;
            this.lblNumeroMiembrosAdmin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumeroMiembrosAdmin.Location = new System.Drawing.Point(30, 75);
            this.lblNumeroMiembrosAdmin.Name = "lblNumeroMiembrosAdmin";
            this.lblNumeroMiembrosAdmin.Size = new System.Drawing.Size(343, 17);
            this.lblNumeroMiembrosAdmin.TabIndex = 7;
            this.lblNumeroMiembrosAdmin.Text = "Nº de miembros en el órgano de administración (04213):";
            // 
            // txtNumeroMujeresAdminAnt
            // 
            this.txtNumeroMujeresAdminAnt._DescripcionError = "";
            this.txtNumeroMujeresAdminAnt._DescripcionOpcional = null;
            this.txtNumeroMujeresAdminAnt._EditMode = false;
            this.txtNumeroMujeresAdminAnt._ErrorValidation = false;
            this.txtNumeroMujeresAdminAnt._EsOpcionalConfigUser = false;
            this.txtNumeroMujeresAdminAnt._PermitirConfigUser = true;
            this.txtNumeroMujeresAdminAnt._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMujeresAdminAnt._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMujeresAdminAnt._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMujeresAdminAnt._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMujeresAdminAnt._ReadOnly = false;
            this.txtNumeroMujeresAdminAnt._SelectOnEntry = false;
            this.txtNumeroMujeresAdminAnt._Tooltip = "";
            this.txtNumeroMujeresAdminAnt._UsuarioPermiteConfigUser = false;
            this.txtNumeroMujeresAdminAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMujeresAdminAnt.Location = new System.Drawing.Point(636, 45);
            this.txtNumeroMujeresAdminAnt.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNumeroMujeresAdminAnt.Name = "txtNumeroMujeresAdminAnt";
            this.txtNumeroMujeresAdminAnt.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMujeresAdminAnt.TabIndex = 6;
            this.txtNumeroMujeresAdminAnt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMujeresAdminAnt.ThousandsSeparator = true;
            this.txtNumeroMujeresAdminAnt.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtNumeroMujeresAdmin
            // 
            this.txtNumeroMujeresAdmin._DescripcionError = "";
            this.txtNumeroMujeresAdmin._DescripcionOpcional = null;
            this.txtNumeroMujeresAdmin._EditMode = false;
            this.txtNumeroMujeresAdmin._ErrorValidation = false;
            this.txtNumeroMujeresAdmin._EsOpcionalConfigUser = false;
            this.txtNumeroMujeresAdmin._PermitirConfigUser = true;
            this.txtNumeroMujeresAdmin._PropiedadesDeEstilos._AplicaEstiloBordesFoco = false;
            this.txtNumeroMujeresAdmin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtNumeroMujeresAdmin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtNumeroMujeresAdmin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.txtNumeroMujeresAdmin._ReadOnly = false;
            this.txtNumeroMujeresAdmin._SelectOnEntry = false;
            this.txtNumeroMujeresAdmin._Tooltip = "";
            this.txtNumeroMujeresAdmin._UsuarioPermiteConfigUser = false;
            this.txtNumeroMujeresAdmin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumeroMujeresAdmin.Location = new System.Drawing.Point(520, 45);
            this.txtNumeroMujeresAdmin.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.txtNumeroMujeresAdmin.Name = "txtNumeroMujeresAdmin";
            this.txtNumeroMujeresAdmin.Size = new System.Drawing.Size(110, 24);
            this.txtNumeroMujeresAdmin.TabIndex = 5;
            this.txtNumeroMujeresAdmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumeroMujeresAdmin.ThousandsSeparator = true;
            this.txtNumeroMujeresAdmin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblPorcenMujeresEjercicioAnt
            // 
            this.lblPorcenMujeresEjercicioAnt._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPorcenMujeresEjercicioAnt.AutoSize = true;
            this.lblPorcenMujeresEjercicioAnt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPorcenMujeresEjercicioAnt.Location = new System.Drawing.Point(668, 22);
            this.lblPorcenMujeresEjercicioAnt.Name = "lblPorcenMujeresEjercicioAnt";
            this.lblPorcenMujeresEjercicioAnt.Size = new System.Drawing.Size(36, 17);
            this.lblPorcenMujeresEjercicioAnt.TabIndex = 3;
            this.lblPorcenMujeresEjercicioAnt.Text = "2018";
            // 
            // lblPorcenMujeresEjercicio
            // 
            this.lblPorcenMujeresEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPorcenMujeresEjercicio.AutoSize = true;
            this.lblPorcenMujeresEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPorcenMujeresEjercicio.Location = new System.Drawing.Point(550, 22);
            this.lblPorcenMujeresEjercicio.Name = "lblPorcenMujeresEjercicio";
            this.lblPorcenMujeresEjercicio.Size = new System.Drawing.Size(36, 17);
            this.lblPorcenMujeresEjercicio.TabIndex = 2;
            this.lblPorcenMujeresEjercicio.Text = "2019";
            // 
            // lblNumeroMujeresAdmin
            // 
            this.lblNumeroMujeresAdmin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumeroMujeresAdmin.AutoSize = true;
            this.lblNumeroMujeresAdmin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumeroMujeresAdmin.Location = new System.Drawing.Point(30, 47);
            this.lblNumeroMujeresAdmin.Name = "lblNumeroMujeresAdmin";
            this.lblNumeroMujeresAdmin.Size = new System.Drawing.Size(330, 17);
            this.lblNumeroMujeresAdmin.TabIndex = 0;
            this.lblNumeroMujeresAdmin.Text = "Nº de mujeres en el órgano de administración (04212):";
            // 
            // DepositoCuentasDatosBalanceI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelOrganoAdministracion);
            this.Controls.Add(this.panelPresentacionCuentas);
            this.Controls.Add(this.panelPersonalAsalariado);
            this.Controls.Add(this.panelGrupoSociedades);
            this.Name = "DepositoCuentasDatosBalanceI";
            this.Size = new System.Drawing.Size(1011, 565);
            this.panelGrupoSociedades._Panel.ResumeLayout(false);
            this.panelGrupoSociedades._Panel.PerformLayout();
            this.panelGrupoSociedades.ResumeLayout(false);
            this.panelPersonalAsalariado._Panel.ResumeLayout(false);
            this.panelPersonalAsalariado._Panel.PerformLayout();
            this.panelPersonalAsalariado.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioAntHombresFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioMujeresFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioHombresNoFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPersonalAsalariadoTerminoEjercicioHombresFijo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioDiscapacidadEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioNoFijosEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioFijosEjercicioAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioDiscapacidadEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioNoFijosEjercicio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMedioFijosEjercicio)).EndInit();
            this.panelPresentacionCuentas._Panel.ResumeLayout(false);
            this.panelPresentacionCuentas._Panel.PerformLayout();
            this.panelPresentacionCuentas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNumPaginasPresentadasDeposito)).EndInit();
            this.panelOrganoAdministracion._Panel.ResumeLayout(false);
            this.panelOrganoAdministracion._Panel.PerformLayout();
            this.panelOrganoAdministracion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMiembrosAdminAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMiembrosAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMujeresAdminAnt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumeroMujeresAdmin)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private objetos.UserControls.ewPanelTitulo panelGrupoSociedades;
        private objetos.UserControls.ewPanelTitulo panelPersonalAsalariado;
        private objetos.UserControls.ewPanelTitulo panelPresentacionCuentas;
        private objetos.ewlabel lbl01060;
        private objetos.ewlabel lbl01040;
        private objetos.ewlabel lblNif;
        private objetos.ewlabel lblDenominacionSocial;
        private objetos.ewlabel lblSoDomUltima;
        private objetos.ewlabel lblSoDomDir;
        private objetos.ewtextbox txtSoDomUltimaNif;
        private objetos.ewtextbox txtSoDomDirNif;
        private objetos.ewtextbox txtSoDomUltima;
        private objetos.ewtextbox txtSoDomDir;
        private objetos.ewtextbox txtCausasFaltaCifras;
        private objetos.ewlabel lblCausasFaltaCifras;
        private objetos.ewnumericupdown txtNumPaginasPresentadasDeposito;
        private objetos.ewlabel lblNumPaginasPresentadasDeposito;
        private objetos.ewlabel lblPersonalAsalariadoTerminoEjercicioAntMujeres;
        private objetos.ewlabel lblPersonalAsalariadoTerminoEjercicioMujeres;
        private objetos.ewlabel lblPersonalAsalariadoTerminoEjercicioAntHombres;
        private objetos.ewlabel lblPersonalAsalariadoTerminoEjercicioHombres;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioAntMujeresNoFijo;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioAntMujeresFijo;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioAntHombresNoFijo;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioAntHombresFijo;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioMujeresNoFijo;
        private objetos.ewlabel lblPersonalAsalariadoTermino04123;
        private objetos.ewlabel lblPersonalAsalariadoTermino04121;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioMujeresFijo;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioHombresNoFijo;
        private objetos.ewnumericupdown txtPersonalAsalariadoTerminoEjercicioHombresFijo;
        private objetos.ewlabel lblPersonalAsalariadoTermino04122;
        private objetos.ewlabel lblPersonalAsalariadoTermino04120;
        private objetos.ewlabel lblPersonalAsalariadoTerminoEjercicioAnt;
        private objetos.ewlabel lblPersonalAsalariadoTerminoEjercicio;
        private objetos.ewnumericupdown txtNumeroMedioDiscapacidadEjercicioAnt;
        private objetos.ewnumericupdown txtNumeroMedioNoFijosEjercicioAnt;
        private objetos.ewnumericupdown txtNumeroMedioFijosEjercicioAnt;
        private objetos.ewnumericupdown txtNumeroMedioDiscapacidadEjercicio;
        private objetos.ewnumericupdown txtNumeroMedioNoFijosEjercicio;
        private objetos.ewnumericupdown txtNumeroMedioFijosEjercicio;
        private objetos.ewlabel lblDiscapacidad;
        private objetos.ewlabel lblNoFijo;
        private objetos.ewlabel lblFijo;
        private objetos.ewlabel lblNumeroMedioEjercicioAnt;
        private objetos.ewlabel lblNumeroMedioEjercicio;
        private objetos.ewlabel lblPersonalAsalariadoTermino;
        private objetos.ewlabel lblNumeroMedioPersonal;
        private objetos.ewcheckbox ewchMicroempresa;
        private objetos.ewlabel ewlabel1;
        private objetos.UserControls.ewPanelTitulo panelOrganoAdministracion;
        private objetos.ewnumericupdown txtNumeroMujeresAdminAnt;
        private objetos.ewnumericupdown txtNumeroMujeresAdmin;
        private objetos.ewlabel lblPorcenMujeresEjercicioAnt;
        private objetos.ewlabel lblPorcenMujeresEjercicio;
        private objetos.ewlabel lblNumeroMujeresAdmin;
        private objetos.ewnumericupdown txtNumeroMiembrosAdminAnt;
        private objetos.ewnumericupdown txtNumeroMiembrosAdmin;
        private objetos.ewlabel lblNumeroMiembrosAdmin;
    }
}
