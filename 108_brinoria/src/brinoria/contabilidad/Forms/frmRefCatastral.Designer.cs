
namespace brinoria.contabilidad.Forms
{
    partial class frmRefCatastral
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefCatastral));
            this.ewcmbSituacion = new brinoria.objetos.ewcombobox();
            this.ewlblSituacion = new brinoria.objetos.ewlabel();
            this.ewchVivienda = new brinoria.objetos.ewcheckbox();
            this.ewcmbTerritorio = new brinoria.objetos.ewcombobox();
            this.ewlblTerritorio = new brinoria.objetos.ewlabel();
            this.ewlblNomVia = new brinoria.objetos.ewlabel();
            this.ewtxtNomVia = new brinoria.objetos.ewtextbox();
            this.ewlblVia = new brinoria.objetos.ewlabel();
            this.ewlblPuerta = new brinoria.objetos.ewlabel();
            this.ewtxtPuerta = new brinoria.objetos.ewtextbox();
            this.ewlblPiso = new brinoria.objetos.ewlabel();
            this.ewtxtPiso = new brinoria.objetos.ewtextbox();
            this.ewlblEscalera = new brinoria.objetos.ewlabel();
            this.ewtxtEscalera = new brinoria.objetos.ewtextbox();
            this.ewlblPortal = new brinoria.objetos.ewlabel();
            this.ewtxtPortal = new brinoria.objetos.ewtextbox();
            this.ewlblBloque = new brinoria.objetos.ewlabel();
            this.ewtxtBloque = new brinoria.objetos.ewtextbox();
            this.ewlblCalifNum = new brinoria.objetos.ewlabel();
            this.ewtxtCalifNum = new brinoria.objetos.ewtextbox();
            this.ewlblNumero = new brinoria.objetos.ewlabel();
            this.ewtxtNumero = new brinoria.objetos.ewtextbox();
            this.ewlblTipoNum = new brinoria.objetos.ewlabel();
            this.ewtxtTipoNum = new brinoria.objetos.ewtextbox();
            this.ewlblCodPosMunicipio = new brinoria.objetos.ewlabel();
            this.ewlblProvincia = new brinoria.objetos.ewlabel();
            this.ewtxtProvincia = new brinoria.objetos.ewtextbox();
            this.ewblLocalidad = new brinoria.objetos.ewlabel();
            this.ewtxtLocalidad = new brinoria.objetos.ewtextbox();
            this.ewlblComplemento = new brinoria.objetos.ewlabel();
            this.ewtxtComplemento = new brinoria.objetos.ewtextbox();
            this.ewlblCodPos = new brinoria.objetos.ewlabel();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlblMunicipio = new brinoria.objetos.ewlabel();
            this.ewtxtMunicipio = new brinoria.objetos.ewtextbox();
            this.ewtxtCodPosMunicipio = new brinoria.objetos.ewtextbox();
            this.ewlblReferencia = new brinoria.objetos.ewlabel();
            this.ewtxtReferencia = new brinoria.objetos.ewtextbox();
            this.ewtxtVia = new brinoria.objetos.UserControls.SiglasVia();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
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
            this.ewtextboxNombre.Location = new System.Drawing.Point(110, 39);
            this.ewtextboxNombre.TabIndex = 3;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Location = new System.Drawing.Point(110, 10);
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(938, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(930, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(938, 381);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtxtVia);
            this.tpGeneral.Controls.Add(this.ewlblReferencia);
            this.tpGeneral.Controls.Add(this.ewtxtReferencia);
            this.tpGeneral.Controls.Add(this.ewtxtCodPosMunicipio);
            this.tpGeneral.Controls.Add(this.ewlblCodPosMunicipio);
            this.tpGeneral.Controls.Add(this.ewlblProvincia);
            this.tpGeneral.Controls.Add(this.ewtxtProvincia);
            this.tpGeneral.Controls.Add(this.ewblLocalidad);
            this.tpGeneral.Controls.Add(this.ewtxtLocalidad);
            this.tpGeneral.Controls.Add(this.ewlblComplemento);
            this.tpGeneral.Controls.Add(this.ewtxtComplemento);
            this.tpGeneral.Controls.Add(this.ewlblCodPos);
            this.tpGeneral.Controls.Add(this.txtCodPos);
            this.tpGeneral.Controls.Add(this.ewlblMunicipio);
            this.tpGeneral.Controls.Add(this.ewtxtMunicipio);
            this.tpGeneral.Controls.Add(this.ewlblPuerta);
            this.tpGeneral.Controls.Add(this.ewtxtPuerta);
            this.tpGeneral.Controls.Add(this.ewlblPiso);
            this.tpGeneral.Controls.Add(this.ewtxtPiso);
            this.tpGeneral.Controls.Add(this.ewlblEscalera);
            this.tpGeneral.Controls.Add(this.ewtxtEscalera);
            this.tpGeneral.Controls.Add(this.ewlblPortal);
            this.tpGeneral.Controls.Add(this.ewtxtPortal);
            this.tpGeneral.Controls.Add(this.ewlblBloque);
            this.tpGeneral.Controls.Add(this.ewtxtBloque);
            this.tpGeneral.Controls.Add(this.ewlblCalifNum);
            this.tpGeneral.Controls.Add(this.ewtxtCalifNum);
            this.tpGeneral.Controls.Add(this.ewlblNumero);
            this.tpGeneral.Controls.Add(this.ewtxtNumero);
            this.tpGeneral.Controls.Add(this.ewlblTipoNum);
            this.tpGeneral.Controls.Add(this.ewtxtTipoNum);
            this.tpGeneral.Controls.Add(this.ewlblNomVia);
            this.tpGeneral.Controls.Add(this.ewtxtNomVia);
            this.tpGeneral.Controls.Add(this.ewlblVia);
            this.tpGeneral.Controls.Add(this.ewcmbSituacion);
            this.tpGeneral.Controls.Add(this.ewlblSituacion);
            this.tpGeneral.Controls.Add(this.ewchVivienda);
            this.tpGeneral.Controls.Add(this.ewcmbTerritorio);
            this.tpGeneral.Controls.Add(this.ewlblTerritorio);
            this.tpGeneral.Size = new System.Drawing.Size(930, 349);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(938, 553);
            this._oToolStripContainer.Size = new System.Drawing.Size(938, 575);
            // 
            // ewPanelTituloLineaDetalles._Panel
            // 
            this.ewPanelTituloLineaDetalles._Panel.AllowDrop = true;
            this.ewPanelTituloLineaDetalles._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloLineaDetalles._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloLineaDetalles._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloLineaDetalles._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloLineaDetalles._Panel.Name = "_Panel";
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(10780, 26);
            this.ewPanelTituloLineaDetalles._Panel.TabIndex = 1;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(10780, 26);
            this.ewLinea1.Size = new System.Drawing.Size(10782, 1);
            this.ewLinea1.TabIndex = 4;
            // 
            // ewcmbSituacion
            // 
            this.ewcmbSituacion._DescripcionError = "";
            this.ewcmbSituacion._DescripcionOpcional = null;
            this.ewcmbSituacion._EditMode = false;
            this.ewcmbSituacion._ErrorValidation = false;
            this.ewcmbSituacion._EsOpcionalConfigUser = false;
            this.ewcmbSituacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbSituacion._PermitirConfigUser = true;
            this.ewcmbSituacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbSituacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbSituacion._UsuarioPermiteConfigUser = false;
            this.ewcmbSituacion.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbSituacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbSituacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbSituacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbSituacion.FormattingEnabled = true;
            this.ewcmbSituacion.Location = new System.Drawing.Point(127, 44);
            this.ewcmbSituacion.Name = "ewcmbSituacion";
            this.ewcmbSituacion.Size = new System.Drawing.Size(603, 24);
            this.ewcmbSituacion.TabIndex = 1;
            this.ewcmbSituacion.SelectedIndexChanged += new System.EventHandler(this.ewcmbSituacion_SelectedIndexChanged);
            // 
            // ewlblSituacion
            // 
            this.ewlblSituacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblSituacion.AutoSize = true;
            this.ewlblSituacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblSituacion.Location = new System.Drawing.Point(13, 47);
            this.ewlblSituacion.Name = "ewlblSituacion";
            this.ewlblSituacion.Size = new System.Drawing.Size(63, 17);
            this.ewlblSituacion.TabIndex = 6;
            this.ewlblSituacion.Text = "Situación:";
            // 
            // ewchVivienda
            // 
            this.ewchVivienda._DescripcionError = "";
            this.ewchVivienda._DescripcionOpcional = null;
            this.ewchVivienda._EditMode = false;
            this.ewchVivienda._EsOpcionalConfigUser = false;
            this.ewchVivienda._GuardarEnSettings = false;
            this.ewchVivienda._OpcionConfiguracion = "";
            this.ewchVivienda._PermitirConfigUser = true;
            this.ewchVivienda._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchVivienda._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchVivienda._UsuarioPermiteConfigUser = false;
            this.ewchVivienda.AutoSize = true;
            this.ewchVivienda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchVivienda.Location = new System.Drawing.Point(756, 45);
            this.ewchVivienda.Name = "ewchVivienda";
            this.ewchVivienda.Size = new System.Drawing.Size(116, 21);
            this.ewchVivienda.TabIndex = 2;
            this.ewchVivienda.Text = "Es una vivienda";
            this.ewchVivienda.UseVisualStyleBackColor = true;
            // 
            // ewcmbTerritorio
            // 
            this.ewcmbTerritorio._DescripcionError = "";
            this.ewcmbTerritorio._DescripcionOpcional = null;
            this.ewcmbTerritorio._EditMode = false;
            this.ewcmbTerritorio._ErrorValidation = false;
            this.ewcmbTerritorio._EsOpcionalConfigUser = false;
            this.ewcmbTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmbTerritorio._PermitirConfigUser = true;
            this.ewcmbTerritorio._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTerritorio._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTerritorio._UsuarioPermiteConfigUser = false;
            this.ewcmbTerritorio.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTerritorio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTerritorio.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTerritorio.FormattingEnabled = true;
            this.ewcmbTerritorio.Location = new System.Drawing.Point(127, 10);
            this.ewcmbTerritorio.Name = "ewcmbTerritorio";
            this.ewcmbTerritorio.Size = new System.Drawing.Size(603, 24);
            this.ewcmbTerritorio.TabIndex = 0;
            this.ewcmbTerritorio.SelectedIndexChanged += new System.EventHandler(this.ewcmbTerritorio_SelectedIndexChanged);
            // 
            // ewlblTerritorio
            // 
            this.ewlblTerritorio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTerritorio.AutoSize = true;
            this.ewlblTerritorio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTerritorio.Location = new System.Drawing.Point(13, 10);
            this.ewlblTerritorio.Name = "ewlblTerritorio";
            this.ewlblTerritorio.Size = new System.Drawing.Size(65, 17);
            this.ewlblTerritorio.TabIndex = 4;
            this.ewlblTerritorio.Text = "Territorio:";
            // 
            // ewlblNomVia
            // 
            this.ewlblNomVia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNomVia.AutoSize = true;
            this.ewlblNomVia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNomVia.Location = new System.Drawing.Point(214, 116);
            this.ewlblNomVia.Name = "ewlblNomVia";
            this.ewlblNomVia.Size = new System.Drawing.Size(65, 17);
            this.ewlblNomVia.TabIndex = 11;
            this.ewlblNomVia.Text = "Dirección:";
            // 
            // ewtxtNomVia
            // 
            this.ewtxtNomVia._CanChangeStyle = false;
            this.ewtxtNomVia._DescripcionError = "";
            this.ewtxtNomVia._DescripcionOpcional = null;
            this.ewtxtNomVia._EditMode = false;
            this.ewtxtNomVia._ErrorValidation = false;
            this.ewtxtNomVia._EsOpcionalConfigUser = false;
            this.ewtxtNomVia._NoMostrarTecladoTactil = false;
            this.ewtxtNomVia._PasswordChar = '\0';
            this.ewtxtNomVia._PermitirConfigUser = true;
            this.ewtxtNomVia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNomVia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNomVia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNomVia._SoloNumeros = false;
            this.ewtxtNomVia._Tactil_Teclat_Numeric = false;
            this.ewtxtNomVia._Tooltip = "";
            this.ewtxtNomVia._UsuarioPermiteConfigUser = false;
            this.ewtxtNomVia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNomVia.Location = new System.Drawing.Point(300, 111);
            this.ewtxtNomVia.Name = "ewtxtNomVia";
            this.ewtxtNomVia.Size = new System.Drawing.Size(611, 24);
            this.ewtxtNomVia.TabIndex = 5;
            // 
            // ewlblVia
            // 
            this.ewlblVia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblVia.AutoSize = true;
            this.ewlblVia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVia.Location = new System.Drawing.Point(12, 116);
            this.ewlblVia.Name = "ewlblVia";
            this.ewlblVia.Size = new System.Drawing.Size(39, 17);
            this.ewlblVia.TabIndex = 9;
            this.ewlblVia.Text = "Sigla:";
            // 
            // ewlblPuerta
            // 
            this.ewlblPuerta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPuerta.AutoSize = true;
            this.ewlblPuerta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPuerta.Location = new System.Drawing.Point(604, 182);
            this.ewlblPuerta.Name = "ewlblPuerta";
            this.ewlblPuerta.Size = new System.Drawing.Size(48, 17);
            this.ewlblPuerta.TabIndex = 27;
            this.ewlblPuerta.Text = "Puerta:";
            // 
            // ewtxtPuerta
            // 
            this.ewtxtPuerta._CanChangeStyle = false;
            this.ewtxtPuerta._DescripcionError = "";
            this.ewtxtPuerta._DescripcionOpcional = null;
            this.ewtxtPuerta._EditMode = false;
            this.ewtxtPuerta._ErrorValidation = false;
            this.ewtxtPuerta._EsOpcionalConfigUser = false;
            this.ewtxtPuerta._NoMostrarTecladoTactil = false;
            this.ewtxtPuerta._PasswordChar = '\0';
            this.ewtxtPuerta._PermitirConfigUser = true;
            this.ewtxtPuerta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtPuerta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPuerta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtPuerta._SoloNumeros = false;
            this.ewtxtPuerta._Tactil_Teclat_Numeric = false;
            this.ewtxtPuerta._Tooltip = "";
            this.ewtxtPuerta._UsuarioPermiteConfigUser = false;
            this.ewtxtPuerta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtPuerta.Location = new System.Drawing.Point(690, 179);
            this.ewtxtPuerta.Name = "ewtxtPuerta";
            this.ewtxtPuerta.Size = new System.Drawing.Size(57, 24);
            this.ewtxtPuerta.TabIndex = 28;
            // 
            // ewlblPiso
            // 
            this.ewlblPiso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPiso.AutoSize = true;
            this.ewlblPiso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPiso.Location = new System.Drawing.Point(392, 182);
            this.ewlblPiso.Name = "ewlblPiso";
            this.ewlblPiso.Size = new System.Drawing.Size(35, 17);
            this.ewlblPiso.TabIndex = 25;
            this.ewlblPiso.Text = "Piso:";
            // 
            // ewtxtPiso
            // 
            this.ewtxtPiso._CanChangeStyle = false;
            this.ewtxtPiso._DescripcionError = "";
            this.ewtxtPiso._DescripcionOpcional = null;
            this.ewtxtPiso._EditMode = false;
            this.ewtxtPiso._ErrorValidation = false;
            this.ewtxtPiso._EsOpcionalConfigUser = false;
            this.ewtxtPiso._NoMostrarTecladoTactil = false;
            this.ewtxtPiso._PasswordChar = '\0';
            this.ewtxtPiso._PermitirConfigUser = true;
            this.ewtxtPiso._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtPiso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPiso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtPiso._SoloNumeros = false;
            this.ewtxtPiso._Tactil_Teclat_Numeric = false;
            this.ewtxtPiso._Tooltip = "";
            this.ewtxtPiso._UsuarioPermiteConfigUser = false;
            this.ewtxtPiso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtPiso.Location = new System.Drawing.Point(489, 179);
            this.ewtxtPiso.Name = "ewtxtPiso";
            this.ewtxtPiso.Size = new System.Drawing.Size(57, 24);
            this.ewtxtPiso.TabIndex = 26;
            // 
            // ewlblEscalera
            // 
            this.ewlblEscalera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEscalera.AutoSize = true;
            this.ewlblEscalera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEscalera.Location = new System.Drawing.Point(215, 182);
            this.ewlblEscalera.Name = "ewlblEscalera";
            this.ewlblEscalera.Size = new System.Drawing.Size(59, 17);
            this.ewlblEscalera.TabIndex = 23;
            this.ewlblEscalera.Text = "Escalera:";
            // 
            // ewtxtEscalera
            // 
            this.ewtxtEscalera._CanChangeStyle = false;
            this.ewtxtEscalera._DescripcionError = "";
            this.ewtxtEscalera._DescripcionOpcional = null;
            this.ewtxtEscalera._EditMode = false;
            this.ewtxtEscalera._ErrorValidation = false;
            this.ewtxtEscalera._EsOpcionalConfigUser = false;
            this.ewtxtEscalera._NoMostrarTecladoTactil = false;
            this.ewtxtEscalera._PasswordChar = '\0';
            this.ewtxtEscalera._PermitirConfigUser = true;
            this.ewtxtEscalera._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtEscalera._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtEscalera._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtEscalera._SoloNumeros = false;
            this.ewtxtEscalera._Tactil_Teclat_Numeric = false;
            this.ewtxtEscalera._Tooltip = "";
            this.ewtxtEscalera._UsuarioPermiteConfigUser = false;
            this.ewtxtEscalera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtEscalera.Location = new System.Drawing.Point(301, 179);
            this.ewtxtEscalera.Name = "ewtxtEscalera";
            this.ewtxtEscalera.Size = new System.Drawing.Size(57, 24);
            this.ewtxtEscalera.TabIndex = 24;
            // 
            // ewlblPortal
            // 
            this.ewlblPortal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPortal.AutoSize = true;
            this.ewlblPortal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPortal.Location = new System.Drawing.Point(12, 182);
            this.ewlblPortal.Name = "ewlblPortal";
            this.ewlblPortal.Size = new System.Drawing.Size(45, 17);
            this.ewlblPortal.TabIndex = 21;
            this.ewlblPortal.Text = "Portal:";
            // 
            // ewtxtPortal
            // 
            this.ewtxtPortal._CanChangeStyle = false;
            this.ewtxtPortal._DescripcionError = "";
            this.ewtxtPortal._DescripcionOpcional = null;
            this.ewtxtPortal._EditMode = false;
            this.ewtxtPortal._ErrorValidation = false;
            this.ewtxtPortal._EsOpcionalConfigUser = false;
            this.ewtxtPortal._NoMostrarTecladoTactil = false;
            this.ewtxtPortal._PasswordChar = '\0';
            this.ewtxtPortal._PermitirConfigUser = true;
            this.ewtxtPortal._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtPortal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtPortal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtPortal._SoloNumeros = false;
            this.ewtxtPortal._Tactil_Teclat_Numeric = false;
            this.ewtxtPortal._Tooltip = "";
            this.ewtxtPortal._UsuarioPermiteConfigUser = false;
            this.ewtxtPortal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtPortal.Location = new System.Drawing.Point(127, 179);
            this.ewtxtPortal.Name = "ewtxtPortal";
            this.ewtxtPortal.Size = new System.Drawing.Size(57, 24);
            this.ewtxtPortal.TabIndex = 22;
            // 
            // ewlblBloque
            // 
            this.ewlblBloque._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblBloque.AutoSize = true;
            this.ewlblBloque.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblBloque.Location = new System.Drawing.Point(604, 150);
            this.ewlblBloque.Name = "ewlblBloque";
            this.ewlblBloque.Size = new System.Drawing.Size(51, 17);
            this.ewlblBloque.TabIndex = 19;
            this.ewlblBloque.Text = "Bloque:";
            // 
            // ewtxtBloque
            // 
            this.ewtxtBloque._CanChangeStyle = false;
            this.ewtxtBloque._DescripcionError = "";
            this.ewtxtBloque._DescripcionOpcional = null;
            this.ewtxtBloque._EditMode = false;
            this.ewtxtBloque._ErrorValidation = false;
            this.ewtxtBloque._EsOpcionalConfigUser = false;
            this.ewtxtBloque._NoMostrarTecladoTactil = false;
            this.ewtxtBloque._PasswordChar = '\0';
            this.ewtxtBloque._PermitirConfigUser = true;
            this.ewtxtBloque._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtBloque._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtBloque._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtBloque._SoloNumeros = false;
            this.ewtxtBloque._Tactil_Teclat_Numeric = false;
            this.ewtxtBloque._Tooltip = "";
            this.ewtxtBloque._UsuarioPermiteConfigUser = false;
            this.ewtxtBloque.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtBloque.Location = new System.Drawing.Point(690, 145);
            this.ewtxtBloque.Name = "ewtxtBloque";
            this.ewtxtBloque.Size = new System.Drawing.Size(57, 24);
            this.ewtxtBloque.TabIndex = 20;
            // 
            // ewlblCalifNum
            // 
            this.ewlblCalifNum._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCalifNum.AutoSize = true;
            this.ewlblCalifNum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCalifNum.Location = new System.Drawing.Point(392, 148);
            this.ewlblCalifNum.Name = "ewlblCalifNum";
            this.ewlblCalifNum.Size = new System.Drawing.Size(91, 17);
            this.ewlblCalifNum.TabIndex = 17;
            this.ewlblCalifNum.Text = "Calif. Número:";
            // 
            // ewtxtCalifNum
            // 
            this.ewtxtCalifNum._CanChangeStyle = false;
            this.ewtxtCalifNum._DescripcionError = "";
            this.ewtxtCalifNum._DescripcionOpcional = null;
            this.ewtxtCalifNum._EditMode = false;
            this.ewtxtCalifNum._ErrorValidation = false;
            this.ewtxtCalifNum._EsOpcionalConfigUser = false;
            this.ewtxtCalifNum._NoMostrarTecladoTactil = false;
            this.ewtxtCalifNum._PasswordChar = '\0';
            this.ewtxtCalifNum._PermitirConfigUser = true;
            this.ewtxtCalifNum._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCalifNum._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCalifNum._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCalifNum._SoloNumeros = false;
            this.ewtxtCalifNum._Tactil_Teclat_Numeric = false;
            this.ewtxtCalifNum._Tooltip = "";
            this.ewtxtCalifNum._UsuarioPermiteConfigUser = false;
            this.ewtxtCalifNum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCalifNum.Location = new System.Drawing.Point(489, 145);
            this.ewtxtCalifNum.Name = "ewtxtCalifNum";
            this.ewtxtCalifNum.Size = new System.Drawing.Size(57, 24);
            this.ewtxtCalifNum.TabIndex = 18;
            // 
            // ewlblNumero
            // 
            this.ewlblNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumero.AutoSize = true;
            this.ewlblNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNumero.Location = new System.Drawing.Point(215, 150);
            this.ewlblNumero.Name = "ewlblNumero";
            this.ewlblNumero.Size = new System.Drawing.Size(59, 17);
            this.ewlblNumero.TabIndex = 15;
            this.ewlblNumero.Text = "Número:";
            // 
            // ewtxtNumero
            // 
            this.ewtxtNumero._CanChangeStyle = false;
            this.ewtxtNumero._DescripcionError = "";
            this.ewtxtNumero._DescripcionOpcional = null;
            this.ewtxtNumero._EditMode = false;
            this.ewtxtNumero._ErrorValidation = false;
            this.ewtxtNumero._EsOpcionalConfigUser = false;
            this.ewtxtNumero._NoMostrarTecladoTactil = false;
            this.ewtxtNumero._PasswordChar = '\0';
            this.ewtxtNumero._PermitirConfigUser = true;
            this.ewtxtNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumero._SoloNumeros = false;
            this.ewtxtNumero._Tactil_Teclat_Numeric = false;
            this.ewtxtNumero._Tooltip = "";
            this.ewtxtNumero._UsuarioPermiteConfigUser = false;
            this.ewtxtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtNumero.Location = new System.Drawing.Point(301, 147);
            this.ewtxtNumero.Name = "ewtxtNumero";
            this.ewtxtNumero.Size = new System.Drawing.Size(57, 24);
            this.ewtxtNumero.TabIndex = 16;
            // 
            // ewlblTipoNum
            // 
            this.ewlblTipoNum._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoNum.AutoSize = true;
            this.ewlblTipoNum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoNum.Location = new System.Drawing.Point(12, 150);
            this.ewlblTipoNum.Name = "ewlblTipoNum";
            this.ewlblTipoNum.Size = new System.Drawing.Size(72, 17);
            this.ewlblTipoNum.TabIndex = 13;
            this.ewlblTipoNum.Text = "Tipo Núm.:";
            // 
            // ewtxtTipoNum
            // 
            this.ewtxtTipoNum._CanChangeStyle = false;
            this.ewtxtTipoNum._DescripcionError = "";
            this.ewtxtTipoNum._DescripcionOpcional = null;
            this.ewtxtTipoNum._EditMode = false;
            this.ewtxtTipoNum._ErrorValidation = false;
            this.ewtxtTipoNum._EsOpcionalConfigUser = false;
            this.ewtxtTipoNum._NoMostrarTecladoTactil = false;
            this.ewtxtTipoNum._PasswordChar = '\0';
            this.ewtxtTipoNum._PermitirConfigUser = true;
            this.ewtxtTipoNum._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTipoNum._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTipoNum._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTipoNum._SoloNumeros = false;
            this.ewtxtTipoNum._Tactil_Teclat_Numeric = false;
            this.ewtxtTipoNum._Tooltip = "";
            this.ewtxtTipoNum._UsuarioPermiteConfigUser = false;
            this.ewtxtTipoNum.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtTipoNum.Location = new System.Drawing.Point(127, 147);
            this.ewtxtTipoNum.Name = "ewtxtTipoNum";
            this.ewtxtTipoNum.Size = new System.Drawing.Size(57, 24);
            this.ewtxtTipoNum.TabIndex = 14;
            // 
            // ewlblCodPosMunicipio
            // 
            this.ewlblCodPosMunicipio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodPosMunicipio.AutoSize = true;
            this.ewlblCodPosMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodPosMunicipio.Location = new System.Drawing.Point(12, 320);
            this.ewlblCodPosMunicipio.Name = "ewlblCodPosMunicipio";
            this.ewlblCodPosMunicipio.Size = new System.Drawing.Size(99, 17);
            this.ewlblCodPosMunicipio.TabIndex = 37;
            this.ewlblCodPosMunicipio.Text = "Cód. Municipio:";
            // 
            // ewlblProvincia
            // 
            this.ewlblProvincia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblProvincia.AutoSize = true;
            this.ewlblProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblProvincia.Location = new System.Drawing.Point(340, 320);
            this.ewlblProvincia.Name = "ewlblProvincia";
            this.ewlblProvincia.Size = new System.Drawing.Size(63, 17);
            this.ewlblProvincia.TabIndex = 39;
            this.ewlblProvincia.Text = "Provincia:";
            // 
            // ewtxtProvincia
            // 
            this.ewtxtProvincia._CanChangeStyle = false;
            this.ewtxtProvincia._DescripcionError = "";
            this.ewtxtProvincia._DescripcionOpcional = null;
            this.ewtxtProvincia._EditMode = false;
            this.ewtxtProvincia._ErrorValidation = false;
            this.ewtxtProvincia._EsOpcionalConfigUser = false;
            this.ewtxtProvincia._NoMostrarTecladoTactil = false;
            this.ewtxtProvincia._PasswordChar = '\0';
            this.ewtxtProvincia._PermitirConfigUser = true;
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtProvincia._SoloNumeros = false;
            this.ewtxtProvincia._Tactil_Teclat_Numeric = false;
            this.ewtxtProvincia._Tooltip = "";
            this.ewtxtProvincia._UsuarioPermiteConfigUser = false;
            this.ewtxtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtProvincia.Location = new System.Drawing.Point(414, 317);
            this.ewtxtProvincia.Name = "ewtxtProvincia";
            this.ewtxtProvincia.Size = new System.Drawing.Size(407, 24);
            this.ewtxtProvincia.TabIndex = 40;
            // 
            // ewblLocalidad
            // 
            this.ewblLocalidad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewblLocalidad.AutoSize = true;
            this.ewblLocalidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewblLocalidad.Location = new System.Drawing.Point(12, 249);
            this.ewblLocalidad.Name = "ewblLocalidad";
            this.ewblLocalidad.Size = new System.Drawing.Size(296, 17);
            this.ewblLocalidad.TabIndex = 31;
            this.ewblLocalidad.Text = "Localidad / población (si es distinta al municipio):";
            // 
            // ewtxtLocalidad
            // 
            this.ewtxtLocalidad._CanChangeStyle = false;
            this.ewtxtLocalidad._DescripcionError = "";
            this.ewtxtLocalidad._DescripcionOpcional = null;
            this.ewtxtLocalidad._EditMode = false;
            this.ewtxtLocalidad._ErrorValidation = false;
            this.ewtxtLocalidad._EsOpcionalConfigUser = false;
            this.ewtxtLocalidad._NoMostrarTecladoTactil = false;
            this.ewtxtLocalidad._PasswordChar = '\0';
            this.ewtxtLocalidad._PermitirConfigUser = true;
            this.ewtxtLocalidad._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtLocalidad._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtLocalidad._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtLocalidad._SoloNumeros = false;
            this.ewtxtLocalidad._Tactil_Teclat_Numeric = false;
            this.ewtxtLocalidad._Tooltip = "";
            this.ewtxtLocalidad._UsuarioPermiteConfigUser = false;
            this.ewtxtLocalidad.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtLocalidad.Location = new System.Drawing.Point(343, 247);
            this.ewtxtLocalidad.Name = "ewtxtLocalidad";
            this.ewtxtLocalidad.Size = new System.Drawing.Size(567, 24);
            this.ewtxtLocalidad.TabIndex = 32;
            // 
            // ewlblComplemento
            // 
            this.ewlblComplemento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblComplemento.AutoSize = true;
            this.ewlblComplemento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblComplemento.Location = new System.Drawing.Point(13, 216);
            this.ewlblComplemento.Name = "ewlblComplemento";
            this.ewlblComplemento.Size = new System.Drawing.Size(329, 17);
            this.ewlblComplemento.TabIndex = 29;
            this.ewlblComplemento.Text = "Complemento (ej.: Urbanización, Polígono industrial,...):";
            // 
            // ewtxtComplemento
            // 
            this.ewtxtComplemento._CanChangeStyle = false;
            this.ewtxtComplemento._DescripcionError = "";
            this.ewtxtComplemento._DescripcionOpcional = null;
            this.ewtxtComplemento._EditMode = false;
            this.ewtxtComplemento._ErrorValidation = false;
            this.ewtxtComplemento._EsOpcionalConfigUser = false;
            this.ewtxtComplemento._NoMostrarTecladoTactil = false;
            this.ewtxtComplemento._PasswordChar = '\0';
            this.ewtxtComplemento._PermitirConfigUser = true;
            this.ewtxtComplemento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtComplemento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtComplemento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtComplemento._SoloNumeros = false;
            this.ewtxtComplemento._Tactil_Teclat_Numeric = false;
            this.ewtxtComplemento._Tooltip = "";
            this.ewtxtComplemento._UsuarioPermiteConfigUser = false;
            this.ewtxtComplemento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtComplemento.Location = new System.Drawing.Point(344, 213);
            this.ewtxtComplemento.Name = "ewtxtComplemento";
            this.ewtxtComplemento.Size = new System.Drawing.Size(567, 24);
            this.ewtxtComplemento.TabIndex = 30;
            // 
            // ewlblCodPos
            // 
            this.ewlblCodPos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodPos.AutoSize = true;
            this.ewlblCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodPos.Location = new System.Drawing.Point(12, 284);
            this.ewlblCodPos.Name = "ewlblCodPos";
            this.ewlblCodPos.Size = new System.Drawing.Size(94, 17);
            this.ewlblCodPos.TabIndex = 33;
            this.ewlblCodPos.Text = "Código postal:";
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
            this.txtCodPos._Esconder_Label = true;
            this.txtCodPos._EsOpcionalConfigUser = false;
            this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos._Len = 10;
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
            this.txtCodPos.Location = new System.Drawing.Point(122, 281);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(188, 25);
            this.txtCodPos.TabIndex = 34;
            // 
            // ewlblMunicipio
            // 
            this.ewlblMunicipio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMunicipio.AutoSize = true;
            this.ewlblMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMunicipio.Location = new System.Drawing.Point(340, 286);
            this.ewlblMunicipio.Name = "ewlblMunicipio";
            this.ewlblMunicipio.Size = new System.Drawing.Size(68, 17);
            this.ewlblMunicipio.TabIndex = 35;
            this.ewlblMunicipio.Text = "Municipio:";
            // 
            // ewtxtMunicipio
            // 
            this.ewtxtMunicipio._CanChangeStyle = false;
            this.ewtxtMunicipio._DescripcionError = "";
            this.ewtxtMunicipio._DescripcionOpcional = null;
            this.ewtxtMunicipio._EditMode = false;
            this.ewtxtMunicipio._ErrorValidation = false;
            this.ewtxtMunicipio._EsOpcionalConfigUser = false;
            this.ewtxtMunicipio._NoMostrarTecladoTactil = false;
            this.ewtxtMunicipio._PasswordChar = '\0';
            this.ewtxtMunicipio._PermitirConfigUser = true;
            this.ewtxtMunicipio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtMunicipio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtMunicipio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtMunicipio._SoloNumeros = false;
            this.ewtxtMunicipio._Tactil_Teclat_Numeric = false;
            this.ewtxtMunicipio._Tooltip = "";
            this.ewtxtMunicipio._UsuarioPermiteConfigUser = false;
            this.ewtxtMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtMunicipio.Location = new System.Drawing.Point(414, 283);
            this.ewtxtMunicipio.Name = "ewtxtMunicipio";
            this.ewtxtMunicipio.Size = new System.Drawing.Size(280, 24);
            this.ewtxtMunicipio.TabIndex = 36;
            // 
            // ewtxtCodPosMunicipio
            // 
            this.ewtxtCodPosMunicipio._CanChangeStyle = false;
            this.ewtxtCodPosMunicipio._DescripcionError = "";
            this.ewtxtCodPosMunicipio._DescripcionOpcional = null;
            this.ewtxtCodPosMunicipio._EditMode = false;
            this.ewtxtCodPosMunicipio._ErrorValidation = false;
            this.ewtxtCodPosMunicipio._EsOpcionalConfigUser = false;
            this.ewtxtCodPosMunicipio._NoMostrarTecladoTactil = false;
            this.ewtxtCodPosMunicipio._PasswordChar = '\0';
            this.ewtxtCodPosMunicipio._PermitirConfigUser = true;
            this.ewtxtCodPosMunicipio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCodPosMunicipio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCodPosMunicipio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCodPosMunicipio._SoloNumeros = false;
            this.ewtxtCodPosMunicipio._Tactil_Teclat_Numeric = false;
            this.ewtxtCodPosMunicipio._Tooltip = "";
            this.ewtxtCodPosMunicipio._UsuarioPermiteConfigUser = false;
            this.ewtxtCodPosMunicipio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCodPosMunicipio.Location = new System.Drawing.Point(122, 315);
            this.ewtxtCodPosMunicipio.Name = "ewtxtCodPosMunicipio";
            this.ewtxtCodPosMunicipio.Size = new System.Drawing.Size(124, 24);
            this.ewtxtCodPosMunicipio.TabIndex = 38;
            // 
            // ewlblReferencia
            // 
            this.ewlblReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblReferencia.AutoSize = true;
            this.ewlblReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblReferencia.Location = new System.Drawing.Point(13, 82);
            this.ewlblReferencia.Name = "ewlblReferencia";
            this.ewlblReferencia.Size = new System.Drawing.Size(72, 17);
            this.ewlblReferencia.TabIndex = 8;
            this.ewlblReferencia.Text = "Referencia:";
            // 
            // ewtxtReferencia
            // 
            this.ewtxtReferencia._CanChangeStyle = false;
            this.ewtxtReferencia._DescripcionError = "";
            this.ewtxtReferencia._DescripcionOpcional = null;
            this.ewtxtReferencia._EditMode = false;
            this.ewtxtReferencia._ErrorValidation = false;
            this.ewtxtReferencia._EsOpcionalConfigUser = false;
            this.ewtxtReferencia._NoMostrarTecladoTactil = false;
            this.ewtxtReferencia._PasswordChar = '\0';
            this.ewtxtReferencia._PermitirConfigUser = true;
            this.ewtxtReferencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtReferencia._SoloNumeros = false;
            this.ewtxtReferencia._Tactil_Teclat_Numeric = false;
            this.ewtxtReferencia._Tooltip = "";
            this.ewtxtReferencia._UsuarioPermiteConfigUser = false;
            this.ewtxtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtReferencia.Location = new System.Drawing.Point(127, 79);
            this.ewtxtReferencia.Name = "ewtxtReferencia";
            this.ewtxtReferencia.Size = new System.Drawing.Size(418, 24);
            this.ewtxtReferencia.TabIndex = 3;
            // 
            // ewtxtVia
            // 
            this.ewtxtVia._ReadOnly = false;
            this.ewtxtVia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtVia.Location = new System.Drawing.Point(127, 112);
            this.ewtxtVia.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ewtxtVia.Name = "ewtxtVia";
            this.ewtxtVia.Size = new System.Drawing.Size(86, 26);
            this.ewtxtVia.TabIndex = 4;
            // 
            // frmRefCatastral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(938, 608);
            this.Name = "frmRefCatastral";
            this.Text = "frmRefCatastral";
            this.Load += new System.EventHandler(this.frmRefCatastral_Load);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Collections.Generic.Dictionary<string, RefCatastral.TipoTerritorio> loListTerritorio = new System.Collections.Generic.Dictionary<string, RefCatastral.TipoTerritorio>();
        private System.Collections.Generic.Dictionary<string, RefCatastral.TipoSituacion> loListSituacion = new System.Collections.Generic.Dictionary<string, RefCatastral.TipoSituacion>();
        private System.Collections.Generic.Dictionary<string, RefCatastral.TipoSituacionCA> loListSituacionCA = new System.Collections.Generic.Dictionary<string, RefCatastral.TipoSituacionCA>();
        private brinoria.objetos.ewtextbox ewtxtCodPosMunicipio;
        private brinoria.objetos.ewlabel ewlblCodPosMunicipio;
        private brinoria.objetos.ewlabel ewlblProvincia;
        private brinoria.objetos.ewtextbox ewtxtProvincia;
        private brinoria.objetos.ewlabel ewblLocalidad;
        private brinoria.objetos.ewtextbox ewtxtLocalidad;
        private brinoria.objetos.ewlabel ewlblComplemento;
        private brinoria.objetos.ewtextbox ewtxtComplemento;
        private brinoria.objetos.ewlabel ewlblCodPos;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewlabel ewlblMunicipio;
        private brinoria.objetos.ewtextbox ewtxtMunicipio;
        private brinoria.objetos.ewlabel ewlblPuerta;
        private brinoria.objetos.ewtextbox ewtxtPuerta;
        private brinoria.objetos.ewlabel ewlblPiso;
        private brinoria.objetos.ewtextbox ewtxtPiso;
        private brinoria.objetos.ewlabel ewlblEscalera;
        private brinoria.objetos.ewtextbox ewtxtEscalera;
        private brinoria.objetos.ewlabel ewlblPortal;
        private brinoria.objetos.ewtextbox ewtxtPortal;
        private brinoria.objetos.ewlabel ewlblBloque;
        private brinoria.objetos.ewtextbox ewtxtBloque;
        private brinoria.objetos.ewlabel ewlblCalifNum;
        private brinoria.objetos.ewtextbox ewtxtCalifNum;
        private brinoria.objetos.ewlabel ewlblNumero;
        private brinoria.objetos.ewtextbox ewtxtNumero;
        private brinoria.objetos.ewlabel ewlblTipoNum;
        private brinoria.objetos.ewtextbox ewtxtTipoNum;
        private brinoria.objetos.ewlabel ewlblNomVia;
        private brinoria.objetos.ewtextbox ewtxtNomVia;
        private brinoria.objetos.ewlabel ewlblVia;
        private brinoria.objetos.ewcombobox ewcmbSituacion;
        private brinoria.objetos.ewlabel ewlblSituacion;
        private brinoria.objetos.ewcheckbox ewchVivienda;
        private brinoria.objetos.ewcombobox ewcmbTerritorio;
        private brinoria.objetos.ewlabel ewlblTerritorio;
        private brinoria.objetos.ewlabel ewlblReferencia;
        private brinoria.objetos.ewtextbox ewtxtReferencia;
        private brinoria.objetos.UserControls.SiglasVia ewtxtVia;
    }
}
