namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaGeneralDatosGenerales
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        private brinoria.objetos.ewpanel ewpanelDatosGenerales;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelEmpresaStock;
        private brinoria.txtbox.UserControls.txtEmpresa txtEmpresaStock;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewpanel ewPanelPeriodo;
        private brinoria.objetos.ewdate ewdatePeriodoIni;
        private brinoria.objetos.ewlabel ewlabelPeriodoIni;
        private brinoria.objetos.ewdate ewdatePeriodoFin;
        private brinoria.objetos.ewlabel ewlabelPeriodoFin;
        private brinoria.objetos.ewpanel _oPanelWeb;
        private brinoria.txtbox.UserControls.txtWeb txtWeb;
        private brinoria.objetos.ewlabel ewlabelHTTP;
        private brinoria.objetos.ewlabel ewlabelEmail;
        private brinoria.objetos.ewpanel _oPanelMail;
        private brinoria.txtbox.UserControls.txtEmail txtEmail;
        private brinoria.objetos.ewlabel ewlabelTipoEmpresa;
        private brinoria.txtbox.UserControls.txtTipoEmpresa txtTipoEmpresa;
        private brinoria.objetos.ewlabel ewlabelCIF;
        private brinoria.objetos.ewlabel ewlabelCodPos;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewlabel ewlabelPais;
        private brinoria.txtbox.UserControls.txtPaises txtPaises;
        private brinoria.txtbox.Clases.ewTxtCIF ewTxtCIF;
        private brinoria.objetos.ewlabel ewlabelMovil;
        private brinoria.objetos.ewtextbox ewtextboxMovil;
        private brinoria.objetos.ewlabel ewlabelFax;
        private brinoria.objetos.ewtextbox ewtextboxFax;
        private brinoria.objetos.ewlabel ewlabelTelefono;
        private brinoria.objetos.ewtextbox ewtextboxTelefono;
        private brinoria.objetos.ewlabel ewlabelDireccion;
        private brinoria.objetos.ewtextbox ewtextboxDireccion;
        private brinoria.objetos.ewlabel ewlabelProvincia;
        private brinoria.objetos.ewtextbox ewtextboxProvincia;
        private brinoria.objetos.ewlabel ewlabelPoblacion;
        private brinoria.objetos.ewlabel ewlabelNombre2;
        private brinoria.objetos.ewtextbox ewtextboxPoblacion;
        private brinoria.objetos.ewtextbox ewtextboxNombre2;
        private brinoria.txtbox.UserControls.txtTerritorios txtTerritorio;
        private brinoria.objetos.ewlabel lbTerritorio;
        private brinoria.objetos.ewlabel ewlabelPassword;
        private brinoria.objetos.ewtextbox ewtxtPassword;
        private objetos.ewlabel ewlabel2;
        private objetos.ewtextbox ewTxtAcronimo;
        private objetos.ewToolTip ewToolTipGeneral;
        private objetos.ewpanel ewpanelFormaJuridica;
        private objetos.ewcombobox ewcbxFormaJuridica;
        private objetos.ewtextboxModelos ewtextboxOtras;
        private objetos.ewlabel lblFormaJuridica;



        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaGeneralDatosGenerales));
            this.ewpanelDatosGenerales = new brinoria.objetos.ewpanel();
            this.ewpanelFormaJuridica = new brinoria.objetos.ewpanel();
            this.ewcbxFormaJuridica = new brinoria.objetos.ewcombobox();
            this.ewtextboxOtras = new brinoria.objetos.ewtextboxModelos();
            this.lblFormaJuridica = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewTxtAcronimo = new brinoria.objetos.ewtextbox();
            this.txtTerritorio = new brinoria.txtbox.UserControls.txtTerritorios();
            this.lbTerritorio = new brinoria.objetos.ewlabel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelEmpresaStock = new brinoria.objetos.ewpanel();
            this.txtEmpresaStock = new brinoria.txtbox.UserControls.txtEmpresa();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelPeriodo = new brinoria.objetos.ewpanel();
            this.ewlabelPeriodoIni = new brinoria.objetos.ewlabel();
            this.ewdatePeriodoIni = new brinoria.objetos.ewdate();
            this.ewlabelPeriodoFin = new brinoria.objetos.ewlabel();
            this.ewdatePeriodoFin = new brinoria.objetos.ewdate();
            this.ewlabelPassword = new brinoria.objetos.ewlabel();
            this.ewtxtPassword = new brinoria.objetos.ewtextbox();
            this._oPanelWeb = new brinoria.objetos.ewpanel();
            this.txtWeb = new brinoria.txtbox.UserControls.txtWeb();
            this.ewlabelHTTP = new brinoria.objetos.ewlabel();
            this.ewlabelEmail = new brinoria.objetos.ewlabel();
            this._oPanelMail = new brinoria.objetos.ewpanel();
            this.txtEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.ewlabelTipoEmpresa = new brinoria.objetos.ewlabel();
            this.txtTipoEmpresa = new brinoria.txtbox.UserControls.txtTipoEmpresa();
            this.ewlabelCIF = new brinoria.objetos.ewlabel();
            this.ewlabelCodPos = new brinoria.objetos.ewlabel();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlabelPais = new brinoria.objetos.ewlabel();
            this.txtPaises = new brinoria.txtbox.UserControls.txtPaises();
            this.ewTxtCIF = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabelMovil = new brinoria.objetos.ewlabel();
            this.ewtextboxMovil = new brinoria.objetos.ewtextbox();
            this.ewlabelFax = new brinoria.objetos.ewlabel();
            this.ewtextboxFax = new brinoria.objetos.ewtextbox();
            this.ewlabelTelefono = new brinoria.objetos.ewlabel();
            this.ewtextboxTelefono = new brinoria.objetos.ewtextbox();
            this.ewlabelDireccion = new brinoria.objetos.ewlabel();
            this.ewtextboxDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabelProvincia = new brinoria.objetos.ewlabel();
            this.ewtextboxProvincia = new brinoria.objetos.ewtextbox();
            this.ewlabelPoblacion = new brinoria.objetos.ewlabel();
            this.ewlabelNombre2 = new brinoria.objetos.ewlabel();
            this.ewtextboxPoblacion = new brinoria.objetos.ewtextbox();
            this.ewtextboxNombre2 = new brinoria.objetos.ewtextbox();
            this.ewToolTipGeneral = new brinoria.objetos.ewToolTip();
            this.ewpanelDatosGenerales.SuspendLayout();
            this.ewpanelFormaJuridica.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewPanelEmpresaStock.SuspendLayout();
            this.ewPanelPeriodo.SuspendLayout();
            this._oPanelWeb.SuspendLayout();
            this._oPanelMail.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelDatosGenerales
            // 
            this.ewpanelDatosGenerales.Controls.Add(this.ewpanelFormaJuridica);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabel2);
            this.ewpanelDatosGenerales.Controls.Add(this.ewTxtAcronimo);
            this.ewpanelDatosGenerales.Controls.Add(this.txtTerritorio);
            this.ewpanelDatosGenerales.Controls.Add(this.lbTerritorio);
            this.ewpanelDatosGenerales.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanelDatosGenerales.Controls.Add(this._oPanelWeb);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelHTTP);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelEmail);
            this.ewpanelDatosGenerales.Controls.Add(this._oPanelMail);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelTipoEmpresa);
            this.ewpanelDatosGenerales.Controls.Add(this.txtTipoEmpresa);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelCIF);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelCodPos);
            this.ewpanelDatosGenerales.Controls.Add(this.txtCodPos);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelPais);
            this.ewpanelDatosGenerales.Controls.Add(this.txtPaises);
            this.ewpanelDatosGenerales.Controls.Add(this.ewTxtCIF);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelMovil);
            this.ewpanelDatosGenerales.Controls.Add(this.ewtextboxMovil);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelFax);
            this.ewpanelDatosGenerales.Controls.Add(this.ewtextboxFax);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelTelefono);
            this.ewpanelDatosGenerales.Controls.Add(this.ewtextboxTelefono);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelDireccion);
            this.ewpanelDatosGenerales.Controls.Add(this.ewtextboxDireccion);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelProvincia);
            this.ewpanelDatosGenerales.Controls.Add(this.ewtextboxProvincia);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelPoblacion);
            this.ewpanelDatosGenerales.Controls.Add(this.ewlabelNombre2);
            this.ewpanelDatosGenerales.Controls.Add(this.ewtextboxPoblacion);
            this.ewpanelDatosGenerales.Controls.Add(this.ewtextboxNombre2);
            this.ewpanelDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosGenerales.Location = new System.Drawing.Point(3, 3);
            this.ewpanelDatosGenerales.Name = "ewpanelDatosGenerales";
            this.ewpanelDatosGenerales.Size = new System.Drawing.Size(752, 505);
            this.ewpanelDatosGenerales.TabIndex = 0;
            // 
            // ewpanelFormaJuridica
            // 
            this.ewpanelFormaJuridica.Controls.Add(this.ewcbxFormaJuridica);
            this.ewpanelFormaJuridica.Controls.Add(this.ewtextboxOtras);
            this.ewpanelFormaJuridica.Controls.Add(this.lblFormaJuridica);
            this.ewpanelFormaJuridica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFormaJuridica.Location = new System.Drawing.Point(5, 434);
            this.ewpanelFormaJuridica.Name = "ewpanelFormaJuridica";
            this.ewpanelFormaJuridica.Size = new System.Drawing.Size(720, 33);
            this.ewpanelFormaJuridica.TabIndex = 56;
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
            this.ewcbxFormaJuridica.BackColor = System.Drawing.SystemColors.Window;
            this.ewcbxFormaJuridica.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcbxFormaJuridica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcbxFormaJuridica.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcbxFormaJuridica.Items.AddRange(new object[] {
            " ",
            "SA",
            "SL",
            "Otros"});
            this.ewcbxFormaJuridica.Location = new System.Drawing.Point(114, 3);
            this.ewcbxFormaJuridica.MaxDropDownItems = 12;
            this.ewcbxFormaJuridica.Name = "ewcbxFormaJuridica";
            this.ewcbxFormaJuridica.Size = new System.Drawing.Size(207, 24);
            this.ewcbxFormaJuridica.TabIndex = 18;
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
            this.ewtextboxOtras._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxOtras._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxOtras._SoloNumeros = false;
            this.ewtextboxOtras._Tactil_Teclat_Numeric = false;
            this.ewtextboxOtras._Tooltip = "";
            this.ewtextboxOtras._UsuarioPermiteConfigUser = false;
            this.ewtextboxOtras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxOtras.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ewtextboxOtras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxOtras.Location = new System.Drawing.Point(327, 3);
            this.ewtextboxOtras.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtextboxOtras.MaxLength = 120;
            this.ewtextboxOtras.Name = "ewtextboxOtras";
            this.ewtextboxOtras.Size = new System.Drawing.Size(189, 24);
            this.ewtextboxOtras.TabIndex = 19;
            // 
            // lblFormaJuridica
            // 
            this.lblFormaJuridica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFormaJuridica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFormaJuridica.AutoSize = true;
            this.lblFormaJuridica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFormaJuridica.Location = new System.Drawing.Point(14, 6);
            this.lblFormaJuridica.Name = "lblFormaJuridica";
            this.lblFormaJuridica.Size = new System.Drawing.Size(94, 17);
            this.lblFormaJuridica.TabIndex = 5;
            this.lblFormaJuridica.Text = "Forma jurídica:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(19, 342);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(81, 16);
            this.ewlabel2.TabIndex = 55;
            this.ewlabel2.Text = "Identificador:";
            this.ewToolTipGeneral.SetToolTip(this.ewlabel2, "El identificador introducido se mostrará junto al título de la pantalla para indi" +
        "car al usuario en qué empresa está realizando ese proceso.");
            // 
            // ewTxtAcronimo
            // 
            this.ewTxtAcronimo._CanChangeStyle = false;
            this.ewTxtAcronimo._DescripcionError = "";
            this.ewTxtAcronimo._DescripcionOpcional = null;
            this.ewTxtAcronimo._EditMode = false;
            this.ewTxtAcronimo._ErrorValidation = false;
            this.ewTxtAcronimo._EsOpcionalConfigUser = false;
            this.ewTxtAcronimo._NoMostrarTecladoTactil = false;
            this.ewTxtAcronimo._PasswordChar = '\0';
            this.ewTxtAcronimo._PermitirConfigUser = true;
            this.ewTxtAcronimo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtAcronimo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtAcronimo._SoloNumeros = false;
            this.ewTxtAcronimo._Tactil_Teclat_Numeric = false;
            this.ewTxtAcronimo._Tooltip = "";
            this.ewTxtAcronimo._UsuarioPermiteConfigUser = false;
            this.ewTxtAcronimo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtAcronimo.Location = new System.Drawing.Point(117, 339);
            this.ewTxtAcronimo.Name = "ewTxtAcronimo";
            this.ewTxtAcronimo.Size = new System.Drawing.Size(141, 22);
            this.ewTxtAcronimo.TabIndex = 13;
            this.ewToolTipGeneral.SetToolTip(this.ewTxtAcronimo, "El identificador introducido se mostrará junto al título de la pantalla para indi" +
        "car al usuario en qué empresa está realizando ese proceso.");
            // 
            // txtTerritorio
            // 
            this.txtTerritorio._Alto_Despleg_Combo = 106;
            this.txtTerritorio._Ancho_Despleg_Combo = 197;
            this.txtTerritorio._AnchoCombo = 0;
            this.txtTerritorio._Autoload_Mante_FirstValue = false;
            this.txtTerritorio._Browser_Campo_Predet = "TERRITORIO";
            this.txtTerritorio._Browser_Campos = "CODIGO,TERRITORIO";
            this.txtTerritorio._Browser_Clave = "CODIGO";
            this.txtTerritorio._Browser_Database = "TPV";
            this.txtTerritorio._Browser_Tabla = "TERRITORIOS";
            this.txtTerritorio._Browser_Titulo = "Listado de territorios";
            this.txtTerritorio._Browser_Titulos_Campos = "Código,Territorio";
            this.txtTerritorio._CaracterAncho = ' ';
            this.txtTerritorio._Clave = "CODIGO";
            this.txtTerritorio._Concepto = "TERRITORIO";
            this.txtTerritorio._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTerritorio._CrearManteSiCodigoNoExiste = true;
            this.txtTerritorio._Database = "TPV";
            this.txtTerritorio._DescripcionError = "";
            this.txtTerritorio._DescripcionOpcional = null;
            this.txtTerritorio._EditMode = false;
            this.txtTerritorio._EsOpcionalConfigUser = false;
            this.txtTerritorio._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTerritorio._Len = ((short)(10));
            this.txtTerritorio._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTerritorio._ListaTodosCodigos")));
            this.txtTerritorio._Mensaje_No_Existe = "El código de territorio no existe";
            this.txtTerritorio._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTerritorio._Mostrar_Mante = false;
            this.txtTerritorio._Mostrar_Mensaje = true;
            this.txtTerritorio._Nombre = "TERRITORIO";
            this.txtTerritorio._PermitirConfigUser = true;
            this.txtTerritorio._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTerritorio._Relleno = '\0';
            this.txtTerritorio._Tabla = "TERRITORIOS";
            this.txtTerritorio._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtTerritorio._UsuarioPermiteConfigUser = false;
            this.txtTerritorio._Valor_Vacio = true;
            this.txtTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTerritorio.Location = new System.Drawing.Point(572, 305);
            this.txtTerritorio.Margin = new System.Windows.Forms.Padding(2);
            this.txtTerritorio.Name = "txtTerritorio";
            this.txtTerritorio.Size = new System.Drawing.Size(152, 25);
            this.txtTerritorio.TabIndex = 12;
            // 
            // lbTerritorio
            // 
            this.lbTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lbTerritorio.AutoSize = true;
            this.lbTerritorio.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lbTerritorio.Location = new System.Drawing.Point(508, 309);
            this.lbTerritorio.Name = "lbTerritorio";
            this.lbTerritorio.Size = new System.Drawing.Size(61, 16);
            this.lbTerritorio.TabIndex = 53;
            this.lbTerritorio.Text = "Territorio:";
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelEmpresaStock);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelPeriodo);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(5, 364);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(723, 68);
            this.ewFlowLayoutPanel1.TabIndex = 45;
            // 
            // ewPanelEmpresaStock
            // 
            this.ewPanelEmpresaStock.Controls.Add(this.txtEmpresaStock);
            this.ewPanelEmpresaStock.Controls.Add(this.ewlabel1);
            this.ewPanelEmpresaStock.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelEmpresaStock.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEmpresaStock.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEmpresaStock.Name = "ewPanelEmpresaStock";
            this.ewPanelEmpresaStock.Size = new System.Drawing.Size(741, 34);
            this.ewPanelEmpresaStock.TabIndex = 0;
            // 
            // txtEmpresaStock
            // 
            this.txtEmpresaStock._Alto_Despleg_Combo = 106;
            this.txtEmpresaStock._Ancho_Despleg_Combo = 197;
            this.txtEmpresaStock._AnchoCombo = 0;
            this.txtEmpresaStock._Autoload_Mante_FirstValue = false;
            this.txtEmpresaStock._CaracterAncho = ' ';
            this.txtEmpresaStock._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEmpresaStock._CrearManteSiCodigoNoExiste = true;
            this.txtEmpresaStock._DescripcionError = "";
            this.txtEmpresaStock._DescripcionOpcional = null;
            this.txtEmpresaStock._EditMode = false;
            this.txtEmpresaStock._EsOpcionalConfigUser = false;
            this.txtEmpresaStock._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresaStock._IncluirEmpresasConsolidadas = false;
            this.txtEmpresaStock._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEmpresaStock._ListaTodosCodigos")));
            this.txtEmpresaStock._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEmpresaStock._Mostrar_Mensaje = true;
            this.txtEmpresaStock._PermitirConfigUser = true;
            this.txtEmpresaStock._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEmpresaStock._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtEmpresaStock._UsuarioPermiteConfigUser = false;
            this.txtEmpresaStock.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresaStock.Location = new System.Drawing.Point(114, 5);
            this.txtEmpresaStock.Margin = new System.Windows.Forms.Padding(2);
            this.txtEmpresaStock.Name = "txtEmpresaStock";
            this.txtEmpresaStock.Size = new System.Drawing.Size(621, 25);
            this.txtEmpresaStock.TabIndex = 14;
            this.txtEmpresaStock._Codigo_Cambiado_Before_Extended += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.txtEmpresaStock__Codigo_Cambiado_Before_Extended);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(14, 8);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(100, 16);
            this.ewlabel1.TabIndex = 20;
            this.ewlabel1.Text = "Empresa stock:";
            // 
            // ewPanelPeriodo
            // 
            this.ewPanelPeriodo.Controls.Add(this.ewlabelPeriodoIni);
            this.ewPanelPeriodo.Controls.Add(this.ewdatePeriodoIni);
            this.ewPanelPeriodo.Controls.Add(this.ewlabelPeriodoFin);
            this.ewPanelPeriodo.Controls.Add(this.ewdatePeriodoFin);
            this.ewPanelPeriodo.Controls.Add(this.ewlabelPassword);
            this.ewPanelPeriodo.Controls.Add(this.ewtxtPassword);
            this.ewPanelPeriodo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPeriodo.Location = new System.Drawing.Point(0, 34);
            this.ewPanelPeriodo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPeriodo.Name = "ewPanelPeriodo";
            this.ewPanelPeriodo.Size = new System.Drawing.Size(741, 34);
            this.ewPanelPeriodo.TabIndex = 1;
            // 
            // ewlabelPeriodoIni
            // 
            this.ewlabelPeriodoIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPeriodoIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPeriodoIni.Location = new System.Drawing.Point(14, 10);
            this.ewlabelPeriodoIni.Name = "ewlabelPeriodoIni";
            this.ewlabelPeriodoIni.Size = new System.Drawing.Size(94, 16);
            this.ewlabelPeriodoIni.TabIndex = 25;
            this.ewlabelPeriodoIni.Text = "Inicio ejercicio:";
            // 
            // ewdatePeriodoIni
            // 
            this.ewdatePeriodoIni._ErrorValidation = false;
            this.ewdatePeriodoIni._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdatePeriodoIni._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdatePeriodoIni._Intervalo_Ejercicio = false;
            this.ewdatePeriodoIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatePeriodoIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdatePeriodoIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatePeriodoIni.Location = new System.Drawing.Point(114, 7);
            this.ewdatePeriodoIni.Name = "ewdatePeriodoIni";
            this.ewdatePeriodoIni.Size = new System.Drawing.Size(120, 22);
            this.ewdatePeriodoIni.TabIndex = 15;
            // 
            // ewlabelPeriodoFin
            // 
            this.ewlabelPeriodoFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPeriodoFin.AutoSize = true;
            this.ewlabelPeriodoFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPeriodoFin.Location = new System.Drawing.Point(270, 10);
            this.ewlabelPeriodoFin.Name = "ewlabelPeriodoFin";
            this.ewlabelPeriodoFin.Size = new System.Drawing.Size(92, 16);
            this.ewlabelPeriodoFin.TabIndex = 27;
            this.ewlabelPeriodoFin.Text = "Final ejercicio:";
            // 
            // ewdatePeriodoFin
            // 
            this.ewdatePeriodoFin._ErrorValidation = false;
            this.ewdatePeriodoFin._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdatePeriodoFin._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdatePeriodoFin._Intervalo_Ejercicio = false;
            this.ewdatePeriodoFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatePeriodoFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewdatePeriodoFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatePeriodoFin.Location = new System.Drawing.Point(370, 7);
            this.ewdatePeriodoFin.Name = "ewdatePeriodoFin";
            this.ewdatePeriodoFin.Size = new System.Drawing.Size(120, 22);
            this.ewdatePeriodoFin.TabIndex = 16;
            // 
            // ewlabelPassword
            // 
            this.ewlabelPassword._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPassword.AutoSize = true;
            this.ewlabelPassword.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPassword.Location = new System.Drawing.Point(526, 10);
            this.ewlabelPassword.Name = "ewlabelPassword";
            this.ewlabelPassword.Size = new System.Drawing.Size(69, 16);
            this.ewlabelPassword.TabIndex = 53;
            this.ewlabelPassword.Text = "Password:";
            this.ewToolTipGeneral.SetToolTip(this.ewlabelPassword, "el password introducido se solicitará al acceder a la empresa así como en caso de" +
        " desear borrarla.");
            // 
            // ewtxtPassword
            // 
            this.ewtxtPassword._CanChangeStyle = false;
            this.ewtxtPassword._DescripcionError = "";
            this.ewtxtPassword._DescripcionOpcional = null;
            this.ewtxtPassword._EditMode = false;
            this.ewtxtPassword._ErrorValidation = false;
            this.ewtxtPassword._EsOpcionalConfigUser = false;
            this.ewtxtPassword._NoMostrarTecladoTactil = false;
            this.ewtxtPassword._PasswordChar = '*';
            this.ewtxtPassword._PermitirConfigUser = true;
            this.ewtxtPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtPassword._SoloNumeros = false;
            this.ewtxtPassword._Tactil_Teclat_Numeric = false;
            this.ewtxtPassword._Tooltip = "";
            this.ewtxtPassword._UsuarioPermiteConfigUser = false;
            this.ewtxtPassword.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtPassword.Location = new System.Drawing.Point(601, 6);
            this.ewtxtPassword.MaxLength = 4;
            this.ewtxtPassword.Name = "ewtxtPassword";
            this.ewtxtPassword.PasswordChar = '*';
            this.ewtxtPassword.Size = new System.Drawing.Size(120, 22);
            this.ewtxtPassword.TabIndex = 17;
            this.ewToolTipGeneral.SetToolTip(this.ewtxtPassword, "el password introducido se solicitará al acceder a la empresa así como en caso de" +
        " desear borrarla.");
            // 
            // _oPanelWeb
            // 
            this._oPanelWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelWeb.Controls.Add(this.txtWeb);
            this._oPanelWeb.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelWeb.Location = new System.Drawing.Point(117, 274);
            this._oPanelWeb.Name = "_oPanelWeb";
            this._oPanelWeb.Size = new System.Drawing.Size(610, 23);
            this._oPanelWeb.TabIndex = 10;
            // 
            // txtWeb
            // 
            this.txtWeb._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtWeb._MaxLength = 32767;
            this.txtWeb._Web = "";
            this.txtWeb.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtWeb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtWeb.Location = new System.Drawing.Point(0, 0);
            this.txtWeb.Margin = new System.Windows.Forms.Padding(3, 1662, 3, 1662);
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Size = new System.Drawing.Size(610, 23);
            this.txtWeb.TabIndex = 0;
            // 
            // ewlabelHTTP
            // 
            this.ewlabelHTTP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelHTTP.AutoSize = true;
            this.ewlabelHTTP.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelHTTP.Location = new System.Drawing.Point(19, 277);
            this.ewlabelHTTP.Name = "ewlabelHTTP";
            this.ewlabelHTTP.Size = new System.Drawing.Size(83, 16);
            this.ewlabelHTTP.TabIndex = 47;
            this.ewlabelHTTP.Text = "Página Web:";
            // 
            // ewlabelEmail
            // 
            this.ewlabelEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEmail.AutoSize = true;
            this.ewlabelEmail.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelEmail.Location = new System.Drawing.Point(19, 244);
            this.ewlabelEmail.Name = "ewlabelEmail";
            this.ewlabelEmail.Size = new System.Drawing.Size(45, 16);
            this.ewlabelEmail.TabIndex = 46;
            this.ewlabelEmail.Text = "Email:";
            // 
            // _oPanelMail
            // 
            this._oPanelMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._oPanelMail.Controls.Add(this.txtEmail);
            this._oPanelMail.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelMail.Location = new System.Drawing.Point(117, 241);
            this._oPanelMail.Name = "_oPanelMail";
            this._oPanelMail.Size = new System.Drawing.Size(611, 23);
            this._oPanelMail.TabIndex = 9;
            // 
            // txtEmail
            // 
            this.txtEmail._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEmail._ForzarEnviarActivado = false;
            this.txtEmail._MaxLength = 32767;
            this.txtEmail._Web = "";
            this.txtEmail.AutoSize = true;
            this.txtEmail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEmail.Location = new System.Drawing.Point(0, 0);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(3, 17, 3, 17);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(611, 23);
            this.txtEmail.TabIndex = 0;
            // 
            // ewlabelTipoEmpresa
            // 
            this.ewlabelTipoEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTipoEmpresa.AutoSize = true;
            this.ewlabelTipoEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelTipoEmpresa.Location = new System.Drawing.Point(501, 13);
            this.ewlabelTipoEmpresa.Name = "ewlabelTipoEmpresa";
            this.ewlabelTipoEmpresa.Size = new System.Drawing.Size(90, 16);
            this.ewlabelTipoEmpresa.TabIndex = 49;
            this.ewlabelTipoEmpresa.Text = "Tipo empresa:";
            // 
            // txtTipoEmpresa
            // 
            this.txtTipoEmpresa._Alto_Despleg_Combo = 106;
            this.txtTipoEmpresa._Ancho_Despleg_Combo = 150;
            this.txtTipoEmpresa._AnchoCombo = 0;
            this.txtTipoEmpresa._Autoload_Mante_FirstValue = false;
            this.txtTipoEmpresa._CaracterAncho = ' ';
            this.txtTipoEmpresa._Clave = "tipo";
            this.txtTipoEmpresa._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoEmpresa._CrearManteSiCodigoNoExiste = true;
            this.txtTipoEmpresa._DescripcionError = "";
            this.txtTipoEmpresa._DescripcionOpcional = null;
            this.txtTipoEmpresa._EditMode = false;
            this.txtTipoEmpresa._EsOpcionalConfigUser = false;
            this.txtTipoEmpresa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoEmpresa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoEmpresa._ListaTodosCodigos")));
            this.txtTipoEmpresa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoEmpresa._Mostrar_Mante = false;
            this.txtTipoEmpresa._Mostrar_Mensaje = true;
            this.txtTipoEmpresa._PermitirConfigUser = true;
            this.txtTipoEmpresa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoEmpresa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtTipoEmpresa._UsuarioPermiteConfigUser = false;
            this.txtTipoEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoEmpresa.Location = new System.Drawing.Point(594, 9);
            this.txtTipoEmpresa.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoEmpresa.Name = "txtTipoEmpresa";
            this.txtTipoEmpresa.Size = new System.Drawing.Size(130, 25);
            this.txtTipoEmpresa.TabIndex = 27;
            // 
            // ewlabelCIF
            // 
            this.ewlabelCIF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCIF.AutoSize = true;
            this.ewlabelCIF.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelCIF.Location = new System.Drawing.Point(19, 13);
            this.ewlabelCIF.Name = "ewlabelCIF";
            this.ewlabelCIF.Size = new System.Drawing.Size(32, 16);
            this.ewlabelCIF.TabIndex = 23;
            this.ewlabelCIF.Text = "CIF:";
            // 
            // ewlabelCodPos
            // 
            this.ewlabelCodPos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCodPos.AutoSize = true;
            this.ewlabelCodPos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelCodPos.Location = new System.Drawing.Point(19, 79);
            this.ewlabelCodPos.Name = "ewlabelCodPos";
            this.ewlabelCodPos.Size = new System.Drawing.Size(91, 16);
            this.ewlabelCodPos.TabIndex = 25;
            this.ewlabelCodPos.Text = "Código postal:";
            // 
            // txtCodPos
            // 
            this.txtCodPos._Alto_Despleg_Combo = 106;
            this.txtCodPos._Ancho_Despleg_Combo = 197;
            this.txtCodPos._AnchoCombo = 0;
            this.txtCodPos._Autoload_Mante_FirstValue = false;
            this.txtCodPos._Browser_Campo_Predet = "poblacion";
            this.txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPos._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPos._Browser_Tabla = "codpos";
            this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            this.txtCodPos._CaracterAncho = ' ';
            this.txtCodPos._Clave = "codigo";
            this.txtCodPos._CodigosDiccionarioBrowser = false;
            this.txtCodPos._Concepto = "poblacion";
            this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPos._CrearManteSiCodigoNoExiste = true;
            this.txtCodPos._Database = "gestion";
            this.txtCodPos._DescripcionError = "";
            this.txtCodPos._DescripcionOpcional = null;
            this.txtCodPos._EditMode = false;
            this.txtCodPos._EsOpcionalConfigUser = false;
            this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos._Len = ((short)(10));
            this.txtCodPos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPos._ListaTodosCodigos")));
            this.txtCodPos._Mante = "codpos";
            this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPos._Mostrar_Mensaje = true;
            this.txtCodPos._Nombre = "poblacion";
            this.txtCodPos._PermitirConfigUser = true;
            this.txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPos._Tabla = "codpos";
            this.txtCodPos._TextBoxFixedWidth = 0;
            this.txtCodPos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPos._UsuarioPermiteConfigUser = false;
            this.txtCodPos._Valor_Vacio = true;
            this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos.Location = new System.Drawing.Point(117, 76);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(608, 25);
            this.txtCodPos.TabIndex = 2;
            // 
            // ewlabelPais
            // 
            this.ewlabelPais._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPais.AutoSize = true;
            this.ewlabelPais.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPais.Location = new System.Drawing.Point(19, 309);
            this.ewlabelPais.Name = "ewlabelPais";
            this.ewlabelPais.Size = new System.Drawing.Size(38, 16);
            this.ewlabelPais.TabIndex = 48;
            this.ewlabelPais.Text = "País:";
            // 
            // txtPaises
            // 
            this.txtPaises._Alto_Despleg_Combo = 106;
            this.txtPaises._Ancho_Despleg_Combo = 197;
            this.txtPaises._AnchoCombo = 0;
            this.txtPaises._Autoload_Mante_FirstValue = false;
            this.txtPaises._Browser_Campo_Predet = "NOMBRE";
            this.txtPaises._Browser_Campos = "CODIGO,NOMBRE";
            this.txtPaises._Browser_Clave = "CODIGO";
            this.txtPaises._Browser_Database = "COMUNES";
            this.txtPaises._Browser_Tabla = "PAISES";
            this.txtPaises._Browser_Titulo = "Listado de paises";
            this.txtPaises._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPaises._CaracterAncho = ' ';
            this.txtPaises._Clave = "CODIGO";
            this.txtPaises._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPaises._CrearManteSiCodigoNoExiste = true;
            this.txtPaises._Database = "COMUNES";
            this.txtPaises._DescripcionError = "";
            this.txtPaises._DescripcionOpcional = null;
            this.txtPaises._EditMode = false;
            this.txtPaises._EsOpcionalConfigUser = false;
            this.txtPaises._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises._Len = ((short)(3));
            this.txtPaises._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPaises._ListaTodosCodigos")));
            this.txtPaises._Mante = "PAISES";
            this.txtPaises._Mensaje_No_Existe = "El código de país no existe";
            this.txtPaises._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPaises._Mostrar_Mensaje = true;
            this.txtPaises._Nombre = "NOMBRE";
            this.txtPaises._PermitirConfigUser = true;
            this.txtPaises._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPaises._Relleno = '0';
            this.txtPaises._Tabla = "PAISES";
            this.txtPaises._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPaises._UsuarioPermiteConfigUser = false;
            this.txtPaises._Valor_Vacio = true;
            this.txtPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises.Location = new System.Drawing.Point(117, 306);
            this.txtPaises.Margin = new System.Windows.Forms.Padding(2);
            this.txtPaises.Name = "txtPaises";
            this.txtPaises.Size = new System.Drawing.Size(296, 25);
            this.txtPaises.TabIndex = 11;
            // 
            // ewTxtCIF
            // 
            this.ewTxtCIF._CanChangeStyle = false;
            this.ewTxtCIF._DescripcionError = "";
            this.ewTxtCIF._DescripcionOpcional = null;
            this.ewTxtCIF._EditMode = false;
            this.ewTxtCIF._ErrorValidation = false;
            this.ewTxtCIF._EsOpcionalConfigUser = false;
            this.ewTxtCIF._NoMostrarTecladoTactil = false;
            this.ewTxtCIF._PasswordChar = '\0';
            this.ewTxtCIF._PermitirConfigUser = true;
            this.ewTxtCIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtCIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtCIF._SoloNumeros = false;
            this.ewTxtCIF._Tactil_Teclat_Numeric = false;
            this.ewTxtCIF._Tooltip = "";
            this.ewTxtCIF._UsuarioPermiteConfigUser = false;
            this.ewTxtCIF._Validacion = true;
            this.ewTxtCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtCIF.Location = new System.Drawing.Point(117, 10);
            this.ewTxtCIF.Name = "ewTxtCIF";
            this.ewTxtCIF.Size = new System.Drawing.Size(247, 24);
            this.ewTxtCIF.TabIndex = 0;
            // 
            // ewlabelMovil
            // 
            this.ewlabelMovil._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelMovil.AutoSize = true;
            this.ewlabelMovil.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelMovil.Location = new System.Drawing.Point(306, 211);
            this.ewlabelMovil.Name = "ewlabelMovil";
            this.ewlabelMovil.Size = new System.Drawing.Size(41, 16);
            this.ewlabelMovil.TabIndex = 40;
            this.ewlabelMovil.Text = "Móvil:";
            // 
            // ewtextboxMovil
            // 
            this.ewtextboxMovil._CanChangeStyle = false;
            this.ewtextboxMovil._DescripcionError = "";
            this.ewtextboxMovil._DescripcionOpcional = null;
            this.ewtextboxMovil._EditMode = false;
            this.ewtextboxMovil._ErrorValidation = false;
            this.ewtextboxMovil._EsOpcionalConfigUser = false;
            this.ewtextboxMovil._NoMostrarTecladoTactil = false;
            this.ewtextboxMovil._PasswordChar = '\0';
            this.ewtextboxMovil._PermitirConfigUser = true;
            this.ewtextboxMovil._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxMovil._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxMovil._SoloNumeros = false;
            this.ewtextboxMovil._Tactil_Teclat_Numeric = false;
            this.ewtextboxMovil._Tooltip = "";
            this.ewtextboxMovil._UsuarioPermiteConfigUser = false;
            this.ewtextboxMovil.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxMovil.Location = new System.Drawing.Point(353, 208);
            this.ewtextboxMovil.Name = "ewtextboxMovil";
            this.ewtextboxMovil.Size = new System.Drawing.Size(141, 22);
            this.ewtextboxMovil.TabIndex = 7;
            // 
            // ewlabelFax
            // 
            this.ewlabelFax._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFax.AutoSize = true;
            this.ewlabelFax.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelFax.Location = new System.Drawing.Point(539, 211);
            this.ewlabelFax.Name = "ewlabelFax";
            this.ewlabelFax.Size = new System.Drawing.Size(34, 16);
            this.ewlabelFax.TabIndex = 44;
            this.ewlabelFax.Text = "Fax:";
            // 
            // ewtextboxFax
            // 
            this.ewtextboxFax._CanChangeStyle = false;
            this.ewtextboxFax._DescripcionError = "";
            this.ewtextboxFax._DescripcionOpcional = null;
            this.ewtextboxFax._EditMode = false;
            this.ewtextboxFax._ErrorValidation = false;
            this.ewtextboxFax._EsOpcionalConfigUser = false;
            this.ewtextboxFax._NoMostrarTecladoTactil = false;
            this.ewtextboxFax._PasswordChar = '\0';
            this.ewtextboxFax._PermitirConfigUser = true;
            this.ewtextboxFax._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxFax._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxFax._SoloNumeros = false;
            this.ewtextboxFax._Tactil_Teclat_Numeric = false;
            this.ewtextboxFax._Tooltip = "";
            this.ewtextboxFax._UsuarioPermiteConfigUser = false;
            this.ewtextboxFax.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxFax.Location = new System.Drawing.Point(583, 208);
            this.ewtextboxFax.Name = "ewtextboxFax";
            this.ewtextboxFax.Size = new System.Drawing.Size(141, 22);
            this.ewtextboxFax.TabIndex = 8;
            // 
            // ewlabelTelefono
            // 
            this.ewlabelTelefono._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTelefono.AutoSize = true;
            this.ewlabelTelefono.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelTelefono.Location = new System.Drawing.Point(19, 211);
            this.ewlabelTelefono.Name = "ewlabelTelefono";
            this.ewlabelTelefono.Size = new System.Drawing.Size(59, 16);
            this.ewlabelTelefono.TabIndex = 37;
            this.ewlabelTelefono.Text = "Teléfono:";
            // 
            // ewtextboxTelefono
            // 
            this.ewtextboxTelefono._CanChangeStyle = false;
            this.ewtextboxTelefono._DescripcionError = "";
            this.ewtextboxTelefono._DescripcionOpcional = null;
            this.ewtextboxTelefono._EditMode = false;
            this.ewtextboxTelefono._ErrorValidation = false;
            this.ewtextboxTelefono._EsOpcionalConfigUser = false;
            this.ewtextboxTelefono._NoMostrarTecladoTactil = false;
            this.ewtextboxTelefono._PasswordChar = '\0';
            this.ewtextboxTelefono._PermitirConfigUser = true;
            this.ewtextboxTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxTelefono._SoloNumeros = false;
            this.ewtextboxTelefono._Tactil_Teclat_Numeric = false;
            this.ewtextboxTelefono._Tooltip = "";
            this.ewtextboxTelefono._UsuarioPermiteConfigUser = false;
            this.ewtextboxTelefono.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxTelefono.Location = new System.Drawing.Point(117, 208);
            this.ewtextboxTelefono.Name = "ewtextboxTelefono";
            this.ewtextboxTelefono.Size = new System.Drawing.Size(141, 22);
            this.ewtextboxTelefono.TabIndex = 6;
            // 
            // ewlabelDireccion
            // 
            this.ewlabelDireccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDireccion.AutoSize = true;
            this.ewlabelDireccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelDireccion.Location = new System.Drawing.Point(19, 178);
            this.ewlabelDireccion.Name = "ewlabelDireccion";
            this.ewlabelDireccion.Size = new System.Drawing.Size(66, 16);
            this.ewlabelDireccion.TabIndex = 34;
            this.ewlabelDireccion.Text = "Dirección:";
            // 
            // ewtextboxDireccion
            // 
            this.ewtextboxDireccion._CanChangeStyle = false;
            this.ewtextboxDireccion._DescripcionError = "";
            this.ewtextboxDireccion._DescripcionOpcional = null;
            this.ewtextboxDireccion._EditMode = false;
            this.ewtextboxDireccion._ErrorValidation = false;
            this.ewtextboxDireccion._EsOpcionalConfigUser = false;
            this.ewtextboxDireccion._NoMostrarTecladoTactil = false;
            this.ewtextboxDireccion._PasswordChar = '\0';
            this.ewtextboxDireccion._PermitirConfigUser = true;
            this.ewtextboxDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxDireccion._SoloNumeros = false;
            this.ewtextboxDireccion._Tactil_Teclat_Numeric = false;
            this.ewtextboxDireccion._Tooltip = "";
            this.ewtextboxDireccion._UsuarioPermiteConfigUser = false;
            this.ewtextboxDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxDireccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxDireccion.Location = new System.Drawing.Point(117, 175);
            this.ewtextboxDireccion.Name = "ewtextboxDireccion";
            this.ewtextboxDireccion.Size = new System.Drawing.Size(607, 22);
            this.ewtextboxDireccion.TabIndex = 5;
            // 
            // ewlabelProvincia
            // 
            this.ewlabelProvincia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelProvincia.AutoSize = true;
            this.ewlabelProvincia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelProvincia.Location = new System.Drawing.Point(19, 145);
            this.ewlabelProvincia.Name = "ewlabelProvincia";
            this.ewlabelProvincia.Size = new System.Drawing.Size(64, 16);
            this.ewlabelProvincia.TabIndex = 31;
            this.ewlabelProvincia.Text = "Provincia:";
            // 
            // ewtextboxProvincia
            // 
            this.ewtextboxProvincia._CanChangeStyle = false;
            this.ewtextboxProvincia._DescripcionError = "";
            this.ewtextboxProvincia._DescripcionOpcional = null;
            this.ewtextboxProvincia._EditMode = false;
            this.ewtextboxProvincia._ErrorValidation = false;
            this.ewtextboxProvincia._EsOpcionalConfigUser = false;
            this.ewtextboxProvincia._NoMostrarTecladoTactil = false;
            this.ewtextboxProvincia._PasswordChar = '\0';
            this.ewtextboxProvincia._PermitirConfigUser = true;
            this.ewtextboxProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxProvincia._SoloNumeros = false;
            this.ewtextboxProvincia._Tactil_Teclat_Numeric = false;
            this.ewtextboxProvincia._Tooltip = "";
            this.ewtextboxProvincia._UsuarioPermiteConfigUser = false;
            this.ewtextboxProvincia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxProvincia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxProvincia.Location = new System.Drawing.Point(117, 142);
            this.ewtextboxProvincia.Name = "ewtextboxProvincia";
            this.ewtextboxProvincia.Size = new System.Drawing.Size(607, 22);
            this.ewtextboxProvincia.TabIndex = 4;
            // 
            // ewlabelPoblacion
            // 
            this.ewlabelPoblacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPoblacion.AutoSize = true;
            this.ewlabelPoblacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelPoblacion.Location = new System.Drawing.Point(19, 112);
            this.ewlabelPoblacion.Name = "ewlabelPoblacion";
            this.ewlabelPoblacion.Size = new System.Drawing.Size(69, 16);
            this.ewlabelPoblacion.TabIndex = 29;
            this.ewlabelPoblacion.Text = "Población:";
            // 
            // ewlabelNombre2
            // 
            this.ewlabelNombre2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNombre2.AutoSize = true;
            this.ewlabelNombre2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelNombre2.Location = new System.Drawing.Point(19, 46);
            this.ewlabelNombre2.Name = "ewlabelNombre2";
            this.ewlabelNombre2.Size = new System.Drawing.Size(87, 16);
            this.ewlabelNombre2.TabIndex = 24;
            this.ewlabelNombre2.Text = "Razón social:";
            // 
            // ewtextboxPoblacion
            // 
            this.ewtextboxPoblacion._CanChangeStyle = false;
            this.ewtextboxPoblacion._DescripcionError = "";
            this.ewtextboxPoblacion._DescripcionOpcional = null;
            this.ewtextboxPoblacion._EditMode = false;
            this.ewtextboxPoblacion._ErrorValidation = false;
            this.ewtextboxPoblacion._EsOpcionalConfigUser = false;
            this.ewtextboxPoblacion._NoMostrarTecladoTactil = false;
            this.ewtextboxPoblacion._PasswordChar = '\0';
            this.ewtextboxPoblacion._PermitirConfigUser = true;
            this.ewtextboxPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxPoblacion._SoloNumeros = false;
            this.ewtextboxPoblacion._Tactil_Teclat_Numeric = false;
            this.ewtextboxPoblacion._Tooltip = "";
            this.ewtextboxPoblacion._UsuarioPermiteConfigUser = false;
            this.ewtextboxPoblacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxPoblacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxPoblacion.Location = new System.Drawing.Point(117, 109);
            this.ewtextboxPoblacion.Name = "ewtextboxPoblacion";
            this.ewtextboxPoblacion.Size = new System.Drawing.Size(607, 22);
            this.ewtextboxPoblacion.TabIndex = 3;
            // 
            // ewtextboxNombre2
            // 
            this.ewtextboxNombre2._CanChangeStyle = false;
            this.ewtextboxNombre2._DescripcionError = "";
            this.ewtextboxNombre2._DescripcionOpcional = null;
            this.ewtextboxNombre2._EditMode = false;
            this.ewtextboxNombre2._ErrorValidation = false;
            this.ewtextboxNombre2._EsOpcionalConfigUser = false;
            this.ewtextboxNombre2._NoMostrarTecladoTactil = false;
            this.ewtextboxNombre2._PasswordChar = '\0';
            this.ewtextboxNombre2._PermitirConfigUser = true;
            this.ewtextboxNombre2._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre2._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre2._SoloNumeros = false;
            this.ewtextboxNombre2._Tactil_Teclat_Numeric = false;
            this.ewtextboxNombre2._Tooltip = "";
            this.ewtextboxNombre2._UsuarioPermiteConfigUser = false;
            this.ewtextboxNombre2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxNombre2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxNombre2.Location = new System.Drawing.Point(117, 43);
            this.ewtextboxNombre2.Name = "ewtextboxNombre2";
            this.ewtextboxNombre2.Size = new System.Drawing.Size(607, 22);
            this.ewtextboxNombre2.TabIndex = 1;
            // 
            // EmpresaPaginaGeneralDatosGenerales
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelDatosGenerales);
            this.MinimumSize = new System.Drawing.Size(758, 415);
            this.Name = "EmpresaPaginaGeneralDatosGenerales";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(758, 511);
            this.ewpanelDatosGenerales.ResumeLayout(false);
            this.ewpanelDatosGenerales.PerformLayout();
            this.ewpanelFormaJuridica.ResumeLayout(false);
            this.ewpanelFormaJuridica.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewPanelEmpresaStock.ResumeLayout(false);
            this.ewPanelEmpresaStock.PerformLayout();
            this.ewPanelPeriodo.ResumeLayout(false);
            this.ewPanelPeriodo.PerformLayout();
            this._oPanelWeb.ResumeLayout(false);
            this._oPanelMail.ResumeLayout(false);
            this._oPanelMail.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }
}
