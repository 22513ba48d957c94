// Written from its callers: frmEmpresa creates this page on the tabFacturacionFacturae tab through
// crearPagina, subscribes it to its page actions, and before saving a company with electronic
// invoicing (Empresa._EFactura) asks it to focus "txtEFactVenta" or "txtEFactCompra" when the
// sales or purchase e-invoice folder (Empresa._EFactVenta, _EFactCompra) is empty.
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
    /// Electronic invoicing page of the company screen: whether it is used and the folders of the
    /// sales and purchase e-invoices.
    /// </summary>
    public class EmpresaPaginaFacturacionFacturae : PaginaManteBase, ITabMante, IObserver<RealizarAccionEnPagina>
    {
        private ewpanel ewpanelFacturae;
        private ewPanelTitulo ewPanelTituloFacturae;
        private ewcheckbox ewcheckboxEFactura;
        private ewlabel ewlabelEFactVenta;
        private txtSelDirectorio txtEFactVenta;
        private ewlabel ewlabelEFactCompra;
        private txtSelDirectorio txtEFactCompra;

        public Empresa _oEmpresa
        {
            get { return (Empresa)_ewMante; }
        }

        public string _Empresa
        {
            get { return _ewMante._Codigo; }
        }

        public EmpresaPaginaFacturacionFacturae()
        {
            InitializeComponent();
        }

        public EmpresaPaginaFacturacionFacturae(ewMante toEmpresa, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
            }
        }

        protected override void eventosControles()
        {
            ewcheckboxEFactura.Click += (s, e) => estadoRutas();
        }

        /// <summary>
        /// The folders are only edited while electronic invoicing is on.
        /// </summary>
        private void estadoRutas()
        {
            bool llActivo = ewcheckboxEFactura.Enabled && ewcheckboxEFactura.Checked;
            txtEFactVenta._ReadOnly = !llActivo;
            txtEFactCompra._ReadOnly = !llActivo;
        }

        #region Observadores
        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        /// <summary>
        /// Moves focus to the folder the form names.
        /// </summary>
        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            if (toRealizarAccionEnPagina._TipoAccion == "PonerFocoEnControl")
            {
                string tcControl = (string)toRealizarAccionEnPagina._Valores;
                if (tcControl == "txtEFactVenta")
                {
                    txtEFactVenta.Focus();
                }
                else if (tcControl == "txtEFactCompra")
                {
                    txtEFactCompra.Focus();
                }
            }
        }
        #endregion

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewcheckboxEFactura.Enabled = !llReadOnlyPaginas;
            estadoRutas();
        }

        public override void _Binding()
        {
            ewcheckboxEFactura.DataBindings.Clear();
            txtEFactVenta.DataBindings.Clear();
            txtEFactCompra.DataBindings.Clear();
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                ewcheckboxEFactura.DataBindings.Add("Checked", _oEmpresa, "_EFactura", true);
                txtEFactVenta.DataBindings.Add("_Text", _oEmpresa, "_EFactVenta", true);
                txtEFactCompra.DataBindings.Add("_Text", _oEmpresa, "_EFactCompra", true);
            }
            else
            {
                ewcheckboxEFactura.Checked = false;
                txtEFactVenta._Text = "";
                txtEFactCompra._Text = "";
            }
            estadoRutas();
        }

        public override object _ObtenerDato(string tcNombreDato)
        {
            return null;
        }

        private void InitializeComponent()
        {
            this.ewpanelFacturae = new ewpanel();
            this.ewPanelTituloFacturae = new ewPanelTitulo();
            this.ewcheckboxEFactura = new ewcheckbox();
            this.ewlabelEFactVenta = new ewlabel();
            this.txtEFactVenta = new txtSelDirectorio();
            this.ewlabelEFactCompra = new ewlabel();
            this.txtEFactCompra = new txtSelDirectorio();
            this.ewpanelFacturae.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelFacturae
            // 
            this.ewpanelFacturae.Controls.Add(this.ewPanelTituloFacturae);
            this.ewpanelFacturae.Controls.Add(this.ewcheckboxEFactura);
            this.ewpanelFacturae.Controls.Add(this.ewlabelEFactVenta);
            this.ewpanelFacturae.Controls.Add(this.txtEFactVenta);
            this.ewpanelFacturae.Controls.Add(this.ewlabelEFactCompra);
            this.ewpanelFacturae.Controls.Add(this.txtEFactCompra);
            this.ewpanelFacturae.Dock = DockStyle.Fill;
            this.ewpanelFacturae.Font = new Font("Segoe UI", 9.5F);
            this.ewpanelFacturae.Name = "ewpanelFacturae";
            this.ewpanelFacturae.TabIndex = 0;
            // 
            // ewPanelTituloFacturae
            // 
            this.ewPanelTituloFacturae._Titulo = "Facturación electrónica";
            this.ewPanelTituloFacturae.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloFacturae.Location = new Point(19, 0);
            this.ewPanelTituloFacturae.Name = "ewPanelTituloFacturae";
            this.ewPanelTituloFacturae.Size = new Size(501, 26);
            this.ewPanelTituloFacturae.TabIndex = 0;
            this.ewPanelTituloFacturae.TabStop = false;
            // 
            // ewcheckboxEFactura
            // 
            this.ewcheckboxEFactura.AutoSize = true;
            this.ewcheckboxEFactura.Location = new Point(30, 34);
            this.ewcheckboxEFactura.Name = "ewcheckboxEFactura";
            this.ewcheckboxEFactura.Size = new Size(230, 21);
            this.ewcheckboxEFactura.TabIndex = 1;
            this.ewcheckboxEFactura.Text = "Trabajar con facturación electrónica";
            this.ewcheckboxEFactura.UseVisualStyleBackColor = true;
            // 
            // ewlabelEFactVenta
            // 
            this.ewlabelEFactVenta.AutoSize = true;
            this.ewlabelEFactVenta.Location = new Point(27, 68);
            this.ewlabelEFactVenta.Name = "ewlabelEFactVenta";
            this.ewlabelEFactVenta.Size = new Size(160, 17);
            this.ewlabelEFactVenta.TabIndex = 2;
            this.ewlabelEFactVenta.Text = "Ruta facturas de venta:";
            // 
            // txtEFactVenta
            // 
            this.txtEFactVenta.Location = new Point(200, 64);
            this.txtEFactVenta.Name = "txtEFactVenta";
            this.txtEFactVenta.Size = new Size(320, 24);
            this.txtEFactVenta.TabIndex = 3;
            // 
            // ewlabelEFactCompra
            // 
            this.ewlabelEFactCompra.AutoSize = true;
            this.ewlabelEFactCompra.Location = new Point(27, 100);
            this.ewlabelEFactCompra.Name = "ewlabelEFactCompra";
            this.ewlabelEFactCompra.Size = new Size(167, 17);
            this.ewlabelEFactCompra.TabIndex = 4;
            this.ewlabelEFactCompra.Text = "Ruta facturas de compra:";
            // 
            // txtEFactCompra
            // 
            this.txtEFactCompra.Location = new Point(200, 96);
            this.txtEFactCompra.Name = "txtEFactCompra";
            this.txtEFactCompra.Size = new Size(320, 24);
            this.txtEFactCompra.TabIndex = 5;
            // 
            // EmpresaPaginaFacturacionFacturae
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelFacturae);
            this.Name = "EmpresaPaginaFacturacionFacturae";
            this.Padding = new Padding(3);
            this.Size = new Size(546, 130);
            this.ewpanelFacturae.ResumeLayout(false);
            this.ewpanelFacturae.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
