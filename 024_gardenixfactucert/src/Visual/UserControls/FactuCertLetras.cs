/*
 * Edits the certified-invoicing settings of one series (_Letra) held in a ManteExtLetrasFactuCert
 * extension: the no-certifiable flag with its reason text, the two third-party certification
 * flags, and whether the expedition number or the DER number is used as the certified invoice
 * number. _Binding ties each control to a property of extensionMante, and _BloquearControles
 * switches the editors between editable and read-only. When the user toggles a box, its
 * CheckedChanged handler checks global settings, module tables and invoice counts; if a rule
 * forbids the change, it shows a message and flips the box back. Two shared flags, doingBindings
 * and autoChecked, stop those checks from running while bindings load or while the code itself is
 * reverting a box. Which third-party options are visible depends on whether Vizcaya certification
 * is active in some company and whether the VeriFactu system is in use; this is decided once, at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Mantes;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;


namespace gardenix.factucert.Visual.UserControls
{
    /// <summary>
    /// Implements ITabMante through the public _Binding and _BloquearControles methods; all other
    /// members are private event logic. extensionMante must hold a ManteExtLetrasFactuCert before
    /// either is called, because every handler and the manteExtLetrasticketbai property cast it to
    /// that type.
    /// </summary>
    public class FactuCertLetras : UserControl, ITabMante
    {
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloCampoFacturaUsar;
        private ewcheckbox ewchNumeroFactExp;
        private ewcheckbox ewchNumeroDER;
        /// <summary>
        /// Set to true just before the code itself changes a box's Checked value, so the
        /// CheckedChanged event raised by that change skips its validation block. The handlers
        /// clear it again before they return.
        /// </summary>
        private bool autoChecked;
        /// <summary>
        /// True only while _Binding adds or re-reads bindings. Every CheckedChanged handler returns
        /// at once while it is set, so loading model values never triggers the rule checks or their
        /// message boxes.
        /// </summary>
        private bool doingBindings;
        private ewcheckbox ewcheckboxNo_Certticketbai;
        private ewlabel ewlabelMotivoticketbai;
        private ewtextbox ewtextboxMotivoticketbai;
        private ewcheckbox ewCkCertEnvTerceros;
        private ewcheckbox ewCkCertNoEnvTerceros;
        private brinoria.botones.UserControls.btInfo btInfoCertNoEnvTerceros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloSeriesCertificadas;
        private brinoria.botones.UserControls.btInfo btInfoUsarNumFactrura;
        private brinoria.botones.UserControls.btInfo btInfoUsarNumDER;
        private brinoria.botones.UserControls.btInfo btInfoCertEnviada;
        private brinoria.botones.UserControls.btInfo btInfoCertNoEnviada;
        /// <summary>
        /// Suffix inserted after "facturas" in the 'series already used' messages. With the TPV
        /// module active the text reads "Serie usada en facturas / tickets."; otherwise it reads
        /// "Serie usada en facturas.". It is evaluated once, when the control is created.
        /// </summary>
        private string barratickets = (EW_GLOBAL._ModuloActivo("TPV") ? " / tickets" : "");
        /// <summary>
        /// Typed view of extensionMante. A null extensionMante yields null, and an extension of any
        /// other type throws InvalidCastException when this property is read.
        /// </summary>
        private ManteExtLetrasFactuCert manteExtLetrasticketbai => (ManteExtLetrasFactuCert)extensionMante;
        public ewMante _ewMante { get; set; }
        /// <summary>
        /// Model object the controls bind to. _Binding uses it as the data source for _No_Cert,
        /// _Motivo, _FacturaEx, _NumeroDER, _CertificadaEnviadaTerceros and
        /// _CertificadaTercerosNoEnviada.
        /// </summary>
        public _ExtensionMante extensionMante;

        /// <summary>
        /// Leaves extensionMante null, so it has to be assigned before _Binding or any handler
        /// runs.
        /// </summary>
        public FactuCertLetras()
        {
            this.InitializeComponent();
            OpcionesPresentacion();
        }

        /// <summary>
        /// InitializeComponent has to run first, because OpcionesPresentacion changes the
        /// visibility of the controls it creates and attaches handlers to them.
        /// </summary>
        public FactuCertLetras(_ExtensionMante _extensionMante)
        {
            this.InitializeComponent();
            extensionMante = _extensionMante;
            OpcionesPresentacion();
        }

        /// <summary>
        /// Creates and places the controls. It wires the CheckedChanged handlers of the
        /// no-certifiable, expedition-number and DER boxes; the two third-party handlers are
        /// attached later, in OpcionesPresentacion. The third-party boxes, their title panel and
        /// all five info buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ewcheckboxNo_Certticketbai = new ewcheckbox();
            ewtextboxMotivoticketbai = new ewtextbox();
            ewPanelTituloCampoFacturaUsar = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewchNumeroFactExp = new ewcheckbox();
            ewchNumeroDER = new ewcheckbox();
            ewCkCertEnvTerceros = new ewcheckbox();
            ewlabelMotivoticketbai = new ewlabel();
            ewCkCertNoEnvTerceros = new ewcheckbox();
            btInfoCertNoEnvTerceros = new brinoria.botones.UserControls.btInfo();
            ewPanelTituloSeriesCertificadas = new brinoria.objetos.UserControls.ewPanelTitulo();
            btInfoUsarNumFactrura = new brinoria.botones.UserControls.btInfo();
            btInfoUsarNumDER = new brinoria.botones.UserControls.btInfo();
            btInfoCertEnviada = new brinoria.botones.UserControls.btInfo();
            btInfoCertNoEnviada = new brinoria.botones.UserControls.btInfo();
            ewPanelTituloCampoFacturaUsar.SuspendLayout();
            ewPanelTituloSeriesCertificadas.SuspendLayout();
            SuspendLayout();
            // 
            // ewcheckboxNo_Certticketbai
            // 
            this.ewcheckboxNo_Certticketbai._DescripcionError = "";
            this.ewcheckboxNo_Certticketbai._DescripcionOpcional = null;
            this.ewcheckboxNo_Certticketbai._EditMode = false;
            this.ewcheckboxNo_Certticketbai._EsOpcionalConfigUser = false;
            this.ewcheckboxNo_Certticketbai._GuardarEnSettings = false;
            this.ewcheckboxNo_Certticketbai._OpcionConfiguracion = "";
            this.ewcheckboxNo_Certticketbai._PermitirConfigUser = true;
            this.ewcheckboxNo_Certticketbai._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewcheckboxNo_Certticketbai._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewcheckboxNo_Certticketbai._UsuarioPermiteConfigUser = false;
            this.ewcheckboxNo_Certticketbai.AutoSize = true;
            this.ewcheckboxNo_Certticketbai.Font = new Font("Segoe UI", 9.5F);
            this.ewcheckboxNo_Certticketbai.ForeColor = SystemColors.ControlText;
            this.ewcheckboxNo_Certticketbai.Location = new Point(20, 13);
            this.ewcheckboxNo_Certticketbai.Name = "ewcheckboxNo_Certticketbai";
            this.ewcheckboxNo_Certticketbai.Size = new Size(446, 21);
            this.ewcheckboxNo_Certticketbai.TabIndex = 0;
            this.ewcheckboxNo_Certticketbai.Text = "Serie para documentos no certificables/certificados por otro software";
            this.ewcheckboxNo_Certticketbai.UseVisualStyleBackColor = true;
            this.ewcheckboxNo_Certticketbai.CheckedChanged += new EventHandler(this.ewcheckboxNo_Certticketbai_CheckedChanged);
            // 
            // ewtextboxMotivoticketbai
            // 
            this.ewtextboxMotivoticketbai._CanChangeStyle = false;
            this.ewtextboxMotivoticketbai._DescripcionError = "";
            this.ewtextboxMotivoticketbai._DescripcionOpcional = null;
            this.ewtextboxMotivoticketbai._EditMode = false;
            this.ewtextboxMotivoticketbai._ErrorValidation = false;
            this.ewtextboxMotivoticketbai._EsOpcionalConfigUser = false;
            this.ewtextboxMotivoticketbai._NoMostrarTecladoTactil = false;
            this.ewtextboxMotivoticketbai._PasswordChar = '\0';
            this.ewtextboxMotivoticketbai._PermitirConfigUser = true;
            this.ewtextboxMotivoticketbai._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxMotivoticketbai._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxMotivoticketbai._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxMotivoticketbai._SoloNumeros = false;
            this.ewtextboxMotivoticketbai._Tactil_Teclat_Numeric = false;
            this.ewtextboxMotivoticketbai._Tooltip = "";
            this.ewtextboxMotivoticketbai._UsuarioPermiteConfigUser = false;
            this.ewtextboxMotivoticketbai.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewtextboxMotivoticketbai.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxMotivoticketbai.Location = new Point(19, 69);
            this.ewtextboxMotivoticketbai.MaxLength = 0;
            this.ewtextboxMotivoticketbai.Multiline = true;
            this.ewtextboxMotivoticketbai.Name = "ewtextboxMotivoticketbai";
            this.ewtextboxMotivoticketbai.ScrollBars = ScrollBars.Vertical;
            this.ewtextboxMotivoticketbai.Size = new Size(666, 74);
            this.ewtextboxMotivoticketbai.TabIndex = 4;
            // 
            // ewPanelTituloCampoFacturaUsar
            // 
            this.ewPanelTituloCampoFacturaUsar._Panel.AllowDrop = true;
            this.ewPanelTituloCampoFacturaUsar._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloCampoFacturaUsar._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTituloCampoFacturaUsar._Panel.Location = new Point(0, 0);
            this.ewPanelTituloCampoFacturaUsar._Panel.Margin = new Padding(4);
            this.ewPanelTituloCampoFacturaUsar._Panel.Name = "_Panel";
            this.ewPanelTituloCampoFacturaUsar._Panel.Size = new Size(681, 27);
            this.ewPanelTituloCampoFacturaUsar._Panel.TabIndex = 1;
            this.ewPanelTituloCampoFacturaUsar._Titulo = "Campo que se usará como número de factura en facturas de venta certificadas";
            this.ewPanelTituloCampoFacturaUsar.AllowDrop = true;
            this.ewPanelTituloCampoFacturaUsar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloCampoFacturaUsar.BackColor = SystemColors.Control;
            this.ewPanelTituloCampoFacturaUsar.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTituloCampoFacturaUsar.Location = new Point(4, 170);
            this.ewPanelTituloCampoFacturaUsar.Margin = new Padding(0);
            this.ewPanelTituloCampoFacturaUsar.Name = "ewPanelTituloCampoFacturaUsar";
            this.ewPanelTituloCampoFacturaUsar.Size = new Size(681, 27);
            this.ewPanelTituloCampoFacturaUsar.TabIndex = 5;
            // 
            // ewchNumeroFactExp
            // 
            this.ewchNumeroFactExp._DescripcionError = "";
            this.ewchNumeroFactExp._DescripcionOpcional = null;
            this.ewchNumeroFactExp._EditMode = false;
            this.ewchNumeroFactExp._EsOpcionalConfigUser = false;
            this.ewchNumeroFactExp._GuardarEnSettings = false;
            this.ewchNumeroFactExp._OpcionConfiguracion = "";
            this.ewchNumeroFactExp._PermitirConfigUser = true;
            this.ewchNumeroFactExp._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewchNumeroFactExp._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewchNumeroFactExp._UsuarioPermiteConfigUser = false;
            this.ewchNumeroFactExp.AutoSize = true;
            this.ewchNumeroFactExp.Font = new Font("Segoe UI", 9.5F);
            this.ewchNumeroFactExp.Location = new Point(19, 207);
            this.ewchNumeroFactExp.Name = "ewchNumeroFactExp";
            this.ewchNumeroFactExp.Size = new Size(395, 21);
            this.ewchNumeroFactExp.TabIndex = 6;
            this.ewchNumeroFactExp.Text = "Usar nº factura expedición como número de factura certificada";
            this.ewchNumeroFactExp.UseVisualStyleBackColor = true;
            this.ewchNumeroFactExp.CheckedChanged += new EventHandler(this.ewchNumeroFactExp_CheckedChanged);
            // 
            // ewchNumeroDER
            // 
            this.ewchNumeroDER._DescripcionError = "";
            this.ewchNumeroDER._DescripcionOpcional = null;
            this.ewchNumeroDER._EditMode = false;
            this.ewchNumeroDER._EsOpcionalConfigUser = false;
            this.ewchNumeroDER._GuardarEnSettings = false;
            this.ewchNumeroDER._OpcionConfiguracion = "";
            this.ewchNumeroDER._PermitirConfigUser = true;
            this.ewchNumeroDER._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewchNumeroDER._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewchNumeroDER._UsuarioPermiteConfigUser = false;
            this.ewchNumeroDER.AutoSize = true;
            this.ewchNumeroDER.Font = new Font("Segoe UI", 9.5F);
            this.ewchNumeroDER.Location = new Point(19, 233);
            this.ewchNumeroDER.Name = "ewchNumeroDER";
            this.ewchNumeroDER.Size = new Size(347, 21);
            this.ewchNumeroDER.TabIndex = 7;
            this.ewchNumeroDER.Text = "Usar Número DER como número de factura certificada";
            this.ewchNumeroDER.UseVisualStyleBackColor = true;
            this.ewchNumeroDER.CheckedChanged += new EventHandler(this.ewchNumeroDER_CheckedChanged);
            // 
            // ewCkCertEnvTerceros
            // 
            this.ewCkCertEnvTerceros._DescripcionError = "";
            this.ewCkCertEnvTerceros._DescripcionOpcional = null;
            this.ewCkCertEnvTerceros._EditMode = false;
            this.ewCkCertEnvTerceros._EsOpcionalConfigUser = false;
            this.ewCkCertEnvTerceros._GuardarEnSettings = false;
            this.ewCkCertEnvTerceros._OpcionConfiguracion = "";
            this.ewCkCertEnvTerceros._PermitirConfigUser = true;
            this.ewCkCertEnvTerceros._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewCkCertEnvTerceros._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewCkCertEnvTerceros._UsuarioPermiteConfigUser = false;
            this.ewCkCertEnvTerceros.AutoSize = true;
            this.ewCkCertEnvTerceros.Font = new Font("Segoe UI", 9.5F);
            this.ewCkCertEnvTerceros.ForeColor = SystemColors.ControlText;
            this.ewCkCertEnvTerceros.Location = new Point(19, 298);
            this.ewCkCertEnvTerceros.Name = "ewCkCertEnvTerceros";
            this.ewCkCertEnvTerceros.Size = new Size(215, 21);
            this.ewCkCertEnvTerceros.TabIndex = 9;
            this.ewCkCertEnvTerceros.Text = "Certificada por terceros enviada";
            this.ewCkCertEnvTerceros.UseVisualStyleBackColor = true;
            this.ewCkCertEnvTerceros.Visible = false;
            // 
            // ewlabelMotivoticketbai
            // 
            this.ewlabelMotivoticketbai._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabelMotivoticketbai.AutoSize = true;
            this.ewlabelMotivoticketbai.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelMotivoticketbai.Location = new Point(16, 49);
            this.ewlabelMotivoticketbai.Name = "ewlabelMotivoticketbai";
            this.ewlabelMotivoticketbai.Size = new Size(233, 17);
            this.ewlabelMotivoticketbai.TabIndex = 3;
            this.ewlabelMotivoticketbai.Text = "Motivo de uso de serie no certificable:";
            // 
            // ewCkCertNoEnvTerceros
            // 
            this.ewCkCertNoEnvTerceros._DescripcionError = "";
            this.ewCkCertNoEnvTerceros._DescripcionOpcional = null;
            this.ewCkCertNoEnvTerceros._EditMode = false;
            this.ewCkCertNoEnvTerceros._EsOpcionalConfigUser = false;
            this.ewCkCertNoEnvTerceros._GuardarEnSettings = false;
            this.ewCkCertNoEnvTerceros._OpcionConfiguracion = "";
            this.ewCkCertNoEnvTerceros._PermitirConfigUser = true;
            this.ewCkCertNoEnvTerceros._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewCkCertNoEnvTerceros._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewCkCertNoEnvTerceros._UsuarioPermiteConfigUser = false;
            this.ewCkCertNoEnvTerceros.AutoSize = true;
            this.ewCkCertNoEnvTerceros.Font = new Font("Segoe UI", 9.5F);
            this.ewCkCertNoEnvTerceros.ForeColor = SystemColors.ControlText;
            this.ewCkCertNoEnvTerceros.Location = new Point(19, 325);
            this.ewCkCertNoEnvTerceros.Name = "ewCkCertNoEnvTerceros";
            this.ewCkCertNoEnvTerceros.Size = new Size(234, 21);
            this.ewCkCertNoEnvTerceros.TabIndex = 10;
            this.ewCkCertNoEnvTerceros.Text = "Certificada por terceros no enviada";
            this.ewCkCertNoEnvTerceros.UseVisualStyleBackColor = true;
            this.ewCkCertNoEnvTerceros.Visible = false;
            // 
            // btInfoCertNoEnvTerceros
            // 
            this.btInfoCertNoEnvTerceros._NavegadorExterno = false;
            this.btInfoCertNoEnvTerceros._UrlMasInformacion = null;
            this.btInfoCertNoEnvTerceros._UrlWeb = null;
            this.btInfoCertNoEnvTerceros.Location = new Point(463, 10);
            this.btInfoCertNoEnvTerceros.Margin = new Padding(0);
            this.btInfoCertNoEnvTerceros.Name = "btInfoCertNoEnvTerceros";
            this.btInfoCertNoEnvTerceros.Size = new Size(27, 27);
            this.btInfoCertNoEnvTerceros.TabIndex = 72;
            this.btInfoCertNoEnvTerceros.Visible = false;
            // 
            // ewPanelTituloSeriesCertificadas
            // 
            this.ewPanelTituloSeriesCertificadas._Panel.AllowDrop = true;
            this.ewPanelTituloSeriesCertificadas._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloSeriesCertificadas._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTituloSeriesCertificadas._Panel.Location = new Point(0, 0);
            this.ewPanelTituloSeriesCertificadas._Panel.Margin = new Padding(4);
            this.ewPanelTituloSeriesCertificadas._Panel.Name = "_Panel";
            this.ewPanelTituloSeriesCertificadas._Panel.Size = new Size(681, 27);
            this.ewPanelTituloSeriesCertificadas._Panel.TabIndex = 1;
            this.ewPanelTituloSeriesCertificadas._Titulo = "Series certificadas por otro software para importación o registro de asientos en" +
    " territorio Bizkaia";
            this.ewPanelTituloSeriesCertificadas.AllowDrop = true;
            this.ewPanelTituloSeriesCertificadas.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloSeriesCertificadas.BackColor = SystemColors.Control;
            this.ewPanelTituloSeriesCertificadas.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ewPanelTituloSeriesCertificadas.Location = new Point(4, 268);
            this.ewPanelTituloSeriesCertificadas.Margin = new Padding(0);
            this.ewPanelTituloSeriesCertificadas.Name = "ewPanelTituloSeriesCertificadas";
            this.ewPanelTituloSeriesCertificadas.Size = new Size(681, 27);
            this.ewPanelTituloSeriesCertificadas.TabIndex = 8;
            this.ewPanelTituloSeriesCertificadas.Visible = false;
            // 
            // btInfoUsarNumFactrura
            // 
            this.btInfoUsarNumFactrura._NavegadorExterno = false;
            this.btInfoUsarNumFactrura._UrlMasInformacion = null;
            this.btInfoUsarNumFactrura._UrlWeb = null;
            this.btInfoUsarNumFactrura.Location = new Point(414, 204);
            this.btInfoUsarNumFactrura.Margin = new Padding(0);
            this.btInfoUsarNumFactrura.Name = "btInfoUsarNumFactrura";
            this.btInfoUsarNumFactrura.Size = new Size(27, 27);
            this.btInfoUsarNumFactrura.TabIndex = 73;
            this.btInfoUsarNumFactrura.Visible = false;
            // 
            // btInfoUsarNumDER
            // 
            this.btInfoUsarNumDER._NavegadorExterno = false;
            this.btInfoUsarNumDER._UrlMasInformacion = null;
            this.btInfoUsarNumDER._UrlWeb = null;
            this.btInfoUsarNumDER.Location = new Point(414, 230);
            this.btInfoUsarNumDER.Margin = new Padding(0);
            this.btInfoUsarNumDER.Name = "btInfoUsarNumDER";
            this.btInfoUsarNumDER.Size = new Size(27, 27);
            this.btInfoUsarNumDER.TabIndex = 74;
            this.btInfoUsarNumDER.Visible = false;
            // 
            // btInfoCertEnviada
            // 
            this.btInfoCertEnviada._NavegadorExterno = false;
            this.btInfoCertEnviada._UrlMasInformacion = null;
            this.btInfoCertEnviada._UrlWeb = null;
            this.btInfoCertEnviada.Location = new Point(251, 295);
            this.btInfoCertEnviada.Margin = new Padding(0);
            this.btInfoCertEnviada.Name = "btInfoCertEnviada";
            this.btInfoCertEnviada.Size = new Size(27, 27);
            this.btInfoCertEnviada.TabIndex = 75;
            this.btInfoCertEnviada.Visible = false;
            // 
            // btInfoCertNoEnviada
            // 
            this.btInfoCertNoEnviada._NavegadorExterno = false;
            this.btInfoCertNoEnviada._UrlMasInformacion = null;
            this.btInfoCertNoEnviada._UrlWeb = null;
            this.btInfoCertNoEnviada.Location = new Point(251, 322);
            this.btInfoCertNoEnviada.Margin = new Padding(0);
            this.btInfoCertNoEnviada.Name = "btInfoCertNoEnviada";
            this.btInfoCertNoEnviada.Size = new Size(27, 27);
            this.btInfoCertNoEnviada.TabIndex = 76;
            this.btInfoCertNoEnviada.Visible = false;
            // 
            // FactuCertLetras
            // 
            this.Controls.Add(this.btInfoCertNoEnviada);
            this.Controls.Add(this.btInfoCertEnviada);
            this.Controls.Add(this.btInfoUsarNumDER);
            this.Controls.Add(this.btInfoUsarNumFactrura);
            this.Controls.Add(this.ewPanelTituloSeriesCertificadas);
            this.Controls.Add(this.btInfoCertNoEnvTerceros);
            this.Controls.Add(this.ewCkCertNoEnvTerceros);
            this.Controls.Add(this.ewCkCertEnvTerceros);
            this.Controls.Add(this.ewchNumeroDER);
            this.Controls.Add(this.ewchNumeroFactExp);
            this.Controls.Add(this.ewcheckboxNo_Certticketbai);
            this.Controls.Add(this.ewlabelMotivoticketbai);
            this.Controls.Add(this.ewtextboxMotivoticketbai);
            this.Controls.Add(this.ewPanelTituloCampoFacturaUsar);
            this.Name = "FactuCertLetras";
            this.Size = new Size(702, 358);
            this.ewPanelTituloCampoFacturaUsar.ResumeLayout(false);
            this.ewPanelTituloSeriesCertificadas.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// Decides which optional controls are shown. The Vizcaya block runs before the VeriFactu
        /// block, so when both conditions hold the VeriFactu settings win: the third-party boxes
        /// and their panel end up hidden, while the first three info buttons stay visible.
        /// </summary>
        private void OpcionesPresentacion()
        {
            {
                // Replaces the designer caption, changing the slash to "o". ValidarNoCertTerceros
                // quotes this text through ewcheckboxNo_Certticketbai.Text in its message.
                this.ewcheckboxNo_Certticketbai.Text = "Serie para documentos no certificables o certificados por otro software";
            }

            //Mostrar opciones si está activa la facturación certificada Bizkaia alguna empresa
            if (FunctionsFactuCert._TBaiActivoEnAlgunaEmpresa(TerritoriosFactuCert.Vizcaya))
            {
                // Shown only when Vizcaya certification is active in at least one company: the
                // sent third-party box, the title panel above it and the info buttons.
                ewCkCertEnvTerceros.Visible = true;
                ewPanelTituloSeriesCertificadas.Visible = true;
                // The third-party handlers are attached only in this branch. Each of them also
                // tests Visible before validating, which matters once the VeriFactu block below
                // hides these boxes again.
                ewCkCertEnvTerceros.CheckedChanged += new EventHandler(ewCkCertEnvTerceros_CheckedChanged);
                btInfoCertNoEnvTerceros.Visible = true;
                btInfoUsarNumFactrura.Visible = true;
                btInfoUsarNumDER.Visible = true;
                btInfoCertEnviada.Visible = true;
                btInfoCertNoEnviada.Visible = true;
                
                //Esta opción solo para Vizcaya
                ewCkCertNoEnvTerceros.Visible = true;
                ewCkCertNoEnvTerceros.CheckedChanged += new EventHandler(EwCkCertNoEnvTerceros_CheckedChanged);
            }

            if (FunctionsFactuCert._SistemaVeriFactu())
            {
                // Hides the third-party options even if the Vizcaya block showed them. Their
                // handlers remain attached but skip their rule checks, because those checks start
                // by testing Visible.
                ewCkCertEnvTerceros.Visible = false;
                ewPanelTituloSeriesCertificadas.Visible = false;
                ewCkCertNoEnvTerceros.Visible = false;
                btInfoCertNoEnvTerceros.Visible = true;
                btInfoUsarNumFactrura.Visible = true;
                btInfoUsarNumDER.Visible = true;
                btInfoCertEnviada.Visible = false;
                btInfoCertNoEnviada.Visible = false;
            }
        }

        /// <summary>
        /// Evento checked del campo No certificable: Serie usada exclusivamente para documentos no certificables/certificados por otro software.
        ///     -Si marcar NoCert en serie usada en facturas de venta, MENSAJE: "Serie usada en facturas / tickets. No se puede marcar esta opción.", desmarcar NoCert.
        ///     -Si marcar NoCert en serie clientes, MENSAJE: "Serie usada en el mantenimiento de clientes btClienF4. No se puede marcar esta opción.", desmarcar NoCert.
        ///     -Si marcar NoCert en serie default empresa activa, MENSAJE: "Serie configurada como serie por defecto de la empresa. No se puede marcar esta opción.", desmarcar NoCert.
        ///     -Si marcar NoCert en serie default TPV, MENSAJE: "Serie configurada como serie por defecto de caja de TPV. No se puede marcar esta opción.", desmarcar NoCert.
        ///     -Si marcar NoCert en serie default sucursal , MENSAJE: "Serie configurada como serie por defecto de sucursal offline. No se puede marcar esta opción.", desmarcar NoCert.
        ///     -Si marcar NoCert en serie defecto servidor, MENSAJE: "Serie configurada como serie por defecto de central. No se puede marcar esta opción.", desmarcar NoCert
        ///     -Si marcar NoCert en serie defecto TUEFID, MENSAJE: "Serie configurada como serie por defecto de una tienda. No se puede marcar esta opción.", desmarcar NoCert.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewcheckboxNo_Certticketbai_CheckedChanged(object sender, EventArgs e)
        {
            // While _Binding pushes model values into the box, nothing here runs, not even the
            // write-back to _No_Cert at the end.
            if (doingBindings)
            {
                return;
            }

            // Validation runs only for a change the code did not make itself (autoChecked false),
            // on an enabled box, and while the box still disagrees with _No_Cert. Example: the
            // model holds false and the user ticks the box; the values differ, so the ticked
            // branch runs its checks. The assignment at the end then makes box and model agree
            // again.
            if (!autoChecked && (ewcheckboxNo_Certticketbai.Enabled == true) && ((ManteExtLetrasFactuCert)extensionMante)._No_Cert != ewcheckboxNo_Certticketbai.Checked)
            {
                if (ewcheckboxNo_Certticketbai.Checked == true)
                {
                    ewcheckboxNo_Certticketbai_Checked();
                    // The mutual-exclusion test with the third-party sent box runs second. If
                    // ewcheckboxNo_Certticketbai_Checked already reverted the box, this call finds
                    // it unticked and does nothing; otherwise a rejection unticks the box and
                    // shows its own message.
                    ValidarNoCertTerceros(ewcheckboxNo_Certticketbai, ewCkCertEnvTerceros);
                }
                else
                {
                    ewcheckboxNo_Certticketbai_NoChecked();
                }
            }

            //Si está activado el campo

            if (ewcheckboxNo_Certticketbai.Enabled == true)
            {
                // The reason text is editable only while the box is ticked. When the box is
                // disabled, ReadOnly keeps the value that _BloquearControles gave it.
                ewtextboxMotivoticketbai.ReadOnly = !ewcheckboxNo_Certticketbai.Checked;
            }

            // Cleared here so that a revert made by the helpers above, which set autoChecked
            // before changing Checked, suppresses validation only in that single nested event.
            autoChecked = false;

            //Asignar el valor del campo a la global
            ((ManteExtLetrasFactuCert)extensionMante)._No_Cert = ewcheckboxNo_Certticketbai.Checked;
        }

        /// <summary>
        /// Runs when the user ticks the no-certifiable box. Each test compares the series (_Letra)
        /// with one place where it is in use; the first match shows its message, sets autoChecked
        /// and unticks the box, and the later tests are skipped. The order is: company default
        /// series, TPV default, albfadi series, certified invoices of the series, client series,
        /// offline branch and central defaults, then TUEFID shop series.
        /// </summary>
        private void ewcheckboxNo_Certticketbai_Checked()
        {
            // The global variable wc_letra is cast to string and compared exactly with the series
            // code.
            if (((string)EW_GLOBAL._GetVariable("wc_letra") == ((ManteExtLetrasFactuCert)extensionMante)._Letra))
            {
                FUNCTIONS._MessageBox("Serie configurada como serie por defecto de la empresa. No se puede marcar esta opción.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                autoChecked = true;
                ewcheckboxNo_Certticketbai.Checked = false;
            }
            else if (EW_GLOBAL._ModuloActivo("TPV") && ((string)EW_GLOBAL._GetVariable("wc_letratpv") == ((ManteExtLetrasFactuCert)extensionMante)._Letra))
            {
                FUNCTIONS._MessageBox("Serie configurada como serie por defecto de caja de TPV. No se puede marcar esta opción.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                autoChecked = true;
                ewcheckboxNo_Certticketbai.Checked = false;
            }
            else if (Convert.ToString(EW_GLOBAL._Empresa._Campo("albfadi")).Trim().PadRight(2) == ((ManteExtLetrasFactuCert)extensionMante)._Letra)
            {
                FUNCTIONS._MessageBox("Serie configurada como serie de albaranes automáticos en el mantenimiento de empresa. No se puede marcar esta opción.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                autoChecked = true;
                ewcheckboxNo_Certticketbai.Checked = false;
            }
            else if (FACTUCERT._GetFacturasCertificadasPorSerie(((ManteExtLetrasFactuCert)extensionMante)._Letra, "") > 0)
            {
                // Reached when _GetFacturasCertificadasPorSerie, called with the series and an
                // empty company code, counts more than zero certified invoices. The untick path
                // instead queries once for each group company.
                FUNCTIONS._MessageBox("Serie usada en facturas" + barratickets + ". No se puede marcar esta opción.", "Serie para documentos no certificables o certificados por otro software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                autoChecked = true;
                ewcheckboxNo_Certticketbai.Checked = false;
            }
            else
            {
                String lcMensaje = "";
                // _ExisteSerieClientes(true, …) fills lcMensaje with the text to display when it
                // finds the series in client maintenance. The untick path calls it with false.
                if (((ManteExtLetrasFactuCert)extensionMante)._ExisteSerieClientes(true, ref lcMensaje))
                {
                    FUNCTIONS._MessageBox(lcMensaje, "Serie para documentos no certificables o certificados por otro software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    autoChecked = true;
                    ewcheckboxNo_Certticketbai.Checked = false;
                }
                else
                {
                    //Comprobar sucursales offline
                    if (EW_GLOBAL._ModuloExiste("OFFLINE"))
                    {
                        DataTable ldtSerieDefectoSucOffline = new DataTable();
                        // With the OFFLINE module present, a row in SUCURLET for this series means
                        // it is a branch default. The series is placed inside the SQL text with
                        // its quotes doubled by EscaparComillas.
                        DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURLET")} WHERE LETRA = '{EscaparComillas(((ManteExtLetrasFactuCert)extensionMante)._Letra)}' ", ref ldtSerieDefectoSucOffline);
                        if (ldtSerieDefectoSucOffline.Rows.Count > 0)
                        {
                            FUNCTIONS._MessageBox("Serie configurada como serie por defecto de sucursal offline. No se puede marcar esta opción.", "Atencíón", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            autoChecked = true;
                            ewcheckboxNo_Certticketbai.Checked = false;
                            // Returns straight away, so the central and TUEFID tests do not run
                            // and a second message cannot appear.
                            return;
                        }
                        else
                        {
                            //Comprobar servidor (No se lanza mensaje informativo en clientes)
                            DataTable ldtSerieDefectoServer = new DataTable();
                            // Reached only when no branch row exists: the OFFLINE variables table
                            // is searched for a SERIECENTRAL entry holding this series.
                            DB.SQLExec($"select * from {DB.SQLDatabase("OFFLINE", "variables")} where variable = 'SERIECENTRAL' and valor = '{EscaparComillas(((ManteExtLetrasFactuCert)extensionMante)._Letra)}'", ref ldtSerieDefectoServer);
                            if (ldtSerieDefectoServer.Rows.Count > 0)
                            {
                                FUNCTIONS._MessageBox("Serie configurada como serie por defecto de central. No se puede marcar esta opción.", "Atencíón", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                autoChecked = true;
                                ewcheckboxNo_Certticketbai.Checked = false;
                                return;
                            }
                        }
                    }

                    //Comprobar TUEFID (TEFID)
                    if (EW_GLOBAL._ModuloExiste("TUEFID"))
                    {
                        DataTable ldtTienda = new DataTable();
                        // With the TUEFID module present, every row of MULTITIEND is read and the
                        // first row whose letra equals the series rejects the tick.
                        DB.SQLExec($"select empresa, letra from {DB.SQLDatabase("TUEFID", "MULTITIEND")}", ref ldtTienda);
                        foreach (DataRow row in ldtTienda.Rows)
                        {
                            string letra = Convert.ToString(row["letra"]);
                            // Blank letra values are skipped, and the comparison is exact, without
                            // the trim and padding applied in the albfadi test.
                            if (!string.IsNullOrWhiteSpace(letra) && (letra == ((ManteExtLetrasFactuCert)extensionMante)._Letra))
                            {
                                FUNCTIONS._MessageBox("Serie configurada como serie por defecto de una tienda. No se puede marcar esta opción.", "Atencíón", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                autoChecked = true;
                                ewcheckboxNo_Certticketbai.Checked = false;
                                return;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Evento NoChecked del campo No certificable: Serie usada exclusivamente para documentos no certificables/certificados por otro software.
        ///     -Si desmarcar NoCert en alguna de las series usadas por empresas del grupo en facturas de venta, MENSAJE: "Serie usada en facturas / tickets. No se puede desmarcar esta opción.", marcar NoCert.
        ///     -Si desmarcar NoCert en alguna de las series no certificables configuradas en empresa actual/grupo, MENSAJE: "Serie configurada como no certificable por defecto en alguna de las empresas del grupo. No se puede desmarcar esta opción.", marcar NoCert.
        ///     -Si desmarcar NoCert en serie usada en el mantenimiento de clientes btClienF4, MENSAJE: "Serie usada en el mantenimiento de clientes btClienF4. No se puede desmarcar esta opción.", marcar NoCert.
        ///     -Si desmarcar NoCert en serie default en sucursales offline, MENSAJE: "Serie configurada como serie por defecto en sucursales offline. No se puede desmarcar esta opción.", marcar NoCert.
        ///     -Si desmarcar NoCert en serie default central, MENSAJE: "Serie configurada como serie por defecto de central. No se puede desmarcar esta opción.", marcar NoCert.
        ///     -Si desmarcar NoCert en alguna de las series usadas por empresa en facturación simplificada en una empresa del addon TPV, MENSAJE: "Serie configurada como serie de facturación de tickets defecto en la configuración addon TPV de las empresas siguientes: (empresa:listadoEmpresas). No se puede desmarcar esta opción.", marcar NoCert.
        /// </summary>
        private void ewcheckboxNo_Certticketbai_NoChecked()
        {
            // Unticking is refused if any company of the group has certified invoices with this
            // series. The group code is the four characters starting at index 4 of the trimmed
            // common database name, so that name must be at least eight characters long or
            // Substring throws. The GrupoEmpresa is disposed whether the loop finishes or returns
            // early.
            using (GrupoEmpresa grupo = new GrupoEmpresa(DB.DbComunes.Trim().Substring(4, 4)))
            {
                foreach (DataRow drEmpresa in grupo._dtEmpresasGrupo.Rows)
                {
                    // Passes each company's codigo value here, whereas the tick path passes an
                    // empty company code.
                    if (FACTUCERT._GetFacturasCertificadasPorSerie(((ManteExtLetrasFactuCert)extensionMante)._Letra, drEmpresa["codigo"].ToString()) > 0)
                    {
                        FUNCTIONS._MessageBox("Serie usada en facturas" + barratickets + ". No se puede desmarcar esta opción.", "Serie para documentos no certificables o certificados por otro software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        autoChecked = true;
                        // Re-ticks the box with autoChecked set, so the nested CheckedChanged only
                        // updates the reason text's ReadOnly state and writes true back to
                        // _No_Cert.
                        ewcheckboxNo_Certticketbai.Checked = true;
                        return;
                    }
                }
            }

            // Refuses the untick when the series is configured as the default no-certifiable
            // series in some company of the group; the call is made with an empty argument.
            if (((ManteExtLetrasFactuCert)extensionMante)._LetraNoCertEnConfig(""))
            {
                FUNCTIONS._MessageBox("No se puede desmarcar esta opción." + Environment.NewLine + Environment.NewLine 
                    + "Serie configurada como serie no certificable/certificada por otro software por defecto en alguna de las empresas del grupo."
                    , "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                autoChecked = true;
                ewcheckboxNo_Certticketbai.Checked = true;
            }
            else
            {
                String lcMensaje = "";
                // false selects the untick variant of the client-series test, and lcMensaje
                // receives the message to display.
                if (((ManteExtLetrasFactuCert)extensionMante)._ExisteSerieClientes(false, ref lcMensaje))
                {
                    FUNCTIONS._MessageBox(lcMensaje, "Serie para documentos no certificables o certificados por otro software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    autoChecked = true;
                    ewcheckboxNo_Certticketbai.Checked = true;
                }
                else
                {
                    //Comprobar sucursales offline
                    if (EW_GLOBAL._ModuloExiste("OFFLINE"))
                    {
                        DataTable ldtSerieDefectoSucOffline = new DataTable();
                        // Same branch and central lookups as on ticking, but here a match re-ticks
                        // the box instead of unticking it.
                        DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("OFFLINE", "SUCURLET")} WHERE LETRA = '{EscaparComillas(((ManteExtLetrasFactuCert)extensionMante)._Letra)}' ", ref ldtSerieDefectoSucOffline);
                        if (ldtSerieDefectoSucOffline.Rows.Count > 0)
                        {
                            FUNCTIONS._MessageBox("Serie configurada como serie por defecto en sucursales offline. No se puede desmarcar esta opción.", "Atencíón", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            autoChecked = true;
                            ewcheckboxNo_Certticketbai.Checked = true;
                            return;
                        }
                        else
                        {
                            //Comprobar servidor (No se lanza mensaje informativo en clientes)
                            DataTable ldtSerieDefectoServer = new DataTable();
                            DB.SQLExec($"select * from {DB.SQLDatabase("OFFLINE", "variables")} where variable = 'SERIECENTRAL' and valor = '{EscaparComillas(((ManteExtLetrasFactuCert)extensionMante)._Letra)}' ", ref ldtSerieDefectoServer);
                            if (ldtSerieDefectoServer.Rows.Count > 0)
                            {
                                FUNCTIONS._MessageBox("Serie configurada como serie por defecto de central. No se puede desmarcar esta opción.", "Atencíón", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                autoChecked = true;
                                ewcheckboxNo_Certticketbai.Checked = true;
                                return;
                            }
                        }
                    }

                    // The TPV test here uses _ModuloActivo, whereas the OFFLINE test above uses
                    // _ModuloExiste.
                    if (EW_GLOBAL._ModuloActivo("TPV"))
                    {
                        DataTable ldtEmpresaSerieFacturacion = new DataTable();
                        // Collects every company whose CONFTPV row uses this series as SERIEFACT,
                        // so that all of them can be named in the message.
                        DB.SQLExec($"SELECT EMPRESA FROM {DB.SQLDatabase("TPV", "CONFTPV")} WHERE SERIEFACT = '{EscaparComillas(((ManteExtLetrasFactuCert)extensionMante)._Letra)}' ", ref ldtEmpresaSerieFacturacion);

                        if (ldtEmpresaSerieFacturacion.Rows.Count > 0)
                        {
                            // Joins the company codes with ", ": for rows 01 and 03 the message
                            // contains "01, 03. ". The firstItem flag keeps a separator off the
                            // front of the list.
                            StringBuilder stringBuilder = new StringBuilder();
                            bool firstItem = true;
                            foreach (DataRow row in ldtEmpresaSerieFacturacion.Rows)
                            {
                                if (!firstItem)
                                    stringBuilder.Append(", ");
                                else
                                    firstItem = false;
                                stringBuilder.Append(row["empresa"].ToString());
                            }
                            
                            FUNCTIONS._MessageBox("Serie configurada como serie de facturación de tickets defecto en la configuración addon TPV de las empresas siguientes: " 
                                + Environment.NewLine + Environment.NewLine + stringBuilder.ToString() + ". " + Environment.NewLine + Environment.NewLine
                                + "No se puede desmarcar esta opción.", "Atencíón", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            autoChecked = true;
                            ewcheckboxNo_Certticketbai.Checked = true;
                        }
                        // The result table is released whether or not a message was shown.
                        FUNCTIONS._DisposeDatatable(ldtEmpresaSerieFacturacion);
                    }
                }
            }
        }

        /// <summary>
        /// Escapa las comillas simples de un valor que se incluye en una consulta SQL
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        private static string EscaparComillas(string valor)
        {
            // Doubles each single quote so the series can sit inside a quoted SQL literal, and
            // maps null to an empty string. For example, "A'" becomes "A''".
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Evento CheckedChanged para el check Certificada por terceros no enviada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwCkCertNoEnvTerceros_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while _Binding loads the value from _CertificadaTercerosNoEnviada.
            if (doingBindings)
            {
                return;
            }

            //Si está activado el campo y el valor ha cambiado
            if (ewCkCertNoEnvTerceros.Visible && ewCkCertNoEnvTerceros.Enabled && !autoChecked)
            {
                // Set before any revert below, so the nested CheckedChanged raised by changing
                // Checked skips this block.
                autoChecked = true;
                var mensaje = "";

                //Marcar este check y definir un motivo de uso de la serie
                string lcSerie = ((ManteExtLetrasFactuCert)extensionMante)._Letra;
                // The untick test uses the active global company together with the series, while
                // the tick tests use only the series.
                string lcEmpresa = EW_GLOBAL._Empresa._Codigo;

                ///Si desmarcar este check en serie usada en facturas de venta, MENSAJE: "Serie usada en facturas / tickets. No se puede desmarcar esta opción.", marcar este check.
                if (!ewCkCertNoEnvTerceros.Checked && (FACTUCERT._GetFacturasCertificadas(false, false, lcEmpresa, lcSerie) > 0))
                {
                    // Unticking is refused when _GetFacturasCertificadas(false, false, company,
                    // series) counts any invoice; the box is ticked again.
                    mensaje = "Serie usada en facturas" + barratickets + ". No se puede desmarcar la opción " + ewCkCertNoEnvTerceros.Text + ".";
                    ewCkCertNoEnvTerceros.Checked = true;
                }                
                else if (ewCkCertNoEnvTerceros.Checked)
                {
                    ///Si marcar este check en serie usada en facturas de venta, MENSAJE: "Serie usada en documentos. No se puede marcar la opción null.", desmarcar este check.
                    if (FACTUCERT._ExistenDocumentosVentaConSerie(lcSerie, true))
                    {
                        // Ticking is refused, in this order, when sales documents use the series,
                        // when maintenances use it, or when the active company's
                        // certified-invoicing territory is not Vizcaya. The first failing test
                        // sets the message and unticks the box.
                        mensaje = "Serie usada en documentos. No se puede marcar la opción " + ewCkCertNoEnvTerceros.Text + ".";
                        ewCkCertNoEnvTerceros.Checked = false;
                    }
                    ///Si marcar este check en serie usada en mantenimientos, MENSAJE: "Serie usada en mantenimientos. No se puede marcar la opción null.", desmarcar este check.
                    else if (FACTUCERT._ExistenMantesConSerie(lcSerie))
                    {
                        mensaje = "Serie usada en mantenimientos. No se puede marcar la opción " + ewCkCertNoEnvTerceros.Text + ".";
                        ewCkCertNoEnvTerceros.Checked = false;
                    }                    
                    ///Si marcar este check en serie y en mantenimiento de empresa no está informado ningún fichero con territorio Bizkaia (3), MENSAJE: "Esta opción solo puede activarse si en la configuración del addon de facturación certificada de la empresa activa tiene seleccionado territorio Bizkaia.", desmarcar este check.
                    else if (FACTUCERT._FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Vizcaya)
                    {
                        mensaje = "Esta opción solo puede activarse si en la configuración del addon de facturación certificada de la empresa activa tiene seleccionado territorio Bizkaia.";
                        ewCkCertNoEnvTerceros.Checked = false;
                    }
                }

                // At most one message is shown, and only after the box has been reverted. An empty
                // message means the change stands.
                if (!string.IsNullOrEmpty(mensaje))
                {
                    FUNCTIONS._MessageBox(mensaje, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (ewCkCertNoEnvTerceros.Checked)
                    {
                        // A successful tick forces _FacturaEx to true in the model and re-reads
                        // the expedition-number box's binding so the box shows the new value. That
                        // re-read raises the box's CheckedChanged, which runs
                        // ValidarCertEnvTerceros.
                        manteExtLetrasticketbai._FacturaEx = true;
                        if (ewchNumeroFactExp.DataBindings["Checked"] != null)
                        {
                            ewchNumeroFactExp.DataBindings[0].ReadValue();
                        }                            
                    }
                }
            }

            // Reset on every exit path, whether validation ran or not.
            autoChecked = false;
        }

        /// <summary>
        /// Evento CheckedChanged para el check Certificada por terceros enviada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewCkCertEnvTerceros_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while _Binding loads the value from _CertificadaEnviadaTerceros.
            if (doingBindings)
            {
                return;
            }

            //Si está activado el campo y el valor ha cambiado
            if (ewCkCertEnvTerceros.Visible && ewCkCertEnvTerceros.Enabled && !autoChecked)
            {
                // Marks the reverts below as code-made, so the nested CheckedChanged they raise
                // skips validation.
                autoChecked = true;

                // First rule: this box cannot be ticked while the no-certifiable box is ticked. On
                // rejection this box is unticked and nothing further runs.
                if (ValidarNoCertTerceros(ewCkCertEnvTerceros, ewcheckboxNo_Certticketbai))
                {
                    // Second rule: this box cannot be ticked while both the expedition-number and
                    // DER boxes are ticked. The series tests run only after both rules pass.
                    if (ValidarCertEnvTerceros(ewCkCertEnvTerceros, new List<ewcheckbox> { ewchNumeroFactExp, ewchNumeroDER }))
                    {
                        string mensaje = "";

                        //Marcar este check y definir un motivo de uso de la serie
                        string lcSerie = ((ManteExtLetrasFactuCert)extensionMante)._Letra;

                        // Ticking is refused when sales documents already use the series.
                        if (ewCkCertEnvTerceros.Checked && FACTUCERT._ExistenDocumentosVentaConSerie(lcSerie, true))
                        {
                            mensaje = "Serie usada en documentos. No se puede marcar la opción " + ewCkCertEnvTerceros.Text + ".";
                            ewCkCertEnvTerceros.Checked = false;
                        }
                        ///Si marcar este check en serie usada en mantenimientos, MENSAJE: "Serie usada en mantenimientos. No se puede marcar la opción null.", desmarcar este check.
                        else if (ewCkCertEnvTerceros.Checked && FACTUCERT._ExistenMantesConSerie(lcSerie))
                        {
                            mensaje = "Serie usada en mantenimientos. No se puede marcar la opción " + ewCkCertEnvTerceros.Text + ".";
                            ewCkCertEnvTerceros.Checked = false;
                        }
                        ///Si marcar este check en serie y en mantenimiento de empresa no está informado ningún fichero con territorio Bizkaia (3), MENSAJE: "Esta opción solo puede activarse si en la configuración del addon de facturación certificada de la empresa activa tiene seleccionado territorio Bizkaia.", desmarcar este check.
                        else if (FACTUCERT._FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Vizcaya)
                        {
                            // The territory test covers both directions. When the company is not
                            // in Vizcaya, a tick is undone to unticked and an untick is undone to
                            // ticked, and the message says activarse or desactivarse to match.
                            // Example: the user unticks, Checked is false, the text says
                            // "desactivarse", and Checked becomes true again.
                            string si_no = ewCkCertEnvTerceros.Checked ? "activarse" : "desactivarse";
                            mensaje = "Esta opción solo puede " + si_no + " si en la configuración del addon de facturación certificada de la empresa activa tiene seleccionado territorio Bizkaia.";
                            ewCkCertEnvTerceros.Checked = !ewCkCertEnvTerceros.Checked;
                        }
                        ///Si desmarcar este check en series de seriesFactucert usadas en asientos (las que lo tengan marcado), MENSAJE: "La serie con marca de [Certificada por terceros enviada], ha sido usada en asientos. No se podrá desmarcar la opción [Certificada por terceros enviada]", marcar este check.
                        else if (!ewCkCertEnvTerceros.Checked && FACTUCERT._ExisteSerieContabilizada(lcSerie))
                        {
                            // Unticking is refused once _ExisteSerieContabilizada reports that the
                            // series has been used in accounting entries. This test runs only
                            // after the territory test has passed.
                            mensaje = "La serie con marca de " + ewCkCertEnvTerceros.Text + ", ha sido usada en asientos. No se podrá desmarcar la opción.";
                            ewCkCertEnvTerceros.Checked = true;
                        }

                        if (!string.IsNullOrEmpty(mensaje))
                        {
                            FUNCTIONS._MessageBox(mensaje, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            if (ewCkCertEnvTerceros.Checked)
                            {
                                // As with the unsent box, a successful tick sets _FacturaEx and
                                // refreshes the expedition-number box from the model.
                                manteExtLetrasticketbai._FacturaEx = true;
                                if (ewchNumeroFactExp.DataBindings["Checked"] != null)
                                {
                                    ewchNumeroFactExp.DataBindings[0].ReadValue();
                                }
                            }
                        }
                    }
                }
            }           

            // Cleared on every path, so later user clicks are validated again.
            autoChecked = false;
        }

        /// <summary>
        /// Evento CheckedChanged para el check Usar nº factura expedición como número de factura certificada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewchNumeroFactExp_CheckedChanged(object sender, EventArgs e)
        {
            // Nothing runs while bindings load. Otherwise a tick is rejected when both the
            // third-party sent box and the DER box are already ticked, so the three boxes cannot
            // all be ticked together.
            if (doingBindings)
            {
                return;
            }

            //Si está activado el campo y el valor ha cambiado
            ValidarCertEnvTerceros(ewchNumeroFactExp, new List<ewcheckbox> { ewCkCertEnvTerceros, ewchNumeroDER });
        }

        private void EwchNumeroFactExp_Click(object sender, EventArgs e)
        {
            if (ewCkCertNoEnvTerceros.Visible && ewCkCertNoEnvTerceros.Enabled && ewCkCertNoEnvTerceros.Checked && !ewchNumeroFactExp.Checked)
            {
                FUNCTIONS._MessageBox($"Add-on Facturación Certificada. No se puede desmarcar la opción. { Environment.NewLine }Los documentos certificados por terceros no enviados deben usar nº factura expedición como número de documento certificado.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ewchNumeroFactExp.Checked = true;
            }
        }

        /// <summary>
        /// Evento CheckedChanged para el check Usar Número DER como número de factura certificada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewchNumeroDER_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as for the expedition-number box, with the expedition-number and
            // third-party sent boxes as the others.
            if (doingBindings)
            {
                return;
            }

            //Si está activado el campo y el valor ha cambiado
            ValidarCertEnvTerceros(ewchNumeroDER, new List<ewcheckbox> { ewchNumeroFactExp, ewCkCertEnvTerceros });
        }

        /// <summary>
        /// Sólo se permite que un check esté marcado: "Serie usada exclusivamente para documentos no certificables/certificados por otro software", "Certificada por terceros enviada"
        /// </summary>
        /// <param name="ewCkChanging"></param>
        /// <param name="ewCkOther"></param>
        /// <returns></returns>
        private bool ValidarNoCertTerceros(ewcheckbox ewCkChanging, ewcheckbox ewCkOther)
        {
            //Si está activado el campo
            if (ewCkChanging.Visible && ewCkChanging.Enabled && ewCkChanging.Checked)
            {
                //Si marcar este check y otro de los opcionales tiene otro check marcado, MENSAJE: "No está permitido activar más de una de las siguientes opciones al mismo tiempo: null null o null.", desmarcar check
                //Solo se permite que esté marcado uno de los checks
                if (ewCkOther.Checked)
                {
                    // Only a tick on a visible, enabled box is checked; unticks, and hidden or
                    // disabled boxes, always pass. If the other box of the pair is already ticked,
                    // the message names both options, the changing box is unticked and false is
                    // returned.
                    FUNCTIONS._MessageBox(
                        $"Add-on Facturación Certificada.{Environment.NewLine}{Environment.NewLine}" +
                        $"No está permitido activar más de una de las siguientes opciones al mismo tiempo:{Environment.NewLine}{Environment.NewLine}" +
                        $"1. {ewcheckboxNo_Certticketbai.Text}.{Environment.NewLine}" +
                        $"2. {ewCkCertEnvTerceros.Text}.",
                        "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The revert raises this box's CheckedChanged again. With the box now
                    // unticked, or with autoChecked already set by the caller, the nested handler
                    // has nothing to validate.
                    ewCkChanging.Checked = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sólo se permite que más de un check esté marcado si es "Certificada por terceros enviada"
        /// </summary>
        /// <param name="ewCkChanging"></param>
        /// <param name="ewCkOthers"></param>
        /// <returns></returns>
        private bool ValidarCertEnvTerceros(ewcheckbox ewCkChanging, List<ewcheckbox> ewCkOthers)
        {
            //Si está activado el campo
            if (ewCkChanging.Visible && ewCkChanging.Enabled && ewCkChanging.Checked)
            {
                //Solo se puede tener marcado simultáneamente con uno de los checks
                if (ewCkOthers.Where((ewcheckbox f) => (f.Checked)).Count() > 1)
                {
                    // Counts the ticked boxes among the others. With two or more, ticking this box
                    // would leave third-party sent, expedition number and DER all ticked, so this
                    // box is unticked and false is returned. Example: DER and third-party sent are
                    // ticked and the user ticks expedition number; the count is 2, so the tick is
                    // rejected. With only DER ticked the count is 1 and the tick stands.
                    FUNCTIONS._MessageBox(
                        $"Add-on Facturación Certificada.{Environment.NewLine}{Environment.NewLine}" +
                        $"Junto con la opción: {ewCkCertEnvTerceros.Text}, no está permitido activar más de una de las siguientes opciones al mismo tiempo:{Environment.NewLine}{Environment.NewLine}" +
                        $"1. {ewchNumeroFactExp.Text}.{Environment.NewLine}" +
                        $"2. {ewchNumeroDER.Text}.",
                        "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ewCkChanging.Checked = false;
                    return false;
                }                
            }
            // Also reached for unticks and for hidden or disabled boxes, which always pass.
            return true;
        }

        //Creación mensaje check "Serie para documentos no certificables o certificados por otro software" / "Serie certificada por terceros no enviada" / "Serie certificada por terceros enviada"       
        private TextoInformacion CrearTextoSeriesDocumentosFactucert()
        {
            TextoInformacion lTextoInformacion = new TextoInformacion
            {
                _Titulo = $"Configuración de series para Add-on Facturación certificada"
            };

            var lcMensaje1 = "<ul>" + Environment.NewLine;
                if (FACTUCERT._FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Alava && FACTUCERT._FactuCertConfig._Territorio != (int)TerritoriosFactuCert.Comun)
                {
                    lcMensaje1 += $"<li><strong>Certificada por terceros no enviada</strong>: Marca este check para poder importar documentos certificados por otra aplicación utilizando el Add-on Importación/Exportación de asientos si tu territorio es Bizkaia. El proceso de importación asignará un contador interno con esta serie, importando el número de factura certificada como número factura expedición.</li>\r\n                             " +
                            $"<li><strong>Certificada por terceros enviada</strong>: Marca este check para poder registrar en contabilidad facturas de venta certificadas y ya enviadas por otra aplicación si tu territorio es Bizkaia.</li>";
                }

                lcMensaje1 += $"<li><strong>Serie para documentos no certificables o certificados por otro software</strong>: Marca este check y define un motivo de uso de la serie no certificable para poder registrar contablemente facturas que por su tipología no es necesaria su certificación, como por ejemplo Facturas resumen de tickets, determinadas operaciones intracomunitarias, etc.</li>\r\n\t                    " +
                              $"<li><strong>Campo que se usará como número de factura en facturas de venta certificadas</strong>: Utiliza las opciones disponibles en este apartado en el caso que tengas la necesidad de usar nº factura expedición o Número DER como número de factura certificada en los documentos que se vayan a certificar en Sage 50.</li>\r\n                        </ul>";
            var textoParrafos = new List<string>
            {lcMensaje1,};
            lTextoInformacion._TextoParrafos = textoParrafos;

            return lTextoInformacion;
        }

        //Creación mensaje check "Certificada por terceros no enviada"       
        private TextoInformacion CrearTextoCertNoEnvTerceros()
        {
            // Each of these builders returns a TextoInformacion with a title and a single
            // paragraph holding an HTML unordered list. OnLoad hands the results to the info
            // buttons.
            TextoInformacion lTextoInformacion = new TextoInformacion
            {
                _Titulo = $"Permitir emitir documentos no certificados o certificados por otro software"
            };

            // The list opens with <ul> on this line, and the closing </ul> is part of the appended
            // item string, so the two have to change together.
            var lcMensaje1 = "<ul>" + Environment.NewLine;
                lcMensaje1 += $"<li>Marca este check y define un motivo de uso de la serie no certificable para poder registrar contablemente facturas que por su tipología no es necesaria su certificación, como por ejemplo Facturas resumen de tickets, determinadas operaciones intracomunitarias, etc. o bien ha sido certificada por otro software y necesita registrarla en Sage 50.</li>\r\n                        </ul>";
            var textoParrafos = new List<string>
            {lcMensaje1,};
            lTextoInformacion._TextoParrafos = textoParrafos;

            return lTextoInformacion;
        }

        //Creación mensaje check "Usar nº factura expedición como número de factura certificada"       
        private TextoInformacion CrearTextoUsarNumFactrura()
        {
            TextoInformacion lTextoInformacion = new TextoInformacion
            {
                _Titulo = $"Usar nº factura expedición como número de factura certificada"
            };

            var lcMensaje1 = "<ul>" + Environment.NewLine;
            lcMensaje1 += $"<li>Marca este check para poder utilizar el número de factura de expedición como número de factura certificada en los documentos que se vayan a certificar en Sage 50.</li>\r\n                        </ul>";
            var textoParrafos = new List<string>
            {lcMensaje1,};
            lTextoInformacion._TextoParrafos = textoParrafos;

            return lTextoInformacion;
        }

        //Creación mensaje check "Usar Número DER como número de factura certificada."        
        private TextoInformacion CrearTextoUsarNumDER()
        {
            TextoInformacion lTextoInformacion = new TextoInformacion
            {
                _Titulo = $"Usar Número DER como número de factura certificada."
            };

            var lcMensaje1 = "<ul>" + Environment.NewLine;
            lcMensaje1 += $"<li>Marca este check para poder utilizar el número DER como número de factura certificada en los documentos que se vayan a certificar en Sage 50.</li>\r\n                        </ul>";
            var textoParrafos = new List<string>
            {lcMensaje1,};
            lTextoInformacion._TextoParrafos = textoParrafos;

            return lTextoInformacion;
        }

        //Creación mensaje check "Certificada por terceros enviada"        
        private TextoInformacion CrearTextoCertEnviada()
        {
            TextoInformacion lTextoInformacion = new TextoInformacion
            {
                _Titulo = $"Certificado por terceros enviada"
            };

            var lcMensaje1 = "<ul>" + Environment.NewLine;
            lcMensaje1 += $"<li>Marca este check si tu territorio es Bizkaia, para:</li>\r\n                        <br>\r\n                        <ul>\r\n                               <li>Poder registrar en contabilidad facturas de venta certificadas y ya enviadas por otra aplicación.</li>\r\n                               <li>Poder importar documentos certificados por otra aplicación utilizando el Add-on Importación/Exportación de asientos.</li>\r\n                       </ul>";
            var textoParrafos = new List<string>
            {lcMensaje1,};
            lTextoInformacion._TextoParrafos = textoParrafos;

            return lTextoInformacion;
        }

        //Creación mensaje check "Certificada por terceros no enviada"        
        private TextoInformacion CrearTextoCertNoEnviada()
        {
            TextoInformacion lTextoInformacion = new TextoInformacion
            {
                _Titulo = $"Certificado por terceros no enviada"
            };
            var lcMensaje1 = "<ul>" + Environment.NewLine;
            lcMensaje1 += $"<li>Marca este check para poder importar documentos certificados por otra aplicación utilizando el Add-on Importación/Exportación de asientos si tu territorio es Bizkaia. El proceso de importación asignará un contador interno con esta serie, importando el número de factura certificada como número factura expedición.</li>\r\n                        </ul>";
            var textoParrafos = new List<string>
            {lcMensaje1,};

            lTextoInformacion._TextoParrafos = textoParrafos;

            return lTextoInformacion;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Info texts are attached at load time, after construction. Buttons that
            // OpcionesPresentacion left hidden still receive their text.
            btInfoCertNoEnvTerceros._TextoInformacion = CrearTextoCertNoEnvTerceros();
            btInfoUsarNumFactrura._TextoInformacion = CrearTextoUsarNumFactrura();
            btInfoUsarNumDER._TextoInformacion = CrearTextoUsarNumDER();
            btInfoCertEnviada._TextoInformacion = CrearTextoCertEnviada();
            btInfoCertNoEnviada._TextoInformacion = CrearTextoCertNoEnviada();
        }

        /// <summary>
        /// On the first call, adds one binding per control to extensionMante, with formatting
        /// enabled. On later calls, finds that binding by property name and uses ReadValue to copy
        /// the model value back into the control. DataBindings[0] relies on that binding being the
        /// control's only one. doingBindings stays true throughout, so the CheckedChanged events
        /// caused by loading neither validate nor show messages.
        /// </summary>
        public void _Binding()
        {
            doingBindings = true;

            if (ewcheckboxNo_Certticketbai.DataBindings["Checked"] != null)
            {
                ewcheckboxNo_Certticketbai.DataBindings[0].ReadValue();
            }
            else
            {
                // _No_Cert is also written directly by the no-certifiable handler after every user
                // change.
                ewcheckboxNo_Certticketbai.DataBindings.Add("Checked", extensionMante, "_No_Cert", true);
            }

            if (ewCkCertEnvTerceros.DataBindings["Checked"] != null)
            {
                ewCkCertEnvTerceros.DataBindings[0].ReadValue();
            }
            else
            {
                ewCkCertEnvTerceros.DataBindings.Add("Checked", extensionMante, "_CertificadaEnviadaTerceros", true);
            }

            if (ewCkCertNoEnvTerceros.DataBindings["Checked"] != null)
            {
                ewCkCertNoEnvTerceros.DataBindings[0].ReadValue();
            }
            else
            {
                ewCkCertNoEnvTerceros.DataBindings.Add("Checked", extensionMante, "_CertificadaTercerosNoEnviada", true);
            }

            if (ewtextboxMotivoticketbai.DataBindings["Text"] != null)
            {
                ewtextboxMotivoticketbai.DataBindings[0].ReadValue();
            }
            else
            {
                ewtextboxMotivoticketbai.DataBindings.Add("Text", extensionMante, "_Motivo", true);
            }

            if (ewchNumeroFactExp.DataBindings["Checked"] != null)
            {
                ewchNumeroFactExp.DataBindings[0].ReadValue();
            }
            else
            {
                ewchNumeroFactExp.DataBindings.Add("Checked", extensionMante, "_FacturaEx", true);
            }

            if (ewchNumeroDER.DataBindings["Checked"] != null)
            {
                ewchNumeroDER.DataBindings[0].ReadValue();
            }
            else
            {
                ewchNumeroDER.DataBindings.Add("Checked", extensionMante, "_NumeroDER", true);
            }

            // Re-enables the handlers' rule checks once every control holds the model values.
            doingBindings = false;
        }

        /// <summary>
        /// Locks or unlocks the editors. The five info buttons stay enabled either way, so their
        /// help texts can still be opened in read-only mode.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            //Panel 2 Fact.Cert.
            ewcheckboxNo_Certticketbai.Enabled = !tlReadOnly;
            ewCkCertEnvTerceros.Enabled = !tlReadOnly;
            ewCkCertNoEnvTerceros.Enabled = !tlReadOnly;

            btInfoCertNoEnvTerceros.Enabled = true;
            btInfoUsarNumFactrura.Enabled = true;
            btInfoUsarNumDER.Enabled = true;
            btInfoCertEnviada.Enabled = true;
            btInfoCertNoEnviada.Enabled = true;

            // The reason text is editable only when the tab is not locked and the model marks the
            // series as no-certifiable, the same rule the no-certifiable handler applies on each
            // change. Example: unlocked with _No_Cert false gives ReadOnly true.
            ewtextboxMotivoticketbai.ReadOnly = (tlReadOnly || !manteExtLetrasticketbai._No_Cert);

            // The numbering boxes follow the same lock. Once disabled, ValidarCertEnvTerceros lets
            // any change to them pass without checks.
            ewchNumeroFactExp.Enabled = !tlReadOnly;
            ewchNumeroDER.Enabled = !tlReadOnly;
        }

    }

}
