namespace brinoria.formul.Forms
{
    partial class frmCamposAdicionales
    {
        /// <summary>
        /// Variable del diseñador necesaria.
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

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbTipo = new brinoria.objetos.ewcombobox();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtLongitud = new brinoria.objetos.txtImporte();
            this.ewPanelTituloDefinicion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelDefinicion = new brinoria.objetos.ewpanel();
            this.ewLabelTipo = new brinoria.objetos.ewlabel();
            this.ewLabelLongitud = new brinoria.objetos.ewlabel();
            this.ewPanelTituloIncluir = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelIncluir = new brinoria.objetos.ewpanel();
            this.chkLotes = new brinoria.objetos.ewcheckbox();
            this.chkComprasPreguntar = new brinoria.objetos.ewcheckbox();
            this.chkVentasPreguntar = new brinoria.objetos.ewcheckbox();
            this.chkCompras = new brinoria.objetos.ewcheckbox();
            this.chkVentas = new brinoria.objetos.ewcheckbox();
            this.chkClientes = new brinoria.objetos.ewcheckbox();
            this.chkProveedores = new brinoria.objetos.ewcheckbox();
            this.chkArticulos = new brinoria.objetos.ewcheckbox();
            this.tpDefecto = new System.Windows.Forms.TabPage();
            this.ManteGridValoresDefecto = new brinoria.objetos.UserControls.Mantegrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLongitud)).BeginInit();
            this.ewPanelTituloDefinicion._Panel.SuspendLayout();
            this.ewPanelTituloDefinicion.SuspendLayout();
            this.ewPanelDefinicion.SuspendLayout();
            this.ewPanelTituloIncluir._Panel.SuspendLayout();
            this.ewPanelTituloIncluir.SuspendLayout();
            this.ewPanelIncluir.SuspendLayout();
            this.tpDefecto.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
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
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(561, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(553, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpDefecto);
            this.ewtcPaginas.Size = new System.Drawing.Size(561, 404);
            this.ewtcPaginas.SelectedIndexChanged += new System.EventHandler(this.ewtcPaginas_SelectedIndexChanged);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDefecto, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewPanelTituloIncluir);
            this.tpGeneral.Controls.Add(this.ewPanelTituloDefinicion);
            this.tpGeneral.Size = new System.Drawing.Size(553, 372);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(561, 576);
            this._oToolStripContainer.Size = new System.Drawing.Size(561, 576);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(0, 17);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(0, 17);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(0, 1);
            this.ewLinea1.TabIndex = 4;
            // 
            // cmbTipo
            // 
            this.cmbTipo._ErrorValidation = false;
            // 
            // 
            // 
            this.cmbTipo._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipo._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cmbTipo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipo.FormattingEnabled = true;
            this.cmbTipo.Location = new System.Drawing.Point(101, 35);
            this.cmbTipo.Name = "cmbTipo";
            this.cmbTipo.Size = new System.Drawing.Size(180, 24);
            this.cmbTipo.TabIndex = 1;
            this.cmbTipo.SelectedIndexChanged += new System.EventHandler(this.cmbTipo_SelectedIndexChanged);
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(11, 39);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(37, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Tipo:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(11, 72);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(62, 17);
            this.ewlabel2.TabIndex = 2;
            this.ewlabel2.Text = "Longitud:";
            // 
            // txtLongitud
            // 
            this.txtLongitud._Divisa = "";
            this.txtLongitud._ErrorValidation = false;
            // 
            // 
            // 
            this.txtLongitud._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtLongitud._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtLongitud._ReadOnly = false;
            this.txtLongitud._SelectOnEntry = true;
            this.txtLongitud._Tooltip = "";
            this.txtLongitud.BackColor = System.Drawing.SystemColors.Window;
            this.txtLongitud.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLongitud.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtLongitud.Location = new System.Drawing.Point(101, 68);
            this.txtLongitud.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLongitud.Name = "txtLongitud";
            this.txtLongitud.Size = new System.Drawing.Size(110, 24);
            this.txtLongitud.TabIndex = 3;
            this.txtLongitud.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLongitud.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelTituloDefinicion
            // 
            // 
            // ewPanelTituloDefinicion._Panel
            // 
            this.ewPanelTituloDefinicion._Panel.AllowDrop = true;
            this.ewPanelTituloDefinicion._Panel.Controls.Add(this.ewPanelDefinicion);
            this.ewPanelTituloDefinicion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDefinicion._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloDefinicion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDefinicion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDefinicion._Panel.Name = "_Panel";
            this.ewPanelTituloDefinicion._Panel.Size = new System.Drawing.Size(532, 102);
            this.ewPanelTituloDefinicion._Panel.TabIndex = 1;
            this.ewPanelTituloDefinicion._Titulo = "Definición";
            this.ewPanelTituloDefinicion.AllowDrop = true;
            this.ewPanelTituloDefinicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDefinicion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDefinicion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDefinicion.Location = new System.Drawing.Point(14, 12);
            this.ewPanelTituloDefinicion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDefinicion.Name = "ewPanelTituloDefinicion";
            this.ewPanelTituloDefinicion.Size = new System.Drawing.Size(532, 102);
            this.ewPanelTituloDefinicion.TabIndex = 5;
            // 
            // ewPanelDefinicion
            // 
            this.ewPanelDefinicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDefinicion.Controls.Add(this.ewLabelTipo);
            this.ewPanelDefinicion.Controls.Add(this.ewLabelLongitud);
            this.ewPanelDefinicion.Controls.Add(this.cmbTipo);
            this.ewPanelDefinicion.Controls.Add(this.txtLongitud);
            this.ewPanelDefinicion.Controls.Add(this.ewlabel1);
            this.ewPanelDefinicion.Controls.Add(this.ewlabel2);
            this.ewPanelDefinicion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelDefinicion.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDefinicion.Name = "ewPanelDefinicion";
            this.ewPanelDefinicion.Size = new System.Drawing.Size(532, 102);
            this.ewPanelDefinicion.TabIndex = 0;
            // 
            // ewLabelTipo
            // 
            this.ewLabelTipo.AutoSize = true;
            this.ewLabelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTipo.Location = new System.Drawing.Point(288, 39);
            this.ewLabelTipo.Name = "ewLabelTipo";
            this.ewLabelTipo.Size = new System.Drawing.Size(49, 17);
            this.ewLabelTipo.TabIndex = 6;
            this.ewLabelTipo.Text = "(1/100)";
            // 
            // ewLabelLongitud
            // 
            this.ewLabelLongitud.AutoSize = true;
            this.ewLabelLongitud.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelLongitud.Location = new System.Drawing.Point(217, 72);
            this.ewLabelLongitud.Name = "ewLabelLongitud";
            this.ewLabelLongitud.Size = new System.Drawing.Size(49, 17);
            this.ewLabelLongitud.TabIndex = 5;
            this.ewLabelLongitud.Text = "(1/100)";
            // 
            // ewPanelTituloIncluir
            // 
            // 
            // ewPanelTituloIncluir._Panel
            // 
            this.ewPanelTituloIncluir._Panel.AllowDrop = true;
            this.ewPanelTituloIncluir._Panel.Controls.Add(this.ewPanelIncluir);
            this.ewPanelTituloIncluir._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIncluir._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloIncluir._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIncluir._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloIncluir._Panel.Name = "_Panel";
            this.ewPanelTituloIncluir._Panel.Size = new System.Drawing.Size(532, 180);
            this.ewPanelTituloIncluir._Panel.TabIndex = 1;
            this.ewPanelTituloIncluir._Titulo = "Mostrar en";
            this.ewPanelTituloIncluir.AllowDrop = true;
            this.ewPanelTituloIncluir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloIncluir.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIncluir.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIncluir.Location = new System.Drawing.Point(14, 124);
            this.ewPanelTituloIncluir.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIncluir.Name = "ewPanelTituloIncluir";
            this.ewPanelTituloIncluir.Size = new System.Drawing.Size(532, 180);
            this.ewPanelTituloIncluir.TabIndex = 6;
            // 
            // ewPanelIncluir
            // 
            this.ewPanelIncluir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelIncluir.Controls.Add(this.chkLotes);
            this.ewPanelIncluir.Controls.Add(this.chkComprasPreguntar);
            this.ewPanelIncluir.Controls.Add(this.chkVentasPreguntar);
            this.ewPanelIncluir.Controls.Add(this.chkCompras);
            this.ewPanelIncluir.Controls.Add(this.chkVentas);
            this.ewPanelIncluir.Controls.Add(this.chkClientes);
            this.ewPanelIncluir.Controls.Add(this.chkProveedores);
            this.ewPanelIncluir.Controls.Add(this.chkArticulos);
            this.ewPanelIncluir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelIncluir.Location = new System.Drawing.Point(0, 0);
            this.ewPanelIncluir.Name = "ewPanelIncluir";
            this.ewPanelIncluir.Size = new System.Drawing.Size(532, 180);
            this.ewPanelIncluir.TabIndex = 0;
            // 
            // chkLotes
            // 
            this.chkLotes._GuardarEnSettings = false;
            this.chkLotes._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkLotes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkLotes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkLotes.AutoSize = true;
            this.chkLotes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkLotes.Location = new System.Drawing.Point(133, 32);
            this.chkLotes.Name = "chkLotes";
            this.chkLotes.Size = new System.Drawing.Size(59, 20);
            this.chkLotes.TabIndex = 11;
            this.chkLotes.Text = "Lotes";
            this.chkLotes.UseVisualStyleBackColor = true;
            this.chkLotes.Visible = false;
            // 
            // chkComprasPreguntar
            // 
            this.chkComprasPreguntar._GuardarEnSettings = false;
            this.chkComprasPreguntar._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkComprasPreguntar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkComprasPreguntar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkComprasPreguntar.AutoSize = true;
            this.chkComprasPreguntar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkComprasPreguntar.Location = new System.Drawing.Point(205, 118);
            this.chkComprasPreguntar.Name = "chkComprasPreguntar";
            this.chkComprasPreguntar.Size = new System.Drawing.Size(187, 20);
            this.chkComprasPreguntar.TabIndex = 9;
            this.chkComprasPreguntar.Text = "Preguntar automáticamente";
            this.chkComprasPreguntar.UseVisualStyleBackColor = true;
            // 
            // chkVentasPreguntar
            // 
            this.chkVentasPreguntar._GuardarEnSettings = false;
            this.chkVentasPreguntar._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkVentasPreguntar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkVentasPreguntar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkVentasPreguntar.AutoSize = true;
            this.chkVentasPreguntar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkVentasPreguntar.Location = new System.Drawing.Point(205, 60);
            this.chkVentasPreguntar.Name = "chkVentasPreguntar";
            this.chkVentasPreguntar.Size = new System.Drawing.Size(187, 20);
            this.chkVentasPreguntar.TabIndex = 4;
            this.chkVentasPreguntar.Text = "Preguntar automáticamente";
            this.chkVentasPreguntar.UseVisualStyleBackColor = true;
            // 
            // chkCompras
            // 
            this.chkCompras._GuardarEnSettings = false;
            this.chkCompras._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkCompras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkCompras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkCompras.AutoSize = true;
            this.chkCompras.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkCompras.Location = new System.Drawing.Point(32, 118);
            this.chkCompras.Name = "chkCompras";
            this.chkCompras.Size = new System.Drawing.Size(165, 20);
            this.chkCompras.TabIndex = 7;
            this.chkCompras.Text = "Documentos de compra";
            this.chkCompras.UseVisualStyleBackColor = true;
            // 
            // chkVentas
            // 
            this.chkVentas._GuardarEnSettings = false;
            this.chkVentas._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkVentas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkVentas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkVentas.AutoSize = true;
            this.chkVentas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkVentas.Location = new System.Drawing.Point(32, 60);
            this.chkVentas.Name = "chkVentas";
            this.chkVentas.Size = new System.Drawing.Size(152, 20);
            this.chkVentas.TabIndex = 2;
            this.chkVentas.Text = "Documentos de venta";
            this.chkVentas.UseVisualStyleBackColor = true;
            // 
            // chkClientes
            // 
            this.chkClientes._GuardarEnSettings = false;
            this.chkClientes._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkClientes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkClientes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkClientes.AutoSize = true;
            this.chkClientes.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkClientes.Location = new System.Drawing.Point(14, 32);
            this.chkClientes.Name = "chkClientes";
            this.chkClientes.Size = new System.Drawing.Size(78, 20);
            this.chkClientes.TabIndex = 0;
            this.chkClientes.Text = "Clientes ";
            this.chkClientes.UseVisualStyleBackColor = true;
            // 
            // chkProveedores
            // 
            this.chkProveedores._GuardarEnSettings = false;
            this.chkProveedores._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkProveedores._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkProveedores._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkProveedores.AutoSize = true;
            this.chkProveedores.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkProveedores.Location = new System.Drawing.Point(14, 90);
            this.chkProveedores.Name = "chkProveedores";
            this.chkProveedores.Size = new System.Drawing.Size(98, 20);
            this.chkProveedores.TabIndex = 5;
            this.chkProveedores.Text = "Proveedores";
            this.chkProveedores.UseVisualStyleBackColor = true;
            // 
            // chkArticulos
            // 
            this.chkArticulos._GuardarEnSettings = false;
            this.chkArticulos._OpcionConfiguracion = "";
            // 
            // 
            // 
            this.chkArticulos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkArticulos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkArticulos.AutoSize = true;
            this.chkArticulos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkArticulos.Location = new System.Drawing.Point(14, 149);
            this.chkArticulos.Name = "chkArticulos";
            this.chkArticulos.Size = new System.Drawing.Size(78, 20);
            this.chkArticulos.TabIndex = 10;
            this.chkArticulos.Text = "Artículos";
            this.chkArticulos.UseVisualStyleBackColor = true;
            // 
            // tpDefecto
            // 
            this.tpDefecto.BackColor = System.Drawing.SystemColors.Control;
            this.tpDefecto.Controls.Add(this.panel1);
            this.tpDefecto.Location = new System.Drawing.Point(4, 28);
            this.tpDefecto.Name = "tpDefecto";
            this.tpDefecto.Size = new System.Drawing.Size(553, 372);
            this.tpDefecto.TabIndex = 1;
            this.tpDefecto.Text = "Posibles valores";
            // 
            // ManteGridValoresDefecto
            // 
            this.ManteGridValoresDefecto._Anadir_Location = new System.Drawing.Point(0, 0);
            this.ManteGridValoresDefecto._Anadir_Text = "Añadir";
            this.ManteGridValoresDefecto._Anadir_Tooltip = "";
            this.ManteGridValoresDefecto._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ManteGridValoresDefecto._Borrar_Text = "Borrar";
            this.ManteGridValoresDefecto._Borrar_Tooltip = "";
            this.ManteGridValoresDefecto._CurrentCel = null;
            this.ManteGridValoresDefecto._Insertar_Text = "Insertar";
            this.ManteGridValoresDefecto._Insertar_Tooltip = "";
            this.ManteGridValoresDefecto._InsertarConIntro = true;
            this.ManteGridValoresDefecto._ManteTRel = null;
            this.ManteGridValoresDefecto._MostrarBrowMante = false;
            this.ManteGridValoresDefecto._ReadOnly = false;
            this.ManteGridValoresDefecto._RecuadroVisible = false;
            this.ManteGridValoresDefecto._Tactil = false;
            this.ManteGridValoresDefecto._Texto_Borrar_Registro = "¿ Desea borrar el registro del valor por defecto seleccionado ?";
            this.ManteGridValoresDefecto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ManteGridValoresDefecto.Location = new System.Drawing.Point(5, 5);
            this.ManteGridValoresDefecto.Name = "ManteGridValoresDefecto";
            this.ManteGridValoresDefecto.Size = new System.Drawing.Size(543, 362);
            this.ManteGridValoresDefecto.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ManteGridValoresDefecto);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(553, 372);
            this.panel1.TabIndex = 1;
            // 
            // frmCamposAdicionales
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 609);
            this.Name = "frmCamposAdicionales";
            this.Text = "frmCamposAdicionales";
            this.Load += new System.EventHandler(this.frmCamposAdicionales_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.txtLongitud)).EndInit();
            this.ewPanelTituloDefinicion._Panel.ResumeLayout(false);
            this.ewPanelTituloDefinicion.ResumeLayout(false);
            this.ewPanelDefinicion.ResumeLayout(false);
            this.ewPanelDefinicion.PerformLayout();
            this.ewPanelTituloIncluir._Panel.ResumeLayout(false);
            this.ewPanelTituloIncluir.ResumeLayout(false);
            this.ewPanelIncluir.ResumeLayout(false);
            this.ewPanelIncluir.PerformLayout();
            this.tpDefecto.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcombobox cmbTipo;
        private brinoria.objetos.txtImporte txtLongitud;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloIncluir;
        private brinoria.objetos.ewpanel ewPanelIncluir;
        private brinoria.objetos.ewcheckbox chkComprasPreguntar;
        private brinoria.objetos.ewcheckbox chkVentasPreguntar;
        private brinoria.objetos.ewcheckbox chkCompras;
        private brinoria.objetos.ewcheckbox chkVentas;
        private brinoria.objetos.ewcheckbox chkClientes;
        private brinoria.objetos.ewcheckbox chkProveedores;
        private brinoria.objetos.ewcheckbox chkArticulos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDefinicion;
        private brinoria.objetos.ewpanel ewPanelDefinicion;
        private System.Windows.Forms.TabPage tpDefecto;
        private brinoria.objetos.ewlabel ewLabelLongitud;
        private brinoria.objetos.UserControls.Mantegrid ManteGridValoresDefecto;
        private brinoria.objetos.ewcheckbox chkLotes;
        private brinoria.objetos.ewlabel ewLabelTipo;
        private System.Windows.Forms.Panel panel1;
    }
}
