/*
 * Declares the controls the supplier form adds on top of the inherited maintenance layout and, in
 * InitializeComponent, builds and places them. The CIF, trade name, fiscal ID type combo and
 * social buttons go on the inherited code/name tab. Three nested tab controls hold empty pages
 * that the form's other half fills when each page is first selected.
 */
using brinoria.objetos;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    partial class frmProveedor
    {
        private IContainer components = null;
        private ewlabel ewLblRazonComerical;
        private ewtextbox ewtxtRazonComercial;
        private ewlabel ewlblCif;
        /// <summary>
        /// Starts read-only with _Validacion on; the form switches validation by the supplier's
        /// country and read-only by the maintenance state.
        /// </summary>
        private brinoria.txtbox.Clases.ewTxtCIF ewtxtCif;
        private System.Windows.Forms.TabPage tpCondiPago;
        private ewtabcontrol ewtcGenerales;
        private System.Windows.Forms.TabPage tabDatosContacto;
        private System.Windows.Forms.TabPage tabContactos;
        private System.Windows.Forms.TabPage tabOtrosDatos;
        private System.Windows.Forms.TabPage tabClasificacion;
        private System.Windows.Forms.TabPage tabObservaciones;
        private System.Windows.Forms.TabPage tabFicherosAsociados;
        private System.Windows.Forms.TabPage tpDescuentos;
        private System.Windows.Forms.TabPage tpCamposAdicionales;
        private ewtabcontrol ewtcModulos;
        private System.Windows.Forms.TabPage tpModulos;
        private ewcombobox ewcombobox1;
        private ewbutton ewbtFacebook;
        private ewbutton ewbtTwitter;
        private System.Windows.Forms.TabPage tpEntregasACuenta;
        private ewtabcontrol ewtcCondiPago;
        private System.Windows.Forms.TabPage tabFacturacion;
        private System.Windows.Forms.TabPage tabDatosBancarios;
        private System.Windows.Forms.TabPage tabCaracteristicas;
        private ewpanel _Panel;
        private brinoria.objetos.ewcombobox ewComboTipoIdenFiscal;
        private brinoria.objetos.ewlabel ewlabel3;
        private TabPage tabFormasPago;
        private TabPage tpSageNetwork;


        #region .: Codigo generado automáticamente por el Editor de Windows Forms :.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only when it exists;
            // base.Dispose runs in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewtxtCif = new brinoria.txtbox.Clases.ewTxtCIF();
            this.tpCondiPago = new System.Windows.Forms.TabPage();
            this.ewtcCondiPago = new brinoria.objetos.ewtabcontrol();
            this.tabFacturacion = new System.Windows.Forms.TabPage();
            this.tabFormasPago = new System.Windows.Forms.TabPage();
            this.tabDatosBancarios = new System.Windows.Forms.TabPage();
            this.tabCaracteristicas = new System.Windows.Forms.TabPage();
            this.tpDescuentos = new System.Windows.Forms.TabPage();
            this.tpCamposAdicionales = new System.Windows.Forms.TabPage();
            this.tpModulos = new System.Windows.Forms.TabPage();
            this.ewtcModulos = new brinoria.objetos.ewtabcontrol();
            this.ewbtTwitter = new brinoria.objetos.ewbutton();
            this.ewbtFacebook = new brinoria.objetos.ewbutton();
            this.ewLblRazonComerical = new brinoria.objetos.ewlabel();
            this.ewtxtRazonComercial = new brinoria.objetos.ewtextbox();
            this.ewlblCif = new brinoria.objetos.ewlabel();
            this.ewtcGenerales = new brinoria.objetos.ewtabcontrol();
            this.tabDatosContacto = new System.Windows.Forms.TabPage();
            this.tabContactos = new System.Windows.Forms.TabPage();
            this.tabOtrosDatos = new System.Windows.Forms.TabPage();
            this.tabClasificacion = new System.Windows.Forms.TabPage();
            this.tabObservaciones = new System.Windows.Forms.TabPage();
            this.tabFicherosAsociados = new System.Windows.Forms.TabPage();
            this.ewcombobox1 = new brinoria.objetos.ewcombobox();
            this._Panel = new brinoria.objetos.ewpanel();
            this.tpEntregasACuenta = new System.Windows.Forms.TabPage();
            this.ewComboTipoIdenFiscal = new brinoria.objetos.ewcombobox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.tpSageNetwork = new System.Windows.Forms.TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpCondiPago.SuspendLayout();
            this.ewtcCondiPago.SuspendLayout();
            this.tpModulos.SuspendLayout();
            this.ewtcGenerales.SuspendLayout();
            this.SuspendLayout();
            // 
            // btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewTextBoxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Location = new System.Drawing.Point(272, 8);
            this.ewtextboxNombre.Size = new System.Drawing.Size(430, 24);
            // 
            // ewTextBoxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Location = new System.Drawing.Point(126, 8);
            this.ewtextboxCodigo.Size = new System.Drawing.Size(55, 24);
            // 
            // ewLabel2
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(206, 12);
            // 
            // ewLabel1
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(13, 12);
            // 
            // ewTabControl1
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(983, 120);
            // 
            // tabPage1
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewComboTipoIdenFiscal);
            this.tabPageCodigoNombre.Controls.Add(this.ewlabel3);
            this.tabPageCodigoNombre.Controls.Add(this.ewbtTwitter);
            this.tabPageCodigoNombre.Controls.Add(this.ewbtFacebook);
            this.tabPageCodigoNombre.Controls.Add(this.ewLblRazonComerical);
            this.tabPageCodigoNombre.Controls.Add(this.ewtxtRazonComercial);
            this.tabPageCodigoNombre.Controls.Add(this.ewlblCif);
            this.tabPageCodigoNombre.Controls.Add(this.ewtxtCif);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(975, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtxtCif, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlblCif, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtxtRazonComercial, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLblRazonComerical, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewbtFacebook, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewbtTwitter, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel3, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewComboTipoIdenFiscal, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpCondiPago);
            this.ewtcPaginas.Controls.Add(this.tpDescuentos);
            this.ewtcPaginas.Controls.Add(this.tpEntregasACuenta);
            this.ewtcPaginas.Controls.Add(this.tpCamposAdicionales);
            this.ewtcPaginas.Controls.Add(this.tpSageNetwork);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new System.Drawing.Size(983, 543);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSageNetwork, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCamposAdicionales, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpEntregasACuenta, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDescuentos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCondiPago, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtcGenerales);
            this.tpGeneral.Size = new System.Drawing.Size(975, 511);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(983, 715);
            this._oToolStripContainer.Size = new System.Drawing.Size(983, 737);
            // 
            // ewLineaTituloDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(969, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))));
            this.ewPanelTituloLineaDetalles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Location = new System.Drawing.Point(3, 63);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(969, 22);
            this.ewPanelTituloLineaDetalles.TabIndex = 0;
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(35937, 1);
            // 
            // ewtxtCif
            // 
            this.ewtxtCif._CanChangeStyle = false;
            this.ewtxtCif._DescripcionError = "";
            this.ewtxtCif._DescripcionOpcional = null;
            this.ewtxtCif._EditMode = false;
            this.ewtxtCif._ErrorValidation = false;
            this.ewtxtCif._EsOpcionalConfigUser = false;
            this.ewtxtCif._NoMostrarTecladoTactil = false;
            this.ewtxtCif._PasswordChar = '\0';
            this.ewtxtCif._PermitirConfigUser = true;
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCif._SoloNumeros = false;
            this.ewtxtCif._Tactil_Teclat_Numeric = false;
            this.ewtxtCif._Tooltip = "";
            this.ewtxtCif._UsuarioPermiteConfigUser = false;
            this.ewtxtCif._Validacion = true;
            this.ewtxtCif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCif.Location = new System.Drawing.Point(753, 8);
            this.ewtxtCif.Name = "ewtxtCif";
            this.ewtxtCif.ReadOnly = true;
            this.ewtxtCif.Size = new System.Drawing.Size(129, 24);
            this.ewtxtCif.TabIndex = 3;
            // 
            // tpCondiPago
            // 
            this.tpCondiPago.BackColor = System.Drawing.SystemColors.Control;
            this.tpCondiPago.Controls.Add(this.ewtcCondiPago);
            this.tpCondiPago.Location = new System.Drawing.Point(4, 28);
            this.tpCondiPago.Name = "tpCondiPago";
            this.tpCondiPago.Padding = new System.Windows.Forms.Padding(3);
            this.tpCondiPago.Size = new System.Drawing.Size(629, 175);
            this.tpCondiPago.TabIndex = 1;
            this.tpCondiPago.Text = "Condiciones pago";
            // 
            // ewtcCondiPago
            // 
            this.ewtcCondiPago._NavegacionTeclasEspeciales = false;
            this.ewtcCondiPago._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCondiPago._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCondiPago.Controls.Add(this.tabFacturacion);
            this.ewtcCondiPago.Controls.Add(this.tabFormasPago);
            this.ewtcCondiPago.Controls.Add(this.tabDatosBancarios);
            this.ewtcCondiPago.Controls.Add(this.tabCaracteristicas);
            this.ewtcCondiPago.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtcCondiPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcCondiPago.Location = new System.Drawing.Point(3, 3);
            this.ewtcCondiPago.Name = "ewtcCondiPago";
            this.ewtcCondiPago.SelectedIndex = 0;
            this.ewtcCondiPago.Size = new System.Drawing.Size(623, 169);
            this.ewtcCondiPago.TabIndex = 1;
            // 
            // tabFacturacion
            // 
            this.tabFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabFacturacion.Location = new System.Drawing.Point(4, 25);
            this.tabFacturacion.Name = "tabFacturacion";
            this.tabFacturacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabFacturacion.Size = new System.Drawing.Size(615, 140);
            this.tabFacturacion.TabIndex = 0;
            this.tabFacturacion.Text = "Facturación";
            // 
            // tabFormasPago
            // 
            this.tabFormasPago.BackColor = System.Drawing.SystemColors.Control;
            this.tabFormasPago.Location = new System.Drawing.Point(4, 25);
            this.tabFormasPago.Name = "tabFormasPago";
            this.tabFormasPago.Size = new System.Drawing.Size(615, 162);
            this.tabFormasPago.TabIndex = 4;
            this.tabFormasPago.Text = "Formas de pago";
            // 
            // tabDatosBancarios
            // 
            this.tabDatosBancarios.BackColor = System.Drawing.SystemColors.Control;
            this.tabDatosBancarios.Location = new System.Drawing.Point(4, 25);
            this.tabDatosBancarios.Name = "tabDatosBancarios";
            this.tabDatosBancarios.Size = new System.Drawing.Size(615, 162);
            this.tabDatosBancarios.TabIndex = 3;
            this.tabDatosBancarios.Text = "Datos bancarios";
            // 
            // tabCaracteristicas
            // 
            this.tabCaracteristicas.BackColor = System.Drawing.SystemColors.Control;
            this.tabCaracteristicas.Location = new System.Drawing.Point(4, 25);
            this.tabCaracteristicas.Name = "tabCaracteristicas";
            this.tabCaracteristicas.Size = new System.Drawing.Size(615, 162);
            this.tabCaracteristicas.TabIndex = 2;
            this.tabCaracteristicas.Text = "Características";
            // 
            // tpDescuentos
            // 
            this.tpDescuentos.BackColor = System.Drawing.SystemColors.Control;
            this.tpDescuentos.Location = new System.Drawing.Point(4, 28);
            this.tpDescuentos.Name = "tpDescuentos";
            this.tpDescuentos.Size = new System.Drawing.Size(629, 175);
            this.tpDescuentos.TabIndex = 2;
            this.tpDescuentos.Text = "Descuentos";
            // 
            // tpCamposAdicionales
            // 
            this.tpCamposAdicionales.BackColor = System.Drawing.SystemColors.Control;
            this.tpCamposAdicionales.Location = new System.Drawing.Point(4, 28);
            this.tpCamposAdicionales.Name = "tpCamposAdicionales";
            this.tpCamposAdicionales.Size = new System.Drawing.Size(629, 175);
            this.tpCamposAdicionales.TabIndex = 4;
            this.tpCamposAdicionales.Text = "Campos adicionales";
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = System.Drawing.SystemColors.Control;
            this.tpModulos.Controls.Add(this.ewtcModulos);
            this.tpModulos.Location = new System.Drawing.Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Size = new System.Drawing.Size(629, 175);
            this.tpModulos.TabIndex = 5;
            this.tpModulos.Text = "Add-ons";
            // 
            // ewtcModulos
            // 
            this.ewtcModulos._NavegacionTeclasEspeciales = false;
            this.ewtcModulos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcModulos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcModulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtcModulos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcModulos.Location = new System.Drawing.Point(0, 0);
            this.ewtcModulos.Name = "ewtcModulos";
            this.ewtcModulos.SelectedIndex = 0;
            this.ewtcModulos.Size = new System.Drawing.Size(629, 175);
            this.ewtcModulos.TabIndex = 0;
            // 
            // ewbtTwitter
            // 
            this.ewbtTwitter._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtTwitter._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtTwitter._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtTwitter._Tooltip = "";
            this.ewbtTwitter.FlatAppearance.BorderSize = 0;
            this.ewbtTwitter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtTwitter.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtTwitter.Location = new System.Drawing.Point(929, 3);
            this.ewbtTwitter.Name = "ewbtTwitter";
            this.ewbtTwitter.Size = new System.Drawing.Size(32, 32);
            this.ewbtTwitter.TabIndex = 17;
            this.ewbtTwitter.UseVisualStyleBackColor = true;
            // 
            // ewbtFacebook
            // 
            this.ewbtFacebook._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtFacebook._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtFacebook._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtFacebook._Tooltip = "";
            this.ewbtFacebook.FlatAppearance.BorderSize = 0;
            this.ewbtFacebook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtFacebook.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtFacebook.Location = new System.Drawing.Point(893, 3);
            this.ewbtFacebook.Name = "ewbtFacebook";
            this.ewbtFacebook.Size = new System.Drawing.Size(32, 32);
            this.ewbtFacebook.TabIndex = 16;
            this.ewbtFacebook.UseVisualStyleBackColor = true;
            // 
            // ewLblRazonComerical
            // 
            this.ewLblRazonComerical._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblRazonComerical.AutoSize = true;
            this.ewLblRazonComerical.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblRazonComerical.Location = new System.Drawing.Point(13, 43);
            this.ewLblRazonComerical.Name = "ewLblRazonComerical";
            this.ewLblRazonComerical.Size = new System.Drawing.Size(107, 17);
            this.ewLblRazonComerical.TabIndex = 13;
            this.ewLblRazonComerical.Text = "Razón comercial:";
            // 
            // ewtxtRazonComercial
            // 
            this.ewtxtRazonComercial._CanChangeStyle = false;
            this.ewtxtRazonComercial._DescripcionError = "";
            this.ewtxtRazonComercial._DescripcionOpcional = null;
            this.ewtxtRazonComercial._EditMode = false;
            this.ewtxtRazonComercial._ErrorValidation = false;
            this.ewtxtRazonComercial._EsOpcionalConfigUser = false;
            this.ewtxtRazonComercial._NoMostrarTecladoTactil = false;
            this.ewtxtRazonComercial._PasswordChar = '\0';
            this.ewtxtRazonComercial._PermitirConfigUser = true;
            this.ewtxtRazonComercial._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtRazonComercial._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtRazonComercial._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtRazonComercial._SoloNumeros = false;
            this.ewtxtRazonComercial._Tactil_Teclat_Numeric = false;
            this.ewtxtRazonComercial._Tooltip = "";
            this.ewtxtRazonComercial._UsuarioPermiteConfigUser = false;
            this.ewtxtRazonComercial.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtRazonComercial.Location = new System.Drawing.Point(126, 39);
            this.ewtxtRazonComercial.Name = "ewtxtRazonComercial";
            this.ewtxtRazonComercial.ReadOnly = true;
            this.ewtxtRazonComercial.Size = new System.Drawing.Size(501, 24);
            this.ewtxtRazonComercial.TabIndex = 4;
            // 
            // ewlblCif
            // 
            this.ewlblCif._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCif.AutoSize = true;
            this.ewlblCif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCif.Location = new System.Drawing.Point(719, 12);
            this.ewlblCif.Name = "ewlblCif";
            this.ewlblCif.Size = new System.Drawing.Size(28, 17);
            this.ewlblCif.TabIndex = 11;
            this.ewlblCif.Text = "CIF:";
            // 
            // ewtcGenerales
            // 
            this.ewtcGenerales._NavegacionTeclasEspeciales = false;
            this.ewtcGenerales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcGenerales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcGenerales.Controls.Add(this.tabDatosContacto);
            this.ewtcGenerales.Controls.Add(this.tabContactos);
            this.ewtcGenerales.Controls.Add(this.tabOtrosDatos);
            this.ewtcGenerales.Controls.Add(this.tabClasificacion);
            this.ewtcGenerales.Controls.Add(this.tabObservaciones);
            this.ewtcGenerales.Controls.Add(this.tabFicherosAsociados);
            this.ewtcGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtcGenerales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcGenerales.Location = new System.Drawing.Point(3, 3);
            this.ewtcGenerales.Name = "ewtcGenerales";
            this.ewtcGenerales.SelectedIndex = 0;
            this.ewtcGenerales.Size = new System.Drawing.Size(969, 505);
            this.ewtcGenerales.TabIndex = 0;
            this.ewtcGenerales.TabStop = false;
            // 
            // tabDatosContacto
            // 
            this.tabDatosContacto.BackColor = System.Drawing.SystemColors.Control;
            this.tabDatosContacto.Location = new System.Drawing.Point(4, 25);
            this.tabDatosContacto.Name = "tabDatosContacto";
            this.tabDatosContacto.Padding = new System.Windows.Forms.Padding(3);
            this.tabDatosContacto.Size = new System.Drawing.Size(961, 476);
            this.tabDatosContacto.TabIndex = 0;
            this.tabDatosContacto.Text = "Datos de contacto";
            // 
            // tabContactos
            // 
            this.tabContactos.BackColor = System.Drawing.SystemColors.Control;
            this.tabContactos.Location = new System.Drawing.Point(4, 25);
            this.tabContactos.Name = "tabContactos";
            this.tabContactos.Padding = new System.Windows.Forms.Padding(3);
            this.tabContactos.Size = new System.Drawing.Size(615, 140);
            this.tabContactos.TabIndex = 1;
            this.tabContactos.Text = "Contactos";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.BackColor = System.Drawing.SystemColors.Control;
            this.tabOtrosDatos.Location = new System.Drawing.Point(4, 25);
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.Size = new System.Drawing.Size(615, 140);
            this.tabOtrosDatos.TabIndex = 2;
            this.tabOtrosDatos.Text = "Otros datos";
            // 
            // tabClasificacion
            // 
            this.tabClasificacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabClasificacion.Location = new System.Drawing.Point(4, 25);
            this.tabClasificacion.Name = "tabClasificacion";
            this.tabClasificacion.Size = new System.Drawing.Size(615, 140);
            this.tabClasificacion.TabIndex = 3;
            this.tabClasificacion.Text = "Clasificación";
            // 
            // tabObservaciones
            // 
            this.tabObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tabObservaciones.Location = new System.Drawing.Point(4, 25);
            this.tabObservaciones.Name = "tabObservaciones";
            this.tabObservaciones.Size = new System.Drawing.Size(615, 140);
            this.tabObservaciones.TabIndex = 4;
            this.tabObservaciones.Text = "Observaciones";
            // 
            // tabFicherosAsociados
            // 
            this.tabFicherosAsociados.BackColor = System.Drawing.SystemColors.Control;
            this.tabFicherosAsociados.Location = new System.Drawing.Point(4, 25);
            this.tabFicherosAsociados.Name = "tabFicherosAsociados";
            this.tabFicherosAsociados.Size = new System.Drawing.Size(615, 140);
            this.tabFicherosAsociados.TabIndex = 5;
            this.tabFicherosAsociados.Text = "Ficheros asociados";
            // 
            // ewcombobox1
            // 
            this.ewcombobox1._DescripcionError = "";
            this.ewcombobox1._DescripcionOpcional = null;
            this.ewcombobox1._EditMode = false;
            this.ewcombobox1._ErrorValidation = false;
            this.ewcombobox1._EsOpcionalConfigUser = false;
            this.ewcombobox1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcombobox1._PermitirConfigUser = true;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcombobox1._UsuarioPermiteConfigUser = false;
            this.ewcombobox1.Enabled = false;
            this.ewcombobox1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcombobox1.FormattingEnabled = true;
            this.ewcombobox1.Location = new System.Drawing.Point(92, 4);
            this.ewcombobox1.Name = "ewcombobox1";
            this.ewcombobox1.Size = new System.Drawing.Size(187, 25);
            this.ewcombobox1.TabIndex = 11;
            // 
            // _Panel
            // 
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 0);
            this._Panel.Margin = new System.Windows.Forms.Padding(0);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(906, 65535);
            this._Panel.TabIndex = 1;
            // 
            // tpEntregasACuenta
            // 
            this.tpEntregasACuenta.BackColor = System.Drawing.SystemColors.Control;
            this.tpEntregasACuenta.Location = new System.Drawing.Point(4, 28);
            this.tpEntregasACuenta.Name = "tpEntregasACuenta";
            this.tpEntregasACuenta.Size = new System.Drawing.Size(629, 175);
            this.tpEntregasACuenta.TabIndex = 6;
            this.tpEntregasACuenta.Text = "Entregas a cuenta";
            // 
            // ewComboTipoIdenFiscal
            // 
            this.ewComboTipoIdenFiscal._DescripcionError = "";
            this.ewComboTipoIdenFiscal._DescripcionOpcional = null;
            this.ewComboTipoIdenFiscal._EditMode = false;
            this.ewComboTipoIdenFiscal._ErrorValidation = false;
            this.ewComboTipoIdenFiscal._EsOpcionalConfigUser = false;
            this.ewComboTipoIdenFiscal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipoIdenFiscal._PermitirConfigUser = true;
            this.ewComboTipoIdenFiscal._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoIdenFiscal._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoIdenFiscal._UsuarioPermiteConfigUser = false;
            this.ewComboTipoIdenFiscal.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoIdenFiscal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipoIdenFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTipoIdenFiscal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoIdenFiscal.FormattingEnabled = true;
            this.ewComboTipoIdenFiscal.Location = new System.Drawing.Point(787, 39);
            this.ewComboTipoIdenFiscal.Name = "ewComboTipoIdenFiscal";
            this.ewComboTipoIdenFiscal.Size = new System.Drawing.Size(177, 24);
            this.ewComboTipoIdenFiscal.TabIndex = 22;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(634, 42);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(150, 17);
            this.ewlabel3.TabIndex = 23;
            this.ewlabel3.Text = "Tipo identificación fiscal:";
            this.ewlabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tpSageNetwork
            // 
            this.tpSageNetwork.BackColor = System.Drawing.SystemColors.Control;
            this.tpSageNetwork.Location = new System.Drawing.Point(4, 28);
            this.tpSageNetwork.Name = "tpSageNetwork";
            this.tpSageNetwork.Size = new System.Drawing.Size(629, 175);
            this.tpSageNetwork.TabIndex = 7;
            this.tpSageNetwork.Text = "Automatizar cobros";
            // 
            // frmProveedor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this._Expandir = true;
            this.ClientSize = new System.Drawing.Size(983, 770);
            this.Name = "frmProveedor";
            this.Text = "Mantenimiento de proveedores";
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
            this.tpCondiPago.ResumeLayout(false);
            this.ewtcCondiPago.ResumeLayout(false);
            this.tpModulos.ResumeLayout(false);
            this.ewtcGenerales.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
