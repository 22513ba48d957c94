using brinoria.txtbox.UserControls;
using System.Collections.Generic;
using brinoria.objetos;
using brinoria.clientes.UserControls;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    partial class frmFormasPago
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormasPago));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ckFormaPagoEfectivo = new brinoria.objetos.ewcheckbox();
            this.txtRecargoFinanciero = new brinoria.objetos.ewTpc();
            this.lblFacturae = new brinoria.objetos.ewlabel();
            this.lblDiasRiesgo = new brinoria.objetos.ewlabel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtFacturae = new brinoria.txtbox.UserControls.txtFormaPagoFacturaE();
            this.ewpanelGiros = new brinoria.objetos.ewpanel();
            this._oGridGiros = new brinoria.clientes.UserControls.GirosMante();
            this.ckDomiciliacion = new brinoria.objetos.ewcheckbox();
            this.ewpanelRecFinan = new brinoria.objetos.ewpanel();
            this.ewpanelDiasRiesgo = new brinoria.objetos.ewpanel();
            this.txtDiasRiesgo = new brinoria.objetos.ewnumericupdown();
            this.oFlowControles = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanelDomiciliacion = new brinoria.objetos.ewpanel();
            this.ewPanelTipoOrdenSEPA = new brinoria.objetos.ewpanel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewTipoOrdenSEPA = new brinoria.objetos.ewradiobuttonGroup();
            this.rbCheque2 = new brinoria.objetos.ewradiobutton();
            this.rbTransferencia1 = new brinoria.objetos.ewradiobutton();
            this.ewpanelRecargoFinancieroYDiasDeRiesgo = new brinoria.objetos.ewpanel();
            this.ewPanelFacturaE = new brinoria.objetos.ewpanel();
            this.rbPagare3 = new brinoria.objetos.ewradiobutton();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.lblInformacionAdicional = new brinoria.objetos.ewlabel();
            this.txtInformacionAdicional = new brinoria.objetos.ewtextbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecargoFinanciero)).BeginInit();
            this.ewpanelGiros.SuspendLayout();
            this.ewpanelRecFinan.SuspendLayout();
            this.ewpanelDiasRiesgo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasRiesgo)).BeginInit();
            this.oFlowControles.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanelDomiciliacion.SuspendLayout();
            this.ewPanelTipoOrdenSEPA.SuspendLayout();
            this.ewTipoOrdenSEPA.SuspendLayout();
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.SuspendLayout();
            this.ewPanelFacturaE.SuspendLayout();
            this.ewpanel2.SuspendLayout();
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
            this.ewtextboxNombre.Location = new System.Drawing.Point(106, 39);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Location = new System.Drawing.Point(106, 10);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(44, 42);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(44, 13);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(639, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(631, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Size = new System.Drawing.Size(639, 509);
            this.tpGeneral.Controls.Add(this.oFlowControles);
            this.tpGeneral.Size = new System.Drawing.Size(631, 477);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(639, 681);
            this._oToolStripContainer.Size = new System.Drawing.Size(639, 728);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(710, 22);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(710, 22);
            this.ewLinea1.Size = new System.Drawing.Size(713, 1);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(0, 6);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(121, 17);
            this.ewlabel1.TabIndex = 2;
            this.ewlabel1.Text = "Recargo financiero:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(0, 7);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(89, 17);
            this.ewlabel2.TabIndex = 5;
            this.ewlabel2.Text = "Días de giros:";
            // 
            // ckFormaPagoEfectivo
            // 
            this.ckFormaPagoEfectivo._DescripcionError = "";
            this.ckFormaPagoEfectivo._DescripcionOpcional = null;
            this.ckFormaPagoEfectivo._EditMode = false;
            this.ckFormaPagoEfectivo._EsOpcionalConfigUser = false;
            this.ckFormaPagoEfectivo._GuardarEnSettings = false;
            this.ckFormaPagoEfectivo._OpcionConfiguracion = "";
            this.ckFormaPagoEfectivo._PermitirConfigUser = true;
            this.ckFormaPagoEfectivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckFormaPagoEfectivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckFormaPagoEfectivo._UsuarioPermiteConfigUser = false;
            this.ckFormaPagoEfectivo.AutoSize = true;
            this.ckFormaPagoEfectivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckFormaPagoEfectivo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckFormaPagoEfectivo.Location = new System.Drawing.Point(0, 7);
            this.ckFormaPagoEfectivo.Name = "ckFormaPagoEfectivo";
            this.ckFormaPagoEfectivo.Size = new System.Drawing.Size(185, 21);
            this.ckFormaPagoEfectivo.TabIndex = 8;
            this.ckFormaPagoEfectivo.Text = "Forma de pago en efectivo";
            this.ckFormaPagoEfectivo.UseVisualStyleBackColor = true;
            // 
            // txtRecargoFinanciero
            // 
            this.txtRecargoFinanciero._DescripcionError = "";
            this.txtRecargoFinanciero._DescripcionOpcional = null;
            this.txtRecargoFinanciero._EditMode = false;
            this.txtRecargoFinanciero._ErrorValidation = false;
            this.txtRecargoFinanciero._EsOpcionalConfigUser = false;
            this.txtRecargoFinanciero._PermitirConfigUser = true;
            this.txtRecargoFinanciero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtRecargoFinanciero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtRecargoFinanciero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtRecargoFinanciero._ReadOnly = false;
            this.txtRecargoFinanciero._SelectOnEntry = false;
            this.txtRecargoFinanciero._Tooltip = "";
            this.txtRecargoFinanciero._UsuarioPermiteConfigUser = false;
            this.txtRecargoFinanciero.BackColor = System.Drawing.SystemColors.Window;
            this.txtRecargoFinanciero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRecargoFinanciero.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtRecargoFinanciero.Location = new System.Drawing.Point(135, 4);
            this.txtRecargoFinanciero.Name = "txtRecargoFinanciero";
            this.txtRecargoFinanciero.Size = new System.Drawing.Size(150, 24);
            this.txtRecargoFinanciero.TabIndex = 3;
            this.txtRecargoFinanciero.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRecargoFinanciero.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblFacturae
            // 
            this.lblFacturae._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFacturae.AutoSize = true;
            this.lblFacturae.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFacturae.Location = new System.Drawing.Point(0, 6);
            this.lblFacturae.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.lblFacturae.Name = "lblFacturae";
            this.lblFacturae.Size = new System.Drawing.Size(125, 17);
            this.lblFacturae.TabIndex = 14;
            this.lblFacturae.Text = "Código en Facturae:";
            // 
            // lblDiasRiesgo
            // 
            this.lblDiasRiesgo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDiasRiesgo.AutoSize = true;
            this.lblDiasRiesgo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDiasRiesgo.Location = new System.Drawing.Point(0, 7);
            this.lblDiasRiesgo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.lblDiasRiesgo.Name = "lblDiasRiesgo";
            this.lblDiasRiesgo.Size = new System.Drawing.Size(96, 17);
            this.lblDiasRiesgo.TabIndex = 3;
            this.lblDiasRiesgo.Text = "Días de riesgo:";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "_Giro";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxColumn1.HeaderText = "Giros";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // txtFacturae
            // 
            this.txtFacturae._Alto_Despleg_Combo = 106;
            this.txtFacturae._Ancho_Despleg_Combo = 197;
            this.txtFacturae._AnchoCombo = 0;
            this.txtFacturae._Autoload_Mante_FirstValue = false;
            this.txtFacturae._Browser_Campo_Predet = "nombre";
            this.txtFacturae._Browser_Campos = "codigo,nombre";
            this.txtFacturae._Browser_Clave = "CODIGO";
            this.txtFacturae._Browser_Database = "comunes";
            this.txtFacturae._Browser_Tabla = "fraefpag ";
            this.txtFacturae._Browser_Titulo = "Listado de códigos en Facturae";
            this.txtFacturae._Browser_Titulos_Campos = "Código,Nombre";
            this.txtFacturae._CaracterAncho = ' ';
            this.txtFacturae._Clave = "codigo";
            this.txtFacturae._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFacturae._ColumnasMultiLine")));
            this.txtFacturae._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFacturae._CrearManteSiCodigoNoExiste = true;
            this.txtFacturae._Database = "comunes";
            this.txtFacturae._DesactivarRespuestasAutomaticas = false;
            this.txtFacturae._DescripcionError = "";
            this.txtFacturae._DescripcionOpcional = null;
            this.txtFacturae._EditMode = false;
            this.txtFacturae._EsOpcionalConfigUser = false;
            this.txtFacturae._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFacturae._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFacturae._ListaTodosCodigos")));
            this.txtFacturae._Mensaje_No_Existe = "El código en Facturae no existe";
            this.txtFacturae._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFacturae._Mostrar_Mante = false;
            this.txtFacturae._Mostrar_Mensaje = true;
            this.txtFacturae._Nombre = "nombre";
            this.txtFacturae._PermitirConfigUser = true;
            this.txtFacturae._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFacturae._Relleno = '0';
            this.txtFacturae._Tabla = "fraefpag ";
            this.txtFacturae._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFacturae._UsuarioPermiteConfigUser = false;
            this.txtFacturae._Valor_Vacio = true;
            this.txtFacturae.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFacturae.Location = new System.Drawing.Point(136, 2);
            this.txtFacturae.Margin = new System.Windows.Forms.Padding(2);
            this.txtFacturae.Name = "txtFacturae";
            this.txtFacturae.Size = new System.Drawing.Size(265, 25);
            this.txtFacturae.TabIndex = 15;
            // 
            // ewpanelGiros
            // 
            this.ewpanelGiros.Controls.Add(this._oGridGiros);
            this.ewpanelGiros.Controls.Add(this.ewlabel2);
            this.ewpanelGiros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGiros.Location = new System.Drawing.Point(5, 0);
            this.ewpanelGiros.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelGiros.Name = "ewpanelGiros";
            this.ewpanelGiros.Size = new System.Drawing.Size(551, 218);
            this.ewpanelGiros.TabIndex = 4;
            // 
            // _oGridGiros
            // 
            this._oGridGiros.Location = new System.Drawing.Point(126, 0);
            this._oGridGiros.Margin = new System.Windows.Forms.Padding(0);
            this._oGridGiros.Name = "_oGridGiros";
            this._oGridGiros.Size = new System.Drawing.Size(425, 216);
            this._oGridGiros.TabIndex = 6;
            // 
            // ckDomiciliacion
            // 
            this.ckDomiciliacion._DescripcionError = "";
            this.ckDomiciliacion._DescripcionOpcional = null;
            this.ckDomiciliacion._EditMode = false;
            this.ckDomiciliacion._EsOpcionalConfigUser = false;
            this.ckDomiciliacion._GuardarEnSettings = false;
            this.ckDomiciliacion._OpcionConfiguracion = "";
            this.ckDomiciliacion._PermitirConfigUser = true;
            this.ckDomiciliacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckDomiciliacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckDomiciliacion._UsuarioPermiteConfigUser = false;
            this.ckDomiciliacion.AutoSize = true;
            this.ckDomiciliacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckDomiciliacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckDomiciliacion.Location = new System.Drawing.Point(0, 7);
            this.ckDomiciliacion.Name = "ckDomiciliacion";
            this.ckDomiciliacion.Size = new System.Drawing.Size(158, 21);
            this.ckDomiciliacion.TabIndex = 10;
            this.ckDomiciliacion.Text = "Domiciliación bancaria";
            this.ckDomiciliacion.UseVisualStyleBackColor = true;
            // 
            // ewpanelRecFinan
            // 
            this.ewpanelRecFinan.Controls.Add(this.ewlabel1);
            this.ewpanelRecFinan.Controls.Add(this.txtRecargoFinanciero);
            this.ewpanelRecFinan.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecFinan.Location = new System.Drawing.Point(1, 3);
            this.ewpanelRecFinan.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecFinan.Name = "ewpanelRecFinan";
            this.ewpanelRecFinan.Size = new System.Drawing.Size(318, 35);
            this.ewpanelRecFinan.TabIndex = 1;
            // 
            // ewpanelDiasRiesgo
            // 
            this.ewpanelDiasRiesgo.Controls.Add(this.lblDiasRiesgo);
            this.ewpanelDiasRiesgo.Controls.Add(this.txtDiasRiesgo);
            this.ewpanelDiasRiesgo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDiasRiesgo.Location = new System.Drawing.Point(320, 3);
            this.ewpanelDiasRiesgo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDiasRiesgo.Name = "ewpanelDiasRiesgo";
            this.ewpanelDiasRiesgo.Size = new System.Drawing.Size(208, 35);
            this.ewpanelDiasRiesgo.TabIndex = 2;
            // 
            // txtDiasRiesgo
            // 
            this.txtDiasRiesgo._DescripcionError = "";
            this.txtDiasRiesgo._DescripcionOpcional = null;
            this.txtDiasRiesgo._EditMode = false;
            this.txtDiasRiesgo._ErrorValidation = false;
            this.txtDiasRiesgo._EsOpcionalConfigUser = false;
            this.txtDiasRiesgo._PermitirConfigUser = true;
            this.txtDiasRiesgo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDiasRiesgo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDiasRiesgo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDiasRiesgo._ReadOnly = false;
            this.txtDiasRiesgo._SelectOnEntry = true;
            this.txtDiasRiesgo._Tooltip = "";
            this.txtDiasRiesgo._UsuarioPermiteConfigUser = false;
            this.txtDiasRiesgo.Enabled = false;
            this.txtDiasRiesgo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtDiasRiesgo.Location = new System.Drawing.Point(135, 4);
            this.txtDiasRiesgo.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.txtDiasRiesgo.Name = "txtDiasRiesgo";
            this.txtDiasRiesgo.Size = new System.Drawing.Size(52, 22);
            this.txtDiasRiesgo.TabIndex = 3;
            this.txtDiasRiesgo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDiasRiesgo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // oFlowControles
            // 
            this.oFlowControles.Controls.Add(this.ewpanelGiros);
            this.oFlowControles.Controls.Add(this.ewpanel1);
            this.oFlowControles.Controls.Add(this.ewpanelDomiciliacion);
            this.oFlowControles.Controls.Add(this.ewPanelTipoOrdenSEPA);
            this.oFlowControles.Controls.Add(this.ewpanelRecargoFinancieroYDiasDeRiesgo);
            this.oFlowControles.Controls.Add(this.ewPanelFacturaE);
            this.oFlowControles.Controls.Add(this.ewpanel2);
            this.oFlowControles.Location = new System.Drawing.Point(40, 6);
            this.oFlowControles.Margin = new System.Windows.Forms.Padding(0);
            this.oFlowControles.Name = "oFlowControles";
            this.oFlowControles.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.oFlowControles.Size = new System.Drawing.Size(566, 471);
            this.oFlowControles.TabIndex = 11;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ckFormaPagoEfectivo);
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(5, 218);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(548, 32);
            this.ewpanel1.TabIndex = 7;
            // 
            // ewpanelDomiciliacion
            // 
            this.ewpanelDomiciliacion.Controls.Add(this.ckDomiciliacion);
            this.ewpanelDomiciliacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDomiciliacion.Location = new System.Drawing.Point(5, 250);
            this.ewpanelDomiciliacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDomiciliacion.Name = "ewpanelDomiciliacion";
            this.ewpanelDomiciliacion.Size = new System.Drawing.Size(551, 32);
            this.ewpanelDomiciliacion.TabIndex = 9;
            // 
            // ewPanelTipoOrdenSEPA
            // 
            this.ewPanelTipoOrdenSEPA.Controls.Add(this.ewlabel3);
            this.ewPanelTipoOrdenSEPA.Controls.Add(this.ewTipoOrdenSEPA);
            this.ewPanelTipoOrdenSEPA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTipoOrdenSEPA.Location = new System.Drawing.Point(5, 282);
            this.ewPanelTipoOrdenSEPA.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTipoOrdenSEPA.Name = "ewPanelTipoOrdenSEPA";
            this.ewPanelTipoOrdenSEPA.Size = new System.Drawing.Size(548, 32);
            this.ewPanelTipoOrdenSEPA.TabIndex = 11;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(0, 8);
            this.ewlabel3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 15);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(134, 17);
            this.ewlabel3.TabIndex = 12;
            this.ewlabel3.Text = "Tipo orden SEPA SCT:";
            // 
            // ewTipoOrdenSEPA
            // 
            this.ewTipoOrdenSEPA._DescripcionError = "";
            this.ewTipoOrdenSEPA._DescripcionOpcional = null;
            this.ewTipoOrdenSEPA._EditMode = false;
            this.ewTipoOrdenSEPA._EsOpcionalConfigUser = false;
            this.ewTipoOrdenSEPA._PermitirConfigUser = true;
            this.ewTipoOrdenSEPA._SelectedItemIndex = 1;
            this.ewTipoOrdenSEPA._Tooltip = "";
            this.ewTipoOrdenSEPA._UsuarioPermiteConfigUser = false;
            this.ewTipoOrdenSEPA.Controls.Add(this.rbCheque2);
            this.ewTipoOrdenSEPA.Controls.Add(this.rbTransferencia1);
            this.ewTipoOrdenSEPA.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTipoOrdenSEPA.Location = new System.Drawing.Point(138, 0);
            this.ewTipoOrdenSEPA.Name = "ewTipoOrdenSEPA";
            this.ewTipoOrdenSEPA.Size = new System.Drawing.Size(392, 32);
            this.ewTipoOrdenSEPA.TabIndex = 5;
            // 
            // rbCheque2
            // 
            this.rbCheque2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCheque2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCheque2.AutoSize = true;
            this.rbCheque2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbCheque2.Location = new System.Drawing.Point(163, 6);
            this.rbCheque2.Name = "rbCheque2";
            this.rbCheque2.Size = new System.Drawing.Size(69, 20);
            this.rbCheque2.TabIndex = 2;
            this.rbCheque2.TabStop = true;
            this.rbCheque2.Text = "Cheque";
            this.rbCheque2.UseVisualStyleBackColor = true;
            // 
            // rbTransferencia1
            // 
            this.rbTransferencia1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbTransferencia1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbTransferencia1.AutoSize = true;
            this.rbTransferencia1.Checked = true;
            this.rbTransferencia1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbTransferencia1.Location = new System.Drawing.Point(35, 6);
            this.rbTransferencia1.Name = "rbTransferencia1";
            this.rbTransferencia1.Size = new System.Drawing.Size(102, 20);
            this.rbTransferencia1.TabIndex = 1;
            this.rbTransferencia1.TabStop = true;
            this.rbTransferencia1.Text = "Transferencia";
            this.rbTransferencia1.UseVisualStyleBackColor = true;
            // 
            // ewpanelRecargoFinancieroYDiasDeRiesgo
            // 
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.Controls.Add(this.ewpanelDiasRiesgo);
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.Controls.Add(this.ewpanelRecFinan);
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.Location = new System.Drawing.Point(5, 314);
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.Name = "ewpanelRecargoFinancieroYDiasDeRiesgo";
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.Size = new System.Drawing.Size(548, 38);
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.TabIndex = 12;
            // 
            // ewPanelFacturaE
            // 
            this.ewPanelFacturaE.Controls.Add(this.lblFacturae);
            this.ewPanelFacturaE.Controls.Add(this.txtFacturae);
            this.ewPanelFacturaE.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFacturaE.Location = new System.Drawing.Point(5, 357);
            this.ewPanelFacturaE.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewPanelFacturaE.Name = "ewPanelFacturaE";
            this.ewPanelFacturaE.Size = new System.Drawing.Size(548, 32);
            this.ewPanelFacturaE.TabIndex = 13;
            // 
            // rbPagare3
            // 
            this.rbPagare3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbPagare3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbPagare3.AutoSize = true;
            this.rbPagare3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.rbPagare3.Location = new System.Drawing.Point(258, 6);
            this.rbPagare3.Name = "rbPagare3";
            this.rbPagare3.Size = new System.Drawing.Size(67, 20);
            this.rbPagare3.TabIndex = 3;
            this.rbPagare3.Text = "Pagaré";
            this.rbPagare3.UseVisualStyleBackColor = true;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtInformacionAdicional);
            this.ewpanel2.Controls.Add(this.lblInformacionAdicional);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(5, 394);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(549, 71);
            this.ewpanel2.TabIndex = 12;
            // 
            // lblInformacionAdicional
            // 
            this.lblInformacionAdicional._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblInformacionAdicional.AutoSize = true;
            this.lblInformacionAdicional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblInformacionAdicional.Location = new System.Drawing.Point(0, 3);
            this.lblInformacionAdicional.Name = "lblInformacionAdicional";
            this.lblInformacionAdicional.Size = new System.Drawing.Size(324, 17);
            this.lblInformacionAdicional.TabIndex = 0;
            this.lblInformacionAdicional.Text = "Información adicional para impresión de documentos:";
            // 
            // txtInformacionAdicional
            // 
            this.txtInformacionAdicional._CanChangeStyle = false;
            this.txtInformacionAdicional._DescripcionError = "";
            this.txtInformacionAdicional._DescripcionOpcional = null;
            this.txtInformacionAdicional._EditMode = false;
            this.txtInformacionAdicional._ErrorValidation = false;
            this.txtInformacionAdicional._EsOpcionalConfigUser = false;
            this.txtInformacionAdicional._NoMostrarTecladoTactil = false;
            this.txtInformacionAdicional._PasswordChar = '\0';
            this.txtInformacionAdicional._PermitirConfigUser = true;
            this.txtInformacionAdicional._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtInformacionAdicional._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtInformacionAdicional._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtInformacionAdicional._SoloNumeros = false;
            this.txtInformacionAdicional._Tactil_Teclat_Numeric = false;
            this.txtInformacionAdicional._Tooltip = "";
            this.txtInformacionAdicional._UsuarioPermiteConfigUser = false;
            this.txtInformacionAdicional.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtInformacionAdicional.Location = new System.Drawing.Point(0, 20);
            this.txtInformacionAdicional.MaxLength = 100;
            this.txtInformacionAdicional.Multiline = true;
            this.txtInformacionAdicional.Name = "txtInformacionAdicional";
            this.txtInformacionAdicional.Size = new System.Drawing.Size(546, 43);
            this.txtInformacionAdicional.TabIndex = 1;
            // 
            // frmFormasPago
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 761);
            this.Name = "frmFormasPago";
            this.Text = "frmFormasPago";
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
            ((System.ComponentModel.ISupportInitialize)(this.txtRecargoFinanciero)).EndInit();
            this.ewpanelGiros.ResumeLayout(false);
            this.ewpanelGiros.PerformLayout();
            this.ewpanelRecFinan.ResumeLayout(false);
            this.ewpanelRecFinan.PerformLayout();
            this.ewpanelDiasRiesgo.ResumeLayout(false);
            this.ewpanelDiasRiesgo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiasRiesgo)).EndInit();
            this.oFlowControles.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanelDomiciliacion.ResumeLayout(false);
            this.ewpanelDomiciliacion.PerformLayout();
            this.ewPanelTipoOrdenSEPA.ResumeLayout(false);
            this.ewPanelTipoOrdenSEPA.PerformLayout();
            this.ewTipoOrdenSEPA.ResumeLayout(false);
            this.ewTipoOrdenSEPA.PerformLayout();
            this.ewpanelRecargoFinancieroYDiasDeRiesgo.ResumeLayout(false);
            this.ewPanelFacturaE.ResumeLayout(false);
            this.ewPanelFacturaE.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ewlabel ewlabel1;
        private ewlabel ewlabel2;
        private ewcheckbox ckFormaPagoEfectivo;
        private ewTpc txtRecargoFinanciero;
        private ewlabel lblFacturae;
        private txtFormaPagoFacturaE txtFacturae;
        private ewlabel lblDiasRiesgo;
        private ewnumericupdown txtDiasRiesgo;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private ewpanel ewpanelGiros;
        private ewFlowLayoutPanel oFlowControles;
        private ewpanel ewpanelRecFinan;
        private ewpanel ewpanelDiasRiesgo;
        private ewpanel ewpanel1;
        private ewpanel ewPanelFacturaE;
        private ewpanel ewPanelTipoOrdenSEPA;
        private ewlabel ewlabel3;
        private ewradiobuttonGroup ewTipoOrdenSEPA;
        private ewradiobutton rbPagare3;
        private ewradiobutton rbCheque2;
        private ewradiobutton rbTransferencia1;
        private ewcheckbox ckDomiciliacion;
        private ewpanel ewpanelDomiciliacion;
        private GirosMante _oGridGiros;
        private ewpanel ewpanelRecargoFinancieroYDiasDeRiesgo;
        private ewpanel ewpanel2;
        private brinoria.objetos.ewtextbox txtInformacionAdicional;
        private brinoria.objetos.ewlabel lblInformacionAdicional;
    }
}
