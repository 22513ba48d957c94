namespace brinoria.contabilidad.Forms
{
    partial class frmNivel3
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmNivel3));
            this.ckCuentaVar = new brinoria.objetos.ewcheckbox();
            this.ckCIF = new brinoria.objetos.ewcheckbox();
            this.ckCliente = new brinoria.objetos.ewcheckbox();
            this.ckProveedor = new brinoria.objetos.ewcheckbox();
            this.ckCtaAmor = new brinoria.objetos.ewcheckbox();
            this._FlowChks = new brinoria.objetos.ewFlowLayoutPanel();
            this.txtDescripcion = new brinoria.objetos.ewtextbox();
            this.lblConcepto = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.txtbox.UserControls.txtConceptoGastoIngreso();
            this.lblConceptoIRPF = new brinoria.objetos.ewlabel();
            this.txtConceptoIRPF = new brinoria.txtbox.UserControls.txtConceptoIRPF();
            this.ckBancoDivisa = new brinoria.objetos.ewcheckbox();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._FlowChks.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxNombre.Location = new System.Drawing.Point(75, 39);
            this.ewtextboxNombre.Size = new System.Drawing.Size(502, 24);
            this.ewtextboxNombre.TabIndex = 1;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.ewtextboxCodigo.Location = new System.Drawing.Point(75, 10);
            this.ewtextboxCodigo.TabIndex = 0;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(13, 42);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new System.Drawing.Point(13, 13);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(646, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(638, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtcPaginas.Dock = System.Windows.Forms.DockStyle.None;
            this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
            this.ewtcPaginas.Size = new System.Drawing.Size(623, 308);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtConceptoIRPF);
            this.tpGeneral.Controls.Add(this.lblConceptoIRPF);
            this.tpGeneral.Controls.Add(this.ewlabel2);
            this.tpGeneral.Controls.Add(this.lblConcepto);
            this.tpGeneral.Controls.Add(this.txtConcepto);
            this.tpGeneral.Controls.Add(this.txtDescripcion);
            this.tpGeneral.Controls.Add(this._FlowChks);
            this.tpGeneral.Size = new System.Drawing.Size(615, 276);
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(646, 478);
            this._oToolStripContainer.Size = new System.Drawing.Size(646, 503);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(632, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(632, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(9, 1);
            // 
            // ckCuentaVar
            // 
            this.ckCuentaVar._DescripcionError = "";
            this.ckCuentaVar._DescripcionOpcional = null;
            this.ckCuentaVar._EditMode = false;
            this.ckCuentaVar._EsOpcionalConfigUser = false;
            this.ckCuentaVar._GuardarEnSettings = false;
            this.ckCuentaVar._OpcionConfiguracion = "";
            this.ckCuentaVar._PermitirConfigUser = true;
            this.ckCuentaVar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckCuentaVar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckCuentaVar._UsuarioPermiteConfigUser = false;
            this.ckCuentaVar.AutoSize = true;
            this.ckCuentaVar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckCuentaVar.Location = new System.Drawing.Point(7, 7);
            this.ckCuentaVar.Name = "ckCuentaVar";
            this.ckCuentaVar.Size = new System.Drawing.Size(105, 20);
            this.ckCuentaVar.TabIndex = 0;
            this.ckCuentaVar.Text = "Cta. variación";
            this.ckCuentaVar.UseVisualStyleBackColor = true;
            // 
            // ckCIF
            // 
            this.ckCIF._DescripcionError = "";
            this.ckCIF._DescripcionOpcional = null;
            this.ckCIF._EditMode = false;
            this.ckCIF._EsOpcionalConfigUser = false;
            this.ckCIF._GuardarEnSettings = false;
            this.ckCIF._OpcionConfiguracion = "";
            this.ckCIF._PermitirConfigUser = true;
            this.ckCIF._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckCIF._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckCIF._UsuarioPermiteConfigUser = false;
            this.ckCIF.AutoSize = true;
            this.ckCIF.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckCIF.Location = new System.Drawing.Point(118, 7);
            this.ckCIF.Name = "ckCIF";
            this.ckCIF.Size = new System.Drawing.Size(47, 20);
            this.ckCIF.TabIndex = 1;
            this.ckCIF.Text = "CIF";
            this.ckCIF.UseVisualStyleBackColor = true;
            // 
            // ckCliente
            // 
            this.ckCliente._DescripcionError = "";
            this.ckCliente._DescripcionOpcional = null;
            this.ckCliente._EditMode = false;
            this.ckCliente._EsOpcionalConfigUser = false;
            this.ckCliente._GuardarEnSettings = false;
            this.ckCliente._OpcionConfiguracion = "";
            this.ckCliente._PermitirConfigUser = true;
            this.ckCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckCliente._UsuarioPermiteConfigUser = false;
            this.ckCliente.AutoSize = true;
            this.ckCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckCliente.Location = new System.Drawing.Point(171, 7);
            this.ckCliente.Name = "ckCliente";
            this.ckCliente.Size = new System.Drawing.Size(67, 20);
            this.ckCliente.TabIndex = 2;
            this.ckCliente.Text = "Cliente";
            this.ckCliente.UseVisualStyleBackColor = true;
            // 
            // ckProveedor
            // 
            this.ckProveedor._DescripcionError = "";
            this.ckProveedor._DescripcionOpcional = null;
            this.ckProveedor._EditMode = false;
            this.ckProveedor._EsOpcionalConfigUser = false;
            this.ckProveedor._GuardarEnSettings = false;
            this.ckProveedor._OpcionConfiguracion = "";
            this.ckProveedor._PermitirConfigUser = true;
            this.ckProveedor._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckProveedor._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckProveedor._UsuarioPermiteConfigUser = false;
            this.ckProveedor.AutoSize = true;
            this.ckProveedor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckProveedor.Location = new System.Drawing.Point(244, 7);
            this.ckProveedor.Name = "ckProveedor";
            this.ckProveedor.Size = new System.Drawing.Size(84, 20);
            this.ckProveedor.TabIndex = 3;
            this.ckProveedor.Text = "Proveedor";
            this.ckProveedor.UseVisualStyleBackColor = true;
            // 
            // ckCtaAmor
            // 
            this.ckCtaAmor._DescripcionError = "";
            this.ckCtaAmor._DescripcionOpcional = null;
            this.ckCtaAmor._EditMode = false;
            this.ckCtaAmor._EsOpcionalConfigUser = false;
            this.ckCtaAmor._GuardarEnSettings = false;
            this.ckCtaAmor._OpcionConfiguracion = "";
            this.ckCtaAmor._PermitirConfigUser = true;
            this.ckCtaAmor._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckCtaAmor._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckCtaAmor._UsuarioPermiteConfigUser = false;
            this.ckCtaAmor.AutoSize = true;
            this.ckCtaAmor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckCtaAmor.Location = new System.Drawing.Point(334, 7);
            this.ckCtaAmor.Name = "ckCtaAmor";
            this.ckCtaAmor.Size = new System.Drawing.Size(129, 20);
            this.ckCtaAmor.TabIndex = 4;
            this.ckCtaAmor.Text = "Cta. amortización";
            this.ckCtaAmor.UseVisualStyleBackColor = true;
            // 
            // _FlowChks
            // 
            this._FlowChks.Controls.Add(this.ckCuentaVar);
            this._FlowChks.Controls.Add(this.ckCIF);
            this._FlowChks.Controls.Add(this.ckCliente);
            this._FlowChks.Controls.Add(this.ckProveedor);
            this._FlowChks.Controls.Add(this.ckCtaAmor);
            this._FlowChks.Controls.Add(this.ckBancoDivisa);
            this._FlowChks.Location = new System.Drawing.Point(12, 6);
            this._FlowChks.Name = "_FlowChks";
            this._FlowChks.Padding = new System.Windows.Forms.Padding(4);
            this._FlowChks.Size = new System.Drawing.Size(615, 34);
            this._FlowChks.TabIndex = 5;
            // 
            // txtDescripcion
            // 
            this.txtDescripcion._CanChangeStyle = false;
            this.txtDescripcion._DescripcionError = "";
            this.txtDescripcion._DescripcionOpcional = null;
            this.txtDescripcion._EditMode = false;
            this.txtDescripcion._ErrorValidation = false;
            this.txtDescripcion._EsOpcionalConfigUser = false;
            this.txtDescripcion._NoMostrarTecladoTactil = false;
            this.txtDescripcion._PasswordChar = '\0';
            this.txtDescripcion._PermitirConfigUser = true;
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtDescripcion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtDescripcion._SoloNumeros = false;
            this.txtDescripcion._Tactil_Teclat_Numeric = false;
            this.txtDescripcion._Tooltip = "";
            this.txtDescripcion._UsuarioPermiteConfigUser = false;
            this.txtDescripcion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDescripcion.Location = new System.Drawing.Point(19, 135);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDescripcion.Size = new System.Drawing.Size(578, 134);
            this.txtDescripcion.TabIndex = 5;
            // 
            // lblConcepto
            // 
            this.lblConcepto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConcepto.Location = new System.Drawing.Point(16, 50);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(134, 17);
            this.lblConcepto.TabIndex = 0;
            this.lblConcepto.Text = "Concepto de ingreso:";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(16, 115);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(76, 17);
            this.ewlabel2.TabIndex = 4;
            this.ewlabel2.Text = "Descripción";
            // 
            // txtConcepto
            // 
            this.txtConcepto._Alto_Despleg_Combo = 106;
            this.txtConcepto._Ancho_Despleg_Combo = 197;
            this.txtConcepto._AnchoCombo = 0;
            this.txtConcepto._Autoload_Mante_FirstValue = false;
            this.txtConcepto._Browser_Titulo = "Listado de conceptos de gastos e ingresos";
            this.txtConcepto._CaracterAncho = ' ';
            this.txtConcepto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConcepto._CrearManteSiCodigoNoExiste = true;
            this.txtConcepto._DescripcionError = "";
            this.txtConcepto._DescripcionOpcional = null;
            this.txtConcepto._EditMode = false;
            this.txtConcepto._EsOpcionalConfigUser = false;
            this.txtConcepto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConcepto._ListaTodosCodigos")));
            this.txtConcepto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConcepto._Mostrar_Mensaje = true;
            this.txtConcepto._PermitirConfigUser = true;
            this.txtConcepto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConcepto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConcepto._TipoConceptosMostrar = brinoria.txtbox.UserControls.txtConceptoGastoIngreso.TipoConceptosMostrar.Todo;
            this.txtConcepto._UsuarioPermiteConfigUser = false;
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(177, 47);
            this.txtConcepto.Margin = new System.Windows.Forms.Padding(2);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(361, 25);
            this.txtConcepto.TabIndex = 1;
            // 
            // lblConceptoIRPF
            // 
            this.lblConceptoIRPF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConceptoIRPF.AutoSize = true;
            this.lblConceptoIRPF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblConceptoIRPF.Location = new System.Drawing.Point(16, 84);
            this.lblConceptoIRPF.Name = "lblConceptoIRPF";
            this.lblConceptoIRPF.Size = new System.Drawing.Size(155, 17);
            this.lblConceptoIRPF.TabIndex = 2;
            this.lblConceptoIRPF.Text = "Concepto libros IVA/IRPF:";
            // 
            // txtConceptoIRPF
            // 
            this.txtConceptoIRPF._Alto_Despleg_Combo = 106;
            this.txtConceptoIRPF._Ancho_Despleg_Combo = 197;
            this.txtConceptoIRPF._AnchoCombo = 0;
            this.txtConceptoIRPF._Autoload_Mante_FirstValue = false;
            this.txtConceptoIRPF._CaracterAncho = ' ';
            this.txtConceptoIRPF._ConceptoEOS = "";
            this.txtConceptoIRPF._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtConceptoIRPF._CrearManteSiCodigoNoExiste = true;
            this.txtConceptoIRPF._DescripcionError = "";
            this.txtConceptoIRPF._DescripcionOpcional = null;
            this.txtConceptoIRPF._EditMode = false;
            this.txtConceptoIRPF._EsOpcionalConfigUser = false;
            this.txtConceptoIRPF._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoIRPF._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtConceptoIRPF._ListaTodosCodigos")));
            this.txtConceptoIRPF._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtConceptoIRPF._Mostrar_Mensaje = true;
            this.txtConceptoIRPF._PermitirConfigUser = true;
            this.txtConceptoIRPF._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtConceptoIRPF._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtConceptoIRPF._TipoConceptosIRPFMostrar = brinoria.txtbox.UserControls.txtConceptoIRPF.TipoConceptosIRPFMostrar.Todo;
            this.txtConceptoIRPF._UsuarioPermiteConfigUser = false;
            this.txtConceptoIRPF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConceptoIRPF.Location = new System.Drawing.Point(177, 81);
            this.txtConceptoIRPF.Margin = new System.Windows.Forms.Padding(2);
            this.txtConceptoIRPF.Name = "txtConceptoIRPF";
            this.txtConceptoIRPF.Size = new System.Drawing.Size(362, 25);
            this.txtConceptoIRPF.TabIndex = 3;
            // 
            // ckBancoDivisa
            // 
            this.ckBancoDivisa._DescripcionError = "";
            this.ckBancoDivisa._DescripcionOpcional = null;
            this.ckBancoDivisa._EditMode = false;
            this.ckBancoDivisa._EsOpcionalConfigUser = false;
            this.ckBancoDivisa._GuardarEnSettings = false;
            this.ckBancoDivisa._OpcionConfiguracion = "";
            this.ckBancoDivisa._PermitirConfigUser = true;
            this.ckBancoDivisa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckBancoDivisa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckBancoDivisa._UsuarioPermiteConfigUser = false;
            this.ckBancoDivisa.AutoSize = true;
            this.ckBancoDivisa.Enabled = false;
            this.ckBancoDivisa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ckBancoDivisa.Location = new System.Drawing.Point(469, 7);
            this.ckBancoDivisa.Name = "ckBancoDivisa";
            this.ckBancoDivisa.Size = new System.Drawing.Size(130, 20);
            this.ckBancoDivisa.TabIndex = 5;
            this.ckBancoDivisa.Text = "Banco/Caja divisa";
            this.ckBancoDivisa.UseVisualStyleBackColor = true;
            // 
            // frmNivel3
            // 
            this._TituloCabecera = "Nivel 3";
            this._TituloMenu = "Nivel 3";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 536);
            this.Name = "frmNivel3";
            this.Text = "Nivel 3";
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
            this._FlowChks.ResumeLayout(false);
            this._FlowChks.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewcheckbox ckProveedor;
        private brinoria.objetos.ewcheckbox ckCliente;
        private brinoria.objetos.ewcheckbox ckCIF;
        private brinoria.objetos.ewcheckbox ckCuentaVar;
        private brinoria.objetos.ewFlowLayoutPanel _FlowChks;
        private brinoria.objetos.ewcheckbox ckCtaAmor;
        private brinoria.objetos.ewtextbox txtDescripcion;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel lblConcepto;
        private brinoria.txtbox.UserControls.txtConceptoGastoIngreso txtConcepto;
        private brinoria.txtbox.UserControls.txtConceptoIRPF txtConceptoIRPF;
        private brinoria.objetos.ewlabel lblConceptoIRPF;
        private brinoria.objetos.ewcheckbox ckBancoDivisa;
    }
}
