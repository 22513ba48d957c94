namespace brinoria.formul.UserControls
{
    partial class TipoIvaPaginaGeneral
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipoIvaPaginaGeneral));
            this.ewpanelGeneral = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelTituloDatosGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosGenerales = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewCmbTipoIva = new brinoria.objetos.ewcombobox();
            this.ewChIGICImplicito = new brinoria.objetos.ewcheckbox();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewlblTipoIgic = new brinoria.objetos.ewlabel();
            this.ewTpcIva = new brinoria.objetos.ewTpc();
            this.ewLabelIva = new brinoria.objetos.ewlabel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewLabelCta_iv_sop = new brinoria.objetos.ewlabel();
            this.txtCta_iv_sop = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewLabelCta_iv_rep = new brinoria.objetos.ewlabel();
            this.txtCta_iv_rep = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.btInfo = new brinoria.objetos.ewbutton();
            this.ewTpcRecarg = new brinoria.objetos.ewTpc();
            this.ewLabelRecag = new brinoria.objetos.ewlabel();
            this.ewLabelCta_re_sop = new brinoria.objetos.ewlabel();
            this.txtCta_re_sop = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtCta_re_rep = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewLabelCta_re_rep = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.btInfoEqui = new brinoria.objetos.ewbutton();
            this.txtTipoIvaEquiISP = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewlabelEquiISP = new brinoria.objetos.ewlabel();
            this.ewpanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelDeducible = new brinoria.objetos.ewpanel();
            this.ewcheckboxIva_Deducible = new brinoria.objetos.ewcheckbox();
            this.ewpanelServicios = new brinoria.objetos.ewpanel();
            this.ewcheckboxIva_Servicios = new brinoria.objetos.ewcheckbox();
            this.ewpanelExento = new brinoria.objetos.ewpanel();
            this.ewcheckboxIva_Exento = new brinoria.objetos.ewcheckbox();
            this.ewpanelBienes = new brinoria.objetos.ewpanel();
            this.ewcheckboxTipoIvaBienes = new brinoria.objetos.ewcheckbox();
            this.ewpanelTipoIgicSujeto = new brinoria.objetos.ewpanel();
            this.ewcheckboxTipoSujeto0 = new brinoria.objetos.ewcheckbox();
            this.ewpanelTituloCriterio = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCriterioCaja = new brinoria.objetos.ewpanel();
            this.txt_RECREPCDEV = new brinoria.txtbox.UserControls.txtCuenta();
            this.txt_PENDEDSOP = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlbl_RECREPCDEV = new brinoria.objetos.ewlabel();
            this.ewlbl_PENDEDSOP = new brinoria.objetos.ewlabel();
            this.txt_RECSOPCDEV = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlbl_PENDEVREP = new brinoria.objetos.ewlabel();
            this.ewlbl_RECSOPCDEV = new brinoria.objetos.ewlabel();
            this.txt_PENDEVREP = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelGeneral.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanelTituloDatosGenerales.SuspendLayout();
            this.ewpanelDatosGenerales.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcIva)).BeginInit();
            this.ewpanel2.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcRecarg)).BeginInit();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewpanelTituloOpciones.SuspendLayout();
            this.ewpanelOpciones.SuspendLayout();
            this.ewFlowLayoutPanelOpciones.SuspendLayout();
            this.ewpanelDeducible.SuspendLayout();
            this.ewpanelServicios.SuspendLayout();
            this.ewpanelExento.SuspendLayout();
            this.ewpanelBienes.SuspendLayout();
            this.ewpanelTipoIgicSujeto.SuspendLayout();
            this.ewpanelTituloCriterio.SuspendLayout();
            this.ewpanelCriterioCaja.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelGeneral
            // 
            this.ewpanelGeneral.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewpanelGeneral.Name = "ewpanelGeneral";
            this.ewpanelGeneral.Padding = new System.Windows.Forms.Padding(10, 0, 10, 5);
            this.ewpanelGeneral.Size = new System.Drawing.Size(679, 640);
            this.ewpanelGeneral.TabIndex = 0;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelTituloDatosGenerales, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelDatosGenerales, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 4);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 5);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelTituloOpciones, 0, 6);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelOpciones, 0, 7);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelTituloCriterio, 0, 8);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelCriterioCaja, 0, 9);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(10, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 10;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(659, 635);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewpanelTituloDatosGenerales
            // 
            this.ewpanelTituloDatosGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloDatosGenerales._Panel.Name = "_Panel";
            this.ewpanelTituloDatosGenerales._Panel.Size = new System.Drawing.Size(669, 153);
            this.ewpanelTituloDatosGenerales._Panel.TabIndex = 1;
            this.ewpanelTituloDatosGenerales._Titulo = "Datos generales";
            this.ewpanelTituloDatosGenerales.AllowDrop = true;
            this.ewpanelTituloDatosGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewpanelTituloDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloDatosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTituloDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloDatosGenerales.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloDatosGenerales.Name = "ewpanelTituloDatosGenerales";
            this.ewpanelTituloDatosGenerales.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloDatosGenerales.TabIndex = 0;
            // 
            // ewpanelDatosGenerales
            // 
            this.ewpanelDatosGenerales.AutoSize = true;
            this.ewpanelDatosGenerales.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDatosGenerales.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanelDatosGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosGenerales.Location = new System.Drawing.Point(0, 28);
            this.ewpanelDatosGenerales.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatosGenerales.Name = "ewpanelDatosGenerales";
            this.ewpanelDatosGenerales.Size = new System.Drawing.Size(659, 112);
            this.ewpanelDatosGenerales.TabIndex = 1;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel1);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel6);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel2);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel5);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(659, 112);
            this.ewFlowLayoutPanel1.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.ewCmbTipoIva);
            this.ewpanel1.Controls.Add(this.ewChIGICImplicito);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(650, 28);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 5);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(37, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Tipo:";
            // 
            // ewCmbTipoIva
            // 
            this.ewCmbTipoIva._DescripcionError = "";
            this.ewCmbTipoIva._DescripcionOpcional = null;
            this.ewCmbTipoIva._EditMode = false;
            this.ewCmbTipoIva._ErrorValidation = false;
            this.ewCmbTipoIva._EsOpcionalConfigUser = false;
            this.ewCmbTipoIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewCmbTipoIva._PermitirConfigUser = true;
            this.ewCmbTipoIva._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewCmbTipoIva._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoIva._UsuarioPermiteConfigUser = false;
            this.ewCmbTipoIva.BackColor = System.Drawing.SystemColors.Window;
            this.ewCmbTipoIva.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewCmbTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCmbTipoIva.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewCmbTipoIva.FormattingEnabled = true;
            this.ewCmbTipoIva.Location = new System.Drawing.Point(210, 2);
            this.ewCmbTipoIva.Name = "ewCmbTipoIva";
            this.ewCmbTipoIva.Size = new System.Drawing.Size(90, 24);
            this.ewCmbTipoIva.TabIndex = 1;
            // 
            // ewChIGICImplicito
            // 
            this.ewChIGICImplicito._DescripcionError = "";
            this.ewChIGICImplicito._DescripcionOpcional = null;
            this.ewChIGICImplicito._EditMode = false;
            this.ewChIGICImplicito._EsOpcionalConfigUser = false;
            this.ewChIGICImplicito._GuardarEnSettings = false;
            this.ewChIGICImplicito._OpcionConfiguracion = "";
            this.ewChIGICImplicito._PermitirConfigUser = true;
            this.ewChIGICImplicito._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewChIGICImplicito._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewChIGICImplicito._UsuarioPermiteConfigUser = false;
            this.ewChIGICImplicito.AutoSize = true;
            this.ewChIGICImplicito.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChIGICImplicito.Location = new System.Drawing.Point(312, 4);
            this.ewChIGICImplicito.Name = "ewChIGICImplicito";
            this.ewChIGICImplicito.Size = new System.Drawing.Size(103, 21);
            this.ewChIGICImplicito.TabIndex = 2;
            this.ewChIGICImplicito.Text = "IGIC implícito";
            this.ewChIGICImplicito.UseVisualStyleBackColor = true;
            // 
            // ewpanel6
            // 
            this.ewpanel6.Controls.Add(this.ewlblTipoIgic);
            this.ewpanel6.Controls.Add(this.ewTpcIva);
            this.ewpanel6.Controls.Add(this.ewLabelIva);
            this.ewpanel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel6.Location = new System.Drawing.Point(0, 28);
            this.ewpanel6.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel6.Name = "ewpanel6";
            this.ewpanel6.Size = new System.Drawing.Size(650, 28);
            this.ewpanel6.TabIndex = 1;
            // 
            // ewlblTipoIgic
            // 
            this.ewlblTipoIgic._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipoIgic.AutoSize = true;
            this.ewlblTipoIgic.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipoIgic.Location = new System.Drawing.Point(309, 6);
            this.ewlblTipoIgic.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblTipoIgic.Name = "ewlblTipoIgic";
            this.ewlblTipoIgic.Size = new System.Drawing.Size(58, 17);
            this.ewlblTipoIgic.TabIndex = 2;
            this.ewlblTipoIgic.Text = "Tipo Igic";
            this.ewlblTipoIgic.Visible = false;
            // 
            // ewTpcIva
            // 
            this.ewTpcIva._DescripcionError = "";
            this.ewTpcIva._DescripcionOpcional = null;
            this.ewTpcIva._EditMode = false;
            this.ewTpcIva._ErrorValidation = false;
            this.ewTpcIva._EsOpcionalConfigUser = false;
            this.ewTpcIva._PermitirConfigUser = true;
            this.ewTpcIva._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTpcIva._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTpcIva._ReadOnly = false;
            this.ewTpcIva._SelectOnEntry = false;
            this.ewTpcIva._Tooltip = "";
            this.ewTpcIva._UsuarioPermiteConfigUser = false;
            this.ewTpcIva.BackColor = System.Drawing.SystemColors.Window;
            this.ewTpcIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTpcIva.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewTpcIva.Location = new System.Drawing.Point(210, 2);
            this.ewTpcIva.Name = "ewTpcIva";
            this.ewTpcIva.Size = new System.Drawing.Size(90, 24);
            this.ewTpcIva.TabIndex = 1;
            this.ewTpcIva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTpcIva.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewTpcIva.Leave += new System.EventHandler(this.ewTpcIva_Leave);
            // 
            // ewLabelIva
            // 
            this.ewLabelIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelIva.AutoSize = true;
            this.ewLabelIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelIva.Location = new System.Drawing.Point(10, 6);
            this.ewLabelIva.Name = "ewLabelIva";
            this.ewLabelIva.Size = new System.Drawing.Size(29, 17);
            this.ewLabelIva.TabIndex = 0;
            this.ewLabelIva.Text = "IVA:";
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewLabelCta_iv_sop);
            this.ewpanel2.Controls.Add(this.txtCta_iv_sop);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 56);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(650, 28);
            this.ewpanel2.TabIndex = 2;
            // 
            // ewLabelCta_iv_sop
            // 
            this.ewLabelCta_iv_sop._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCta_iv_sop.AutoSize = true;
            this.ewLabelCta_iv_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCta_iv_sop.Location = new System.Drawing.Point(10, 6);
            this.ewLabelCta_iv_sop.Name = "ewLabelCta_iv_sop";
            this.ewLabelCta_iv_sop.Size = new System.Drawing.Size(121, 17);
            this.ewLabelCta_iv_sop.TabIndex = 0;
            this.ewLabelCta_iv_sop.Text = "Cta. IVA soportado:";
            // 
            // txtCta_iv_sop
            // 
            this.txtCta_iv_sop._Alto_Despleg_Combo = 106;
            this.txtCta_iv_sop._Ancho_Despleg_Combo = 197;
            this.txtCta_iv_sop._AnchoCombo = 0;
            this.txtCta_iv_sop._Autoload_Mante_FirstValue = false;
            this.txtCta_iv_sop._Browser_Campo_Predet = "NOMBRE";
            this.txtCta_iv_sop._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCta_iv_sop._Browser_Clave = "CODIGO";
            this.txtCta_iv_sop._Browser_Database = "GESTION";
            this.txtCta_iv_sop._Browser_Tabla = "CUENTAS";
            this.txtCta_iv_sop._Browser_Titulo = "Listado de cuentas";
            this.txtCta_iv_sop._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCta_iv_sop._CaracterAncho = ' ';
            this.txtCta_iv_sop._Clave = "CODIGO";
            this.txtCta_iv_sop._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCta_iv_sop._CrearManteSiCodigoNoExiste = true;
            this.txtCta_iv_sop._Database = "GESTION";
            this.txtCta_iv_sop._DescripcionError = "";
            this.txtCta_iv_sop._DescripcionOpcional = null;
            this.txtCta_iv_sop._EditMode = false;
            this.txtCta_iv_sop._EsOpcionalConfigUser = false;
            this.txtCta_iv_sop._Expandir = true;
            this.txtCta_iv_sop._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_iv_sop._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCta_iv_sop._ListaTodosCodigos")));
            this.txtCta_iv_sop._Mante = "CUENTAS";
            this.txtCta_iv_sop._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCta_iv_sop._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCta_iv_sop._Mostrar_Mensaje = true;
            this.txtCta_iv_sop._MostrarCif = false;
            this.txtCta_iv_sop._Nombre = "NOMBRE";
            this.txtCta_iv_sop._PermitirConfigUser = true;
            this.txtCta_iv_sop._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCta_iv_sop._Relleno = '0';
            this.txtCta_iv_sop._Tabla = "CUENTAS";
            this.txtCta_iv_sop._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCta_iv_sop._UsuarioPermiteConfigUser = false;
            this.txtCta_iv_sop._Valor_Vacio = true;
            this.txtCta_iv_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_iv_sop.Location = new System.Drawing.Point(210, 2);
            this.txtCta_iv_sop.Margin = new System.Windows.Forms.Padding(2);
            this.txtCta_iv_sop.Name = "txtCta_iv_sop";
            this.txtCta_iv_sop.Size = new System.Drawing.Size(437, 25);
            this.txtCta_iv_sop.TabIndex = 1;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewLabelCta_iv_rep);
            this.ewpanel5.Controls.Add(this.txtCta_iv_rep);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 84);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(650, 28);
            this.ewpanel5.TabIndex = 3;
            // 
            // ewLabelCta_iv_rep
            // 
            this.ewLabelCta_iv_rep._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCta_iv_rep.AutoSize = true;
            this.ewLabelCta_iv_rep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCta_iv_rep.Location = new System.Drawing.Point(10, 6);
            this.ewLabelCta_iv_rep.Name = "ewLabelCta_iv_rep";
            this.ewLabelCta_iv_rep.Size = new System.Drawing.Size(127, 17);
            this.ewLabelCta_iv_rep.TabIndex = 0;
            this.ewLabelCta_iv_rep.Text = "Cta. IVA repercutido:";
            // 
            // txtCta_iv_rep
            // 
            this.txtCta_iv_rep._Alto_Despleg_Combo = 106;
            this.txtCta_iv_rep._Ancho_Despleg_Combo = 197;
            this.txtCta_iv_rep._AnchoCombo = 0;
            this.txtCta_iv_rep._Autoload_Mante_FirstValue = false;
            this.txtCta_iv_rep._Browser_Campo_Predet = "NOMBRE";
            this.txtCta_iv_rep._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCta_iv_rep._Browser_Clave = "CODIGO";
            this.txtCta_iv_rep._Browser_Database = "GESTION";
            this.txtCta_iv_rep._Browser_Tabla = "CUENTAS";
            this.txtCta_iv_rep._Browser_Titulo = "Listado de cuentas";
            this.txtCta_iv_rep._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCta_iv_rep._CaracterAncho = ' ';
            this.txtCta_iv_rep._Clave = "CODIGO";
            this.txtCta_iv_rep._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCta_iv_rep._CrearManteSiCodigoNoExiste = true;
            this.txtCta_iv_rep._Database = "GESTION";
            this.txtCta_iv_rep._DescripcionError = "";
            this.txtCta_iv_rep._DescripcionOpcional = null;
            this.txtCta_iv_rep._EditMode = false;
            this.txtCta_iv_rep._EsOpcionalConfigUser = false;
            this.txtCta_iv_rep._Expandir = true;
            this.txtCta_iv_rep._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_iv_rep._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCta_iv_rep._ListaTodosCodigos")));
            this.txtCta_iv_rep._Mante = "CUENTAS";
            this.txtCta_iv_rep._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCta_iv_rep._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCta_iv_rep._Mostrar_Mensaje = true;
            this.txtCta_iv_rep._MostrarCif = false;
            this.txtCta_iv_rep._Nombre = "NOMBRE";
            this.txtCta_iv_rep._PermitirConfigUser = true;
            this.txtCta_iv_rep._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCta_iv_rep._Relleno = '0';
            this.txtCta_iv_rep._Tabla = "CUENTAS";
            this.txtCta_iv_rep._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCta_iv_rep._UsuarioPermiteConfigUser = false;
            this.txtCta_iv_rep._Valor_Vacio = true;
            this.txtCta_iv_rep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_iv_rep.Location = new System.Drawing.Point(210, 2);
            this.txtCta_iv_rep.Margin = new System.Windows.Forms.Padding(2);
            this.txtCta_iv_rep.Name = "txtCta_iv_rep";
            this.txtCta_iv_rep.Size = new System.Drawing.Size(437, 25);
            this.txtCta_iv_rep.TabIndex = 1;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(200, 340);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Recargo";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 140);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(659, 28);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.btInfo);
            this.ewpanel3.Controls.Add(this.ewTpcRecarg);
            this.ewpanel3.Controls.Add(this.ewLabelRecag);
            this.ewpanel3.Controls.Add(this.ewLabelCta_re_sop);
            this.ewpanel3.Controls.Add(this.txtCta_re_sop);
            this.ewpanel3.Controls.Add(this.txtCta_re_rep);
            this.ewpanel3.Controls.Add(this.ewLabelCta_re_rep);
            this.ewpanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 168);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(659, 85);
            this.ewpanel3.TabIndex = 1;
            // 
            // btInfo
            // 
            this.btInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btInfo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btInfo._Tooltip = "";
            this.btInfo.BackColor = System.Drawing.Color.Transparent;
            this.btInfo.FlatAppearance.BorderSize = 0;
            this.btInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btInfo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btInfo.Location = new System.Drawing.Point(71, 4);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(22, 22);
            this.btInfo.TabIndex = 1;
            this.btInfo.UseVisualStyleBackColor = false;
            // 
            // ewTpcRecarg
            // 
            this.ewTpcRecarg._DescripcionError = "";
            this.ewTpcRecarg._DescripcionOpcional = null;
            this.ewTpcRecarg._EditMode = false;
            this.ewTpcRecarg._ErrorValidation = false;
            this.ewTpcRecarg._EsOpcionalConfigUser = false;
            this.ewTpcRecarg._PermitirConfigUser = true;
            this.ewTpcRecarg._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTpcRecarg._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTpcRecarg._ReadOnly = false;
            this.ewTpcRecarg._SelectOnEntry = false;
            this.ewTpcRecarg._Tooltip = "";
            this.ewTpcRecarg._UsuarioPermiteConfigUser = false;
            this.ewTpcRecarg.BackColor = System.Drawing.SystemColors.Window;
            this.ewTpcRecarg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTpcRecarg.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewTpcRecarg.Location = new System.Drawing.Point(210, 3);
            this.ewTpcRecarg.Name = "ewTpcRecarg";
            this.ewTpcRecarg.Size = new System.Drawing.Size(90, 24);
            this.ewTpcRecarg.TabIndex = 2;
            this.ewTpcRecarg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTpcRecarg.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewLabelRecag
            // 
            this.ewLabelRecag._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelRecag.AutoSize = true;
            this.ewLabelRecag.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelRecag.Location = new System.Drawing.Point(10, 7);
            this.ewLabelRecag.Name = "ewLabelRecag";
            this.ewLabelRecag.Size = new System.Drawing.Size(60, 17);
            this.ewLabelRecag.TabIndex = 0;
            this.ewLabelRecag.Text = "Recargo:";
            // 
            // ewLabelCta_re_sop
            // 
            this.ewLabelCta_re_sop._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCta_re_sop.AutoSize = true;
            this.ewLabelCta_re_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCta_re_sop.Location = new System.Drawing.Point(10, 34);
            this.ewLabelCta_re_sop.Name = "ewLabelCta_re_sop";
            this.ewLabelCta_re_sop.Size = new System.Drawing.Size(149, 17);
            this.ewLabelCta_re_sop.TabIndex = 3;
            this.ewLabelCta_re_sop.Text = "Cta. recargo soportado:";
            // 
            // txtCta_re_sop
            // 
            this.txtCta_re_sop._Alto_Despleg_Combo = 106;
            this.txtCta_re_sop._Ancho_Despleg_Combo = 197;
            this.txtCta_re_sop._AnchoCombo = 0;
            this.txtCta_re_sop._Autoload_Mante_FirstValue = false;
            this.txtCta_re_sop._Browser_Campo_Predet = "NOMBRE";
            this.txtCta_re_sop._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCta_re_sop._Browser_Clave = "CODIGO";
            this.txtCta_re_sop._Browser_Database = "GESTION";
            this.txtCta_re_sop._Browser_Tabla = "CUENTAS";
            this.txtCta_re_sop._Browser_Titulo = "Listado de cuentas";
            this.txtCta_re_sop._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCta_re_sop._CaracterAncho = ' ';
            this.txtCta_re_sop._Clave = "CODIGO";
            this.txtCta_re_sop._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCta_re_sop._CrearManteSiCodigoNoExiste = true;
            this.txtCta_re_sop._Database = "GESTION";
            this.txtCta_re_sop._DescripcionError = "";
            this.txtCta_re_sop._DescripcionOpcional = null;
            this.txtCta_re_sop._EditMode = false;
            this.txtCta_re_sop._EsOpcionalConfigUser = false;
            this.txtCta_re_sop._Expandir = true;
            this.txtCta_re_sop._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_sop._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCta_re_sop._ListaTodosCodigos")));
            this.txtCta_re_sop._Mante = "CUENTAS";
            this.txtCta_re_sop._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCta_re_sop._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCta_re_sop._Mostrar_Mensaje = true;
            this.txtCta_re_sop._MostrarCif = false;
            this.txtCta_re_sop._Nombre = "NOMBRE";
            this.txtCta_re_sop._PermitirConfigUser = true;
            this.txtCta_re_sop._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCta_re_sop._Relleno = '0';
            this.txtCta_re_sop._Tabla = "CUENTAS";
            this.txtCta_re_sop._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCta_re_sop._UsuarioPermiteConfigUser = false;
            this.txtCta_re_sop._Valor_Vacio = true;
            this.txtCta_re_sop.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_sop.Location = new System.Drawing.Point(210, 30);
            this.txtCta_re_sop.Margin = new System.Windows.Forms.Padding(2);
            this.txtCta_re_sop.Name = "txtCta_re_sop";
            this.txtCta_re_sop.Size = new System.Drawing.Size(440, 25);
            this.txtCta_re_sop.TabIndex = 4;
            // 
            // txtCta_re_rep
            // 
            this.txtCta_re_rep._Alto_Despleg_Combo = 106;
            this.txtCta_re_rep._Ancho_Despleg_Combo = 197;
            this.txtCta_re_rep._AnchoCombo = 0;
            this.txtCta_re_rep._Autoload_Mante_FirstValue = false;
            this.txtCta_re_rep._Browser_Campo_Predet = "NOMBRE";
            this.txtCta_re_rep._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCta_re_rep._Browser_Clave = "CODIGO";
            this.txtCta_re_rep._Browser_Database = "GESTION";
            this.txtCta_re_rep._Browser_Tabla = "CUENTAS";
            this.txtCta_re_rep._Browser_Titulo = "Listado de cuentas";
            this.txtCta_re_rep._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCta_re_rep._CaracterAncho = ' ';
            this.txtCta_re_rep._Clave = "CODIGO";
            this.txtCta_re_rep._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCta_re_rep._CrearManteSiCodigoNoExiste = true;
            this.txtCta_re_rep._Database = "GESTION";
            this.txtCta_re_rep._DescripcionError = "";
            this.txtCta_re_rep._DescripcionOpcional = null;
            this.txtCta_re_rep._EditMode = false;
            this.txtCta_re_rep._EsOpcionalConfigUser = false;
            this.txtCta_re_rep._Expandir = true;
            this.txtCta_re_rep._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_rep._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCta_re_rep._ListaTodosCodigos")));
            this.txtCta_re_rep._Mante = "CUENTAS";
            this.txtCta_re_rep._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCta_re_rep._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCta_re_rep._Mostrar_Mensaje = true;
            this.txtCta_re_rep._MostrarCif = false;
            this.txtCta_re_rep._Nombre = "NOMBRE";
            this.txtCta_re_rep._PermitirConfigUser = true;
            this.txtCta_re_rep._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCta_re_rep._Relleno = '0';
            this.txtCta_re_rep._Tabla = "CUENTAS";
            this.txtCta_re_rep._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCta_re_rep._UsuarioPermiteConfigUser = false;
            this.txtCta_re_rep._Valor_Vacio = true;
            this.txtCta_re_rep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCta_re_rep.Location = new System.Drawing.Point(210, 58);
            this.txtCta_re_rep.Margin = new System.Windows.Forms.Padding(2);
            this.txtCta_re_rep.Name = "txtCta_re_rep";
            this.txtCta_re_rep.Size = new System.Drawing.Size(440, 25);
            this.txtCta_re_rep.TabIndex = 6;
            // 
            // ewLabelCta_re_rep
            // 
            this.ewLabelCta_re_rep._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelCta_re_rep.AutoSize = true;
            this.ewLabelCta_re_rep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelCta_re_rep.Location = new System.Drawing.Point(10, 62);
            this.ewLabelCta_re_rep.Name = "ewLabelCta_re_rep";
            this.ewLabelCta_re_rep.Size = new System.Drawing.Size(155, 17);
            this.ewLabelCta_re_rep.TabIndex = 5;
            this.ewLabelCta_re_rep.Text = "Cta. recargo repercutido:";
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(200, 340);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Autorepercutidas";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 253);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(659, 28);
            this.ewPanelTitulo2.TabIndex = 2;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewpanel4
            // 
            this.ewpanel4.AutoSize = true;
            this.ewpanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel4.Controls.Add(this.btInfoEqui);
            this.ewpanel4.Controls.Add(this.txtTipoIvaEquiISP);
            this.ewpanel4.Controls.Add(this.ewlabelEquiISP);
            this.ewpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(0, 281);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(659, 31);
            this.ewpanel4.TabIndex = 3;
            // 
            // btInfoEqui
            // 
            this.btInfoEqui._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btInfoEqui._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btInfoEqui._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btInfoEqui._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btInfoEqui._Tooltip = "";
            this.btInfoEqui.BackColor = System.Drawing.Color.Transparent;
            this.btInfoEqui.FlatAppearance.BorderSize = 0;
            this.btInfoEqui.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btInfoEqui.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btInfoEqui.Location = new System.Drawing.Point(182, 6);
            this.btInfoEqui.Name = "btInfoEqui";
            this.btInfoEqui.Size = new System.Drawing.Size(22, 22);
            this.btInfoEqui.TabIndex = 1;
            this.btInfoEqui.UseVisualStyleBackColor = false;
            // 
            // txtTipoIvaEquiISP
            // 
            this.txtTipoIvaEquiISP._Alto_Despleg_Combo = 106;
            this.txtTipoIvaEquiISP._Ancho_Despleg_Combo = 197;
            this.txtTipoIvaEquiISP._AnchoCombo = 0;
            this.txtTipoIvaEquiISP._Autoload_Mante_FirstValue = false;
            this.txtTipoIvaEquiISP._Browser_Campo_Predet = "NOMBRE";
            this.txtTipoIvaEquiISP._Browser_Campos = "CODIGO, NOMBRE, IVA, CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP";
            this.txtTipoIvaEquiISP._Browser_Clave = "CODIGO";
            this.txtTipoIvaEquiISP._Browser_Database = "GESTION";
            this.txtTipoIvaEquiISP._Browser_Tabla = "TIPO_IVA";
            this.txtTipoIvaEquiISP._Browser_Titulo = "Listado de tipos de iva";
            this.txtTipoIvaEquiISP._Browser_Titulos_Campos = "Código, Nombre,  % IVA, IVA sopor., IVA reper., Recargo sopor., Recargo reper.";
            this.txtTipoIvaEquiISP._CaracterAncho = ' ';
            this.txtTipoIvaEquiISP._Clave = "CODIGO";
            this.txtTipoIvaEquiISP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIvaEquiISP._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIvaEquiISP._Database = "GESTION";
            this.txtTipoIvaEquiISP._DescripcionError = "";
            this.txtTipoIvaEquiISP._DescripcionOpcional = null;
            this.txtTipoIvaEquiISP._EditMode = false;
            this.txtTipoIvaEquiISP._EsOpcionalConfigUser = false;
            this.txtTipoIvaEquiISP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIvaEquiISP._Len = 2;
            this.txtTipoIvaEquiISP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIvaEquiISP._ListaTodosCodigos")));
            this.txtTipoIvaEquiISP._Mante = "TIPO_IVA";
            this.txtTipoIvaEquiISP._Mensaje_No_Existe = "El código del tipo de IVA no existe";
            this.txtTipoIvaEquiISP._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIvaEquiISP._Mostrar_Mensaje = true;
            this.txtTipoIvaEquiISP._MostrarBotonesAdicionales = true;
            this.txtTipoIvaEquiISP._Nombre = "NOMBRE";
            this.txtTipoIvaEquiISP._PermitirConfigUser = true;
            this.txtTipoIvaEquiISP._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIvaEquiISP._Relleno = '0';
            this.txtTipoIvaEquiISP._Tabla = "TIPO_IVA";
            this.txtTipoIvaEquiISP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIvaEquiISP._TooltipParaTextBox = null;
            this.txtTipoIvaEquiISP._UsuarioPermiteConfigUser = false;
            this.txtTipoIvaEquiISP._Valor_Vacio = true;
            this.txtTipoIvaEquiISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIvaEquiISP.Location = new System.Drawing.Point(210, 4);
            this.txtTipoIvaEquiISP.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIvaEquiISP.Name = "txtTipoIvaEquiISP";
            this.txtTipoIvaEquiISP.Size = new System.Drawing.Size(407, 25);
            this.txtTipoIvaEquiISP.TabIndex = 2;
            // 
            // ewlabelEquiISP
            // 
            this.ewlabelEquiISP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEquiISP.AutoSize = true;
            this.ewlabelEquiISP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEquiISP.Location = new System.Drawing.Point(10, 8);
            this.ewlabelEquiISP.Name = "ewlabelEquiISP";
            this.ewlabelEquiISP.Size = new System.Drawing.Size(172, 17);
            this.ewlabelEquiISP.TabIndex = 0;
            this.ewlabelEquiISP.Text = "Equivalente comunitario/ISP:";
            // 
            // ewpanelTituloOpciones
            // 
            this.ewpanelTituloOpciones._Panel.AllowDrop = true;
            this.ewpanelTituloOpciones._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloOpciones._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewpanelTituloOpciones._Panel.Name = "_Panel";
            this.ewpanelTituloOpciones._Panel.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloOpciones._Panel.TabIndex = 1;
            this.ewpanelTituloOpciones._Titulo = "Opciones";
            this.ewpanelTituloOpciones.AllowDrop = true;
            this.ewpanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewpanelTituloOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTituloOpciones.Location = new System.Drawing.Point(0, 312);
            this.ewpanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloOpciones.Name = "ewpanelTituloOpciones";
            this.ewpanelTituloOpciones.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloOpciones.TabIndex = 4;
            this.ewpanelTituloOpciones.TabStop = false;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.AutoSize = true;
            this.ewpanelOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelOpciones.Controls.Add(this.ewFlowLayoutPanelOpciones);
            this.ewpanelOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelOpciones.Location = new System.Drawing.Point(3, 343);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(653, 85);
            this.ewpanelOpciones.TabIndex = 3;
            // 
            // ewFlowLayoutPanelOpciones
            // 
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelDeducible);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelServicios);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelExento);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelBienes);
            this.ewFlowLayoutPanelOpciones.Controls.Add(this.ewpanelTipoIgicSujeto);
            this.ewFlowLayoutPanelOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanelOpciones.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelOpciones.Name = "ewFlowLayoutPanelOpciones";
            this.ewFlowLayoutPanelOpciones.Size = new System.Drawing.Size(653, 85);
            this.ewFlowLayoutPanelOpciones.TabIndex = 0;
            // 
            // ewpanelDeducible
            // 
            this.ewpanelDeducible.Controls.Add(this.ewcheckboxIva_Deducible);
            this.ewpanelDeducible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDeducible.Location = new System.Drawing.Point(0, 0);
            this.ewpanelDeducible.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDeducible.Name = "ewpanelDeducible";
            this.ewpanelDeducible.Size = new System.Drawing.Size(323, 28);
            this.ewpanelDeducible.TabIndex = 0;
            // 
            // ewcheckboxIva_Deducible
            // 
            this.ewcheckboxIva_Deducible._DescripcionError = "";
            this.ewcheckboxIva_Deducible._DescripcionOpcional = null;
            this.ewcheckboxIva_Deducible._EditMode = false;
            this.ewcheckboxIva_Deducible._EsOpcionalConfigUser = false;
            this.ewcheckboxIva_Deducible._GuardarEnSettings = false;
            this.ewcheckboxIva_Deducible._OpcionConfiguracion = "";
            this.ewcheckboxIva_Deducible._PermitirConfigUser = true;
            this.ewcheckboxIva_Deducible._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxIva_Deducible._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxIva_Deducible._UsuarioPermiteConfigUser = false;
            this.ewcheckboxIva_Deducible.AutoSize = true;
            this.ewcheckboxIva_Deducible.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewcheckboxIva_Deducible.Location = new System.Drawing.Point(18, 4);
            this.ewcheckboxIva_Deducible.Name = "ewcheckboxIva_Deducible";
            this.ewcheckboxIva_Deducible.Size = new System.Drawing.Size(155, 21);
            this.ewcheckboxIva_Deducible.TabIndex = 0;
            this.ewcheckboxIva_Deducible.Text = "Tipo de IVA deducible";
            this.ewcheckboxIva_Deducible.UseVisualStyleBackColor = true;
            // 
            // ewpanelServicios
            // 
            this.ewpanelServicios.Controls.Add(this.ewcheckboxIva_Servicios);
            this.ewpanelServicios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelServicios.Location = new System.Drawing.Point(0, 28);
            this.ewpanelServicios.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelServicios.Name = "ewpanelServicios";
            this.ewpanelServicios.Size = new System.Drawing.Size(323, 28);
            this.ewpanelServicios.TabIndex = 1;
            // 
            // ewcheckboxIva_Servicios
            // 
            this.ewcheckboxIva_Servicios._DescripcionError = "";
            this.ewcheckboxIva_Servicios._DescripcionOpcional = null;
            this.ewcheckboxIva_Servicios._EditMode = false;
            this.ewcheckboxIva_Servicios._EsOpcionalConfigUser = false;
            this.ewcheckboxIva_Servicios._GuardarEnSettings = false;
            this.ewcheckboxIva_Servicios._OpcionConfiguracion = "";
            this.ewcheckboxIva_Servicios._PermitirConfigUser = true;
            this.ewcheckboxIva_Servicios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxIva_Servicios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxIva_Servicios._UsuarioPermiteConfigUser = false;
            this.ewcheckboxIva_Servicios.AutoSize = true;
            this.ewcheckboxIva_Servicios.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewcheckboxIva_Servicios.Location = new System.Drawing.Point(18, 4);
            this.ewcheckboxIva_Servicios.Name = "ewcheckboxIva_Servicios";
            this.ewcheckboxIva_Servicios.Size = new System.Drawing.Size(167, 21);
            this.ewcheckboxIva_Servicios.TabIndex = 0;
            this.ewcheckboxIva_Servicios.Text = "Tipo de IVA de servicios";
            this.ewcheckboxIva_Servicios.UseVisualStyleBackColor = true;
            // 
            // ewpanelExento
            // 
            this.ewpanelExento.Controls.Add(this.ewcheckboxIva_Exento);
            this.ewpanelExento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelExento.Location = new System.Drawing.Point(0, 56);
            this.ewpanelExento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelExento.Name = "ewpanelExento";
            this.ewpanelExento.Size = new System.Drawing.Size(323, 29);
            this.ewpanelExento.TabIndex = 2;
            // 
            // ewcheckboxIva_Exento
            // 
            this.ewcheckboxIva_Exento._DescripcionError = "";
            this.ewcheckboxIva_Exento._DescripcionOpcional = null;
            this.ewcheckboxIva_Exento._EditMode = false;
            this.ewcheckboxIva_Exento._EsOpcionalConfigUser = false;
            this.ewcheckboxIva_Exento._GuardarEnSettings = false;
            this.ewcheckboxIva_Exento._OpcionConfiguracion = "";
            this.ewcheckboxIva_Exento._PermitirConfigUser = true;
            this.ewcheckboxIva_Exento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxIva_Exento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxIva_Exento._UsuarioPermiteConfigUser = false;
            this.ewcheckboxIva_Exento.AutoSize = true;
            this.ewcheckboxIva_Exento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewcheckboxIva_Exento.Location = new System.Drawing.Point(18, 4);
            this.ewcheckboxIva_Exento.Name = "ewcheckboxIva_Exento";
            this.ewcheckboxIva_Exento.Size = new System.Drawing.Size(237, 21);
            this.ewcheckboxIva_Exento.TabIndex = 0;
            this.ewcheckboxIva_Exento.Text = "No generar registro de IVA (Exento)";
            this.ewcheckboxIva_Exento.UseVisualStyleBackColor = true;
            // 
            // ewpanelBienes
            // 
            this.ewpanelBienes.Controls.Add(this.ewcheckboxTipoIvaBienes);
            this.ewpanelBienes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBienes.Location = new System.Drawing.Point(323, 0);
            this.ewpanelBienes.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBienes.Name = "ewpanelBienes";
            this.ewpanelBienes.Size = new System.Drawing.Size(323, 29);
            this.ewpanelBienes.TabIndex = 3;
            // 
            // ewcheckboxTipoIvaBienes
            // 
            this.ewcheckboxTipoIvaBienes._DescripcionError = "";
            this.ewcheckboxTipoIvaBienes._DescripcionOpcional = null;
            this.ewcheckboxTipoIvaBienes._EditMode = false;
            this.ewcheckboxTipoIvaBienes._EsOpcionalConfigUser = false;
            this.ewcheckboxTipoIvaBienes._GuardarEnSettings = false;
            this.ewcheckboxTipoIvaBienes._OpcionConfiguracion = "";
            this.ewcheckboxTipoIvaBienes._PermitirConfigUser = true;
            this.ewcheckboxTipoIvaBienes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxTipoIvaBienes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxTipoIvaBienes._UsuarioPermiteConfigUser = false;
            this.ewcheckboxTipoIvaBienes.AutoSize = true;
            this.ewcheckboxTipoIvaBienes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewcheckboxTipoIvaBienes.Location = new System.Drawing.Point(18, 4);
            this.ewcheckboxTipoIvaBienes.Name = "ewcheckboxTipoIvaBienes";
            this.ewcheckboxTipoIvaBienes.Size = new System.Drawing.Size(230, 21);
            this.ewcheckboxTipoIvaBienes.TabIndex = 0;
            this.ewcheckboxTipoIvaBienes.Text = "Tipo de IVA de bienes de inversión";
            this.ewcheckboxTipoIvaBienes.UseVisualStyleBackColor = true;
            // 
            // ewpanelTipoIgicSujeto
            // 
            this.ewpanelTipoIgicSujeto.Controls.Add(this.ewcheckboxTipoSujeto0);
            this.ewpanelTipoIgicSujeto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipoIgicSujeto.Location = new System.Drawing.Point(323, 29);
            this.ewpanelTipoIgicSujeto.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipoIgicSujeto.Name = "ewpanelTipoIgicSujeto";
            this.ewpanelTipoIgicSujeto.Size = new System.Drawing.Size(323, 29);
            this.ewpanelTipoIgicSujeto.TabIndex = 4;
            // 
            // ewcheckboxTipoSujeto0
            // 
            this.ewcheckboxTipoSujeto0._DescripcionError = "";
            this.ewcheckboxTipoSujeto0._DescripcionOpcional = null;
            this.ewcheckboxTipoSujeto0._EditMode = false;
            this.ewcheckboxTipoSujeto0._EsOpcionalConfigUser = false;
            this.ewcheckboxTipoSujeto0._GuardarEnSettings = false;
            this.ewcheckboxTipoSujeto0._OpcionConfiguracion = "";
            this.ewcheckboxTipoSujeto0._PermitirConfigUser = true;
            this.ewcheckboxTipoSujeto0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxTipoSujeto0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxTipoSujeto0._UsuarioPermiteConfigUser = false;
            this.ewcheckboxTipoSujeto0.AutoSize = true;
            this.ewcheckboxTipoSujeto0.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewcheckboxTipoSujeto0.Location = new System.Drawing.Point(18, 4);
            this.ewcheckboxTipoSujeto0.Name = "ewcheckboxTipoIgicSujeto";
            this.ewcheckboxTipoSujeto0.Size = new System.Drawing.Size(160, 21);
            this.ewcheckboxTipoSujeto0.TabIndex = 0;
            this.ewcheckboxTipoSujeto0.Text = "Tipo de IGIC 0% sujeto";
            this.ewcheckboxTipoSujeto0.UseVisualStyleBackColor = true;
            // 
            // ewpanelTituloCriterio
            // 
            this.ewpanelTituloCriterio._Panel.AllowDrop = true;
            this.ewpanelTituloCriterio._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloCriterio._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTituloCriterio._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewpanelTituloCriterio._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewpanelTituloCriterio._Panel.Name = "_Panel";
            this.ewpanelTituloCriterio._Panel.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloCriterio._Panel.TabIndex = 1;
            this.ewpanelTituloCriterio._Titulo = "Criterio de caja";
            this.ewpanelTituloCriterio.AllowDrop = true;
            this.ewpanelTituloCriterio.BackColor = System.Drawing.SystemColors.Control;
            this.ewpanelTituloCriterio.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelTituloCriterio.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTituloCriterio.Location = new System.Drawing.Point(0, 431);
            this.ewpanelTituloCriterio.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTituloCriterio.Name = "ewpanelTituloCriterio";
            this.ewpanelTituloCriterio.Size = new System.Drawing.Size(659, 28);
            this.ewpanelTituloCriterio.TabIndex = 5;
            this.ewpanelTituloCriterio.TabStop = false;
            // 
            // ewpanelCriterioCaja
            // 
            this.ewpanelCriterioCaja.AutoSize = true;
            this.ewpanelCriterioCaja.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCriterioCaja.Controls.Add(this.txt_RECREPCDEV);
            this.ewpanelCriterioCaja.Controls.Add(this.txt_PENDEDSOP);
            this.ewpanelCriterioCaja.Controls.Add(this.ewlbl_RECREPCDEV);
            this.ewpanelCriterioCaja.Controls.Add(this.ewlbl_PENDEDSOP);
            this.ewpanelCriterioCaja.Controls.Add(this.txt_RECSOPCDEV);
            this.ewpanelCriterioCaja.Controls.Add(this.ewlbl_PENDEVREP);
            this.ewpanelCriterioCaja.Controls.Add(this.ewlbl_RECSOPCDEV);
            this.ewpanelCriterioCaja.Controls.Add(this.txt_PENDEVREP);
            this.ewpanelCriterioCaja.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCriterioCaja.Location = new System.Drawing.Point(0, 459);
            this.ewpanelCriterioCaja.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCriterioCaja.Name = "ewpanelCriterioCaja";
            this.ewpanelCriterioCaja.Size = new System.Drawing.Size(658, 113);
            this.ewpanelCriterioCaja.TabIndex = 6;
            // 
            // txt_RECREPCDEV
            // 
            this.txt_RECREPCDEV._Alto_Despleg_Combo = 106;
            this.txt_RECREPCDEV._Ancho_Despleg_Combo = 197;
            this.txt_RECREPCDEV._AnchoCombo = 0;
            this.txt_RECREPCDEV._Autoload_Mante_FirstValue = false;
            this.txt_RECREPCDEV._Browser_Campo_Predet = "NOMBRE";
            this.txt_RECREPCDEV._Browser_Campos = "CODIGO, NOMBRE ";
            this.txt_RECREPCDEV._Browser_Clave = "CODIGO";
            this.txt_RECREPCDEV._Browser_Database = "GESTION";
            this.txt_RECREPCDEV._Browser_Tabla = "CUENTAS";
            this.txt_RECREPCDEV._Browser_Titulo = "Listado de cuentas";
            this.txt_RECREPCDEV._Browser_Titulos_Campos = "Código, Nombre ";
            this.txt_RECREPCDEV._CaracterAncho = ' ';
            this.txt_RECREPCDEV._Clave = "CODIGO";
            this.txt_RECREPCDEV._Consultar_Usuario_Seleccion_Multiple = true;
            this.txt_RECREPCDEV._CrearManteSiCodigoNoExiste = true;
            this.txt_RECREPCDEV._Database = "GESTION";
            this.txt_RECREPCDEV._DescripcionError = "";
            this.txt_RECREPCDEV._DescripcionOpcional = null;
            this.txt_RECREPCDEV._EditMode = false;
            this.txt_RECREPCDEV._EsOpcionalConfigUser = false;
            this.txt_RECREPCDEV._Expandir = true;
            this.txt_RECREPCDEV._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_RECREPCDEV._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txt_RECREPCDEV._ListaTodosCodigos")));
            this.txt_RECREPCDEV._Mante = "CUENTAS";
            this.txt_RECREPCDEV._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txt_RECREPCDEV._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txt_RECREPCDEV._Mostrar_Mensaje = true;
            this.txt_RECREPCDEV._MostrarCif = false;
            this.txt_RECREPCDEV._Nombre = "NOMBRE";
            this.txt_RECREPCDEV._PermitirConfigUser = true;
            this.txt_RECREPCDEV._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txt_RECREPCDEV._Relleno = '0';
            this.txt_RECREPCDEV._Tabla = "CUENTAS";
            this.txt_RECREPCDEV._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txt_RECREPCDEV._UsuarioPermiteConfigUser = false;
            this.txt_RECREPCDEV._Valor_Vacio = true;
            this.txt_RECREPCDEV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_RECREPCDEV.Location = new System.Drawing.Point(256, 86);
            this.txt_RECREPCDEV.Margin = new System.Windows.Forms.Padding(2);
            this.txt_RECREPCDEV.Name = "txt_RECREPCDEV";
            this.txt_RECREPCDEV.Size = new System.Drawing.Size(394, 25);
            this.txt_RECREPCDEV.TabIndex = 7;
            // 
            // txt_PENDEDSOP
            // 
            this.txt_PENDEDSOP._Alto_Despleg_Combo = 106;
            this.txt_PENDEDSOP._Ancho_Despleg_Combo = 197;
            this.txt_PENDEDSOP._AnchoCombo = 0;
            this.txt_PENDEDSOP._Autoload_Mante_FirstValue = false;
            this.txt_PENDEDSOP._Browser_Campo_Predet = "NOMBRE";
            this.txt_PENDEDSOP._Browser_Campos = "CODIGO, NOMBRE ";
            this.txt_PENDEDSOP._Browser_Clave = "CODIGO";
            this.txt_PENDEDSOP._Browser_Database = "GESTION";
            this.txt_PENDEDSOP._Browser_Tabla = "CUENTAS";
            this.txt_PENDEDSOP._Browser_Titulo = "Listado de cuentas";
            this.txt_PENDEDSOP._Browser_Titulos_Campos = "Código, Nombre ";
            this.txt_PENDEDSOP._CaracterAncho = ' ';
            this.txt_PENDEDSOP._Clave = "CODIGO";
            this.txt_PENDEDSOP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txt_PENDEDSOP._CrearManteSiCodigoNoExiste = true;
            this.txt_PENDEDSOP._Database = "GESTION";
            this.txt_PENDEDSOP._DescripcionError = "";
            this.txt_PENDEDSOP._DescripcionOpcional = null;
            this.txt_PENDEDSOP._EditMode = false;
            this.txt_PENDEDSOP._EsOpcionalConfigUser = false;
            this.txt_PENDEDSOP._Expandir = true;
            this.txt_PENDEDSOP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_PENDEDSOP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txt_PENDEDSOP._ListaTodosCodigos")));
            this.txt_PENDEDSOP._Mante = "CUENTAS";
            this.txt_PENDEDSOP._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txt_PENDEDSOP._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txt_PENDEDSOP._Mostrar_Mensaje = true;
            this.txt_PENDEDSOP._MostrarCif = false;
            this.txt_PENDEDSOP._Nombre = "NOMBRE";
            this.txt_PENDEDSOP._PermitirConfigUser = true;
            this.txt_PENDEDSOP._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txt_PENDEDSOP._Relleno = '0';
            this.txt_PENDEDSOP._Tabla = "CUENTAS";
            this.txt_PENDEDSOP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txt_PENDEDSOP._UsuarioPermiteConfigUser = false;
            this.txt_PENDEDSOP._Valor_Vacio = true;
            this.txt_PENDEDSOP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_PENDEDSOP.Location = new System.Drawing.Point(256, 3);
            this.txt_PENDEDSOP.Margin = new System.Windows.Forms.Padding(2);
            this.txt_PENDEDSOP.Name = "txt_PENDEDSOP";
            this.txt_PENDEDSOP.Size = new System.Drawing.Size(394, 25);
            this.txt_PENDEDSOP.TabIndex = 1;
            // 
            // ewlbl_RECREPCDEV
            // 
            this.ewlbl_RECREPCDEV._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbl_RECREPCDEV.AutoSize = true;
            this.ewlbl_RECREPCDEV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbl_RECREPCDEV.Location = new System.Drawing.Point(10, 90);
            this.ewlbl_RECREPCDEV.Name = "ewlbl_RECREPCDEV";
            this.ewlbl_RECREPCDEV.Size = new System.Drawing.Size(244, 17);
            this.ewlbl_RECREPCDEV.TabIndex = 6;
            this.ewlbl_RECREPCDEV.Text = "Cta. recargo repercutido pdte. devengo:";
            // 
            // ewlbl_PENDEDSOP
            // 
            this.ewlbl_PENDEDSOP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbl_PENDEDSOP.AutoSize = true;
            this.ewlbl_PENDEDSOP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbl_PENDEDSOP.Location = new System.Drawing.Point(10, 7);
            this.ewlbl_PENDEDSOP.Name = "ewlbl_PENDEDSOP";
            this.ewlbl_PENDEDSOP.Size = new System.Drawing.Size(188, 17);
            this.ewlbl_PENDEDSOP.TabIndex = 0;
            this.ewlbl_PENDEDSOP.Text = "Cta. soportado pdte. devengo:";
            // 
            // txt_RECSOPCDEV
            // 
            this.txt_RECSOPCDEV._Alto_Despleg_Combo = 106;
            this.txt_RECSOPCDEV._Ancho_Despleg_Combo = 197;
            this.txt_RECSOPCDEV._AnchoCombo = 0;
            this.txt_RECSOPCDEV._Autoload_Mante_FirstValue = false;
            this.txt_RECSOPCDEV._Browser_Campo_Predet = "NOMBRE";
            this.txt_RECSOPCDEV._Browser_Campos = "CODIGO, NOMBRE ";
            this.txt_RECSOPCDEV._Browser_Clave = "CODIGO";
            this.txt_RECSOPCDEV._Browser_Database = "GESTION";
            this.txt_RECSOPCDEV._Browser_Tabla = "CUENTAS";
            this.txt_RECSOPCDEV._Browser_Titulo = "Listado de cuentas";
            this.txt_RECSOPCDEV._Browser_Titulos_Campos = "Código, Nombre ";
            this.txt_RECSOPCDEV._CaracterAncho = ' ';
            this.txt_RECSOPCDEV._Clave = "CODIGO";
            this.txt_RECSOPCDEV._Consultar_Usuario_Seleccion_Multiple = true;
            this.txt_RECSOPCDEV._CrearManteSiCodigoNoExiste = true;
            this.txt_RECSOPCDEV._Database = "GESTION";
            this.txt_RECSOPCDEV._DescripcionError = "";
            this.txt_RECSOPCDEV._DescripcionOpcional = null;
            this.txt_RECSOPCDEV._EditMode = false;
            this.txt_RECSOPCDEV._EsOpcionalConfigUser = false;
            this.txt_RECSOPCDEV._Expandir = true;
            this.txt_RECSOPCDEV._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_RECSOPCDEV._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txt_RECSOPCDEV._ListaTodosCodigos")));
            this.txt_RECSOPCDEV._Mante = "CUENTAS";
            this.txt_RECSOPCDEV._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txt_RECSOPCDEV._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txt_RECSOPCDEV._Mostrar_Mensaje = true;
            this.txt_RECSOPCDEV._MostrarCif = false;
            this.txt_RECSOPCDEV._Nombre = "NOMBRE";
            this.txt_RECSOPCDEV._PermitirConfigUser = true;
            this.txt_RECSOPCDEV._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txt_RECSOPCDEV._Relleno = '0';
            this.txt_RECSOPCDEV._Tabla = "CUENTAS";
            this.txt_RECSOPCDEV._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txt_RECSOPCDEV._UsuarioPermiteConfigUser = false;
            this.txt_RECSOPCDEV._Valor_Vacio = true;
            this.txt_RECSOPCDEV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_RECSOPCDEV.Location = new System.Drawing.Point(256, 58);
            this.txt_RECSOPCDEV.Margin = new System.Windows.Forms.Padding(2);
            this.txt_RECSOPCDEV.Name = "txt_RECSOPCDEV";
            this.txt_RECSOPCDEV.Size = new System.Drawing.Size(394, 25);
            this.txt_RECSOPCDEV.TabIndex = 5;
            // 
            // ewlbl_PENDEVREP
            // 
            this.ewlbl_PENDEVREP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbl_PENDEVREP.AutoSize = true;
            this.ewlbl_PENDEVREP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbl_PENDEVREP.Location = new System.Drawing.Point(10, 34);
            this.ewlbl_PENDEVREP.Name = "ewlbl_PENDEVREP";
            this.ewlbl_PENDEVREP.Size = new System.Drawing.Size(194, 17);
            this.ewlbl_PENDEVREP.TabIndex = 2;
            this.ewlbl_PENDEVREP.Text = "Cta. repercutido pdte. devengo:";
            // 
            // ewlbl_RECSOPCDEV
            // 
            this.ewlbl_RECSOPCDEV._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlbl_RECSOPCDEV.AutoSize = true;
            this.ewlbl_RECSOPCDEV.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlbl_RECSOPCDEV.Location = new System.Drawing.Point(10, 62);
            this.ewlbl_RECSOPCDEV.Name = "ewlbl_RECSOPCDEV";
            this.ewlbl_RECSOPCDEV.Size = new System.Drawing.Size(238, 17);
            this.ewlbl_RECSOPCDEV.TabIndex = 4;
            this.ewlbl_RECSOPCDEV.Text = "Cta. recargo soportado pdte. devengo:";
            // 
            // txt_PENDEVREP
            // 
            this.txt_PENDEVREP._Alto_Despleg_Combo = 106;
            this.txt_PENDEVREP._Ancho_Despleg_Combo = 197;
            this.txt_PENDEVREP._AnchoCombo = 0;
            this.txt_PENDEVREP._Autoload_Mante_FirstValue = false;
            this.txt_PENDEVREP._Browser_Campo_Predet = "NOMBRE";
            this.txt_PENDEVREP._Browser_Campos = "CODIGO, NOMBRE ";
            this.txt_PENDEVREP._Browser_Clave = "CODIGO";
            this.txt_PENDEVREP._Browser_Database = "GESTION";
            this.txt_PENDEVREP._Browser_Tabla = "CUENTAS";
            this.txt_PENDEVREP._Browser_Titulo = "Listado de cuentas";
            this.txt_PENDEVREP._Browser_Titulos_Campos = "Código, Nombre ";
            this.txt_PENDEVREP._CaracterAncho = ' ';
            this.txt_PENDEVREP._Clave = "CODIGO";
            this.txt_PENDEVREP._Consultar_Usuario_Seleccion_Multiple = true;
            this.txt_PENDEVREP._CrearManteSiCodigoNoExiste = true;
            this.txt_PENDEVREP._Database = "GESTION";
            this.txt_PENDEVREP._DescripcionError = "";
            this.txt_PENDEVREP._DescripcionOpcional = null;
            this.txt_PENDEVREP._EditMode = false;
            this.txt_PENDEVREP._EsOpcionalConfigUser = false;
            this.txt_PENDEVREP._Expandir = true;
            this.txt_PENDEVREP._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_PENDEVREP._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txt_PENDEVREP._ListaTodosCodigos")));
            this.txt_PENDEVREP._Mante = "CUENTAS";
            this.txt_PENDEVREP._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txt_PENDEVREP._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txt_PENDEVREP._Mostrar_Mensaje = true;
            this.txt_PENDEVREP._MostrarCif = false;
            this.txt_PENDEVREP._Nombre = "NOMBRE";
            this.txt_PENDEVREP._PermitirConfigUser = true;
            this.txt_PENDEVREP._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txt_PENDEVREP._Relleno = '0';
            this.txt_PENDEVREP._Tabla = "CUENTAS";
            this.txt_PENDEVREP._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txt_PENDEVREP._UsuarioPermiteConfigUser = false;
            this.txt_PENDEVREP._Valor_Vacio = true;
            this.txt_PENDEVREP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txt_PENDEVREP.Location = new System.Drawing.Point(256, 30);
            this.txt_PENDEVREP.Margin = new System.Windows.Forms.Padding(2);
            this.txt_PENDEVREP.Name = "txt_PENDEVREP";
            this.txt_PENDEVREP.Size = new System.Drawing.Size(400, 25);
            this.txt_PENDEVREP.TabIndex = 3;
            // 
            // TipoIvaPaginaGeneral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelGeneral);
            this.Name = "TipoIvaPaginaGeneral";
            this.Size = new System.Drawing.Size(679, 640);
            this.ewpanelGeneral.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanelTituloDatosGenerales.ResumeLayout(false);
            this.ewpanelDatosGenerales.ResumeLayout(false);
            this.ewpanelDatosGenerales.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewpanel6.ResumeLayout(false);
            this.ewpanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcIva)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTpcRecarg)).EndInit();
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanelTituloOpciones.ResumeLayout(false);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewFlowLayoutPanelOpciones.ResumeLayout(false);
            this.ewpanelDeducible.ResumeLayout(false);
            this.ewpanelDeducible.PerformLayout();
            this.ewpanelServicios.ResumeLayout(false);
            this.ewpanelServicios.PerformLayout();
            this.ewpanelExento.ResumeLayout(false);
            this.ewpanelExento.PerformLayout();
            this.ewpanelBienes.ResumeLayout(false);
            this.ewpanelBienes.PerformLayout();
            this.ewpanelTipoIgicSujeto.ResumeLayout(false);
            this.ewpanelTipoIgicSujeto.PerformLayout();
            this.ewpanelTituloCriterio.ResumeLayout(false);
            this.ewpanelCriterioCaja.ResumeLayout(false);
            this.ewpanelCriterioCaja.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelGeneral;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpanelTituloDatosGenerales;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpanelTituloOpciones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewpanelTituloCriterio;
        private brinoria.objetos.ewpanel ewpanelOpciones;
        private brinoria.objetos.ewcheckbox ewcheckboxIva_Deducible;
        private brinoria.objetos.ewcheckbox ewcheckboxIva_Servicios;
        private brinoria.objetos.ewcheckbox ewcheckboxIva_Exento;
        private brinoria.objetos.ewpanel ewpanelCriterioCaja;
        private brinoria.txtbox.UserControls.txtCuenta txt_RECREPCDEV;
        private brinoria.txtbox.UserControls.txtCuenta txt_PENDEDSOP;
        private brinoria.objetos.ewlabel ewlbl_RECREPCDEV;
        private brinoria.objetos.ewlabel ewlbl_PENDEDSOP;
        private brinoria.txtbox.UserControls.txtCuenta txt_RECSOPCDEV;
        private brinoria.objetos.ewlabel ewlbl_PENDEVREP;
        private brinoria.objetos.ewlabel ewlbl_RECSOPCDEV;
        private brinoria.txtbox.UserControls.txtCuenta txt_PENDEVREP;
        private brinoria.objetos.ewpanel ewpanelDatosGenerales;
        private brinoria.objetos.ewcheckbox ewChIGICImplicito;
        private brinoria.objetos.ewcombobox ewCmbTipoIva;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.txtbox.UserControls.txtTipoIva txtTipoIvaEquiISP;
        private brinoria.objetos.ewlabel ewlabelEquiISP;
        private brinoria.txtbox.UserControls.txtCuenta txtCta_re_rep;
        private brinoria.objetos.ewlabel ewLabelCta_re_rep;
        private brinoria.txtbox.UserControls.txtCuenta txtCta_re_sop;
        private brinoria.objetos.ewlabel ewLabelCta_re_sop;
        private brinoria.objetos.ewTpc ewTpcRecarg;
        private brinoria.objetos.ewTpc ewTpcIva;
        private brinoria.txtbox.UserControls.txtCuenta txtCta_iv_rep;
        private brinoria.objetos.ewlabel ewLabelCta_iv_rep;
        private brinoria.txtbox.UserControls.txtCuenta txtCta_iv_sop;
        private brinoria.objetos.ewlabel ewLabelCta_iv_sop;
        private brinoria.objetos.ewlabel ewLabelRecag;
        private brinoria.objetos.ewlabel ewLabelIva;
        private brinoria.objetos.ewcheckbox ewcheckboxTipoIvaBienes;
        private brinoria.objetos.ewcheckbox ewcheckboxTipoSujeto0;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanelOpciones;
        private brinoria.objetos.ewpanel ewpanelDeducible;
        private brinoria.objetos.ewpanel ewpanelServicios;
        private brinoria.objetos.ewpanel ewpanelBienes;
        private brinoria.objetos.ewpanel ewpanelExento;
        private brinoria.objetos.ewpanel ewpanelTipoIgicSujeto;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel3;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewlblTipoIgic;
        private brinoria.objetos.ewpanel ewpanel6;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.objetos.ewbutton btInfo;
        private brinoria.objetos.ewbutton btInfoEqui;
    }
}
