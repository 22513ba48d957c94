// Written from its callers: frmProveedor creates it on its network tab (tpSageNetwork). The
// supplier twin of ClientesPaginaSageNetwork: it shows whether the company is connected to the
// network and, if so, the supplier's sync state (SageNetworkProveedorBU), with buttons to sync
// the supplier and to see its communications, or to connect the company.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using CallaBex.S50.SageNetwork.Negocio;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    public class ProveedorPaginaSageNetwork : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {
        private SageNetworkProveedorBU Negocio;
        private SageNetworkEmpresaBU NegocioEmpresa;

        private brinoria.empresa.Empresa _Empresa = null;
        /// <summary>
        /// Built on first access from the global "wc_empresa" variable and cached for the life of
        /// the page.
        /// </summary>
        public brinoria.empresa.Empresa _oEmpresa { get { if (_Empresa == null) { _Empresa = new brinoria.empresa.Empresa(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"))); } return _Empresa; } }

        public string _Proveedor { get { return _ewMante._Codigo; } }

        private ewpanel PanelNoConectado;
        private ewlabel lblNoConectado;
        private ewbutton btConectar;
        private ewpanel ewpanelConectado;
        private ewlabel ewLabelTextoGrande;
        private ewlabel ewLabelTextoIcono;
        private ewbutton btnSageNetwork;
        private ewbutton btComunicaciones_Ver;

        public ProveedorPaginaSageNetwork()
        {
            InitializeComponent();
        }

        public ProveedorPaginaSageNetwork(brinoria.ewbase.ewMante toProveedor, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent();
            if (this.DesignMode) return;

            _ewMante = toProveedor;
            _oForm = loForm;

            Negocio = new SageNetworkProveedorBU(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _ewMante);
            NegocioEmpresa = new SageNetworkEmpresaBU(_oEmpresa);

            InicializarControles();
        }

        /// <summary>
        /// Called when the record is (re)loaded: the state shown follows the supplier now loaded.
        /// </summary>
        public override void _Binding()
        {
            Negocio = new SageNetworkProveedorBU(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _ewMante);
            NegocioEmpresa = new SageNetworkEmpresaBU(_oEmpresa);

            InicializarControles();
        }

        /// <summary>
        /// Sets the panels, texts and click handlers for the company's connection and the
        /// supplier's sync state; old handlers are removed first so it can run repeatedly.
        /// </summary>
        private void InicializarControles()
        {
            if (Negocio == null || NegocioEmpresa == null)
            {
                return;
            }

            FUNCTIONS._RemoveEvent(btnSageNetwork, "EventClick");
            FUNCTIONS._RemoveEvent(btComunicaciones_Ver, "EventClick");

            if (!NegocioEmpresa.EmpresaConectada())
            {
                PanelNoConectado.Visible = true;
                btConectar.Click -= new EventHandler(this.BtConectar_Click);
                btConectar.Click += new EventHandler(this.BtConectar_Click);
                ewpanelConectado.Visible = false;
                return;
            }

            ewLabelTextoGrande.Text = "Conexión activada en la Empresa.";
            switch (Negocio.EstadoProveedor())
            {
                case TipoEstadoSincronizacion.Sincronizando:
                    ewLabelTextoIcono.Text = "     Sincronizando el proveedor";
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_sync;
                    break;
                case TipoEstadoSincronizacion.Sincronizado:
                    ewLabelTextoIcono.Text = "     Enviado el " + Negocio.FechaUltimaSincronizacion().ToString();
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_correcto;
                    break;
                case TipoEstadoSincronizacion.Error_Sincronizando:
                    ewLabelTextoIcono.Text = "     Error sincronizando el proveedor el " + Negocio.FechaUltimaSincronizacion().ToString();
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_error;
                    break;
                default:
                    ewLabelTextoIcono.Text = "     Esperando sincronización automática";
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_waiting;
                    break;
            }

            // As on the customer page: no manual sync in the error state, and no history before
            // the supplier has started syncing.
            btnSageNetwork.Visible = Negocio.EstadoProveedor() != TipoEstadoSincronizacion.Error_Sincronizando;
            btnSageNetwork.Click += new EventHandler(this.BtSincronizar_Click);
            btComunicaciones_Ver.Visible = Negocio.EstadoProveedor() != TipoEstadoSincronizacion.No_Sincronizado;
            btComunicaciones_Ver.Click += new EventHandler(this.BtComunicaciones_Ver_Click);

            PanelNoConectado.Visible = false;
            ewpanelConectado.Visible = true;
        }

        private void BtComunicaciones_Ver_Click(object sender, EventArgs e)
        {
            if (Negocio.EstadoProveedor() != TipoEstadoSincronizacion.No_Sincronizado)
            {
                Negocio.VerComunicaciones();
                InicializarControles();
            }
        }

        private void BtSincronizar_Click(object sender, EventArgs e)
        {
            Negocio.Sincronizar();
            InicializarControles();
        }

        private void BtConectar_Click(object sender, EventArgs e)
        {
            NegocioEmpresa.AbrirAsistente();
            InicializarControles();
        }

        private void InitializeComponent()
        {
            this.PanelNoConectado = new ewpanel();
            this.lblNoConectado = new ewlabel();
            this.btConectar = new ewbutton();
            this.ewpanelConectado = new ewpanel();
            this.ewLabelTextoGrande = new ewlabel();
            this.ewLabelTextoIcono = new ewlabel();
            this.btnSageNetwork = new ewbutton();
            this.btComunicaciones_Ver = new ewbutton();
            this.PanelNoConectado.SuspendLayout();
            this.ewpanelConectado.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelNoConectado
            // 
            this.PanelNoConectado.Controls.Add(this.lblNoConectado);
            this.PanelNoConectado.Controls.Add(this.btConectar);
            this.PanelNoConectado.Dock = DockStyle.Fill;
            this.PanelNoConectado.Name = "PanelNoConectado";
            // 
            // lblNoConectado
            // 
            this.lblNoConectado.AutoSize = true;
            this.lblNoConectado.Location = new Point(20, 20);
            this.lblNoConectado.Name = "lblNoConectado";
            this.lblNoConectado.Text = "La empresa no está conectada.";
            // 
            // btConectar
            // 
            this.btConectar.Location = new Point(20, 50);
            this.btConectar.Name = "btConectar";
            this.btConectar.Size = new Size(152, 40);
            this.btConectar.Text = "&Conectar";
            // 
            // ewpanelConectado
            // 
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoGrande);
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoIcono);
            this.ewpanelConectado.Controls.Add(this.btnSageNetwork);
            this.ewpanelConectado.Controls.Add(this.btComunicaciones_Ver);
            this.ewpanelConectado.Dock = DockStyle.Fill;
            this.ewpanelConectado.Name = "ewpanelConectado";
            this.ewpanelConectado.Visible = false;
            // 
            // ewLabelTextoGrande
            // 
            this.ewLabelTextoGrande.AutoSize = true;
            this.ewLabelTextoGrande.Location = new Point(20, 20);
            this.ewLabelTextoGrande.Name = "ewLabelTextoGrande";
            // 
            // ewLabelTextoIcono
            // 
            this.ewLabelTextoIcono.ImageAlign = ContentAlignment.TopLeft;
            this.ewLabelTextoIcono.Location = new Point(20, 50);
            this.ewLabelTextoIcono.Name = "ewLabelTextoIcono";
            this.ewLabelTextoIcono.Size = new Size(500, 24);
            // 
            // btnSageNetwork
            // 
            this.btnSageNetwork.AutoSize = true;
            this.btnSageNetwork.Location = new Point(20, 90);
            this.btnSageNetwork.Name = "btnSageNetwork";
            this.btnSageNetwork.Text = "&Sincronizar proveedor";
            // 
            // btComunicaciones_Ver
            // 
            this.btComunicaciones_Ver.AutoSize = true;
            this.btComunicaciones_Ver.Location = new Point(220, 90);
            this.btComunicaciones_Ver.Name = "btComunicaciones_Ver";
            this.btComunicaciones_Ver.Text = "  Ver comunicaciones del proveedor  ";
            // 
            // ProveedorPaginaSageNetwork
            // 
            this.Controls.Add(this.ewpanelConectado);
            this.Controls.Add(this.PanelNoConectado);
            this.Name = "ProveedorPaginaSageNetwork";
            this.Size = new Size(777, 300);
            this.PanelNoConectado.ResumeLayout(false);
            this.PanelNoConectado.PerformLayout();
            this.ewpanelConectado.ResumeLayout(false);
            this.ewpanelConectado.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
