namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaContadoresVentas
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

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelContadores = new brinoria.objetos.ewpanel();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewFlowLayoutPanel6 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelContadorPlantillaPresu = new brinoria.objetos.ewpanel();
            this.ewlabel84 = new brinoria.objetos.ewlabel();
            this.spPresup = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorTraspaso = new brinoria.objetos.ewpanel();
            this.ewlabel41 = new brinoria.objetos.ewlabel();
            this.spTrasp = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorRegularizacion = new brinoria.objetos.ewpanel();
            this.spRegula = new brinoria.objetos.ewnumericupdown();
            this.ewlabel42 = new brinoria.objetos.ewlabel();
            this.ewPanelContadorAlbProduccion = new brinoria.objetos.ewpanel();
            this.ewlabelProduc = new brinoria.objetos.ewlabel();
            this.spProd = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorAlbTransformacion = new brinoria.objetos.ewpanel();
            this.ewlabelTransforma = new brinoria.objetos.ewlabel();
            this.spTrans = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorGenerador = new brinoria.objetos.ewpanel();
            this.ewlabelComunica = new brinoria.objetos.ewlabel();
            this.spComunica = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorFactCuotas = new brinoria.objetos.ewpanel();
            this.ewlabel85 = new brinoria.objetos.ewlabel();
            this.spCuotas = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorHojaRep = new brinoria.objetos.ewpanel();
            this.ewlabel86 = new brinoria.objetos.ewlabel();
            this.spReparto = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorFacturasVentas = new brinoria.objetos.ewpanel();
            this.ewlabel25 = new brinoria.objetos.ewlabel();
            this.spFact = new brinoria.objetos.ewnumericupdown();
            this.ewPanelContadorRectificativas = new brinoria.objetos.ewpanel();
            this.spRectificativas = new brinoria.objetos.ewnumericupdown();
            this.ewlabel73 = new brinoria.objetos.ewlabel();
            this.ewpanelRemesaCobro = new brinoria.objetos.ewpanel();
            this.ewlabel93 = new brinoria.objetos.ewlabel();
            this.spRemesa = new brinoria.objetos.ewnumericupdown();
            this.ewpanelAgrupPrevCobro = new brinoria.objetos.ewpanel();
            this.ewlabel95 = new brinoria.objetos.ewlabel();
            this.spRefundir = new brinoria.objetos.ewnumericupdown();
            this.ewManteGridContadoresEmpresaVentas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelContadores.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewFlowLayoutPanel6.SuspendLayout();
            this.ewPanelContadorPlantillaPresu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spPresup)).BeginInit();
            this.ewPanelContadorTraspaso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTrasp)).BeginInit();
            this.ewPanelContadorRegularizacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRegula)).BeginInit();
            this.ewPanelContadorAlbProduccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spProd)).BeginInit();
            this.ewPanelContadorAlbTransformacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTrans)).BeginInit();
            this.ewPanelContadorGenerador.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spComunica)).BeginInit();
            this.ewPanelContadorFactCuotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCuotas)).BeginInit();
            this.ewPanelContadorHojaRep.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spReparto)).BeginInit();
            this.ewPanelContadorFacturasVentas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFact)).BeginInit();
            this.ewPanelContadorRectificativas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRectificativas)).BeginInit();
            this.ewpanelRemesaCobro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesa)).BeginInit();
            this.ewpanelAgrupPrevCobro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundir)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanelContadores
            // 
            this.ewpanelContadores.Controls.Add(this.ewPanelTituloOpciones);
            this.ewpanelContadores.Controls.Add(this.ewtablelayoutpanel1);
            this.ewpanelContadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelContadores.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContadores.Location = new System.Drawing.Point(3, 3);
            this.ewpanelContadores.Name = "ewpanelContadores";
            this.ewpanelContadores.Size = new System.Drawing.Size(952, 479);
            this.ewpanelContadores.TabIndex = 0;
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(671, 670);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Contadores empresa";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(19, 0);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(914, 26);
            this.ewPanelTituloOpciones.TabIndex = 15;
            this.ewPanelTituloOpciones.TabStop = false;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowLayoutPanel6, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewManteGridContadoresEmpresaVentas, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(19, 31);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(914, 428);
            this.ewtablelayoutpanel1.TabIndex = 16;
            // 
            // ewFlowLayoutPanel6
            // 
            this.ewFlowLayoutPanel6.AutoSize = true;
            this.ewFlowLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorPlantillaPresu);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorTraspaso);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorRegularizacion);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorAlbProduccion);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorAlbTransformacion);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorGenerador);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorFactCuotas);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorHojaRep);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorFacturasVentas);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewPanelContadorRectificativas);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewpanelRemesaCobro);
            this.ewFlowLayoutPanel6.Controls.Add(this.ewpanelAgrupPrevCobro);
            this.ewFlowLayoutPanel6.Location = new System.Drawing.Point(3, 3);
            this.ewFlowLayoutPanel6.Name = "ewFlowLayoutPanel6";
            this.ewFlowLayoutPanel6.Size = new System.Drawing.Size(869, 240);
            this.ewFlowLayoutPanel6.TabIndex = 0;
            // 
            // ewPanelContadorPlantillaPresu
            // 
            this.ewPanelContadorPlantillaPresu.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorPlantillaPresu.Controls.Add(this.ewlabel84);
            this.ewPanelContadorPlantillaPresu.Controls.Add(this.spPresup);
            this.ewPanelContadorPlantillaPresu.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorPlantillaPresu.Location = new System.Drawing.Point(0, 0);
            this.ewPanelContadorPlantillaPresu.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorPlantillaPresu.Name = "ewPanelContadorPlantillaPresu";
            this.ewPanelContadorPlantillaPresu.Size = new System.Drawing.Size(411, 40);
            this.ewPanelContadorPlantillaPresu.TabIndex = 2;
            // 
            // ewlabel84
            // 
            this.ewlabel84._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel84.AutoSize = true;
            this.ewlabel84.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel84.Location = new System.Drawing.Point(3, 12);
            this.ewlabel84.Name = "ewlabel84";
            this.ewlabel84.Size = new System.Drawing.Size(156, 17);
            this.ewlabel84.TabIndex = 26;
            this.ewlabel84.Text = "Plantillas de documentos:";
            // 
            // spPresup
            // 
            this.spPresup._DescripcionError = "";
            this.spPresup._DescripcionOpcional = null;
            this.spPresup._EditMode = false;
            this.spPresup._ErrorValidation = false;
            this.spPresup._EsOpcionalConfigUser = false;
            this.spPresup._PermitirConfigUser = true;
            this.spPresup._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spPresup._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spPresup._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spPresup._ReadOnly = false;
            this.spPresup._SelectOnEntry = false;
            this.spPresup._Tooltip = "";
            this.spPresup._UsuarioPermiteConfigUser = false;
            this.spPresup.BackColor = System.Drawing.SystemColors.Window;
            this.spPresup.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spPresup.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spPresup.Location = new System.Drawing.Point(191, 9);
            this.spPresup.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spPresup.Name = "spPresup";
            this.spPresup.Size = new System.Drawing.Size(121, 24);
            this.spPresup.TabIndex = 2;
            this.spPresup.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spPresup.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorTraspaso
            // 
            this.ewPanelContadorTraspaso.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorTraspaso.Controls.Add(this.ewlabel41);
            this.ewPanelContadorTraspaso.Controls.Add(this.spTrasp);
            this.ewPanelContadorTraspaso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorTraspaso.Location = new System.Drawing.Point(411, 0);
            this.ewPanelContadorTraspaso.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorTraspaso.Name = "ewPanelContadorTraspaso";
            this.ewPanelContadorTraspaso.Size = new System.Drawing.Size(458, 40);
            this.ewPanelContadorTraspaso.TabIndex = 3;
            // 
            // ewlabel41
            // 
            this.ewlabel41._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel41.AutoSize = true;
            this.ewlabel41.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel41.Location = new System.Drawing.Point(131, 12);
            this.ewlabel41.Name = "ewlabel41";
            this.ewlabel41.Size = new System.Drawing.Size(143, 17);
            this.ewlabel41.TabIndex = 13;
            this.ewlabel41.Text = "Albaranes de traspaso:";
            // 
            // spTrasp
            // 
            this.spTrasp._DescripcionError = "";
            this.spTrasp._DescripcionOpcional = null;
            this.spTrasp._EditMode = false;
            this.spTrasp._ErrorValidation = false;
            this.spTrasp._EsOpcionalConfigUser = false;
            this.spTrasp._PermitirConfigUser = true;
            this.spTrasp._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spTrasp._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spTrasp._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spTrasp._ReadOnly = false;
            this.spTrasp._SelectOnEntry = false;
            this.spTrasp._Tooltip = "";
            this.spTrasp._UsuarioPermiteConfigUser = false;
            this.spTrasp.BackColor = System.Drawing.SystemColors.Window;
            this.spTrasp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spTrasp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spTrasp.Location = new System.Drawing.Point(329, 9);
            this.spTrasp.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spTrasp.Name = "spTrasp";
            this.spTrasp.Size = new System.Drawing.Size(121, 24);
            this.spTrasp.TabIndex = 3;
            this.spTrasp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spTrasp.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorRegularizacion
            // 
            this.ewPanelContadorRegularizacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorRegularizacion.Controls.Add(this.spRegula);
            this.ewPanelContadorRegularizacion.Controls.Add(this.ewlabel42);
            this.ewPanelContadorRegularizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorRegularizacion.Location = new System.Drawing.Point(0, 40);
            this.ewPanelContadorRegularizacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorRegularizacion.Name = "ewPanelContadorRegularizacion";
            this.ewPanelContadorRegularizacion.Size = new System.Drawing.Size(411, 40);
            this.ewPanelContadorRegularizacion.TabIndex = 4;
            // 
            // spRegula
            // 
            this.spRegula._DescripcionError = "";
            this.spRegula._DescripcionOpcional = null;
            this.spRegula._EditMode = false;
            this.spRegula._ErrorValidation = false;
            this.spRegula._EsOpcionalConfigUser = false;
            this.spRegula._PermitirConfigUser = true;
            this.spRegula._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spRegula._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spRegula._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spRegula._ReadOnly = false;
            this.spRegula._SelectOnEntry = false;
            this.spRegula._Tooltip = "";
            this.spRegula._UsuarioPermiteConfigUser = false;
            this.spRegula.BackColor = System.Drawing.SystemColors.Window;
            this.spRegula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRegula.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRegula.Location = new System.Drawing.Point(191, 9);
            this.spRegula.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spRegula.Name = "spRegula";
            this.spRegula.Size = new System.Drawing.Size(121, 24);
            this.spRegula.TabIndex = 4;
            this.spRegula.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRegula.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel42
            // 
            this.ewlabel42._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel42.AutoSize = true;
            this.ewlabel42.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel42.Location = new System.Drawing.Point(3, 12);
            this.ewlabel42.Name = "ewlabel42";
            this.ewlabel42.Size = new System.Drawing.Size(174, 17);
            this.ewlabel42.TabIndex = 15;
            this.ewlabel42.Text = "Albaranes de regularización:";
            // 
            // ewPanelContadorAlbProduccion
            // 
            this.ewPanelContadorAlbProduccion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorAlbProduccion.Controls.Add(this.ewlabelProduc);
            this.ewPanelContadorAlbProduccion.Controls.Add(this.spProd);
            this.ewPanelContadorAlbProduccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorAlbProduccion.Location = new System.Drawing.Point(411, 40);
            this.ewPanelContadorAlbProduccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorAlbProduccion.Name = "ewPanelContadorAlbProduccion";
            this.ewPanelContadorAlbProduccion.Size = new System.Drawing.Size(458, 40);
            this.ewPanelContadorAlbProduccion.TabIndex = 5;
            this.ewPanelContadorAlbProduccion.Visible = false;
            // 
            // ewlabelProduc
            // 
            this.ewlabelProduc._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelProduc.AutoSize = true;
            this.ewlabelProduc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProduc.Location = new System.Drawing.Point(131, 12);
            this.ewlabelProduc.Name = "ewlabelProduc";
            this.ewlabelProduc.Size = new System.Drawing.Size(158, 17);
            this.ewlabelProduc.TabIndex = 19;
            this.ewlabelProduc.Text = "Albaranes de producción:";
            // 
            // spProd
            // 
            this.spProd._DescripcionError = "";
            this.spProd._DescripcionOpcional = null;
            this.spProd._EditMode = false;
            this.spProd._ErrorValidation = false;
            this.spProd._EsOpcionalConfigUser = false;
            this.spProd._PermitirConfigUser = true;
            this.spProd._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spProd._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spProd._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spProd._ReadOnly = false;
            this.spProd._SelectOnEntry = false;
            this.spProd._Tooltip = "";
            this.spProd._UsuarioPermiteConfigUser = false;
            this.spProd.BackColor = System.Drawing.SystemColors.Window;
            this.spProd.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spProd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spProd.Location = new System.Drawing.Point(329, 9);
            this.spProd.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spProd.Name = "spProd";
            this.spProd.Size = new System.Drawing.Size(121, 24);
            this.spProd.TabIndex = 5;
            this.spProd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spProd.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorAlbTransformacion
            // 
            this.ewPanelContadorAlbTransformacion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorAlbTransformacion.Controls.Add(this.ewlabelTransforma);
            this.ewPanelContadorAlbTransformacion.Controls.Add(this.spTrans);
            this.ewPanelContadorAlbTransformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorAlbTransformacion.Location = new System.Drawing.Point(0, 80);
            this.ewPanelContadorAlbTransformacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorAlbTransformacion.Name = "ewPanelContadorAlbTransformacion";
            this.ewPanelContadorAlbTransformacion.Size = new System.Drawing.Size(411, 40);
            this.ewPanelContadorAlbTransformacion.TabIndex = 6;
            this.ewPanelContadorAlbTransformacion.Visible = false;
            // 
            // ewlabelTransforma
            // 
            this.ewlabelTransforma._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTransforma.AutoSize = true;
            this.ewlabelTransforma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTransforma.Location = new System.Drawing.Point(3, 12);
            this.ewlabelTransforma.Name = "ewlabelTransforma";
            this.ewlabelTransforma.Size = new System.Drawing.Size(180, 17);
            this.ewlabelTransforma.TabIndex = 21;
            this.ewlabelTransforma.Text = "Albaranes de transformación:";
            // 
            // spTrans
            // 
            this.spTrans._DescripcionError = "";
            this.spTrans._DescripcionOpcional = null;
            this.spTrans._EditMode = false;
            this.spTrans._ErrorValidation = false;
            this.spTrans._EsOpcionalConfigUser = false;
            this.spTrans._PermitirConfigUser = true;
            this.spTrans._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spTrans._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spTrans._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spTrans._ReadOnly = false;
            this.spTrans._SelectOnEntry = false;
            this.spTrans._Tooltip = "";
            this.spTrans._UsuarioPermiteConfigUser = false;
            this.spTrans.BackColor = System.Drawing.SystemColors.Window;
            this.spTrans.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spTrans.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spTrans.Location = new System.Drawing.Point(191, 9);
            this.spTrans.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spTrans.Name = "spTrans";
            this.spTrans.Size = new System.Drawing.Size(121, 24);
            this.spTrans.TabIndex = 6;
            this.spTrans.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spTrans.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorGenerador
            // 
            this.ewPanelContadorGenerador.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorGenerador.Controls.Add(this.ewlabelComunica);
            this.ewPanelContadorGenerador.Controls.Add(this.spComunica);
            this.ewPanelContadorGenerador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorGenerador.Location = new System.Drawing.Point(411, 80);
            this.ewPanelContadorGenerador.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorGenerador.Name = "ewPanelContadorGenerador";
            this.ewPanelContadorGenerador.Size = new System.Drawing.Size(458, 40);
            this.ewPanelContadorGenerador.TabIndex = 7;
            // 
            // ewlabelComunica
            // 
            this.ewlabelComunica._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelComunica.AutoSize = true;
            this.ewlabelComunica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelComunica.Location = new System.Drawing.Point(131, 12);
            this.ewlabelComunica.Name = "ewlabelComunica";
            this.ewlabelComunica.Size = new System.Drawing.Size(174, 17);
            this.ewlabelComunica.TabIndex = 0;
            this.ewlabelComunica.Text = "Generador de comunicados:";
            // 
            // spComunica
            // 
            this.spComunica._DescripcionError = "";
            this.spComunica._DescripcionOpcional = null;
            this.spComunica._EditMode = false;
            this.spComunica._ErrorValidation = false;
            this.spComunica._EsOpcionalConfigUser = false;
            this.spComunica._PermitirConfigUser = true;
            this.spComunica._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spComunica._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spComunica._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spComunica._ReadOnly = false;
            this.spComunica._SelectOnEntry = false;
            this.spComunica._Tooltip = "";
            this.spComunica._UsuarioPermiteConfigUser = false;
            this.spComunica.BackColor = System.Drawing.SystemColors.Window;
            this.spComunica.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spComunica.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spComunica.Location = new System.Drawing.Point(329, 9);
            this.spComunica.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spComunica.Name = "spComunica";
            this.spComunica.Size = new System.Drawing.Size(121, 24);
            this.spComunica.TabIndex = 7;
            this.spComunica.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spComunica.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorFactCuotas
            // 
            this.ewPanelContadorFactCuotas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorFactCuotas.Controls.Add(this.ewlabel85);
            this.ewPanelContadorFactCuotas.Controls.Add(this.spCuotas);
            this.ewPanelContadorFactCuotas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorFactCuotas.Location = new System.Drawing.Point(0, 120);
            this.ewPanelContadorFactCuotas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorFactCuotas.Name = "ewPanelContadorFactCuotas";
            this.ewPanelContadorFactCuotas.Size = new System.Drawing.Size(411, 40);
            this.ewPanelContadorFactCuotas.TabIndex = 8;
            // 
            // ewlabel85
            // 
            this.ewlabel85._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel85.AutoSize = true;
            this.ewlabel85.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel85.Location = new System.Drawing.Point(3, 12);
            this.ewlabel85.Name = "ewlabel85";
            this.ewlabel85.Size = new System.Drawing.Size(138, 17);
            this.ewlabel85.TabIndex = 28;
            this.ewlabel85.Text = "Facturación de cuotas:";
            // 
            // spCuotas
            // 
            this.spCuotas._DescripcionError = "";
            this.spCuotas._DescripcionOpcional = null;
            this.spCuotas._EditMode = false;
            this.spCuotas._ErrorValidation = false;
            this.spCuotas._EsOpcionalConfigUser = false;
            this.spCuotas._PermitirConfigUser = true;
            this.spCuotas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spCuotas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spCuotas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spCuotas._ReadOnly = false;
            this.spCuotas._SelectOnEntry = false;
            this.spCuotas._Tooltip = "";
            this.spCuotas._UsuarioPermiteConfigUser = false;
            this.spCuotas.BackColor = System.Drawing.SystemColors.Window;
            this.spCuotas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spCuotas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spCuotas.Location = new System.Drawing.Point(191, 9);
            this.spCuotas.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spCuotas.Name = "spCuotas";
            this.spCuotas.Size = new System.Drawing.Size(121, 24);
            this.spCuotas.TabIndex = 8;
            this.spCuotas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spCuotas.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorHojaRep
            // 
            this.ewPanelContadorHojaRep.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorHojaRep.Controls.Add(this.ewlabel86);
            this.ewPanelContadorHojaRep.Controls.Add(this.spReparto);
            this.ewPanelContadorHojaRep.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorHojaRep.Location = new System.Drawing.Point(411, 120);
            this.ewPanelContadorHojaRep.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorHojaRep.Name = "ewPanelContadorHojaRep";
            this.ewPanelContadorHojaRep.Size = new System.Drawing.Size(458, 40);
            this.ewPanelContadorHojaRep.TabIndex = 9;
            // 
            // ewlabel86
            // 
            this.ewlabel86._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel86.AutoSize = true;
            this.ewlabel86.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel86.Location = new System.Drawing.Point(131, 12);
            this.ewlabel86.Name = "ewlabel86";
            this.ewlabel86.Size = new System.Drawing.Size(111, 17);
            this.ewlabel86.TabIndex = 30;
            this.ewlabel86.Text = "Hojas de reparto:";
            // 
            // spReparto
            // 
            this.spReparto._DescripcionError = "";
            this.spReparto._DescripcionOpcional = null;
            this.spReparto._EditMode = false;
            this.spReparto._ErrorValidation = false;
            this.spReparto._EsOpcionalConfigUser = false;
            this.spReparto._PermitirConfigUser = true;
            this.spReparto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spReparto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spReparto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spReparto._ReadOnly = false;
            this.spReparto._SelectOnEntry = false;
            this.spReparto._Tooltip = "";
            this.spReparto._UsuarioPermiteConfigUser = false;
            this.spReparto.BackColor = System.Drawing.SystemColors.Window;
            this.spReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spReparto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spReparto.Location = new System.Drawing.Point(329, 9);
            this.spReparto.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spReparto.Name = "spReparto";
            this.spReparto.Size = new System.Drawing.Size(121, 24);
            this.spReparto.TabIndex = 9;
            this.spReparto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spReparto.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorFacturasVentas
            // 
            this.ewPanelContadorFacturasVentas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorFacturasVentas.Controls.Add(this.ewlabel25);
            this.ewPanelContadorFacturasVentas.Controls.Add(this.spFact);
            this.ewPanelContadorFacturasVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContadorFacturasVentas.Location = new System.Drawing.Point(0, 160);
            this.ewPanelContadorFacturasVentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorFacturasVentas.Name = "ewPanelContadorFacturasVentas";
            this.ewPanelContadorFacturasVentas.Size = new System.Drawing.Size(411, 40);
            this.ewPanelContadorFacturasVentas.TabIndex = 10;
            // 
            // ewlabel25
            // 
            this.ewlabel25._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel25.AutoSize = true;
            this.ewlabel25.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel25.Location = new System.Drawing.Point(3, 12);
            this.ewlabel25.Name = "ewlabel25";
            this.ewlabel25.Size = new System.Drawing.Size(59, 17);
            this.ewlabel25.TabIndex = 30;
            this.ewlabel25.Text = "Facturas:";
            // 
            // spFact
            // 
            this.spFact._DescripcionError = "";
            this.spFact._DescripcionOpcional = null;
            this.spFact._EditMode = false;
            this.spFact._ErrorValidation = false;
            this.spFact._EsOpcionalConfigUser = false;
            this.spFact._PermitirConfigUser = true;
            this.spFact._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spFact._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spFact._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spFact._ReadOnly = false;
            this.spFact._SelectOnEntry = false;
            this.spFact._Tooltip = "";
            this.spFact._UsuarioPermiteConfigUser = false;
            this.spFact.BackColor = System.Drawing.SystemColors.Window;
            this.spFact.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spFact.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spFact.Location = new System.Drawing.Point(191, 9);
            this.spFact.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spFact.Name = "spFact";
            this.spFact.Size = new System.Drawing.Size(121, 24);
            this.spFact.TabIndex = 9;
            this.spFact.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spFact.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelContadorRectificativas
            // 
            this.ewPanelContadorRectificativas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ewPanelContadorRectificativas.Controls.Add(this.spRectificativas);
            this.ewPanelContadorRectificativas.Controls.Add(this.ewlabel73);
            this.ewPanelContadorRectificativas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelContadorRectificativas.Location = new System.Drawing.Point(411, 160);
            this.ewPanelContadorRectificativas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContadorRectificativas.Name = "ewPanelContadorRectificativas";
            this.ewPanelContadorRectificativas.Size = new System.Drawing.Size(458, 40);
            this.ewPanelContadorRectificativas.TabIndex = 11;
            // 
            // spRectificativas
            // 
            this.spRectificativas._DescripcionError = "";
            this.spRectificativas._DescripcionOpcional = null;
            this.spRectificativas._EditMode = false;
            this.spRectificativas._ErrorValidation = false;
            this.spRectificativas._EsOpcionalConfigUser = false;
            this.spRectificativas._PermitirConfigUser = true;
            this.spRectificativas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spRectificativas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spRectificativas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.spRectificativas._ReadOnly = false;
            this.spRectificativas._SelectOnEntry = false;
            this.spRectificativas._Tooltip = "";
            this.spRectificativas._UsuarioPermiteConfigUser = false;
            this.spRectificativas.BackColor = System.Drawing.SystemColors.Window;
            this.spRectificativas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRectificativas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRectificativas.Location = new System.Drawing.Point(329, 9);
            this.spRectificativas.Maximum = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.spRectificativas.Name = "spRectificativas";
            this.spRectificativas.Size = new System.Drawing.Size(121, 24);
            this.spRectificativas.TabIndex = 11;
            this.spRectificativas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRectificativas.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel73
            // 
            this.ewlabel73._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel73.AutoSize = true;
            this.ewlabel73.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel73.Location = new System.Drawing.Point(131, 12);
            this.ewlabel73.Name = "ewlabel73";
            this.ewlabel73.Size = new System.Drawing.Size(134, 17);
            this.ewlabel73.TabIndex = 31;
            this.ewlabel73.Text = "Facturas rectificativas:";
            // 
            // ewpanelRemesaCobro
            // 
            this.ewpanelRemesaCobro.Controls.Add(this.ewlabel93);
            this.ewpanelRemesaCobro.Controls.Add(this.spRemesa);
            this.ewpanelRemesaCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRemesaCobro.Location = new System.Drawing.Point(0, 200);
            this.ewpanelRemesaCobro.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRemesaCobro.Name = "ewpanelRemesaCobro";
            this.ewpanelRemesaCobro.Size = new System.Drawing.Size(411, 40);
            this.ewpanelRemesaCobro.TabIndex = 12;
            // 
            // ewlabel93
            // 
            this.ewlabel93._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel93.AutoSize = true;
            this.ewlabel93.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel93.Location = new System.Drawing.Point(3, 12);
            this.ewlabel93.Name = "ewlabel93";
            this.ewlabel93.Size = new System.Drawing.Size(121, 17);
            this.ewlabel93.TabIndex = 13;
            this.ewlabel93.Text = "Remesas de cobro:";
            // 
            // spRemesa
            // 
            this.spRemesa._DescripcionError = "";
            this.spRemesa._DescripcionOpcional = null;
            this.spRemesa._EditMode = false;
            this.spRemesa._ErrorValidation = false;
            this.spRemesa._EsOpcionalConfigUser = false;
            this.spRemesa._PermitirConfigUser = true;
            this.spRemesa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spRemesa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spRemesa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.spRemesa._ReadOnly = false;
            this.spRemesa._SelectOnEntry = false;
            this.spRemesa._Tooltip = "";
            this.spRemesa._UsuarioPermiteConfigUser = false;
            this.spRemesa.BackColor = System.Drawing.SystemColors.Window;
            this.spRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRemesa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRemesa.Location = new System.Drawing.Point(191, 9);
            this.spRemesa.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spRemesa.Name = "spRemesa";
            this.spRemesa.Size = new System.Drawing.Size(121, 24);
            this.spRemesa.TabIndex = 12;
            this.spRemesa.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRemesa.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelAgrupPrevCobro
            // 
            this.ewpanelAgrupPrevCobro.Controls.Add(this.ewlabel95);
            this.ewpanelAgrupPrevCobro.Controls.Add(this.spRefundir);
            this.ewpanelAgrupPrevCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAgrupPrevCobro.Location = new System.Drawing.Point(411, 200);
            this.ewpanelAgrupPrevCobro.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAgrupPrevCobro.Name = "ewpanelAgrupPrevCobro";
            this.ewpanelAgrupPrevCobro.Size = new System.Drawing.Size(458, 40);
            this.ewpanelAgrupPrevCobro.TabIndex = 13;
            // 
            // ewlabel95
            // 
            this.ewlabel95._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel95.AutoSize = true;
            this.ewlabel95.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel95.Location = new System.Drawing.Point(131, 12);
            this.ewlabel95.Name = "ewlabel95";
            this.ewlabel95.Size = new System.Drawing.Size(197, 17);
            this.ewlabel95.TabIndex = 19;
            this.ewlabel95.Text = "Agrup. de previsiones de cobro:";
            // 
            // spRefundir
            // 
            this.spRefundir._DescripcionError = "";
            this.spRefundir._DescripcionOpcional = null;
            this.spRefundir._EditMode = false;
            this.spRefundir._ErrorValidation = false;
            this.spRefundir._EsOpcionalConfigUser = false;
            this.spRefundir._PermitirConfigUser = true;
            this.spRefundir._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.spRefundir._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.spRefundir._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.spRefundir._ReadOnly = false;
            this.spRefundir._SelectOnEntry = false;
            this.spRefundir._Tooltip = "";
            this.spRefundir._UsuarioPermiteConfigUser = false;
            this.spRefundir.BackColor = System.Drawing.SystemColors.Window;
            this.spRefundir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.spRefundir.ForeColor = System.Drawing.SystemColors.ControlText;
            this.spRefundir.Location = new System.Drawing.Point(329, 9);
            this.spRefundir.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.spRefundir.Name = "spRefundir";
            this.spRefundir.Size = new System.Drawing.Size(121, 24);
            this.spRefundir.TabIndex = 13;
            this.spRefundir.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.spRefundir.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewManteGridContadoresEmpresaVentas
            // 
            this.ewManteGridContadoresEmpresaVentas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ewManteGridContadoresEmpresaVentas._Anadir_Text = "Añadir";
            this.ewManteGridContadoresEmpresaVentas._Anadir_Tooltip = "";
            this.ewManteGridContadoresEmpresaVentas._Anadir_Visible = false;
            this.ewManteGridContadoresEmpresaVentas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewManteGridContadoresEmpresaVentas._Borrar_Text = "Borrar";
            this.ewManteGridContadoresEmpresaVentas._Borrar_Tooltip = "";
            this.ewManteGridContadoresEmpresaVentas._Borrar_Visible = false;
            this.ewManteGridContadoresEmpresaVentas._CurrentCel = null;
            this.ewManteGridContadoresEmpresaVentas._Insertar_Text = "Insertar";
            this.ewManteGridContadoresEmpresaVentas._Insertar_Tooltip = "";
            this.ewManteGridContadoresEmpresaVentas._InsertarConIntro = true;
            this.ewManteGridContadoresEmpresaVentas._ManteTRel = null;
            this.ewManteGridContadoresEmpresaVentas._MostrarBrowMante = false;
            this.ewManteGridContadoresEmpresaVentas._PrintTitle = null;
            this.ewManteGridContadoresEmpresaVentas._ReadOnly = false;
            this.ewManteGridContadoresEmpresaVentas._RecuadroVisible = false;
            this.ewManteGridContadoresEmpresaVentas._Tactil = false;
            this.ewManteGridContadoresEmpresaVentas._Texto_Borrar_Registro = "";
            this.ewManteGridContadoresEmpresaVentas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewManteGridContadoresEmpresaVentas.Location = new System.Drawing.Point(0, 246);
            this.ewManteGridContadoresEmpresaVentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewManteGridContadoresEmpresaVentas.MinimumSize = new System.Drawing.Size(320, 110);
            this.ewManteGridContadoresEmpresaVentas.Name = "ewManteGridContadoresEmpresaVentas";
            this.ewManteGridContadoresEmpresaVentas.Size = new System.Drawing.Size(872, 182);
            this.ewManteGridContadoresEmpresaVentas.TabIndex = 0;
            // 
            // EmpresaPaginaContadoresVentas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelContadores);
            this.MinimumSize = new System.Drawing.Size(958, 445);
            this.Name = "EmpresaPaginaContadoresVentas";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(958, 485);
            this.ewpanelContadores.ResumeLayout(false);
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewFlowLayoutPanel6.ResumeLayout(false);
            this.ewPanelContadorPlantillaPresu.ResumeLayout(false);
            this.ewPanelContadorPlantillaPresu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spPresup)).EndInit();
            this.ewPanelContadorTraspaso.ResumeLayout(false);
            this.ewPanelContadorTraspaso.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTrasp)).EndInit();
            this.ewPanelContadorRegularizacion.ResumeLayout(false);
            this.ewPanelContadorRegularizacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRegula)).EndInit();
            this.ewPanelContadorAlbProduccion.ResumeLayout(false);
            this.ewPanelContadorAlbProduccion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spProd)).EndInit();
            this.ewPanelContadorAlbTransformacion.ResumeLayout(false);
            this.ewPanelContadorAlbTransformacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spTrans)).EndInit();
            this.ewPanelContadorGenerador.ResumeLayout(false);
            this.ewPanelContadorGenerador.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spComunica)).EndInit();
            this.ewPanelContadorFactCuotas.ResumeLayout(false);
            this.ewPanelContadorFactCuotas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spCuotas)).EndInit();
            this.ewPanelContadorHojaRep.ResumeLayout(false);
            this.ewPanelContadorHojaRep.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spReparto)).EndInit();
            this.ewPanelContadorFacturasVentas.ResumeLayout(false);
            this.ewPanelContadorFacturasVentas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spFact)).EndInit();
            this.ewPanelContadorRectificativas.ResumeLayout(false);
            this.ewPanelContadorRectificativas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRectificativas)).EndInit();
            this.ewpanelRemesaCobro.ResumeLayout(false);
            this.ewpanelRemesaCobro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRemesa)).EndInit();
            this.ewpanelAgrupPrevCobro.ResumeLayout(false);
            this.ewpanelAgrupPrevCobro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spRefundir)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private objetos.ewpanel ewpanelContadores;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPanel6;
        private objetos.ewpanel ewPanelContadorPlantillaPresu;
        private objetos.ewlabel ewlabel84;
        private objetos.ewnumericupdown spPresup;
        private objetos.ewpanel ewPanelContadorTraspaso;
        private objetos.ewlabel ewlabel41;
        private objetos.ewnumericupdown spTrasp;
        private objetos.ewpanel ewPanelContadorRegularizacion;
        private objetos.ewnumericupdown spRegula;
        private objetos.ewlabel ewlabel42;
        private objetos.ewpanel ewPanelContadorAlbProduccion;
        private objetos.ewlabel ewlabelProduc;
        private objetos.ewnumericupdown spProd;
        private objetos.ewpanel ewPanelContadorAlbTransformacion;
        private objetos.ewlabel ewlabelTransforma;
        private objetos.ewnumericupdown spTrans;
        private objetos.ewpanel ewPanelContadorGenerador;
        private objetos.ewlabel ewlabelComunica;
        private objetos.ewnumericupdown spComunica;
        private objetos.ewpanel ewPanelContadorFactCuotas;
        private objetos.ewlabel ewlabel85;
        private objetos.ewnumericupdown spCuotas;
        private objetos.ewpanel ewPanelContadorHojaRep;
        private objetos.ewlabel ewlabel86;
        private objetos.ewnumericupdown spReparto;
        private objetos.ewpanel ewPanelContadorFacturasVentas;
        private objetos.ewlabel ewlabel25;
        private objetos.ewnumericupdown spFact;
        private objetos.ewpanel ewPanelContadorRectificativas;
        private objetos.ewnumericupdown spRectificativas;
        private objetos.ewlabel ewlabel73;
        private objetos.UserControls.Mantegrid ewManteGridContadoresEmpresaVentas;
        private objetos.ewpanel ewpanelRemesaCobro;
        private objetos.ewlabel ewlabel93;
        private objetos.ewnumericupdown spRemesa;
        private objetos.ewpanel ewpanelAgrupPrevCobro;
        private objetos.ewlabel ewlabel95;
        private objetos.ewnumericupdown spRefundir;
    }
}
