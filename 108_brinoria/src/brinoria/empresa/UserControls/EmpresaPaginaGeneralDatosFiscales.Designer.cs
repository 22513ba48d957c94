namespace brinoria.empresa.UserControls
{
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using System.Windows.Forms;

    partial class EmpresaPaginaGeneralDatosFiscales
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaGeneralDatosFiscales));
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tpIdentificacionActividad = new System.Windows.Forms.TabPage();
            this.panelIdentGeneral = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelLeyAntifraude = new brinoria.objetos.ewpanel();
            this.txtMotivoNoFu = new brinoria.objetos.ewtextbox();
            this.lblMotivoNoFu = new brinoria.objetos.ewlabel();
            this.chkNoObligada = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloLeyAntifraude = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTipEmpresa = new brinoria.objetos.ewpanel();
            this.ewcheckboxTipoDeEmpresa = new brinoria.objetos.ewcheckbox();
            this.panelTituloObjetoSocial = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelTituloGeneracionModelos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelTipoEmpresa = new brinoria.objetos.ewpanel();
            this.ewPanelTituloTipoEmpresa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelRutaGeneracionModelos = new brinoria.objetos.ewpanel();
            this.txtSelDirectorio1 = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewpanelActividad = new brinoria.objetos.ewpanel();
            this.lblCNAE = new brinoria.objetos.ewlabel();
            this.ewcbxFormaJuridica = new brinoria.objetos.ewcombobox();
            this.txtCNAE = new brinoria.txtbox.UserControls.txtCNAE();
            this.ewtextboxOtras = new brinoria.objetos.ewtextboxModelos();
            this.lblFormaJuridica = new brinoria.objetos.ewlabel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewlabelApellido = new brinoria.objetos.ewlabel();
            this.ewlabelNIF = new brinoria.objetos.ewlabel();
            this.ewtxtIdentApellidos = new brinoria.objetos.ewtextboxModelos();
            this.ewtxtIdentNombre = new brinoria.objetos.ewtextboxModelos();
            this.ewTxtIdentCIF = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabelNombre = new brinoria.objetos.ewlabel();
            this.ewPanelTituloIdentificacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.panelTituloActividad = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelObjetoSocial = new brinoria.objetos.ewpanel();
            this.ewtxtObjetoSocial = new brinoria.objetos.ewtextboxModelos();
            this.tpDireccionPresentador = new System.Windows.Forms.TabPage();
            this.ewpanel23 = new brinoria.objetos.ewpanel();
            this.TableDireccion = new brinoria.objetos.ewtablelayoutpanel();
            this.PresentadorUC = new brinoria.empresa.UserControls.EmpresaDatosFiscalesPresentador();
            this.tpDireccionPresentadorTerritorioCA = new System.Windows.Forms.TabPage();
            this.ewpanel24 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.PresentadorCanariasUC = new brinoria.empresa.UserControls.EmpresaDatosFiscalesPresentadorCanarias();
            this.tpRepresentanteCA = new System.Windows.Forms.TabPage();
            this.ewpanelRepresentantesTerrritorioCA = new brinoria.objetos.ewpanel();
            this.EmpresaDatosFiscalesRepresentantesModelos = new brinoria.empresa.UserControls.EmpresaDatosFiscalesRepresentantesModelos();
            this.ewtabcontrol1.SuspendLayout();
            this.tpIdentificacionActividad.SuspendLayout();
            this.panelIdentGeneral.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanelLeyAntifraude.SuspendLayout();
            this.ewPanelTituloLeyAntifraude.SuspendLayout();
            this.ewpanelTipEmpresa.SuspendLayout();
            this.panelTituloObjetoSocial.SuspendLayout();
            this.panelTituloGeneracionModelos.SuspendLayout();
            this.ewpanelTipoEmpresa.SuspendLayout();
            this.ewPanelTituloTipoEmpresa.SuspendLayout();
            this.ewPanelRutaGeneracionModelos.SuspendLayout();
            this.ewpanelActividad.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewPanelTituloIdentificacion.SuspendLayout();
            this.panelTituloActividad.SuspendLayout();
            this.ewpanelObjetoSocial.SuspendLayout();
            this.tpDireccionPresentador.SuspendLayout();
            this.ewpanel23.SuspendLayout();
            this.TableDireccion.SuspendLayout();
            this.tpDireccionPresentadorTerritorioCA.SuspendLayout();
            this.ewpanel24.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.tpRepresentanteCA.SuspendLayout();
            this.ewpanelRepresentantesTerrritorioCA.SuspendLayout();
            this.SuspendLayout();
            //
            // ewtabcontrol1
            //
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Controls.Add(this.tpIdentificacionActividad);
            this.ewtabcontrol1.Controls.Add(this.tpDireccionPresentador);
            this.ewtabcontrol1.Controls.Add(this.tpDireccionPresentadorTerritorioCA);
            this.ewtabcontrol1.Controls.Add(this.tpRepresentanteCA);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.Margin = new System.Windows.Forms.Padding(5, 5, 3, 3);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(1121, 531);
            this.ewtabcontrol1.TabIndex = 0;
            this.ewtabcontrol1.SelectedIndexChanged += new System.EventHandler(this.Ewtabcontrol1_SelectedIndexChanged);
            //
            // tpIdentificacionActividad
            //
            this.tpIdentificacionActividad.BackColor = System.Drawing.SystemColors.Control;
            this.tpIdentificacionActividad.Controls.Add(this.panelIdentGeneral);
            this.tpIdentificacionActividad.Location = new System.Drawing.Point(4, 25);
            this.tpIdentificacionActividad.Name = "tpIdentificacionActividad";
            this.tpIdentificacionActividad.Padding = new System.Windows.Forms.Padding(3);
            this.tpIdentificacionActividad.Size = new System.Drawing.Size(1113, 502);
            this.tpIdentificacionActividad.TabIndex = 0;
            this.tpIdentificacionActividad.Text = "Identificación/Actividad";
            //
            // panelIdentGeneral
            //
            this.panelIdentGeneral.Controls.Add(this.ewtablelayoutpanel1);
            this.panelIdentGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelIdentGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelIdentGeneral.Location = new System.Drawing.Point(3, 3);
            this.panelIdentGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.panelIdentGeneral.Name = "panelIdentGeneral";
            this.panelIdentGeneral.Padding = new System.Windows.Forms.Padding(5);
            this.panelIdentGeneral.Size = new System.Drawing.Size(1107, 496);
            this.panelIdentGeneral.TabIndex = 0;
            //
            // ewtablelayoutpanel1
            //
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelLeyAntifraude, 0, 11);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloLeyAntifraude, 0, 10);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelTipEmpresa, 0, 9);
            this.ewtablelayoutpanel1.Controls.Add(this.panelTituloObjetoSocial, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.panelTituloGeneracionModelos, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelTipoEmpresa, 0, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelRutaGeneracionModelos, 0, 7);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelActividad, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel5, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloIdentificacion, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.panelTituloActividad, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelObjetoSocial, 0, 5);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(5, 5);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 13;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1097, 486);
            this.ewtablelayoutpanel1.TabIndex = 6;
            //
            // ewpanelLeyAntifraude
            //
            this.ewpanelLeyAntifraude.Controls.Add(this.txtMotivoNoFu);
            this.ewpanelLeyAntifraude.Controls.Add(this.lblMotivoNoFu);
            this.ewpanelLeyAntifraude.Controls.Add(this.chkNoObligada);
            this.ewpanelLeyAntifraude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelLeyAntifraude.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLeyAntifraude.Location = new System.Drawing.Point(0, 348);
            this.ewpanelLeyAntifraude.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLeyAntifraude.Name = "ewpanelLeyAntifraude";
            this.ewpanelLeyAntifraude.Size = new System.Drawing.Size(1097, 56);
            this.ewpanelLeyAntifraude.TabIndex = 7;
            //
            // txtMotivoNoFu
            //
            this.txtMotivoNoFu._CanChangeStyle = false;
            this.txtMotivoNoFu._DescripcionError = "";
            this.txtMotivoNoFu._DescripcionOpcional = null;
            this.txtMotivoNoFu._EditMode = false;
            this.txtMotivoNoFu._ErrorValidation = false;
            this.txtMotivoNoFu._EsOpcionalConfigUser = false;
            this.txtMotivoNoFu._NoMostrarTecladoTactil = false;
            this.txtMotivoNoFu._PasswordChar = '\0';
            this.txtMotivoNoFu._PermitirConfigUser = true;
            this.txtMotivoNoFu._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtMotivoNoFu._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtMotivoNoFu._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtMotivoNoFu._SoloNumeros = false;
            this.txtMotivoNoFu._Tactil_Teclat_Numeric = false;
            this.txtMotivoNoFu._Tooltip = "";
            this.txtMotivoNoFu._UsuarioPermiteConfigUser = false;
            this.txtMotivoNoFu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMotivoNoFu.Location = new System.Drawing.Point(520, 5);
            this.txtMotivoNoFu.Multiline = true;
            this.txtMotivoNoFu.Name = "txtMotivoNoFu";
            this.txtMotivoNoFu.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMotivoNoFu.Size = new System.Drawing.Size(538, 43);
            this.txtMotivoNoFu.TabIndex = 551;
            //
            // lblMotivoNoFu
            //
            this.lblMotivoNoFu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMotivoNoFu.AutoSize = true;
            this.lblMotivoNoFu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMotivoNoFu.Location = new System.Drawing.Point(206, 11);
            this.lblMotivoNoFu.Name = "lblMotivoNoFu";
            this.lblMotivoNoFu.Size = new System.Drawing.Size(292, 17);
            this.lblMotivoNoFu.TabIndex = 10;
            this.lblMotivoNoFu.Text = "Motivo no activación SII o Facturación certificada";
            //
            // chkNoObligada
            //
            this.chkNoObligada._DescripcionError = "";
            this.chkNoObligada._DescripcionOpcional = null;
            this.chkNoObligada._EditMode = false;
            this.chkNoObligada._EsOpcionalConfigUser = false;
            this.chkNoObligada._GuardarEnSettings = false;
            this.chkNoObligada._OpcionConfiguracion = "";
            this.chkNoObligada._PermitirConfigUser = true;
            this.chkNoObligada._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkNoObligada._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkNoObligada._UsuarioPermiteConfigUser = false;
            this.chkNoObligada.AutoSize = true;
            this.chkNoObligada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkNoObligada.Location = new System.Drawing.Point(23, 10);
            this.chkNoObligada.Name = "chkNoObligada";
            this.chkNoObligada.Size = new System.Drawing.Size(153, 21);
            this.chkNoObligada.TabIndex = 9;
            this.chkNoObligada.Text = "Empresa no obligada";
            this.chkNoObligada.UseVisualStyleBackColor = true;
            this.chkNoObligada.CheckedChanged += new System.EventHandler(this.chkNoObligada_CheckedChanged);
            //
            // ewPanelTituloLeyAntifraude
            //
            this.ewPanelTituloLeyAntifraude._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLeyAntifraude._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLeyAntifraude._Panel.Name = "_Panel";
            this.ewPanelTituloLeyAntifraude._Panel.Size = new System.Drawing.Size(1097, 28);
            this.ewPanelTituloLeyAntifraude._Panel.TabIndex = 1;
            this.ewPanelTituloLeyAntifraude._Titulo = "Ley antifraude";
            this.ewPanelTituloLeyAntifraude.AllowDrop = true;
            this.ewPanelTituloLeyAntifraude.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloLeyAntifraude.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLeyAntifraude.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloLeyAntifraude.Location = new System.Drawing.Point(0, 320);
            this.ewPanelTituloLeyAntifraude.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloLeyAntifraude.Name = "ewPanelTituloLeyAntifraude";
            this.ewPanelTituloLeyAntifraude.Size = new System.Drawing.Size(1097, 28);
            this.ewPanelTituloLeyAntifraude.TabIndex = 6;
            this.ewPanelTituloLeyAntifraude.TabStop = false;
            //
            // ewpanelTipEmpresa
            //
            this.ewpanelTipEmpresa.Controls.Add(this.ewcheckboxTipoDeEmpresa);
            this.ewpanelTipEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTipEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipEmpresa.Location = new System.Drawing.Point(0, 284);
            this.ewpanelTipEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipEmpresa.Name = "ewpanelTipEmpresa";
            this.ewpanelTipEmpresa.Size = new System.Drawing.Size(1097, 36);
            this.ewpanelTipEmpresa.TabIndex = 5;
            //
            // ewcheckboxTipoDeEmpresa
            //
            this.ewcheckboxTipoDeEmpresa._DescripcionError = "";
            this.ewcheckboxTipoDeEmpresa._DescripcionOpcional = null;
            this.ewcheckboxTipoDeEmpresa._EditMode = false;
            this.ewcheckboxTipoDeEmpresa._EsOpcionalConfigUser = false;
            this.ewcheckboxTipoDeEmpresa._GuardarEnSettings = false;
            this.ewcheckboxTipoDeEmpresa._OpcionConfiguracion = "";
            this.ewcheckboxTipoDeEmpresa._PermitirConfigUser = true;
            this.ewcheckboxTipoDeEmpresa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxTipoDeEmpresa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxTipoDeEmpresa._UsuarioPermiteConfigUser = false;
            this.ewcheckboxTipoDeEmpresa.AutoSize = true;
            this.ewcheckboxTipoDeEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxTipoDeEmpresa.Location = new System.Drawing.Point(23, 10);
            this.ewcheckboxTipoDeEmpresa.Name = "ewcheckboxTipoDeEmpresa";
            this.ewcheckboxTipoDeEmpresa.Size = new System.Drawing.Size(110, 21);
            this.ewcheckboxTipoDeEmpresa.TabIndex = 9;
            this.ewcheckboxTipoDeEmpresa.Text = "Gran empresa";
            this.ewcheckboxTipoDeEmpresa.UseVisualStyleBackColor = true;
            //
            // panelTituloObjetoSocial
            //
            this.panelTituloObjetoSocial._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloObjetoSocial._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTituloObjetoSocial._Panel.Name = "_Panel";
            this.panelTituloObjetoSocial._Panel.Size = new System.Drawing.Size(1097, 28);
            this.panelTituloObjetoSocial._Panel.TabIndex = 1;
            this.panelTituloObjetoSocial._Titulo = "Objeto social";
            this.panelTituloObjetoSocial.AllowDrop = true;
            this.panelTituloObjetoSocial.BackColor = System.Drawing.SystemColors.Control;
            this.panelTituloObjetoSocial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloObjetoSocial.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloObjetoSocial.Location = new System.Drawing.Point(0, 128);
            this.panelTituloObjetoSocial.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloObjetoSocial.Name = "panelTituloObjetoSocial";
            this.panelTituloObjetoSocial.Size = new System.Drawing.Size(1097, 28);
            this.panelTituloObjetoSocial.TabIndex = 2;
            this.panelTituloObjetoSocial.TabStop = false;
            //
            // panelTituloGeneracionModelos
            //
            this.panelTituloGeneracionModelos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloGeneracionModelos._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTituloGeneracionModelos._Panel.Name = "_Panel";
            this.panelTituloGeneracionModelos._Panel.Size = new System.Drawing.Size(1097, 28);
            this.panelTituloGeneracionModelos._Panel.TabIndex = 1;
            this.panelTituloGeneracionModelos._Titulo = "Ruta para la generación de los modelos";
            this.panelTituloGeneracionModelos.AllowDrop = true;
            this.panelTituloGeneracionModelos.BackColor = System.Drawing.SystemColors.Control;
            this.panelTituloGeneracionModelos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloGeneracionModelos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloGeneracionModelos.Location = new System.Drawing.Point(0, 192);
            this.panelTituloGeneracionModelos.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloGeneracionModelos.Name = "panelTituloGeneracionModelos";
            this.panelTituloGeneracionModelos.Size = new System.Drawing.Size(1097, 28);
            this.panelTituloGeneracionModelos.TabIndex = 3;
            this.panelTituloGeneracionModelos.TabStop = false;
            //
            // ewpanelTipoEmpresa
            //
            this.ewpanelTipoEmpresa.Controls.Add(this.ewPanelTituloTipoEmpresa);
            this.ewpanelTipoEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTipoEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoEmpresa.Location = new System.Drawing.Point(0, 256);
            this.ewpanelTipoEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipoEmpresa.Name = "ewpanelTipoEmpresa";
            this.ewpanelTipoEmpresa.Size = new System.Drawing.Size(1097, 28);
            this.ewpanelTipoEmpresa.TabIndex = 5;
            //
            // ewPanelTituloTipoEmpresa
            //
            this.ewPanelTituloTipoEmpresa._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoEmpresa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoEmpresa._Panel.Name = "_Panel";
            this.ewPanelTituloTipoEmpresa._Panel.Size = new System.Drawing.Size(1097, 28);
            this.ewPanelTituloTipoEmpresa._Panel.TabIndex = 1;
            this.ewPanelTituloTipoEmpresa._Titulo = "Tipo de empresa";
            this.ewPanelTituloTipoEmpresa.AllowDrop = true;
            this.ewPanelTituloTipoEmpresa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoEmpresa.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoEmpresa.Name = "ewPanelTituloTipoEmpresa";
            this.ewPanelTituloTipoEmpresa.Size = new System.Drawing.Size(1097, 28);
            this.ewPanelTituloTipoEmpresa.TabIndex = 4;
            this.ewPanelTituloTipoEmpresa.TabStop = false;
            //
            // ewPanelRutaGeneracionModelos
            //
            this.ewPanelRutaGeneracionModelos.Controls.Add(this.txtSelDirectorio1);
            this.ewPanelRutaGeneracionModelos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelRutaGeneracionModelos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelRutaGeneracionModelos.Location = new System.Drawing.Point(0, 220);
            this.ewPanelRutaGeneracionModelos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelRutaGeneracionModelos.Name = "ewPanelRutaGeneracionModelos";
            this.ewPanelRutaGeneracionModelos.Size = new System.Drawing.Size(1097, 36);
            this.ewPanelRutaGeneracionModelos.TabIndex = 4;
            //
            // txtSelDirectorio1
            //
            this.txtSelDirectorio1.AutoSize = true;
            this.txtSelDirectorio1.Location = new System.Drawing.Point(23, 5);
            this.txtSelDirectorio1.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelDirectorio1.Name = "txtSelDirectorio1";
            this.txtSelDirectorio1.Padding = new System.Windows.Forms.Padding(2);
            this.txtSelDirectorio1.Size = new System.Drawing.Size(665, 30);
            this.txtSelDirectorio1.TabIndex = 8;
            //
            // ewpanelActividad
            //
            this.ewpanelActividad.Controls.Add(this.lblCNAE);
            this.ewpanelActividad.Controls.Add(this.ewcbxFormaJuridica);
            this.ewpanelActividad.Controls.Add(this.txtCNAE);
            this.ewpanelActividad.Controls.Add(this.ewtextboxOtras);
            this.ewpanelActividad.Controls.Add(this.lblFormaJuridica);
            this.ewpanelActividad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelActividad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelActividad.Location = new System.Drawing.Point(0, 92);
            this.ewpanelActividad.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelActividad.Name = "ewpanelActividad";
            this.ewpanelActividad.Size = new System.Drawing.Size(1097, 36);
            this.ewpanelActividad.TabIndex = 2;
            //
            // lblCNAE
            //
            this.lblCNAE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCNAE.AutoSize = true;
            this.lblCNAE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCNAE.Location = new System.Drawing.Point(23, 12);
            this.lblCNAE.Name = "lblCNAE";
            this.lblCNAE.Size = new System.Drawing.Size(102, 17);
            this.lblCNAE.TabIndex = 0;
            this.lblCNAE.Text = "CNAE/Actividad:";
            //
            // ewcbxFormaJuridica
            //
            this.ewcbxFormaJuridica._DescripcionError = "";
            this.ewcbxFormaJuridica._DescripcionOpcional = null;
            this.ewcbxFormaJuridica._EditMode = false;
            this.ewcbxFormaJuridica._ErrorValidation = false;
            this.ewcbxFormaJuridica._EsOpcionalConfigUser = false;
            this.ewcbxFormaJuridica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcbxFormaJuridica._PermitirConfigUser = true;
            this.ewcbxFormaJuridica._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcbxFormaJuridica._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcbxFormaJuridica._UsuarioPermiteConfigUser = false;
            this.ewcbxFormaJuridica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcbxFormaJuridica.BackColor = System.Drawing.SystemColors.Window;
            this.ewcbxFormaJuridica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcbxFormaJuridica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcbxFormaJuridica.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbxFormaJuridica.Items.AddRange(new object[] {
            " ",
            "SA",
            "SL",
            "Otros"});
            this.ewcbxFormaJuridica.Location = new System.Drawing.Point(727, 8);
            this.ewcbxFormaJuridica.MaxDropDownItems = 12;
            this.ewcbxFormaJuridica.Name = "ewcbxFormaJuridica";
            this.ewcbxFormaJuridica.Size = new System.Drawing.Size(136, 24);
            this.ewcbxFormaJuridica.TabIndex = 5;
            this.ewcbxFormaJuridica.SelectionChangeCommitted += new System.EventHandler(this.EwcbxFormaJuridica_SelectionChangeCommitted);
            //
            // txtCNAE
            //
            this.txtCNAE._Alto_Despleg_Combo = 106;
            this.txtCNAE._Ancho_Despleg_Combo = 197;
            this.txtCNAE._AnchoCombo = 0;
            this.txtCNAE._Autoload_Mante_FirstValue = false;
            this.txtCNAE._CaracterAncho = ' ';
            this.txtCNAE._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCNAE._ColumnasMultiLine")));
            this.txtCNAE._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCNAE._CrearManteSiCodigoNoExiste = true;
            this.txtCNAE._DesactivarRespuestasAutomaticas = false;
            this.txtCNAE._DescripcionError = "";
            this.txtCNAE._DescripcionOpcional = null;
            this.txtCNAE._EditMode = false;
            this.txtCNAE._EsOpcionalConfigUser = false;
            this.txtCNAE._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCNAE._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCNAE._ListaTodosCodigos")));
            this.txtCNAE._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCNAE._Mostrar_Mante = false;
            this.txtCNAE._Mostrar_Mensaje = true;
            this.txtCNAE._PermitirConfigUser = true;
            this.txtCNAE._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCNAE._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCNAE._UsuarioPermiteConfigUser = false;
            this.txtCNAE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) | System.Windows.Forms.AnchorStyles.Left)));
            this.txtCNAE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCNAE.Location = new System.Drawing.Point(161, 8);
            this.txtCNAE.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.txtCNAE.Name = "txtCNAE";
            this.txtCNAE.Size = new System.Drawing.Size(463, 25);
            this.txtCNAE.TabIndex = 4;
            //
            // ewtextboxOtras
            //
            this.ewtextboxOtras._CanChangeStyle = false;
            this.ewtextboxOtras._DescripcionError = "";
            this.ewtextboxOtras._DescripcionOpcional = null;
            this.ewtextboxOtras._EditMode = false;
            this.ewtextboxOtras._ErrorValidation = false;
            this.ewtextboxOtras._EsOpcionalConfigUser = false;
            this.ewtextboxOtras._NoMostrarTecladoTactil = false;
            this.ewtextboxOtras._PasswordChar = '\0';
            this.ewtextboxOtras._PermitirConfigUser = true;
            this.ewtextboxOtras._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxOtras._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxOtras._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxOtras._SoloNumeros = false;
            this.ewtextboxOtras._Tactil_Teclat_Numeric = false;
            this.ewtextboxOtras._Tooltip = "";
            this.ewtextboxOtras._UsuarioPermiteConfigUser = false;
            this.ewtextboxOtras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxOtras.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ewtextboxOtras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxOtras.Location = new System.Drawing.Point(869, 8);
            this.ewtextboxOtras.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtextboxOtras.MaxLength = 120;
            this.ewtextboxOtras.Name = "ewtextboxOtras";
            this.ewtextboxOtras.Size = new System.Drawing.Size(189, 24);
            this.ewtextboxOtras.TabIndex = 6;
            this.ewtextboxOtras.Enter += new System.EventHandler(this.EwtextboxOtras_Enter);
            //
            // lblFormaJuridica
            //
            this.lblFormaJuridica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFormaJuridica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFormaJuridica.AutoSize = true;
            this.lblFormaJuridica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFormaJuridica.Location = new System.Drawing.Point(630, 12);
            this.lblFormaJuridica.Name = "lblFormaJuridica";
            this.lblFormaJuridica.Size = new System.Drawing.Size(94, 17);
            this.lblFormaJuridica.TabIndex = 2;
            this.lblFormaJuridica.Text = "Forma jurídica:";
            //
            // ewpanel5
            //
            this.ewpanel5.Controls.Add(this.ewlabelApellido);
            this.ewpanel5.Controls.Add(this.ewlabelNIF);
            this.ewpanel5.Controls.Add(this.ewtxtIdentApellidos);
            this.ewpanel5.Controls.Add(this.ewtxtIdentNombre);
            this.ewpanel5.Controls.Add(this.ewTxtIdentCIF);
            this.ewpanel5.Controls.Add(this.ewlabelNombre);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 28);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(1097, 36);
            this.ewpanel5.TabIndex = 1;
            //
            // ewlabelApellido
            //
            this.ewlabelApellido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelApellido.AutoSize = true;
            this.ewlabelApellido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelApellido.Location = new System.Drawing.Point(275, 12);
            this.ewlabelApellido.Name = "ewlabelApellido";
            this.ewlabelApellido.Size = new System.Drawing.Size(155, 17);
            this.ewlabelApellido.TabIndex = 2;
            this.ewlabelApellido.Text = "Apellidos o Razón Social:";
            //
            // ewlabelNIF
            //
            this.ewlabelNIF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNIF.AutoSize = true;
            this.ewlabelNIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNIF.Location = new System.Drawing.Point(23, 12);
            this.ewlabelNIF.Name = "ewlabelNIF";
            this.ewlabelNIF.Size = new System.Drawing.Size(28, 17);
            this.ewlabelNIF.TabIndex = 0;
            this.ewlabelNIF.Text = "CIF:";
            //
            // ewtxtIdentApellidos
            //
            this.ewtxtIdentApellidos._CanChangeStyle = false;
            this.ewtxtIdentApellidos._DescripcionError = "";
            this.ewtxtIdentApellidos._DescripcionOpcional = null;
            this.ewtxtIdentApellidos._EditMode = false;
            this.ewtxtIdentApellidos._ErrorValidation = false;
            this.ewtxtIdentApellidos._EsOpcionalConfigUser = false;
            this.ewtxtIdentApellidos._NoMostrarTecladoTactil = false;
            this.ewtxtIdentApellidos._PasswordChar = '\0';
            this.ewtxtIdentApellidos._PermitirConfigUser = true;
            this.ewtxtIdentApellidos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtIdentApellidos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtIdentApellidos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtIdentApellidos._SoloNumeros = false;
            this.ewtxtIdentApellidos._Tactil_Teclat_Numeric = false;
            this.ewtxtIdentApellidos._Tooltip = "";
            this.ewtxtIdentApellidos._UsuarioPermiteConfigUser = false;
            this.ewtxtIdentApellidos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtxtIdentApellidos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ewtxtIdentApellidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtIdentApellidos.Location = new System.Drawing.Point(436, 8);
            this.ewtxtIdentApellidos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtIdentApellidos.MaxLength = 120;
            this.ewtxtIdentApellidos.Name = "ewtxtIdentApellidos";
            this.ewtxtIdentApellidos.Size = new System.Drawing.Size(361, 24);
            this.ewtxtIdentApellidos.TabIndex = 2;
            //
            // ewtxtIdentNombre
            //
            this.ewtxtIdentNombre._CanChangeStyle = false;
            this.ewtxtIdentNombre._DescripcionError = "";
            this.ewtxtIdentNombre._DescripcionOpcional = null;
            this.ewtxtIdentNombre._EditMode = false;
            this.ewtxtIdentNombre._ErrorValidation = false;
            this.ewtxtIdentNombre._EsOpcionalConfigUser = false;
            this.ewtxtIdentNombre._NoMostrarTecladoTactil = false;
            this.ewtxtIdentNombre._PasswordChar = '\0';
            this.ewtxtIdentNombre._PermitirConfigUser = true;
            this.ewtxtIdentNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtIdentNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtIdentNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtIdentNombre._SoloNumeros = false;
            this.ewtxtIdentNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtIdentNombre._Tooltip = "";
            this.ewtxtIdentNombre._UsuarioPermiteConfigUser = false;
            this.ewtxtIdentNombre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtIdentNombre.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ewtxtIdentNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtIdentNombre.Location = new System.Drawing.Point(873, 8);
            this.ewtxtIdentNombre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtIdentNombre.MaxLength = 120;
            this.ewtxtIdentNombre.Name = "ewtxtIdentNombre";
            this.ewtxtIdentNombre.Size = new System.Drawing.Size(185, 24);
            this.ewtxtIdentNombre.TabIndex = 3;
            //
            // ewTxtIdentCIF
            //
            this.ewTxtIdentCIF._CanChangeStyle = false;
            this.ewTxtIdentCIF._DescripcionError = "";
            this.ewTxtIdentCIF._DescripcionOpcional = null;
            this.ewTxtIdentCIF._EditMode = false;
            this.ewTxtIdentCIF._ErrorValidation = false;
            this.ewTxtIdentCIF._EsOpcionalConfigUser = false;
            this.ewTxtIdentCIF._NoMostrarTecladoTactil = false;
            this.ewTxtIdentCIF._PasswordChar = '\0';
            this.ewTxtIdentCIF._PermitirConfigUser = true;
            this.ewTxtIdentCIF._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtIdentCIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtIdentCIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewTxtIdentCIF._SoloNumeros = false;
            this.ewTxtIdentCIF._Tactil_Teclat_Numeric = false;
            this.ewTxtIdentCIF._Tooltip = "";
            this.ewTxtIdentCIF._UsuarioPermiteConfigUser = false;
            this.ewTxtIdentCIF._Validacion = true;
            this.ewTxtIdentCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtIdentCIF.Location = new System.Drawing.Point(126, 8);
            this.ewTxtIdentCIF.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewTxtIdentCIF.Name = "ewTxtIdentCIF";
            this.ewTxtIdentCIF.Size = new System.Drawing.Size(143, 24);
            this.ewTxtIdentCIF.TabIndex = 1;
            //
            // ewlabelNombre
            //
            this.ewlabelNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNombre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelNombre.AutoSize = true;
            this.ewlabelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNombre.Location = new System.Drawing.Point(803, 12);
            this.ewlabelNombre.Name = "ewlabelNombre";
            this.ewlabelNombre.Size = new System.Drawing.Size(60, 17);
            this.ewlabelNombre.TabIndex = 4;
            this.ewlabelNombre.Text = "Nombre:";
            //
            // ewPanelTituloIdentificacion
            //
            this.ewPanelTituloIdentificacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIdentificacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIdentificacion._Panel.Name = "_Panel";
            this.ewPanelTituloIdentificacion._Panel.Size = new System.Drawing.Size(1097, 28);
            this.ewPanelTituloIdentificacion._Panel.TabIndex = 1;
            this.ewPanelTituloIdentificacion._Titulo = "Identificación";
            this.ewPanelTituloIdentificacion.AllowDrop = true;
            this.ewPanelTituloIdentificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIdentificacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIdentificacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIdentificacion.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIdentificacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIdentificacion.Name = "ewPanelTituloIdentificacion";
            this.ewPanelTituloIdentificacion.Size = new System.Drawing.Size(1097, 28);
            this.ewPanelTituloIdentificacion.TabIndex = 0;
            this.ewPanelTituloIdentificacion.TabStop = false;
            //
            // panelTituloActividad
            //
            this.panelTituloActividad._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloActividad._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTituloActividad._Panel.Name = "_Panel";
            this.panelTituloActividad._Panel.Size = new System.Drawing.Size(1097, 28);
            this.panelTituloActividad._Panel.TabIndex = 1;
            this.panelTituloActividad._Titulo = "Actividad de la empresa";
            this.panelTituloActividad.AllowDrop = true;
            this.panelTituloActividad.BackColor = System.Drawing.SystemColors.Control;
            this.panelTituloActividad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTituloActividad.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTituloActividad.Location = new System.Drawing.Point(0, 64);
            this.panelTituloActividad.Margin = new System.Windows.Forms.Padding(0);
            this.panelTituloActividad.Name = "panelTituloActividad";
            this.panelTituloActividad.Size = new System.Drawing.Size(1097, 28);
            this.panelTituloActividad.TabIndex = 1;
            this.panelTituloActividad.TabStop = false;
            //
            // ewpanelObjetoSocial
            //
            this.ewpanelObjetoSocial.Controls.Add(this.ewtxtObjetoSocial);
            this.ewpanelObjetoSocial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelObjetoSocial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelObjetoSocial.Location = new System.Drawing.Point(0, 156);
            this.ewpanelObjetoSocial.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelObjetoSocial.Name = "ewpanelObjetoSocial";
            this.ewpanelObjetoSocial.Size = new System.Drawing.Size(1097, 36);
            this.ewpanelObjetoSocial.TabIndex = 3;
            //
            // ewtxtObjetoSocial
            //
            this.ewtxtObjetoSocial._CanChangeStyle = false;
            this.ewtxtObjetoSocial._DescripcionError = "";
            this.ewtxtObjetoSocial._DescripcionOpcional = null;
            this.ewtxtObjetoSocial._EditMode = false;
            this.ewtxtObjetoSocial._ErrorValidation = false;
            this.ewtxtObjetoSocial._EsOpcionalConfigUser = false;
            this.ewtxtObjetoSocial._NoMostrarTecladoTactil = false;
            this.ewtxtObjetoSocial._PasswordChar = '\0';
            this.ewtxtObjetoSocial._PermitirConfigUser = true;
            this.ewtxtObjetoSocial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtObjetoSocial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtObjetoSocial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtObjetoSocial._SoloNumeros = false;
            this.ewtxtObjetoSocial._Tactil_Teclat_Numeric = false;
            this.ewtxtObjetoSocial._Tooltip = "";
            this.ewtxtObjetoSocial._UsuarioPermiteConfigUser = false;
            this.ewtxtObjetoSocial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right) | System.Windows.Forms.AnchorStyles.Left)));
            this.ewtxtObjetoSocial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtObjetoSocial.Location = new System.Drawing.Point(23, 8);
            this.ewtxtObjetoSocial.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtxtObjetoSocial.Name = "ewtxtObjetoSocial";
            this.ewtxtObjetoSocial.Size = new System.Drawing.Size(1035, 24);
            this.ewtxtObjetoSocial.TabIndex = 7;
            this.ewtxtObjetoSocial.MaxLength = 250;
            //
            // tpDireccionPresentador
            //
            this.tpDireccionPresentador.BackColor = System.Drawing.SystemColors.Control;
            this.tpDireccionPresentador.Controls.Add(this.ewpanel23);
            this.tpDireccionPresentador.Location = new System.Drawing.Point(4, 25);
            this.tpDireccionPresentador.Name = "tpDireccionPresentador";
            this.tpDireccionPresentador.Padding = new System.Windows.Forms.Padding(3);
            this.tpDireccionPresentador.Size = new System.Drawing.Size(1113, 502);
            this.tpDireccionPresentador.TabIndex = 1;
            this.tpDireccionPresentador.Text = "Dirección/Presentador";
            //
            // ewpanel23
            //
            this.ewpanel23.Controls.Add(this.TableDireccion);
            this.ewpanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel23.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel23.Location = new System.Drawing.Point(3, 3);
            this.ewpanel23.Name = "ewpanel23";
            this.ewpanel23.Padding = new System.Windows.Forms.Padding(5);
            this.ewpanel23.Size = new System.Drawing.Size(1107, 496);
            this.ewpanel23.TabIndex = 2;
            //
            // TableDireccion
            //
            this.TableDireccion.ColumnCount = 1;
            this.TableDireccion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableDireccion.Controls.Add(this.PresentadorUC, 0, 0);
            this.TableDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.TableDireccion.Location = new System.Drawing.Point(5, 5);
            this.TableDireccion.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TableDireccion.Name = "TableDireccion";
            this.TableDireccion.RowCount = 2;
            this.TableDireccion.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.TableDireccion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableDireccion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableDireccion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.TableDireccion.Size = new System.Drawing.Size(1097, 486);
            this.TableDireccion.TabIndex = 1;
            //
            // PresentadorUC
            //
            this.PresentadorUC.AutoSize = true;
            this.PresentadorUC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PresentadorUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PresentadorUC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PresentadorUC.Location = new System.Drawing.Point(0, 0);
            this.PresentadorUC.Margin = new System.Windows.Forms.Padding(0);
            this.PresentadorUC.MinimumSize = new System.Drawing.Size(846, 385);
            this.PresentadorUC.Name = "PresentadorUC";
            this.PresentadorUC.Size = new System.Drawing.Size(1097, 385);
            this.PresentadorUC.TabIndex = 115;
            //
            // tpDireccionPresentadorTerritorioCA
            //
            this.tpDireccionPresentadorTerritorioCA.BackColor = System.Drawing.SystemColors.Control;
            this.tpDireccionPresentadorTerritorioCA.Controls.Add(this.ewpanel24);
            this.tpDireccionPresentadorTerritorioCA.Location = new System.Drawing.Point(4, 25);
            this.tpDireccionPresentadorTerritorioCA.Name = "tpDireccionPresentadorTerritorioCA";
            this.tpDireccionPresentadorTerritorioCA.Padding = new System.Windows.Forms.Padding(3);
            this.tpDireccionPresentadorTerritorioCA.Size = new System.Drawing.Size(1113, 502);
            this.tpDireccionPresentadorTerritorioCA.TabIndex = 2;
            this.tpDireccionPresentadorTerritorioCA.Text = "Dirección/Presentador territorio CA";
            //
            // ewpanel24
            //
            this.ewpanel24.Controls.Add(this.ewtablelayoutpanel3);
            this.ewpanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel24.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel24.Location = new System.Drawing.Point(3, 3);
            this.ewpanel24.Name = "ewpanel24";
            this.ewpanel24.Padding = new System.Windows.Forms.Padding(5);
            this.ewpanel24.Size = new System.Drawing.Size(1107, 496);
            this.ewpanel24.TabIndex = 2;
            //
            // ewtablelayoutpanel3
            //
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.PresentadorCanariasUC, 0, 0);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(5, 5);
            this.ewtablelayoutpanel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 2;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(1097, 486);
            this.ewtablelayoutpanel3.TabIndex = 1;
            //
            // PresentadorCanariasUC
            //
            this.PresentadorCanariasUC.AutoSize = true;
            this.PresentadorCanariasUC.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PresentadorCanariasUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PresentadorCanariasUC.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PresentadorCanariasUC.Location = new System.Drawing.Point(0, 0);
            this.PresentadorCanariasUC.Margin = new System.Windows.Forms.Padding(0);
            this.PresentadorCanariasUC.MinimumSize = new System.Drawing.Size(846, 385);
            this.PresentadorCanariasUC.Name = "PresentadorCanariasUC";
            this.PresentadorCanariasUC.Size = new System.Drawing.Size(1097, 385);
            this.PresentadorCanariasUC.TabIndex = 118;
            //
            // tpRepresentanteCA
            //
            this.tpRepresentanteCA.BackColor = System.Drawing.SystemColors.Control;
            this.tpRepresentanteCA.Controls.Add(this.ewpanelRepresentantesTerrritorioCA);
            this.tpRepresentanteCA.Location = new System.Drawing.Point(4, 25);
            this.tpRepresentanteCA.Name = "tpRepresentanteCA";
            this.tpRepresentanteCA.Size = new System.Drawing.Size(1113, 502);
            this.tpRepresentanteCA.TabIndex = 3;
            this.tpRepresentanteCA.Text = "Representante territorio CA";
            //
            // ewpanelRepresentantesTerrritorioCA
            //
            this.ewpanelRepresentantesTerrritorioCA.Controls.Add(this.EmpresaDatosFiscalesRepresentantesModelos);
            this.ewpanelRepresentantesTerrritorioCA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelRepresentantesTerrritorioCA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRepresentantesTerrritorioCA.Location = new System.Drawing.Point(0, 0);
            this.ewpanelRepresentantesTerrritorioCA.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRepresentantesTerrritorioCA.Name = "ewpanelRepresentantesTerrritorioCA";
            this.ewpanelRepresentantesTerrritorioCA.Size = new System.Drawing.Size(1113, 502);
            this.ewpanelRepresentantesTerrritorioCA.TabIndex = 1;
            //
            // EmpresaDatosFiscalesRepresentantesModelos
            //
            this.EmpresaDatosFiscalesRepresentantesModelos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmpresaDatosFiscalesRepresentantesModelos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.EmpresaDatosFiscalesRepresentantesModelos.Location = new System.Drawing.Point(0, 0);
            this.EmpresaDatosFiscalesRepresentantesModelos.Margin = new System.Windows.Forms.Padding(0);
            this.EmpresaDatosFiscalesRepresentantesModelos.Name = "EmpresaDatosFiscalesRepresentantesModelos";
            this.EmpresaDatosFiscalesRepresentantesModelos.Size = new System.Drawing.Size(1113, 502);
            this.EmpresaDatosFiscalesRepresentantesModelos.TabIndex = 0;
            //
            // EmpresaPaginaGeneralDatosFiscales
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtabcontrol1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "EmpresaPaginaGeneralDatosFiscales";
            this.Size = new System.Drawing.Size(1121, 531);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tpIdentificacionActividad.ResumeLayout(false);
            this.panelIdentGeneral.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanelLeyAntifraude.ResumeLayout(false);
            this.ewpanelLeyAntifraude.PerformLayout();
            this.ewPanelTituloLeyAntifraude.ResumeLayout(false);
            this.ewpanelTipEmpresa.ResumeLayout(false);
            this.ewpanelTipEmpresa.PerformLayout();
            this.panelTituloObjetoSocial.ResumeLayout(false);
            this.panelTituloGeneracionModelos.ResumeLayout(false);
            this.ewpanelTipoEmpresa.ResumeLayout(false);
            this.ewPanelTituloTipoEmpresa.ResumeLayout(false);
            this.ewPanelRutaGeneracionModelos.ResumeLayout(false);
            this.ewPanelRutaGeneracionModelos.PerformLayout();
            this.ewpanelActividad.ResumeLayout(false);
            this.ewpanelActividad.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewPanelTituloIdentificacion.ResumeLayout(false);
            this.panelTituloActividad.ResumeLayout(false);
            this.ewpanelObjetoSocial.ResumeLayout(false);
            this.ewpanelObjetoSocial.PerformLayout();
            this.tpDireccionPresentador.ResumeLayout(false);
            this.ewpanel23.ResumeLayout(false);
            this.TableDireccion.ResumeLayout(false);
            this.TableDireccion.PerformLayout();
            this.tpDireccionPresentadorTerritorioCA.ResumeLayout(false);
            this.ewpanel24.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewtablelayoutpanel3.PerformLayout();
            this.tpRepresentanteCA.ResumeLayout(false);
            this.ewpanelRepresentantesTerrritorioCA.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Variables estándar de Visual.

        private ewtabcontrol ewtabcontrol1;
        private TabPage tpIdentificacionActividad;
        private TabPage tpDireccionPresentador;
        private TabPage tpDireccionPresentadorTerritorioCA;
        private ewPanelTitulo ewPanelTituloIdentificacion;
        private ewlabel ewlabelApellido;
        private ewlabel ewlabelNombre;
        private ewtextboxModelos ewtxtIdentNombre;
        private txtbox.Clases.ewTxtCIF ewTxtIdentCIF;
        private ewtextboxModelos ewtxtIdentApellidos;
        private ewlabel ewlabelNIF;
        private ewPanelTitulo panelTituloActividad;
        private empresa.UserControls.EmpresaDatosFiscalesPresentador PresentadorUC;
        private ewpanel panelIdentGeneral;
        private ewcombobox ewcbxFormaJuridica;
        private txtbox.UserControls.txtCNAE txtCNAE;
        private ewlabel lblFormaJuridica;
        private ewtextboxModelos ewtextboxOtras;
        private ewlabel lblCNAE;
        private ewPanelTitulo panelTituloObjetoSocial;
        private ewtextboxModelos ewtxtObjetoSocial;
        private ewPanelTitulo panelTituloGeneracionModelos;
        private txtbox.UserControls.txtSelDirectorio txtSelDirectorio1;
        private ewtablelayoutpanel TableDireccion;
        private ewtablelayoutpanel ewtablelayoutpanel3;
        private empresa.UserControls.EmpresaDatosFiscalesPresentadorCanarias PresentadorCanariasUC;
        private TabPage tpRepresentanteCA;
        private empresa.UserControls.EmpresaDatosFiscalesRepresentantesModelos EmpresaDatosFiscalesRepresentantesModelos;
        private ewpanel ewpanelRepresentantesTerrritorioCA;
        private ewpanel ewpanelTipoEmpresa;
        private ewPanelTitulo ewPanelTituloTipoEmpresa;
        private ewcheckbox ewcheckboxTipoDeEmpresa;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel ewpanelTipEmpresa;
        private ewpanel ewPanelRutaGeneracionModelos;
        private ewpanel ewpanelActividad;
        private ewpanel ewpanel5;
        private ewpanel ewpanelObjetoSocial;
        private ewpanel ewpanel23;
        private ewpanel ewpanel24;
        private ewpanel ewpanelLeyAntifraude;
        private ewcheckbox chkNoObligada;
        private ewPanelTitulo ewPanelTituloLeyAntifraude;
        private ewlabel lblMotivoNoFu;
        private ewtextbox txtMotivoNoFu;

        #endregion
    }
}
