// Written from its callers: frmEmpresa creates this page on the tpStocks tab through
// crearPagina(tpStocks, typeof(EmpresaPaginaStocks)), subscribes it to its own page actions and to
// the purchase documents page, and before saving asks it to focus "txtAlmacen" when the company
// has no default warehouse (Empresa._AlmacenPorDefecto). The company's other stock settings that the
// program reads (wl_stock, wl_escan_produc, wn_tipo_max, wc_almfabri, wn_valoracion) are bound here.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.empresa.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Stock settings page of the company screen: the default and manufacturing warehouses, the
    /// default stock valuation (1 P.M. Stock, 2 Último coste, 3 P.M. Compra, as the regularization
    /// notes' lines), the maximum type, selling without stock and the productive escandallo.
    /// </summary>
    public class EmpresaPaginaStocks : PaginaManteBase, ITabMante, IObserver<RealizarAccionEnPagina>, IObserver<CambiosPgDocumentosCompras>
    {
        private ewpanel ewpanelStocks;
        private ewPanelTitulo ewPanelTituloStocks;
        private ewlabel ewlabelAlmacen;
        private txtAlmacen txtAlmacen;
        private ewlabel ewlabelAlmacenFabricacion;
        private txtAlmacen txtAlmacenFabricacion;
        private ewlabel ewlabelValoracion;
        private ewcombobox cmbValoracion;
        private ewlabel ewlabelTipoMax;
        private ewnumericupdown spTipoMax;
        private ewcheckbox ewcheckboxNoVenderNoStock;
        private ewcheckbox ewcheckboxCalculoStockEscandall;

        public Empresa _oEmpresa
        {
            get { return (Empresa)_ewMante; }
        }

        public string _Empresa
        {
            get { return _ewMante._Codigo; }
        }

        public EmpresaPaginaStocks()
        {
            InitializeComponent();
        }

        public EmpresaPaginaStocks(ewMante toEmpresa, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                loadValoracion();
            }
        }

        private void loadValoracion()
        {
            DataTable loDt = new DataTable();
            loDt.Columns.Add("id", typeof(int));
            loDt.Columns.Add("nombre");

            loDt.Rows.Add(1, "P.M. Stock");
            loDt.Rows.Add(2, "Último coste");
            loDt.Rows.Add(3, "P.M. Compra");

            cmbValoracion.ValueMember = "id";
            cmbValoracion.DisplayMember = "nombre";
            cmbValoracion.DataSource = loDt;
            cmbValoracion.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #region Observadores
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Moves focus to the default warehouse when the form asks for it.
        /// </summary>
        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            if (toRealizarAccionEnPagina._TipoAccion == "PonerFocoEnControl" && (string)toRealizarAccionEnPagina._Valores == "txtAlmacen")
            {
                txtAlmacen.Focus();
            }
        }

        /// <summary>
        /// No control of this page depends on the purchase documents options.
        /// </summary>
        public void OnNext(CambiosPgDocumentosCompras toCambiosPgDocumentosCompras)
        {
        }
        #endregion

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            txtAlmacen._ReadOnly = llReadOnlyPaginas;
            txtAlmacenFabricacion._ReadOnly = llReadOnlyPaginas;
            cmbValoracion.Enabled = !llReadOnlyPaginas;
            spTipoMax.Enabled = !llReadOnlyPaginas;
            ewcheckboxNoVenderNoStock.Enabled = !llReadOnlyPaginas;
            ewcheckboxCalculoStockEscandall.Enabled = !llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            txtAlmacen.DataBindings.Clear();
            txtAlmacenFabricacion.DataBindings.Clear();
            cmbValoracion.DataBindings.Clear();
            spTipoMax.DataBindings.Clear();
            ewcheckboxNoVenderNoStock.DataBindings.Clear();
            ewcheckboxCalculoStockEscandall.DataBindings.Clear();
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                txtAlmacen.DataBindings.Add("_Codigo", _oEmpresa, "_AlmacenPorDefecto", true);
                txtAlmacenFabricacion.DataBindings.Add("_Codigo", _oEmpresa, "_AlmacenFabricacion", true);
                cmbValoracion.DataBindings.Add("SelectedValue", _oEmpresa, "_StValoracion", true);
                spTipoMax.DataBindings.Add("Value", _oEmpresa, "_Tipo_Max", true);
                ewcheckboxNoVenderNoStock.DataBindings.Add("Checked", _oEmpresa, "_NoVenderNoStock", true);
                ewcheckboxCalculoStockEscandall.DataBindings.Add("Checked", _oEmpresa, "_CalculoStockEscandall", true);
            }
            else
            {
                txtAlmacen._Codigo = "";
                txtAlmacenFabricacion._Codigo = "";
                cmbValoracion.SelectedValue = 1;
                spTipoMax.Value = 0;
                ewcheckboxNoVenderNoStock.Checked = false;
                ewcheckboxCalculoStockEscandall.Checked = false;
            }
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }

        private void InitializeComponent()
        {
            this.ewpanelStocks = new ewpanel();
            this.ewPanelTituloStocks = new ewPanelTitulo();
            this.ewlabelAlmacen = new ewlabel();
            this.txtAlmacen = new txtAlmacen();
            this.ewlabelAlmacenFabricacion = new ewlabel();
            this.txtAlmacenFabricacion = new txtAlmacen();
            this.ewlabelValoracion = new ewlabel();
            this.cmbValoracion = new ewcombobox();
            this.ewlabelTipoMax = new ewlabel();
            this.spTipoMax = new ewnumericupdown();
            this.ewcheckboxNoVenderNoStock = new ewcheckbox();
            this.ewcheckboxCalculoStockEscandall = new ewcheckbox();
            this.ewpanelStocks.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelStocks
            // 
            this.ewpanelStocks.Controls.Add(this.ewPanelTituloStocks);
            this.ewpanelStocks.Controls.Add(this.ewlabelAlmacen);
            this.ewpanelStocks.Controls.Add(this.txtAlmacen);
            this.ewpanelStocks.Controls.Add(this.ewlabelAlmacenFabricacion);
            this.ewpanelStocks.Controls.Add(this.txtAlmacenFabricacion);
            this.ewpanelStocks.Controls.Add(this.ewlabelValoracion);
            this.ewpanelStocks.Controls.Add(this.cmbValoracion);
            this.ewpanelStocks.Controls.Add(this.ewlabelTipoMax);
            this.ewpanelStocks.Controls.Add(this.spTipoMax);
            this.ewpanelStocks.Controls.Add(this.ewcheckboxNoVenderNoStock);
            this.ewpanelStocks.Controls.Add(this.ewcheckboxCalculoStockEscandall);
            this.ewpanelStocks.Dock = DockStyle.Fill;
            this.ewpanelStocks.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelStocks.Name = "ewpanelStocks";
            this.ewpanelStocks.TabIndex = 0;
            // 
            // ewPanelTituloStocks
            // 
            this.ewPanelTituloStocks._Titulo = "Almacén";
            this.ewPanelTituloStocks.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloStocks.Location = new Point(19, 0);
            this.ewPanelTituloStocks.Name = "ewPanelTituloStocks";
            this.ewPanelTituloStocks.Size = new Size(501, 26);
            this.ewPanelTituloStocks.TabIndex = 0;
            this.ewPanelTituloStocks.TabStop = false;
            // 
            // ewlabelAlmacen
            // 
            this.ewlabelAlmacen.AutoSize = true;
            this.ewlabelAlmacen.Location = new Point(27, 38);
            this.ewlabelAlmacen.Name = "ewlabelAlmacen";
            this.ewlabelAlmacen.Size = new Size(137, 17);
            this.ewlabelAlmacen.TabIndex = 1;
            this.ewlabelAlmacen.Text = "Almacén por defecto:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen.Location = new Point(180, 34);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new Size(320, 24);
            this.txtAlmacen.TabIndex = 2;
            // 
            // ewlabelAlmacenFabricacion
            // 
            this.ewlabelAlmacenFabricacion.AutoSize = true;
            this.ewlabelAlmacenFabricacion.Location = new Point(27, 70);
            this.ewlabelAlmacenFabricacion.Name = "ewlabelAlmacenFabricacion";
            this.ewlabelAlmacenFabricacion.Size = new Size(150, 17);
            this.ewlabelAlmacenFabricacion.TabIndex = 3;
            this.ewlabelAlmacenFabricacion.Text = "Almacén de fabricación:";
            // 
            // txtAlmacenFabricacion
            // 
            this.txtAlmacenFabricacion.Location = new Point(180, 66);
            this.txtAlmacenFabricacion.Name = "txtAlmacenFabricacion";
            this.txtAlmacenFabricacion.Size = new Size(320, 24);
            this.txtAlmacenFabricacion.TabIndex = 4;
            // 
            // ewlabelValoracion
            // 
            this.ewlabelValoracion.AutoSize = true;
            this.ewlabelValoracion.Location = new Point(27, 102);
            this.ewlabelValoracion.Name = "ewlabelValoracion";
            this.ewlabelValoracion.Size = new Size(140, 17);
            this.ewlabelValoracion.TabIndex = 5;
            this.ewlabelValoracion.Text = "Valoración por defecto:";
            // 
            // cmbValoracion
            // 
            this.cmbValoracion.Font = new Font("Segoe UI", 9.5F);
            this.cmbValoracion.Location = new Point(180, 98);
            this.cmbValoracion.Name = "cmbValoracion";
            this.cmbValoracion.Size = new Size(160, 24);
            this.cmbValoracion.TabIndex = 6;
            // 
            // ewlabelTipoMax
            // 
            this.ewlabelTipoMax.AutoSize = true;
            this.ewlabelTipoMax.Location = new Point(27, 134);
            this.ewlabelTipoMax.Name = "ewlabelTipoMax";
            this.ewlabelTipoMax.Size = new Size(100, 17);
            this.ewlabelTipoMax.TabIndex = 7;
            this.ewlabelTipoMax.Text = "Tipo de máximo:";
            // 
            // spTipoMax
            // 
            this.spTipoMax.Font = new Font("Segoe UI", 9.5F);
            this.spTipoMax.Location = new Point(180, 130);
            this.spTipoMax.Name = "spTipoMax";
            this.spTipoMax.Size = new Size(80, 24);
            this.spTipoMax.TabIndex = 8;
            // 
            // ewcheckboxNoVenderNoStock
            // 
            this.ewcheckboxNoVenderNoStock.AutoSize = true;
            this.ewcheckboxNoVenderNoStock.Location = new Point(30, 164);
            this.ewcheckboxNoVenderNoStock.Name = "ewcheckboxNoVenderNoStock";
            this.ewcheckboxNoVenderNoStock.Size = new Size(200, 21);
            this.ewcheckboxNoVenderNoStock.TabIndex = 9;
            this.ewcheckboxNoVenderNoStock.Text = "No permitir vender sin stock";
            this.ewcheckboxNoVenderNoStock.UseVisualStyleBackColor = true;
            // 
            // ewcheckboxCalculoStockEscandall
            // 
            this.ewcheckboxCalculoStockEscandall.AutoSize = true;
            this.ewcheckboxCalculoStockEscandall.Location = new Point(30, 192);
            this.ewcheckboxCalculoStockEscandall.Name = "ewcheckboxCalculoStockEscandall";
            this.ewcheckboxCalculoStockEscandall.Size = new Size(220, 21);
            this.ewcheckboxCalculoStockEscandall.TabIndex = 10;
            this.ewcheckboxCalculoStockEscandall.Text = "Utilizar escandallo productivo";
            this.ewcheckboxCalculoStockEscandall.UseVisualStyleBackColor = true;
            // 
            // EmpresaPaginaStocks
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelStocks);
            this.Name = "EmpresaPaginaStocks";
            this.Padding = new Padding(3);
            this.Size = new Size(546, 224);
            this.ewpanelStocks.ResumeLayout(false);
            this.ewpanelStocks.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
