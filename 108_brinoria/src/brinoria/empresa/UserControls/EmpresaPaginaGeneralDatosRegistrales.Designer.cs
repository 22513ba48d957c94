using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaGeneralDatosRegistrales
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
            this.ewpanelDatosRegistrales = new ewpanel();
            this.ewPanelTituloDatosRegistralesDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosRegistralesDatos = new ewpanel();
            this.ewtxtIrus = new ewtextbox();
            this.ewlblIrus = new ewlabel();
            this.ewtxtCodRegistro = new ewtextboxModelos();
            this.ewtxtNumeroTomo = new ewtextbox();
            this.ewtxtTipoRegPublico = new ewtextbox();
            this.ewtxtOtros = new ewtextbox();
            this.ewlblNumeroTomo = new ewlabel();
            this.ewlblOtros = new ewlabel();
            this.ewLblTipoRegPublico = new ewlabel();
            this.ewlblNumHoja = new ewlabel();
            this.ewtxtRegMercantil = new ewtextbox();
            this.ewtxtNumHoja = new ewtextbox();
            this.ewlblRegMercantil = new ewlabel();
            this.ewlblNumFolio = new ewlabel();
            this.ewlblCodRegistro = new ewlabel();
            this.ewtxtNumFolio = new ewtextbox();
            this.ewtxtNumLibro = new ewtextbox();
            this.ewlblNumSeccion = new ewlabel();
            this.ewlblNumLibro = new ewlabel();
            this.ewtxtNumSeccion = new ewtextbox();
            this.ewPanelTituloRutaLegalizacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelRutaLegalizacion = new ewpanel();
            this.ewlabelDireccion = new ewlabel();
            this.txtRutaLegaLibros = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewToolTipGeneral = new ewToolTip();
            this.ewpanelDatosRegistrales.SuspendLayout();
            this.ewPanelTituloDatosRegistralesDatos.SuspendLayout();
            this.ewpanelDatosRegistralesDatos.SuspendLayout();
            this.ewPanelTituloRutaLegalizacion.SuspendLayout();
            this.ewpanelRutaLegalizacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelDatosRegistrales
            // 
            this.ewpanelDatosRegistrales.Controls.Add(this.ewPanelTituloDatosRegistralesDatos);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewpanelDatosRegistralesDatos);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewPanelTituloRutaLegalizacion);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewpanelRutaLegalizacion);
            this.ewpanelDatosRegistrales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatosRegistrales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosRegistrales.Location = new System.Drawing.Point(3, 3);
            this.ewpanelDatosRegistrales.Name = "ewpanelDatosRegistrales";
            this.ewpanelDatosRegistrales.Size = new System.Drawing.Size(1005, 409);
            this.ewpanelDatosRegistrales.TabIndex = 0;
            // 
            // ewPanelTituloDatosRegistralesDatos
            // 
            this.ewPanelTituloDatosRegistralesDatos._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosRegistralesDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosRegistralesDatos._Panel.Name = "_Panel";
            this.ewPanelTituloDatosRegistralesDatos._Panel.Size = new System.Drawing.Size(975, 24);
            this.ewPanelTituloDatosRegistralesDatos._Panel.TabIndex = 1;
            this.ewPanelTituloDatosRegistralesDatos._Titulo = "Datos registrales de la empresa";
            this.ewPanelTituloDatosRegistralesDatos.AllowDrop = true;
            this.ewPanelTituloDatosRegistralesDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosRegistralesDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosRegistralesDatos.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosRegistralesDatos.Location = new System.Drawing.Point(10, 7);
            this.ewPanelTituloDatosRegistralesDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosRegistralesDatos.Name = "ewPanelTituloDatosRegistralesDatos";
            this.ewPanelTituloDatosRegistralesDatos.Size = new System.Drawing.Size(975, 24);
            this.ewPanelTituloDatosRegistralesDatos.TabIndex = 67;
            this.ewPanelTituloDatosRegistralesDatos.TabStop = false;
            // 
            // ewpanelDatosRegistralesDatos
            // 
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtIrus);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblIrus);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtCodRegistro);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtNumeroTomo);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtTipoRegPublico);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtOtros);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblNumeroTomo);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblOtros);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewLblTipoRegPublico);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblNumHoja);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtRegMercantil);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtNumHoja);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblRegMercantil);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblNumFolio);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblCodRegistro);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtNumFolio);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtNumLibro);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblNumSeccion);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewlblNumLibro);
            this.ewpanelDatosRegistralesDatos.Controls.Add(this.ewtxtNumSeccion);
            this.ewpanelDatosRegistralesDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosRegistralesDatos.Location = new System.Drawing.Point(11, 36);
            this.ewpanelDatosRegistralesDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatosRegistralesDatos.Name = "ewpanelDatosRegistralesDatos";
            this.ewpanelDatosRegistralesDatos.Size = new System.Drawing.Size(974, 165);
            this.ewpanelDatosRegistralesDatos.TabIndex = 0;
            this.ewpanelDatosRegistralesDatos.TabStop = true;
            // 
            // ewtxtIrus
            // 
            this.ewtxtIrus._CanChangeStyle = false;
            this.ewtxtIrus._DescripcionError = "";
            this.ewtxtIrus._DescripcionOpcional = null;
            this.ewtxtIrus._EditMode = false;
            this.ewtxtIrus._ErrorValidation = false;
            this.ewtxtIrus._EsOpcionalConfigUser = false;
            this.ewtxtIrus._NoMostrarTecladoTactil = false;
            this.ewtxtIrus._PasswordChar = '\0';
            this.ewtxtIrus._PermitirConfigUser = true;
            this.ewtxtIrus._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtIrus._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtIrus._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtIrus._SoloNumeros = false;
            this.ewtxtIrus._Tactil_Teclat_Numeric = false;
            this.ewtxtIrus._Tooltip = "";
            this.ewtxtIrus._UsuarioPermiteConfigUser = false;
            this.ewtxtIrus.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtIrus.Location = new System.Drawing.Point(323, 55);
            this.ewtxtIrus.MaxLength = 13;
            this.ewtxtIrus.Name = "ewtxtIrus";
            this.ewtxtIrus.Size = new System.Drawing.Size(356, 25);
            this.ewtxtIrus.TabIndex = 6;
            this.ewtxtIrus.Enter += new System.EventHandler(this.ewtxtIrus_Enter);
            // 
            // ewlblIrus
            // 
            this.ewlblIrus._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblIrus.AutoSize = true;
            this.ewlblIrus.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblIrus.Location = new System.Drawing.Point(17, 57);
            this.ewlblIrus.Name = "ewlblIrus";
            this.ewlblIrus.Size = new System.Drawing.Size(300, 17);
            this.ewlblIrus.TabIndex = 65;
            this.ewlblIrus.Text = "IRUS (Identificador registral único de la sociedad):";
            // 
            // ewtxtCodRegistro
            // 
            this.ewtxtCodRegistro._CanChangeStyle = false;
            this.ewtxtCodRegistro._DescripcionError = "";
            this.ewtxtCodRegistro._DescripcionOpcional = null;
            this.ewtxtCodRegistro._EditMode = false;
            this.ewtxtCodRegistro._ErrorValidation = false;
            this.ewtxtCodRegistro._EsOpcionalConfigUser = false;
            this.ewtxtCodRegistro._NoMostrarTecladoTactil = false;
            this.ewtxtCodRegistro._PasswordChar = '\0';
            this.ewtxtCodRegistro._PermitirConfigUser = true;
            this.ewtxtCodRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCodRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCodRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCodRegistro._SoloNumeros = false;
            this.ewtxtCodRegistro._Tactil_Teclat_Numeric = false;
            this.ewtxtCodRegistro._Tooltip = "";
            this.ewtxtCodRegistro._UsuarioPermiteConfigUser = false;
            this.ewtxtCodRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtCodRegistro.Location = new System.Drawing.Point(158, 13);
            this.ewtxtCodRegistro.MaxLength = 5;
            this.ewtxtCodRegistro.Name = "ewtxtCodRegistro";
            this.ewtxtCodRegistro.Size = new System.Drawing.Size(73, 25);
            this.ewtxtCodRegistro.TabIndex = 0;
            // 
            // ewtxtNumeroTomo
            // 
            this.ewtxtNumeroTomo._CanChangeStyle = false;
            this.ewtxtNumeroTomo._DescripcionError = "";
            this.ewtxtNumeroTomo._DescripcionOpcional = null;
            this.ewtxtNumeroTomo._EditMode = false;
            this.ewtxtNumeroTomo._ErrorValidation = false;
            this.ewtxtNumeroTomo._EsOpcionalConfigUser = false;
            this.ewtxtNumeroTomo._NoMostrarTecladoTactil = false;
            this.ewtxtNumeroTomo._PasswordChar = '\0';
            this.ewtxtNumeroTomo._PermitirConfigUser = true;
            this.ewtxtNumeroTomo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumeroTomo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumeroTomo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumeroTomo._SoloNumeros = false;
            this.ewtxtNumeroTomo._Tactil_Teclat_Numeric = false;
            this.ewtxtNumeroTomo._Tooltip = "";
            this.ewtxtNumeroTomo._UsuarioPermiteConfigUser = false;
            this.ewtxtNumeroTomo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumeroTomo.Location = new System.Drawing.Point(310, 13);
            this.ewtxtNumeroTomo.MaxLength = 6;
            this.ewtxtNumeroTomo.Name = "ewtxtNumeroTomo";
            this.ewtxtNumeroTomo.Size = new System.Drawing.Size(56, 25);
            this.ewtxtNumeroTomo.TabIndex = 1;
            // 
            // ewtxtTipoRegPublico
            // 
            this.ewtxtTipoRegPublico._CanChangeStyle = false;
            this.ewtxtTipoRegPublico._DescripcionError = "";
            this.ewtxtTipoRegPublico._DescripcionOpcional = null;
            this.ewtxtTipoRegPublico._EditMode = false;
            this.ewtxtTipoRegPublico._ErrorValidation = false;
            this.ewtxtTipoRegPublico._EsOpcionalConfigUser = false;
            this.ewtxtTipoRegPublico._NoMostrarTecladoTactil = false;
            this.ewtxtTipoRegPublico._PasswordChar = '\0';
            this.ewtxtTipoRegPublico._PermitirConfigUser = true;
            this.ewtxtTipoRegPublico._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTipoRegPublico._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTipoRegPublico._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTipoRegPublico._SoloNumeros = false;
            this.ewtxtTipoRegPublico._Tactil_Teclat_Numeric = false;
            this.ewtxtTipoRegPublico._Tooltip = "";
            this.ewtxtTipoRegPublico._UsuarioPermiteConfigUser = false;
            this.ewtxtTipoRegPublico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTipoRegPublico.Location = new System.Drawing.Point(158, 95);
            this.ewtxtTipoRegPublico.MaxLength = 32;
            this.ewtxtTipoRegPublico.Name = "ewtxtTipoRegPublico";
            this.ewtxtTipoRegPublico.Size = new System.Drawing.Size(356, 25);
            this.ewtxtTipoRegPublico.TabIndex = 7;
            // 
            // ewtxtOtros
            // 
            this.ewtxtOtros._CanChangeStyle = false;
            this.ewtxtOtros._DescripcionError = "";
            this.ewtxtOtros._DescripcionOpcional = null;
            this.ewtxtOtros._EditMode = false;
            this.ewtxtOtros._ErrorValidation = false;
            this.ewtxtOtros._EsOpcionalConfigUser = false;
            this.ewtxtOtros._NoMostrarTecladoTactil = false;
            this.ewtxtOtros._PasswordChar = '\0';
            this.ewtxtOtros._PermitirConfigUser = true;
            this.ewtxtOtros._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtOtros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtOtros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtOtros._SoloNumeros = false;
            this.ewtxtOtros._Tactil_Teclat_Numeric = false;
            this.ewtxtOtros._Tooltip = "";
            this.ewtxtOtros._UsuarioPermiteConfigUser = false;
            this.ewtxtOtros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtOtros.Location = new System.Drawing.Point(591, 95);
            this.ewtxtOtros.MaxLength = 32;
            this.ewtxtOtros.Name = "ewtxtOtros";
            this.ewtxtOtros.Size = new System.Drawing.Size(358, 25);
            this.ewtxtOtros.TabIndex = 8;
            // 
            // ewlblNumeroTomo
            // 
            this.ewlblNumeroTomo._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblNumeroTomo.AutoSize = true;
            this.ewlblNumeroTomo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumeroTomo.Location = new System.Drawing.Point(247, 16);
            this.ewlblNumeroTomo.Name = "ewlblNumeroTomo";
            this.ewlblNumeroTomo.Size = new System.Drawing.Size(62, 17);
            this.ewlblNumeroTomo.TabIndex = 24;
            this.ewlblNumeroTomo.Text = "Nº tomo:";
            // 
            // ewlblOtros
            // 
            this.ewlblOtros._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblOtros.AutoSize = true;
            this.ewlblOtros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblOtros.Location = new System.Drawing.Point(541, 98);
            this.ewlblOtros.Name = "ewlblOtros";
            this.ewlblOtros.Size = new System.Drawing.Size(44, 17);
            this.ewlblOtros.TabIndex = 64;
            this.ewlblOtros.Text = "Otros:";
            // 
            // ewLblTipoRegPublico
            // 
            this.ewLblTipoRegPublico._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLblTipoRegPublico.AutoSize = true;
            this.ewLblTipoRegPublico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblTipoRegPublico.Location = new System.Drawing.Point(17, 98);
            this.ewLblTipoRegPublico.Name = "ewLblTipoRegPublico";
            this.ewLblTipoRegPublico.Size = new System.Drawing.Size(134, 17);
            this.ewLblTipoRegPublico.TabIndex = 29;
            this.ewLblTipoRegPublico.Text = "Tipo registro público:";
            // 
            // ewlblNumHoja
            // 
            this.ewlblNumHoja._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblNumHoja.AutoSize = true;
            this.ewlblNumHoja.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumHoja.Location = new System.Drawing.Point(798, 16);
            this.ewlblNumHoja.Name = "ewlblNumHoja";
            this.ewlblNumHoja.Size = new System.Drawing.Size(56, 17);
            this.ewlblNumHoja.TabIndex = 62;
            this.ewlblNumHoja.Text = "Nº hoja:";
            // 
            // ewtxtRegMercantil
            // 
            this.ewtxtRegMercantil._CanChangeStyle = false;
            this.ewtxtRegMercantil._DescripcionError = "";
            this.ewtxtRegMercantil._DescripcionOpcional = null;
            this.ewtxtRegMercantil._EditMode = false;
            this.ewtxtRegMercantil._ErrorValidation = false;
            this.ewtxtRegMercantil._EsOpcionalConfigUser = false;
            this.ewtxtRegMercantil._NoMostrarTecladoTactil = false;
            this.ewtxtRegMercantil._PasswordChar = '\0';
            this.ewtxtRegMercantil._PermitirConfigUser = true;
            this.ewtxtRegMercantil._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtRegMercantil._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtRegMercantil._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtRegMercantil._SoloNumeros = false;
            this.ewtxtRegMercantil._Tactil_Teclat_Numeric = false;
            this.ewtxtRegMercantil._Tooltip = "";
            this.ewtxtRegMercantil._UsuarioPermiteConfigUser = false;
            this.ewtxtRegMercantil.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtRegMercantil.Location = new System.Drawing.Point(158, 135);
            this.ewtxtRegMercantil.MaxLength = 32;
            this.ewtxtRegMercantil.Name = "ewtxtRegMercantil";
            this.ewtxtRegMercantil.Size = new System.Drawing.Size(356, 25);
            this.ewtxtRegMercantil.TabIndex = 9;
            // 
            // ewtxtNumHoja
            // 
            this.ewtxtNumHoja._CanChangeStyle = false;
            this.ewtxtNumHoja._DescripcionError = "";
            this.ewtxtNumHoja._DescripcionOpcional = null;
            this.ewtxtNumHoja._EditMode = false;
            this.ewtxtNumHoja._ErrorValidation = false;
            this.ewtxtNumHoja._EsOpcionalConfigUser = false;
            this.ewtxtNumHoja._NoMostrarTecladoTactil = false;
            this.ewtxtNumHoja._PasswordChar = '\0';
            this.ewtxtNumHoja._PermitirConfigUser = true;
            this.ewtxtNumHoja._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumHoja._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumHoja._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumHoja._SoloNumeros = false;
            this.ewtxtNumHoja._Tactil_Teclat_Numeric = false;
            this.ewtxtNumHoja._Tooltip = "";
            this.ewtxtNumHoja._UsuarioPermiteConfigUser = false;
            this.ewtxtNumHoja.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumHoja.Location = new System.Drawing.Point(856, 13);
            this.ewtxtNumHoja.MaxLength = 10;
            this.ewtxtNumHoja.Name = "ewtxtNumHoja";
            this.ewtxtNumHoja.Size = new System.Drawing.Size(93, 25);
            this.ewtxtNumHoja.TabIndex = 5;
            // 
            // ewlblRegMercantil
            // 
            this.ewlblRegMercantil._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblRegMercantil.AutoSize = true;
            this.ewlblRegMercantil.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblRegMercantil.Location = new System.Drawing.Point(17, 138);
            this.ewlblRegMercantil.Name = "ewlblRegMercantil";
            this.ewlblRegMercantil.Size = new System.Drawing.Size(136, 17);
            this.ewlblRegMercantil.TabIndex = 31;
            this.ewlblRegMercantil.Text = "Registro mercantil de:";
            // 
            // ewlblNumFolio
            // 
            this.ewlblNumFolio._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblNumFolio.AutoSize = true;
            this.ewlblNumFolio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumFolio.Location = new System.Drawing.Point(663, 16);
            this.ewlblNumFolio.Name = "ewlblNumFolio";
            this.ewlblNumFolio.Size = new System.Drawing.Size(57, 17);
            this.ewlblNumFolio.TabIndex = 60;
            this.ewlblNumFolio.Text = "Nº folio:";
            // 
            // ewlblCodRegistro
            // 
            this.ewlblCodRegistro._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblCodRegistro.AutoSize = true;
            this.ewlblCodRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCodRegistro.Location = new System.Drawing.Point(17, 16);
            this.ewlblCodRegistro.Name = "ewlblCodRegistro";
            this.ewlblCodRegistro.Size = new System.Drawing.Size(126, 17);
            this.ewlblCodRegistro.TabIndex = 23;
            this.ewlblCodRegistro.Text = "Código del registro:";
            // 
            // ewtxtNumFolio
            // 
            this.ewtxtNumFolio._CanChangeStyle = false;
            this.ewtxtNumFolio._DescripcionError = "";
            this.ewtxtNumFolio._DescripcionOpcional = null;
            this.ewtxtNumFolio._EditMode = false;
            this.ewtxtNumFolio._ErrorValidation = false;
            this.ewtxtNumFolio._EsOpcionalConfigUser = false;
            this.ewtxtNumFolio._NoMostrarTecladoTactil = false;
            this.ewtxtNumFolio._PasswordChar = '\0';
            this.ewtxtNumFolio._PermitirConfigUser = true;
            this.ewtxtNumFolio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumFolio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumFolio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumFolio._SoloNumeros = false;
            this.ewtxtNumFolio._Tactil_Teclat_Numeric = false;
            this.ewtxtNumFolio._Tooltip = "";
            this.ewtxtNumFolio._UsuarioPermiteConfigUser = false;
            this.ewtxtNumFolio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumFolio.Location = new System.Drawing.Point(721, 13);
            this.ewtxtNumFolio.MaxLength = 6;
            this.ewtxtNumFolio.Name = "ewtxtNumFolio";
            this.ewtxtNumFolio.Size = new System.Drawing.Size(56, 25);
            this.ewtxtNumFolio.TabIndex = 4;
            // 
            // ewtxtNumLibro
            // 
            this.ewtxtNumLibro._CanChangeStyle = false;
            this.ewtxtNumLibro._DescripcionError = "";
            this.ewtxtNumLibro._DescripcionOpcional = null;
            this.ewtxtNumLibro._EditMode = false;
            this.ewtxtNumLibro._ErrorValidation = false;
            this.ewtxtNumLibro._EsOpcionalConfigUser = false;
            this.ewtxtNumLibro._NoMostrarTecladoTactil = false;
            this.ewtxtNumLibro._PasswordChar = '\0';
            this.ewtxtNumLibro._PermitirConfigUser = true;
            this.ewtxtNumLibro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumLibro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumLibro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumLibro._SoloNumeros = false;
            this.ewtxtNumLibro._Tactil_Teclat_Numeric = false;
            this.ewtxtNumLibro._Tooltip = "";
            this.ewtxtNumLibro._UsuarioPermiteConfigUser = false;
            this.ewtxtNumLibro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumLibro.Location = new System.Drawing.Point(440, 13);
            this.ewtxtNumLibro.MaxLength = 6;
            this.ewtxtNumLibro.Name = "ewtxtNumLibro";
            this.ewtxtNumLibro.Size = new System.Drawing.Size(56, 25);
            this.ewtxtNumLibro.TabIndex = 2;
            // 
            // ewlblNumSeccion
            // 
            this.ewlblNumSeccion._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblNumSeccion.AutoSize = true;
            this.ewlblNumSeccion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumSeccion.Location = new System.Drawing.Point(514, 16);
            this.ewlblNumSeccion.Name = "ewlblNumSeccion";
            this.ewlblNumSeccion.Size = new System.Drawing.Size(74, 17);
            this.ewlblNumSeccion.TabIndex = 58;
            this.ewlblNumSeccion.Text = "Nº sección:";
            // 
            // ewlblNumLibro
            // 
            this.ewlblNumLibro._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblNumLibro.AutoSize = true;
            this.ewlblNumLibro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumLibro.Location = new System.Drawing.Point(381, 16);
            this.ewlblNumLibro.Name = "ewlblNumLibro";
            this.ewlblNumLibro.Size = new System.Drawing.Size(58, 17);
            this.ewlblNumLibro.TabIndex = 56;
            this.ewlblNumLibro.Text = "Nº libro:";
            // 
            // ewtxtNumSeccion
            // 
            this.ewtxtNumSeccion._CanChangeStyle = false;
            this.ewtxtNumSeccion._DescripcionError = "";
            this.ewtxtNumSeccion._DescripcionOpcional = null;
            this.ewtxtNumSeccion._EditMode = false;
            this.ewtxtNumSeccion._ErrorValidation = false;
            this.ewtxtNumSeccion._EsOpcionalConfigUser = false;
            this.ewtxtNumSeccion._NoMostrarTecladoTactil = false;
            this.ewtxtNumSeccion._PasswordChar = '\0';
            this.ewtxtNumSeccion._PermitirConfigUser = true;
            this.ewtxtNumSeccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumSeccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumSeccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumSeccion._SoloNumeros = false;
            this.ewtxtNumSeccion._Tactil_Teclat_Numeric = false;
            this.ewtxtNumSeccion._Tooltip = "";
            this.ewtxtNumSeccion._UsuarioPermiteConfigUser = false;
            this.ewtxtNumSeccion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumSeccion.Location = new System.Drawing.Point(591, 13);
            this.ewtxtNumSeccion.MaxLength = 6;
            this.ewtxtNumSeccion.Name = "ewtxtNumSeccion";
            this.ewtxtNumSeccion.Size = new System.Drawing.Size(56, 25);
            this.ewtxtNumSeccion.TabIndex = 3;
            // 
            // ewPanelTituloRutaLegalizacion
            // 
            this.ewPanelTituloRutaLegalizacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloRutaLegalizacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRutaLegalizacion._Panel.Name = "_Panel";
            this.ewPanelTituloRutaLegalizacion._Panel.Size = new System.Drawing.Size(912, 9);
            this.ewPanelTituloRutaLegalizacion._Panel.TabIndex = 1;
            this.ewPanelTituloRutaLegalizacion._Titulo = "Ruta para legalización de libros en el registro mercantil";
            this.ewPanelTituloRutaLegalizacion.AllowDrop = true;
            this.ewPanelTituloRutaLegalizacion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloRutaLegalizacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRutaLegalizacion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRutaLegalizacion.Location = new System.Drawing.Point(11, 206);
            this.ewPanelTituloRutaLegalizacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRutaLegalizacion.Name = "ewPanelTituloRutaLegalizacion";
            this.ewPanelTituloRutaLegalizacion.Size = new System.Drawing.Size(974, 24);
            this.ewPanelTituloRutaLegalizacion.TabIndex = 66;
            this.ewPanelTituloRutaLegalizacion.TabStop = false;
            // 
            // ewpanelRutaLegalizacion
            // 
            this.ewpanelRutaLegalizacion.Controls.Add(this.ewlabelDireccion);
            this.ewpanelRutaLegalizacion.Controls.Add(this.txtRutaLegaLibros);
            this.ewpanelRutaLegalizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRutaLegalizacion.Location = new System.Drawing.Point(11, 235);
            this.ewpanelRutaLegalizacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRutaLegalizacion.Name = "ewpanelRutaLegalizacion";
            this.ewpanelRutaLegalizacion.Size = new System.Drawing.Size(974, 60);
            this.ewpanelRutaLegalizacion.TabIndex = 1;
            this.ewpanelRutaLegalizacion.TabStop = true;
            // 
            // ewlabelDireccion
            // 
            this.ewlabelDireccion._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelDireccion.AutoSize = true;
            this.ewlabelDireccion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelDireccion.Location = new System.Drawing.Point(13, 4);
            this.ewlabelDireccion.Name = "ewlabelDireccion";
            this.ewlabelDireccion.Size = new System.Drawing.Size(165, 17);
            this.ewlabelDireccion.TabIndex = 34;
            this.ewlabelDireccion.Text = "Ruta legalización de libros:";
            // 
            // txtRutaLegaLibros
            // 
            this.txtRutaLegaLibros._Titulo = "Ruta legalización de libros";
            this.txtRutaLegaLibros.AutoSize = true;
            this.txtRutaLegaLibros.Location = new System.Drawing.Point(14, 26);
            this.txtRutaLegaLibros.Margin = new System.Windows.Forms.Padding(0);
            this.txtRutaLegaLibros.Name = "txtRutaLegaLibros";
            this.txtRutaLegaLibros.Padding = new System.Windows.Forms.Padding(2);
            this.txtRutaLegaLibros.Size = new System.Drawing.Size(935, 30);
            this.txtRutaLegaLibros.TabIndex = 0;
            // 
            // EmpresaPaginaGeneralDatosRegistrales
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelDatosRegistrales);
            this.MinimumSize = new System.Drawing.Size(758, 415);
            this.Name = "EmpresaPaginaGeneralDatosRegistrales";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(1011, 415);
            this.ewpanelDatosRegistrales.ResumeLayout(false);
            this.ewPanelTituloDatosRegistralesDatos.ResumeLayout(false);
            this.ewpanelDatosRegistralesDatos.ResumeLayout(false);
            this.ewpanelDatosRegistralesDatos.PerformLayout();
            this.ewPanelTituloRutaLegalizacion.ResumeLayout(false);
            this.ewpanelRutaLegalizacion.ResumeLayout(false);
            this.ewpanelRutaLegalizacion.PerformLayout();
            this.ResumeLayout(false);
        }

        private ewpanel ewpanelDatosRegistrales;
        private ewlabel ewlblCodRegistro;
        private ewlabel ewlabelDireccion;
        private ewlabel ewlblRegMercantil;
        private ewtextbox ewtxtRegMercantil;
        private ewlabel ewLblTipoRegPublico;
        private ewlabel ewlblNumeroTomo;
        private ewtextbox ewtxtTipoRegPublico;
        private ewtextbox ewtxtNumeroTomo;
        private ewToolTip ewToolTipGeneral;
        private ewlabel ewlblNumLibro;
        private ewtextbox ewtxtNumLibro;
        private ewlabel ewlblNumHoja;
        private ewtextbox ewtxtNumHoja;
        private ewlabel ewlblNumFolio;
        private ewtextbox ewtxtNumFolio;
        private ewlabel ewlblNumSeccion;
        private ewtextbox ewtxtNumSeccion;
        private ewtextbox ewtxtOtros;
        private ewlabel ewlblOtros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRutaLegalizacion;
        private ewpanel ewpanelRutaLegalizacion;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtRutaLegaLibros;
        private ewpanel ewpanelDatosRegistralesDatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosRegistralesDatos;
        private ewtextboxModelos ewtxtCodRegistro;
        private ewtextbox ewtxtIrus;
        private ewlabel ewlblIrus;
    }
}
