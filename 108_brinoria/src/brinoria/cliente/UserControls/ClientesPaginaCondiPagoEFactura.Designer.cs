using System;
using System.Windows.Forms;
using System.Collections.Generic;
using brinoria.objetos;

namespace brinoria.cliente.UserControls
{
    partial class ClientesPaginaCondiPagoEFactura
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientesPaginaCondiPagoEFactura));
            this._oTablePpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelEFactura = new brinoria.objetos.ewpanel();
            this.cuentaBancariaIngresoFacturaE = new CuentaBancariaIngresoFraElectronica();
            this.ewpanelPlantillaFacturaE = new brinoria.objetos.ewpanel();
            this.txtPlantillaFacturaE = new brinoria.txtbox.UserControls.txtPleFact();
            this.ewlblPlantillaFacturaE = new brinoria.objetos.ewlabel();
            this.ewPanelDirEFacturaE = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtEfacturaDire = new brinoria.objetos.ewtextbox();
            this.ewchFraElec = new brinoria.objetos.ewcheckbox();
            this.ewpanelFormato = new brinoria.objetos.ewpanel();
            this.btInfoFormato = new brinoria.botones.UserControls.btInfo();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewComboFormato = new brinoria.objetos.ewComboFacturae();
            this.ewPanelTituloEFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oPanelEmail = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelEmailLeft = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewchEnvioEmail = new brinoria.objetos.ewcheckbox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewchAdjuntarFactura = new brinoria.objetos.ewcheckbox();
            this.ewcomboboxTiposExport = new brinoria.objetos.ewcombobox();
            this.ewFlowPanelEmailRight = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtTextoEmail = new brinoria.objetos.ewtextbox();
            this._oPanelCentros = new brinoria.objetos.ewpanel();
            this.ewbtCopiarClientes = new brinoria.objetos.ewbutton();
            this.paginaCentros = new PaginaCentrosAdministrativos();
            this._oTablePpal.SuspendLayout();
            this._oPanelEFactura.SuspendLayout();
            this.ewpanelPlantillaFacturaE.SuspendLayout();
            this.ewPanelDirEFacturaE.SuspendLayout();
            this.ewpanelFormato.SuspendLayout();
            this.ewPanelTituloEFactura.SuspendLayout();
            this._oPanelEmail.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewFlowPanelEmailLeft.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewFlowPanelEmailRight.SuspendLayout();
            this._oPanelCentros.SuspendLayout();
            this.SuspendLayout();
            //
            // _oTablePpal
            //
            this._oTablePpal.ColumnCount = 1;
            this._oTablePpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Controls.Add(this._oPanelEFactura, 0, 0);
            this._oTablePpal.Controls.Add(this._oPanelEmail, 0, 1);
            this._oTablePpal.Controls.Add(this._oPanelCentros, 0, 2);
            this._oTablePpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oTablePpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oTablePpal.Location = new System.Drawing.Point(0, 0);
            this._oTablePpal.Name = "_oTablePpal";
            this._oTablePpal.RowCount = 3;
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this._oTablePpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oTablePpal.Size = new System.Drawing.Size(902, 572);
            this._oTablePpal.TabIndex = 4;
            //
            // _oPanelEFactura
            //
            this._oPanelEFactura.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._oPanelEFactura.Controls.Add(this.cuentaBancariaIngresoFacturaE);
            this._oPanelEFactura.Controls.Add(this.ewpanelPlantillaFacturaE);
            this._oPanelEFactura.Controls.Add(this.ewPanelDirEFacturaE);
            this._oPanelEFactura.Controls.Add(this.ewchFraElec);
            this._oPanelEFactura.Controls.Add(this.ewpanelFormato);
            this._oPanelEFactura.Controls.Add(this.ewPanelTituloEFactura);
            this._oPanelEFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelEFactura.Location = new System.Drawing.Point(3, 4);
            this._oPanelEFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelEFactura.Name = "_oPanelEFactura";
            this._oPanelEFactura.Size = new System.Drawing.Size(896, 158);
            this._oPanelEFactura.TabIndex = 0;
            //
            // cuentaBancariaIngresoFacturaE
            //
            this.cuentaBancariaIngresoFacturaE._FormatoUnaLinea = false;
            this.cuentaBancariaIngresoFacturaE._ReadOnly = false;
            this.cuentaBancariaIngresoFacturaE._SoloCuentasConIBanDeclarado = true;
            this.cuentaBancariaIngresoFacturaE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cuentaBancariaIngresoFacturaE.Location = new System.Drawing.Point(32, 88);
            this.cuentaBancariaIngresoFacturaE.MinimumSize = new System.Drawing.Size(0, 26);
            this.cuentaBancariaIngresoFacturaE.Name = "cuentaBancariaIngresoFacturaE";
            this.cuentaBancariaIngresoFacturaE.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cuentaBancariaIngresoFacturaE.Size = new System.Drawing.Size(485, 64);
            this.cuentaBancariaIngresoFacturaE.TabIndex = 3;
            //
            // ewpanelPlantillaFacturaE
            //
            this.ewpanelPlantillaFacturaE.AutoSize = true;
            this.ewpanelPlantillaFacturaE.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPlantillaFacturaE.Controls.Add(this.txtPlantillaFacturaE);
            this.ewpanelPlantillaFacturaE.Controls.Add(this.ewlblPlantillaFacturaE);
            this.ewpanelPlantillaFacturaE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewpanelPlantillaFacturaE.Location = new System.Drawing.Point(38, 58);
            this.ewpanelPlantillaFacturaE.Name = "ewpanelPlantillaFacturaE";
            this.ewpanelPlantillaFacturaE.Size = new System.Drawing.Size(356, 29);
            this.ewpanelPlantillaFacturaE.TabIndex = 2;
            this.ewpanelPlantillaFacturaE.TabStop = true;
            //
            // txtPlantillaFacturaE
            //
            this.txtPlantillaFacturaE._Alto_Despleg_Combo = 106;
            this.txtPlantillaFacturaE._Ancho_Despleg_Combo = 197;
            this.txtPlantillaFacturaE._AnchoCombo = 0;
            this.txtPlantillaFacturaE._Autoload_Mante_FirstValue = false;
            this.txtPlantillaFacturaE._Browser_Campo_Predet = "nombre";
            this.txtPlantillaFacturaE._Browser_Campos = "codigo,nombre";
            this.txtPlantillaFacturaE._Browser_Clave = "CODIGO";
            this.txtPlantillaFacturaE._Browser_Condicion = "empresa = '' and basep = cast(0 as bit)";
            this.txtPlantillaFacturaE._Browser_Database = "comunes";
            this.txtPlantillaFacturaE._Browser_Tabla = "plefact_c";
            this.txtPlantillaFacturaE._Browser_Titulo = "Plantillas de factura electrónica";
            this.txtPlantillaFacturaE._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPlantillaFacturaE._CaracterAncho = ' ';
            this.txtPlantillaFacturaE._cEmpresa = "";
            this.txtPlantillaFacturaE._Clave = "codigo";
            this.txtPlantillaFacturaE._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPlantillaFacturaE._ColumnasMultiLine")));
            this.txtPlantillaFacturaE._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPlantillaFacturaE._CrearManteSiCodigoNoExiste = true;
            this.txtPlantillaFacturaE._Database = "comunes";
            this.txtPlantillaFacturaE._DescripcionError = "";
            this.txtPlantillaFacturaE._DescripcionOpcional = null;
            this.txtPlantillaFacturaE._EditMode = false;
            this.txtPlantillaFacturaE._Esconder_Label = true;
            this.txtPlantillaFacturaE._EsOpcionalConfigUser = false;
            this.txtPlantillaFacturaE._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaFacturaE._Len = 10;
            this.txtPlantillaFacturaE._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPlantillaFacturaE._ListaTodosCodigos")));
            this.txtPlantillaFacturaE._Mante = "PLEFACT";
            this.txtPlantillaFacturaE._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPlantillaFacturaE._Mostrar_Mensaje = true;
            this.txtPlantillaFacturaE._PermitirConfigUser = true;
            this.txtPlantillaFacturaE._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPlantillaFacturaE._Tabla = "plefact_c";
            this.txtPlantillaFacturaE._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPlantillaFacturaE._UsuarioPermiteConfigUser = false;
            this.txtPlantillaFacturaE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPlantillaFacturaE.Location = new System.Drawing.Point(160, 2);
            this.txtPlantillaFacturaE.Margin = new System.Windows.Forms.Padding(2);
            this.txtPlantillaFacturaE.Name = "txtPlantillaFacturaE";
            this.txtPlantillaFacturaE.Size = new System.Drawing.Size(194, 25);
            this.txtPlantillaFacturaE.TabIndex = 0;
            //
            // ewlblPlantillaFacturaE
            //
            this.ewlblPlantillaFacturaE._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPlantillaFacturaE.AutoSize = true;
            this.ewlblPlantillaFacturaE.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPlantillaFacturaE.Location = new System.Drawing.Point(3, 6);
            this.ewlblPlantillaFacturaE.Name = "ewlblPlantillaFacturaE";
            this.ewlblPlantillaFacturaE.Size = new System.Drawing.Size(55, 17);
            this.ewlblPlantillaFacturaE.TabIndex = 1;
            this.ewlblPlantillaFacturaE.Text = "Plantilla:";
            //
            // ewPanelDirEFacturaE
            //
            this.ewPanelDirEFacturaE.AutoSize = true;
            this.ewPanelDirEFacturaE.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDirEFacturaE.Controls.Add(this.ewlabel1);
            this.ewPanelDirEFacturaE.Controls.Add(this.txtEfacturaDire);
            this.ewPanelDirEFacturaE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelDirEFacturaE.Location = new System.Drawing.Point(582, 92);
            this.ewPanelDirEFacturaE.Name = "ewPanelDirEFacturaE";
            this.ewPanelDirEFacturaE.Size = new System.Drawing.Size(269, 29);
            this.ewPanelDirEFacturaE.TabIndex = 5;
            this.ewPanelDirEFacturaE.TabStop = true;
            //
            // ewlabel1
            //
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(3, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(38, 17);
            this.ewlabel1.TabIndex = 4;
            this.ewlabel1.Text = "DIRe:";
            //
            // txtEfacturaDire
            //
            this.txtEfacturaDire._CanChangeStyle = false;
            this.txtEfacturaDire._DescripcionError = "";
            this.txtEfacturaDire._DescripcionOpcional = null;
            this.txtEfacturaDire._EditMode = false;
            this.txtEfacturaDire._ErrorValidation = false;
            this.txtEfacturaDire._EsOpcionalConfigUser = false;
            this.txtEfacturaDire._NoMostrarTecladoTactil = false;
            this.txtEfacturaDire._PasswordChar = '\0';
            this.txtEfacturaDire._PermitirConfigUser = true;
            this.txtEfacturaDire._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtEfacturaDire._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtEfacturaDire._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtEfacturaDire._SoloNumeros = false;
            this.txtEfacturaDire._Tactil_Teclat_Numeric = false;
            this.txtEfacturaDire._Tooltip = "";
            this.txtEfacturaDire._UsuarioPermiteConfigUser = false;
            this.txtEfacturaDire.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEfacturaDire.Location = new System.Drawing.Point(86, 2);
            this.txtEfacturaDire.MaxLength = 30;
            this.txtEfacturaDire.Name = "txtEfacturaDire";
            this.txtEfacturaDire.Size = new System.Drawing.Size(180, 24);
            this.txtEfacturaDire.TabIndex = 1;
            //
            // ewchFraElec
            //
            this.ewchFraElec._DescripcionError = "";
            this.ewchFraElec._DescripcionOpcional = null;
            this.ewchFraElec._EditMode = false;
            this.ewchFraElec._EsOpcionalConfigUser = false;
            this.ewchFraElec._GuardarEnSettings = false;
            this.ewchFraElec._OpcionConfiguracion = "";
            this.ewchFraElec._PermitirConfigUser = true;
            this.ewchFraElec._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchFraElec._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchFraElec._UsuarioPermiteConfigUser = false;
            this.ewchFraElec.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewchFraElec.AutoSize = true;
            this.ewchFraElec.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchFraElec.Location = new System.Drawing.Point(20, 31);
            this.ewchFraElec.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.ewchFraElec.Name = "ewchFraElec";
            this.ewchFraElec.Size = new System.Drawing.Size(182, 21);
            this.ewchFraElec.TabIndex = 1;
            this.ewchFraElec.Text = "Crear facturas electrónicas";
            this.ewchFraElec.UseVisualStyleBackColor = true;
            this.ewchFraElec.CheckedChanged += new System.EventHandler(this.ewchFraElec_CheckedChanged);
            //
            // ewpanelFormato
            //
            this.ewpanelFormato.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFormato.Controls.Add(this.btInfoFormato);
            this.ewpanelFormato.Controls.Add(this.ewlabel2);
            this.ewpanelFormato.Controls.Add(this.ewComboFormato);
            this.ewpanelFormato.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewpanelFormato.Location = new System.Drawing.Point(581, 58);
            this.ewpanelFormato.Name = "ewpanelFormato";
            this.ewpanelFormato.Size = new System.Drawing.Size(270, 31);
            this.ewpanelFormato.TabIndex = 4;
            this.ewpanelFormato.TabStop = true;
            //
            // btInfoFormato
            //
            this.btInfoFormato._NavegadorExterno = false;
            this.btInfoFormato._UrlMasInformacion = null;
            this.btInfoFormato._UrlWeb = null;
            this.btInfoFormato.Location = new System.Drawing.Point(242, 3);
            this.btInfoFormato.Margin = new System.Windows.Forms.Padding(0);
            this.btInfoFormato.Name = "btInfoFormato";
            this.btInfoFormato.Size = new System.Drawing.Size(26, 26);
            this.btInfoFormato.TabIndex = 1;
            //
            // ewlabel2
            //
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(3, 6);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(60, 17);
            this.ewlabel2.TabIndex = 0;
            this.ewlabel2.Text = "Formato:";
            //
            // ewComboFormato
            //
            this.ewComboFormato._DescripcionError = "";
            this.ewComboFormato._DescripcionOpcional = null;
            this.ewComboFormato._EditMode = false;
            this.ewComboFormato._ErrorValidation = false;
            this.ewComboFormato._EsOpcionalConfigUser = false;
            this.ewComboFormato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboFormato._PermitirConfigUser = true;
            this.ewComboFormato._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboFormato._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboFormato._UsuarioPermiteConfigUser = false;
            this.ewComboFormato.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboFormato.DisplayMember = "nombre";
            this.ewComboFormato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboFormato.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewComboFormato.FormattingEnabled = true;
            this.ewComboFormato.Location = new System.Drawing.Point(87, 4);
            this.ewComboFormato.Name = "ewComboFormato";
            this.ewComboFormato.Size = new System.Drawing.Size(152, 24);
            this.ewComboFormato.TabIndex = 1;
            this.ewComboFormato.ValueMember = "id";
            //
            // ewPanelTituloEFactura
            //
            this.ewPanelTituloEFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEFactura._Panel.Name = "_Panel";
            this.ewPanelTituloEFactura._Panel.Size = new System.Drawing.Size(200, 408);
            this.ewPanelTituloEFactura._Panel.TabIndex = 1;
            this.ewPanelTituloEFactura._Titulo = "Valores por defecto para factura electrónica";
            this.ewPanelTituloEFactura.AllowDrop = true;
            this.ewPanelTituloEFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEFactura.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloEFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelTituloEFactura.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEFactura.Name = "ewPanelTituloEFactura";
            this.ewPanelTituloEFactura.Size = new System.Drawing.Size(896, 28);
            this.ewPanelTituloEFactura.TabIndex = 0;
            //
            // _oPanelEmail
            //
            this._oPanelEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._oPanelEmail.Controls.Add(this.ewPanelTitulo1);
            this._oPanelEmail.Controls.Add(this.ewFlowPanelEmailLeft);
            this._oPanelEmail.Controls.Add(this.ewFlowPanelEmailRight);
            this._oPanelEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelEmail.Location = new System.Drawing.Point(3, 170);
            this._oPanelEmail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelEmail.Name = "_oPanelEmail";
            this._oPanelEmail.Size = new System.Drawing.Size(896, 111);
            this._oPanelEmail.TabIndex = 1;
            //
            // ewPanelTitulo1
            //
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 434);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Envío de factura electrónica por Email";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(896, 28);
            this.ewPanelTitulo1.TabIndex = 0;
            //
            // ewFlowPanelEmailLeft
            //
            this.ewFlowPanelEmailLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEmailLeft.Controls.Add(this.ewchEnvioEmail);
            this.ewFlowPanelEmailLeft.Controls.Add(this.ewpanel1);
            this.ewFlowPanelEmailLeft.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelEmailLeft.Location = new System.Drawing.Point(5, 28);
            this.ewFlowPanelEmailLeft.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelEmailLeft.Name = "ewFlowPanelEmailLeft";
            this.ewFlowPanelEmailLeft.Size = new System.Drawing.Size(448, 89);
            this.ewFlowPanelEmailLeft.TabIndex = 1;
            //
            // ewchEnvioEmail
            //
            this.ewchEnvioEmail._DescripcionError = "";
            this.ewchEnvioEmail._DescripcionOpcional = null;
            this.ewchEnvioEmail._EditMode = false;
            this.ewchEnvioEmail._EsOpcionalConfigUser = false;
            this.ewchEnvioEmail._GuardarEnSettings = false;
            this.ewchEnvioEmail._OpcionConfiguracion = "";
            this.ewchEnvioEmail._PermitirConfigUser = true;
            this.ewchEnvioEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchEnvioEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchEnvioEmail._UsuarioPermiteConfigUser = false;
            this.ewchEnvioEmail.AutoSize = true;
            this.ewchEnvioEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchEnvioEmail.Location = new System.Drawing.Point(15, 3);
            this.ewchEnvioEmail.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.ewchEnvioEmail.Name = "ewchEnvioEmail";
            this.ewchEnvioEmail.Size = new System.Drawing.Size(233, 21);
            this.ewchEnvioEmail.TabIndex = 0;
            this.ewchEnvioEmail.Text = "Enviar factura electrónica por Email";
            this.ewchEnvioEmail.UseVisualStyleBackColor = true;
            //
            // ewpanel1
            //
            this.ewpanel1.Controls.Add(this.ewchAdjuntarFactura);
            this.ewpanel1.Controls.Add(this.ewcomboboxTiposExport);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 30);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(425, 36);
            this.ewpanel1.TabIndex = 1;
            //
            // ewchAdjuntarFactura
            //
            this.ewchAdjuntarFactura._DescripcionError = "";
            this.ewchAdjuntarFactura._DescripcionOpcional = null;
            this.ewchAdjuntarFactura._EditMode = false;
            this.ewchAdjuntarFactura._EsOpcionalConfigUser = false;
            this.ewchAdjuntarFactura._GuardarEnSettings = false;
            this.ewchAdjuntarFactura._OpcionConfiguracion = "";
            this.ewchAdjuntarFactura._PermitirConfigUser = true;
            this.ewchAdjuntarFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchAdjuntarFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchAdjuntarFactura._UsuarioPermiteConfigUser = false;
            this.ewchAdjuntarFactura.AutoSize = true;
            this.ewchAdjuntarFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchAdjuntarFactura.Location = new System.Drawing.Point(30, 3);
            this.ewchAdjuntarFactura.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
            this.ewchAdjuntarFactura.Name = "ewchAdjuntarFactura";
            this.ewchAdjuntarFactura.Size = new System.Drawing.Size(259, 21);
            this.ewchAdjuntarFactura.TabIndex = 0;
            this.ewchAdjuntarFactura.Text = "Adjuntar en el Email factura en formato:";
            this.ewchAdjuntarFactura.UseVisualStyleBackColor = true;
            //
            // ewcomboboxTiposExport
            //
            this.ewcomboboxTiposExport._DescripcionError = "";
            this.ewcomboboxTiposExport._DescripcionOpcional = null;
            this.ewcomboboxTiposExport._EditMode = false;
            this.ewcomboboxTiposExport._ErrorValidation = false;
            this.ewcomboboxTiposExport._EsOpcionalConfigUser = false;
            this.ewcomboboxTiposExport._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTiposExport._PermitirConfigUser = true;
            this.ewcomboboxTiposExport._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTiposExport._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTiposExport._UsuarioPermiteConfigUser = false;
            this.ewcomboboxTiposExport.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTiposExport.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTiposExport.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ewcomboboxTiposExport.FormattingEnabled = true;
            this.ewcomboboxTiposExport.Location = new System.Drawing.Point(295, 3);
            this.ewcomboboxTiposExport.Name = "ewcomboboxTiposExport";
            this.ewcomboboxTiposExport.Size = new System.Drawing.Size(105, 24);
            this.ewcomboboxTiposExport.TabIndex = 1;
            //
            // ewFlowPanelEmailRight
            //
            this.ewFlowPanelEmailRight.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEmailRight.Controls.Add(this.ewlabel3);
            this.ewFlowPanelEmailRight.Controls.Add(this.txtTextoEmail);
            this.ewFlowPanelEmailRight.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelEmailRight.Location = new System.Drawing.Point(453, 28);
            this.ewFlowPanelEmailRight.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelEmailRight.Name = "ewFlowPanelEmailRight";
            this.ewFlowPanelEmailRight.Size = new System.Drawing.Size(448, 88);
            this.ewFlowPanelEmailRight.TabIndex = 2;
            //
            // ewlabel3
            //
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(3, 0);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(77, 17);
            this.ewlabel3.TabIndex = 4;
            this.ewlabel3.Text = "Texto Email:";
            //
            // txtTextoEmail
            //
            this.txtTextoEmail._CanChangeStyle = false;
            this.txtTextoEmail._DescripcionError = "";
            this.txtTextoEmail._DescripcionOpcional = null;
            this.txtTextoEmail._EditMode = false;
            this.txtTextoEmail._ErrorValidation = false;
            this.txtTextoEmail._EsOpcionalConfigUser = false;
            this.txtTextoEmail._NoMostrarTecladoTactil = false;
            this.txtTextoEmail._PasswordChar = '\0';
            this.txtTextoEmail._PermitirConfigUser = true;
            this.txtTextoEmail._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtTextoEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtTextoEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtTextoEmail._SoloNumeros = false;
            this.txtTextoEmail._Tactil_Teclat_Numeric = false;
            this.txtTextoEmail._Tooltip = "";
            this.txtTextoEmail._UsuarioPermiteConfigUser = false;
            this.txtTextoEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTextoEmail.Location = new System.Drawing.Point(3, 20);
            this.txtTextoEmail.Multiline = true;
            this.txtTextoEmail.Name = "txtTextoEmail";
            this.txtTextoEmail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTextoEmail.Size = new System.Drawing.Size(421, 61);
            this.txtTextoEmail.TabIndex = 0;
            //
            // _oPanelCentros
            //
            this._oPanelCentros.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._oPanelCentros.AutoSize = true;
            this._oPanelCentros.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oPanelCentros.Controls.Add(this.ewbtCopiarClientes);
            this._oPanelCentros.Controls.Add(this.paginaCentros);
            this._oPanelCentros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oPanelCentros.Location = new System.Drawing.Point(3, 290);
            this._oPanelCentros.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._oPanelCentros.Name = "_oPanelCentros";
            this._oPanelCentros.Size = new System.Drawing.Size(896, 278);
            this._oPanelCentros.TabIndex = 2;
            //
            // ewbtCopiarClientes
            //
            this.ewbtCopiarClientes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtCopiarClientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtCopiarClientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtCopiarClientes._Tooltip = "Copiar centros administrativos a otros clientes";
            this.ewbtCopiarClientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtCopiarClientes.Location = new System.Drawing.Point(765, 37);
            this.ewbtCopiarClientes.Name = "ewbtCopiarClientes";
            this.ewbtCopiarClientes.Size = new System.Drawing.Size(125, 25);
            this.ewbtCopiarClientes.TabIndex = 1;
            this.ewbtCopiarClientes.Text = "&Copiar a Clientes";
            this.ewbtCopiarClientes.UseVisualStyleBackColor = true;
            this.ewbtCopiarClientes.Click += new System.EventHandler(this.ewbtCopiarClientes_Click);
            //
            // paginaCentros
            //
            this.paginaCentros._CodigoCargadoVisual = "";
            this.paginaCentros._CurrentCentro = null;
            this.paginaCentros._ewMante = null;
            this.paginaCentros.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paginaCentros.Location = new System.Drawing.Point(0, 0);
            this.paginaCentros.Name = "paginaCentros";
            this.paginaCentros.Size = new System.Drawing.Size(896, 278);
            this.paginaCentros.TabIndex = 0;
            //
            // ClientesPaginaCondiPagoEFactura
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._oTablePpal);
            this.Name = "ClientesPaginaCondiPagoEFactura";
            this.Size = new System.Drawing.Size(902, 572);
            this._oTablePpal.ResumeLayout(false);
            this._oTablePpal.PerformLayout();
            this._oPanelEFactura.ResumeLayout(false);
            this._oPanelEFactura.PerformLayout();
            this.ewpanelPlantillaFacturaE.ResumeLayout(false);
            this.ewpanelPlantillaFacturaE.PerformLayout();
            this.ewPanelDirEFacturaE.ResumeLayout(false);
            this.ewPanelDirEFacturaE.PerformLayout();
            this.ewpanelFormato.ResumeLayout(false);
            this.ewpanelFormato.PerformLayout();
            this.ewPanelTituloEFactura.ResumeLayout(false);
            this._oPanelEmail.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewFlowPanelEmailLeft.ResumeLayout(false);
            this.ewFlowPanelEmailLeft.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewFlowPanelEmailRight.ResumeLayout(false);
            this.ewFlowPanelEmailRight.PerformLayout();
            this._oPanelCentros.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewtablelayoutpanel _oTablePpal;
        private brinoria.objetos.ewpanel _oPanelEFactura;
        private brinoria.objetos.ewpanel _oPanelCentros;
        private brinoria.objetos.ewpanel ewPanelDirEFacturaE;
        private ewlabel ewlabel1;
        private ewtextbox txtEfacturaDire;
        private brinoria.objetos.ewpanel ewpanelPlantillaFacturaE;
        private brinoria.txtbox.UserControls.txtPleFact txtPlantillaFacturaE;
        private brinoria.objetos.ewlabel ewlblPlantillaFacturaE;
        public PaginaCentrosAdministrativos paginaCentros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEFactura;
        private brinoria.objetos.ewbutton ewbtCopiarClientes;
        private ewcheckbox ewchFraElec;
        private ewpanel _oPanelEmail;
        private ewFlowLayoutPanel ewFlowPanelEmailLeft;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private ewcheckbox ewchEnvioEmail;
        private ewcheckbox ewchAdjuntarFactura;
        private ewFlowLayoutPanel ewFlowPanelEmailRight;
        private ewlabel ewlabel3;
        private ewtextbox txtTextoEmail;
        private brinoria.objetos.ewpanel ewpanel1;
        private ewcombobox ewcomboboxTiposExport;
        private brinoria.objetos.ewpanel ewpanelFormato;
        private ewlabel ewlabel2;
        private ewComboFacturae ewComboFormato;
        private CuentaBancariaIngresoFraElectronica cuentaBancariaIngresoFacturaE;
        private brinoria.botones.UserControls.btInfo btInfoFormato;
    }
}
