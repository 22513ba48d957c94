/*
 * Shows and edits a company's ten report and email texts on one tab page: the main and secondary
 * sales delivery-note and invoice texts, the sales-invoice email subject and body, and the
 * purchase texts. The constructor that takes an entity builds the controls and then, outside
 * design mode, stores the entity and form and sets the length limits, so the controls exist before
 * they are configured. _Binding clears every text box's bindings and then either binds each box's
 * Text to a string property of the company or blanks the boxes when the company has no code.
 * _BloquearControles switches all ten boxes between read-only and editable together.
 */
using System.ComponentModel;
using brinoria.ewbase;
using brinoria.objetos;

namespace brinoria.empresa.UserControls
{
    public class EmpresaPaginaInformesTextos : formul.UserControls.PaginaManteBase, interficies.ITabMante
    {

        /// <summary>
        /// Casts the shared _ewMante to Empresa on every read, so an entity of another ewMante type
        /// throws InvalidCastException here rather than when it is stored.
        /// </summary>
        public Empresa _oEmpresa => (Empresa)_ewMante;
        public string _Empresa => _ewMante._Codigo;

        /// <summary>
        /// Builds only the designer layout; no entity, form or length limits are set on this path.
        /// </summary>
        public EmpresaPaginaInformesTextos()
        {
            InitializeComponent();
        }

        public EmpresaPaginaInformesTextos(ewbase.ewMante toEmpresa, formul.FormBase loForm = null)
        {
            InitializeComponent();
            // The designer also calls this constructor, so entity assignment and control setup are
            // skipped while the page is hosted there.
            if (!DesignMode)
            {
                eventosControles();
                this._ewMante = toEmpresa;
                this._oForm = loForm;
                // Must come after InitializeComponent, because the text boxes it configures are
                // created there and would still be null before it.
                constructorVarios();
            }
        }
        /// <summary>
        /// Limits nine single-line boxes to 80 characters each; txtCuerpo, the multiline scrolling
        /// body, is left without this limit.
        /// </summary>
        void constructorVarios()
        {
            ewTextoPrincipalAlbaranes.MaxLength = 80;
            ewTextSecundarioAlbaranes.MaxLength = 80;
            ewTextoPrincipalFacturas.MaxLength = 80;
            ewtTextoSecundarioFacturas.MaxLength = 80;
            txtAsunto.MaxLength = 80;
            ewTextoPrincipalPedidos.MaxLength = 80;
            ewTextoSecundarioPedidos.MaxLength = 80;
            ewTextoPrincipalFacturasCompras.MaxLength = 80;
            ewTextoSecundarioFacturasCompras.MaxLength = 80;
        }
        #region Eventos de controles
        /// <summary>
        /// Empty override: no control events are wired for this page.
        /// </summary>
        protected override void eventosControles()
        {
        }
        #endregion
        #region Funciones y procedimientos

        /// <summary>
        /// Holds the flag most recently passed to _BloquearControles.
        /// </summary>
        private bool _lReadOnly;


        /// <summary>
        /// txtCuerpo is included here even though it has no MaxLength, so all ten editable boxes
        /// lock or unlock together.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            ewTextoPrincipalAlbaranes.ReadOnly = llReadOnlyPaginas;
            ewTextSecundarioAlbaranes.ReadOnly = llReadOnlyPaginas;
            ewTextoPrincipalFacturas.ReadOnly = llReadOnlyPaginas;
            ewtTextoSecundarioFacturas.ReadOnly = llReadOnlyPaginas;
            txtAsunto.ReadOnly = llReadOnlyPaginas;
            txtCuerpo.ReadOnly = llReadOnlyPaginas;
            ewTextoPrincipalPedidos.ReadOnly = llReadOnlyPaginas;
            ewTextoSecundarioPedidos.ReadOnly = llReadOnlyPaginas;
            ewTextoPrincipalFacturasCompras.ReadOnly = llReadOnlyPaginas;
            ewTextoSecundarioFacturasCompras.ReadOnly = llReadOnlyPaginas;
        }


        public override void _Binding()
        {
            //LIMPIAR LOS DATABINDINGS DE LOS CONTROLES
            ewTextoPrincipalAlbaranes.DataBindings.Clear();
            // Clearing first lets _Binding be called again, for example after a different company
            // is loaded; adding a second Text binding to a box that still has one makes WinForms
            // throw ArgumentException.
            ewTextSecundarioAlbaranes.DataBindings.Clear();
            ewTextoPrincipalFacturas.DataBindings.Clear();
            ewtTextoSecundarioFacturas.DataBindings.Clear();
            txtAsunto.DataBindings.Clear();
            txtCuerpo.DataBindings.Clear();
            ewTextoPrincipalPedidos.DataBindings.Clear();
            ewTextoSecundarioPedidos.DataBindings.Clear();
            ewTextoPrincipalFacturasCompras.DataBindings.Clear();
            ewTextoSecundarioFacturasCompras.DataBindings.Clear();
            //CONFIGURAR DATOS PARA BINDING
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                // The final true turns on formatting, so values pass through the binding's format
                // and parse conversion between the company property and the box text.
                ewTextoPrincipalAlbaranes.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Albaran_1", true);
                ewTextSecundarioAlbaranes.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Albaran_2", true);
                ewTextoPrincipalFacturas.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Factura_1", true);
                ewtTextoSecundarioFacturas.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Factura_2", true);
                txtAsunto.DataBindings.Add("Text", _oEmpresa, "_Mensaje_FactElec_Asunto", true);
                txtCuerpo.DataBindings.Add("Text", _oEmpresa, "_Mensaje_FactElec_Cuerpo", true);

                ewTextoPrincipalPedidos.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Pedico_1", true);
                ewTextoSecundarioPedidos.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Pedico_2", true);
                ewTextoPrincipalFacturasCompras.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Factucom_1", true);
                ewTextoSecundarioFacturasCompras.DataBindings.Add("Text", _oEmpresa, "_Mensaje_Factucom_2", true);
            }
            else
            {
                // With a null, empty or whitespace code (for example, Codigo = "  "), all ten
                // boxes are emptied and left unbound, so edits typed into them reach no company
                // property.
                ewTextoPrincipalAlbaranes.Text = "";
                ewTextSecundarioAlbaranes.Text = "";
                ewTextoPrincipalFacturas.Text = "";
                ewtTextoSecundarioFacturas.Text = "";
                txtAsunto.Text = "";
                txtCuerpo.Text = "";
                ewTextoPrincipalPedidos.Text = "";
                ewTextoSecundarioPedidos.Text = "";
                ewTextoPrincipalFacturasCompras.Text = "";
                ewTextoSecundarioFacturasCompras.Text = "";
            }
        }


        /// <summary>
        /// Returns null for every name, including "NmbreDatoConsultar", whose branch does nothing.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            if (tcNombreDato == "NmbreDatoConsultar")
            {
            }
            return null;
        }
        #endregion








        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Variable del diseñador requerida. 
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs, so the base class still releases the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanelInformesTextos = new brinoria.objetos.ewpanel();
            this.ewTablelayoutTextos = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloInformesVentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelInformesVentas = new brinoria.objetos.ewpanel();
            this.ewtTextoSecundarioFacturas = new brinoria.objetos.ewtextbox();
            this.ewTextSecundarioAlbaranes = new brinoria.objetos.ewtextbox();
            this.ewTextoPrincipalAlbaranes = new brinoria.objetos.ewtextbox();
            this.ewTextoPrincipalFacturas = new brinoria.objetos.ewtextbox();
            this.ewlabel139 = new brinoria.objetos.ewlabel();
            this.ewlabel141 = new brinoria.objetos.ewlabel();
            this.ewlabel140 = new brinoria.objetos.ewlabel();
            this.ewlabel147 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloEmailFacturaVenta = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEmailFacturaVenta = new brinoria.objetos.ewpanel();
            this.txtAsunto = new brinoria.objetos.ewtextbox();
            this.ewlabel143 = new brinoria.objetos.ewlabel();
            this.txtCuerpo = new brinoria.objetos.ewtextbox();
            this.ewlabel142 = new brinoria.objetos.ewlabel();
            this.ewPanelTituloEmailFacturaCompra = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelInformesCompras = new brinoria.objetos.ewpanel();
            this.ewTextoSecundarioPedidos = new brinoria.objetos.ewtextbox();
            this.ewlabel145 = new brinoria.objetos.ewlabel();
            this.ewTextoPrincipalPedidos = new brinoria.objetos.ewtextbox();
            this.ewTextoPrincipalFacturasCompras = new brinoria.objetos.ewtextbox();
            this.ewlabel146 = new brinoria.objetos.ewlabel();
            this.ewlabel138 = new brinoria.objetos.ewlabel();
            this.ewlabel144 = new brinoria.objetos.ewlabel();
            this.ewTextoSecundarioFacturasCompras = new brinoria.objetos.ewtextbox();
            this.ewpanelInformesTextos.SuspendLayout();
            this.ewTablelayoutTextos.SuspendLayout();
            this.ewPanelTituloInformesVentas.SuspendLayout();
            this.ewpanelInformesVentas.SuspendLayout();
            this.ewPanelTituloEmailFacturaVenta.SuspendLayout();
            this.ewpanelEmailFacturaVenta.SuspendLayout();
            this.ewPanelTituloEmailFacturaCompra.SuspendLayout();
            this.ewpanelInformesCompras.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelInformesTextos
            // 
            this.ewpanelInformesTextos.Controls.Add(this.ewTablelayoutTextos);
            this.ewpanelInformesTextos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelInformesTextos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelInformesTextos.Location = new System.Drawing.Point(3, 3);
            this.ewpanelInformesTextos.Name = "ewpanelInformesTextos";
            this.ewpanelInformesTextos.Size = new System.Drawing.Size(886, 462);
            this.ewpanelInformesTextos.TabIndex = 0;
            // 
            // ewTablelayoutTextos
            // 
            this.ewTablelayoutTextos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTablelayoutTextos.ColumnCount = 1;
            this.ewTablelayoutTextos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewTablelayoutTextos.Controls.Add(this.ewPanelTituloInformesVentas, 0, 0);
            this.ewTablelayoutTextos.Controls.Add(this.ewpanelInformesVentas, 0, 1);
            this.ewTablelayoutTextos.Controls.Add(this.ewPanelTituloEmailFacturaVenta, 0, 2);
            this.ewTablelayoutTextos.Controls.Add(this.ewpanelEmailFacturaVenta, 0, 3);
            this.ewTablelayoutTextos.Controls.Add(this.ewPanelTituloEmailFacturaCompra, 0, 4);
            this.ewTablelayoutTextos.Controls.Add(this.ewpanelInformesCompras, 0, 5);
            this.ewTablelayoutTextos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTablelayoutTextos.Location = new System.Drawing.Point(19, 0);
            this.ewTablelayoutTextos.Name = "ewTablelayoutTextos";
            this.ewTablelayoutTextos.RowCount = 6;
            this.ewTablelayoutTextos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayoutTextos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayoutTextos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayoutTextos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayoutTextos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayoutTextos.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewTablelayoutTextos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewTablelayoutTextos.Size = new System.Drawing.Size(848, 441);
            this.ewTablelayoutTextos.TabIndex = 8;
            // 
            // ewPanelTituloInformesVentas
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloInformesVentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInformesVentas._Panel.Name = "_Panel";
            this.ewPanelTituloInformesVentas._Panel.Size = new System.Drawing.Size(848, 23);
            this.ewPanelTituloInformesVentas._Panel.TabIndex = 1;
            this.ewPanelTituloInformesVentas._Titulo = "Textos de informes de ventas";
            this.ewPanelTituloInformesVentas.AllowDrop = true;
            this.ewPanelTituloInformesVentas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloInformesVentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloInformesVentas.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloInformesVentas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloInformesVentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloInformesVentas.Name = "ewPanelTituloInformesVentas";
            this.ewPanelTituloInformesVentas.Size = new System.Drawing.Size(848, 25);
            this.ewPanelTituloInformesVentas.TabIndex = 0;
            // 
            // ewpanelInformesVentas
            // 
            this.ewpanelInformesVentas.Controls.Add(this.ewtTextoSecundarioFacturas);
            this.ewpanelInformesVentas.Controls.Add(this.ewTextSecundarioAlbaranes);
            this.ewpanelInformesVentas.Controls.Add(this.ewTextoPrincipalAlbaranes);
            this.ewpanelInformesVentas.Controls.Add(this.ewTextoPrincipalFacturas);
            this.ewpanelInformesVentas.Controls.Add(this.ewlabel139);
            this.ewpanelInformesVentas.Controls.Add(this.ewlabel141);
            this.ewpanelInformesVentas.Controls.Add(this.ewlabel140);
            this.ewpanelInformesVentas.Controls.Add(this.ewlabel147);
            this.ewpanelInformesVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelInformesVentas.Location = new System.Drawing.Point(3, 28);
            this.ewpanelInformesVentas.Name = "ewpanelInformesVentas";
            this.ewpanelInformesVentas.Size = new System.Drawing.Size(839, 116);
            this.ewpanelInformesVentas.TabIndex = 10;
            // 
            // ewtTextoSecundarioFacturas
            // 
            this.ewtTextoSecundarioFacturas._CanChangeStyle = false;
            this.ewtTextoSecundarioFacturas._ErrorValidation = false;
            this.ewtTextoSecundarioFacturas._NoMostrarTecladoTactil = false;
            this.ewtTextoSecundarioFacturas._PasswordChar = '\0';
            this.ewtTextoSecundarioFacturas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtTextoSecundarioFacturas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtTextoSecundarioFacturas._SoloNumeros = false;
            this.ewtTextoSecundarioFacturas._Tactil_Teclat_Numeric = false;
            this.ewtTextoSecundarioFacturas._Tooltip = "";
            this.ewtTextoSecundarioFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtTextoSecundarioFacturas.Location = new System.Drawing.Point(211, 87);
            this.ewtTextoSecundarioFacturas.Name = "ewtTextoSecundarioFacturas";
            this.ewtTextoSecundarioFacturas.Size = new System.Drawing.Size(591, 24);
            this.ewtTextoSecundarioFacturas.TabIndex = 530;
            // 
            // ewTextSecundarioAlbaranes
            // 
            this.ewTextSecundarioAlbaranes._CanChangeStyle = false;
            this.ewTextSecundarioAlbaranes._ErrorValidation = false;
            this.ewTextSecundarioAlbaranes._NoMostrarTecladoTactil = false;
            this.ewTextSecundarioAlbaranes._PasswordChar = '\0';
            this.ewTextSecundarioAlbaranes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTextSecundarioAlbaranes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTextSecundarioAlbaranes._SoloNumeros = false;
            this.ewTextSecundarioAlbaranes._Tactil_Teclat_Numeric = false;
            this.ewTextSecundarioAlbaranes._Tooltip = "";
            this.ewTextSecundarioAlbaranes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextSecundarioAlbaranes.Location = new System.Drawing.Point(211, 31);
            this.ewTextSecundarioAlbaranes.Name = "ewTextSecundarioAlbaranes";
            this.ewTextSecundarioAlbaranes.Size = new System.Drawing.Size(591, 24);
            this.ewTextSecundarioAlbaranes.TabIndex = 510;
            // 
            // ewTextoPrincipalAlbaranes
            // 
            this.ewTextoPrincipalAlbaranes._CanChangeStyle = false;
            this.ewTextoPrincipalAlbaranes._ErrorValidation = false;
            this.ewTextoPrincipalAlbaranes._NoMostrarTecladoTactil = false;
            this.ewTextoPrincipalAlbaranes._PasswordChar = '\0';
            this.ewTextoPrincipalAlbaranes._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTextoPrincipalAlbaranes._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTextoPrincipalAlbaranes._SoloNumeros = false;
            this.ewTextoPrincipalAlbaranes._Tactil_Teclat_Numeric = false;
            this.ewTextoPrincipalAlbaranes._Tooltip = "";
            this.ewTextoPrincipalAlbaranes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextoPrincipalAlbaranes.Location = new System.Drawing.Point(211, 3);
            this.ewTextoPrincipalAlbaranes.Name = "ewTextoPrincipalAlbaranes";
            this.ewTextoPrincipalAlbaranes.Size = new System.Drawing.Size(591, 24);
            this.ewTextoPrincipalAlbaranes.TabIndex = 500;
            // 
            // ewTextoPrincipalFacturas
            // 
            this.ewTextoPrincipalFacturas._CanChangeStyle = false;
            this.ewTextoPrincipalFacturas._ErrorValidation = false;
            this.ewTextoPrincipalFacturas._NoMostrarTecladoTactil = false;
            this.ewTextoPrincipalFacturas._PasswordChar = '\0';
            this.ewTextoPrincipalFacturas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTextoPrincipalFacturas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTextoPrincipalFacturas._SoloNumeros = false;
            this.ewTextoPrincipalFacturas._Tactil_Teclat_Numeric = false;
            this.ewTextoPrincipalFacturas._Tooltip = "";
            this.ewTextoPrincipalFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextoPrincipalFacturas.Location = new System.Drawing.Point(211, 59);
            this.ewTextoPrincipalFacturas.Name = "ewTextoPrincipalFacturas";
            this.ewTextoPrincipalFacturas.Size = new System.Drawing.Size(591, 24);
            this.ewTextoPrincipalFacturas.TabIndex = 520;
            // 
            // ewlabel139
            // 
            this.ewlabel139.AutoSize = true;
            this.ewlabel139.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel139.Location = new System.Drawing.Point(6, 34);
            this.ewlabel139.Name = "ewlabel139";
            this.ewlabel139.Size = new System.Drawing.Size(172, 17);
            this.ewlabel139.TabIndex = 43;
            this.ewlabel139.Text = "Texto secundario albaranes:";
            // 
            // ewlabel141
            // 
            this.ewlabel141.AutoSize = true;
            this.ewlabel141.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel141.Location = new System.Drawing.Point(6, 62);
            this.ewlabel141.Name = "ewlabel141";
            this.ewlabel141.Size = new System.Drawing.Size(147, 17);
            this.ewlabel141.TabIndex = 42;
            this.ewlabel141.Text = "Texto principal facturas:";
            // 
            // ewlabel140
            // 
            this.ewlabel140.AutoSize = true;
            this.ewlabel140.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel140.Location = new System.Drawing.Point(6, 91);
            this.ewlabel140.Name = "ewlabel140";
            this.ewlabel140.Size = new System.Drawing.Size(161, 17);
            this.ewlabel140.TabIndex = 41;
            this.ewlabel140.Text = "Texto secundario facturas:";
            // 
            // ewlabel147
            // 
            this.ewlabel147.AutoSize = true;
            this.ewlabel147.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel147.Location = new System.Drawing.Point(6, 4);
            this.ewlabel147.Name = "ewlabel147";
            this.ewlabel147.Size = new System.Drawing.Size(158, 17);
            this.ewlabel147.TabIndex = 40;
            this.ewlabel147.Text = "Texto principal albaranes:";
            // 
            // ewPanelTituloEmailFacturaVenta
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloEmailFacturaVenta._Panel.AllowDrop = true;
            this.ewPanelTituloEmailFacturaVenta._Panel.AutoSize = true;
            this.ewPanelTituloEmailFacturaVenta._Panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTituloEmailFacturaVenta._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloEmailFacturaVenta._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloEmailFacturaVenta._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEmailFacturaVenta._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloEmailFacturaVenta._Panel.Name = "_Panel";
            this.ewPanelTituloEmailFacturaVenta._Panel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.ewPanelTituloEmailFacturaVenta._Panel.Size = new System.Drawing.Size(848, 25);
            this.ewPanelTituloEmailFacturaVenta._Panel.TabIndex = 1;
            this.ewPanelTituloEmailFacturaVenta._Titulo = "Textos de Email de facturas de venta";
            this.ewPanelTituloEmailFacturaVenta.AllowDrop = true;
            this.ewPanelTituloEmailFacturaVenta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloEmailFacturaVenta.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEmailFacturaVenta.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEmailFacturaVenta.Location = new System.Drawing.Point(0, 147);
            this.ewPanelTituloEmailFacturaVenta.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEmailFacturaVenta.Name = "ewPanelTituloEmailFacturaVenta";
            this.ewPanelTituloEmailFacturaVenta.Size = new System.Drawing.Size(848, 25);
            this.ewPanelTituloEmailFacturaVenta.TabIndex = 1;
            // 
            // ewpanelEmailFacturaVenta
            // 
            this.ewpanelEmailFacturaVenta.Controls.Add(this.txtAsunto);
            this.ewpanelEmailFacturaVenta.Controls.Add(this.ewlabel143);
            this.ewpanelEmailFacturaVenta.Controls.Add(this.txtCuerpo);
            this.ewpanelEmailFacturaVenta.Controls.Add(this.ewlabel142);
            this.ewpanelEmailFacturaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEmailFacturaVenta.Location = new System.Drawing.Point(3, 175);
            this.ewpanelEmailFacturaVenta.Name = "ewpanelEmailFacturaVenta";
            this.ewpanelEmailFacturaVenta.Size = new System.Drawing.Size(839, 85);
            this.ewpanelEmailFacturaVenta.TabIndex = 12;
            // 
            // txtAsunto
            // 
            this.txtAsunto._CanChangeStyle = false;
            this.txtAsunto._ErrorValidation = false;
            this.txtAsunto._NoMostrarTecladoTactil = false;
            this.txtAsunto._PasswordChar = '\0';
            this.txtAsunto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtAsunto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtAsunto._SoloNumeros = false;
            this.txtAsunto._Tactil_Teclat_Numeric = false;
            this.txtAsunto._Tooltip = "";
            this.txtAsunto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsunto.Location = new System.Drawing.Point(211, 3);
            this.txtAsunto.Name = "txtAsunto";
            this.txtAsunto.Size = new System.Drawing.Size(591, 24);
            this.txtAsunto.TabIndex = 540;
            // 
            // ewlabel143
            // 
            this.ewlabel143.AutoSize = true;
            this.ewlabel143.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel143.Location = new System.Drawing.Point(6, 7);
            this.ewlabel143.Name = "ewlabel143";
            this.ewlabel143.Size = new System.Drawing.Size(51, 17);
            this.ewlabel143.TabIndex = 5;
            this.ewlabel143.Text = "Asunto:";
            // 
            // txtCuerpo
            // 
            this.txtCuerpo._CanChangeStyle = false;
            this.txtCuerpo._ErrorValidation = false;
            this.txtCuerpo._NoMostrarTecladoTactil = false;
            this.txtCuerpo._PasswordChar = '\0';
            this.txtCuerpo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCuerpo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCuerpo._SoloNumeros = false;
            this.txtCuerpo._Tactil_Teclat_Numeric = false;
            this.txtCuerpo._Tooltip = "";
            this.txtCuerpo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuerpo.Location = new System.Drawing.Point(211, 32);
            this.txtCuerpo.Multiline = true;
            this.txtCuerpo.Name = "txtCuerpo";
            this.txtCuerpo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCuerpo.Size = new System.Drawing.Size(591, 49);
            this.txtCuerpo.TabIndex = 550;
            // 
            // ewlabel142
            // 
            this.ewlabel142.AutoSize = true;
            this.ewlabel142.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel142.Location = new System.Drawing.Point(6, 32);
            this.ewlabel142.Name = "ewlabel142";
            this.ewlabel142.Size = new System.Drawing.Size(54, 17);
            this.ewlabel142.TabIndex = 3;
            this.ewlabel142.Text = "Cuerpo:";
            // 
            // ewPanelTituloEmailFacturaCompra
            // 
            // 
            // _Panel
            // 
            this.ewPanelTituloEmailFacturaCompra._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloEmailFacturaCompra._Panel.Name = "_Panel";
            this.ewPanelTituloEmailFacturaCompra._Panel.Size = new System.Drawing.Size(848, 23);
            this.ewPanelTituloEmailFacturaCompra._Panel.TabIndex = 1;
            this.ewPanelTituloEmailFacturaCompra._Titulo = "Textos de informes de compras";
            this.ewPanelTituloEmailFacturaCompra.AllowDrop = true;
            this.ewPanelTituloEmailFacturaCompra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloEmailFacturaCompra.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloEmailFacturaCompra.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloEmailFacturaCompra.Location = new System.Drawing.Point(0, 263);
            this.ewPanelTituloEmailFacturaCompra.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloEmailFacturaCompra.Name = "ewPanelTituloEmailFacturaCompra";
            this.ewPanelTituloEmailFacturaCompra.Size = new System.Drawing.Size(848, 25);
            this.ewPanelTituloEmailFacturaCompra.TabIndex = 2;
            // 
            // ewpanelInformesCompras
            // 
            this.ewpanelInformesCompras.Controls.Add(this.ewTextoSecundarioPedidos);
            this.ewpanelInformesCompras.Controls.Add(this.ewlabel145);
            this.ewpanelInformesCompras.Controls.Add(this.ewTextoPrincipalPedidos);
            this.ewpanelInformesCompras.Controls.Add(this.ewTextoPrincipalFacturasCompras);
            this.ewpanelInformesCompras.Controls.Add(this.ewlabel146);
            this.ewpanelInformesCompras.Controls.Add(this.ewlabel138);
            this.ewpanelInformesCompras.Controls.Add(this.ewlabel144);
            this.ewpanelInformesCompras.Controls.Add(this.ewTextoSecundarioFacturasCompras);
            this.ewpanelInformesCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelInformesCompras.Location = new System.Drawing.Point(3, 291);
            this.ewpanelInformesCompras.Name = "ewpanelInformesCompras";
            this.ewpanelInformesCompras.Size = new System.Drawing.Size(839, 120);
            this.ewpanelInformesCompras.TabIndex = 13;
            // 
            // ewTextoSecundarioPedidos
            // 
            this.ewTextoSecundarioPedidos._CanChangeStyle = false;
            this.ewTextoSecundarioPedidos._ErrorValidation = false;
            this.ewTextoSecundarioPedidos._NoMostrarTecladoTactil = false;
            this.ewTextoSecundarioPedidos._PasswordChar = '\0';
            this.ewTextoSecundarioPedidos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTextoSecundarioPedidos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTextoSecundarioPedidos._SoloNumeros = false;
            this.ewTextoSecundarioPedidos._Tactil_Teclat_Numeric = false;
            this.ewTextoSecundarioPedidos._Tooltip = "";
            this.ewTextoSecundarioPedidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextoSecundarioPedidos.Location = new System.Drawing.Point(211, 32);
            this.ewTextoSecundarioPedidos.Name = "ewTextoSecundarioPedidos";
            this.ewTextoSecundarioPedidos.Size = new System.Drawing.Size(591, 24);
            this.ewTextoSecundarioPedidos.TabIndex = 570;
            // 
            // ewlabel145
            // 
            this.ewlabel145.AutoSize = true;
            this.ewlabel145.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel145.Location = new System.Drawing.Point(6, 65);
            this.ewlabel145.Name = "ewlabel145";
            this.ewlabel145.Size = new System.Drawing.Size(147, 17);
            this.ewlabel145.TabIndex = 44;
            this.ewlabel145.Text = "Texto principal facturas:";
            // 
            // ewTextoPrincipalPedidos
            // 
            this.ewTextoPrincipalPedidos._CanChangeStyle = false;
            this.ewTextoPrincipalPedidos._ErrorValidation = false;
            this.ewTextoPrincipalPedidos._NoMostrarTecladoTactil = false;
            this.ewTextoPrincipalPedidos._PasswordChar = '\0';
            this.ewTextoPrincipalPedidos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTextoPrincipalPedidos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTextoPrincipalPedidos._SoloNumeros = false;
            this.ewTextoPrincipalPedidos._Tactil_Teclat_Numeric = false;
            this.ewTextoPrincipalPedidos._Tooltip = "";
            this.ewTextoPrincipalPedidos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextoPrincipalPedidos.Location = new System.Drawing.Point(211, 4);
            this.ewTextoPrincipalPedidos.Name = "ewTextoPrincipalPedidos";
            this.ewTextoPrincipalPedidos.Size = new System.Drawing.Size(591, 24);
            this.ewTextoPrincipalPedidos.TabIndex = 560;
            // 
            // ewTextoPrincipalFacturasCompras
            // 
            this.ewTextoPrincipalFacturasCompras._CanChangeStyle = false;
            this.ewTextoPrincipalFacturasCompras._ErrorValidation = false;
            this.ewTextoPrincipalFacturasCompras._NoMostrarTecladoTactil = false;
            this.ewTextoPrincipalFacturasCompras._PasswordChar = '\0';
            this.ewTextoPrincipalFacturasCompras._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTextoPrincipalFacturasCompras._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTextoPrincipalFacturasCompras._SoloNumeros = false;
            this.ewTextoPrincipalFacturasCompras._Tactil_Teclat_Numeric = false;
            this.ewTextoPrincipalFacturasCompras._Tooltip = "";
            this.ewTextoPrincipalFacturasCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextoPrincipalFacturasCompras.Location = new System.Drawing.Point(211, 60);
            this.ewTextoPrincipalFacturasCompras.Name = "ewTextoPrincipalFacturasCompras";
            this.ewTextoPrincipalFacturasCompras.Size = new System.Drawing.Size(591, 24);
            this.ewTextoPrincipalFacturasCompras.TabIndex = 580;
            // 
            // ewlabel146
            // 
            this.ewlabel146.AutoSize = true;
            this.ewlabel146.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel146.Location = new System.Drawing.Point(6, 37);
            this.ewlabel146.Name = "ewlabel146";
            this.ewlabel146.Size = new System.Drawing.Size(172, 17);
            this.ewlabel146.TabIndex = 42;
            this.ewlabel146.Text = "Texto secundario albaranes:";
            // 
            // ewlabel138
            // 
            this.ewlabel138.AutoSize = true;
            this.ewlabel138.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel138.Location = new System.Drawing.Point(6, 8);
            this.ewlabel138.Name = "ewlabel138";
            this.ewlabel138.Size = new System.Drawing.Size(158, 17);
            this.ewlabel138.TabIndex = 41;
            this.ewlabel138.Text = "Texto principal albaranes:";
            // 
            // ewlabel144
            // 
            this.ewlabel144.AutoSize = true;
            this.ewlabel144.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel144.Location = new System.Drawing.Point(6, 92);
            this.ewlabel144.Name = "ewlabel144";
            this.ewlabel144.Size = new System.Drawing.Size(161, 17);
            this.ewlabel144.TabIndex = 39;
            this.ewlabel144.Text = "Texto secundario facturas:";
            // 
            // ewTextoSecundarioFacturasCompras
            // 
            this.ewTextoSecundarioFacturasCompras._CanChangeStyle = false;
            this.ewTextoSecundarioFacturasCompras._ErrorValidation = false;
            this.ewTextoSecundarioFacturasCompras._NoMostrarTecladoTactil = false;
            this.ewTextoSecundarioFacturasCompras._PasswordChar = '\0';
            this.ewTextoSecundarioFacturasCompras._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTextoSecundarioFacturasCompras._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTextoSecundarioFacturasCompras._SoloNumeros = false;
            this.ewTextoSecundarioFacturasCompras._Tactil_Teclat_Numeric = false;
            this.ewTextoSecundarioFacturasCompras._Tooltip = "";
            this.ewTextoSecundarioFacturasCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTextoSecundarioFacturasCompras.Location = new System.Drawing.Point(211, 88);
            this.ewTextoSecundarioFacturasCompras.Name = "ewTextoSecundarioFacturasCompras";
            this.ewTextoSecundarioFacturasCompras.Size = new System.Drawing.Size(591, 24);
            this.ewTextoSecundarioFacturasCompras.TabIndex = 590;
            // 
            // EmpresaPaginaInformesTextos
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelInformesTextos);
            this.MinimumSize = new System.Drawing.Size(758, 445);
            this.Name = "EmpresaPaginaInformesTextos";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(892, 468);
            this.ewpanelInformesTextos.ResumeLayout(false);
            this.ewTablelayoutTextos.ResumeLayout(false);
            this.ewPanelTituloInformesVentas.ResumeLayout(false);
            this.ewpanelInformesVentas.ResumeLayout(false);
            this.ewpanelInformesVentas.PerformLayout();
            this.ewPanelTituloEmailFacturaVenta.ResumeLayout(false);
            this.ewPanelTituloEmailFacturaVenta.PerformLayout();
            this.ewpanelEmailFacturaVenta.ResumeLayout(false);
            this.ewpanelEmailFacturaVenta.PerformLayout();
            this.ewPanelTituloEmailFacturaCompra.ResumeLayout(false);
            this.ewpanelInformesCompras.ResumeLayout(false);
            this.ewpanelInformesCompras.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion



        /// <summary>
        /// Created in InitializeComponent; constructorVarios, _Binding and _BloquearControles reach
        /// the text boxes through these fields.
        /// </summary>
        private ewpanel ewpanelInformesTextos;
        private ewtablelayoutpanel ewTablelayoutTextos;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloInformesVentas;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloEmailFacturaVenta;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloEmailFacturaCompra;
        private ewpanel ewpanelInformesVentas;
        private ewpanel ewpanelEmailFacturaVenta;
        private ewtextbox ewtTextoSecundarioFacturas;
        private ewtextbox ewTextSecundarioAlbaranes;
        private ewtextbox ewTextoPrincipalAlbaranes;
        private ewtextbox ewTextoPrincipalFacturas;
        private ewlabel ewlabel139;
        private ewlabel ewlabel141;
        private ewlabel ewlabel140;
        private ewlabel ewlabel147;
        private ewtextbox txtAsunto;
        private ewlabel ewlabel143;
        private ewtextbox txtCuerpo;
        private ewlabel ewlabel142;
        private ewpanel ewpanelInformesCompras;
        private ewtextbox ewTextoSecundarioPedidos;
        private ewlabel ewlabel145;
        private ewtextbox ewTextoPrincipalPedidos;
        private ewtextbox ewTextoPrincipalFacturasCompras;
        private ewlabel ewlabel146;
        private ewlabel ewlabel138;
        private ewlabel ewlabel144;
        private ewtextbox ewTextoSecundarioFacturasCompras;


    }
}
