namespace brinoria.formul
{
    partial class frmMoneda
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            brinoria.objetos.ewlabel lblSimbolo;
            brinoria.objetos.ewlabel lblPosSimbolo;
            brinoria.objetos.ewlabel lblNombreMoneda;
            brinoria.objetos.ewlabel lblNombreFraccion;
            brinoria.objetos.ewlabel lblCodigoISO;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMoneda));
            this.ewTxtAbrev = new brinoria.objetos.ewtextbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewLabelCME = new brinoria.objetos.ewlabel();
            this.ewDecimales = new brinoria.objetos.ewnumericupdown();
            this.ewTxtPVEnta = new brinoria.objetos.ewtextbox();
            this.ewTxtSTotal = new brinoria.objetos.ewtextbox();
            this.ewTxtTotal = new brinoria.objetos.ewtextbox();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewLabelCotMon = new brinoria.objetos.ewlabel();
            this.ewLabelCotEu = new brinoria.objetos.ewlabel();
            this.ewtTxtUno = new brinoria.objetos.ewtextbox();
            this.ewckCME = new brinoria.objetos.ewcheckbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelGeneralCotizaciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanelGeneral = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowLayoutPanelGeneralCME = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelGeneralCME = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelGeneralCotizaciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelCotizaciones = new brinoria.objetos.ewpanel();
            this.lblCotiza = new brinoria.objetos.ewlabel();
            this.lblUno = new brinoria.objetos.ewlabel();
            this.ewtTxtCotiza = new brinoria.objetos.ewtextbox();
            this.btCotiza = new brinoria.objetos.ewbutton();
            this.ewFlowLayoutPanelGeneralMascaras = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelGeneralMascaras = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelMascaras1 = new brinoria.objetos.ewpanel();
            this.ewTxtGTotal = new brinoria.objetos.ewtextbox();
            this.ewpanelMascaras2 = new brinoria.objetos.ewpanel();
            this.ewpanelMascaras3 = new brinoria.objetos.ewpanel();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.tpDiferencias = new System.Windows.Forms.TabPage();
            this._oPanelDiferencias = new brinoria.objetos.ewpanel();
            this._otxtCuentaNegativa = new brinoria.txtbox.UserControls.txtCuenta();
            this._otxtCuentaPositiva = new brinoria.txtbox.UserControls.txtCuenta();
            this.lblNegativas = new brinoria.objetos.ewlabel();
            this.lblPositivas = new brinoria.objetos.ewlabel();
            this._oTituloDiferencias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpNombres = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelSimbolo = new brinoria.objetos.ewpanel();
            this._otxtSimbolo = new brinoria.objetos.ewtextbox();
            this._oPanelNombreFraccion = new brinoria.objetos.ewpanel();
            this._otxtNomFraccion = new brinoria.objetos.ewtextbox();
            this._oPanelPosicionSimbolo = new brinoria.objetos.ewpanel();
            this.cmbSimbolo = new brinoria.objetos.ewcombobox();
            this._oPanelNombreMoneda = new brinoria.objetos.ewpanel();
            this._otxtNomMoneda = new brinoria.objetos.ewtextbox();
            this._oPanelCodigoISO = new brinoria.objetos.ewpanel();
            this._otxtCodigoISO = new brinoria.objetos.ewtextbox();
            this.tpCotizaciones = new System.Windows.Forms.TabPage();
            this.panelCotiza = new brinoria.objetos.ewpanel();
            this._oGridCotiza = new brinoria.objetos.UserControls.Mantegrid();
            lblSimbolo = new brinoria.objetos.ewlabel();
            lblPosSimbolo = new brinoria.objetos.ewlabel();
            lblNombreMoneda = new brinoria.objetos.ewlabel();
            lblNombreFraccion = new brinoria.objetos.ewlabel();
            lblCodigoISO = new brinoria.objetos.ewlabel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewDecimales)).BeginInit();
            this.ewPanelGeneralCotizaciones.SuspendLayout();
            this.ewFlowLayoutPanelGeneral.SuspendLayout();
            this.ewFlowLayoutPanelGeneralCME.SuspendLayout();
            this.ewpanelGeneralCME.SuspendLayout();
            this.ewFlowLayoutPanelGeneralCotizaciones.SuspendLayout();
            this.ewpanelCotizaciones.SuspendLayout();
            this.ewFlowLayoutPanelGeneralMascaras.SuspendLayout();
            this.ewPanelGeneralMascaras.SuspendLayout();
            this.ewpanelMascaras1.SuspendLayout();
            this.ewpanelMascaras2.SuspendLayout();
            this.ewpanelMascaras3.SuspendLayout();
            this.tpDiferencias.SuspendLayout();
            this._oPanelDiferencias.SuspendLayout();
            this._oTituloDiferencias.SuspendLayout();
            this.tpNombres.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this._oPanelSimbolo.SuspendLayout();
            this._oPanelNombreFraccion.SuspendLayout();
            this._oPanelPosicionSimbolo.SuspendLayout();
            this._oPanelNombreMoneda.SuspendLayout();
            this._oPanelCodigoISO.SuspendLayout();
            this.tpCotizaciones.SuspendLayout();
            this.panelCotiza.SuspendLayout();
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
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxNombre.Size = new System.Drawing.Size(236, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(664, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewTxtAbrev);
            this.tabPageCodigoNombre.Controls.Add(this.ewlabel1);
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(656, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewTxtAbrev, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpDiferencias);
            this.ewtcPaginas.Controls.Add(this.tpNombres);
            this.ewtcPaginas.Controls.Add(this.tpCotizaciones);
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(659, 260);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCotizaciones, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpNombres, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDiferencias, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewFlowLayoutPanelGeneral);
            this.tpGeneral.Size = new System.Drawing.Size(651, 228);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(664, 438);
            this._oToolStripContainer.Size = new System.Drawing.Size(664, 463);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(650, 22);
            this.ewPanelTituloLineaDetalles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(650, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(189, 1);
            // 
            // lblSimbolo
            // 
            lblSimbolo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblSimbolo.AutoSize = true;
            lblSimbolo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblSimbolo.Location = new System.Drawing.Point(15, 11);
            lblSimbolo.Name = "lblSimbolo";
            lblSimbolo.Size = new System.Drawing.Size(96, 17);
            lblSimbolo.TabIndex = 1;
            lblSimbolo.Text = "Símbolo divisa:";
            // 
            // lblPosSimbolo
            // 
            lblPosSimbolo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblPosSimbolo.AutoSize = true;
            lblPosSimbolo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblPosSimbolo.Location = new System.Drawing.Point(15, 11);
            lblPosSimbolo.Name = "lblPosSimbolo";
            lblPosSimbolo.Size = new System.Drawing.Size(110, 17);
            lblPosSimbolo.TabIndex = 1;
            lblPosSimbolo.Text = "Posición símbolo:";
            // 
            // lblNombreMoneda
            // 
            lblNombreMoneda._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblNombreMoneda.AutoSize = true;
            lblNombreMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblNombreMoneda.Location = new System.Drawing.Point(15, 11);
            lblNombreMoneda.Name = "lblNombreMoneda";
            lblNombreMoneda.Size = new System.Drawing.Size(112, 17);
            lblNombreMoneda.TabIndex = 1;
            lblNombreMoneda.Text = "Nombre moneda:";
            // 
            // lblNombreFraccion
            // 
            lblNombreFraccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblNombreFraccion.AutoSize = true;
            lblNombreFraccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblNombreFraccion.Location = new System.Drawing.Point(15, 11);
            lblNombreFraccion.Name = "lblNombreFraccion";
            lblNombreFraccion.Size = new System.Drawing.Size(110, 17);
            lblNombreFraccion.TabIndex = 1;
            lblNombreFraccion.Text = "Nombre fracción:";
            // 
            // lblCodigoISO
            // 
            lblCodigoISO._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            lblCodigoISO.AutoSize = true;
            lblCodigoISO.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblCodigoISO.Location = new System.Drawing.Point(15, 11);
            lblCodigoISO.Name = "lblCodigoISO";
            lblCodigoISO.Size = new System.Drawing.Size(78, 17);
            lblCodigoISO.TabIndex = 1;
            lblCodigoISO.Text = "Código ISO:";
            // 
            // ewTxtAbrev
            // 
            this.ewTxtAbrev._CanChangeStyle = false;
            this.ewTxtAbrev._DescripcionError = "";
            this.ewTxtAbrev._EditMode = false;
            this.ewTxtAbrev._ErrorValidation = false;
            this.ewTxtAbrev._NoMostrarTecladoTactil = false;
            this.ewTxtAbrev._PasswordChar = '\0';
            this.ewTxtAbrev._PermitirConfigUser = true;
            this.ewTxtAbrev._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtAbrev._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewTxtAbrev._SoloNumeros = false;
            this.ewTxtAbrev._Tactil_Teclat_Numeric = false;
            this.ewTxtAbrev._Tooltip = "";
            this.ewTxtAbrev.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtAbrev.Location = new System.Drawing.Point(424, 38);
            this.ewTxtAbrev.Name = "ewTxtAbrev";
            this.ewTxtAbrev.Size = new System.Drawing.Size(124, 22);
            this.ewTxtAbrev.TabIndex = 3;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(366, 42);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(48, 17);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Abrev.:";
            // 
            // ewLabelCME
            // 
            this.ewLabelCME._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCME.AutoSize = true;
            this.ewLabelCME.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCME.Location = new System.Drawing.Point(10, 2);
            this.ewLabelCME.Name = "ewLabelCME";
            this.ewLabelCME.Size = new System.Drawing.Size(47, 17);
            this.ewLabelCME.TabIndex = 5;
            this.ewLabelCME.Text = "C.M.E.:";
            // 
            // ewDecimales
            // 
            this.ewDecimales._DescripcionError = "";
            this.ewDecimales._EditMode = false;
            this.ewDecimales._ErrorValidation = false;
            this.ewDecimales._PermitirConfigUser = true;
            this.ewDecimales._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewDecimales._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewDecimales._ReadOnly = false;
            this.ewDecimales._SelectOnEntry = false;
            this.ewDecimales._Tooltip = "";
            this.ewDecimales.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewDecimales.Location = new System.Drawing.Point(349, 2);
            this.ewDecimales.Name = "ewDecimales";
            this.ewDecimales.Size = new System.Drawing.Size(67, 22);
            this.ewDecimales.TabIndex = 11;
            this.ewDecimales.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewDecimales.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewTxtPVEnta
            // 
            this.ewTxtPVEnta._CanChangeStyle = false;
            this.ewTxtPVEnta._DescripcionError = "";
            this.ewTxtPVEnta._EditMode = false;
            this.ewTxtPVEnta._ErrorValidation = false;
            this.ewTxtPVEnta._NoMostrarTecladoTactil = false;
            this.ewTxtPVEnta._PasswordChar = '\0';
            this.ewTxtPVEnta._PermitirConfigUser = true;
            this.ewTxtPVEnta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtPVEnta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewTxtPVEnta._SoloNumeros = false;
            this.ewTxtPVEnta._Tactil_Teclat_Numeric = false;
            this.ewTxtPVEnta._Tooltip = "";
            this.ewTxtPVEnta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtPVEnta.Location = new System.Drawing.Point(300, 2);
            this.ewTxtPVEnta.Name = "ewTxtPVEnta";
            this.ewTxtPVEnta.Size = new System.Drawing.Size(117, 22);
            this.ewTxtPVEnta.TabIndex = 10;
            this.ewTxtPVEnta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtSTotal
            // 
            this.ewTxtSTotal._CanChangeStyle = false;
            this.ewTxtSTotal._DescripcionError = "";
            this.ewTxtSTotal._EditMode = false;
            this.ewTxtSTotal._ErrorValidation = false;
            this.ewTxtSTotal._NoMostrarTecladoTactil = false;
            this.ewTxtSTotal._PasswordChar = '\0';
            this.ewTxtSTotal._PermitirConfigUser = true;
            this.ewTxtSTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtSTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewTxtSTotal._SoloNumeros = false;
            this.ewTxtSTotal._Tactil_Teclat_Numeric = false;
            this.ewTxtSTotal._Tooltip = "";
            this.ewTxtSTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtSTotal.Location = new System.Drawing.Point(300, 2);
            this.ewTxtSTotal.Name = "ewTxtSTotal";
            this.ewTxtSTotal.Size = new System.Drawing.Size(117, 22);
            this.ewTxtSTotal.TabIndex = 8;
            this.ewTxtSTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtTotal
            // 
            this.ewTxtTotal._CanChangeStyle = false;
            this.ewTxtTotal._DescripcionError = "";
            this.ewTxtTotal._EditMode = false;
            this.ewTxtTotal._ErrorValidation = false;
            this.ewTxtTotal._NoMostrarTecladoTactil = false;
            this.ewTxtTotal._PasswordChar = '\0';
            this.ewTxtTotal._PermitirConfigUser = true;
            this.ewTxtTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewTxtTotal._SoloNumeros = false;
            this.ewTxtTotal._Tactil_Teclat_Numeric = false;
            this.ewTxtTotal._Tooltip = "";
            this.ewTxtTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtTotal.Location = new System.Drawing.Point(80, 2);
            this.ewTxtTotal.Name = "ewTxtTotal";
            this.ewTxtTotal.Size = new System.Drawing.Size(117, 22);
            this.ewTxtTotal.TabIndex = 9;
            this.ewTxtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(212, 4);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(47, 17);
            this.ewlabel10.TabIndex = 14;
            this.ewlabel10.Text = "Precio/Coste:";
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(212, 4);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(59, 17);
            this.ewlabel9.TabIndex = 13;
            this.ewlabel9.Text = "Subtotal:";
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(7, 4);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(69, 17);
            this.ewlabel8.TabIndex = 12;
            this.ewlabel8.Text = "Gran total:";
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(7, 4);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(39, 17);
            this.ewlabel7.TabIndex = 11;
            this.ewlabel7.Text = "Total:";
            // 
            // ewLabelCotMon
            // 
            this.ewLabelCotMon._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCotMon.AutoSize = true;
            this.ewLabelCotMon.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCotMon.Location = new System.Drawing.Point(423, 3);
            this.ewLabelCotMon.Name = "ewLabelCotMon";
            this.ewLabelCotMon.Size = new System.Drawing.Size(15, 17);
            this.ewLabelCotMon.TabIndex = 11;
            this.ewLabelCotMon.Text = "$";
            this.ewLabelCotMon.Visible = false;
            // 
            // ewLabelCotEu
            // 
            this.ewLabelCotEu._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCotEu.AutoSize = true;
            this.ewLabelCotEu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCotEu.Location = new System.Drawing.Point(203, 4);
            this.ewLabelCotEu.Name = "ewLabelCotEu";
            this.ewLabelCotEu.Size = new System.Drawing.Size(35, 17);
            this.ewLabelCotEu.TabIndex = 10;
            this.ewLabelCotEu.Text = "Euro";
            this.ewLabelCotEu.Visible = false;
            // 
            // ewtTxtUno
            // 
            this.ewtTxtUno._CanChangeStyle = false;
            this.ewtTxtUno._DescripcionError = "";
            this.ewtTxtUno._EditMode = false;
            this.ewtTxtUno._ErrorValidation = false;
            this.ewtTxtUno._NoMostrarTecladoTactil = false;
            this.ewtTxtUno._PasswordChar = '\0';
            this.ewtTxtUno._PermitirConfigUser = true;
            this.ewtTxtUno._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtTxtUno._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtTxtUno._SoloNumeros = false;
            this.ewtTxtUno._Tactil_Teclat_Numeric = false;
            this.ewtTxtUno._Tooltip = "";
            this.ewtTxtUno.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtTxtUno.Location = new System.Drawing.Point(82, 2);
            this.ewtTxtUno.Name = "ewtTxtUno";
            this.ewtTxtUno.Size = new System.Drawing.Size(115, 22);
            this.ewtTxtUno.TabIndex = 5;
            this.ewtTxtUno.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtTxtUno.Visible = false;
            // 
            // ewckCME
            // 
            this.ewckCME._DescripcionError = "";
            this.ewckCME._EditMode = false;
            this.ewckCME._GuardarEnSettings = false;
            this.ewckCME._OpcionConfiguracion = "";
            this.ewckCME._PermitirConfigUser = true;
            this.ewckCME._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewckCME._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewckCME.AutoSize = true;
            this.ewckCME.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewckCME.Location = new System.Drawing.Point(76, 4);
            this.ewckCME.Name = "ewckCME";
            this.ewckCME.Size = new System.Drawing.Size(15, 14);
            this.ewckCME.TabIndex = 4;
            this.ewckCME.UseVisualStyleBackColor = true;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(106, 2);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(200, 17);
            this.ewlabel3.TabIndex = 6;
            this.ewlabel3.Text = "(Comunidad Monetaria Europea)";
            // 
            // ewPanelGeneralCotizaciones
            // 
            this.ewPanelGeneralCotizaciones._Panel.AllowDrop = true;
            this.ewPanelGeneralCotizaciones._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelGeneralCotizaciones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelGeneralCotizaciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralCotizaciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelGeneralCotizaciones._Panel.Name = "_Panel";
            this.ewPanelGeneralCotizaciones._Panel.Size = new System.Drawing.Size(640, 188);
            this.ewPanelGeneralCotizaciones._Panel.TabIndex = 1;
            this.ewPanelGeneralCotizaciones._Titulo = "Cotizaciones";
            this.ewPanelGeneralCotizaciones.AllowDrop = true;
            this.ewPanelGeneralCotizaciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneralCotizaciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneralCotizaciones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralCotizaciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneralCotizaciones.Name = "ewPanelGeneralCotizaciones";
            this.ewPanelGeneralCotizaciones.Size = new System.Drawing.Size(640, 22);
            this.ewPanelGeneralCotizaciones.TabIndex = 11;
            // 
            // ewFlowLayoutPanelGeneral
            // 
            this.ewFlowLayoutPanelGeneral.AutoSize = true;
            this.ewFlowLayoutPanelGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.ewFlowLayoutPanelGeneralCME);
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.ewFlowLayoutPanelGeneralCotizaciones);
            this.ewFlowLayoutPanelGeneral.Controls.Add(this.ewFlowLayoutPanelGeneralMascaras);
            this.ewFlowLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanelGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewFlowLayoutPanelGeneral.Name = "ewFlowLayoutPanelGeneral";
            this.ewFlowLayoutPanelGeneral.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowLayoutPanelGeneral.Size = new System.Drawing.Size(645, 222);
            this.ewFlowLayoutPanelGeneral.TabIndex = 12;
            // 
            // ewFlowLayoutPanelGeneralCME
            // 
            this.ewFlowLayoutPanelGeneralCME.AutoSize = true;
            this.ewFlowLayoutPanelGeneralCME.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelGeneralCME.Controls.Add(this.ewpanelGeneralCME);
            this.ewFlowLayoutPanelGeneralCME.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelGeneralCME.Location = new System.Drawing.Point(5, 5);
            this.ewFlowLayoutPanelGeneralCME.Name = "ewFlowLayoutPanelGeneralCME";
            this.ewFlowLayoutPanelGeneralCME.Size = new System.Drawing.Size(315, 27);
            this.ewFlowLayoutPanelGeneralCME.TabIndex = 14;
            // 
            // ewpanelGeneralCME
            // 
            this.ewpanelGeneralCME.AutoSize = true;
            this.ewpanelGeneralCME.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGeneralCME.Controls.Add(this.ewlabel3);
            this.ewpanelGeneralCME.Controls.Add(this.ewckCME);
            this.ewpanelGeneralCME.Controls.Add(this.ewLabelCME);
            this.ewpanelGeneralCME.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelGeneralCME.Location = new System.Drawing.Point(3, 3);
            this.ewpanelGeneralCME.Name = "ewpanelGeneralCME";
            this.ewpanelGeneralCME.Size = new System.Drawing.Size(309, 21);
            this.ewpanelGeneralCME.TabIndex = 10;
            // 
            // ewFlowLayoutPanelGeneralCotizaciones
            // 
            this.ewFlowLayoutPanelGeneralCotizaciones.AutoSize = true;
            this.ewFlowLayoutPanelGeneralCotizaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelGeneralCotizaciones.Controls.Add(this.ewPanelGeneralCotizaciones);
            this.ewFlowLayoutPanelGeneralCotizaciones.Controls.Add(this.ewpanelCotizaciones);
            this.ewFlowLayoutPanelGeneralCotizaciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelGeneralCotizaciones.Location = new System.Drawing.Point(5, 38);
            this.ewFlowLayoutPanelGeneralCotizaciones.Name = "ewFlowLayoutPanelGeneralCotizaciones";
            this.ewFlowLayoutPanelGeneralCotizaciones.Size = new System.Drawing.Size(640, 55);
            this.ewFlowLayoutPanelGeneralCotizaciones.TabIndex = 2;
            // 
            // ewpanelCotizaciones
            // 
            this.ewpanelCotizaciones.AutoSize = true;
            this.ewpanelCotizaciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCotizaciones.Controls.Add(this.lblCotiza);
            this.ewpanelCotizaciones.Controls.Add(this.lblUno);
            this.ewpanelCotizaciones.Controls.Add(this.ewtTxtCotiza);
            this.ewpanelCotizaciones.Controls.Add(this.btCotiza);
            this.ewpanelCotizaciones.Controls.Add(this.ewLabelCotEu);
            this.ewpanelCotizaciones.Controls.Add(this.ewLabelCotMon);
            this.ewpanelCotizaciones.Controls.Add(this.ewtTxtUno);
            this.ewpanelCotizaciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelCotizaciones.Location = new System.Drawing.Point(3, 25);
            this.ewpanelCotizaciones.Name = "ewpanelCotizaciones";
            this.ewpanelCotizaciones.Size = new System.Drawing.Size(564, 27);
            this.ewpanelCotizaciones.TabIndex = 10;
            // 
            // lblCotiza
            // 
            this.lblCotiza._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCotiza.AutoSize = true;
            this.lblCotiza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCotiza.Location = new System.Drawing.Point(300, 3);
            this.lblCotiza.Name = "lblCotiza";
            this.lblCotiza.Size = new System.Drawing.Size(15, 17);
            this.lblCotiza.TabIndex = 16;
            this.lblCotiza.Text = "$";
            // 
            // lblUno
            // 
            this.lblUno._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUno.AutoSize = true;
            this.lblUno.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUno.Location = new System.Drawing.Point(85, 4);
            this.lblUno.Name = "lblUno";
            this.lblUno.Size = new System.Drawing.Size(35, 17);
            this.lblUno.TabIndex = 15;
            this.lblUno.Text = "Euro";
            // 
            // ewtTxtCotiza
            // 
            this.ewtTxtCotiza._CanChangeStyle = false;
            this.ewtTxtCotiza._DescripcionError = "";
            this.ewtTxtCotiza._EditMode = false;
            this.ewtTxtCotiza._ErrorValidation = false;
            this.ewtTxtCotiza._NoMostrarTecladoTactil = false;
            this.ewtTxtCotiza._PasswordChar = '\0';
            this.ewtTxtCotiza._PermitirConfigUser = true;
            this.ewtTxtCotiza._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtTxtCotiza._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtTxtCotiza._SoloNumeros = false;
            this.ewtTxtCotiza._Tactil_Teclat_Numeric = false;
            this.ewtTxtCotiza._Tooltip = "";
            this.ewtTxtCotiza.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtTxtCotiza.Location = new System.Drawing.Point(302, 2);
            this.ewtTxtCotiza.Name = "ewtTxtCotiza";
            this.ewtTxtCotiza.Size = new System.Drawing.Size(115, 22);
            this.ewtTxtCotiza.TabIndex = 14;
            this.ewtTxtCotiza.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtTxtCotiza.Visible = false;
            // 
            // btCotiza
            // 
            this.btCotiza._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btCotiza._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btCotiza._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btCotiza._Tooltip = "";
            this.btCotiza.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCotiza.Location = new System.Drawing.Point(533, 0);
            this.btCotiza.Name = "btCotiza";
            this.btCotiza.Size = new System.Drawing.Size(28, 23);
            this.btCotiza.TabIndex = 13;
            this.btCotiza.Text = "...";
            this.btCotiza.UseVisualStyleBackColor = true;
            this.btCotiza.Click += new System.EventHandler(this.btCotiza_Click);
            // 
            // ewFlowLayoutPanelGeneralMascaras
            // 
            this.ewFlowLayoutPanelGeneralMascaras.AutoSize = true;
            this.ewFlowLayoutPanelGeneralMascaras.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelGeneralMascaras.Controls.Add(this.ewPanelGeneralMascaras);
            this.ewFlowLayoutPanelGeneralMascaras.Controls.Add(this.ewpanelMascaras1);
            this.ewFlowLayoutPanelGeneralMascaras.Controls.Add(this.ewpanelMascaras2);
            this.ewFlowLayoutPanelGeneralMascaras.Controls.Add(this.ewpanelMascaras3);
            this.ewFlowLayoutPanelGeneralMascaras.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowLayoutPanelGeneralMascaras.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelGeneralMascaras.Location = new System.Drawing.Point(651, 5);
            this.ewFlowLayoutPanelGeneralMascaras.Name = "ewFlowLayoutPanelGeneralMascaras";
            this.ewFlowLayoutPanelGeneralMascaras.Size = new System.Drawing.Size(640, 121);
            this.ewFlowLayoutPanelGeneralMascaras.TabIndex = 13;
            // 
            // ewPanelGeneralMascaras
            // 
            this.ewPanelGeneralMascaras._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralMascaras._Panel.Name = "_Panel";
            this.ewPanelGeneralMascaras._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelGeneralMascaras._Panel.TabIndex = 1;
            this.ewPanelGeneralMascaras._Titulo = "Máscaras";
            this.ewPanelGeneralMascaras.AllowDrop = true;
            this.ewPanelGeneralMascaras.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGeneralMascaras.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGeneralMascaras.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGeneralMascaras.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGeneralMascaras.Name = "ewPanelGeneralMascaras";
            this.ewPanelGeneralMascaras.Size = new System.Drawing.Size(640, 22);
            this.ewPanelGeneralMascaras.TabIndex = 14;
            // 
            // ewpanelMascaras1
            // 
            this.ewpanelMascaras1.AutoSize = true;
            this.ewpanelMascaras1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMascaras1.Controls.Add(this.ewTxtGTotal);
            this.ewpanelMascaras1.Controls.Add(this.ewlabel8);
            this.ewpanelMascaras1.Controls.Add(this.ewlabel9);
            this.ewpanelMascaras1.Controls.Add(this.ewTxtSTotal);
            this.ewpanelMascaras1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelMascaras1.Location = new System.Drawing.Point(3, 25);
            this.ewpanelMascaras1.Name = "ewpanelMascaras1";
            this.ewpanelMascaras1.Size = new System.Drawing.Size(420, 27);
            this.ewpanelMascaras1.TabIndex = 14;
            // 
            // ewTxtGTotal
            // 
            this.ewTxtGTotal._CanChangeStyle = false;
            this.ewTxtGTotal._DescripcionError = "";
            this.ewTxtGTotal._EditMode = false;
            this.ewTxtGTotal._ErrorValidation = false;
            this.ewTxtGTotal._NoMostrarTecladoTactil = false;
            this.ewTxtGTotal._PasswordChar = '\0';
            this.ewTxtGTotal._PermitirConfigUser = true;
            this.ewTxtGTotal._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtGTotal._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewTxtGTotal._SoloNumeros = false;
            this.ewTxtGTotal._Tactil_Teclat_Numeric = false;
            this.ewTxtGTotal._Tooltip = "";
            this.ewTxtGTotal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtGTotal.Location = new System.Drawing.Point(80, 2);
            this.ewTxtGTotal.Name = "ewTxtGTotal";
            this.ewTxtGTotal.Size = new System.Drawing.Size(117, 22);
            this.ewTxtGTotal.TabIndex = 14;
            this.ewTxtGTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelMascaras2
            // 
            this.ewpanelMascaras2.AutoSize = true;
            this.ewpanelMascaras2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMascaras2.Controls.Add(this.ewlabel7);
            this.ewpanelMascaras2.Controls.Add(this.ewTxtTotal);
            this.ewpanelMascaras2.Controls.Add(this.ewlabel10);
            this.ewpanelMascaras2.Controls.Add(this.ewTxtPVEnta);
            this.ewpanelMascaras2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelMascaras2.Location = new System.Drawing.Point(3, 58);
            this.ewpanelMascaras2.Name = "ewpanelMascaras2";
            this.ewpanelMascaras2.Size = new System.Drawing.Size(420, 27);
            this.ewpanelMascaras2.TabIndex = 15;
            // 
            // ewpanelMascaras3
            // 
            this.ewpanelMascaras3.AutoSize = true;
            this.ewpanelMascaras3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMascaras3.Controls.Add(this.ewlabel11);
            this.ewpanelMascaras3.Controls.Add(this.ewDecimales);
            this.ewpanelMascaras3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelMascaras3.Location = new System.Drawing.Point(3, 91);
            this.ewpanelMascaras3.Name = "ewpanelMascaras3";
            this.ewpanelMascaras3.Size = new System.Drawing.Size(419, 27);
            this.ewpanelMascaras3.TabIndex = 16;
            // 
            // ewlabel11
            // 
            this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new System.Drawing.Point(212, 3);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(121, 17);
            this.ewlabel11.TabIndex = 16;
            this.ewlabel11.Text = "Redondeo decimal:";
            // 
            // tpDiferencias
            // 
            this.tpDiferencias.BackColor = System.Drawing.SystemColors.Control;
            this.tpDiferencias.Controls.Add(this._oPanelDiferencias);
            this.tpDiferencias.Location = new System.Drawing.Point(4, 28);
            this.tpDiferencias.Name = "tpDiferencias";
            this.tpDiferencias.Size = new System.Drawing.Size(651, 228);
            this.tpDiferencias.TabIndex = 1;
            this.tpDiferencias.Text = "Cuentas diferencias de cambio";
            // 
            // _oPanelDiferencias
            // 
            this._oPanelDiferencias.Controls.Add(this._otxtCuentaNegativa);
            this._oPanelDiferencias.Controls.Add(this._otxtCuentaPositiva);
            this._oPanelDiferencias.Controls.Add(this.lblNegativas);
            this._oPanelDiferencias.Controls.Add(this.lblPositivas);
            this._oPanelDiferencias.Controls.Add(this._oTituloDiferencias);
            this._oPanelDiferencias.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelDiferencias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelDiferencias.Location = new System.Drawing.Point(0, 0);
            this._oPanelDiferencias.Name = "_oPanelDiferencias";
            this._oPanelDiferencias.Size = new System.Drawing.Size(651, 228);
            this._oPanelDiferencias.TabIndex = 1;
            // 
            // _otxtCuentaNegativa
            // 
            this._otxtCuentaNegativa._Alto_Despleg_Combo = 106;
            this._otxtCuentaNegativa._Ancho_Despleg_Combo = 197;
            this._otxtCuentaNegativa._AnchoCombo = 0;
            this._otxtCuentaNegativa._Autoload_Mante_FirstValue = false;
            this._otxtCuentaNegativa._CaracterAncho = ' ';
            this._otxtCuentaNegativa._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtCuentaNegativa._CrearManteSiCodigoNoExiste = true;
            this._otxtCuentaNegativa._DescripcionError = "";
            this._otxtCuentaNegativa._EditMode = false;
            this._otxtCuentaNegativa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCuentaNegativa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtCuentaNegativa._ListaTodosCodigos")));
            this._otxtCuentaNegativa._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtCuentaNegativa._Mostrar_Mensaje = true;
            this._otxtCuentaNegativa._MostrarCif = false;
            this._otxtCuentaNegativa._PermitirConfigUser = true;
            this._otxtCuentaNegativa._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtCuentaNegativa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtCuentaNegativa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._otxtCuentaNegativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCuentaNegativa.Location = new System.Drawing.Point(40, 133);
            this._otxtCuentaNegativa.Margin = new System.Windows.Forms.Padding(2);
            this._otxtCuentaNegativa.Name = "_otxtCuentaNegativa";
            this._otxtCuentaNegativa.Size = new System.Drawing.Size(597, 25);
            this._otxtCuentaNegativa.TabIndex = 4;
            // 
            // _otxtCuentaPositiva
            // 
            this._otxtCuentaPositiva._Alto_Despleg_Combo = 106;
            this._otxtCuentaPositiva._Ancho_Despleg_Combo = 197;
            this._otxtCuentaPositiva._AnchoCombo = 0;
            this._otxtCuentaPositiva._Autoload_Mante_FirstValue = false;
            this._otxtCuentaPositiva._CaracterAncho = ' ';
            this._otxtCuentaPositiva._Consultar_Usuario_Seleccion_Multiple = true;
            this._otxtCuentaPositiva._CrearManteSiCodigoNoExiste = true;
            this._otxtCuentaPositiva._DescripcionError = "";
            this._otxtCuentaPositiva._EditMode = false;
            this._otxtCuentaPositiva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCuentaPositiva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("_otxtCuentaPositiva._ListaTodosCodigos")));
            this._otxtCuentaPositiva._MensajeNoSePuedeCrear = "El código no es válido.";
            this._otxtCuentaPositiva._Mostrar_Mensaje = true;
            this._otxtCuentaPositiva._MostrarCif = false;
            this._otxtCuentaPositiva._PermitirConfigUser = true;
            this._otxtCuentaPositiva._PermitirFiltradoAutomaticoTextoParcial = true;
            this._otxtCuentaPositiva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this._otxtCuentaPositiva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._otxtCuentaPositiva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._otxtCuentaPositiva.Location = new System.Drawing.Point(40, 62);
            this._otxtCuentaPositiva.Margin = new System.Windows.Forms.Padding(2);
            this._otxtCuentaPositiva.Name = "_otxtCuentaPositiva";
            this._otxtCuentaPositiva.Size = new System.Drawing.Size(597, 25);
            this._otxtCuentaPositiva.TabIndex = 3;
            // 
            // lblNegativas
            // 
            this.lblNegativas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNegativas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNegativas.AutoSize = true;
            this.lblNegativas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNegativas.Location = new System.Drawing.Point(37, 105);
            this.lblNegativas.Name = "lblNegativas";
            this.lblNegativas.Size = new System.Drawing.Size(240, 17);
            this.lblNegativas.TabIndex = 2;
            this.lblNegativas.Text = "Cuenta diferencias de cambio negativas";
            // 
            // lblPositivas
            // 
            this.lblPositivas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPositivas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPositivas.AutoSize = true;
            this.lblPositivas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPositivas.Location = new System.Drawing.Point(37, 33);
            this.lblPositivas.Name = "lblPositivas";
            this.lblPositivas.Size = new System.Drawing.Size(236, 17);
            this.lblPositivas.TabIndex = 1;
            this.lblPositivas.Text = "Cuenta diferencias de cambio positivas";
            // 
            // _oTituloDiferencias
            // 
            this._oTituloDiferencias._Panel.AllowDrop = true;
            this._oTituloDiferencias._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTituloDiferencias._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oTituloDiferencias._Panel.Location = new System.Drawing.Point(0, 0);
            this._oTituloDiferencias._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._oTituloDiferencias._Panel.Name = "_Panel";
            this._oTituloDiferencias._Panel.Size = new System.Drawing.Size(651, 25);
            this._oTituloDiferencias._Panel.TabIndex = 1;
            this._oTituloDiferencias._Titulo = "Cuentas diferencias de cambio";
            this._oTituloDiferencias.AllowDrop = true;
            this._oTituloDiferencias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._oTituloDiferencias.BackColor = System.Drawing.SystemColors.Control;
            this._oTituloDiferencias.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oTituloDiferencias.Location = new System.Drawing.Point(0, 0);
            this._oTituloDiferencias.Margin = new System.Windows.Forms.Padding(0);
            this._oTituloDiferencias.Name = "_oTituloDiferencias";
            this._oTituloDiferencias.Size = new System.Drawing.Size(651, 25);
            this._oTituloDiferencias.TabIndex = 0;
            // 
            // tpNombres
            // 
            this.tpNombres.BackColor = System.Drawing.SystemColors.Control;
            this.tpNombres.Controls.Add(this.ewtablelayoutpanel1);
            this.tpNombres.Location = new System.Drawing.Point(4, 28);
            this.tpNombres.Name = "tpNombres";
            this.tpNombres.Size = new System.Drawing.Size(651, 228);
            this.tpNombres.TabIndex = 2;
            this.tpNombres.Text = "Nombres y símbolos";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.AutoSize = true;
            this.ewtablelayoutpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this._oPanelSimbolo, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this._oPanelNombreFraccion, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this._oPanelPosicionSimbolo, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this._oPanelNombreMoneda, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this._oPanelCodigoISO, 0, 4);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 5;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(651, 228);
            this.ewtablelayoutpanel1.TabIndex = 5;
            // 
            // _oPanelSimbolo
            // 
            this._oPanelSimbolo.Controls.Add(this._otxtSimbolo);
            this._oPanelSimbolo.Controls.Add(lblSimbolo);
            this._oPanelSimbolo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelSimbolo.Location = new System.Drawing.Point(0, 0);
            this._oPanelSimbolo.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelSimbolo.Name = "_oPanelSimbolo";
            this._oPanelSimbolo.Padding = new System.Windows.Forms.Padding(10);
            this._oPanelSimbolo.Size = new System.Drawing.Size(254, 40);
            this._oPanelSimbolo.TabIndex = 2;
            // 
            // _otxtSimbolo
            // 
            this._otxtSimbolo._CanChangeStyle = false;
            this._otxtSimbolo._DescripcionError = "";
            this._otxtSimbolo._EditMode = false;
            this._otxtSimbolo._ErrorValidation = false;
            this._otxtSimbolo._NoMostrarTecladoTactil = false;
            this._otxtSimbolo._PasswordChar = '\0';
            this._otxtSimbolo._PermitirConfigUser = true;
            this._otxtSimbolo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this._otxtSimbolo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this._otxtSimbolo._SoloNumeros = false;
            this._otxtSimbolo._Tactil_Teclat_Numeric = false;
            this._otxtSimbolo._Tooltip = "";
            this._otxtSimbolo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtSimbolo.Location = new System.Drawing.Point(147, 10);
            this._otxtSimbolo.MaxLength = 3;
            this._otxtSimbolo.Name = "_otxtSimbolo";
            this._otxtSimbolo.Size = new System.Drawing.Size(94, 22);
            this._otxtSimbolo.TabIndex = 2;
            // 
            // _oPanelNombreFraccion
            // 
            this._oPanelNombreFraccion.Controls.Add(this._otxtNomFraccion);
            this._oPanelNombreFraccion.Controls.Add(lblNombreFraccion);
            this._oPanelNombreFraccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelNombreFraccion.Location = new System.Drawing.Point(0, 120);
            this._oPanelNombreFraccion.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelNombreFraccion.Name = "_oPanelNombreFraccion";
            this._oPanelNombreFraccion.Padding = new System.Windows.Forms.Padding(10);
            this._oPanelNombreFraccion.Size = new System.Drawing.Size(469, 40);
            this._oPanelNombreFraccion.TabIndex = 4;
            // 
            // _otxtNomFraccion
            // 
            this._otxtNomFraccion._CanChangeStyle = false;
            this._otxtNomFraccion._DescripcionError = "";
            this._otxtNomFraccion._EditMode = false;
            this._otxtNomFraccion._ErrorValidation = false;
            this._otxtNomFraccion._NoMostrarTecladoTactil = false;
            this._otxtNomFraccion._PasswordChar = '\0';
            this._otxtNomFraccion._PermitirConfigUser = true;
            this._otxtNomFraccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this._otxtNomFraccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this._otxtNomFraccion._SoloNumeros = false;
            this._otxtNomFraccion._Tactil_Teclat_Numeric = false;
            this._otxtNomFraccion._Tooltip = "";
            this._otxtNomFraccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtNomFraccion.Location = new System.Drawing.Point(147, 10);
            this._otxtNomFraccion.MaxLength = 20;
            this._otxtNomFraccion.Name = "_otxtNomFraccion";
            this._otxtNomFraccion.Size = new System.Drawing.Size(309, 22);
            this._otxtNomFraccion.TabIndex = 2;
            // 
            // _oPanelPosicionSimbolo
            // 
            this._oPanelPosicionSimbolo.Controls.Add(this.cmbSimbolo);
            this._oPanelPosicionSimbolo.Controls.Add(lblPosSimbolo);
            this._oPanelPosicionSimbolo.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelPosicionSimbolo.Location = new System.Drawing.Point(0, 40);
            this._oPanelPosicionSimbolo.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelPosicionSimbolo.Name = "_oPanelPosicionSimbolo";
            this._oPanelPosicionSimbolo.Padding = new System.Windows.Forms.Padding(10);
            this._oPanelPosicionSimbolo.Size = new System.Drawing.Size(328, 40);
            this._oPanelPosicionSimbolo.TabIndex = 3;
            // 
            // cmbSimbolo
            // 
            this.cmbSimbolo._DescripcionError = "";
            this.cmbSimbolo._EditMode = false;
            this.cmbSimbolo._ErrorValidation = false;
            this.cmbSimbolo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbSimbolo._PermitirConfigUser = true;
            this.cmbSimbolo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbSimbolo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbSimbolo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbSimbolo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSimbolo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbSimbolo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbSimbolo.FormattingEnabled = true;
            this.cmbSimbolo.Location = new System.Drawing.Point(147, 9);
            this.cmbSimbolo.Name = "cmbSimbolo";
            this.cmbSimbolo.Size = new System.Drawing.Size(168, 24);
            this.cmbSimbolo.TabIndex = 3;
            // 
            // _oPanelNombreMoneda
            // 
            this._oPanelNombreMoneda.Controls.Add(this._otxtNomMoneda);
            this._oPanelNombreMoneda.Controls.Add(lblNombreMoneda);
            this._oPanelNombreMoneda.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelNombreMoneda.Location = new System.Drawing.Point(0, 80);
            this._oPanelNombreMoneda.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelNombreMoneda.Name = "_oPanelNombreMoneda";
            this._oPanelNombreMoneda.Padding = new System.Windows.Forms.Padding(10);
            this._oPanelNombreMoneda.Size = new System.Drawing.Size(469, 40);
            this._oPanelNombreMoneda.TabIndex = 3;
            // 
            // _otxtNomMoneda
            // 
            this._otxtNomMoneda._CanChangeStyle = false;
            this._otxtNomMoneda._DescripcionError = "";
            this._otxtNomMoneda._EditMode = false;
            this._otxtNomMoneda._ErrorValidation = false;
            this._otxtNomMoneda._NoMostrarTecladoTactil = false;
            this._otxtNomMoneda._PasswordChar = '\0';
            this._otxtNomMoneda._PermitirConfigUser = true;
            this._otxtNomMoneda._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this._otxtNomMoneda._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this._otxtNomMoneda._SoloNumeros = false;
            this._otxtNomMoneda._Tactil_Teclat_Numeric = false;
            this._otxtNomMoneda._Tooltip = "";
            this._otxtNomMoneda.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtNomMoneda.Location = new System.Drawing.Point(147, 10);
            this._otxtNomMoneda.MaxLength = 25;
            this._otxtNomMoneda.Name = "_otxtNomMoneda";
            this._otxtNomMoneda.Size = new System.Drawing.Size(309, 22);
            this._otxtNomMoneda.TabIndex = 2;
            // 
            // _oPanelCodigoISO
            // 
            this._oPanelCodigoISO.Controls.Add(this._otxtCodigoISO);
            this._oPanelCodigoISO.Controls.Add(lblCodigoISO);
            this._oPanelCodigoISO.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelCodigoISO.Location = new System.Drawing.Point(0, 160);
            this._oPanelCodigoISO.Margin = new System.Windows.Forms.Padding(0);
            this._oPanelCodigoISO.Name = "_oPanelCodigoISO";
            this._oPanelCodigoISO.Padding = new System.Windows.Forms.Padding(10);
            this._oPanelCodigoISO.Size = new System.Drawing.Size(254, 40);
            this._oPanelCodigoISO.TabIndex = 5;
            // 
            // _otxtCodigoISO
            // 
            this._otxtCodigoISO._CanChangeStyle = false;
            this._otxtCodigoISO._DescripcionError = "";
            this._otxtCodigoISO._EditMode = false;
            this._otxtCodigoISO._ErrorValidation = false;
            this._otxtCodigoISO._NoMostrarTecladoTactil = false;
            this._otxtCodigoISO._PasswordChar = '\0';
            this._otxtCodigoISO._PermitirConfigUser = true;
            this._otxtCodigoISO._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this._otxtCodigoISO._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this._otxtCodigoISO._SoloNumeros = false;
            this._otxtCodigoISO._Tactil_Teclat_Numeric = false;
            this._otxtCodigoISO._Tooltip = "";
            this._otxtCodigoISO.Font = new System.Drawing.Font("Arial", 9.5F);
            this._otxtCodigoISO.Location = new System.Drawing.Point(147, 10);
            this._otxtCodigoISO.MaxLength = 3;
            this._otxtCodigoISO.Name = "_otxtCodigoISO";
            this._otxtCodigoISO.Size = new System.Drawing.Size(94, 22);
            this._otxtCodigoISO.TabIndex = 2;
            // 
            // tpCotizaciones
            // 
            this.tpCotizaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tpCotizaciones.Controls.Add(this.panelCotiza);
            this.tpCotizaciones.Location = new System.Drawing.Point(4, 28);
            this.tpCotizaciones.Name = "tpCotizaciones";
            this.tpCotizaciones.Size = new System.Drawing.Size(651, 228);
            this.tpCotizaciones.TabIndex = 3;
            this.tpCotizaciones.Text = "Cotizaciones";
            // 
            // panelCotiza
            // 
            this.panelCotiza.Controls.Add(this._oGridCotiza);
            this.panelCotiza.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCotiza.Font = new System.Drawing.Font("Arial", 9.5F);
            this.panelCotiza.Location = new System.Drawing.Point(0, 0);
            this.panelCotiza.Name = "panelCotiza";
            this.panelCotiza.Padding = new System.Windows.Forms.Padding(10);
            this.panelCotiza.Size = new System.Drawing.Size(651, 228);
            this.panelCotiza.TabIndex = 1;
            // 
            // _oGridCotiza
            // 
            this._oGridCotiza._Anadir_Location = new System.Drawing.Point(0, 0);
            this._oGridCotiza._Anadir_Text = "Añadir";
            this._oGridCotiza._Anadir_Tooltip = "";
            this._oGridCotiza._Borrar_Location = new System.Drawing.Point(82, 221);
            this._oGridCotiza._Borrar_Text = "Borrar";
            this._oGridCotiza._Borrar_Tooltip = "";
            this._oGridCotiza._CurrentCel = null;
            this._oGridCotiza._Insertar_Text = "Insertar";
            this._oGridCotiza._Insertar_Tooltip = "";
            this._oGridCotiza._InsertarConIntro = true;
            this._oGridCotiza._ManteTRel = null;
            this._oGridCotiza._MostrarBrowMante = false;
            this._oGridCotiza._ReadOnly = false;
            this._oGridCotiza._RecuadroVisible = true;
            this._oGridCotiza._Tactil = false;
            this._oGridCotiza._Texto_Borrar_Registro = "";
            this._oGridCotiza.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oGridCotiza.Location = new System.Drawing.Point(10, 10);
            this._oGridCotiza.Name = "_oGridCotiza";
            this._oGridCotiza.Size = new System.Drawing.Size(631, 208);
            this._oGridCotiza.TabIndex = 0;
            // 
            // _TituloCabecera
            // 
            this._TituloCabecera = "Monedas";
            // 
            // _TituloMenu
            // 
            this._TituloMenu = "Moneda";
            // 
            // frmMoneda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 496);
            this.Name = "frmMoneda";
            this.Text = "Divisas";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewDecimales)).EndInit();
            this.ewPanelGeneralCotizaciones.ResumeLayout(false);
            this.ewFlowLayoutPanelGeneral.ResumeLayout(false);
            this.ewFlowLayoutPanelGeneral.PerformLayout();
            this.ewFlowLayoutPanelGeneralCME.ResumeLayout(false);
            this.ewFlowLayoutPanelGeneralCME.PerformLayout();
            this.ewpanelGeneralCME.ResumeLayout(false);
            this.ewpanelGeneralCME.PerformLayout();
            this.ewFlowLayoutPanelGeneralCotizaciones.ResumeLayout(false);
            this.ewFlowLayoutPanelGeneralCotizaciones.PerformLayout();
            this.ewpanelCotizaciones.ResumeLayout(false);
            this.ewpanelCotizaciones.PerformLayout();
            this.ewFlowLayoutPanelGeneralMascaras.ResumeLayout(false);
            this.ewFlowLayoutPanelGeneralMascaras.PerformLayout();
            this.ewPanelGeneralMascaras.ResumeLayout(false);
            this.ewpanelMascaras1.ResumeLayout(false);
            this.ewpanelMascaras1.PerformLayout();
            this.ewpanelMascaras2.ResumeLayout(false);
            this.ewpanelMascaras2.PerformLayout();
            this.ewpanelMascaras3.ResumeLayout(false);
            this.ewpanelMascaras3.PerformLayout();
            this.tpDiferencias.ResumeLayout(false);
            this._oPanelDiferencias.ResumeLayout(false);
            this._oPanelDiferencias.PerformLayout();
            this._oTituloDiferencias.ResumeLayout(false);
            this.tpNombres.ResumeLayout(false);
            this.tpNombres.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this._oPanelSimbolo.ResumeLayout(false);
            this._oPanelSimbolo.PerformLayout();
            this._oPanelNombreFraccion.ResumeLayout(false);
            this._oPanelNombreFraccion.PerformLayout();
            this._oPanelPosicionSimbolo.ResumeLayout(false);
            this._oPanelPosicionSimbolo.PerformLayout();
            this._oPanelNombreMoneda.ResumeLayout(false);
            this._oPanelNombreMoneda.PerformLayout();
            this._oPanelCodigoISO.ResumeLayout(false);
            this._oPanelCodigoISO.PerformLayout();
            this.tpCotizaciones.ResumeLayout(false);
            this.panelCotiza.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtextbox ewTxtAbrev;
                private objetos.ewlabel ewlabel1;
        private objetos.ewcheckbox ewckCME;
        private objetos.ewlabel ewlabel3;
        private objetos.ewlabel ewLabelCME;
        private objetos.ewtextbox ewtTxtUno;
        private objetos.ewnumericupdown ewDecimales;
        private objetos.ewtextbox ewTxtPVEnta;
        private objetos.ewtextbox ewTxtSTotal;
        private objetos.ewtextbox ewTxtTotal;
        private objetos.ewlabel ewlabel10;
        private objetos.ewlabel ewlabel9;
        private objetos.ewlabel ewlabel8;
        private objetos.ewlabel ewlabel7;
        private objetos.ewlabel ewLabelCotMon;
        private objetos.ewlabel ewLabelCotEu;
        private objetos.UserControls.ewPanelTitulo ewPanelGeneralCotizaciones;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneral;
        private objetos.ewpanel ewpanelCotizaciones;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneralCotizaciones;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneralMascaras;
        private objetos.ewpanel ewpanelMascaras1;
        private objetos.ewpanel ewpanelMascaras2;
        private objetos.UserControls.ewPanelTitulo ewPanelGeneralMascaras;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanelGeneralCME;
        private objetos.ewpanel ewpanelGeneralCME;
        private objetos.ewpanel ewpanelMascaras3;
        private objetos.ewlabel ewlabel11;
        private System.Windows.Forms.TabPage tpDiferencias;
        private objetos.ewpanel _oPanelDiferencias;
        private objetos.ewlabel lblNegativas;
        private objetos.ewlabel lblPositivas;
        private objetos.UserControls.ewPanelTitulo _oTituloDiferencias;
        private System.Windows.Forms.TabPage tpNombres;
        private txtbox.UserControls.txtCuenta _otxtCuentaNegativa;
        private txtbox.UserControls.txtCuenta _otxtCuentaPositiva;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewpanel _oPanelSimbolo;
        private objetos.ewtextbox _otxtSimbolo;
        private objetos.ewpanel _oPanelNombreFraccion;
        private objetos.ewtextbox _otxtNomFraccion;
        private objetos.ewpanel _oPanelPosicionSimbolo;
        private objetos.ewpanel _oPanelNombreMoneda;
        private objetos.ewtextbox _otxtNomMoneda;
        private objetos.ewbutton btCotiza;
        private objetos.ewtextbox ewTxtGTotal;
        private objetos.ewcombobox cmbSimbolo;
        private objetos.ewtextbox ewtTxtCotiza;
        private System.Windows.Forms.TabPage tpCotizaciones;
        private objetos.UserControls.Mantegrid _oGridCotiza;
        private objetos.ewlabel lblCotiza;
        private objetos.ewlabel lblUno;
        private objetos.ewpanel panelCotiza;
        private objetos.ewpanel _oPanelCodigoISO;
        private objetos.ewtextbox _otxtCodigoISO;
    }
}
