namespace brinoria.articulo.Forms
{
    partial class frmFamilias
    {
        /// <summary>
        /// Variable del diseñador requerida.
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFamilias));
            this.tpDescuentos = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.mtgDescuentos = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloDescuentos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpModulos = new System.Windows.Forms.TabPage();
            this.ewTabModulos = new brinoria.objetos.ewtabcontrol();
            this.tpTpv = new System.Windows.Forms.TabPage();
            this.ewPanelTituloTPV = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelImagen = new brinoria.objetos.ewpanel();
            this.imgArticuloItem1 = new brinoria.objetos.UserControls.imgArticuloItem();
            this.ewpanelSelFichero = new brinoria.objetos.ewpanel();
            this.ewlblFoto = new brinoria.objetos.ewlabel();
            this.txtSelFichero1 = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewchkVetTpv = new brinoria.objetos.ewcheckbox();
            this._oFlowPanel = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this._oSelApariencia = new brinoria.objetos.UserControls.SelectorApariencia();
            this.ewPanelApariencia = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelPropiedades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAgrup = new brinoria.objetos.ewpanel();
            this._oFlowProp = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelCCompra = new brinoria.objetos.ewpanel();
            this.ewlblCompras = new brinoria.objetos.ewlabel();
            this.txtCtaCmp = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelCventa = new brinoria.objetos.ewpanel();
            this.ewlblVtas = new brinoria.objetos.ewlabel();
            this.txtCtaVtas = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewPanelTCP = new brinoria.objetos.ewpanel();
            this.ewchkAgrup = new brinoria.objetos.ewcheckbox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtxtOrden = new brinoria.objetos.ewnumericupdown();
            this.ewpanelDto = new brinoria.objetos.ewpanel();
            this.ewlblDto = new brinoria.objetos.ewlabel();
            this.ewlblCodIntra = new brinoria.objetos.ewlabel();
            this.ewDescuento = new brinoria.objetos.ewTpc();
            this.txtAdiIntra = new brinoria.objetos.ewtextbox();
            this.ewlblAdiIntra = new brinoria.objetos.ewlabel();
            this.txtCodIntra = new brinoria.objetos.ewtextbox();
            this.configuracionTarifasAutomaticas = new brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas();
            this.selectorApariencia1 = new brinoria.objetos.UserControls.SelectorApariencia();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpDescuentos.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTituloDescuentos.SuspendLayout();
            this.tpModulos.SuspendLayout();
            this.ewTabModulos.SuspendLayout();
            this.tpTpv.SuspendLayout();
            this.ewPanelTituloTPV._Panel.SuspendLayout();
            this.ewPanelTituloTPV.SuspendLayout();
            this.ewpanelImagen.SuspendLayout();
            this.ewpanelSelFichero.SuspendLayout();
            this._oFlowPanel.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewPanelApariencia.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewPanelPropiedades._Panel.SuspendLayout();
            this.ewPanelPropiedades.SuspendLayout();
            this._oFlowProp.SuspendLayout();
            this.ewpanelCCompra.SuspendLayout();
            this.ewpanelCventa.SuspendLayout();
            this.ewPanelTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewtxtOrden)).BeginInit();
            this.ewpanelDto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewDescuento)).BeginInit();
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
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.TabIndex = 3;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.TabIndex = 2;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(714, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(706, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpDescuentos);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new System.Drawing.Size(714, 497);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDescuentos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this._oFlowPanel);
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(0);
            this.tpGeneral.Size = new System.Drawing.Size(706, 465);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(714, 669);
            this._oToolStripContainer.Size = new System.Drawing.Size(714, 716);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(700, 22);
            this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(700, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(3409, 1);
            this.ewLinea1.TabIndex = 4;
            // 
            // tpDescuentos
            // 
            this.tpDescuentos.BackColor = System.Drawing.SystemColors.Control;
            this.tpDescuentos.Controls.Add(this.ewtablelayoutpanel1);
            this.tpDescuentos.Location = new System.Drawing.Point(4, 28);
            this.tpDescuentos.Name = "tpDescuentos";
            this.tpDescuentos.Padding = new System.Windows.Forms.Padding(3);
            this.tpDescuentos.Size = new System.Drawing.Size(629, 197);
            this.tpDescuentos.TabIndex = 1;
            this.tpDescuentos.Text = "Descuentos";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.mtgDescuentos, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloDescuentos, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(623, 191);
            this.ewtablelayoutpanel1.TabIndex = 14;
            // 
            // mtgDescuentos
            // 
            this.mtgDescuentos._Anadir_Location = new System.Drawing.Point(1, 221);
            this.mtgDescuentos._Anadir_Text = "&Añadir";
            this.mtgDescuentos._Anadir_Tooltip = "";
            this.mtgDescuentos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDescuentos._Borrar_Text = "&Borrar";
            this.mtgDescuentos._Borrar_Tooltip = "";
            this.mtgDescuentos._CurrentCel = null;
            this.mtgDescuentos._Insertar_Text = "Insertar";
            this.mtgDescuentos._Insertar_Tooltip = "";
            this.mtgDescuentos._InsertarConIntro = true;
            this.mtgDescuentos._ManteTRel = null;
            this.mtgDescuentos._MostrarBrowMante = false;
            this.mtgDescuentos._ReadOnly = false;
            this.mtgDescuentos._RecuadroVisible = false;
            this.mtgDescuentos._Tactil = false;
            this.mtgDescuentos._Texto_Borrar_Registro = "¿Seguro que desea borrar la línea seleccionada?";
            this.mtgDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgDescuentos.Location = new System.Drawing.Point(3, 35);
            this.mtgDescuentos.Name = "mtgDescuentos";
            this.mtgDescuentos.Size = new System.Drawing.Size(617, 386);
            this.mtgDescuentos.TabIndex = 11;
            // 
            // ewPanelTituloDescuentos
            // 
            this.ewPanelTituloDescuentos._Panel.AllowDrop = true;
            this.ewPanelTituloDescuentos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloDescuentos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescuentos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDescuentos._Panel.Name = "_Panel";
            this.ewPanelTituloDescuentos._Panel.Size = new System.Drawing.Size(698, 72);
            this.ewPanelTituloDescuentos._Panel.TabIndex = 1;
            this.ewPanelTituloDescuentos._Titulo = "Descuentos";
            this.ewPanelTituloDescuentos.AllowDrop = true;
            this.ewPanelTituloDescuentos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDescuentos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDescuentos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDescuentos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDescuentos.Name = "ewPanelTituloDescuentos";
            this.ewPanelTituloDescuentos.Size = new System.Drawing.Size(623, 32);
            this.ewPanelTituloDescuentos.TabIndex = 13;
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = System.Drawing.SystemColors.Control;
            this.tpModulos.Controls.Add(this.ewTabModulos);
            this.tpModulos.Location = new System.Drawing.Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Padding = new System.Windows.Forms.Padding(3);
            this.tpModulos.Size = new System.Drawing.Size(629, 197);
            this.tpModulos.TabIndex = 2;
            this.tpModulos.Text = "Módulos";
            // 
            // ewTabModulos
            // 
            this.ewTabModulos._NavegacionTeclasEspeciales = false;
            this.ewTabModulos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabModulos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabModulos.Controls.Add(this.tpTpv);
            this.ewTabModulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabModulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTabModulos.Location = new System.Drawing.Point(3, 3);
            this.ewTabModulos.Name = "ewTabModulos";
            this.ewTabModulos.SelectedIndex = 0;
            this.ewTabModulos.Size = new System.Drawing.Size(623, 191);
            this.ewTabModulos.TabIndex = 1;
            // 
            // tpTpv
            // 
            this.tpTpv.BackColor = System.Drawing.SystemColors.Control;
            this.tpTpv.Controls.Add(this.ewPanelTituloTPV);
            this.tpTpv.Location = new System.Drawing.Point(4, 25);
            this.tpTpv.Name = "tpTpv";
            this.tpTpv.Padding = new System.Windows.Forms.Padding(3);
            this.tpTpv.Size = new System.Drawing.Size(615, 162);
            this.tpTpv.TabIndex = 0;
            this.tpTpv.Text = "Sage TPV Extra";
            // 
            // ewPanelTituloTPV
            // 
            this.ewPanelTituloTPV._Panel.AllowDrop = true;
            this.ewPanelTituloTPV._Panel.Controls.Add(this.ewpanelImagen);
            this.ewPanelTituloTPV._Panel.Controls.Add(this.ewpanelSelFichero);
            this.ewPanelTituloTPV._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTPV._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloTPV._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTPV._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTPV._Panel.Name = "_Panel";
            this.ewPanelTituloTPV._Panel.Size = new System.Drawing.Size(609, 156);
            this.ewPanelTituloTPV._Panel.TabIndex = 1;
            this.ewPanelTituloTPV._Titulo = "TPV";
            this.ewPanelTituloTPV.AllowDrop = true;
            this.ewPanelTituloTPV.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTPV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTPV.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTPV.Location = new System.Drawing.Point(3, 3);
            this.ewPanelTituloTPV.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTPV.Name = "ewPanelTituloTPV";
            this.ewPanelTituloTPV.Size = new System.Drawing.Size(609, 156);
            this.ewPanelTituloTPV.TabIndex = 0;
            // 
            // ewpanelImagen
            // 
            this.ewpanelImagen.Controls.Add(this.imgArticuloItem1);
            this.ewpanelImagen.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelImagen.Location = new System.Drawing.Point(3, 71);
            this.ewpanelImagen.Name = "ewpanelImagen";
            this.ewpanelImagen.Size = new System.Drawing.Size(230, 230);
            this.ewpanelImagen.TabIndex = 7;
            // 
            // imgArticuloItem1
            // 
            this.imgArticuloItem1._Alto = 230;
            this.imgArticuloItem1._Ancho = 230;
            this.imgArticuloItem1._AutoLoad = true;
            this.imgArticuloItem1._Parent = null;
            this.imgArticuloItem1._PreviewDocument = false;
            this.imgArticuloItem1._SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgArticuloItem1._Zoom = false;
            this.imgArticuloItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgArticuloItem1.Location = new System.Drawing.Point(0, 0);
            this.imgArticuloItem1.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.imgArticuloItem1.Name = "imgArticuloItem1";
            this.imgArticuloItem1.Size = new System.Drawing.Size(230, 230);
            this.imgArticuloItem1.TabIndex = 6;
            // 
            // ewpanelSelFichero
            // 
            this.ewpanelSelFichero.AutoSize = true;
            this.ewpanelSelFichero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelSelFichero.Controls.Add(this.ewlblFoto);
            this.ewpanelSelFichero.Controls.Add(this.txtSelFichero1);
            this.ewpanelSelFichero.Controls.Add(this.ewchkVetTpv);
            this.ewpanelSelFichero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelSelFichero.Location = new System.Drawing.Point(0, 30);
            this.ewpanelSelFichero.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelSelFichero.Name = "ewpanelSelFichero";
            this.ewpanelSelFichero.Size = new System.Drawing.Size(546, 36);
            this.ewpanelSelFichero.TabIndex = 5;
            // 
            // ewlblFoto
            // 
            this.ewlblFoto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFoto.AutoSize = true;
            this.ewlblFoto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFoto.Location = new System.Drawing.Point(136, 7);
            this.ewlblFoto.Name = "ewlblFoto";
            this.ewlblFoto.Size = new System.Drawing.Size(37, 17);
            this.ewlblFoto.TabIndex = 2;
            this.ewlblFoto.Text = "Foto:";
            // 
            // txtSelFichero1
            // 
            this.txtSelFichero1._EsconderBotonBorrar = false;
            this.txtSelFichero1._FromDialog = false;
            this.txtSelFichero1._PathDestino = null;
            this.txtSelFichero1._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFichero1._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFichero1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtSelFichero1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSelFichero1.Location = new System.Drawing.Point(182, 4);
            this.txtSelFichero1.Margin = new System.Windows.Forms.Padding(6);
            this.txtSelFichero1.Name = "txtSelFichero1";
            this.txtSelFichero1.Padding = new System.Windows.Forms.Padding(6);
            this.txtSelFichero1.Size = new System.Drawing.Size(358, 26);
            this.txtSelFichero1.TabIndex = 3;
            // 
            // ewchkVetTpv
            // 
            this.ewchkVetTpv._DescripcionError = "";
            this.ewchkVetTpv._DescripcionOpcional = null;
            this.ewchkVetTpv._EditMode = false;
            this.ewchkVetTpv._EsOpcionalConfigUser = false;
            this.ewchkVetTpv._GuardarEnSettings = false;
            this.ewchkVetTpv._OpcionConfiguracion = "";
            this.ewchkVetTpv._PermitirConfigUser = true;
            this.ewchkVetTpv._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkVetTpv._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkVetTpv._UsuarioPermiteConfigUser = false;
            this.ewchkVetTpv.AutoSize = true;
            this.ewchkVetTpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkVetTpv.Location = new System.Drawing.Point(3, 6);
            this.ewchkVetTpv.Name = "ewchkVetTpv";
            this.ewchkVetTpv.Size = new System.Drawing.Size(90, 21);
            this.ewchkVetTpv.TabIndex = 0;
            this.ewchkVetTpv.Text = "Ver en TPV";
            this.ewchkVetTpv.UseVisualStyleBackColor = true;
            // 
            // _oFlowPanel
            // 
            this._oFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPanel.Controls.Add(this.ewtablelayoutpanel2);
            this._oFlowPanel.Controls.Add(this.ewtablelayoutpanel3);
            this._oFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPanel.Location = new System.Drawing.Point(0, 0);
            this._oFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowPanel.Name = "_oFlowPanel";
            this._oFlowPanel.Size = new System.Drawing.Size(706, 465);
            this._oFlowPanel.TabIndex = 0;
            // 
            // ewtablelayoutpanel2
            // 
            this.ewtablelayoutpanel2.ColumnCount = 1;
            this.ewtablelayoutpanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel2.Controls.Add(this._oSelApariencia, 0, 1);
            this.ewtablelayoutpanel2.Controls.Add(this.ewPanelApariencia, 0, 0);
            this.ewtablelayoutpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel2.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.ewtablelayoutpanel2.Name = "ewtablelayoutpanel2";
            this.ewtablelayoutpanel2.Padding = new System.Windows.Forms.Padding(3);
            this.ewtablelayoutpanel2.RowCount = 2;
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.ewtablelayoutpanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel2.Size = new System.Drawing.Size(700, 112);
            this.ewtablelayoutpanel2.TabIndex = 0;
            // 
            // _oSelApariencia
            // 
            this._oSelApariencia._FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this._oSelApariencia._Usar_Fichero = false;
            this._oSelApariencia.AutoSize = true;
            this._oSelApariencia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oSelApariencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._oSelApariencia.Location = new System.Drawing.Point(6, 38);
            this._oSelApariencia.MaximumSize = new System.Drawing.Size(635, 0);
            this._oSelApariencia.Name = "_oSelApariencia";
            this._oSelApariencia.Size = new System.Drawing.Size(631, 69);
            this._oSelApariencia.TabIndex = 1;
            // 
            // ewPanelApariencia
            // 
            this.ewPanelApariencia._Panel.AllowDrop = true;
            this.ewPanelApariencia._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelApariencia._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelApariencia._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelApariencia._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.ewPanelApariencia._Panel.Name = "_Panel";
            this.ewPanelApariencia._Panel.Size = new System.Drawing.Size(694, 32);
            this.ewPanelApariencia._Panel.TabIndex = 1;
            this.ewPanelApariencia._Titulo = "Apariencia";
            this.ewPanelApariencia.AllowDrop = true;
            this.ewPanelApariencia.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelApariencia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelApariencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelApariencia.Location = new System.Drawing.Point(3, 3);
            this.ewPanelApariencia.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelApariencia.Name = "ewPanelApariencia";
            this.ewPanelApariencia.Size = new System.Drawing.Size(694, 32);
            this.ewPanelApariencia.TabIndex = 0;
            // 
            // ewtablelayoutpanel3
            // 
            this.ewtablelayoutpanel3.ColumnCount = 1;
            this.ewtablelayoutpanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel3.Controls.Add(this.ewPanelPropiedades, 0, 0);
            this.ewtablelayoutpanel3.Controls.Add(this._oFlowProp, 0, 1);
            this.ewtablelayoutpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel3.Location = new System.Drawing.Point(3, 128);
            this.ewtablelayoutpanel3.Name = "ewtablelayoutpanel3";
            this.ewtablelayoutpanel3.RowCount = 2;
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.ewtablelayoutpanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel3.Size = new System.Drawing.Size(700, 334);
            this.ewtablelayoutpanel3.TabIndex = 11;
            // 
            // ewPanelPropiedades
            // 
            this.ewPanelPropiedades._Panel.AllowDrop = true;
            this.ewPanelPropiedades._Panel.Controls.Add(this.ewpanelAgrup);
            this.ewPanelPropiedades._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPropiedades._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPropiedades._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPropiedades._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.ewPanelPropiedades._Panel.Name = "_Panel";
            this.ewPanelPropiedades._Panel.Size = new System.Drawing.Size(700, 32);
            this.ewPanelPropiedades._Panel.TabIndex = 1;
            this.ewPanelPropiedades._Titulo = "Propiedades";
            this.ewPanelPropiedades.AllowDrop = true;
            this.ewPanelPropiedades.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPropiedades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPropiedades.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPropiedades.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPropiedades.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPropiedades.Name = "ewPanelPropiedades";
            this.ewPanelPropiedades.Size = new System.Drawing.Size(700, 32);
            this.ewPanelPropiedades.TabIndex = 0;
            // 
            // ewpanelAgrup
            // 
            this.ewpanelAgrup.AutoSize = true;
            this.ewpanelAgrup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAgrup.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAgrup.Location = new System.Drawing.Point(211, 784);
            this.ewpanelAgrup.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAgrup.Name = "ewpanelAgrup";
            this.ewpanelAgrup.Size = new System.Drawing.Size(0, 0);
            this.ewpanelAgrup.TabIndex = 4;
            // 
            // _oFlowProp
            // 
            this._oFlowProp.Controls.Add(this.ewpanelCCompra);
            this._oFlowProp.Controls.Add(this.ewpanelCventa);
            this._oFlowProp.Controls.Add(this.ewPanelTCP);
            this._oFlowProp.Controls.Add(this.ewpanelDto);
            this._oFlowProp.Controls.Add(this.configuracionTarifasAutomaticas);
            this._oFlowProp.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowProp.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowProp.Location = new System.Drawing.Point(3, 35);
            this._oFlowProp.Name = "_oFlowProp";
            this._oFlowProp.Size = new System.Drawing.Size(694, 447);
            this._oFlowProp.TabIndex = 5;
            // 
            // ewpanelCCompra
            // 
            this.ewpanelCCompra.AutoSize = true;
            this.ewpanelCCompra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCCompra.Controls.Add(this.ewlblCompras);
            this.ewpanelCCompra.Controls.Add(this.txtCtaCmp);
            this.ewpanelCCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCCompra.Location = new System.Drawing.Point(0, 0);
            this.ewpanelCCompra.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCCompra.Name = "ewpanelCCompra";
            this.ewpanelCCompra.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanelCCompra.Size = new System.Drawing.Size(694, 39);
            this.ewpanelCCompra.TabIndex = 0;
            // 
            // ewlblCompras
            // 
            this.ewlblCompras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCompras.AutoSize = true;
            this.ewlblCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCompras.Location = new System.Drawing.Point(15, 12);
            this.ewlblCompras.Name = "ewlblCompras";
            this.ewlblCompras.Size = new System.Drawing.Size(84, 17);
            this.ewlblCompras.TabIndex = 0;
            this.ewlblCompras.Text = "Cta. Compra:";
            // 
            // txtCtaCmp
            // 
            this.txtCtaCmp._Alto_Despleg_Combo = 106;
            this.txtCtaCmp._Ancho_Despleg_Combo = 197;
            this.txtCtaCmp._AnchoCombo = 0;
            this.txtCtaCmp._Autoload_Mante_FirstValue = false;
            this.txtCtaCmp._Browser_Campo_Predet = "NOMBRE";
            this.txtCtaCmp._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCtaCmp._Browser_Clave = "CODIGO";
            this.txtCtaCmp._Browser_Database = "GESTION";
            this.txtCtaCmp._Browser_Tabla = "CUENTAS";
            this.txtCtaCmp._Browser_Titulo = "Listado de cuentas";
            this.txtCtaCmp._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCtaCmp._CaracterAncho = ' ';
            this.txtCtaCmp._Clave = "CODIGO";
            this.txtCtaCmp._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCtaCmp._CrearManteSiCodigoNoExiste = true;
            this.txtCtaCmp._Database = "GESTION";
            this.txtCtaCmp._DescripcionError = "";
            this.txtCtaCmp._DescripcionOpcional = null;
            this.txtCtaCmp._EditMode = false;
            this.txtCtaCmp._EsOpcionalConfigUser = false;
            this.txtCtaCmp._Expandir = true;
            this.txtCtaCmp._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtaCmp._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCtaCmp._ListaTodosCodigos")));
            this.txtCtaCmp._Mante = "CUENTAS";
            this.txtCtaCmp._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCtaCmp._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCtaCmp._Mostrar_Mensaje = true;
            this.txtCtaCmp._MostrarCif = false;
            this.txtCtaCmp._Nombre = "NOMBRE";
            this.txtCtaCmp._PermitirConfigUser = true;
            this.txtCtaCmp._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCtaCmp._Relleno = '0';
            this.txtCtaCmp._Tabla = "CUENTAS";
            this.txtCtaCmp._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCtaCmp._UsuarioPermiteConfigUser = false;
            this.txtCtaCmp._Valor_Vacio = true;
            this.txtCtaCmp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtaCmp.Location = new System.Drawing.Point(160, 9);
            this.txtCtaCmp.Margin = new System.Windows.Forms.Padding(2);
            this.txtCtaCmp.Name = "txtCtaCmp";
            this.txtCtaCmp.Size = new System.Drawing.Size(529, 25);
            this.txtCtaCmp.TabIndex = 1;
            // 
            // ewpanelCventa
            // 
            this.ewpanelCventa.AutoSize = true;
            this.ewpanelCventa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCventa.Controls.Add(this.ewlblVtas);
            this.ewpanelCventa.Controls.Add(this.txtCtaVtas);
            this.ewpanelCventa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCventa.Location = new System.Drawing.Point(0, 39);
            this.ewpanelCventa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCventa.Name = "ewpanelCventa";
            this.ewpanelCventa.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanelCventa.Size = new System.Drawing.Size(694, 38);
            this.ewpanelCventa.TabIndex = 1;
            // 
            // ewlblVtas
            // 
            this.ewlblVtas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblVtas.AutoSize = true;
            this.ewlblVtas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVtas.Location = new System.Drawing.Point(15, 12);
            this.ewlblVtas.Name = "ewlblVtas";
            this.ewlblVtas.Size = new System.Drawing.Size(69, 17);
            this.ewlblVtas.TabIndex = 0;
            this.ewlblVtas.Text = "Cta. Venta:";
            // 
            // txtCtaVtas
            // 
            this.txtCtaVtas._Alto_Despleg_Combo = 106;
            this.txtCtaVtas._Ancho_Despleg_Combo = 197;
            this.txtCtaVtas._AnchoCombo = 0;
            this.txtCtaVtas._Autoload_Mante_FirstValue = false;
            this.txtCtaVtas._Browser_Campo_Predet = "NOMBRE";
            this.txtCtaVtas._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCtaVtas._Browser_Clave = "CODIGO";
            this.txtCtaVtas._Browser_Database = "GESTION";
            this.txtCtaVtas._Browser_Tabla = "CUENTAS";
            this.txtCtaVtas._Browser_Titulo = "Listado de cuentas";
            this.txtCtaVtas._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCtaVtas._CaracterAncho = ' ';
            this.txtCtaVtas._Clave = "CODIGO";
            this.txtCtaVtas._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCtaVtas._CrearManteSiCodigoNoExiste = true;
            this.txtCtaVtas._Database = "GESTION";
            this.txtCtaVtas._DescripcionError = "";
            this.txtCtaVtas._DescripcionOpcional = null;
            this.txtCtaVtas._EditMode = false;
            this.txtCtaVtas._EsOpcionalConfigUser = false;
            this.txtCtaVtas._Expandir = true;
            this.txtCtaVtas._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtaVtas._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCtaVtas._ListaTodosCodigos")));
            this.txtCtaVtas._Mante = "CUENTAS";
            this.txtCtaVtas._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCtaVtas._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCtaVtas._Mostrar_Mensaje = true;
            this.txtCtaVtas._MostrarCif = false;
            this.txtCtaVtas._Nombre = "NOMBRE";
            this.txtCtaVtas._PermitirConfigUser = true;
            this.txtCtaVtas._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCtaVtas._Relleno = '0';
            this.txtCtaVtas._Tabla = "CUENTAS";
            this.txtCtaVtas._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCtaVtas._UsuarioPermiteConfigUser = false;
            this.txtCtaVtas._Valor_Vacio = true;
            this.txtCtaVtas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCtaVtas.Location = new System.Drawing.Point(160, 8);
            this.txtCtaVtas.Margin = new System.Windows.Forms.Padding(2);
            this.txtCtaVtas.Name = "txtCtaVtas";
            this.txtCtaVtas.Size = new System.Drawing.Size(529, 25);
            this.txtCtaVtas.TabIndex = 1;
            // 
            // ewPanelTCP
            // 
            this.ewPanelTCP.AutoSize = true;
            this.ewPanelTCP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTCP.Controls.Add(this.ewchkAgrup);
            this.ewPanelTCP.Controls.Add(this.ewlabel1);
            this.ewPanelTCP.Controls.Add(this.ewtxtOrden);
            this.ewPanelTCP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTCP.Location = new System.Drawing.Point(0, 77);
            this.ewPanelTCP.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTCP.Name = "ewPanelTCP";
            this.ewPanelTCP.Padding = new System.Windows.Forms.Padding(3);
            this.ewPanelTCP.Size = new System.Drawing.Size(541, 38);
            this.ewPanelTCP.TabIndex = 2;
            // 
            // ewchkAgrup
            // 
            this.ewchkAgrup._DescripcionError = "";
            this.ewchkAgrup._DescripcionOpcional = null;
            this.ewchkAgrup._EditMode = false;
            this.ewchkAgrup._EsOpcionalConfigUser = false;
            this.ewchkAgrup._GuardarEnSettings = false;
            this.ewchkAgrup._OpcionConfiguracion = "";
            this.ewchkAgrup._PermitirConfigUser = true;
            this.ewchkAgrup._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkAgrup._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkAgrup._UsuarioPermiteConfigUser = false;
            this.ewchkAgrup.AutoSize = true;
            this.ewchkAgrup.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkAgrup.Location = new System.Drawing.Point(273, 10);
            this.ewchkAgrup.Name = "ewchkAgrup";
            this.ewchkAgrup.Size = new System.Drawing.Size(262, 21);
            this.ewchkAgrup.TabIndex = 2;
            this.ewchkAgrup.Text = "Agrupar artículos en impresión de venta";
            this.ewchkAgrup.UseVisualStyleBackColor = true;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(15, 12);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(48, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Orden:";
            // 
            // ewtxtOrden
            // 
            this.ewtxtOrden._DescripcionError = "";
            this.ewtxtOrden._DescripcionOpcional = null;
            this.ewtxtOrden._EditMode = false;
            this.ewtxtOrden._ErrorValidation = false;
            this.ewtxtOrden._EsOpcionalConfigUser = false;
            this.ewtxtOrden._PermitirConfigUser = true;
            this.ewtxtOrden._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtOrden._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtOrden._ReadOnly = false;
            this.ewtxtOrden._SelectOnEntry = false;
            this.ewtxtOrden._Tooltip = "";
            this.ewtxtOrden._UsuarioPermiteConfigUser = false;
            this.ewtxtOrden.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtOrden.Location = new System.Drawing.Point(160, 8);
            this.ewtxtOrden.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.ewtxtOrden.Name = "ewtxtOrden";
            this.ewtxtOrden.Size = new System.Drawing.Size(84, 24);
            this.ewtxtOrden.TabIndex = 1;
            this.ewtxtOrden.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtxtOrden.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelDto
            // 
            this.ewpanelDto.AutoSize = true;
            this.ewpanelDto.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDto.Controls.Add(this.ewlblDto);
            this.ewpanelDto.Controls.Add(this.ewlblCodIntra);
            this.ewpanelDto.Controls.Add(this.ewDescuento);
            this.ewpanelDto.Controls.Add(this.txtAdiIntra);
            this.ewpanelDto.Controls.Add(this.ewlblAdiIntra);
            this.ewpanelDto.Controls.Add(this.txtCodIntra);
            this.ewpanelDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDto.Location = new System.Drawing.Point(0, 115);
            this.ewpanelDto.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDto.Name = "ewpanelDto";
            this.ewpanelDto.Padding = new System.Windows.Forms.Padding(3);
            this.ewpanelDto.Size = new System.Drawing.Size(541, 71);
            this.ewpanelDto.TabIndex = 3;
            // 
            // ewlblDto
            // 
            this.ewlblDto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDto.AutoSize = true;
            this.ewlblDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDto.Location = new System.Drawing.Point(15, 12);
            this.ewlblDto.Name = "ewlblDto";
            this.ewlblDto.Size = new System.Drawing.Size(87, 17);
            this.ewlblDto.TabIndex = 0;
            this.ewlblDto.Text = "% Descuento:";
            // 
            // ewlblCodIntra
            // 
            this.ewlblCodIntra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodIntra.AutoSize = true;
            this.ewlblCodIntra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCodIntra.Location = new System.Drawing.Point(15, 45);
            this.ewlblCodIntra.Name = "ewlblCodIntra";
            this.ewlblCodIntra.Size = new System.Drawing.Size(134, 17);
            this.ewlblCodIntra.TabIndex = 2;
            this.ewlblCodIntra.Text = "Código CN8 Intrastat:";
            // 
            // ewDescuento
            // 
            this.ewDescuento._DescripcionError = "";
            this.ewDescuento._DescripcionOpcional = null;
            this.ewDescuento._EditMode = false;
            this.ewDescuento._ErrorValidation = false;
            this.ewDescuento._EsOpcionalConfigUser = false;
            this.ewDescuento._PermitirConfigUser = true;
            this.ewDescuento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewDescuento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewDescuento._ReadOnly = false;
            this.ewDescuento._SelectOnEntry = false;
            this.ewDescuento._Tooltip = "";
            this.ewDescuento._UsuarioPermiteConfigUser = false;
            this.ewDescuento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewDescuento.Location = new System.Drawing.Point(160, 8);
            this.ewDescuento.Name = "ewDescuento";
            this.ewDescuento.Size = new System.Drawing.Size(84, 24);
            this.ewDescuento.TabIndex = 1;
            this.ewDescuento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewDescuento.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // txtAdiIntra
            // 
            this.txtAdiIntra._CanChangeStyle = false;
            this.txtAdiIntra._DescripcionError = "";
            this.txtAdiIntra._DescripcionOpcional = null;
            this.txtAdiIntra._EditMode = false;
            this.txtAdiIntra._ErrorValidation = false;
            this.txtAdiIntra._EsOpcionalConfigUser = false;
            this.txtAdiIntra._NoMostrarTecladoTactil = false;
            this.txtAdiIntra._PasswordChar = '\0';
            this.txtAdiIntra._PermitirConfigUser = true;
            this.txtAdiIntra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAdiIntra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtAdiIntra._SoloNumeros = false;
            this.txtAdiIntra._Tactil_Teclat_Numeric = false;
            this.txtAdiIntra._Tooltip = "";
            this.txtAdiIntra._UsuarioPermiteConfigUser = false;
            this.txtAdiIntra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtAdiIntra.Location = new System.Drawing.Point(435, 43);
            this.txtAdiIntra.Name = "txtAdiIntra";
            this.txtAdiIntra.Size = new System.Drawing.Size(100, 22);
            this.txtAdiIntra.TabIndex = 5;
            // 
            // ewlblAdiIntra
            // 
            this.ewlblAdiIntra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblAdiIntra.AutoSize = true;
            this.ewlblAdiIntra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblAdiIntra.Location = new System.Drawing.Point(270, 45);
            this.ewlblAdiIntra.Name = "ewlblAdiIntra";
            this.ewlblAdiIntra.Size = new System.Drawing.Size(161, 17);
            this.ewlblAdiIntra.TabIndex = 4;
            this.ewlblAdiIntra.Text = "Código adicional Intrastat:";
            // 
            // txtCodIntra
            // 
            this.txtCodIntra._CanChangeStyle = false;
            this.txtCodIntra._DescripcionError = "";
            this.txtCodIntra._DescripcionOpcional = null;
            this.txtCodIntra._EditMode = false;
            this.txtCodIntra._ErrorValidation = false;
            this.txtCodIntra._EsOpcionalConfigUser = false;
            this.txtCodIntra._NoMostrarTecladoTactil = false;
            this.txtCodIntra._PasswordChar = '\0';
            this.txtCodIntra._PermitirConfigUser = true;
            this.txtCodIntra._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCodIntra._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCodIntra._SoloNumeros = false;
            this.txtCodIntra._Tactil_Teclat_Numeric = false;
            this.txtCodIntra._Tooltip = "";
            this.txtCodIntra._UsuarioPermiteConfigUser = false;
            this.txtCodIntra.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCodIntra.Location = new System.Drawing.Point(160, 43);
            this.txtCodIntra.Name = "txtCodIntra";
            this.txtCodIntra.Size = new System.Drawing.Size(100, 22);
            this.txtCodIntra.TabIndex = 3;
            // 
            // configuracionTarifasAutomaticas
            // 
            this.configuracionTarifasAutomaticas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.configuracionTarifasAutomaticas.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configuracionTarifasAutomaticas.Location = new System.Drawing.Point(0, 186);
            this.configuracionTarifasAutomaticas.Margin = new System.Windows.Forms.Padding(0);
            this.configuracionTarifasAutomaticas.Name = "configuracionTarifasAutomaticas";
            this.configuracionTarifasAutomaticas.Size = new System.Drawing.Size(694, 106);
            this.configuracionTarifasAutomaticas.TabIndex = 4;
            // 
            // selectorApariencia1
            // 
            this.selectorApariencia1._FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this.selectorApariencia1.AutoSize = true;
            this.selectorApariencia1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.selectorApariencia1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.selectorApariencia1.Location = new System.Drawing.Point(5, 32);
            this.selectorApariencia1.MaximumSize = new System.Drawing.Size(635, 0);
            this.selectorApariencia1.Name = "selectorApariencia1";
            this.selectorApariencia1.Size = new System.Drawing.Size(631, 69);
            this.selectorApariencia1.TabIndex = 0;
            // 
            // frmFamilias
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(714, 749);
            this.Name = "frmFamilias";
            this.Text = "frmFamilias";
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
            this.tpDescuentos.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTituloDescuentos.ResumeLayout(false);
            this.tpModulos.ResumeLayout(false);
            this.ewTabModulos.ResumeLayout(false);
            this.tpTpv.ResumeLayout(false);
            this.ewPanelTituloTPV._Panel.ResumeLayout(false);
            this.ewPanelTituloTPV._Panel.PerformLayout();
            this.ewPanelTituloTPV.ResumeLayout(false);
            this.ewpanelImagen.ResumeLayout(false);
            this.ewpanelSelFichero.ResumeLayout(false);
            this.ewpanelSelFichero.PerformLayout();
            this._oFlowPanel.ResumeLayout(false);
            this.ewtablelayoutpanel2.ResumeLayout(false);
            this.ewtablelayoutpanel2.PerformLayout();
            this.ewPanelApariencia.ResumeLayout(false);
            this.ewtablelayoutpanel3.ResumeLayout(false);
            this.ewPanelPropiedades._Panel.ResumeLayout(false);
            this.ewPanelPropiedades._Panel.PerformLayout();
            this.ewPanelPropiedades.ResumeLayout(false);
            this._oFlowProp.ResumeLayout(false);
            this._oFlowProp.PerformLayout();
            this.ewpanelCCompra.ResumeLayout(false);
            this.ewpanelCCompra.PerformLayout();
            this.ewpanelCventa.ResumeLayout(false);
            this.ewpanelCventa.PerformLayout();
            this.ewPanelTCP.ResumeLayout(false);
            this.ewPanelTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewtxtOrden)).EndInit();
            this.ewpanelDto.ResumeLayout(false);
            this.ewpanelDto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewDescuento)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel _oFlowPanel;
        private brinoria.objetos.ewlabel ewlblCompras;
        private brinoria.txtbox.UserControls.txtCuenta txtCtaCmp;
        private brinoria.objetos.ewlabel ewlblVtas;
        private brinoria.txtbox.UserControls.txtCuenta txtCtaVtas;
        private brinoria.objetos.ewcheckbox ewchkVetTpv;
        private brinoria.objetos.UserControls.imgArticuloItem imgArticuloItem1;
        private brinoria.objetos.ewlabel ewlblDto;
        private brinoria.objetos.ewTpc ewDescuento;
        private brinoria.objetos.ewpanel ewpanelAgrup;
        private brinoria.objetos.ewpanel ewpanelDto;
        private brinoria.objetos.ewpanel ewpanelCventa;
        private brinoria.objetos.ewpanel ewpanelCCompra;
        private brinoria.objetos.ewpanel ewpanelSelFichero;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelApariencia;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPropiedades;
        private brinoria.objetos.ewlabel ewlblFoto;
        private System.Windows.Forms.TabPage tpDescuentos;
        private brinoria.objetos.UserControls.Mantegrid mtgDescuentos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDescuentos;
        private System.Windows.Forms.TabPage tpModulos;
        private brinoria.objetos.ewtabcontrol ewTabModulos;
        private System.Windows.Forms.TabPage tpTpv;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTPV;
        private brinoria.objetos.ewpanel ewpanelImagen;
        private brinoria.objetos.UserControls.SelectorApariencia _oSelApariencia;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowProp;
        private brinoria.objetos.UserControls.SelectorApariencia selectorApariencia1;
        private brinoria.objetos.ewpanel ewPanelTCP;
        private brinoria.objetos.ewcheckbox ewchkAgrup;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewnumericupdown ewtxtOrden;
        private brinoria.objetos.ewtextbox txtCodIntra;
        private brinoria.objetos.ewlabel ewlblCodIntra;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel2;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel3;
        private brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas configuracionTarifasAutomaticas;
        private brinoria.objetos.ewtextbox txtAdiIntra;
        private brinoria.objetos.ewlabel ewlblAdiIntra;
    }
}
