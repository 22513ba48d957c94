using System;

namespace brinoria.formul.Forms
{
    partial class frmConsultasBrowsers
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtextboxConsulta = new brinoria.objetos.ewtextbox();
            this.ewlabelConsulta = new brinoria.objetos.ewlabel();
            this.ewbuttonComprobar = new brinoria.objetos.ewbutton();
            this.ewbuttonDB = new brinoria.objetos.ewbutton();
            this.ewbuttonTabla = new brinoria.objetos.ewbutton();
            this.ewbuttonPredeterminar = new brinoria.objetos.ewcheckbox();
            this.ewlabelClaves = new brinoria.objetos.ewlabel();
            this.ewcomboboxCamposClave = new brinoria.objetos.ewcombobox();
            this.ewtextboxCamposClave = new brinoria.objetos.ewtextbox();
            this.ewbuttonVaciarClaves = new brinoria.objetos.ewbutton();
            this.ewbuttonInsertarVariableGlobal = new brinoria.objetos.ewbutton();
            this.ewlistboxVariablesGlobales = new brinoria.objetos.ewlistbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtextboxRequiredFields = new brinoria.objetos.ewtextbox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.tpConfiguracion = new System.Windows.Forms.TabPage();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewsplitcontainer1 = new brinoria.objetos.ewsplitcontainer();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewsplitcontainer2 = new brinoria.objetos.ewsplitcontainer();
            this.ewListColumns = new brinoria.objetos.ewlistbox();
            this.ewPropertyColumns = new brinoria.objetos.ewPropertyGrid();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewGridPreview = new brinoria.objetos.ewgrid();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.ewCkTodos = new brinoria.objetos.ewcheckbox();
            this.ewBtRefresh = new brinoria.objetos.ewbutton();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.tpConfiguracion.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
            this.ewsplitcontainer1.Panel1.SuspendLayout();
            this.ewsplitcontainer1.Panel2.SuspendLayout();
            this.ewsplitcontainer1.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer2)).BeginInit();
            this.ewsplitcontainer2.Panel1.SuspendLayout();
            this.ewsplitcontainer2.Panel2.SuspendLayout();
            this.ewsplitcontainer2.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPreview)).BeginInit();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(908, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(900, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpConfiguracion);
            this.ewtcPaginas.Size = new System.Drawing.Size(908, 449);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpConfiguracion, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewpanel1);
            this.tpGeneral.Size = new System.Drawing.Size(900, 417);
            this.tpGeneral.Text = "Detalles";
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(908, 621);
            this._oToolStripContainer.Size = new System.Drawing.Size(908, 646);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(6444, 21);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(6444, 21);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(6452, 1);
            // 
            // ewtextboxConsulta
            // 
            this.ewtextboxConsulta._CanChangeStyle = false;
            this.ewtextboxConsulta._DescripcionError = "";
            this.ewtextboxConsulta._DescripcionOpcional = null;
            this.ewtextboxConsulta._EditMode = false;
            this.ewtextboxConsulta._ErrorValidation = false;
            this.ewtextboxConsulta._EsOpcionalConfigUser = false;
            this.ewtextboxConsulta._NoMostrarTecladoTactil = false;
            this.ewtextboxConsulta._PasswordChar = '\0';
            this.ewtextboxConsulta._PermitirConfigUser = true;
            this.ewtextboxConsulta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxConsulta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxConsulta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxConsulta._SoloNumeros = false;
            this.ewtextboxConsulta._Tactil_Teclat_Numeric = false;
            this.ewtextboxConsulta._Tooltip = "";
            this.ewtextboxConsulta._UsuarioPermiteConfigUser = false;
            this.ewtextboxConsulta.AcceptsReturn = true;
            this.ewtextboxConsulta.AcceptsTab = true;
            this.ewtextboxConsulta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtextboxConsulta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxConsulta.Location = new System.Drawing.Point(10, 0);
            this.ewtextboxConsulta.Multiline = true;
            this.ewtextboxConsulta.Name = "ewtextboxConsulta";
            this.ewtextboxConsulta.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtextboxConsulta.Size = new System.Drawing.Size(874, 191);
            this.ewtextboxConsulta.TabIndex = 6;
            this.ewtextboxConsulta.TextChanged += new System.EventHandler(this.ewtextboxConsulta_TextChanged);
            this.ewtextboxConsulta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ewtextboxConsulta_KeyDown);
            this.ewtextboxConsulta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ewtextboxConsulta_KeyPress);
            this.ewtextboxConsulta.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ewtextboxConsulta_KeyUp);
            // 
            // ewlabelConsulta
            // 
            this.ewlabelConsulta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelConsulta.AutoSize = true;
            this.ewlabelConsulta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelConsulta.Location = new System.Drawing.Point(12, 8);
            this.ewlabelConsulta.Name = "ewlabelConsulta";
            this.ewlabelConsulta.Size = new System.Drawing.Size(58, 17);
            this.ewlabelConsulta.TabIndex = 0;
            this.ewlabelConsulta.Text = "Consulta";
            // 
            // ewbuttonComprobar
            // 
            this.ewbuttonComprobar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonComprobar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonComprobar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonComprobar._Tooltip = "Comprobar la consulta";
            this.ewbuttonComprobar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonComprobar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonComprobar.Location = new System.Drawing.Point(787, 25);
            this.ewbuttonComprobar.Name = "ewbuttonComprobar";
            this.ewbuttonComprobar.Size = new System.Drawing.Size(97, 25);
            this.ewbuttonComprobar.TabIndex = 4;
            this.ewbuttonComprobar.Text = "Comprobar";
            this.ewbuttonComprobar.UseVisualStyleBackColor = true;
            this.ewbuttonComprobar.Click += new System.EventHandler(this.ewbuttonComprobar_Click);
            // 
            // ewbuttonDB
            // 
            this.ewbuttonDB._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonDB._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonDB._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonDB._Tooltip = "Insertar el nombre de la base de datos";
            this.ewbuttonDB.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonDB.Location = new System.Drawing.Point(12, 28);
            this.ewbuttonDB.Name = "ewbuttonDB";
            this.ewbuttonDB.Size = new System.Drawing.Size(118, 25);
            this.ewbuttonDB.TabIndex = 1;
            this.ewbuttonDB.Text = "Base datos";
            this.ewbuttonDB.UseVisualStyleBackColor = true;
            this.ewbuttonDB.Click += new System.EventHandler(this.ewbuttonDB_Click);
            // 
            // ewbuttonTabla
            // 
            this.ewbuttonTabla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonTabla._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonTabla._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonTabla._Tooltip = "Insertar el nombre de la tabla";
            this.ewbuttonTabla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonTabla.Location = new System.Drawing.Point(132, 28);
            this.ewbuttonTabla.Name = "ewbuttonTabla";
            this.ewbuttonTabla.Size = new System.Drawing.Size(118, 25);
            this.ewbuttonTabla.TabIndex = 2;
            this.ewbuttonTabla.Text = "Tabla";
            this.ewbuttonTabla.UseVisualStyleBackColor = true;
            this.ewbuttonTabla.Click += new System.EventHandler(this.ewbuttonTabla_Click);
            // 
            // ewbuttonPredeterminar
            // 
            this.ewbuttonPredeterminar._DescripcionError = "";
            this.ewbuttonPredeterminar._DescripcionOpcional = null;
            this.ewbuttonPredeterminar._EditMode = false;
            this.ewbuttonPredeterminar._EsOpcionalConfigUser = false;
            this.ewbuttonPredeterminar._GuardarEnSettings = false;
            this.ewbuttonPredeterminar._OpcionConfiguracion = "";
            this.ewbuttonPredeterminar._PermitirConfigUser = true;
            this.ewbuttonPredeterminar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonPredeterminar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonPredeterminar._UsuarioPermiteConfigUser = false;
            this.ewbuttonPredeterminar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonPredeterminar.Location = new System.Drawing.Point(10, 6);
            this.ewbuttonPredeterminar.Name = "ewbuttonPredeterminar";
            this.ewbuttonPredeterminar.Size = new System.Drawing.Size(178, 25);
            this.ewbuttonPredeterminar.TabIndex = 7;
            this.ewbuttonPredeterminar.Text = "Consulta predeterminada";
            this.ewbuttonPredeterminar.UseVisualStyleBackColor = true;
            this.ewbuttonPredeterminar.CheckedChanged += new System.EventHandler(this.ewbuttonPredeterminar_CheckedChanged);
            // 
            // ewlabelClaves
            // 
            this.ewlabelClaves._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelClaves.AutoEllipsis = true;
            this.ewlabelClaves.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelClaves.Location = new System.Drawing.Point(10, 35);
            this.ewlabelClaves.Name = "ewlabelClaves";
            this.ewlabelClaves.Size = new System.Drawing.Size(768, 18);
            this.ewlabelClaves.TabIndex = 8;
            this.ewlabelClaves.Text = "Indicar campo/s clave";
            // 
            // ewcomboboxCamposClave
            // 
            this.ewcomboboxCamposClave._DescripcionError = "";
            this.ewcomboboxCamposClave._DescripcionOpcional = null;
            this.ewcomboboxCamposClave._EditMode = false;
            this.ewcomboboxCamposClave._ErrorValidation = false;
            this.ewcomboboxCamposClave._EsOpcionalConfigUser = false;
            this.ewcomboboxCamposClave._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxCamposClave._PermitirConfigUser = true;
            this.ewcomboboxCamposClave._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxCamposClave._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxCamposClave._UsuarioPermiteConfigUser = false;
            this.ewcomboboxCamposClave.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxCamposClave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxCamposClave.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcomboboxCamposClave.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxCamposClave.FormattingEnabled = true;
            this.ewcomboboxCamposClave.Location = new System.Drawing.Point(10, 57);
            this.ewcomboboxCamposClave.Name = "ewcomboboxCamposClave";
            this.ewcomboboxCamposClave.Size = new System.Drawing.Size(183, 24);
            this.ewcomboboxCamposClave.TabIndex = 9;
            this.ewcomboboxCamposClave.DropDown += new System.EventHandler(this.ewcomboboxCamposClave_DropDown);
            this.ewcomboboxCamposClave.SelectedIndexChanged += new System.EventHandler(this.ewcomboboxCamposClave_SelectedIndexChanged);
            // 
            // ewtextboxCamposClave
            // 
            this.ewtextboxCamposClave._CanChangeStyle = false;
            this.ewtextboxCamposClave._DescripcionError = "";
            this.ewtextboxCamposClave._DescripcionOpcional = null;
            this.ewtextboxCamposClave._EditMode = false;
            this.ewtextboxCamposClave._ErrorValidation = false;
            this.ewtextboxCamposClave._EsOpcionalConfigUser = false;
            this.ewtextboxCamposClave._NoMostrarTecladoTactil = false;
            this.ewtextboxCamposClave._PasswordChar = '\0';
            this.ewtextboxCamposClave._PermitirConfigUser = true;
            this.ewtextboxCamposClave._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCamposClave._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCamposClave._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxCamposClave._SoloNumeros = false;
            this.ewtextboxCamposClave._Tactil_Teclat_Numeric = false;
            this.ewtextboxCamposClave._Tooltip = "";
            this.ewtextboxCamposClave._UsuarioPermiteConfigUser = false;
            this.ewtextboxCamposClave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxCamposClave.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxCamposClave.Location = new System.Drawing.Point(198, 58);
            this.ewtextboxCamposClave.Name = "ewtextboxCamposClave";
            this.ewtextboxCamposClave.ReadOnly = true;
            this.ewtextboxCamposClave.Size = new System.Drawing.Size(658, 22);
            this.ewtextboxCamposClave.TabIndex = 10;
            this.ewtextboxCamposClave.TextChanged += new System.EventHandler(this.ewtextboxCamposClave_TextChanged);
            // 
            // ewbuttonVaciarClaves
            // 
            this.ewbuttonVaciarClaves._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonVaciarClaves._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonVaciarClaves._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonVaciarClaves._Tooltip = "";
            this.ewbuttonVaciarClaves.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonVaciarClaves.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbuttonVaciarClaves.Location = new System.Drawing.Point(860, 57);
            this.ewbuttonVaciarClaves.Name = "ewbuttonVaciarClaves";
            this.ewbuttonVaciarClaves.Size = new System.Drawing.Size(24, 24);
            this.ewbuttonVaciarClaves.TabIndex = 11;
            this.ewbuttonVaciarClaves.Text = "ewbutton1";
            this.ewbuttonVaciarClaves.UseVisualStyleBackColor = true;
            this.ewbuttonVaciarClaves.Click += new System.EventHandler(this.ewbuttonVaciarClaves_Click);
            // 
            // ewbuttonInsertarVariableGlobal
            // 
            this.ewbuttonInsertarVariableGlobal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonInsertarVariableGlobal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonInsertarVariableGlobal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonInsertarVariableGlobal._Tooltip = "Inserta cualquiera de las variables gloabales (AltGr.+{)";
            this.ewbuttonInsertarVariableGlobal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonInsertarVariableGlobal.Location = new System.Drawing.Point(252, 28);
            this.ewbuttonInsertarVariableGlobal.Name = "ewbuttonInsertarVariableGlobal";
            this.ewbuttonInsertarVariableGlobal.Size = new System.Drawing.Size(115, 25);
            this.ewbuttonInsertarVariableGlobal.TabIndex = 3;
            this.ewbuttonInsertarVariableGlobal.Text = "Variable global";
            this.ewbuttonInsertarVariableGlobal.UseVisualStyleBackColor = true;
            this.ewbuttonInsertarVariableGlobal.Click += new System.EventHandler(this.ewbuttonInsertarVariableGlobal_Click);
            // 
            // ewlistboxVariablesGlobales
            // 
            this.ewlistboxVariablesGlobales.FormattingEnabled = true;
            this.ewlistboxVariablesGlobales.ItemHeight = 17;
            this.ewlistboxVariablesGlobales.Location = new System.Drawing.Point(252, 0);
            this.ewlistboxVariablesGlobales.Name = "ewlistboxVariablesGlobales";
            this.ewlistboxVariablesGlobales.Size = new System.Drawing.Size(153, 123);
            this.ewlistboxVariablesGlobales.TabIndex = 5;
            this.ewlistboxVariablesGlobales.Visible = false;
            this.ewlistboxVariablesGlobales.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ewlistboxVariablesGlobales_KeyDown);
            this.ewlistboxVariablesGlobales.Leave += new System.EventHandler(this.ewlistboxVariablesGlobales_Leave);
            this.ewlistboxVariablesGlobales.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ewlistboxVariablesGlobales_MouseDown);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoEllipsis = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 85);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(783, 18);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Para que se pueda mostrar la información adicional, es necesario que incluya los " +
    "siguientes campos en el resultado de la consulta:";
            // 
            // ewtextboxRequiredFields
            // 
            this.ewtextboxRequiredFields._CanChangeStyle = false;
            this.ewtextboxRequiredFields._DescripcionError = "";
            this.ewtextboxRequiredFields._DescripcionOpcional = null;
            this.ewtextboxRequiredFields._EditMode = false;
            this.ewtextboxRequiredFields._ErrorValidation = false;
            this.ewtextboxRequiredFields._EsOpcionalConfigUser = false;
            this.ewtextboxRequiredFields._NoMostrarTecladoTactil = false;
            this.ewtextboxRequiredFields._PasswordChar = '\0';
            this.ewtextboxRequiredFields._PermitirConfigUser = true;
            this.ewtextboxRequiredFields._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxRequiredFields._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxRequiredFields._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxRequiredFields._SoloNumeros = false;
            this.ewtextboxRequiredFields._Tactil_Teclat_Numeric = false;
            this.ewtextboxRequiredFields._Tooltip = "";
            this.ewtextboxRequiredFields._UsuarioPermiteConfigUser = false;
            this.ewtextboxRequiredFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxRequiredFields.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxRequiredFields.Location = new System.Drawing.Point(10, 108);
            this.ewtextboxRequiredFields.Name = "ewtextboxRequiredFields";
            this.ewtextboxRequiredFields.ReadOnly = true;
            this.ewtextboxRequiredFields.Size = new System.Drawing.Size(874, 22);
            this.ewtextboxRequiredFields.TabIndex = 13;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(894, 411);
            this.ewpanel1.TabIndex = 14;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(894, 411);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewbuttonDB);
            this.ewpanel4.Controls.Add(this.ewlabelConsulta);
            this.ewpanel4.Controls.Add(this.ewbuttonComprobar);
            this.ewpanel4.Controls.Add(this.ewbuttonTabla);
            this.ewpanel4.Controls.Add(this.ewbuttonInsertarVariableGlobal);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 0);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(894, 60);
            this.ewpanel4.TabIndex = 2;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewbuttonPredeterminar);
            this.ewpanel2.Controls.Add(this.ewtextboxRequiredFields);
            this.ewpanel2.Controls.Add(this.ewlabelClaves);
            this.ewpanel2.Controls.Add(this.ewlabel1);
            this.ewpanel2.Controls.Add(this.ewcomboboxCamposClave);
            this.ewpanel2.Controls.Add(this.ewtextboxCamposClave);
            this.ewpanel2.Controls.Add(this.ewbuttonVaciarClaves);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 261);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(894, 150);
            this.ewpanel2.TabIndex = 3;
            // 
            // ewpanel3
            // 
            this.ewpanel3.Controls.Add(this.ewlistboxVariablesGlobales);
            this.ewpanel3.Controls.Add(this.ewtextboxConsulta);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 60);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.ewpanel3.Size = new System.Drawing.Size(894, 201);
            this.ewpanel3.TabIndex = 4;
            // 
            // tpConfiguracion
            // 
            this.tpConfiguracion.BackColor = System.Drawing.SystemColors.Control;
            this.tpConfiguracion.Controls.Add(this.ewpanel5);
            this.tpConfiguracion.Location = new System.Drawing.Point(4, 28);
            this.tpConfiguracion.Name = "tpConfiguracion";
            this.tpConfiguracion.Size = new System.Drawing.Size(900, 417);
            this.tpConfiguracion.TabIndex = 1;
            this.tpConfiguracion.Text = "Configuración columnas";
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewsplitcontainer1);
            this.ewpanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(900, 417);
            this.ewpanel5.TabIndex = 0;
            // 
            // ewsplitcontainer1
            // 
            this.ewsplitcontainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcontainer1.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcontainer1.Name = "ewsplitcontainer1";
            // 
            // ewsplitcontainer1.Panel1
            // 
            this.ewsplitcontainer1.Panel1.Controls.Add(this.ewpanel6);
            this.ewsplitcontainer1.Panel1MinSize = 300;
            // 
            // ewsplitcontainer1.Panel2
            // 
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewpanel7);
            this.ewsplitcontainer1.Size = new System.Drawing.Size(900, 417);
            this.ewsplitcontainer1.SplitterDistance = 433;
            this.ewsplitcontainer1.SplitterWidth = 2;
            this.ewsplitcontainer1.TabIndex = 0;
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewtablelayoutpanel2);
            this.ewpanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 0);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Padding = new System.Windows.Forms.Padding(10, 10, 5, 0);
            this.ewpanel6.Size = new System.Drawing.Size(433, 417);
            this.ewpanel6.TabIndex = 0;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel2.Controls.Add(this.ewpanel8, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(10, 10);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(418, 407);
            this.ewtablelayoutpanel2.TabIndex = 8;
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.ewsplitcontainer2);
            this.ewpanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(0, 26);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(418, 381);
            this.ewpanel8.TabIndex = 7;
            // 
            // ewsplitcontainer2
            // 
            this.ewsplitcontainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcontainer2.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcontainer2.Margin = new System.Windows.Forms.Padding(0);
            this.ewsplitcontainer2.Name = "ewsplitcontainer2";
            // 
            // ewsplitcontainer2.Panel1
            // 
            this.ewsplitcontainer2.Panel1.Controls.Add(this.ewListColumns);
            this.ewsplitcontainer2.Panel1MinSize = 100;
            // 
            // ewsplitcontainer2.Panel2
            // 
            this.ewsplitcontainer2.Panel2.Controls.Add(this.ewPropertyColumns);
            this.ewsplitcontainer2.Size = new System.Drawing.Size(418, 381);
            this.ewsplitcontainer2.SplitterDistance = 172;
            this.ewsplitcontainer2.TabIndex = 0;
            // 
            // ewListColumns
            // 
            this.ewListColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewListColumns.FormattingEnabled = true;
            this.ewListColumns.ItemHeight = 17;
            this.ewListColumns.Location = new System.Drawing.Point(0, 0);
            this.ewListColumns.Name = "ewListColumns";
            this.ewListColumns.Size = new System.Drawing.Size(172, 381);
            this.ewListColumns.TabIndex = 0;
            this.ewListColumns.SelectedValueChanged += new System.EventHandler(this.ewListColumns_SelectedValueChanged);
            // 
            // ewPropertyColumns
            // 
            this.ewPropertyColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPropertyColumns.Location = new System.Drawing.Point(0, 0);
            this.ewPropertyColumns.Name = "ewPropertyColumns";
            this.ewPropertyColumns.Size = new System.Drawing.Size(242, 381);
            this.ewPropertyColumns.TabIndex = 2;
            this.ewPropertyColumns.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.ewPropertyColumns_PropertyValueChanged);
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(418, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Configuración de las columnas";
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
            this.ewPanelTitulo1.Size = new System.Drawing.Size(418, 26);
            this.ewPanelTitulo1.TabIndex = 4;
            // 
            // ewpanel7
            // 
            this.ewpanel7.Controls.Add(this.ewtablelayoutpanel3);
            this.ewpanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel7.Location = new System.Drawing.Point(0, 0);
            this.ewpanel7.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel7.Name = "ewpanel7";
            this.ewpanel7.Padding = new System.Windows.Forms.Padding(5, 10, 10, 10);
            this.ewpanel7.Size = new System.Drawing.Size(465, 417);
            this.ewpanel7.TabIndex = 1;
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewGridPreview, 0, 2);
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelTitulo2, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this.ewpanel9, 0, 1);
            this.ewtablelayoutpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(5, 10);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 3;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(450, 397);
            this.ewtablelayoutpanel3.TabIndex = 8;
            // 
            // ewGridPreview
            // 
            this.ewGridPreview._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridPreview._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridPreview._DescripcionOpcional = null;
            this.ewGridPreview._EditMode = false;
            this.ewGridPreview._EsOpcionalConfigUser = false;
            this.ewGridPreview._PermitirConfigUser = false;
            this.ewGridPreview._UsuarioPermiteConfigUser = false;
            this.ewGridPreview.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridPreview.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridPreview.EnableHeadersVisualStyles = false;
            this.ewGridPreview.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridPreview.Location = new System.Drawing.Point(0, 58);
            this.ewGridPreview.Margin = new System.Windows.Forms.Padding(0);
            this.ewGridPreview.Name = "ewGridPreview";
            this.ewGridPreview.RowHeadersVisible = false;
            this.ewGridPreview.Size = new System.Drawing.Size(450, 339);
            this.ewGridPreview.TabIndex = 0;
            this.ewGridPreview.SizeChanged += new System.EventHandler(this.ewGridPreview_SizeChanged);
            // 
            // ewPanelTitulo2
            // 
            // 
            // ewPanelTitulo2._Panel
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(450, 26);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Resultado de la consulta";
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(450, 26);
            this.ewPanelTitulo2.TabIndex = 4;
            // 
            // ewpanel9
            // 
            this.ewpanel9.Controls.Add(this.ewCkTodos);
            this.ewpanel9.Controls.Add(this.ewBtRefresh);
            this.ewpanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel9.Location = new System.Drawing.Point(0, 26);
            this.ewpanel9.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel9.Name = "ewpanel9";
            this.ewpanel9.Size = new System.Drawing.Size(450, 32);
            this.ewpanel9.TabIndex = 8;
            // 
            // ewCkTodos
            // 
            this.ewCkTodos._DescripcionError = "";
            this.ewCkTodos._DescripcionOpcional = null;
            this.ewCkTodos._EditMode = false;
            this.ewCkTodos._EsOpcionalConfigUser = false;
            this.ewCkTodos._GuardarEnSettings = false;
            this.ewCkTodos._OpcionConfiguracion = "";
            this.ewCkTodos._PermitirConfigUser = true;
            this.ewCkTodos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewCkTodos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewCkTodos._UsuarioPermiteConfigUser = false;
            this.ewCkTodos.AutoSize = true;
            this.ewCkTodos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkTodos.Location = new System.Drawing.Point(179, 7);
            this.ewCkTodos.Name = "ewCkTodos";
            this.ewCkTodos.Size = new System.Drawing.Size(189, 21);
            this.ewCkTodos.TabIndex = 1;
            this.ewCkTodos.Text = "Mostrar todos los registros";
            this.ewCkTodos.UseVisualStyleBackColor = true;
            this.ewCkTodos.CheckedChanged += new System.EventHandler(this.ewCkTodos_CheckedChanged);
            // 
            // ewBtRefresh
            // 
            this.ewBtRefresh._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewBtRefresh._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewBtRefresh._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewBtRefresh._Tooltip = "";
            this.ewBtRefresh.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewBtRefresh.Location = new System.Drawing.Point(0, 4);
            this.ewBtRefresh.Name = "ewBtRefresh";
            this.ewBtRefresh.Size = new System.Drawing.Size(168, 25);
            this.ewBtRefresh.TabIndex = 0;
            this.ewBtRefresh.Text = "Previsualizar los datos";
            this.ewBtRefresh.UseVisualStyleBackColor = true;
            this.ewBtRefresh.Click += new System.EventHandler(this.ewBtRefresh_Click);
            // 
            // _MostrarAccesoFavoritos
            // 
            this._MostrarAccesoFavoritos = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmConsultasBrowsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 679);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(653, 595);
            this.Name = "frmConsultasBrowsers";
            this.Text = "frmManteF4";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmConsultasBrowsers_FormClosed);
            this.Load += new System.EventHandler(this.frmManteF4_Load);
            this.Shown += new System.EventHandler(this.frmConsultasBrowsers_Shown);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.tpConfiguracion.ResumeLayout(false);
            this.ewpanel5.ResumeLayout(false);
            this.ewsplitcontainer1.Panel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
            this.ewsplitcontainer1.ResumeLayout(false);
            this.ewpanel6.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewpanel8.ResumeLayout(false);
            this.ewsplitcontainer2.Panel1.ResumeLayout(false);
            this.ewsplitcontainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer2)).EndInit();
            this.ewsplitcontainer2.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel7.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPreview)).EndInit();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel9.ResumeLayout(false);
            this.ewpanel9.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private objetos.ewtextbox ewtextboxConsulta;
        private objetos.ewlabel ewlabelConsulta;
        private objetos.ewbutton ewbuttonComprobar;
        private objetos.ewbutton ewbuttonDB;
        private objetos.ewbutton ewbuttonTabla;
        private objetos.ewcheckbox ewbuttonPredeterminar;
        private objetos.ewcombobox ewcomboboxCamposClave;
        private objetos.ewlabel ewlabelClaves;
        private objetos.ewtextbox ewtextboxCamposClave;
        private objetos.ewbutton ewbuttonVaciarClaves;
        private objetos.ewbutton ewbuttonInsertarVariableGlobal;
        private objetos.ewlistbox ewlistboxVariablesGlobales;
        private objetos.ewtextbox ewtextboxRequiredFields;
        private objetos.ewlabel ewlabel1;
        private objetos.ewpanel ewpanel1;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewpanel ewpanel4;
        private objetos.ewpanel ewpanel2;
        private objetos.ewpanel ewpanel3;
        private System.Windows.Forms.TabPage tpConfiguracion;
        private objetos.ewpanel ewpanel5;
        private objetos.ewsplitcontainer ewsplitcontainer1;
        private objetos.ewpanel ewpanel6;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private objetos.ewbutton ewBtRefresh;
        private objetos.ewpanel ewpanel7;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel3;
        private objetos.ewgrid ewGridPreview;
        private objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private objetos.ewpanel ewpanel9;
        private objetos.ewpanel ewpanel8;
        private objetos.ewPropertyGrid ewPropertyColumns;
        private objetos.ewlistbox ewListColumns;
        private objetos.ewsplitcontainer ewsplitcontainer2;
        private objetos.ewcheckbox ewCkTodos;
    }
}
