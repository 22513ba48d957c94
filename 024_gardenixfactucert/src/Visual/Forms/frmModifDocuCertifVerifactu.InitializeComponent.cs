/*
 * Builds a fixed dialog with header record fields and five tabs of invoice, client, rectification
 * and exemption data.
 */
using System;
using System.Collections.Generic;
using CallaBex.Verifactu;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmModifDocuCertifVerifactu : FormDialog
    {
        /// <summary>
        /// Layout is suspended before the controls are configured and resumed at the end, so
        /// positions are calculated once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModifDocuCertifVerifactu));
            this.ewtabModifDocuCertifVerifactu = new brinoria.objetos.ewtabcontrol();
            this.tabDatosRegistroFactura = new System.Windows.Forms.TabPage();
            this.ewFlowLayoutPanelDatosRegistroFactura = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelIdentificacionEmpresa = new brinoria.objetos.ewpanel();
            this.txtNifEmpresa = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewPanelTituloDatosIdentifEmpresa = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblNifEmpresa = new brinoria.objetos.ewlabel();
            this.ewLblApellidosRazonSocEmpresa = new brinoria.objetos.ewlabel();
            this.txtNombreEmpresa = new brinoria.objetos.ewtextbox();
            this.txtApellidosRazonSocEmpresa = new brinoria.objetos.ewtextbox();
            this.ewLblNombreEmpresa = new brinoria.objetos.ewlabel();
            this.ewPanelIdentificacionFactura = new brinoria.objetos.ewpanel();
            this.ewPanelTituloDatosIdentifFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblDescripcionFactura = new brinoria.objetos.ewlabel();
            this.txtDescripcionFactura = new brinoria.objetos.ewtextbox();
            this.ewPnelRegistroRecuerdos = new brinoria.objetos.ewpanel();
            this.ewPanelTituloRegistroAcuerdos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewcmbRegAcuerdoSistemaInformatico = new brinoria.objetos.ewcombobox();
            this.ewLblRegistroAcuerdoSistemaInformatico = new brinoria.objetos.ewlabel();
            this.ewLblRegistroAcuerdoFacturacion = new brinoria.objetos.ewlabel();
            this.ewcmbRegAcuerdoFacturacion = new brinoria.objetos.ewcombobox();
            this.tabIdentificacionCliente = new System.Windows.Forms.TabPage();
            this.ewFlowLayoutPanelIdentificacionCliente = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelIdentificacionCliente = new brinoria.objetos.ewpanel();
            this.ewPanelTituloDatosIdentificacionCliente = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblNombreCliente = new brinoria.objetos.ewlabel();
            this.txtNombreCliente = new brinoria.objetos.ewtextbox();
            this.ewLblNifCliente = new brinoria.objetos.ewlabel();
            this.txtNifCliente = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewLblTipoIdentificacionFiscalCliente = new brinoria.objetos.ewlabel();
            this.ewcmbTipoIdenFiscalCliente = new brinoria.objetos.ewcombobox();
            this.ewLblPaisCliente = new brinoria.objetos.ewlabel();
            this.txtPaisCliente = new brinoria.txtbox.UserControls.txtPaises();
            this.tabDatosRectificativa = new System.Windows.Forms.TabPage();
            this.ewPanelTituloMotivoRectificacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblMotivoRectificativa = new brinoria.objetos.ewlabel();
            this.ewcmbMotivoRectificativa = new brinoria.txtbox.txtSIIMotivoRectificacion();
            this.tabCausaOpNoSujeta = new System.Windows.Forms.TabPage();
            this.ewPanelTituloCausaOperacionNoSujeta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblCausaOperacionNoSujeta = new brinoria.objetos.ewlabel();
            this.ewcmbCausaOperacionNoSujeta = new brinoria.objetos.ewcombobox();
            this.tabCausaOperacionExenta = new System.Windows.Forms.TabPage();
            this.mtgDesgloseExenciones = new brinoria.contabilidad.UserControls.MantegridDesgloseExenciones();
            this.ewPanelTituloCausaOperacionExente = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblBaseExenta = new brinoria.objetos.ewlabel();
            this.ewtxtBaseExenta = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloRegistroFacturacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtEstadoCertificacion = new brinoria.objetos.ewtextbox();
            this.txtTipoRegistro = new brinoria.objetos.ewtextbox();
            this.ewLblEstadoCertificacion = new brinoria.objetos.ewlabel();
            this.ewlblTipoRegistro = new brinoria.objetos.ewlabel();
            this.txtFechaHoraRegistro = new brinoria.objetos.ewtextbox();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.ewLblFechaHoraRegistro = new brinoria.objetos.ewlabel();
            this.ewLblNumero = new brinoria.objetos.ewlabel();
            this.ewLblCliente = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.ewcmdDeshacer = new brinoria.objetos.ewbutton();
            this.ewcmdVerRegistroCertificacion = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtabModifDocuCertifVerifactu.SuspendLayout();
            this.tabDatosRegistroFactura.SuspendLayout();
            this.ewFlowLayoutPanelDatosRegistroFactura.SuspendLayout();
            this.ewPanelIdentificacionEmpresa.SuspendLayout();
            this.ewPanelTituloDatosIdentifEmpresa.SuspendLayout();
            this.ewPanelIdentificacionFactura.SuspendLayout();
            this.ewPanelTituloDatosIdentifFactura.SuspendLayout();
            this.ewPnelRegistroRecuerdos.SuspendLayout();
            this.ewPanelTituloRegistroAcuerdos.SuspendLayout();
            this.tabIdentificacionCliente.SuspendLayout();
            this.ewFlowLayoutPanelIdentificacionCliente.SuspendLayout();
            this.ewPanelIdentificacionCliente.SuspendLayout();
            this.ewPanelTituloDatosIdentificacionCliente.SuspendLayout();
            this.tabDatosRectificativa.SuspendLayout();
            this.ewPanelTituloMotivoRectificacion.SuspendLayout();
            this.tabCausaOpNoSujeta.SuspendLayout();
            this.ewPanelTituloCausaOperacionNoSujeta.SuspendLayout();
            this.tabCausaOperacionExenta.SuspendLayout();
            this.ewPanelTituloCausaOperacionExente.SuspendLayout();
            this.ewPanelTituloRegistroFacturacion.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(950, 583);
            this.btDocCancelar1.TabIndex = 15;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = null;
            this.btSalir1.Location = new System.Drawing.Point(971, 583);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(825, 583);
            this.btDocAceptar1.TabIndex = 14;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtabModifDocuCertifVerifactu
            // 
            this.ewtabModifDocuCertifVerifactu._NavegacionTeclasEspeciales = false;
            this.ewtabModifDocuCertifVerifactu._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabModifDocuCertifVerifactu._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabModifDocuCertifVerifactu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewtabModifDocuCertifVerifactu.Controls.Add(this.tabDatosRegistroFactura);
            this.ewtabModifDocuCertifVerifactu.Controls.Add(this.tabIdentificacionCliente);
            this.ewtabModifDocuCertifVerifactu.Controls.Add(this.tabDatosRectificativa);
            this.ewtabModifDocuCertifVerifactu.Controls.Add(this.tabCausaOpNoSujeta);
            this.ewtabModifDocuCertifVerifactu.Controls.Add(this.tabCausaOperacionExenta);
            this.ewtabModifDocuCertifVerifactu.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtabModifDocuCertifVerifactu.Location = new System.Drawing.Point(1, 126);
            this.ewtabModifDocuCertifVerifactu.Name = "ewtabModifDocuCertifVerifactu";
            this.ewtabModifDocuCertifVerifactu.SelectedIndex = 0;
            this.ewtabModifDocuCertifVerifactu.Size = new System.Drawing.Size(1068, 449);
            this.ewtabModifDocuCertifVerifactu.TabIndex = 12;
            this.ewtabModifDocuCertifVerifactu.TabStop = false;
            // 
            // tabDatosRegistroFactura
            // 
            this.tabDatosRegistroFactura.BackColor = System.Drawing.SystemColors.Control;
            this.tabDatosRegistroFactura.Controls.Add(this.ewFlowLayoutPanelDatosRegistroFactura);
            this.tabDatosRegistroFactura.Location = new System.Drawing.Point(4, 25);
            this.tabDatosRegistroFactura.Name = "tabDatosRegistroFactura";
            this.tabDatosRegistroFactura.Padding = new System.Windows.Forms.Padding(3);
            this.tabDatosRegistroFactura.Size = new System.Drawing.Size(1060, 420);
            this.tabDatosRegistroFactura.TabIndex = 1;
            this.tabDatosRegistroFactura.Text = "Datos registro factura";
            // 
            // ewFlowLayoutPanelDatosRegistroFactura
            // 
            this.ewFlowLayoutPanelDatosRegistroFactura.Controls.Add(this.ewPanelIdentificacionEmpresa);
            this.ewFlowLayoutPanelDatosRegistroFactura.Controls.Add(this.ewPanelIdentificacionFactura);
            this.ewFlowLayoutPanelDatosRegistroFactura.Controls.Add(this.ewPnelRegistroRecuerdos);
            this.ewFlowLayoutPanelDatosRegistroFactura.Location = new System.Drawing.Point(7, 6);
            this.ewFlowLayoutPanelDatosRegistroFactura.Name = "ewFlowLayoutPanelDatosRegistroFactura";
            this.ewFlowLayoutPanelDatosRegistroFactura.Size = new System.Drawing.Size(1047, 408);
            this.ewFlowLayoutPanelDatosRegistroFactura.TabIndex = 50;
            // 
            // ewPanelIdentificacionEmpresa
            // 
            this.ewPanelIdentificacionEmpresa.Controls.Add(this.txtNifEmpresa);
            this.ewPanelIdentificacionEmpresa.Controls.Add(this.ewPanelTituloDatosIdentifEmpresa);
            this.ewPanelIdentificacionEmpresa.Controls.Add(this.ewLblNifEmpresa);
            this.ewPanelIdentificacionEmpresa.Controls.Add(this.ewLblApellidosRazonSocEmpresa);
            this.ewPanelIdentificacionEmpresa.Controls.Add(this.txtNombreEmpresa);
            this.ewPanelIdentificacionEmpresa.Controls.Add(this.txtApellidosRazonSocEmpresa);
            this.ewPanelIdentificacionEmpresa.Controls.Add(this.ewLblNombreEmpresa);
            this.ewPanelIdentificacionEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIdentificacionEmpresa.Location = new System.Drawing.Point(3, 3);
            this.ewPanelIdentificacionEmpresa.Name = "ewPanelIdentificacionEmpresa";
            this.ewPanelIdentificacionEmpresa.Size = new System.Drawing.Size(1044, 101);
            this.ewPanelIdentificacionEmpresa.TabIndex = 0;
            this.ewPanelIdentificacionEmpresa.Visible = false;
            // 
            // txtNifEmpresa
            // 
            this.txtNifEmpresa._CanChangeStyle = false;
            this.txtNifEmpresa._DescripcionError = "";
            this.txtNifEmpresa._DescripcionOpcional = null;
            this.txtNifEmpresa._EditMode = false;
            this.txtNifEmpresa._ErrorValidation = false;
            this.txtNifEmpresa._EsOpcionalConfigUser = false;
            this.txtNifEmpresa._NoMostrarTecladoTactil = false;
            this.txtNifEmpresa._PasswordChar = '\0';
            this.txtNifEmpresa._PermitirConfigUser = true;
            this.txtNifEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNifEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNifEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNifEmpresa._SoloNumeros = false;
            this.txtNifEmpresa._Tactil_Teclat_Numeric = false;
            this.txtNifEmpresa._Tooltip = "";
            this.txtNifEmpresa._UsuarioPermiteConfigUser = false;
            this.txtNifEmpresa._Validacion = true;
            this.txtNifEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNifEmpresa.Location = new System.Drawing.Point(182, 66);
            this.txtNifEmpresa.MaxLength = 60;
            this.txtNifEmpresa.Name = "txtNifEmpresa";
            this.txtNifEmpresa.Size = new System.Drawing.Size(180, 22);
            this.txtNifEmpresa.TabIndex = 6;
            // 
            // ewPanelTituloDatosIdentifEmpresa
            // 
            this.ewPanelTituloDatosIdentifEmpresa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosIdentifEmpresa._Panel.Name = "_Panel";
            this.ewPanelTituloDatosIdentifEmpresa._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloDatosIdentifEmpresa._Panel.TabIndex = 1;
            this.ewPanelTituloDatosIdentifEmpresa._Titulo = "Datos identificación empresa";
            this.ewPanelTituloDatosIdentifEmpresa.AllowDrop = true;
            this.ewPanelTituloDatosIdentifEmpresa.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloDatosIdentifEmpresa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosIdentifEmpresa.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosIdentifEmpresa.Location = new System.Drawing.Point(0, 8);
            this.ewPanelTituloDatosIdentifEmpresa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosIdentifEmpresa.Name = "ewPanelTituloDatosIdentifEmpresa";
            this.ewPanelTituloDatosIdentifEmpresa.Size = new System.Drawing.Size(1022, 28);
            this.ewPanelTituloDatosIdentifEmpresa.TabIndex = 0;
            this.ewPanelTituloDatosIdentifEmpresa.TabStop = false;
            // 
            // ewLblNifEmpresa
            // 
            this.ewLblNifEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblNifEmpresa.AutoSize = true;
            this.ewLblNifEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNifEmpresa.Location = new System.Drawing.Point(23, 68);
            this.ewLblNifEmpresa.Name = "ewLblNifEmpresa";
            this.ewLblNifEmpresa.Size = new System.Drawing.Size(85, 17);
            this.ewLblNifEmpresa.TabIndex = 5;
            this.ewLblNifEmpresa.Text = "NIF Empresa:";
            // 
            // ewLblApellidosRazonSocEmpresa
            // 
            this.ewLblApellidosRazonSocEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblApellidosRazonSocEmpresa.AutoSize = true;
            this.ewLblApellidosRazonSocEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblApellidosRazonSocEmpresa.Location = new System.Drawing.Point(23, 41);
            this.ewLblApellidosRazonSocEmpresa.Name = "ewLblApellidosRazonSocEmpresa";
            this.ewLblApellidosRazonSocEmpresa.Size = new System.Drawing.Size(155, 17);
            this.ewLblApellidosRazonSocEmpresa.TabIndex = 1;
            this.ewLblApellidosRazonSocEmpresa.Text = "Apellidos o Razón Social:";
            // 
            // txtNombreEmpresa
            // 
            this.txtNombreEmpresa._CanChangeStyle = false;
            this.txtNombreEmpresa._DescripcionError = "";
            this.txtNombreEmpresa._DescripcionOpcional = null;
            this.txtNombreEmpresa._EditMode = false;
            this.txtNombreEmpresa._ErrorValidation = false;
            this.txtNombreEmpresa._EsOpcionalConfigUser = false;
            this.txtNombreEmpresa._NoMostrarTecladoTactil = false;
            this.txtNombreEmpresa._PasswordChar = '\0';
            this.txtNombreEmpresa._PermitirConfigUser = true;
            this.txtNombreEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNombreEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNombreEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNombreEmpresa._SoloNumeros = false;
            this.txtNombreEmpresa._Tactil_Teclat_Numeric = false;
            this.txtNombreEmpresa._Tooltip = "";
            this.txtNombreEmpresa._UsuarioPermiteConfigUser = false;
            this.txtNombreEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNombreEmpresa.Location = new System.Drawing.Point(733, 38);
            this.txtNombreEmpresa.Name = "txtNombreEmpresa";
            this.txtNombreEmpresa.Size = new System.Drawing.Size(181, 22);
            this.txtNombreEmpresa.TabIndex = 4;
            // 
            // txtApellidosRazonSocEmpresa
            // 
            this.txtApellidosRazonSocEmpresa._CanChangeStyle = false;
            this.txtApellidosRazonSocEmpresa._DescripcionError = "";
            this.txtApellidosRazonSocEmpresa._DescripcionOpcional = null;
            this.txtApellidosRazonSocEmpresa._EditMode = false;
            this.txtApellidosRazonSocEmpresa._ErrorValidation = false;
            this.txtApellidosRazonSocEmpresa._EsOpcionalConfigUser = false;
            this.txtApellidosRazonSocEmpresa._NoMostrarTecladoTactil = false;
            this.txtApellidosRazonSocEmpresa._PasswordChar = '\0';
            this.txtApellidosRazonSocEmpresa._PermitirConfigUser = true;
            this.txtApellidosRazonSocEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtApellidosRazonSocEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtApellidosRazonSocEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtApellidosRazonSocEmpresa._SoloNumeros = false;
            this.txtApellidosRazonSocEmpresa._Tactil_Teclat_Numeric = false;
            this.txtApellidosRazonSocEmpresa._Tooltip = "";
            this.txtApellidosRazonSocEmpresa._UsuarioPermiteConfigUser = false;
            this.txtApellidosRazonSocEmpresa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtApellidosRazonSocEmpresa.Location = new System.Drawing.Point(182, 38);
            this.txtApellidosRazonSocEmpresa.Name = "txtApellidosRazonSocEmpresa";
            this.txtApellidosRazonSocEmpresa.Size = new System.Drawing.Size(467, 22);
            this.txtApellidosRazonSocEmpresa.TabIndex = 2;
            // 
            // ewLblNombreEmpresa
            // 
            this.ewLblNombreEmpresa._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblNombreEmpresa.AutoSize = true;
            this.ewLblNombreEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNombreEmpresa.Location = new System.Drawing.Point(667, 41);
            this.ewLblNombreEmpresa.Name = "ewLblNombreEmpresa";
            this.ewLblNombreEmpresa.Size = new System.Drawing.Size(60, 17);
            this.ewLblNombreEmpresa.TabIndex = 3;
            this.ewLblNombreEmpresa.Text = "Nombre:";
            // 
            // ewPanelIdentificacionFactura
            // 
            this.ewPanelIdentificacionFactura.Controls.Add(this.ewPanelTituloDatosIdentifFactura);
            this.ewPanelIdentificacionFactura.Controls.Add(this.ewLblDescripcionFactura);
            this.ewPanelIdentificacionFactura.Controls.Add(this.txtDescripcionFactura);
            this.ewPanelIdentificacionFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIdentificacionFactura.Location = new System.Drawing.Point(3, 110);
            this.ewPanelIdentificacionFactura.Name = "ewPanelIdentificacionFactura";
            this.ewPanelIdentificacionFactura.Size = new System.Drawing.Size(1044, 170);
            this.ewPanelIdentificacionFactura.TabIndex = 20;
            // 
            // ewPanelTituloDatosIdentifFactura
            // 
            this.ewPanelTituloDatosIdentifFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosIdentifFactura._Panel.Name = "_Panel";
            this.ewPanelTituloDatosIdentifFactura._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloDatosIdentifFactura._Panel.TabIndex = 1;
            this.ewPanelTituloDatosIdentifFactura._Titulo = "Datos identificación de la factura";
            this.ewPanelTituloDatosIdentifFactura.AllowDrop = true;
            this.ewPanelTituloDatosIdentifFactura.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloDatosIdentifFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosIdentifFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosIdentifFactura.Location = new System.Drawing.Point(0, 7);
            this.ewPanelTituloDatosIdentifFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosIdentifFactura.Name = "ewPanelTituloDatosIdentifFactura";
            this.ewPanelTituloDatosIdentifFactura.Size = new System.Drawing.Size(1025, 28);
            this.ewPanelTituloDatosIdentifFactura.TabIndex = 13;
            this.ewPanelTituloDatosIdentifFactura.TabStop = false;
            // 
            // ewLblDescripcionFactura
            // 
            this.ewLblDescripcionFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblDescripcionFactura.AutoSize = true;
            this.ewLblDescripcionFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblDescripcionFactura.Location = new System.Drawing.Point(10, 47);
            this.ewLblDescripcionFactura.Name = "ewLblDescripcionFactura";
            this.ewLblDescripcionFactura.Size = new System.Drawing.Size(123, 17);
            this.ewLblDescripcionFactura.TabIndex = 14;
            this.ewLblDescripcionFactura.Text = "Descripción factura:";
            // 
            // txtDescripcionFactura
            // 
            this.txtDescripcionFactura._CanChangeStyle = false;
            this.txtDescripcionFactura._DescripcionError = "";
            this.txtDescripcionFactura._DescripcionOpcional = null;
            this.txtDescripcionFactura._EditMode = false;
            this.txtDescripcionFactura._ErrorValidation = false;
            this.txtDescripcionFactura._EsOpcionalConfigUser = false;
            this.txtDescripcionFactura._NoMostrarTecladoTactil = false;
            this.txtDescripcionFactura._PasswordChar = '\0';
            this.txtDescripcionFactura._PermitirConfigUser = true;
            this.txtDescripcionFactura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDescripcionFactura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDescripcionFactura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDescripcionFactura._SoloNumeros = false;
            this.txtDescripcionFactura._Tactil_Teclat_Numeric = false;
            this.txtDescripcionFactura._Tooltip = "";
            this.txtDescripcionFactura._UsuarioPermiteConfigUser = false;
            this.txtDescripcionFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDescripcionFactura.Location = new System.Drawing.Point(139, 51);
            this.txtDescripcionFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDescripcionFactura.MinimumSize = new System.Drawing.Size(4, 26);
            this.txtDescripcionFactura.Multiline = true;
            this.txtDescripcionFactura.Name = "txtDescripcionFactura";
            this.txtDescripcionFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtDescripcionFactura.Size = new System.Drawing.Size(733, 99);
            this.txtDescripcionFactura.TabIndex = 15;
            // 
            // ewPnelRegistroRecuerdos
            // 
            this.ewPnelRegistroRecuerdos.Controls.Add(this.ewPanelTituloRegistroAcuerdos);
            this.ewPnelRegistroRecuerdos.Controls.Add(this.ewcmbRegAcuerdoSistemaInformatico);
            this.ewPnelRegistroRecuerdos.Controls.Add(this.ewLblRegistroAcuerdoSistemaInformatico);
            this.ewPnelRegistroRecuerdos.Controls.Add(this.ewLblRegistroAcuerdoFacturacion);
            this.ewPnelRegistroRecuerdos.Controls.Add(this.ewcmbRegAcuerdoFacturacion);
            this.ewPnelRegistroRecuerdos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPnelRegistroRecuerdos.Location = new System.Drawing.Point(3, 286);
            this.ewPnelRegistroRecuerdos.Name = "ewPnelRegistroRecuerdos";
            this.ewPnelRegistroRecuerdos.Size = new System.Drawing.Size(1044, 122);
            this.ewPnelRegistroRecuerdos.TabIndex = 21;
            // 
            // ewPanelTituloRegistroAcuerdos
            // 
            this.ewPanelTituloRegistroAcuerdos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRegistroAcuerdos._Panel.Name = "_Panel";
            this.ewPanelTituloRegistroAcuerdos._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloRegistroAcuerdos._Panel.TabIndex = 1;
            this.ewPanelTituloRegistroAcuerdos._Titulo = "Registro de acuerdos";
            this.ewPanelTituloRegistroAcuerdos.AllowDrop = true;
            this.ewPanelTituloRegistroAcuerdos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloRegistroAcuerdos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRegistroAcuerdos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRegistroAcuerdos.Location = new System.Drawing.Point(0, 1);
            this.ewPanelTituloRegistroAcuerdos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRegistroAcuerdos.Name = "ewPanelTituloRegistroAcuerdos";
            this.ewPanelTituloRegistroAcuerdos.Size = new System.Drawing.Size(1025, 28);
            this.ewPanelTituloRegistroAcuerdos.TabIndex = 15;
            this.ewPanelTituloRegistroAcuerdos.TabStop = false;
            // 
            // ewcmbRegAcuerdoSistemaInformatico
            // 
            this.ewcmbRegAcuerdoSistemaInformatico._DescripcionError = "";
            this.ewcmbRegAcuerdoSistemaInformatico._DescripcionOpcional = null;
            this.ewcmbRegAcuerdoSistemaInformatico._EditMode = false;
            this.ewcmbRegAcuerdoSistemaInformatico._ErrorValidation = false;
            this.ewcmbRegAcuerdoSistemaInformatico._EsOpcionalConfigUser = false;
            this.ewcmbRegAcuerdoSistemaInformatico._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmbRegAcuerdoSistemaInformatico._PermitirConfigUser = true;
            this.ewcmbRegAcuerdoSistemaInformatico._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbRegAcuerdoSistemaInformatico._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbRegAcuerdoSistemaInformatico._UsuarioPermiteConfigUser = false;
            this.ewcmbRegAcuerdoSistemaInformatico.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbRegAcuerdoSistemaInformatico.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbRegAcuerdoSistemaInformatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbRegAcuerdoSistemaInformatico.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbRegAcuerdoSistemaInformatico.Location = new System.Drawing.Point(246, 79);
            this.ewcmbRegAcuerdoSistemaInformatico.Name = "ewcmbRegAcuerdoSistemaInformatico";
            this.ewcmbRegAcuerdoSistemaInformatico.Size = new System.Drawing.Size(255, 24);
            this.ewcmbRegAcuerdoSistemaInformatico.TabIndex = 19;
            // 
            // ewLblRegistroAcuerdoSistemaInformatico
            // 
            this.ewLblRegistroAcuerdoSistemaInformatico._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblRegistroAcuerdoSistemaInformatico.AutoSize = true;
            this.ewLblRegistroAcuerdoSistemaInformatico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblRegistroAcuerdoSistemaInformatico.Location = new System.Drawing.Point(10, 82);
            this.ewLblRegistroAcuerdoSistemaInformatico.Name = "ewLblRegistroAcuerdoSistemaInformatico";
            this.ewLblRegistroAcuerdoSistemaInformatico.Size = new System.Drawing.Size(230, 17);
            this.ewLblRegistroAcuerdoSistemaInformatico.TabIndex = 18;
            this.ewLblRegistroAcuerdoSistemaInformatico.Text = "Registro acuerdo sistema informático:";
            // 
            // ewLblRegistroAcuerdoFacturacion
            // 
            this.ewLblRegistroAcuerdoFacturacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblRegistroAcuerdoFacturacion.AutoSize = true;
            this.ewLblRegistroAcuerdoFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblRegistroAcuerdoFacturacion.Location = new System.Drawing.Point(10, 44);
            this.ewLblRegistroAcuerdoFacturacion.Name = "ewLblRegistroAcuerdoFacturacion";
            this.ewLblRegistroAcuerdoFacturacion.Size = new System.Drawing.Size(180, 17);
            this.ewLblRegistroAcuerdoFacturacion.TabIndex = 16;
            this.ewLblRegistroAcuerdoFacturacion.Text = "Registro acuerdo facturación:";
            // 
            // ewcmbRegAcuerdoFacturacion
            // 
            this.ewcmbRegAcuerdoFacturacion._DescripcionError = "";
            this.ewcmbRegAcuerdoFacturacion._DescripcionOpcional = null;
            this.ewcmbRegAcuerdoFacturacion._EditMode = false;
            this.ewcmbRegAcuerdoFacturacion._ErrorValidation = false;
            this.ewcmbRegAcuerdoFacturacion._EsOpcionalConfigUser = false;
            this.ewcmbRegAcuerdoFacturacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmbRegAcuerdoFacturacion._PermitirConfigUser = true;
            this.ewcmbRegAcuerdoFacturacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbRegAcuerdoFacturacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbRegAcuerdoFacturacion._UsuarioPermiteConfigUser = false;
            this.ewcmbRegAcuerdoFacturacion.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbRegAcuerdoFacturacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbRegAcuerdoFacturacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbRegAcuerdoFacturacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbRegAcuerdoFacturacion.Location = new System.Drawing.Point(246, 42);
            this.ewcmbRegAcuerdoFacturacion.Name = "ewcmbRegAcuerdoFacturacion";
            this.ewcmbRegAcuerdoFacturacion.Size = new System.Drawing.Size(255, 24);
            this.ewcmbRegAcuerdoFacturacion.TabIndex = 17;
            // 
            // tabIdentificacionCliente
            // 
            this.tabIdentificacionCliente.BackColor = System.Drawing.SystemColors.Control;
            this.tabIdentificacionCliente.Controls.Add(this.ewFlowLayoutPanelIdentificacionCliente);
            this.tabIdentificacionCliente.Location = new System.Drawing.Point(4, 25);
            this.tabIdentificacionCliente.Name = "tabIdentificacionCliente";
            this.tabIdentificacionCliente.Size = new System.Drawing.Size(1060, 420);
            this.tabIdentificacionCliente.TabIndex = 2;
            this.tabIdentificacionCliente.Text = "Identificación cliente";
            // 
            // ewFlowLayoutPanelIdentificacionCliente
            // 
            this.ewFlowLayoutPanelIdentificacionCliente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanelIdentificacionCliente.Controls.Add(this.ewPanelIdentificacionCliente);
            this.ewFlowLayoutPanelIdentificacionCliente.Location = new System.Drawing.Point(7, 6);
            this.ewFlowLayoutPanelIdentificacionCliente.Name = "ewFlowLayoutPanelIdentificacionCliente";
            this.ewFlowLayoutPanelIdentificacionCliente.Size = new System.Drawing.Size(1051, 393);
            this.ewFlowLayoutPanelIdentificacionCliente.TabIndex = 50;
            // 
            // ewPanelIdentificacionCliente
            // 
            this.ewPanelIdentificacionCliente.Controls.Add(this.ewPanelTituloDatosIdentificacionCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.ewLblNombreCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.txtNombreCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.ewLblNifCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.txtNifCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.ewLblTipoIdentificacionFiscalCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.ewcmbTipoIdenFiscalCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.ewLblPaisCliente);
            this.ewPanelIdentificacionCliente.Controls.Add(this.txtPaisCliente);
            this.ewPanelIdentificacionCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIdentificacionCliente.Location = new System.Drawing.Point(3, 3);
            this.ewPanelIdentificacionCliente.Name = "ewPanelIdentificacionCliente";
            this.ewPanelIdentificacionCliente.Size = new System.Drawing.Size(1044, 206);
            this.ewPanelIdentificacionCliente.TabIndex = 21;
            // 
            // ewPanelTituloDatosIdentificacionCliente
            // 
            this.ewPanelTituloDatosIdentificacionCliente._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosIdentificacionCliente._Panel.Name = "_Panel";
            this.ewPanelTituloDatosIdentificacionCliente._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloDatosIdentificacionCliente._Panel.TabIndex = 1;
            this.ewPanelTituloDatosIdentificacionCliente._Titulo = "Datos identificación del cliente";
            this.ewPanelTituloDatosIdentificacionCliente.AllowDrop = true;
            this.ewPanelTituloDatosIdentificacionCliente.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloDatosIdentificacionCliente.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosIdentificacionCliente.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosIdentificacionCliente.Location = new System.Drawing.Point(0, 9);
            this.ewPanelTituloDatosIdentificacionCliente.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosIdentificacionCliente.Name = "ewPanelTituloDatosIdentificacionCliente";
            this.ewPanelTituloDatosIdentificacionCliente.Size = new System.Drawing.Size(809, 28);
            this.ewPanelTituloDatosIdentificacionCliente.TabIndex = 18;
            this.ewPanelTituloDatosIdentificacionCliente.TabStop = false;
            // 
            // ewLblNombreCliente
            // 
            this.ewLblNombreCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblNombreCliente.AutoSize = true;
            this.ewLblNombreCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNombreCliente.Location = new System.Drawing.Point(11, 87);
            this.ewLblNombreCliente.Name = "ewLblNombreCliente";
            this.ewLblNombreCliente.Size = new System.Drawing.Size(101, 17);
            this.ewLblNombreCliente.TabIndex = 19;
            this.ewLblNombreCliente.Text = "Nombre cliente:";
            this.ewLblNombreCliente.Visible = false;
            // 
            // txtNombreCliente
            // 
            this.txtNombreCliente._CanChangeStyle = false;
            this.txtNombreCliente._DescripcionError = "";
            this.txtNombreCliente._DescripcionOpcional = null;
            this.txtNombreCliente._EditMode = false;
            this.txtNombreCliente._ErrorValidation = false;
            this.txtNombreCliente._EsOpcionalConfigUser = false;
            this.txtNombreCliente._NoMostrarTecladoTactil = false;
            this.txtNombreCliente._PasswordChar = '\0';
            this.txtNombreCliente._PermitirConfigUser = true;
            this.txtNombreCliente._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNombreCliente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNombreCliente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNombreCliente._SoloNumeros = false;
            this.txtNombreCliente._Tactil_Teclat_Numeric = false;
            this.txtNombreCliente._Tooltip = "";
            this.txtNombreCliente._UsuarioPermiteConfigUser = false;
            this.txtNombreCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNombreCliente.Location = new System.Drawing.Point(118, 87);
            this.txtNombreCliente.MaxLength = 60;
            this.txtNombreCliente.Name = "txtNombreCliente";
            this.txtNombreCliente.Size = new System.Drawing.Size(803, 22);
            this.txtNombreCliente.TabIndex = 20;
            this.txtNombreCliente.Visible = false;
            // 
            // ewLblNifCliente
            // 
            this.ewLblNifCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblNifCliente.AutoSize = true;
            this.ewLblNifCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNifCliente.Location = new System.Drawing.Point(11, 123);
            this.ewLblNifCliente.Name = "ewLblNifCliente";
            this.ewLblNifCliente.Size = new System.Drawing.Size(73, 17);
            this.ewLblNifCliente.TabIndex = 21;
            this.ewLblNifCliente.Text = "NIF Cliente:";
            this.ewLblNifCliente.Visible = false;
            // 
            // txtNifCliente
            // 
            this.txtNifCliente._CanChangeStyle = false;
            this.txtNifCliente._DescripcionError = "";
            this.txtNifCliente._DescripcionOpcional = null;
            this.txtNifCliente._EditMode = false;
            this.txtNifCliente._ErrorValidation = false;
            this.txtNifCliente._EsOpcionalConfigUser = false;
            this.txtNifCliente._NoMostrarTecladoTactil = false;
            this.txtNifCliente._PasswordChar = '\0';
            this.txtNifCliente._PermitirConfigUser = true;
            this.txtNifCliente._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNifCliente._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNifCliente._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNifCliente._SoloNumeros = false;
            this.txtNifCliente._Tactil_Teclat_Numeric = false;
            this.txtNifCliente._Tooltip = "";
            this.txtNifCliente._UsuarioPermiteConfigUser = false;
            this.txtNifCliente._Validacion = true;
            this.txtNifCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNifCliente.Location = new System.Drawing.Point(118, 123);
            this.txtNifCliente.Name = "txtNifCliente";
            this.txtNifCliente.Size = new System.Drawing.Size(211, 22);
            this.txtNifCliente.TabIndex = 22;
            this.txtNifCliente.Visible = false;
            // 
            // ewLblTipoIdentificacionFiscalCliente
            // 
            this.ewLblTipoIdentificacionFiscalCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblTipoIdentificacionFiscalCliente.AutoSize = true;
            this.ewLblTipoIdentificacionFiscalCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTipoIdentificacionFiscalCliente.Location = new System.Drawing.Point(11, 54);
            this.ewLblTipoIdentificacionFiscalCliente.Name = "ewLblTipoIdentificacionFiscalCliente";
            this.ewLblTipoIdentificacionFiscalCliente.Size = new System.Drawing.Size(150, 17);
            this.ewLblTipoIdentificacionFiscalCliente.TabIndex = 23;
            this.ewLblTipoIdentificacionFiscalCliente.Text = "Tipo identificación fiscal:";
            // 
            // ewcmbTipoIdenFiscalCliente
            // 
            this.ewcmbTipoIdenFiscalCliente._DescripcionError = "";
            this.ewcmbTipoIdenFiscalCliente._DescripcionOpcional = null;
            this.ewcmbTipoIdenFiscalCliente._EditMode = false;
            this.ewcmbTipoIdenFiscalCliente._ErrorValidation = false;
            this.ewcmbTipoIdenFiscalCliente._EsOpcionalConfigUser = false;
            this.ewcmbTipoIdenFiscalCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmbTipoIdenFiscalCliente._PermitirConfigUser = true;
            this.ewcmbTipoIdenFiscalCliente._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbTipoIdenFiscalCliente._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoIdenFiscalCliente._UsuarioPermiteConfigUser = false;
            this.ewcmbTipoIdenFiscalCliente.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbTipoIdenFiscalCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbTipoIdenFiscalCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbTipoIdenFiscalCliente.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbTipoIdenFiscalCliente.FormattingEnabled = true;
            this.ewcmbTipoIdenFiscalCliente.Location = new System.Drawing.Point(167, 50);
            this.ewcmbTipoIdenFiscalCliente.Name = "ewcmbTipoIdenFiscalCliente";
            this.ewcmbTipoIdenFiscalCliente.Size = new System.Drawing.Size(193, 24);
            this.ewcmbTipoIdenFiscalCliente.TabIndex = 24;
            // 
            // ewLblPaisCliente
            // 
            this.ewLblPaisCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblPaisCliente.AutoSize = true;
            this.ewLblPaisCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblPaisCliente.Location = new System.Drawing.Point(11, 160);
            this.ewLblPaisCliente.Name = "ewLblPaisCliente";
            this.ewLblPaisCliente.Size = new System.Drawing.Size(34, 17);
            this.ewLblPaisCliente.TabIndex = 25;
            this.ewLblPaisCliente.Text = "País:";
            this.ewLblPaisCliente.Visible = false;
            // 
            // txtPaisCliente
            // 
            this.txtPaisCliente._Alto_Despleg_Combo = 106;
            this.txtPaisCliente._Ancho_Despleg_Combo = 197;
            this.txtPaisCliente._AnchoCombo = 0;
            this.txtPaisCliente._Autoload_Mante_FirstValue = false;
            this.txtPaisCliente._CaracterAncho = ' ';
            this.txtPaisCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPaisCliente._ColumnasMultiLine")));
            this.txtPaisCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPaisCliente._CrearManteSiCodigoNoExiste = true;
            this.txtPaisCliente._DesactivarRespuestasAutomaticas = false;
            this.txtPaisCliente._DescripcionError = "";
            this.txtPaisCliente._DescripcionOpcional = null;
            this.txtPaisCliente._EditMode = false;
            this.txtPaisCliente._EsOpcionalConfigUser = false;
            this.txtPaisCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaisCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPaisCliente._ListaTodosCodigos")));
            this.txtPaisCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPaisCliente._Mostrar_Mensaje = true;
            this.txtPaisCliente._PermitirConfigUser = true;
            this.txtPaisCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPaisCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPaisCliente._UsuarioPermiteConfigUser = false;
            this.txtPaisCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaisCliente.Location = new System.Drawing.Point(118, 160);
            this.txtPaisCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtPaisCliente.Name = "txtPaisCliente";
            this.txtPaisCliente.Size = new System.Drawing.Size(368, 25);
            this.txtPaisCliente.TabIndex = 17;
            this.txtPaisCliente.Visible = false;
            // 
            // tabDatosRectificativa
            // 
            this.tabDatosRectificativa.BackColor = System.Drawing.SystemColors.Control;
            this.tabDatosRectificativa.Controls.Add(this.ewPanelTituloMotivoRectificacion);
            this.tabDatosRectificativa.Controls.Add(this.ewLblMotivoRectificativa);
            this.tabDatosRectificativa.Controls.Add(this.ewcmbMotivoRectificativa);
            this.tabDatosRectificativa.Location = new System.Drawing.Point(4, 25);
            this.tabDatosRectificativa.Name = "tabDatosRectificativa";
            this.tabDatosRectificativa.Padding = new System.Windows.Forms.Padding(3);
            this.tabDatosRectificativa.Size = new System.Drawing.Size(1060, 420);
            this.tabDatosRectificativa.TabIndex = 0;
            this.tabDatosRectificativa.Text = "Datos rectificativa";
            // 
            // ewPanelTituloMotivoRectificacion
            // 
            this.ewPanelTituloMotivoRectificacion._Panel.AllowDrop = true;
            this.ewPanelTituloMotivoRectificacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloMotivoRectificacion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloMotivoRectificacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloMotivoRectificacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloMotivoRectificacion._Panel.Name = "_Panel";
            this.ewPanelTituloMotivoRectificacion._Panel.Size = new System.Drawing.Size(1025, 28);
            this.ewPanelTituloMotivoRectificacion._Panel.TabIndex = 1;
            this.ewPanelTituloMotivoRectificacion._Titulo = "Motivo rectificación";
            this.ewPanelTituloMotivoRectificacion.AllowDrop = true;
            this.ewPanelTituloMotivoRectificacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloMotivoRectificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloMotivoRectificacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloMotivoRectificacion.Location = new System.Drawing.Point(13, 15);
            this.ewPanelTituloMotivoRectificacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloMotivoRectificacion.Name = "ewPanelTituloMotivoRectificacion";
            this.ewPanelTituloMotivoRectificacion.Size = new System.Drawing.Size(1025, 28);
            this.ewPanelTituloMotivoRectificacion.TabIndex = 0;
            this.ewPanelTituloMotivoRectificacion.TabStop = false;
            // 
            // ewLblMotivoRectificativa
            // 
            this.ewLblMotivoRectificativa._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblMotivoRectificativa.AutoSize = true;
            this.ewLblMotivoRectificativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblMotivoRectificativa.Location = new System.Drawing.Point(27, 64);
            this.ewLblMotivoRectificativa.Name = "ewLblMotivoRectificativa";
            this.ewLblMotivoRectificativa.Size = new System.Drawing.Size(52, 17);
            this.ewLblMotivoRectificativa.TabIndex = 1;
            this.ewLblMotivoRectificativa.Text = "Motivo:";
            // 
            // ewcmbMotivoRectificativa
            // 
            this.ewcmbMotivoRectificativa._Alto_Despleg_Combo = 106;
            this.ewcmbMotivoRectificativa._Ancho_Despleg_Combo = 427;
            this.ewcmbMotivoRectificativa._AnchoCombo = 0;
            this.ewcmbMotivoRectificativa._Autoload_Mante_FirstValue = false;
            this.ewcmbMotivoRectificativa._CaracterAncho = ' ';
            this.ewcmbMotivoRectificativa._Clave = "codigo";
            this.ewcmbMotivoRectificativa._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("ewcmbMotivoRectificativa._ColumnasMultiLine")));
            this.ewcmbMotivoRectificativa._Consultar_Usuario_Seleccion_Multiple = true;
            this.ewcmbMotivoRectificativa._CrearManteSiCodigoNoExiste = true;
            this.ewcmbMotivoRectificativa._DesactivarRespuestasAutomaticas = false;
            this.ewcmbMotivoRectificativa._DescripcionError = "";
            this.ewcmbMotivoRectificativa._DescripcionOpcional = null;
            this.ewcmbMotivoRectificativa._EditMode = false;
            this.ewcmbMotivoRectificativa._EsOpcionalConfigUser = false;
            this.ewcmbMotivoRectificativa._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbMotivoRectificativa._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("ewcmbMotivoRectificativa._ListaTodosCodigos")));
            this.ewcmbMotivoRectificativa._MensajeNoSePuedeCrear = "El código no es válido.";
            this.ewcmbMotivoRectificativa._Mostrar_Mante = false;
            this.ewcmbMotivoRectificativa._Mostrar_Mensaje = true;
            this.ewcmbMotivoRectificativa._PermitirConfigUser = true;
            this.ewcmbMotivoRectificativa._PermitirFiltradoAutomaticoTextoParcial = true;
            this.ewcmbMotivoRectificativa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.ewcmbMotivoRectificativa._UsuarioPermiteConfigUser = false;
            this.ewcmbMotivoRectificativa.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbMotivoRectificativa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbMotivoRectificativa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbMotivoRectificativa.Location = new System.Drawing.Point(85, 60);
            this.ewcmbMotivoRectificativa.Margin = new System.Windows.Forms.Padding(2);
            this.ewcmbMotivoRectificativa.Name = "ewcmbMotivoRectificativa";
            this.ewcmbMotivoRectificativa.Size = new System.Drawing.Size(529, 25);
            this.ewcmbMotivoRectificativa.TabIndex = 2;
            // 
            // tabCausaOpNoSujeta
            // 
            this.tabCausaOpNoSujeta.BackColor = System.Drawing.SystemColors.Control;
            this.tabCausaOpNoSujeta.Controls.Add(this.ewPanelTituloCausaOperacionNoSujeta);
            this.tabCausaOpNoSujeta.Controls.Add(this.ewLblCausaOperacionNoSujeta);
            this.tabCausaOpNoSujeta.Controls.Add(this.ewcmbCausaOperacionNoSujeta);
            this.tabCausaOpNoSujeta.Location = new System.Drawing.Point(4, 25);
            this.tabCausaOpNoSujeta.Name = "tabCausaOpNoSujeta";
            this.tabCausaOpNoSujeta.Size = new System.Drawing.Size(1060, 420);
            this.tabCausaOpNoSujeta.TabIndex = 3;
            this.tabCausaOpNoSujeta.Text = "Causa operación no sujeta";
            // 
            // ewPanelTituloCausaOperacionNoSujeta
            // 
            this.ewPanelTituloCausaOperacionNoSujeta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCausaOperacionNoSujeta._Panel.Name = "_Panel";
            this.ewPanelTituloCausaOperacionNoSujeta._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloCausaOperacionNoSujeta._Panel.TabIndex = 1;
            this.ewPanelTituloCausaOperacionNoSujeta._Titulo = "Causa operación no sujeta";
            this.ewPanelTituloCausaOperacionNoSujeta.AllowDrop = true;
            this.ewPanelTituloCausaOperacionNoSujeta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloCausaOperacionNoSujeta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCausaOperacionNoSujeta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCausaOperacionNoSujeta.Location = new System.Drawing.Point(13, 15);
            this.ewPanelTituloCausaOperacionNoSujeta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCausaOperacionNoSujeta.Name = "ewPanelTituloCausaOperacionNoSujeta";
            this.ewPanelTituloCausaOperacionNoSujeta.Size = new System.Drawing.Size(1025, 28);
            this.ewPanelTituloCausaOperacionNoSujeta.TabIndex = 0;
            this.ewPanelTituloCausaOperacionNoSujeta.TabStop = false;
            // 
            // ewLblCausaOperacionNoSujeta
            // 
            this.ewLblCausaOperacionNoSujeta._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblCausaOperacionNoSujeta.AutoSize = true;
            this.ewLblCausaOperacionNoSujeta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblCausaOperacionNoSujeta.Location = new System.Drawing.Point(27, 64);
            this.ewLblCausaOperacionNoSujeta.Name = "ewLblCausaOperacionNoSujeta";
            this.ewLblCausaOperacionNoSujeta.Size = new System.Drawing.Size(166, 17);
            this.ewLblCausaOperacionNoSujeta.TabIndex = 1;
            this.ewLblCausaOperacionNoSujeta.Text = "Causa operación no sujeta:";
            // 
            // ewcmbCausaOperacionNoSujeta
            // 
            this.ewcmbCausaOperacionNoSujeta._DescripcionError = "";
            this.ewcmbCausaOperacionNoSujeta._DescripcionOpcional = null;
            this.ewcmbCausaOperacionNoSujeta._EditMode = false;
            this.ewcmbCausaOperacionNoSujeta._ErrorValidation = false;
            this.ewcmbCausaOperacionNoSujeta._EsOpcionalConfigUser = false;
            this.ewcmbCausaOperacionNoSujeta._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmbCausaOperacionNoSujeta._PermitirConfigUser = true;
            this.ewcmbCausaOperacionNoSujeta._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbCausaOperacionNoSujeta._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbCausaOperacionNoSujeta._UsuarioPermiteConfigUser = false;
            this.ewcmbCausaOperacionNoSujeta.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbCausaOperacionNoSujeta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbCausaOperacionNoSujeta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcmbCausaOperacionNoSujeta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbCausaOperacionNoSujeta.Location = new System.Drawing.Point(199, 60);
            this.ewcmbCausaOperacionNoSujeta.Name = "ewcmbCausaOperacionNoSujeta";
            this.ewcmbCausaOperacionNoSujeta.Size = new System.Drawing.Size(427, 24);
            this.ewcmbCausaOperacionNoSujeta.TabIndex = 2;
            // 
            // tabCausaOperacionExenta
            // 
            this.tabCausaOperacionExenta.BackColor = System.Drawing.SystemColors.Control;
            this.tabCausaOperacionExenta.Controls.Add(this.mtgDesgloseExenciones);
            this.tabCausaOperacionExenta.Controls.Add(this.ewPanelTituloCausaOperacionExente);
            this.tabCausaOperacionExenta.Controls.Add(this.ewLblBaseExenta);
            this.tabCausaOperacionExenta.Controls.Add(this.ewtxtBaseExenta);
            this.tabCausaOperacionExenta.Location = new System.Drawing.Point(4, 25);
            this.tabCausaOperacionExenta.Name = "tabCausaOperacionExenta";
            this.tabCausaOperacionExenta.Size = new System.Drawing.Size(1060, 420);
            this.tabCausaOperacionExenta.TabIndex = 4;
            this.tabCausaOperacionExenta.Text = "Causa operación exenta";
            // 
            // mtgDesgloseExenciones
            // 
            this.mtgDesgloseExenciones._CausaDefecto = 7;
            this.mtgDesgloseExenciones._CausasExenciones = null;
            this.mtgDesgloseExenciones._CausasNoSujetas = null;
            this.mtgDesgloseExenciones._Mensaje_Error = "";
            this.mtgDesgloseExenciones._ModoModificar = false;
            this.mtgDesgloseExenciones._ModoNoSujeta = false;
            this.mtgDesgloseExenciones._MostrarTipoIva = false;
            this.mtgDesgloseExenciones._TipoOperacionAsientos = brinoria.contabilidad.eOperacionesAsientos.FacturaEmitida;
            this.mtgDesgloseExenciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mtgDesgloseExenciones.Location = new System.Drawing.Point(13, 90);
            this.mtgDesgloseExenciones.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.mtgDesgloseExenciones.Name = "mtgDesgloseExenciones";
            this.mtgDesgloseExenciones.Size = new System.Drawing.Size(586, 313);
            this.mtgDesgloseExenciones.TabIndex = 3;
            // 
            // ewPanelTituloCausaOperacionExente
            // 
            this.ewPanelTituloCausaOperacionExente._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCausaOperacionExente._Panel.Name = "_Panel";
            this.ewPanelTituloCausaOperacionExente._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloCausaOperacionExente._Panel.TabIndex = 1;
            this.ewPanelTituloCausaOperacionExente._Titulo = "Causa operación exenta";
            this.ewPanelTituloCausaOperacionExente.AllowDrop = true;
            this.ewPanelTituloCausaOperacionExente.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloCausaOperacionExente.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCausaOperacionExente.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCausaOperacionExente.Location = new System.Drawing.Point(13, 15);
            this.ewPanelTituloCausaOperacionExente.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCausaOperacionExente.Name = "ewPanelTituloCausaOperacionExente";
            this.ewPanelTituloCausaOperacionExente.Size = new System.Drawing.Size(948, 28);
            this.ewPanelTituloCausaOperacionExente.TabIndex = 0;
            this.ewPanelTituloCausaOperacionExente.TabStop = false;
            // 
            // ewLblBaseExenta
            // 
            this.ewLblBaseExenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblBaseExenta.AutoSize = true;
            this.ewLblBaseExenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblBaseExenta.Location = new System.Drawing.Point(21, 64);
            this.ewLblBaseExenta.Name = "ewLblBaseExenta";
            this.ewLblBaseExenta.Size = new System.Drawing.Size(80, 17);
            this.ewLblBaseExenta.TabIndex = 1;
            this.ewLblBaseExenta.Text = "Base exenta:";
            // 
            // ewtxtBaseExenta
            // 
            this.ewtxtBaseExenta._CanChangeStyle = false;
            this.ewtxtBaseExenta._DescripcionError = "";
            this.ewtxtBaseExenta._DescripcionOpcional = null;
            this.ewtxtBaseExenta._EditMode = false;
            this.ewtxtBaseExenta._ErrorValidation = false;
            this.ewtxtBaseExenta._EsOpcionalConfigUser = false;
            this.ewtxtBaseExenta._NoMostrarTecladoTactil = false;
            this.ewtxtBaseExenta._PasswordChar = '\0';
            this.ewtxtBaseExenta._PermitirConfigUser = true;
            this.ewtxtBaseExenta._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtxtBaseExenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtxtBaseExenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtxtBaseExenta._SoloNumeros = false;
            this.ewtxtBaseExenta._Tactil_Teclat_Numeric = false;
            this.ewtxtBaseExenta._Tooltip = "";
            this.ewtxtBaseExenta._UsuarioPermiteConfigUser = false;
            this.ewtxtBaseExenta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtxtBaseExenta.Location = new System.Drawing.Point(111, 61);
            this.ewtxtBaseExenta.Name = "ewtxtBaseExenta";
            this.ewtxtBaseExenta.ReadOnly = true;
            this.ewtxtBaseExenta.Size = new System.Drawing.Size(211, 22);
            this.ewtxtBaseExenta.TabIndex = 2;
            // 
            // ewPanelTituloRegistroFacturacion
            // 
            this.ewPanelTituloRegistroFacturacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloRegistroFacturacion._Panel.Name = "_Panel";
            this.ewPanelTituloRegistroFacturacion._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloRegistroFacturacion._Panel.TabIndex = 1;
            this.ewPanelTituloRegistroFacturacion._Titulo = "Registro de facturación";
            this.ewPanelTituloRegistroFacturacion.AllowDrop = true;
            this.ewPanelTituloRegistroFacturacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloRegistroFacturacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloRegistroFacturacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloRegistroFacturacion.Location = new System.Drawing.Point(9, 9);
            this.ewPanelTituloRegistroFacturacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloRegistroFacturacion.Name = "ewPanelTituloRegistroFacturacion";
            this.ewPanelTituloRegistroFacturacion.Size = new System.Drawing.Size(1061, 28);
            this.ewPanelTituloRegistroFacturacion.TabIndex = 0;
            this.ewPanelTituloRegistroFacturacion.TabStop = false;
            // 
            // txtEstadoCertificacion
            // 
            this.txtEstadoCertificacion._CanChangeStyle = false;
            this.txtEstadoCertificacion._DescripcionError = "";
            this.txtEstadoCertificacion._DescripcionOpcional = null;
            this.txtEstadoCertificacion._EditMode = false;
            this.txtEstadoCertificacion._ErrorValidation = false;
            this.txtEstadoCertificacion._EsOpcionalConfigUser = false;
            this.txtEstadoCertificacion._NoMostrarTecladoTactil = false;
            this.txtEstadoCertificacion._PasswordChar = '\0';
            this.txtEstadoCertificacion._PermitirConfigUser = true;
            this.txtEstadoCertificacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtEstadoCertificacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtEstadoCertificacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtEstadoCertificacion._SoloNumeros = false;
            this.txtEstadoCertificacion._Tactil_Teclat_Numeric = false;
            this.txtEstadoCertificacion._Tooltip = "";
            this.txtEstadoCertificacion._UsuarioPermiteConfigUser = false;
            this.txtEstadoCertificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtEstadoCertificacion.Location = new System.Drawing.Point(139, 87);
            this.txtEstadoCertificacion.MaxLength = 60;
            this.txtEstadoCertificacion.Name = "txtEstadoCertificacion";
            this.txtEstadoCertificacion.Size = new System.Drawing.Size(350, 22);
            this.txtEstadoCertificacion.TabIndex = 10;
            // 
            // txtTipoRegistro
            // 
            this.txtTipoRegistro._CanChangeStyle = false;
            this.txtTipoRegistro._DescripcionError = "";
            this.txtTipoRegistro._DescripcionOpcional = null;
            this.txtTipoRegistro._EditMode = false;
            this.txtTipoRegistro._ErrorValidation = false;
            this.txtTipoRegistro._EsOpcionalConfigUser = false;
            this.txtTipoRegistro._NoMostrarTecladoTactil = false;
            this.txtTipoRegistro._PasswordChar = '\0';
            this.txtTipoRegistro._PermitirConfigUser = true;
            this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTipoRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTipoRegistro._SoloNumeros = false;
            this.txtTipoRegistro._Tactil_Teclat_Numeric = false;
            this.txtTipoRegistro._Tooltip = "";
            this.txtTipoRegistro._UsuarioPermiteConfigUser = false;
            this.txtTipoRegistro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTipoRegistro.Location = new System.Drawing.Point(139, 53);
            this.txtTipoRegistro.Name = "txtTipoRegistro";
            this.txtTipoRegistro.Size = new System.Drawing.Size(96, 22);
            this.txtTipoRegistro.TabIndex = 2;
            // 
            // ewLblEstadoCertificacion
            // 
            this.ewLblEstadoCertificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblEstadoCertificacion.AutoSize = true;
            this.ewLblEstadoCertificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblEstadoCertificacion.Location = new System.Drawing.Point(12, 89);
            this.ewLblEstadoCertificacion.Name = "ewLblEstadoCertificacion";
            this.ewLblEstadoCertificacion.Size = new System.Drawing.Size(124, 17);
            this.ewLblEstadoCertificacion.TabIndex = 9;
            this.ewLblEstadoCertificacion.Text = "Estado certificación:";
            // 
            // ewlblTipoRegistro
            // 
            this.ewlblTipoRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewlblTipoRegistro.AutoSize = true;
            this.ewlblTipoRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoRegistro.Location = new System.Drawing.Point(12, 56);
            this.ewlblTipoRegistro.Name = "ewlblTipoRegistro";
            this.ewlblTipoRegistro.Size = new System.Drawing.Size(106, 17);
            this.ewlblTipoRegistro.TabIndex = 1;
            this.ewlblTipoRegistro.Text = "Tipo de registro:";
            // 
            // txtFechaHoraRegistro
            // 
            this.txtFechaHoraRegistro._CanChangeStyle = false;
            this.txtFechaHoraRegistro._DescripcionError = "";
            this.txtFechaHoraRegistro._DescripcionOpcional = null;
            this.txtFechaHoraRegistro._EditMode = false;
            this.txtFechaHoraRegistro._ErrorValidation = false;
            this.txtFechaHoraRegistro._EsOpcionalConfigUser = false;
            this.txtFechaHoraRegistro._NoMostrarTecladoTactil = false;
            this.txtFechaHoraRegistro._PasswordChar = '\0';
            this.txtFechaHoraRegistro._PermitirConfigUser = true;
            this.txtFechaHoraRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtFechaHoraRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtFechaHoraRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtFechaHoraRegistro._SoloNumeros = false;
            this.txtFechaHoraRegistro._Tactil_Teclat_Numeric = false;
            this.txtFechaHoraRegistro._Tooltip = "";
            this.txtFechaHoraRegistro._UsuarioPermiteConfigUser = false;
            this.txtFechaHoraRegistro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaHoraRegistro.Location = new System.Drawing.Point(566, 53);
            this.txtFechaHoraRegistro.MaxLength = 60;
            this.txtFechaHoraRegistro.Name = "txtFechaHoraRegistro";
            this.txtFechaHoraRegistro.Size = new System.Drawing.Size(222, 22);
            this.txtFechaHoraRegistro.TabIndex = 6;
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._DescripcionError = "";
            this.txtNumero._DescripcionOpcional = null;
            this.txtNumero._EditMode = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._EsOpcionalConfigUser = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PermitirConfigUser = true;
            this.txtNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumero._SoloNumeros = false;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero._UsuarioPermiteConfigUser = false;
            this.txtNumero.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtNumero.Location = new System.Drawing.Point(301, 53);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(96, 22);
            this.txtNumero.TabIndex = 4;
            // 
            // ewLblFechaHoraRegistro
            // 
            this.ewLblFechaHoraRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblFechaHoraRegistro.AutoSize = true;
            this.ewLblFechaHoraRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFechaHoraRegistro.Location = new System.Drawing.Point(416, 56);
            this.ewLblFechaHoraRegistro.Name = "ewLblFechaHoraRegistro";
            this.ewLblFechaHoraRegistro.Size = new System.Drawing.Size(135, 17);
            this.ewLblFechaHoraRegistro.TabIndex = 5;
            this.ewLblFechaHoraRegistro.Text = "Fecha y hora registro:";
            // 
            // ewLblNumero
            // 
            this.ewLblNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblNumero.AutoSize = true;
            this.ewLblNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblNumero.Location = new System.Drawing.Point(241, 56);
            this.ewLblNumero.Name = "ewLblNumero";
            this.ewLblNumero.Size = new System.Drawing.Size(59, 17);
            this.ewLblNumero.TabIndex = 3;
            this.ewLblNumero.Text = "Número:";
            // 
            // ewLblCliente
            // 
            this.ewLblCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewLblCliente.AutoSize = true;
            this.ewLblCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblCliente.Location = new System.Drawing.Point(794, 56);
            this.ewLblCliente.Name = "ewLblCliente";
            this.ewLblCliente.Size = new System.Drawing.Size(50, 17);
            this.ewLblCliente.TabIndex = 7;
            this.ewLblCliente.Text = "Cliente:";
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._AnchoCombo = 0;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliente._ColumnasMultiLine")));
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._CrearManteSiCodigoNoExiste = true;
            this.txtCliente._DesactivarRespuestasAutomaticas = false;
            this.txtCliente._DescripcionError = "";
            this.txtCliente._DescripcionOpcional = null;
            this.txtCliente._Documento = null;
            this.txtCliente._EditMode = false;
            this.txtCliente._EsOpcionalConfigUser = false;
            this.txtCliente._Expandir = true;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliente._Mostrar_Browser = false;
            this.txtCliente._Mostrar_Mante = false;
            this.txtCliente._Mostrar_Mensaje = false;
            this.txtCliente._PermitirConfigUser = true;
            this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente._UsuarioPermiteConfigUser = false;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(849, 52);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(212, 25);
            this.txtCliente.TabIndex = 8;
            // 
            // ewcmdDeshacer
            // 
            this.ewcmdDeshacer._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmdDeshacer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcmdDeshacer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcmdDeshacer._Tooltip = "";
            this.ewcmdDeshacer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewcmdDeshacer.AutoSize = true;
            this.ewcmdDeshacer.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmdDeshacer.Location = new System.Drawing.Point(7, 581);
            this.ewcmdDeshacer.Name = "ewcmdDeshacer";
            this.ewcmdDeshacer.Size = new System.Drawing.Size(125, 44);
            this.ewcmdDeshacer.TabIndex = 13;
            this.ewcmdDeshacer.Text = "Deshacer cambios";
            this.ewcmdDeshacer.UseVisualStyleBackColor = true;
            this.ewcmdDeshacer.Click += new System.EventHandler(this.ewcmdDeshacer_Click);
            // 
            // ewcmdVerRegistroCertificacion
            // 
            this.ewcmdVerRegistroCertificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Traducir;
            this.ewcmdVerRegistroCertificacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewcmdVerRegistroCertificacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewcmdVerRegistroCertificacion._Tooltip = "";
            this.ewcmdVerRegistroCertificacion.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ewcmdVerRegistroCertificacion.AutoSize = true;
            this.ewcmdVerRegistroCertificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmdVerRegistroCertificacion.Location = new System.Drawing.Point(536, 85);
            this.ewcmdVerRegistroCertificacion.Name = "ewcmdVerRegistroCertificacion";
            this.ewcmdVerRegistroCertificacion.Size = new System.Drawing.Size(198, 26);
            this.ewcmdVerRegistroCertificacion.TabIndex = 11;
            this.ewcmdVerRegistroCertificacion.Text = "Ver registro certificación";
            this.ewcmdVerRegistroCertificacion.UseVisualStyleBackColor = true;
            this.ewcmdVerRegistroCertificacion.Click += new System.EventHandler(this.ewcmdVerRegistroCertificacion_Click);
            // 
            // frmModifDocuCertifVerifactu
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1072, 630);
            this.Controls.Add(this.ewcmdVerRegistroCertificacion);
            this.Controls.Add(this.ewcmdDeshacer);
            this.Controls.Add(this.ewPanelTituloRegistroFacturacion);
            this.Controls.Add(this.ewlblTipoRegistro);
            this.Controls.Add(this.txtTipoRegistro);
            this.Controls.Add(this.ewLblNumero);
            this.Controls.Add(this.txtNumero);
            this.Controls.Add(this.ewLblFechaHoraRegistro);
            this.Controls.Add(this.txtFechaHoraRegistro);
            this.Controls.Add(this.ewLblCliente);
            this.Controls.Add(this.txtCliente);
            this.Controls.Add(this.ewLblEstadoCertificacion);
            this.Controls.Add(this.txtEstadoCertificacion);
            this.Controls.Add(this.ewtabModifDocuCertifVerifactu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(588, 300);
            this.Name = "frmModifDocuCertifVerifactu";
            this.Text = "Modificación de documento certificado";
            this.Controls.SetChildIndex(this.ewtabModifDocuCertifVerifactu, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.txtEstadoCertificacion, 0);
            this.Controls.SetChildIndex(this.ewLblEstadoCertificacion, 0);
            this.Controls.SetChildIndex(this.txtCliente, 0);
            this.Controls.SetChildIndex(this.ewLblCliente, 0);
            this.Controls.SetChildIndex(this.txtFechaHoraRegistro, 0);
            this.Controls.SetChildIndex(this.ewLblFechaHoraRegistro, 0);
            this.Controls.SetChildIndex(this.txtNumero, 0);
            this.Controls.SetChildIndex(this.ewLblNumero, 0);
            this.Controls.SetChildIndex(this.txtTipoRegistro, 0);
            this.Controls.SetChildIndex(this.ewlblTipoRegistro, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloRegistroFacturacion, 0);
            this.Controls.SetChildIndex(this.ewcmdDeshacer, 0);
            this.Controls.SetChildIndex(this.ewcmdVerRegistroCertificacion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtabModifDocuCertifVerifactu.ResumeLayout(false);
            this.tabDatosRegistroFactura.ResumeLayout(false);
            this.ewFlowLayoutPanelDatosRegistroFactura.ResumeLayout(false);
            this.ewPanelIdentificacionEmpresa.ResumeLayout(false);
            this.ewPanelIdentificacionEmpresa.PerformLayout();
            this.ewPanelTituloDatosIdentifEmpresa.ResumeLayout(false);
            this.ewPanelIdentificacionFactura.ResumeLayout(false);
            this.ewPanelIdentificacionFactura.PerformLayout();
            this.ewPanelTituloDatosIdentifFactura.ResumeLayout(false);
            this.ewPnelRegistroRecuerdos.ResumeLayout(false);
            this.ewPnelRegistroRecuerdos.PerformLayout();
            this.ewPanelTituloRegistroAcuerdos.ResumeLayout(false);
            this.tabIdentificacionCliente.ResumeLayout(false);
            this.ewFlowLayoutPanelIdentificacionCliente.ResumeLayout(false);
            this.ewPanelIdentificacionCliente.ResumeLayout(false);
            this.ewPanelIdentificacionCliente.PerformLayout();
            this.ewPanelTituloDatosIdentificacionCliente.ResumeLayout(false);
            this.tabDatosRectificativa.ResumeLayout(false);
            this.tabDatosRectificativa.PerformLayout();
            this.ewPanelTituloMotivoRectificacion.ResumeLayout(false);
            this.tabCausaOpNoSujeta.ResumeLayout(false);
            this.tabCausaOpNoSujeta.PerformLayout();
            this.ewPanelTituloCausaOperacionNoSujeta.ResumeLayout(false);
            this.tabCausaOperacionExenta.ResumeLayout(false);
            this.tabCausaOperacionExenta.PerformLayout();
            this.ewPanelTituloCausaOperacionExente.ResumeLayout(false);
            this.ewPanelTituloRegistroFacturacion.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
