namespace brinoria.articulo.UserControls
{
    partial class ArticulosPaginaTarifasCostes
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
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

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArticulosPaginaTarifasCostes));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewFlowPanelCostes = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelCostesDatos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelCostesDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCost_Ult = new brinoria.objetos.ewpanel();
            this.ewTxtPMC = new brinoria.txtbox.ewTxtPrecio();
            this.ewlblPMC = new brinoria.objetos.ewlabel();
            this.ewlblPMS = new brinoria.objetos.ewlabel();
            this.ewpictureinfo1 = new brinoria.objetos.ewpictureinfo();
            this.ewTxtPMS = new brinoria.txtbox.ewTxtPrecio();
            this.ewlblUltimoCoste = new brinoria.objetos.ewlabel();
            this.ewTxtUltimoCoste = new brinoria.txtbox.ewTxtPrecio();
            this.ewpanelPrecioMedio = new brinoria.objetos.ewpanel();
            this.txtFechaUltimaCompra = new brinoria.objetos.ewdate();
            this.ewlblUltimaCompra = new brinoria.objetos.ewlabel();
            this.ewtcCostes = new brinoria.objetos.ewtabcontrol();
            this.tabPageCostesRefProveedor = new System.Windows.Forms.TabPage();
            this.mtgReferpro = new brinoria.objetos.UserControls.Mantegrid();
            this.tabPageCostesCostesAlmacen = new System.Windows.Forms.TabPage();
            this.ewgridCostesAlmacen = new brinoria.objetos.ewgrid();
            this.ewFlowPanelCostes.SuspendLayout();
            this.ewFlowPanelCostesDatos.SuspendLayout();
            this.ewPanelCostesDatos.SuspendLayout();
            this.ewpanelCost_Ult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPMC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureinfo1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUltimoCoste)).BeginInit();
            this.ewpanelPrecioMedio.SuspendLayout();
            this.ewtcCostes.SuspendLayout();
            this.tabPageCostesRefProveedor.SuspendLayout();
            this.tabPageCostesCostesAlmacen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCostesAlmacen)).BeginInit();
            this.SuspendLayout();
            // 
            // ewFlowPanelCostes
            // 
            this.ewFlowPanelCostes.AutoSize = true;
            this.ewFlowPanelCostes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCostes.Controls.Add(this.ewFlowPanelCostesDatos);
            this.ewFlowPanelCostes.Controls.Add(this.ewtcCostes);
            this.ewFlowPanelCostes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCostes.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelCostes.Name = "ewFlowPanelCostes";
            this.ewFlowPanelCostes.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelCostes.TabIndex = 12;
            // 
            // ewFlowPanelCostesDatos
            // 
            this.ewFlowPanelCostesDatos.AutoSize = true;
            this.ewFlowPanelCostesDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelCostesDatos.Controls.Add(this.ewPanelCostesDatos);
            this.ewFlowPanelCostesDatos.Controls.Add(this.ewpanelCost_Ult);
            this.ewFlowPanelCostesDatos.Controls.Add(this.ewpanelPrecioMedio);
            this.ewFlowPanelCostesDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelCostesDatos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelCostesDatos.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelCostesDatos.Name = "ewFlowPanelCostesDatos";
            this.ewFlowPanelCostesDatos.Size = new System.Drawing.Size(906, 100);
            this.ewFlowPanelCostesDatos.TabIndex = 11;
            // 
            // ewPanelCostesDatos
            // 
            this.ewPanelCostesDatos._Panel.AllowDrop = true;
            this.ewPanelCostesDatos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCostesDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelCostesDatos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelCostesDatos._Panel.Name = "_Panel";
            this.ewPanelCostesDatos._Panel.Size = new System.Drawing.Size(906, 65535);
            this.ewPanelCostesDatos._Panel.TabIndex = 1;
            this.ewPanelCostesDatos._Titulo = "Costes";
            this.ewPanelCostesDatos.AllowDrop = true;
            this.ewPanelCostesDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelCostesDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelCostesDatos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelCostesDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelCostesDatos.Name = "ewPanelCostesDatos";
            this.ewPanelCostesDatos.Size = new System.Drawing.Size(906, 25);
            this.ewPanelCostesDatos.TabIndex = 11;
            this.ewPanelCostesDatos.TabStop = false;
            // 
            // ewpanelCost_Ult
            // 
            this.ewpanelCost_Ult.AutoSize = true;
            this.ewpanelCost_Ult.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCost_Ult.Controls.Add(this.ewTxtPMC);
            this.ewpanelCost_Ult.Controls.Add(this.ewlblPMC);
            this.ewpanelCost_Ult.Controls.Add(this.ewlblPMS);
            this.ewpanelCost_Ult.Controls.Add(this.ewpictureinfo1);
            this.ewpanelCost_Ult.Controls.Add(this.ewTxtPMS);
            this.ewpanelCost_Ult.Controls.Add(this.ewlblUltimoCoste);
            this.ewpanelCost_Ult.Controls.Add(this.ewTxtUltimoCoste);
            this.ewpanelCost_Ult.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCost_Ult.Location = new System.Drawing.Point(3, 28);
            this.ewpanelCost_Ult.Name = "ewpanelCost_Ult";
            this.ewpanelCost_Ult.Size = new System.Drawing.Size(833, 31);
            this.ewpanelCost_Ult.TabIndex = 8;
            // 
            // ewTxtPMC
            // 
            this.ewTxtPMC._DescripcionError = "";
            this.ewTxtPMC._DescripcionOpcional = null;
            this.ewTxtPMC._Divisa = "";
            this.ewTxtPMC._EditMode = false;
            this.ewTxtPMC._ErrorValidation = false;
            this.ewTxtPMC._EsOpcionalConfigUser = false;
            this.ewTxtPMC._PermitirConfigUser = true;
            this.ewTxtPMC._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtPMC._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtPMC._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtPMC._ReadOnly = false;
            this.ewTxtPMC._SelectOnEntry = false;
            this.ewTxtPMC._Tooltip = "";
            this.ewTxtPMC._UsuarioPermiteConfigUser = false;
            this.ewTxtPMC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtPMC.Location = new System.Drawing.Point(710, 4);
            this.ewTxtPMC.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtPMC.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtPMC.Name = "ewTxtPMC";
            this.ewTxtPMC.Size = new System.Drawing.Size(120, 24);
            this.ewTxtPMC.TabIndex = 7;
            this.ewTxtPMC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtPMC.ThousandsSeparator = true;
            this.ewTxtPMC.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblPMC
            // 
            this.ewlblPMC._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPMC.AutoSize = true;
            this.ewlblPMC.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPMC.Location = new System.Drawing.Point(615, 8);
            this.ewlblPMC.Name = "ewlblPMC";
            this.ewlblPMC.Size = new System.Drawing.Size(85, 17);
            this.ewlblPMC.TabIndex = 17;
            this.ewlblPMC.Text = "P.M. compra:";
            // 
            // ewlblPMS
            // 
            this.ewlblPMS._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPMS.AutoSize = true;
            this.ewlblPMS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPMS.Location = new System.Drawing.Point(342, 8);
            this.ewlblPMS.Name = "ewlblPMS";
            this.ewlblPMS.Size = new System.Drawing.Size(70, 17);
            this.ewlblPMS.TabIndex = 9;
            this.ewlblPMS.Text = "P.M. stock:";
            // 
            // ewpictureinfo1
            // 
            this.ewpictureinfo1._Tooltip = resources.GetString("ewpictureinfo1._Tooltip");
            this.ewpictureinfo1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpictureinfo1.Image = ((System.Drawing.Image)(resources.GetObject("ewpictureinfo1.Image")));
            this.ewpictureinfo1.Location = new System.Drawing.Point(238, 8);
            this.ewpictureinfo1.Name = "ewpictureinfo1";
            this.ewpictureinfo1.Size = new System.Drawing.Size(16, 16);
            this.ewpictureinfo1.TabIndex = 16;
            this.ewpictureinfo1.TabStop = false;
            this.ewpictureinfo1.Visible = false;
            // 
            // ewTxtPMS
            // 
            this.ewTxtPMS._DescripcionError = "";
            this.ewTxtPMS._DescripcionOpcional = null;
            this.ewTxtPMS._Divisa = "";
            this.ewTxtPMS._EditMode = false;
            this.ewTxtPMS._ErrorValidation = false;
            this.ewTxtPMS._EsOpcionalConfigUser = false;
            this.ewTxtPMS._PermitirConfigUser = true;
            this.ewTxtPMS._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtPMS._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtPMS._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtPMS._ReadOnly = false;
            this.ewTxtPMS._SelectOnEntry = false;
            this.ewTxtPMS._Tooltip = "";
            this.ewTxtPMS._UsuarioPermiteConfigUser = false;
            this.ewTxtPMS.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtPMS.Location = new System.Drawing.Point(421, 4);
            this.ewTxtPMS.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtPMS.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtPMS.Name = "ewTxtPMS";
            this.ewTxtPMS.Size = new System.Drawing.Size(120, 24);
            this.ewTxtPMS.TabIndex = 6;
            this.ewTxtPMS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtPMS.ThousandsSeparator = true;
            this.ewTxtPMS.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblUltimoCoste
            // 
            this.ewlblUltimoCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblUltimoCoste.AutoSize = true;
            this.ewlblUltimoCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblUltimoCoste.Location = new System.Drawing.Point(4, 8);
            this.ewlblUltimoCoste.Name = "ewlblUltimoCoste";
            this.ewlblUltimoCoste.Size = new System.Drawing.Size(84, 17);
            this.ewlblUltimoCoste.TabIndex = 9;
            this.ewlblUltimoCoste.Text = "Último coste:";
            // 
            // ewTxtUltimoCoste
            // 
            this.ewTxtUltimoCoste._DescripcionError = "";
            this.ewTxtUltimoCoste._DescripcionOpcional = null;
            this.ewTxtUltimoCoste._Divisa = "";
            this.ewTxtUltimoCoste._EditMode = false;
            this.ewTxtUltimoCoste._ErrorValidation = false;
            this.ewTxtUltimoCoste._EsOpcionalConfigUser = false;
            this.ewTxtUltimoCoste._PermitirConfigUser = true;
            this.ewTxtUltimoCoste._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtUltimoCoste._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtUltimoCoste._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtUltimoCoste._ReadOnly = false;
            this.ewTxtUltimoCoste._SelectOnEntry = false;
            this.ewTxtUltimoCoste._Tooltip = "";
            this.ewTxtUltimoCoste._UsuarioPermiteConfigUser = false;
            this.ewTxtUltimoCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtUltimoCoste.Location = new System.Drawing.Point(113, 4);
            this.ewTxtUltimoCoste.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.ewTxtUltimoCoste.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147483648});
            this.ewTxtUltimoCoste.Name = "ewTxtUltimoCoste";
            this.ewTxtUltimoCoste.Size = new System.Drawing.Size(120, 24);
            this.ewTxtUltimoCoste.TabIndex = 3;
            this.ewTxtUltimoCoste.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtUltimoCoste.ThousandsSeparator = true;
            this.ewTxtUltimoCoste.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelPrecioMedio
            // 
            this.ewpanelPrecioMedio.AutoSize = true;
            this.ewpanelPrecioMedio.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPrecioMedio.Controls.Add(this.txtFechaUltimaCompra);
            this.ewpanelPrecioMedio.Controls.Add(this.ewlblUltimaCompra);
            this.ewpanelPrecioMedio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPrecioMedio.Location = new System.Drawing.Point(3, 65);
            this.ewpanelPrecioMedio.Name = "ewpanelPrecioMedio";
            this.ewpanelPrecioMedio.Size = new System.Drawing.Size(226, 32);
            this.ewpanelPrecioMedio.TabIndex = 9;
            // 
            // txtFechaUltimaCompra
            // 
            this.txtFechaUltimaCompra._ErrorValidation = false;
            this.txtFechaUltimaCompra._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaUltimaCompra._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaUltimaCompra._Intervalo_Ejercicio = false;
            this.txtFechaUltimaCompra.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaUltimaCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaUltimaCompra.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaUltimaCompra.Location = new System.Drawing.Point(113, 5);
            this.txtFechaUltimaCompra.Name = "txtFechaUltimaCompra";
            this.txtFechaUltimaCompra.Size = new System.Drawing.Size(110, 24);
            this.txtFechaUltimaCompra.TabIndex = 5;
            // 
            // ewlblUltimaCompra
            // 
            this.ewlblUltimaCompra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblUltimaCompra.AutoSize = true;
            this.ewlblUltimaCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblUltimaCompra.Location = new System.Drawing.Point(4, 8);
            this.ewlblUltimaCompra.Name = "ewlblUltimaCompra";
            this.ewlblUltimaCompra.Size = new System.Drawing.Size(97, 17);
            this.ewlblUltimaCompra.TabIndex = 13;
            this.ewlblUltimaCompra.Text = "Última compra:";
            // 
            // ewtcCostes
            // 
            this.ewtcCostes._NavegacionTeclasEspeciales = false;
            this.ewtcCostes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCostes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCostes.Controls.Add(this.tabPageCostesRefProveedor);
            this.ewtcCostes.Controls.Add(this.tabPageCostesCostesAlmacen);
            this.ewtcCostes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtcCostes.Location = new System.Drawing.Point(3, 109);
            this.ewtcCostes.Name = "ewtcCostes";
            this.ewtcCostes.SelectedIndex = 0;
            this.ewtcCostes.Size = new System.Drawing.Size(887, 308);
            this.ewtcCostes.TabIndex = 4;
            // 
            // tabPageCostesRefProveedor
            // 
            this.tabPageCostesRefProveedor.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCostesRefProveedor.Controls.Add(this.mtgReferpro);
            this.tabPageCostesRefProveedor.Location = new System.Drawing.Point(4, 25);
            this.tabPageCostesRefProveedor.Name = "tabPageCostesRefProveedor";
            this.tabPageCostesRefProveedor.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCostesRefProveedor.Size = new System.Drawing.Size(879, 279);
            this.tabPageCostesRefProveedor.TabIndex = 0;
            this.tabPageCostesRefProveedor.Text = "Referencias de proveedor";
            // 
            // mtgReferpro
            // 
            this.mtgReferpro._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgReferpro._Anadir_Text = "&Añadir";
            this.mtgReferpro._Anadir_Tooltip = "";
            this.mtgReferpro._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgReferpro._Borrar_Text = "&Borrar";
            this.mtgReferpro._Borrar_Tooltip = "";
            this.mtgReferpro._CurrentCel = null;
            this.mtgReferpro._Insertar_Text = "Insertar";
            this.mtgReferpro._Insertar_Tooltip = "";
            this.mtgReferpro._InsertarConIntro = true;
            this.mtgReferpro._ManteTRel = null;
            this.mtgReferpro._MostrarBrowMante = false;
            this.mtgReferpro._PrintTitle = null;
            this.mtgReferpro._ReadOnly = false;
            this.mtgReferpro._RecuadroVisible = true;
            this.mtgReferpro._Tactil = false;
            this.mtgReferpro._Texto_Borrar_Registro = "";
            this.mtgReferpro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgReferpro.Location = new System.Drawing.Point(3, 3);
            this.mtgReferpro.Name = "mtgReferpro";
            this.mtgReferpro.Size = new System.Drawing.Size(873, 273);
            this.mtgReferpro.TabIndex = 3;
            // 
            // tabPageCostesCostesAlmacen
            // 
            this.tabPageCostesCostesAlmacen.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCostesCostesAlmacen.Controls.Add(this.ewgridCostesAlmacen);
            this.tabPageCostesCostesAlmacen.Location = new System.Drawing.Point(4, 25);
            this.tabPageCostesCostesAlmacen.Name = "tabPageCostesCostesAlmacen";
            this.tabPageCostesCostesAlmacen.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCostesCostesAlmacen.Size = new System.Drawing.Size(879, 279);
            this.tabPageCostesCostesAlmacen.TabIndex = 1;
            this.tabPageCostesCostesAlmacen.Text = "Costes por almacén";
            // 
            // ewgridCostesAlmacen
            // 
            this.ewgridCostesAlmacen._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridCostesAlmacen._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridCostesAlmacen._DescripcionOpcional = null;
            this.ewgridCostesAlmacen._EditMode = false;
            this.ewgridCostesAlmacen._EsOpcionalConfigUser = false;
            this.ewgridCostesAlmacen._PermitirConfigUser = false;
            this.ewgridCostesAlmacen._UsuarioPermiteConfigUser = false;
            this.ewgridCostesAlmacen.AllowUserToAddRows = false;
            this.ewgridCostesAlmacen.AllowUserToDeleteRows = false;
            this.ewgridCostesAlmacen.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridCostesAlmacen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridCostesAlmacen.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridCostesAlmacen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridCostesAlmacen.EnableHeadersVisualStyles = false;
            this.ewgridCostesAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridCostesAlmacen.Location = new System.Drawing.Point(3, 3);
            this.ewgridCostesAlmacen.Name = "ewgridCostesAlmacen";
            this.ewgridCostesAlmacen.RowHeadersVisible = false;
            this.ewgridCostesAlmacen.Size = new System.Drawing.Size(873, 273);
            this.ewgridCostesAlmacen.TabIndex = 0;
            // 
            // ArticulosPaginaTarifasCostes
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewFlowPanelCostes);
            this.Name = "ArticulosPaginaTarifasCostes";
            this.Size = new System.Drawing.Size(890, 446);
            this.ewFlowPanelCostes.ResumeLayout(false);
            this.ewFlowPanelCostes.PerformLayout();
            this.ewFlowPanelCostesDatos.ResumeLayout(false);
            this.ewFlowPanelCostesDatos.PerformLayout();
            this.ewPanelCostesDatos.ResumeLayout(false);
            this.ewpanelCost_Ult.ResumeLayout(false);
            this.ewpanelCost_Ult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPMC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewpictureinfo1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUltimoCoste)).EndInit();
            this.ewpanelPrecioMedio.ResumeLayout(false);
            this.ewpanelPrecioMedio.PerformLayout();
            this.ewtcCostes.ResumeLayout(false);
            this.tabPageCostesRefProveedor.ResumeLayout(false);
            this.tabPageCostesCostesAlmacen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCostesAlmacen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCostes;
        private brinoria.objetos.ewFlowLayoutPanel ewFlowPanelCostesDatos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelCostesDatos;
        private brinoria.objetos.ewpanel ewpanelCost_Ult;
        private brinoria.objetos.ewdate txtFechaUltimaCompra;
        private brinoria.objetos.ewlabel ewlblUltimoCoste;
        private brinoria.txtbox.ewTxtPrecio ewTxtUltimoCoste;
        private brinoria.objetos.ewlabel ewlblUltimaCompra;
        private brinoria.objetos.ewpanel ewpanelPrecioMedio;
        private brinoria.objetos.ewlabel ewlblPMS;
        private brinoria.txtbox.ewTxtPrecio ewTxtPMS;
        private brinoria.objetos.ewlabel ewlblPMC;
        private brinoria.txtbox.ewTxtPrecio ewTxtPMC;
        private brinoria.objetos.UserControls.Mantegrid mtgReferpro;
        private brinoria.objetos.ewpictureinfo ewpictureinfo1;
        private brinoria.objetos.ewtabcontrol ewtcCostes;
        private System.Windows.Forms.TabPage tabPageCostesRefProveedor;
        private System.Windows.Forms.TabPage tabPageCostesCostesAlmacen;
        private brinoria.objetos.ewgrid ewgridCostesAlmacen;
    }
}
