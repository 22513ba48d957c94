// Written from its callers: frmEmpresa creates this page on the tpStocks tab through
// crearPagina(tpStocks, typeof(EmpresaPaginaStocks)), subscribes it to its own page actions and to
// the purchase documents page, and before saving asks it to focus "txtAlmacen" when the company
// has no default warehouse (Empresa._AlmacenPorDefecto).
using System;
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
    /// Stock settings page of the company screen: the default warehouse.
    /// </summary>
    public class EmpresaPaginaStocks : PaginaManteBase, ITabMante, IObserver<RealizarAccionEnPagina>, IObserver<CambiosPgDocumentosCompras>
    {
        private ewpanel ewpanelStocks;
        private ewPanelTitulo ewPanelTituloStocks;
        private ewlabel ewlabelAlmacen;
        private txtAlmacen txtAlmacen;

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
            }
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
        }

        public override void _Binding()
        {
            txtAlmacen.DataBindings.Clear();
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                txtAlmacen.DataBindings.Add("_Codigo", _oEmpresa, "_AlmacenPorDefecto", true);
            }
            else
            {
                txtAlmacen._Codigo = "";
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
            this.ewpanelStocks.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelStocks
            // 
            this.ewpanelStocks.Controls.Add(this.ewPanelTituloStocks);
            this.ewpanelStocks.Controls.Add(this.ewlabelAlmacen);
            this.ewpanelStocks.Controls.Add(this.txtAlmacen);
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
            // EmpresaPaginaStocks
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelStocks);
            this.Name = "EmpresaPaginaStocks";
            this.Padding = new Padding(3);
            this.Size = new Size(546, 80);
            this.ewpanelStocks.ResumeLayout(false);
            this.ewpanelStocks.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
