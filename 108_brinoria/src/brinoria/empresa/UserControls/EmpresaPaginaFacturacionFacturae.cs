// Written from its callers: frmEmpresa creates this page on the tabFacturacionFacturae tab through
// crearPagina, subscribes it to its page actions, and before saving a company with electronic
// invoicing (Empresa._EFactura) asks it to focus "txtEFactVenta" or "txtEFactCompra" when the
// sales or purchase e-invoice folder (Empresa._EFactVenta, _EFactCompra) is empty. The company's
// e-invoice defaults that the signing, printing and payment screens read are bound here too.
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
    /// Electronic invoicing page of the company screen: whether it is used, the folders of the
    /// sales and purchase e-invoices, the format (3 FacturaE 3.2, 4 FacturaE 3.2.2, as the
    /// customer's page), the platform (3 signs with the own certificate, 4 leaves it unsigned, as
    /// FirmaElectronica reads it), the .xsig extension, the e-mail text and the bank account.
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
        private ewlabel ewlabelEFFormat;
        private ewcombobox cmbEFFormat;
        private ewlabel ewlabelEFPlataforma;
        private ewcombobox cmbEFPlataforma;
        private ewcheckbox ewcheckboxEXsig;
        private ewlabel ewlabelEFMail;
        private ewtextbox txtEFMail;
        private ewlabel ewlabelIban;
        private ewtextbox txtIban;
        private ewtextbox txtCuentaIban;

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
                preparaCombo(cmbEFFormat, new object[] { "3", "4" }, new object[] { "FacturaE 3.2", "FacturaE 3.2.2" });
                preparaCombo(cmbEFPlataforma, new object[] { 3, 4 }, new object[] { "Propia", "Sin firmar" });
            }
        }

        private void preparaCombo(ewcombobox toCombo, object[] toId, object[] toValue)
        {
            DataTable loCombo = new DataTable();
            loCombo.Columns.Add("id", toId[0].GetType());
            loCombo.Columns.Add("nombre");
            for (int lnContador = 0; lnContador < toId.Length; lnContador++)
            {
                loCombo.Rows.Add(new object[] { toId[lnContador], toValue[lnContador] });
            }
            toCombo.ValueMember = "id";
            toCombo.DisplayMember = "nombre";
            toCombo.DataSource = loCombo;
            toCombo.DropDownStyle = ComboBoxStyle.DropDownList;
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
            cmbEFFormat.Enabled = !llReadOnlyPaginas;
            cmbEFPlataforma.Enabled = !llReadOnlyPaginas;
            ewcheckboxEXsig.Enabled = !llReadOnlyPaginas;
            txtEFMail.ReadOnly = llReadOnlyPaginas;
            txtIban.ReadOnly = llReadOnlyPaginas;
            txtCuentaIban.ReadOnly = llReadOnlyPaginas;
            estadoRutas();
        }

        public override void _Binding()
        {
            ewcheckboxEFactura.DataBindings.Clear();
            txtEFactVenta.DataBindings.Clear();
            txtEFactCompra.DataBindings.Clear();
            cmbEFFormat.DataBindings.Clear();
            cmbEFPlataforma.DataBindings.Clear();
            ewcheckboxEXsig.DataBindings.Clear();
            txtEFMail.DataBindings.Clear();
            txtIban.DataBindings.Clear();
            txtCuentaIban.DataBindings.Clear();
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                ewcheckboxEFactura.DataBindings.Add("Checked", _oEmpresa, "_EFactura", true);
                txtEFactVenta.DataBindings.Add("_Text", _oEmpresa, "_EFactVenta", true);
                txtEFactCompra.DataBindings.Add("_Text", _oEmpresa, "_EFactCompra", true);
                cmbEFFormat.DataBindings.Add("SelectedValue", _oEmpresa, "_EFFormat", true);
                cmbEFPlataforma.DataBindings.Add("SelectedValue", _oEmpresa, "_EFPlataforma", true);
                ewcheckboxEXsig.DataBindings.Add("Checked", _oEmpresa, "_EXsig", true);
                txtEFMail.DataBindings.Add("Text", _oEmpresa, "_EFMail", true);
                txtIban.DataBindings.Add("Text", _oEmpresa, "_FacturaElectronicaIban", true);
                txtCuentaIban.DataBindings.Add("Text", _oEmpresa, "_FacturaElectronicaCuentaIban", true);
            }
            else
            {
                ewcheckboxEFactura.Checked = false;
                txtEFactVenta._Text = "";
                txtEFactCompra._Text = "";
                cmbEFFormat.SelectedIndex = -1;
                cmbEFPlataforma.SelectedIndex = -1;
                ewcheckboxEXsig.Checked = false;
                txtEFMail.Text = "";
                txtIban.Text = "";
                txtCuentaIban.Text = "";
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
            this.ewlabelEFFormat = new ewlabel();
            this.cmbEFFormat = new ewcombobox();
            this.ewlabelEFPlataforma = new ewlabel();
            this.cmbEFPlataforma = new ewcombobox();
            this.ewcheckboxEXsig = new ewcheckbox();
            this.ewlabelEFMail = new ewlabel();
            this.txtEFMail = new ewtextbox();
            this.ewlabelIban = new ewlabel();
            this.txtIban = new ewtextbox();
            this.txtCuentaIban = new ewtextbox();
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
            this.ewpanelFacturae.Controls.Add(this.ewlabelEFFormat);
            this.ewpanelFacturae.Controls.Add(this.cmbEFFormat);
            this.ewpanelFacturae.Controls.Add(this.ewlabelEFPlataforma);
            this.ewpanelFacturae.Controls.Add(this.cmbEFPlataforma);
            this.ewpanelFacturae.Controls.Add(this.ewcheckboxEXsig);
            this.ewpanelFacturae.Controls.Add(this.ewlabelEFMail);
            this.ewpanelFacturae.Controls.Add(this.txtEFMail);
            this.ewpanelFacturae.Controls.Add(this.ewlabelIban);
            this.ewpanelFacturae.Controls.Add(this.txtIban);
            this.ewpanelFacturae.Controls.Add(this.txtCuentaIban);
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
            // ewlabelEFFormat
            // 
            this.ewlabelEFFormat.AutoSize = true;
            this.ewlabelEFFormat.Location = new Point(27, 132);
            this.ewlabelEFFormat.Name = "ewlabelEFFormat";
            this.ewlabelEFFormat.Size = new Size(60, 17);
            this.ewlabelEFFormat.TabIndex = 6;
            this.ewlabelEFFormat.Text = "Formato:";
            // 
            // cmbEFFormat
            // 
            this.cmbEFFormat.Font = new Font("Segoe UI", 9.5F);
            this.cmbEFFormat.Location = new Point(200, 128);
            this.cmbEFFormat.Name = "cmbEFFormat";
            this.cmbEFFormat.Size = new Size(160, 24);
            this.cmbEFFormat.TabIndex = 7;
            // 
            // ewlabelEFPlataforma
            // 
            this.ewlabelEFPlataforma.AutoSize = true;
            this.ewlabelEFPlataforma.Location = new Point(27, 164);
            this.ewlabelEFPlataforma.Name = "ewlabelEFPlataforma";
            this.ewlabelEFPlataforma.Size = new Size(75, 17);
            this.ewlabelEFPlataforma.TabIndex = 8;
            this.ewlabelEFPlataforma.Text = "Plataforma:";
            // 
            // cmbEFPlataforma
            // 
            this.cmbEFPlataforma.Font = new Font("Segoe UI", 9.5F);
            this.cmbEFPlataforma.Location = new Point(200, 160);
            this.cmbEFPlataforma.Name = "cmbEFPlataforma";
            this.cmbEFPlataforma.Size = new Size(160, 24);
            this.cmbEFPlataforma.TabIndex = 9;
            // 
            // ewcheckboxEXsig
            // 
            this.ewcheckboxEXsig.AutoSize = true;
            this.ewcheckboxEXsig.Location = new Point(30, 194);
            this.ewcheckboxEXsig.Name = "ewcheckboxEXsig";
            this.ewcheckboxEXsig.Size = new Size(170, 21);
            this.ewcheckboxEXsig.TabIndex = 10;
            this.ewcheckboxEXsig.Text = "Utilizar extensión .xsig";
            this.ewcheckboxEXsig.UseVisualStyleBackColor = true;
            // 
            // ewlabelEFMail
            // 
            this.ewlabelEFMail.AutoSize = true;
            this.ewlabelEFMail.Location = new Point(27, 226);
            this.ewlabelEFMail.Name = "ewlabelEFMail";
            this.ewlabelEFMail.Size = new Size(77, 17);
            this.ewlabelEFMail.TabIndex = 11;
            this.ewlabelEFMail.Text = "Texto Email:";
            // 
            // txtEFMail
            // 
            this.txtEFMail.Font = new Font("Segoe UI", 9.5F);
            this.txtEFMail.Location = new Point(200, 222);
            this.txtEFMail.Multiline = true;
            this.txtEFMail.Name = "txtEFMail";
            this.txtEFMail.ScrollBars = ScrollBars.Vertical;
            this.txtEFMail.Size = new Size(320, 61);
            this.txtEFMail.TabIndex = 12;
            // 
            // ewlabelIban
            // 
            this.ewlabelIban.AutoSize = true;
            this.ewlabelIban.Location = new Point(27, 298);
            this.ewlabelIban.Name = "ewlabelIban";
            this.ewlabelIban.Size = new Size(110, 17);
            this.ewlabelIban.TabIndex = 13;
            this.ewlabelIban.Text = "Cuenta bancaria:";
            // 
            // txtIban
            // 
            this.txtIban.Font = new Font("Segoe UI", 9.5F);
            this.txtIban.Location = new Point(200, 294);
            this.txtIban.Name = "txtIban";
            this.txtIban.Size = new Size(60, 24);
            this.txtIban.TabIndex = 14;
            // 
            // txtCuentaIban
            // 
            this.txtCuentaIban.Font = new Font("Segoe UI", 9.5F);
            this.txtCuentaIban.Location = new Point(266, 294);
            this.txtCuentaIban.Name = "txtCuentaIban";
            this.txtCuentaIban.Size = new Size(254, 24);
            this.txtCuentaIban.TabIndex = 15;
            // 
            // EmpresaPaginaFacturacionFacturae
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewpanelFacturae);
            this.Name = "EmpresaPaginaFacturacionFacturae";
            this.Padding = new Padding(3);
            this.Size = new Size(546, 330);
            this.ewpanelFacturae.ResumeLayout(false);
            this.ewpanelFacturae.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
