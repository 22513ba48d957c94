namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaDocumentosGeneral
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EmpresaPaginaDocumentosGeneral));
            this.ewpanelContadores = new brinoria.objetos.ewpanel();
            this.ewTableLayoutDocumentosGeneral = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloValDefecto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutValDefecto = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelDocGeneralIdiomaDefecto = new brinoria.objetos.ewpanel();
            this.ewlabel55 = new brinoria.objetos.ewlabel();
            this.txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            this.ewPanelDocGeneralIva = new brinoria.objetos.ewpanel();
            this.lblIVApredefinido = new brinoria.objetos.ewlabel();
            this.txtTipoIVApredefinido = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewPanelDocGeneralGastosAdi = new brinoria.objetos.ewpanel();
            this.ewlabel97 = new brinoria.objetos.ewlabel();
            this.txtArancel = new brinoria.txtbox.UserControls.txtGastoAdicional();
            this.ewPanelDocGeneralOperario = new brinoria.objetos.ewpanel();
            this.ewlabel21 = new brinoria.objetos.ewlabel();
            this.txtOperarioDefecto = new brinoria.txtbox.UserControls.txtOperario();
            this.ewPanelDocGeneralRuta = new brinoria.objetos.ewpanel();
            this.ewlabel51 = new brinoria.objetos.ewlabel();
            this.txtRutaExp = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewPanelTituloDocOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanelOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelDocGeneralOpcionesParaDef = new brinoria.objetos.ewpanel();
            this.ckPararDefinicion = new brinoria.objetos.ewcheckbox();
            this.ewPanelDocGeneralOpcionesPesoCajas = new brinoria.objetos.ewpanel();
            this.ckPresentarPeso = new brinoria.objetos.ewcheckbox();
            this.ckTrabajaCajas = new brinoria.objetos.ewcheckbox();
            this.ckModificarUnidadesCajas = new brinoria.objetos.ewcheckbox();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtEnvases = new brinoria.txtbox.UserControls.txtFamilia();
            this.ewPanelDocGeneralOpcionesObras = new brinoria.objetos.ewpanel();
            this.ckTrabajarObras = new brinoria.objetos.ewcheckbox();
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs = new brinoria.objetos.ewpanel();
            this.ckCamposAdicionalesDocumentos = new brinoria.objetos.ewcheckbox();
            this.ckCamposAdicionales = new brinoria.objetos.ewcheckbox();
            this.ewPanelDocGeneralOpcionesUniDef = new brinoria.objetos.ewpanel();
            this.ckInformarUnidadesDefecto = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloArticulos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelArticulos = new brinoria.objetos.ewpanel();
            this.ewlabel59 = new brinoria.objetos.ewlabel();
            this.txtPrefiArti = new brinoria.objetos.ewtextbox();
            this.ewlabel57 = new brinoria.objetos.ewlabel();
            this.spContaArti = new brinoria.objetos.ewnumericupdown();
            this.ewpanelContadores.SuspendLayout();
            this.ewTableLayoutDocumentosGeneral.SuspendLayout();
            this.ewPanelTituloValDefecto.SuspendLayout();
            this.ewFlowLayoutValDefecto.SuspendLayout();
            this.ewPanelDocGeneralIdiomaDefecto.SuspendLayout();
            this.ewPanelDocGeneralIva.SuspendLayout();
            this.ewPanelDocGeneralGastosAdi.SuspendLayout();
            this.ewPanelDocGeneralOperario.SuspendLayout();
            this.ewPanelDocGeneralRuta.SuspendLayout();
            this.ewPanelTituloDocOpciones.SuspendLayout();
            this.ewFlowLayoutPanelOpciones.SuspendLayout();
            this.ewPanelDocGeneralOpcionesParaDef.SuspendLayout();
            this.ewPanelDocGeneralOpcionesPesoCajas.SuspendLayout();
            this.ewPanelDocGeneralOpcionesObras.SuspendLayout();
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.SuspendLayout();
            this.ewPanelDocGeneralOpcionesUniDef.SuspendLayout();
            this.ewPanelTituloArticulos.SuspendLayout();
            this.ewpanelArticulos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spContaArti)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelContadores
            // 
            this.ewpanelContadores.Controls.Add(this.ewTableLayoutDocumentosGeneral);
            this.ewpanelContadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelContadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContadores.Location = new System.Drawing.Point(3, 3);
            this.ewpanelContadores.Name = "ewpanelContadores";
            this.ewpanelContadores.Size = new System.Drawing.Size(955, 460);
            this.ewpanelContadores.TabIndex = 0;
            // 
            // ewTableLayoutDocumentosGeneral
            // 
            this.ewTableLayoutDocumentosGeneral.ColumnCount = 1;
            this.ewTableLayoutDocumentosGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTableLayoutDocumentosGeneral.Controls.Add(this.ewPanelTituloValDefecto, 0, 0);
            this.ewTableLayoutDocumentosGeneral.Controls.Add(this.ewFlowLayoutValDefecto, 0, 1);
            this.ewTableLayoutDocumentosGeneral.Controls.Add(this.ewPanelTituloDocOpciones, 0, 2);
            this.ewTableLayoutDocumentosGeneral.Controls.Add(this.ewFlowLayoutPanelOpciones, 0, 3);
            this.ewTableLayoutDocumentosGeneral.Controls.Add(this.ewPanelTituloArticulos, 0, 4);
            this.ewTableLayoutDocumentosGeneral.Controls.Add(this.ewpanelArticulos, 0, 5);
            this.ewTableLayoutDocumentosGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTableLayoutDocumentosGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTableLayoutDocumentosGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewTableLayoutDocumentosGeneral.Name = "ewTableLayoutDocumentosGeneral";
            this.ewTableLayoutDocumentosGeneral.Padding = new System.Windows.Forms.Padding(19, 0, 19, 0);
            this.ewTableLayoutDocumentosGeneral.RowCount = 6;
            this.ewTableLayoutDocumentosGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTableLayoutDocumentosGeneral.Size = new System.Drawing.Size(955, 460);
            this.ewTableLayoutDocumentosGeneral.TabIndex = 11;
            // 
            // ewPanelTituloValDefecto
            // 
            // 
            // ewPanelTituloValDefecto._Panel
            // 
            this.ewPanelTituloValDefecto._Panel.AllowDrop = true;
            this.ewPanelTituloValDefecto._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloValDefecto._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloValDefecto._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloValDefecto._Panel.Name = "_Panel";
            this.ewPanelTituloValDefecto._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.ewPanelTituloValDefecto._Panel.Size = new System.Drawing.Size(917, 18);
            this.ewPanelTituloValDefecto._Panel.TabIndex = 1;
            this.ewPanelTituloValDefecto._Titulo = "Valores por defecto";
            this.ewPanelTituloValDefecto.AllowDrop = true;
            this.ewPanelTituloValDefecto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloValDefecto.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloValDefecto.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloValDefecto.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTituloValDefecto.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloValDefecto.Name = "ewPanelTituloValDefecto";
            this.ewPanelTituloValDefecto.Size = new System.Drawing.Size(917, 26);
            this.ewPanelTituloValDefecto.TabIndex = 0;
            // 
            // ewFlowLayoutValDefecto
            // 
            this.ewFlowLayoutValDefecto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutValDefecto.Controls.Add(this.ewPanelDocGeneralIdiomaDefecto);
            this.ewFlowLayoutValDefecto.Controls.Add(this.ewPanelDocGeneralIva);
            this.ewFlowLayoutValDefecto.Controls.Add(this.ewPanelDocGeneralGastosAdi);
            this.ewFlowLayoutValDefecto.Controls.Add(this.ewPanelDocGeneralOperario);
            this.ewFlowLayoutValDefecto.Controls.Add(this.ewPanelDocGeneralRuta);
            this.ewFlowLayoutValDefecto.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutValDefecto.Location = new System.Drawing.Point(19, 26);
            this.ewFlowLayoutValDefecto.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutValDefecto.Name = "ewFlowLayoutValDefecto";
            this.ewFlowLayoutValDefecto.Size = new System.Drawing.Size(902, 163);
            this.ewFlowLayoutValDefecto.TabIndex = 0;
            this.ewFlowLayoutValDefecto.TabStop = true;
            // 
            // ewPanelDocGeneralIdiomaDefecto
            // 
            this.ewPanelDocGeneralIdiomaDefecto.AutoSize = true;
            this.ewPanelDocGeneralIdiomaDefecto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralIdiomaDefecto.Controls.Add(this.ewlabel55);
            this.ewPanelDocGeneralIdiomaDefecto.Controls.Add(this.txtIdioma);
            this.ewPanelDocGeneralIdiomaDefecto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralIdiomaDefecto.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDocGeneralIdiomaDefecto.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralIdiomaDefecto.Name = "ewPanelDocGeneralIdiomaDefecto";
            this.ewPanelDocGeneralIdiomaDefecto.Size = new System.Drawing.Size(636, 30);
            this.ewPanelDocGeneralIdiomaDefecto.TabIndex = 0;
            this.ewPanelDocGeneralIdiomaDefecto.TabStop = true;
            // 
            // ewlabel55
            // 
            this.ewlabel55._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel55.AutoSize = true;
            this.ewlabel55.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel55.Location = new System.Drawing.Point(8, 7);
            this.ewlabel55.Name = "ewlabel55";
            this.ewlabel55.Size = new System.Drawing.Size(146, 17);
            this.ewlabel55.TabIndex = 0;
            this.ewlabel55.Text = "Idioma de documentos:";
            // 
            // txtIdioma
            // 
            this.txtIdioma._Alto_Despleg_Combo = 106;
            this.txtIdioma._Ancho_Despleg_Combo = 197;
            this.txtIdioma._AnchoCombo = 0;
            this.txtIdioma._Autoload_Mante_FirstValue = false;
            this.txtIdioma._Browser_Campo_Predet = "nombre";
            this.txtIdioma._Browser_Campos = "codigo, nombre";
            this.txtIdioma._Browser_Clave = "CODIGO";
            this.txtIdioma._Browser_Condicion = "empresa = \'\'";
            this.txtIdioma._Browser_Database = "gestion";
            this.txtIdioma._Browser_Tabla = "idioma";
            this.txtIdioma._Browser_Titulo = "Listado de idiomas";
            this.txtIdioma._Browser_Titulos_Campos = "Código, Nombre";
            this.txtIdioma._CaracterAncho = ' ';
            this.txtIdioma._Clave = "codigo";
            this.txtIdioma._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtIdioma._ColumnasMultiLine")));
            this.txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIdioma._CrearManteSiCodigoNoExiste = true;
            this.txtIdioma._Database = "gestion";
            this.txtIdioma._DescripcionError = "";
            this.txtIdioma._DescripcionOpcional = null;
            this.txtIdioma._EditMode = false;
            this.txtIdioma._EsOpcionalConfigUser = false;
            this.txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma._Len = 3;
            this.txtIdioma._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIdioma._ListaTodosCodigos")));
            this.txtIdioma._Mante = "idioma";
            this.txtIdioma._Mensaje_No_Existe = "El código del idioma no existe";
            this.txtIdioma._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIdioma._Mostrar_Mensaje = true;
            this.txtIdioma._Nombre = "nombre";
            this.txtIdioma._PermitirConfigUser = true;
            this.txtIdioma._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIdioma._Relleno = '0';
            this.txtIdioma._Tabla = "idioma";
            this.txtIdioma._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtIdioma._UsuarioPermiteConfigUser = false;
            this.txtIdioma._Valor_Vacio = true;
            this.txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIdioma.Location = new System.Drawing.Point(241, 3);
            this.txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            this.txtIdioma.Name = "txtIdioma";
            this.txtIdioma.Size = new System.Drawing.Size(393, 25);
            this.txtIdioma.TabIndex = 1;
            // 
            // ewPanelDocGeneralIva
            // 
            this.ewPanelDocGeneralIva.AutoSize = true;
            this.ewPanelDocGeneralIva.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralIva.Controls.Add(this.lblIVApredefinido);
            this.ewPanelDocGeneralIva.Controls.Add(this.txtTipoIVApredefinido);
            this.ewPanelDocGeneralIva.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralIva.Location = new System.Drawing.Point(0, 30);
            this.ewPanelDocGeneralIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralIva.Name = "ewPanelDocGeneralIva";
            this.ewPanelDocGeneralIva.Size = new System.Drawing.Size(636, 30);
            this.ewPanelDocGeneralIva.TabIndex = 1;
            this.ewPanelDocGeneralIva.TabStop = true;
            // 
            // lblIVApredefinido
            // 
            this.lblIVApredefinido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblIVApredefinido.AutoSize = true;
            this.lblIVApredefinido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblIVApredefinido.Location = new System.Drawing.Point(8, 7);
            this.lblIVApredefinido.Name = "lblIVApredefinido";
            this.lblIVApredefinido.Size = new System.Drawing.Size(75, 17);
            this.lblIVApredefinido.TabIndex = 2;
            this.lblIVApredefinido.Text = "Tipo de {0}:";
            // 
            // txtTipoIVApredefinido
            // 
            this.txtTipoIVApredefinido._Alto_Despleg_Combo = 106;
            this.txtTipoIVApredefinido._Ancho_Despleg_Combo = 197;
            this.txtTipoIVApredefinido._AnchoCombo = 0;
            this.txtTipoIVApredefinido._Autoload_Mante_FirstValue = false;
            this.txtTipoIVApredefinido._Browser_Campo_Predet = "NOMBRE";
            this.txtTipoIVApredefinido._Browser_Campos = "CODIGO, NOMBRE, IVA, CTA_IV_SOP, CTA_IV_REP";
            this.txtTipoIVApredefinido._Browser_Clave = "CODIGO";
            this.txtTipoIVApredefinido._Browser_Database = "GESTION";
            this.txtTipoIVApredefinido._Browser_Tabla = "TIPO_IVA";
            this.txtTipoIVApredefinido._Browser_Titulos_Campos = "Código, Nombre,  % IVA, Cta. IVA soportado, Cta. IVA repercutido ";
            this.txtTipoIVApredefinido._CaracterAncho = ' ';
            this.txtTipoIVApredefinido._Clave = "CODIGO";
            this.txtTipoIVApredefinido._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoIVApredefinido._ColumnasMultiLine")));
            this.txtTipoIVApredefinido._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIVApredefinido._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIVApredefinido._Database = "GESTION";
            this.txtTipoIVApredefinido._DescripcionError = "";
            this.txtTipoIVApredefinido._DescripcionOpcional = null;
            this.txtTipoIVApredefinido._EditMode = false;
            this.txtTipoIVApredefinido._EsOpcionalConfigUser = false;
            this.txtTipoIVApredefinido._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIVApredefinido._Len = 2;
            this.txtTipoIVApredefinido._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIVApredefinido._ListaTodosCodigos")));
            this.txtTipoIVApredefinido._Mante = "TIPO_IVA";
            this.txtTipoIVApredefinido._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIVApredefinido._Mostrar_Mensaje = true;
            this.txtTipoIVApredefinido._MostrarBotonesAdicionales = true;
            this.txtTipoIVApredefinido._Nombre = "NOMBRE";
            this.txtTipoIVApredefinido._PermitirConfigUser = true;
            this.txtTipoIVApredefinido._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIVApredefinido._Relleno = '0';
            this.txtTipoIVApredefinido._Tabla = "TIPO_IVA";
            this.txtTipoIVApredefinido._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIVApredefinido._TooltipParaTextBox = "El tipo de IVA introducido prevalecerá sobre cualquier otro indicado en el programa. En caso de desear personalizar el tipo de IVA por cliente o artículo, este campo debe dejarse vacío.";
            this.txtTipoIVApredefinido._UsuarioPermiteConfigUser = false;
            this.txtTipoIVApredefinido._Valor_Vacio = true;
            this.txtTipoIVApredefinido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIVApredefinido.Location = new System.Drawing.Point(241, 3);
            this.txtTipoIVApredefinido.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIVApredefinido.Name = "txtTipoIVApredefinido";
            this.txtTipoIVApredefinido.Size = new System.Drawing.Size(393, 25);
            this.txtTipoIVApredefinido.TabIndex = 2;
            // 
            // ewPanelDocGeneralGastosAdi
            // 
            this.ewPanelDocGeneralGastosAdi.AutoSize = true;
            this.ewPanelDocGeneralGastosAdi.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralGastosAdi.Controls.Add(this.ewlabel97);
            this.ewPanelDocGeneralGastosAdi.Controls.Add(this.txtArancel);
            this.ewPanelDocGeneralGastosAdi.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralGastosAdi.Location = new System.Drawing.Point(0, 60);
            this.ewPanelDocGeneralGastosAdi.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralGastosAdi.Name = "ewPanelDocGeneralGastosAdi";
            this.ewPanelDocGeneralGastosAdi.Size = new System.Drawing.Size(636, 30);
            this.ewPanelDocGeneralGastosAdi.TabIndex = 2;
            this.ewPanelDocGeneralGastosAdi.TabStop = true;
            // 
            // ewlabel97
            // 
            this.ewlabel97._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel97.AutoSize = true;
            this.ewlabel97.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel97.Location = new System.Drawing.Point(8, 7);
            this.ewlabel97.Name = "ewlabel97";
            this.ewlabel97.Size = new System.Drawing.Size(189, 17);
            this.ewlabel97.TabIndex = 4;
            this.ewlabel97.Text = "Gastos adicionales - Aranceles:";
            // 
            // txtArancel
            // 
            this.txtArancel._Alto_Despleg_Combo = 106;
            this.txtArancel._Ancho_Despleg_Combo = 197;
            this.txtArancel._AnchoCombo = 0;
            this.txtArancel._Autoload_Mante_FirstValue = false;
            this.txtArancel._CaracterAncho = ' ';
            this.txtArancel._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtArancel._ColumnasMultiLine")));
            this.txtArancel._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArancel._CrearManteSiCodigoNoExiste = true;
            this.txtArancel._DescripcionError = "";
            this.txtArancel._DescripcionOpcional = null;
            this.txtArancel._EditMode = false;
            this.txtArancel._EsOpcionalConfigUser = false;
            this.txtArancel._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArancel._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArancel._ListaTodosCodigos")));
            this.txtArancel._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArancel._Mostrar_Mensaje = true;
            this.txtArancel._PermitirConfigUser = true;
            this.txtArancel._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArancel._Relleno = '0';
            this.txtArancel._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArancel._UsuarioPermiteConfigUser = false;
            this.txtArancel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtArancel.Location = new System.Drawing.Point(241, 3);
            this.txtArancel.Margin = new System.Windows.Forms.Padding(2);
            this.txtArancel.Name = "txtArancel";
            this.txtArancel.Size = new System.Drawing.Size(393, 25);
            this.txtArancel.TabIndex = 3;
            // 
            // ewPanelDocGeneralOperario
            // 
            this.ewPanelDocGeneralOperario.AutoSize = true;
            this.ewPanelDocGeneralOperario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralOperario.Controls.Add(this.ewlabel21);
            this.ewPanelDocGeneralOperario.Controls.Add(this.txtOperarioDefecto);
            this.ewPanelDocGeneralOperario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralOperario.Location = new System.Drawing.Point(0, 90);
            this.ewPanelDocGeneralOperario.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralOperario.Name = "ewPanelDocGeneralOperario";
            this.ewPanelDocGeneralOperario.Size = new System.Drawing.Size(636, 30);
            this.ewPanelDocGeneralOperario.TabIndex = 3;
            this.ewPanelDocGeneralOperario.TabStop = true;
            // 
            // ewlabel21
            // 
            this.ewlabel21._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel21.AutoSize = true;
            this.ewlabel21.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel21.Location = new System.Drawing.Point(8, 7);
            this.ewlabel21.Name = "ewlabel21";
            this.ewlabel21.Size = new System.Drawing.Size(137, 17);
            this.ewlabel21.TabIndex = 11;
            this.ewlabel21.Text = "Operario por defecto:";
            // 
            // txtOperarioDefecto
            // 
            this.txtOperarioDefecto._Alto_Despleg_Combo = 106;
            this.txtOperarioDefecto._Ancho_Despleg_Combo = 197;
            this.txtOperarioDefecto._AnchoCombo = 0;
            this.txtOperarioDefecto._Autoload_Mante_FirstValue = false;
            this.txtOperarioDefecto._CaracterAncho = ' ';
            this.txtOperarioDefecto._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtOperarioDefecto._ColumnasMultiLine")));
            this.txtOperarioDefecto._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperarioDefecto._CrearManteSiCodigoNoExiste = true;
            this.txtOperarioDefecto._DescripcionError = "";
            this.txtOperarioDefecto._DescripcionOpcional = null;
            this.txtOperarioDefecto._Documento = null;
            this.txtOperarioDefecto._EditMode = false;
            this.txtOperarioDefecto._EsOpcionalConfigUser = false;
            this.txtOperarioDefecto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperarioDefecto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperarioDefecto._ListaTodosCodigos")));
            this.txtOperarioDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperarioDefecto._Mostrar_Mensaje = true;
            this.txtOperarioDefecto._PermitirConfigUser = true;
            this.txtOperarioDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperarioDefecto._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperarioDefecto._UsuarioPermiteConfigUser = false;
            this.txtOperarioDefecto._ValidarClaveOperario = false;
            this.txtOperarioDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperarioDefecto.Location = new System.Drawing.Point(241, 3);
            this.txtOperarioDefecto.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperarioDefecto.Name = "txtOperarioDefecto";
            this.txtOperarioDefecto.Size = new System.Drawing.Size(393, 25);
            this.txtOperarioDefecto.TabIndex = 4;
            // 
            // ewPanelDocGeneralRuta
            // 
            this.ewPanelDocGeneralRuta.AutoSize = true;
            this.ewPanelDocGeneralRuta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralRuta.Controls.Add(this.ewlabel51);
            this.ewPanelDocGeneralRuta.Controls.Add(this.txtRutaExp);
            this.ewPanelDocGeneralRuta.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralRuta.Location = new System.Drawing.Point(0, 120);
            this.ewPanelDocGeneralRuta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralRuta.Name = "ewPanelDocGeneralRuta";
            this.ewPanelDocGeneralRuta.Size = new System.Drawing.Size(864, 32);
            this.ewPanelDocGeneralRuta.TabIndex = 4;
            this.ewPanelDocGeneralRuta.TabStop = true;
            // 
            // ewlabel51
            // 
            this.ewlabel51._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel51.AutoSize = true;
            this.ewlabel51.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel51.Location = new System.Drawing.Point(8, 7);
            this.ewlabel51.Name = "ewlabel51";
            this.ewlabel51.Size = new System.Drawing.Size(224, 17);
            this.ewlabel51.TabIndex = 7;
            this.ewlabel51.Text = "Ruta de exportación de documentos:";
            // 
            // txtRutaExp
            // 
            this.txtRutaExp._MaxLength = 225;
            this.txtRutaExp._Titulo = "Ruta de exportación para documentos PDF, WORD, EXCEL,...";
            this.txtRutaExp.AutoSize = true;
            this.txtRutaExp.Location = new System.Drawing.Point(238, 0);
            this.txtRutaExp.Margin = new System.Windows.Forms.Padding(0);
            this.txtRutaExp.Name = "txtRutaExp";
            this.txtRutaExp.Padding = new System.Windows.Forms.Padding(3);
            this.txtRutaExp.Size = new System.Drawing.Size(626, 32);
            this.txtRutaExp.TabIndex = 5;
            // 
            // ewPanelTituloDocOpciones
            // 
            // 
            // ewPanelTituloDocOpciones._Panel
            // 
            this.ewPanelTituloDocOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDocOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloDocOpciones._Panel.Size = new System.Drawing.Size(917, 18);
            this.ewPanelTituloDocOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloDocOpciones._Titulo = "Opciones";
            this.ewPanelTituloDocOpciones.AllowDrop = true;
            this.ewPanelTituloDocOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDocOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDocOpciones.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDocOpciones.Location = new System.Drawing.Point(19, 189);
            this.ewPanelTituloDocOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDocOpciones.Name = "ewPanelTituloDocOpciones";
            this.ewPanelTituloDocOpciones.Size = new System.Drawing.Size(917, 26);
            this.ewPanelTituloDocOpciones.TabIndex = 1;
            // 
            // ewFlowLayoutPanelOpciones
            // 
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewPanelDocGeneralOpcionesParaDef);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewPanelDocGeneralOpcionesPesoCajas);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewPanelDocGeneralOpcionesObras);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewPanelDocGeneralOpcionesCamposAdiManteDocs);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewPanelDocGeneralOpcionesUniDef);
            this.ewFlowLayoutPanelOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelOpciones.Location = new System.Drawing.Point(19, 215);
            this.ewFlowLayoutPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelOpciones.Name = "ewFlowLayoutPanelOpciones";
            this.ewFlowLayoutPanelOpciones.Size = new System.Drawing.Size(902, 158);
            this.ewFlowLayoutPanelOpciones.TabIndex = 1;
            this.ewFlowLayoutPanelOpciones.TabStop = true;
            // 
            // ewPanelDocGeneralOpcionesParaDef
            // 
            this.ewPanelDocGeneralOpcionesParaDef.AutoSize = true;
            this.ewPanelDocGeneralOpcionesParaDef.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralOpcionesParaDef.Controls.Add(this.ckPararDefinicion);
            this.ewPanelDocGeneralOpcionesParaDef.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralOpcionesParaDef.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDocGeneralOpcionesParaDef.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralOpcionesParaDef.Name = "ewPanelDocGeneralOpcionesParaDef";
            this.ewPanelDocGeneralOpcionesParaDef.Size = new System.Drawing.Size(204, 31);
            this.ewPanelDocGeneralOpcionesParaDef.TabIndex = 11;
            // 
            // ckPararDefinicion
            // 
            this.ckPararDefinicion._DescripcionError = "";
            this.ckPararDefinicion._DescripcionOpcional = null;
            this.ckPararDefinicion._EditMode = false;
            this.ckPararDefinicion._EsOpcionalConfigUser = false;
            this.ckPararDefinicion._GuardarEnSettings = false;
            this.ckPararDefinicion._OpcionConfiguracion = "";
            this.ckPararDefinicion._PermitirConfigUser = true;
            this.ckPararDefinicion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckPararDefinicion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckPararDefinicion._UsuarioPermiteConfigUser = false;
            this.ckPararDefinicion.AutoSize = true;
            this.ckPararDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckPararDefinicion.Location = new System.Drawing.Point(12, 7);
            this.ckPararDefinicion.Name = "ckPararDefinicion";
            this.ckPararDefinicion.Size = new System.Drawing.Size(189, 21);
            this.ckPararDefinicion.TabIndex = 1;
            this.ckPararDefinicion.Text = "Parar en columna definición";
            this.ckPararDefinicion.UseVisualStyleBackColor = true;
            // 
            // ewPanelDocGeneralOpcionesPesoCajas
            // 
            this.ewPanelDocGeneralOpcionesPesoCajas.AutoSize = true;
            this.ewPanelDocGeneralOpcionesPesoCajas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralOpcionesPesoCajas.Controls.Add(this.ckPresentarPeso);
            this.ewPanelDocGeneralOpcionesPesoCajas.Controls.Add(this.ckTrabajaCajas);
            this.ewPanelDocGeneralOpcionesPesoCajas.Controls.Add(this.ckModificarUnidadesCajas);
            this.ewPanelDocGeneralOpcionesPesoCajas.Controls.Add(this.ewlabel7);
            this.ewPanelDocGeneralOpcionesPesoCajas.Controls.Add(this.txtEnvases);
            this.ewPanelDocGeneralOpcionesPesoCajas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralOpcionesPesoCajas.Location = new System.Drawing.Point(0, 31);
            this.ewPanelDocGeneralOpcionesPesoCajas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralOpcionesPesoCajas.Name = "ewPanelDocGeneralOpcionesPesoCajas";
            this.ewPanelDocGeneralOpcionesPesoCajas.Size = new System.Drawing.Size(903, 32);
            this.ewPanelDocGeneralOpcionesPesoCajas.TabIndex = 11;
            // 
            // ckPresentarPeso
            // 
            this.ckPresentarPeso._DescripcionError = "";
            this.ckPresentarPeso._DescripcionOpcional = null;
            this.ckPresentarPeso._EditMode = false;
            this.ckPresentarPeso._EsOpcionalConfigUser = false;
            this.ckPresentarPeso._GuardarEnSettings = false;
            this.ckPresentarPeso._OpcionConfiguracion = "";
            this.ckPresentarPeso._PermitirConfigUser = true;
            this.ckPresentarPeso._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckPresentarPeso._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckPresentarPeso._UsuarioPermiteConfigUser = false;
            this.ckPresentarPeso.AutoSize = true;
            this.ckPresentarPeso.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ckPresentarPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckPresentarPeso.Location = new System.Drawing.Point(12, 7);
            this.ckPresentarPeso.Name = "ckPresentarPeso";
            this.ckPresentarPeso.Size = new System.Drawing.Size(133, 21);
            this.ckPresentarPeso.TabIndex = 2;
            this.ckPresentarPeso.Text = "Trabajar con peso";
            this.ckPresentarPeso.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ckPresentarPeso.UseVisualStyleBackColor = true;
            // 
            // ckTrabajaCajas
            // 
            this.ckTrabajaCajas._DescripcionError = "";
            this.ckTrabajaCajas._DescripcionOpcional = null;
            this.ckTrabajaCajas._EditMode = false;
            this.ckTrabajaCajas._EsOpcionalConfigUser = false;
            this.ckTrabajaCajas._GuardarEnSettings = false;
            this.ckTrabajaCajas._OpcionConfiguracion = "";
            this.ckTrabajaCajas._PermitirConfigUser = true;
            this.ckTrabajaCajas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckTrabajaCajas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckTrabajaCajas._UsuarioPermiteConfigUser = false;
            this.ckTrabajaCajas.AutoSize = true;
            this.ckTrabajaCajas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckTrabajaCajas.Location = new System.Drawing.Point(359, 7);
            this.ckTrabajaCajas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ckTrabajaCajas.Name = "ckTrabajaCajas";
            this.ckTrabajaCajas.Size = new System.Drawing.Size(133, 21);
            this.ckTrabajaCajas.TabIndex = 4;
            this.ckTrabajaCajas.Text = "Trabajar con cajas";
            this.ckTrabajaCajas.UseVisualStyleBackColor = true;
            // 
            // ckModificarUnidadesCajas
            // 
            this.ckModificarUnidadesCajas._DescripcionError = "";
            this.ckModificarUnidadesCajas._DescripcionOpcional = null;
            this.ckModificarUnidadesCajas._EditMode = false;
            this.ckModificarUnidadesCajas._EsOpcionalConfigUser = false;
            this.ckModificarUnidadesCajas._GuardarEnSettings = false;
            this.ckModificarUnidadesCajas._OpcionConfiguracion = "";
            this.ckModificarUnidadesCajas._PermitirConfigUser = true;
            this.ckModificarUnidadesCajas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckModificarUnidadesCajas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckModificarUnidadesCajas._UsuarioPermiteConfigUser = false;
            this.ckModificarUnidadesCajas.AutoSize = true;
            this.ckModificarUnidadesCajas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckModificarUnidadesCajas.Location = new System.Drawing.Point(709, 7);
            this.ckModificarUnidadesCajas.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ckModificarUnidadesCajas.Name = "ckModificarUnidadesCajas";
            this.ckModificarUnidadesCajas.Size = new System.Drawing.Size(191, 21);
            this.ckModificarUnidadesCajas.TabIndex = 5;
            this.ckModificarUnidadesCajas.Text = "Modificar unidades en cajas";
            this.ckModificarUnidadesCajas.UseVisualStyleBackColor = true;
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(536, 8);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(120, 17);
            this.ewlabel7.TabIndex = 6;
            this.ewlabel7.Text = "Familia de envases:";
            // 
            // txtEnvases
            // 
            this.txtEnvases._Alto_Despleg_Combo = 106;
            this.txtEnvases._Ancho_Despleg_Combo = 197;
            this.txtEnvases._AnchoCombo = 0;
            this.txtEnvases._Autoload_Mante_FirstValue = false;
            this.txtEnvases._CaracterAncho = ' ';
            this.txtEnvases._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtEnvases._ColumnasMultiLine")));
            this.txtEnvases._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEnvases._CrearManteSiCodigoNoExiste = true;
            this.txtEnvases._DescripcionError = "";
            this.txtEnvases._DescripcionOpcional = null;
            this.txtEnvases._EditMode = false;
            this.txtEnvases._EsOpcionalConfigUser = false;
            this.txtEnvases._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEnvases._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEnvases._ListaTodosCodigos")));
            this.txtEnvases._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtEnvases._Mostrar_Mensaje = true;
            this.txtEnvases._PermitirConfigUser = true;
            this.txtEnvases._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtEnvases._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtEnvases._UsuarioPermiteConfigUser = false;
            this.txtEnvases.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEnvases.Location = new System.Drawing.Point(666, 5);
            this.txtEnvases.Margin = new System.Windows.Forms.Padding(2);
            this.txtEnvases.Name = "txtEnvases";
            this.txtEnvases.Size = new System.Drawing.Size(224, 25);
            this.txtEnvases.TabIndex = 7;
            // 
            // ewPanelDocGeneralOpcionesObras
            // 
            this.ewPanelDocGeneralOpcionesObras.AutoSize = true;
            this.ewPanelDocGeneralOpcionesObras.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralOpcionesObras.Controls.Add(this.ckTrabajarObras);
            this.ewPanelDocGeneralOpcionesObras.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralOpcionesObras.Location = new System.Drawing.Point(0, 63);
            this.ewPanelDocGeneralOpcionesObras.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralOpcionesObras.Name = "ewPanelDocGeneralOpcionesObras";
            this.ewPanelDocGeneralOpcionesObras.Size = new System.Drawing.Size(134, 31);
            this.ewPanelDocGeneralOpcionesObras.TabIndex = 11;
            // 
            // ckTrabajarObras
            // 
            this.ckTrabajarObras._DescripcionError = "";
            this.ckTrabajarObras._DescripcionOpcional = null;
            this.ckTrabajarObras._EditMode = false;
            this.ckTrabajarObras._EsOpcionalConfigUser = false;
            this.ckTrabajarObras._GuardarEnSettings = false;
            this.ckTrabajarObras._OpcionConfiguracion = "";
            this.ckTrabajarObras._PermitirConfigUser = true;
            this.ckTrabajarObras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckTrabajarObras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckTrabajarObras._UsuarioPermiteConfigUser = false;
            this.ckTrabajarObras.AutoSize = true;
            this.ckTrabajarObras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckTrabajarObras.Location = new System.Drawing.Point(12, 7);
            this.ckTrabajarObras.Name = "ckTrabajarObras";
            this.ckTrabajarObras.Size = new System.Drawing.Size(119, 21);
            this.ckTrabajarObras.TabIndex = 6;
            this.ckTrabajarObras.Text = "Trabajar con {0}";
            this.ckTrabajarObras.UseVisualStyleBackColor = true;
            // 
            // ewPanelDocGeneralOpcionesCamposAdiManteDocs
            // 
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.AutoSize = true;
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.Controls.Add(this.ckCamposAdicionalesDocumentos);
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.Controls.Add(this.ckCamposAdicionales);
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.Location = new System.Drawing.Point(0, 94);
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.Name = "ewPanelDocGeneralOpcionesCamposAdiManteDocs";
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.Size = new System.Drawing.Size(675, 31);
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.TabIndex = 12;
            // 
            // ckCamposAdicionalesDocumentos
            // 
            this.ckCamposAdicionalesDocumentos._DescripcionError = "";
            this.ckCamposAdicionalesDocumentos._DescripcionOpcional = null;
            this.ckCamposAdicionalesDocumentos._EditMode = false;
            this.ckCamposAdicionalesDocumentos._EsOpcionalConfigUser = false;
            this.ckCamposAdicionalesDocumentos._GuardarEnSettings = false;
            this.ckCamposAdicionalesDocumentos._OpcionConfiguracion = "";
            this.ckCamposAdicionalesDocumentos._PermitirConfigUser = true;
            this.ckCamposAdicionalesDocumentos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckCamposAdicionalesDocumentos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckCamposAdicionalesDocumentos._UsuarioPermiteConfigUser = false;
            this.ckCamposAdicionalesDocumentos.AutoSize = true;
            this.ckCamposAdicionalesDocumentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckCamposAdicionalesDocumentos.Location = new System.Drawing.Point(359, 7);
            this.ckCamposAdicionalesDocumentos.Name = "ckCamposAdicionalesDocumentos";
            this.ckCamposAdicionalesDocumentos.Size = new System.Drawing.Size(313, 21);
            this.ckCamposAdicionalesDocumentos.TabIndex = 9;
            this.ckCamposAdicionalesDocumentos.Text = "Trabajar con campos adicionales en documentos";
            this.ckCamposAdicionalesDocumentos.UseVisualStyleBackColor = true;
            // 
            // ckCamposAdicionales
            // 
            this.ckCamposAdicionales._DescripcionError = "";
            this.ckCamposAdicionales._DescripcionOpcional = null;
            this.ckCamposAdicionales._EditMode = false;
            this.ckCamposAdicionales._EsOpcionalConfigUser = false;
            this.ckCamposAdicionales._GuardarEnSettings = false;
            this.ckCamposAdicionales._OpcionConfiguracion = "";
            this.ckCamposAdicionales._PermitirConfigUser = true;
            this.ckCamposAdicionales._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckCamposAdicionales._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckCamposAdicionales._UsuarioPermiteConfigUser = false;
            this.ckCamposAdicionales.AutoSize = true;
            this.ckCamposAdicionales.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ckCamposAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckCamposAdicionales.Location = new System.Drawing.Point(12, 7);
            this.ckCamposAdicionales.Name = "ckCamposAdicionales";
            this.ckCamposAdicionales.Size = new System.Drawing.Size(333, 21);
            this.ckCamposAdicionales.TabIndex = 7;
            this.ckCamposAdicionales.Text = "Trabajar con campos adicionales en mantenimientos";
            this.ckCamposAdicionales.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.ckCamposAdicionales.UseVisualStyleBackColor = true;
            // 
            // ewPanelDocGeneralOpcionesUniDef
            // 
            this.ewPanelDocGeneralOpcionesUniDef.AutoSize = true;
            this.ewPanelDocGeneralOpcionesUniDef.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelDocGeneralOpcionesUniDef.Controls.Add(this.ckInformarUnidadesDefecto);
            this.ewPanelDocGeneralOpcionesUniDef.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDocGeneralOpcionesUniDef.Location = new System.Drawing.Point(0, 125);
            this.ewPanelDocGeneralOpcionesUniDef.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDocGeneralOpcionesUniDef.Name = "ewPanelDocGeneralOpcionesUniDef";
            this.ewPanelDocGeneralOpcionesUniDef.Size = new System.Drawing.Size(570, 31);
            this.ewPanelDocGeneralOpcionesUniDef.TabIndex = 12;
            // 
            // ckInformarUnidadesDefecto
            // 
            this.ckInformarUnidadesDefecto._DescripcionError = "";
            this.ckInformarUnidadesDefecto._DescripcionOpcional = null;
            this.ckInformarUnidadesDefecto._EditMode = false;
            this.ckInformarUnidadesDefecto._EsOpcionalConfigUser = false;
            this.ckInformarUnidadesDefecto._GuardarEnSettings = false;
            this.ckInformarUnidadesDefecto._OpcionConfiguracion = "";
            this.ckInformarUnidadesDefecto._PermitirConfigUser = true;
            this.ckInformarUnidadesDefecto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ckInformarUnidadesDefecto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ckInformarUnidadesDefecto._UsuarioPermiteConfigUser = false;
            this.ckInformarUnidadesDefecto.AutoSize = true;
            this.ckInformarUnidadesDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckInformarUnidadesDefecto.Location = new System.Drawing.Point(12, 7);
            this.ckInformarUnidadesDefecto.Name = "ckInformarUnidadesDefecto";
            this.ckInformarUnidadesDefecto.Size = new System.Drawing.Size(555, 21);
            this.ckInformarUnidadesDefecto.TabIndex = 6;
            this.ckInformarUnidadesDefecto.Text = "Poner 1 unidad por defecto en la columna unidades/cajas (documentos ventas y compras)";
            this.ckInformarUnidadesDefecto.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloArticulos
            // 
            // 
            // ewPanelTituloArticulos._Panel
            // 
            this.ewPanelTituloArticulos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloArticulos._Panel.Name = "_Panel";
            this.ewPanelTituloArticulos._Panel.Size = new System.Drawing.Size(917, 18);
            this.ewPanelTituloArticulos._Panel.TabIndex = 3;
            this.ewPanelTituloArticulos._Titulo = "Artículos";
            this.ewPanelTituloArticulos.AllowDrop = true;
            this.ewPanelTituloArticulos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloArticulos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloArticulos.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloArticulos.Location = new System.Drawing.Point(19, 373);
            this.ewPanelTituloArticulos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloArticulos.Name = "ewPanelTituloArticulos";
            this.ewPanelTituloArticulos.Size = new System.Drawing.Size(917, 26);
            this.ewPanelTituloArticulos.TabIndex = 2;
            // 
            // ewpanelArticulos
            // 
            this.ewpanelArticulos.Controls.Add(this.ewlabel59);
            this.ewpanelArticulos.Controls.Add(this.txtPrefiArti);
            this.ewpanelArticulos.Controls.Add(this.ewlabel57);
            this.ewpanelArticulos.Controls.Add(this.spContaArti);
            this.ewpanelArticulos.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelArticulos.Location = new System.Drawing.Point(19, 399);
            this.ewpanelArticulos.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelArticulos.Name = "ewpanelArticulos";
            this.ewpanelArticulos.Size = new System.Drawing.Size(902, 41);
            this.ewpanelArticulos.TabIndex = 2;
            this.ewpanelArticulos.TabStop = true;
            // 
            // ewlabel59
            // 
            this.ewlabel59._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel59.AutoSize = true;
            this.ewlabel59.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel59.Location = new System.Drawing.Point(9, 8);
            this.ewlabel59.Name = "ewlabel59";
            this.ewlabel59.Size = new System.Drawing.Size(154, 17);
            this.ewlabel59.TabIndex = 7;
            this.ewlabel59.Text = "Prefijo creación artículos:";
            // 
            // txtPrefiArti
            // 
            this.txtPrefiArti._CanChangeStyle = false;
            this.txtPrefiArti._DescripcionError = "";
            this.txtPrefiArti._DescripcionOpcional = null;
            this.txtPrefiArti._EditMode = false;
            this.txtPrefiArti._ErrorValidation = false;
            this.txtPrefiArti._EsOpcionalConfigUser = false;
            this.txtPrefiArti._NoMostrarTecladoTactil = false;
            this.txtPrefiArti._PasswordChar = '\0';
            this.txtPrefiArti._PermitirConfigUser = true;
            this.txtPrefiArti._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.txtPrefiArti._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPrefiArti._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtPrefiArti._SoloNumeros = false;
            this.txtPrefiArti._Tactil_Teclat_Numeric = false;
            this.txtPrefiArti._Tooltip = "";
            this.txtPrefiArti._UsuarioPermiteConfigUser = false;
            this.txtPrefiArti.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPrefiArti.Location = new System.Drawing.Point(169, 4);
            this.txtPrefiArti.Name = "txtPrefiArti";
            this.txtPrefiArti.Size = new System.Drawing.Size(120, 24);
            this.txtPrefiArti.TabIndex = 6;
            // 
            // ewlabel57
            // 
            this.ewlabel57._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel57.AutoSize = true;
            this.ewlabel57.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel57.Location = new System.Drawing.Point(356, 8);
            this.ewlabel57.Name = "ewlabel57";
            this.ewlabel57.Size = new System.Drawing.Size(172, 17);
            this.ewlabel57.TabIndex = 5;
            this.ewlabel57.Text = "Contador creación artículos:";
            // 
            // spContaArti
            // 
            this.spContaArti._DescripcionError = "";
            this.spContaArti._DescripcionOpcional = null;
            this.spContaArti._EditMode = false;
            this.spContaArti._ErrorValidation = false;
            this.spContaArti._EsOpcionalConfigUser = false;
            this.spContaArti._PermitirConfigUser = true;
            this.spContaArti._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.spContaArti._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.spContaArti._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.spContaArti._ReadOnly = false;
            this.spContaArti._SelectOnEntry = false;
            this.spContaArti._Tooltip = "";
            this.spContaArti._UsuarioPermiteConfigUser = false;
            this.spContaArti.BackColor = System.Drawing.SystemColors.Window;
            this.spContaArti.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spContaArti.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spContaArti.Location = new System.Drawing.Point(539, 4);
            this.spContaArti.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spContaArti.Name = "spContaArti";
            this.spContaArti.Size = new System.Drawing.Size(120, 24);
            this.spContaArti.TabIndex = 7;
            this.spContaArti.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spContaArti.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // EmpresaPaginaDocumentosGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelContadores);
            this.Name = "EmpresaPaginaDocumentosGeneral";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(961, 466);
            this.ewpanelContadores.ResumeLayout(false);
            this.ewTableLayoutDocumentosGeneral.ResumeLayout(false);
            this.ewPanelTituloValDefecto.ResumeLayout(false);
            this.ewFlowLayoutValDefecto.ResumeLayout(false);
            this.ewFlowLayoutValDefecto.PerformLayout();
            this.ewPanelDocGeneralIdiomaDefecto.ResumeLayout(false);
            this.ewPanelDocGeneralIdiomaDefecto.PerformLayout();
            this.ewPanelDocGeneralIva.ResumeLayout(false);
            this.ewPanelDocGeneralIva.PerformLayout();
            this.ewPanelDocGeneralGastosAdi.ResumeLayout(false);
            this.ewPanelDocGeneralGastosAdi.PerformLayout();
            this.ewPanelDocGeneralOperario.ResumeLayout(false);
            this.ewPanelDocGeneralOperario.PerformLayout();
            this.ewPanelDocGeneralRuta.ResumeLayout(false);
            this.ewPanelDocGeneralRuta.PerformLayout();
            this.ewPanelTituloDocOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanelOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanelOpciones.PerformLayout();
            this.ewPanelDocGeneralOpcionesParaDef.ResumeLayout(false);
            this.ewPanelDocGeneralOpcionesParaDef.PerformLayout();
            this.ewPanelDocGeneralOpcionesPesoCajas.ResumeLayout(false);
            this.ewPanelDocGeneralOpcionesPesoCajas.PerformLayout();
            this.ewPanelDocGeneralOpcionesObras.ResumeLayout(false);
            this.ewPanelDocGeneralOpcionesObras.PerformLayout();
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.ResumeLayout(false);
            this.ewPanelDocGeneralOpcionesCamposAdiManteDocs.PerformLayout();
            this.ewPanelDocGeneralOpcionesUniDef.ResumeLayout(false);
            this.ewPanelDocGeneralOpcionesUniDef.PerformLayout();
            this.ewPanelTituloArticulos.ResumeLayout(false);
            this.ewpanelArticulos.ResumeLayout(false);
            this.ewpanelArticulos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spContaArti)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelContadores;
        private brinoria.objetos.ewtablelayoutpanel ewTableLayoutDocumentosGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloArticulos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloValDefecto;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDocOpciones;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutValDefecto;
        private brinoria.objetos.ewpanel ewPanelDocGeneralIdiomaDefecto;
        private brinoria.objetos.ewlabel ewlabel55;
        private brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private brinoria.objetos.ewpanel ewPanelDocGeneralIva;
        private brinoria.objetos.ewlabel lblIVApredefinido;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIVApredefinido;
        private brinoria.objetos.ewpanel ewPanelDocGeneralGastosAdi;
        private brinoria.objetos.ewlabel ewlabel97;
        private brinoria.txtbox.UserControls.txtGastoAdicional txtArancel;
        private brinoria.objetos.ewpanel ewPanelDocGeneralOperario;
        private brinoria.objetos.ewlabel ewlabel21;
        private brinoria.txtbox.UserControls.txtOperario txtOperarioDefecto;
        private brinoria.objetos.ewpanel ewPanelDocGeneralRuta;
        private brinoria.objetos.ewlabel ewlabel51;
        private brinoria.txtbox.UserControls.txtSelDirectorio txtRutaExp;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelOpciones;
        private brinoria.objetos.ewpanel ewPanelDocGeneralOpcionesParaDef;
        private brinoria.objetos.ewcheckbox ckPararDefinicion;
        private brinoria.objetos.ewpanel ewPanelDocGeneralOpcionesPesoCajas;
        private brinoria.objetos.ewcheckbox ckPresentarPeso;
        private brinoria.objetos.ewpanel ewPanelDocGeneralOpcionesObras;
        private brinoria.objetos.ewcheckbox ckTrabajarObras;
        private brinoria.objetos.ewpanel ewPanelDocGeneralOpcionesCamposAdiManteDocs;
        private brinoria.objetos.ewcheckbox ckCamposAdicionales;
        private brinoria.objetos.ewcheckbox ckTrabajaCajas;
        private brinoria.objetos.ewcheckbox ckModificarUnidadesCajas;
        private brinoria.objetos.ewcheckbox ckCamposAdicionalesDocumentos;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.txtbox.UserControls.txtFamilia txtEnvases;
        private brinoria.objetos.ewpanel ewpanelArticulos;
        private brinoria.objetos.ewlabel ewlabel59;
        private brinoria.objetos.ewtextbox txtPrefiArti;
        private brinoria.objetos.ewlabel ewlabel57;
        private brinoria.objetos.ewnumericupdown spContaArti;
        private brinoria.objetos.ewpanel ewPanelDocGeneralOpcionesUniDef;
        private brinoria.objetos.ewcheckbox ckInformarUnidadesDefecto;
    }
}
