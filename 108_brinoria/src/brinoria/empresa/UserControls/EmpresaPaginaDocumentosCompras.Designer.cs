namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaDocumentosCompras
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaDocumentosCompras));
            this.ewpanelDocCompras = new brinoria.objetos.ewpanel();
            this.ewTableLayoutDocumentosCompras = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo11 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewColumnasDtoCompras = new brinoria.objetos.ewnumericupdown();
            this.ewlabel116 = new brinoria.objetos.ewlabel();
            this.txtCuentaArticuloSinCodificarCompras = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabel113 = new brinoria.objetos.ewlabel();
            this.txtTipoIvaArtSinCodificarCompras = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewLabelTipoArticuloSinCod = new brinoria.objetos.ewlabel();
            this.txtTipoIvaPortesCompras = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewLabelTipoPortesCompras = new brinoria.objetos.ewlabel();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.chGeneradorPropuestasCompras = new brinoria.objetos.ewcheckbox();
            this.chAlbaranesCerradosCompras = new brinoria.objetos.ewcheckbox();
            this.chTraspasarTodoCompras = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloAutoFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtAutoFacturaCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lblSerie = new brinoria.objetos.ewlabel();
            this.txtAutoFacturaSerie = new brinoria.txtbox.txtSerieAutoFacturaCompras();
            this.chAutofacturaCrear = new brinoria.objetos.ewcheckbox();
            this.ewpanelDocCompras.SuspendLayout();
            this.ewTableLayoutDocumentosCompras.SuspendLayout();
            this.ewPanelTitulo11._Panel.SuspendLayout();
            this.ewPanelTitulo11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewColumnasDtoCompras)).BeginInit();
            this.ewPanelTituloOpciones._Panel.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewPanelTituloAutoFactura._Panel.SuspendLayout();
            this.ewPanelTituloAutoFactura.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelDocCompras
            // 
            this.ewpanelDocCompras.Controls.Add(this.ewTableLayoutDocumentosCompras);
            this.ewpanelDocCompras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDocCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDocCompras.Location = new System.Drawing.Point(3, 3);
            this.ewpanelDocCompras.Name = "ewpanelDocCompras";
            this.ewpanelDocCompras.Size = new System.Drawing.Size(896, 416);
            this.ewpanelDocCompras.TabIndex = 0;
            // 
            // ewTableLayoutDocumentosCompras
            // 
            this.ewTableLayoutDocumentosCompras.ColumnCount = 1;
            this.ewTableLayoutDocumentosCompras.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutDocumentosCompras.Controls.Add(this.ewPanelTitulo11, 0, 0);
            this.ewTableLayoutDocumentosCompras.Controls.Add(this.ewPanelTituloOpciones, 0, 1);
            this.ewTableLayoutDocumentosCompras.Controls.Add(this.ewPanelTituloAutoFactura, 0, 2);
            this.ewTableLayoutDocumentosCompras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableLayoutDocumentosCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutDocumentosCompras.Location = new System.Drawing.Point(0, 0);
            this.ewTableLayoutDocumentosCompras.Name = "ewTableLayoutDocumentosCompras";
            this.ewTableLayoutDocumentosCompras.Padding = new System.Windows.Forms.Padding(19, 0, 19, 0);
            this.ewTableLayoutDocumentosCompras.RowCount = 3;
            this.ewTableLayoutDocumentosCompras.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosCompras.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosCompras.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosCompras.Size = new System.Drawing.Size(896, 416);
            this.ewTableLayoutDocumentosCompras.TabIndex = 1;
            // 
            // ewPanelTitulo11
            // 
            this.ewPanelTitulo11._Panel.AllowDrop = true;
            this.ewPanelTitulo11._Panel.AutoSize = true;
            this.ewPanelTitulo11._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTitulo11._Panel.Controls.Add(this.ewColumnasDtoCompras);
            this.ewPanelTitulo11._Panel.Controls.Add(this.ewlabel116);
            this.ewPanelTitulo11._Panel.Controls.Add(this.txtCuentaArticuloSinCodificarCompras);
            this.ewPanelTitulo11._Panel.Controls.Add(this.ewlabel113);
            this.ewPanelTitulo11._Panel.Controls.Add(this.txtTipoIvaArtSinCodificarCompras);
            this.ewPanelTitulo11._Panel.Controls.Add(this.ewLabelTipoArticuloSinCod);
            this.ewPanelTitulo11._Panel.Controls.Add(this.txtTipoIvaPortesCompras);
            this.ewPanelTitulo11._Panel.Controls.Add(this.ewLabelTipoPortesCompras);
            this.ewPanelTitulo11._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo11._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo11._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo11._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo11._Panel.Name = "_Panel";
            this.ewPanelTitulo11._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelTitulo11._Panel.Size = new System.Drawing.Size(858, 163);
            this.ewPanelTitulo11._Panel.TabIndex = 1;
            this.ewPanelTitulo11._Titulo = "Valores por defecto";
            // 
            // ewPanelTitulo11
            // 
            this.ewPanelTitulo11.AllowDrop = true;
            this.ewPanelTitulo11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo11.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo11.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTitulo11.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo11.Name = "ewPanelTitulo11";
            this.ewPanelTitulo11.Size = new System.Drawing.Size(858, 163);
            this.ewPanelTitulo11.TabIndex = 1;
            // 
            // ewColumnasDtoCompras
            // 
            this.ewColumnasDtoCompras._DescripcionError = "";
            this.ewColumnasDtoCompras._DescripcionOpcional = null;
            this.ewColumnasDtoCompras._EditMode = false;
            this.ewColumnasDtoCompras._ErrorValidation = false;
            this.ewColumnasDtoCompras._EsOpcionalConfigUser = false;
            this.ewColumnasDtoCompras._PermitirConfigUser = true;
            this.ewColumnasDtoCompras._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewColumnasDtoCompras._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewColumnasDtoCompras._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewColumnasDtoCompras._ReadOnly = false;
            this.ewColumnasDtoCompras._SelectOnEntry = false;
            this.ewColumnasDtoCompras._Tooltip = "";
            this.ewColumnasDtoCompras._UsuarioPermiteConfigUser = false;
            this.ewColumnasDtoCompras.BackColor = System.Drawing.SystemColors.Window;
            this.ewColumnasDtoCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewColumnasDtoCompras.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewColumnasDtoCompras.Location = new System.Drawing.Point(258, 127);
            this.ewColumnasDtoCompras.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.ewColumnasDtoCompras.Name = "ewColumnasDtoCompras";
            this.ewColumnasDtoCompras.Size = new System.Drawing.Size(97, 24);
            this.ewColumnasDtoCompras.TabIndex = 4;
            this.ewColumnasDtoCompras.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewColumnasDtoCompras.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel116
            // 
            this.ewlabel116._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel116.AutoSize = true;
            this.ewlabel116.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel116.Location = new System.Drawing.Point(10, 130);
            this.ewlabel116.Name = "ewlabel116";
            this.ewlabel116.Size = new System.Drawing.Size(151, 17);
            this.ewlabel116.TabIndex = 41;
            this.ewlabel116.Text = "Columnas de descuento:";
            // 
            // txtCuentaArticuloSinCodificarCompras
            // 
            this.txtCuentaArticuloSinCodificarCompras._Alto_Despleg_Combo = ((short)(106));
            this.txtCuentaArticuloSinCodificarCompras._Ancho_Despleg_Combo = ((short)(197));
            this.txtCuentaArticuloSinCodificarCompras._AnchoCombo = 0;
            this.txtCuentaArticuloSinCodificarCompras._Autoload_Mante_FirstValue = false;
            this.txtCuentaArticuloSinCodificarCompras._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuentaArticuloSinCodificarCompras._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuentaArticuloSinCodificarCompras._CaracterAncho = ' ';
            this.txtCuentaArticuloSinCodificarCompras._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuentaArticuloSinCodificarCompras._ColumnasMultiLine")));
            this.txtCuentaArticuloSinCodificarCompras._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaArticuloSinCodificarCompras._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaArticuloSinCodificarCompras._DesactivarRespuestasAutomaticas = false;
            this.txtCuentaArticuloSinCodificarCompras._DescripcionError = "";
            this.txtCuentaArticuloSinCodificarCompras._DescripcionOpcional = null;
            this.txtCuentaArticuloSinCodificarCompras._EditMode = false;
            this.txtCuentaArticuloSinCodificarCompras._EsOpcionalConfigUser = false;
            this.txtCuentaArticuloSinCodificarCompras._Expandir = true;
            this.txtCuentaArticuloSinCodificarCompras._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaArticuloSinCodificarCompras._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaArticuloSinCodificarCompras._ListaTodosCodigos")));
            this.txtCuentaArticuloSinCodificarCompras._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaArticuloSinCodificarCompras._Mostrar_Mensaje = true;
            this.txtCuentaArticuloSinCodificarCompras._MostrarCif = false;
            this.txtCuentaArticuloSinCodificarCompras._PermitirConfigUser = true;
            this.txtCuentaArticuloSinCodificarCompras._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaArticuloSinCodificarCompras._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaArticuloSinCodificarCompras._UsuarioPermiteConfigUser = false;
            this.txtCuentaArticuloSinCodificarCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaArticuloSinCodificarCompras.Location = new System.Drawing.Point(258, 97);
            this.txtCuentaArticuloSinCodificarCompras.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaArticuloSinCodificarCompras.Name = "txtCuentaArticuloSinCodificarCompras";
            this.txtCuentaArticuloSinCodificarCompras.Size = new System.Drawing.Size(590, 25);
            this.txtCuentaArticuloSinCodificarCompras.TabIndex = 3;
            // 
            // ewlabel113
            // 
            this.ewlabel113._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel113.AutoSize = true;
            this.ewlabel113.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel113.Location = new System.Drawing.Point(10, 101);
            this.ewlabel113.Name = "ewlabel113";
            this.ewlabel113.Size = new System.Drawing.Size(208, 17);
            this.ewlabel113.TabIndex = 39;
            this.ewlabel113.Text = "Cuenta contable conceptos varios:";
            // 
            // txtTipoIvaArtSinCodificarCompras
            // 
            this.txtTipoIvaArtSinCodificarCompras._Alto_Despleg_Combo = ((short)(106));
            this.txtTipoIvaArtSinCodificarCompras._Ancho_Despleg_Combo = ((short)(197));
            this.txtTipoIvaArtSinCodificarCompras._AnchoCombo = 0;
            this.txtTipoIvaArtSinCodificarCompras._Autoload_Mante_FirstValue = false;
            this.txtTipoIvaArtSinCodificarCompras._Browser_Campo_Predet = "NOMBRE";
            this.txtTipoIvaArtSinCodificarCompras._Browser_Campos = "CODIGO, NOMBRE, IVA, CTA_IV_SOP, CTA_IV_REP";
            this.txtTipoIvaArtSinCodificarCompras._Browser_Clave = "CODIGO";
            this.txtTipoIvaArtSinCodificarCompras._Browser_Database = "GESTION";
            this.txtTipoIvaArtSinCodificarCompras._Browser_Tabla = "TIPO_IVA";
            this.txtTipoIvaArtSinCodificarCompras._Browser_Titulos_Campos = "Código, Nombre,  % IVA, Cta. IVA soportado, Cta. IVA repercutido ";
            this.txtTipoIvaArtSinCodificarCompras._CaracterAncho = ' ';
            this.txtTipoIvaArtSinCodificarCompras._Clave = "CODIGO";
            this.txtTipoIvaArtSinCodificarCompras._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoIvaArtSinCodificarCompras._ColumnasMultiLine")));
            this.txtTipoIvaArtSinCodificarCompras._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIvaArtSinCodificarCompras._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIvaArtSinCodificarCompras._Database = "GESTION";
            this.txtTipoIvaArtSinCodificarCompras._DesactivarRespuestasAutomaticas = false;
            this.txtTipoIvaArtSinCodificarCompras._DescripcionError = "";
            this.txtTipoIvaArtSinCodificarCompras._DescripcionOpcional = null;
            this.txtTipoIvaArtSinCodificarCompras._EditMode = false;
            this.txtTipoIvaArtSinCodificarCompras._EsOpcionalConfigUser = false;
            this.txtTipoIvaArtSinCodificarCompras._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIvaArtSinCodificarCompras._Len = 2;
            this.txtTipoIvaArtSinCodificarCompras._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIvaArtSinCodificarCompras._ListaTodosCodigos")));
            this.txtTipoIvaArtSinCodificarCompras._Mante = "TIPO_IVA";
            this.txtTipoIvaArtSinCodificarCompras._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIvaArtSinCodificarCompras._Mostrar_Mensaje = true;
            this.txtTipoIvaArtSinCodificarCompras._MostrarBotonesAdicionales = true;
            this.txtTipoIvaArtSinCodificarCompras._Nombre = "NOMBRE";
            this.txtTipoIvaArtSinCodificarCompras._PermitirConfigUser = true;
            this.txtTipoIvaArtSinCodificarCompras._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIvaArtSinCodificarCompras._Relleno = '0';
            this.txtTipoIvaArtSinCodificarCompras._Tabla = "TIPO_IVA";
            this.txtTipoIvaArtSinCodificarCompras._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIvaArtSinCodificarCompras._TooltipParaTextBox = null;
            this.txtTipoIvaArtSinCodificarCompras._UsuarioPermiteConfigUser = false;
            this.txtTipoIvaArtSinCodificarCompras._Valor_Vacio = true;
            this.txtTipoIvaArtSinCodificarCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIvaArtSinCodificarCompras.Location = new System.Drawing.Point(258, 67);
            this.txtTipoIvaArtSinCodificarCompras.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIvaArtSinCodificarCompras.Name = "txtTipoIvaArtSinCodificarCompras";
            this.txtTipoIvaArtSinCodificarCompras.Size = new System.Drawing.Size(590, 25);
            this.txtTipoIvaArtSinCodificarCompras.TabIndex = 2;
            // 
            // ewLabelTipoArticuloSinCod
            // 
            this.ewLabelTipoArticuloSinCod._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTipoArticuloSinCod.AutoSize = true;
            this.ewLabelTipoArticuloSinCod.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTipoArticuloSinCod.Location = new System.Drawing.Point(10, 70);
            this.ewLabelTipoArticuloSinCod.Name = "ewLabelTipoArticuloSinCod";
            this.ewLabelTipoArticuloSinCod.Size = new System.Drawing.Size(197, 17);
            this.ewLabelTipoArticuloSinCod.TabIndex = 37;
            this.ewLabelTipoArticuloSinCod.Text = "Tipo de {0} de conceptos varios:";
            // 
            // txtTipoIvaPortesCompras
            // 
            this.txtTipoIvaPortesCompras._Alto_Despleg_Combo = ((short)(106));
            this.txtTipoIvaPortesCompras._Ancho_Despleg_Combo = ((short)(197));
            this.txtTipoIvaPortesCompras._AnchoCombo = 0;
            this.txtTipoIvaPortesCompras._Autoload_Mante_FirstValue = false;
            this.txtTipoIvaPortesCompras._Browser_Campo_Predet = "NOMBRE";
            this.txtTipoIvaPortesCompras._Browser_Campos = "CODIGO, NOMBRE, IVA, CTA_IV_SOP, CTA_IV_REP";
            this.txtTipoIvaPortesCompras._Browser_Clave = "CODIGO";
            this.txtTipoIvaPortesCompras._Browser_Database = "GESTION";
            this.txtTipoIvaPortesCompras._Browser_Tabla = "TIPO_IVA";
            this.txtTipoIvaPortesCompras._Browser_Titulos_Campos = "Código, Nombre,  % IVA, Cta. IVA soportado, Cta. IVA repercutido ";
            this.txtTipoIvaPortesCompras._CaracterAncho = ' ';
            this.txtTipoIvaPortesCompras._Clave = "CODIGO";
            this.txtTipoIvaPortesCompras._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoIvaPortesCompras._ColumnasMultiLine")));
            this.txtTipoIvaPortesCompras._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIvaPortesCompras._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIvaPortesCompras._Database = "GESTION";
            this.txtTipoIvaPortesCompras._DesactivarRespuestasAutomaticas = false;
            this.txtTipoIvaPortesCompras._DescripcionError = "";
            this.txtTipoIvaPortesCompras._DescripcionOpcional = null;
            this.txtTipoIvaPortesCompras._EditMode = false;
            this.txtTipoIvaPortesCompras._EsOpcionalConfigUser = false;
            this.txtTipoIvaPortesCompras._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIvaPortesCompras._Len = 2;
            this.txtTipoIvaPortesCompras._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIvaPortesCompras._ListaTodosCodigos")));
            this.txtTipoIvaPortesCompras._Mante = "TIPO_IVA";
            this.txtTipoIvaPortesCompras._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIvaPortesCompras._Mostrar_Mensaje = true;
            this.txtTipoIvaPortesCompras._MostrarBotonesAdicionales = true;
            this.txtTipoIvaPortesCompras._Nombre = "NOMBRE";
            this.txtTipoIvaPortesCompras._PermitirConfigUser = true;
            this.txtTipoIvaPortesCompras._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIvaPortesCompras._Relleno = '0';
            this.txtTipoIvaPortesCompras._Tabla = "TIPO_IVA";
            this.txtTipoIvaPortesCompras._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIvaPortesCompras._TooltipParaTextBox = null;
            this.txtTipoIvaPortesCompras._UsuarioPermiteConfigUser = false;
            this.txtTipoIvaPortesCompras._Valor_Vacio = true;
            this.txtTipoIvaPortesCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIvaPortesCompras.Location = new System.Drawing.Point(258, 37);
            this.txtTipoIvaPortesCompras.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIvaPortesCompras.Name = "txtTipoIvaPortesCompras";
            this.txtTipoIvaPortesCompras.Size = new System.Drawing.Size(590, 25);
            this.txtTipoIvaPortesCompras.TabIndex = 1;
            // 
            // ewLabelTipoPortesCompras
            // 
            this.ewLabelTipoPortesCompras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTipoPortesCompras.AutoSize = true;
            this.ewLabelTipoPortesCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTipoPortesCompras.Location = new System.Drawing.Point(10, 40);
            this.ewLabelTipoPortesCompras.Name = "ewLabelTipoPortesCompras";
            this.ewLabelTipoPortesCompras.Size = new System.Drawing.Size(117, 17);
            this.ewLabelTipoPortesCompras.TabIndex = 35;
            this.ewLabelTipoPortesCompras.Text = "Tipo de {0} portes:";
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.AllowDrop = true;
            this.ewPanelTituloOpciones._Panel.AutoSize = true;
            this.ewPanelTituloOpciones._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.chGeneradorPropuestasCompras);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.chAlbaranesCerradosCompras);
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.chTraspasarTodoCompras);
            this.ewPanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloOpciones._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(858, 134);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(19, 163);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(858, 134);
            this.ewPanelTituloOpciones.TabIndex = 1;
            // 
            // chGeneradorPropuestasCompras
            // 
            this.chGeneradorPropuestasCompras._DescripcionError = "";
            this.chGeneradorPropuestasCompras._DescripcionOpcional = null;
            this.chGeneradorPropuestasCompras._EditMode = false;
            this.chGeneradorPropuestasCompras._EsOpcionalConfigUser = false;
            this.chGeneradorPropuestasCompras._GuardarEnSettings = false;
            this.chGeneradorPropuestasCompras._OpcionConfiguracion = "";
            this.chGeneradorPropuestasCompras._PermitirConfigUser = true;
            this.chGeneradorPropuestasCompras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chGeneradorPropuestasCompras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chGeneradorPropuestasCompras._UsuarioPermiteConfigUser = false;
            this.chGeneradorPropuestasCompras.AutoSize = true;
            this.chGeneradorPropuestasCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chGeneradorPropuestasCompras.Location = new System.Drawing.Point(12, 100);
            this.chGeneradorPropuestasCompras.Name = "chGeneradorPropuestasCompras";
            this.chGeneradorPropuestasCompras.Size = new System.Drawing.Size(229, 21);
            this.chGeneradorPropuestasCompras.TabIndex = 7;
            this.chGeneradorPropuestasCompras.Text = "Generador de pedidos de compra";
            this.chGeneradorPropuestasCompras.UseVisualStyleBackColor = true;
            // 
            // chAlbaranesCerradosCompras
            // 
            this.chAlbaranesCerradosCompras._DescripcionError = "";
            this.chAlbaranesCerradosCompras._DescripcionOpcional = null;
            this.chAlbaranesCerradosCompras._EditMode = false;
            this.chAlbaranesCerradosCompras._EsOpcionalConfigUser = false;
            this.chAlbaranesCerradosCompras._GuardarEnSettings = false;
            this.chAlbaranesCerradosCompras._OpcionConfiguracion = "";
            this.chAlbaranesCerradosCompras._PermitirConfigUser = true;
            this.chAlbaranesCerradosCompras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAlbaranesCerradosCompras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAlbaranesCerradosCompras._UsuarioPermiteConfigUser = false;
            this.chAlbaranesCerradosCompras.AutoSize = true;
            this.chAlbaranesCerradosCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAlbaranesCerradosCompras.Location = new System.Drawing.Point(12, 70);
            this.chAlbaranesCerradosCompras.Name = "chAlbaranesCerradosCompras";
            this.chAlbaranesCerradosCompras.Size = new System.Drawing.Size(206, 21);
            this.chAlbaranesCerradosCompras.TabIndex = 6;
            this.chAlbaranesCerradosCompras.Text = "Control de albaranes cerrados";
            this.chAlbaranesCerradosCompras.UseVisualStyleBackColor = true;
            // 
            // chTraspasarTodoCompras
            // 
            this.chTraspasarTodoCompras._DescripcionError = "";
            this.chTraspasarTodoCompras._DescripcionOpcional = null;
            this.chTraspasarTodoCompras._EditMode = false;
            this.chTraspasarTodoCompras._EsOpcionalConfigUser = false;
            this.chTraspasarTodoCompras._GuardarEnSettings = false;
            this.chTraspasarTodoCompras._OpcionConfiguracion = "";
            this.chTraspasarTodoCompras._PermitirConfigUser = true;
            this.chTraspasarTodoCompras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chTraspasarTodoCompras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chTraspasarTodoCompras._UsuarioPermiteConfigUser = false;
            this.chTraspasarTodoCompras.AutoSize = true;
            this.chTraspasarTodoCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chTraspasarTodoCompras.Location = new System.Drawing.Point(12, 40);
            this.chTraspasarTodoCompras.Name = "chTraspasarTodoCompras";
            this.chTraspasarTodoCompras.Size = new System.Drawing.Size(345, 21);
            this.chTraspasarTodoCompras.TabIndex = 5;
            this.chTraspasarTodoCompras.Text = "Marcar todas las líneas en el traspaso de documentos";
            this.chTraspasarTodoCompras.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloAutoFactura
            // 
            this.ewPanelTituloAutoFactura._Panel.Controls.Add(this.txtAutoFacturaCliente);
            this.ewPanelTituloAutoFactura._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTituloAutoFactura._Panel.Controls.Add(this.lblSerie);
            this.ewPanelTituloAutoFactura._Panel.Controls.Add(this.txtAutoFacturaSerie);
            this.ewPanelTituloAutoFactura._Panel.Controls.Add(this.chAutofacturaCrear);
            this.ewPanelTituloAutoFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAutoFactura._Panel.Name = "_Panel";
            this.ewPanelTituloAutoFactura._Panel.Size = new System.Drawing.Size(858, 84);
            this.ewPanelTituloAutoFactura._Panel.TabIndex = 1;
            this.ewPanelTituloAutoFactura._Titulo = "Emisión autofacturas";
            // 
            // ewPanelTituloAutoFactura
            // 
            this.ewPanelTituloAutoFactura.AllowDrop = true;
            this.ewPanelTituloAutoFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloAutoFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAutoFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAutoFactura.Location = new System.Drawing.Point(19, 297);
            this.ewPanelTituloAutoFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAutoFactura.Name = "ewPanelTituloAutoFactura";
            this.ewPanelTituloAutoFactura.Size = new System.Drawing.Size(858, 85);
            this.ewPanelTituloAutoFactura.TabIndex = 8;
            // 
            // txtAutoFacturaCliente
            // 
            this.txtAutoFacturaCliente._Alto_Despleg_Combo = ((short)(106));
            this.txtAutoFacturaCliente._Ancho_Despleg_Combo = ((short)(197));
            this.txtAutoFacturaCliente._AnchoCombo = 0;
            this.txtAutoFacturaCliente._Autoload_Mante_FirstValue = false;
            this.txtAutoFacturaCliente._CaracterAncho = ' ';
            this.txtAutoFacturaCliente._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAutoFacturaCliente._ColumnasMultiLine")));
            this.txtAutoFacturaCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAutoFacturaCliente._CrearManteSiCodigoNoExiste = true;
            this.txtAutoFacturaCliente._DesactivarRespuestasAutomaticas = false;
            this.txtAutoFacturaCliente._DescripcionError = "";
            this.txtAutoFacturaCliente._DescripcionOpcional = null;
            this.txtAutoFacturaCliente._Documento = null;
            this.txtAutoFacturaCliente._EditMode = false;
            this.txtAutoFacturaCliente._EsOpcionalConfigUser = false;
            this.txtAutoFacturaCliente._Expandir = true;
            this.txtAutoFacturaCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAutoFacturaCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAutoFacturaCliente._ListaTodosCodigos")));
            this.txtAutoFacturaCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAutoFacturaCliente._Mostrar_Mensaje = true;
            this.txtAutoFacturaCliente._PermitirConfigUser = true;
            this.txtAutoFacturaCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAutoFacturaCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAutoFacturaCliente._UsuarioPermiteConfigUser = false;
            this.txtAutoFacturaCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAutoFacturaCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAutoFacturaCliente.Location = new System.Drawing.Point(760, 40);
            this.txtAutoFacturaCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtAutoFacturaCliente.Name = "txtAutoFacturaCliente";
            this.txtAutoFacturaCliente.Size = new System.Drawing.Size(91, 25);
            this.txtAutoFacturaCliente.TabIndex = 44;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(468, 44);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(287, 17);
            this.ewlabel1.TabIndex = 43;
            this.ewlabel1.Text = "Cliente con datos de empresa para autofactura:";
            // 
            // lblSerie
            // 
            this.lblSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblSerie.AutoSize = true;
            this.lblSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblSerie.Location = new System.Drawing.Point(165, 45);
            this.lblSerie.Name = "lblSerie";
            this.lblSerie.Size = new System.Drawing.Size(40, 17);
            this.lblSerie.TabIndex = 42;
            this.lblSerie.Text = "Serie:";
            // 
            // txtAutoFacturaSerie
            // 
            this.txtAutoFacturaSerie._Alto_Despleg_Combo = ((short)(106));
            this.txtAutoFacturaSerie._Ancho_Despleg_Combo = ((short)(197));
            this.txtAutoFacturaSerie._AnchoCombo = 0;
            this.txtAutoFacturaSerie._Autoload_Mante_FirstValue = false;
            this.txtAutoFacturaSerie._CaracterAncho = ' ';
            this.txtAutoFacturaSerie._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAutoFacturaSerie._ColumnasMultiLine")));
            this.txtAutoFacturaSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAutoFacturaSerie._CrearManteSiCodigoNoExiste = true;
            this.txtAutoFacturaSerie._DesactivarRespuestasAutomaticas = false;
            this.txtAutoFacturaSerie._DescripcionError = "";
            this.txtAutoFacturaSerie._DescripcionOpcional = null;
            this.txtAutoFacturaSerie._EditMode = false;
            this.txtAutoFacturaSerie._EsOpcionalConfigUser = false;
            this.txtAutoFacturaSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAutoFacturaSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAutoFacturaSerie._ListaTodosCodigos")));
            this.txtAutoFacturaSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAutoFacturaSerie._Mostrar_Mensaje = true;
            this.txtAutoFacturaSerie._PermitirConfigUser = true;
            this.txtAutoFacturaSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAutoFacturaSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAutoFacturaSerie._UsuarioPermiteConfigUser = false;
            this.txtAutoFacturaSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAutoFacturaSerie.Location = new System.Drawing.Point(214, 40);
            this.txtAutoFacturaSerie.Margin = new System.Windows.Forms.Padding(2);
            this.txtAutoFacturaSerie.Name = "txtAutoFacturaSerie";
            this.txtAutoFacturaSerie.Size = new System.Drawing.Size(215, 25);
            this.txtAutoFacturaSerie.TabIndex = 9;
            // 
            // chAutofacturaCrear
            // 
            this.chAutofacturaCrear._DescripcionError = "";
            this.chAutofacturaCrear._DescripcionOpcional = null;
            this.chAutofacturaCrear._EditMode = false;
            this.chAutofacturaCrear._EsOpcionalConfigUser = false;
            this.chAutofacturaCrear._GuardarEnSettings = false;
            this.chAutofacturaCrear._OpcionConfiguracion = "";
            this.chAutofacturaCrear._PermitirConfigUser = true;
            this.chAutofacturaCrear._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chAutofacturaCrear._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chAutofacturaCrear._UsuarioPermiteConfigUser = false;
            this.chAutofacturaCrear.AutoSize = true;
            this.chAutofacturaCrear.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chAutofacturaCrear.Location = new System.Drawing.Point(13, 44);
            this.chAutofacturaCrear.Name = "chAutofacturaCrear";
            this.chAutofacturaCrear.Size = new System.Drawing.Size(135, 21);
            this.chAutofacturaCrear.TabIndex = 8;
            this.chAutofacturaCrear.Text = "Crear autofacturas";
            this.chAutofacturaCrear.UseVisualStyleBackColor = true;
            // 
            // EmpresaPaginaDocumentosCompras
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelDocCompras);
            this.Name = "EmpresaPaginaDocumentosCompras";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(902, 422);
            this.ewpanelDocCompras.ResumeLayout(false);
            this.ewTableLayoutDocumentosCompras.ResumeLayout(false);
            this.ewPanelTitulo11._Panel.ResumeLayout(false);
            this.ewPanelTitulo11._Panel.PerformLayout();
            this.ewPanelTitulo11.ResumeLayout(false);
            this.ewPanelTitulo11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewColumnasDtoCompras)).EndInit();
            this.ewPanelTituloOpciones._Panel.ResumeLayout(false);
            this.ewPanelTituloOpciones._Panel.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelTituloOpciones.PerformLayout();
            this.ewPanelTituloAutoFactura._Panel.ResumeLayout(false);
            this.ewPanelTituloAutoFactura._Panel.PerformLayout();
            this.ewPanelTituloAutoFactura.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelDocCompras;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutDocumentosCompras;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo11;
        private brinoria.objetos.ewnumericupdown ewColumnasDtoCompras;
        private brinoria.objetos.ewlabel ewlabel116;
        private brinoria.txtbox.UserControls.txtCuenta txtCuentaArticuloSinCodificarCompras;
        private brinoria.objetos.ewlabel ewlabel113;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIvaArtSinCodificarCompras;
        private brinoria.objetos.ewlabel ewLabelTipoArticuloSinCod;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIvaPortesCompras;
        private brinoria.objetos.ewlabel ewLabelTipoPortesCompras;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewcheckbox chGeneradorPropuestasCompras;
        private brinoria.objetos.ewcheckbox chAlbaranesCerradosCompras;
        private brinoria.objetos.ewcheckbox chTraspasarTodoCompras;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloAutoFactura;
        private objetos.ewcheckbox chAutofacturaCrear;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel lblSerie;
        private brinoria.txtbox.txtSerieAutoFacturaCompras txtAutoFacturaSerie;
        private txtbox.UserControls.txtCliente txtAutoFacturaCliente;
    }
}
