/*
 * Shows a client's Automatizar cobros synchronization status as a maintenance page, switching
 * between a promotional panel for a company that is not connected and a status panel for a
 * connected one. Each constructor and _Binding builds a client-level and a company-level business
 * object, then calls InicializarControles. That method derives one of five page states from the
 * company's connection and the client's synchronization state, and sets texts, icons, visibility
 * and click handlers to match. The three click handlers call into those business objects and then
 * run InicializarControles again, so the page is redrawn after every action. The e-mail checkbox
 * is bound to the _Avisar property of the SNETWORK extension when one is present.
 */
using System;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.functions;
using CallaBex.S50.SageNetwork.Negocio;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    public partial class ClientesPaginaSageNetwork : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {

        /// <summary>
        /// Client-level operations: synchronization state, last synchronization date, the _Avisar
        /// value, synchronizing and opening communications. It is rebuilt in every constructor and
        /// in _Binding, so it follows the record loaded at that moment.
        /// </summary>
        private SageNetworkClienteBU Negocio;
        /// <summary>
        /// Company-level operations: the connection check that gates the whole page and the
        /// connection assistant opened by btConectar.
        /// </summary>
        private SageNetworkEmpresaBU NegocioEmpresa;
        /// <summary>
        /// Reinterprets the record held in _ewMante as a client; the cast throws if the record is
        /// of another type.
        /// </summary>
        public brinoria.cliente.Cliente _oCliente { get { return (brinoria.cliente.Cliente)_ewMante; } }

        private brinoria.empresa.Empresa _Empresa = null;
        /// <summary>
        /// Created on first read from the global wc_empresa value and cached in _Empresa. Later
        /// changes to that global are not picked up by this instance.
        /// </summary>
        public brinoria.empresa.Empresa _oEmpresa { get { if (_Empresa == null) { _Empresa = new brinoria.empresa.Empresa(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"))); } return _Empresa; } }

        public string _Cliente { get { return _ewMante._Codigo; } }

        /// <summary>
        /// Extension registered on the record under the SNETWORK key, and the binding source for
        /// the e-mail checkbox. It stays null when the record has no such addon.
        /// </summary>
        public CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoClientesBU extensionMante;

        /// <summary>
        /// This constructor assigns no record, so the business objects are built from whatever
        /// _ewMante already holds.
        /// </summary>
        public ClientesPaginaSageNetwork()
        {
            InitializeComponent();
            Negocio = new SageNetworkClienteBU(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _oCliente);
            NegocioEmpresa = new SageNetworkEmpresaBU(_oEmpresa);
            InicializarControles();
        }

        public ClientesPaginaSageNetwork(brinoria.ewbase.ewMante toCliente, brinoria.formul.FormBase loForm = null)
        {
            InitializeComponent(); 
            // In design mode this returns before any business object is created, so Negocio and
            // NegocioEmpresa stay null.
            if (this.DesignMode) return;            

            _ewMante = toCliente;
            _oForm = loForm;

            Negocio = new SageNetworkClienteBU(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _oCliente);
            NegocioEmpresa = new SageNetworkEmpresaBU(_oEmpresa);

            // The addon is optional. Without it extensionMante stays null and _Binding adds no
            // checkbox binding.
            if (_ewMante._Addons.ContainsKey("SNETWORK")) 
            {
                extensionMante = (CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoClientesBU)_ewMante._Addons["SNETWORK"];   
            }

            InicializarControles();

        }

        /// <summary>
        /// Builds the page from the extension alone. _ewMante is not assigned here, so _oCliente
        /// reads whatever the base class holds.
        /// </summary>
        public ClientesPaginaSageNetwork(brinoria.ewbase._ExtensionMante _extensionMante)
        {
            InitializeComponent(); 
            if (this.DesignMode) return;            

            Negocio = new SageNetworkClienteBU(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _oCliente);
            NegocioEmpresa = new SageNetworkEmpresaBU(_oEmpresa);
            // The cast goes through object, so it is checked only at run time and throws
            // InvalidCastException if the extension is of another type.
            extensionMante = (CallaBex.S50.SageNetwork.Negocio.Mantes.ExtensionMantenimientoClientesBU)(object)_extensionMante;

            InicializarControles();
        }
        
        /// <summary>
        /// Refreshes the page for the record now loaded. It is safe to call repeatedly: the binding
        /// is added once and only re-read afterwards.
        /// </summary>
        public void _Binding()
        {
            // Adding a second binding for Checked would throw, so later calls only pull the
            // current value back from the source.
            if (ewcheckboxEnviarEmail.DataBindings["Checked"] != null)
            {
                ewcheckboxEnviarEmail.DataBindings[0].ReadValue();
            }
            else if (extensionMante!=null)
            {
                // Two-way binding of Checked to _Avisar with formatting enabled. It is added only
                // when an extension exists, so without one the checkbox is left unbound.
                ewcheckboxEnviarEmail.DataBindings.Add("Checked", extensionMante, "_Avisar", true);
            }

            // Rebuilt so that the state shown belongs to the client loaded now rather than the one
            // present at construction.
            Negocio = new SageNetworkClienteBU(Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")), _oCliente);
            NegocioEmpresa = new SageNetworkEmpresaBU(_oEmpresa);

            InicializarControles();
        }


        /// <summary>
        /// Read-only pages also disable the e-mail checkbox, on top of what the base class locks.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            base._BloquearControles(llReadOnlyPaginas);
            ewcheckboxEnviarEmail.Enabled = !(llReadOnlyPaginas);            
        }


        /// <summary>
        /// Runs in two stages. First it collapses the company connection and the client state into
        /// one page state. Then it rewrites every control for that state.
        /// </summary>
        private void InicializarControles()
        {
            TipoEstadoSincronizacionClientes estadoEmpresa;
            // When the company is not connected, the client state is never queried.
            if (NegocioEmpresa.EmpresaConectada())
            {
                switch (Negocio.EstadoCliente())
                {
                    case TipoEstadoSincronizacion.No_Sincronizado:
                        estadoEmpresa = TipoEstadoSincronizacionClientes.Empresa_Sincronizada_Cliente_No_Sincronizado;
                        break;
                    case TipoEstadoSincronizacion.Sincronizando:
                        estadoEmpresa = TipoEstadoSincronizacionClientes.Empresa_Sincronizada_Cliente_No_Confirmado;
                        break;
                    case TipoEstadoSincronizacion.Sincronizado:
                        estadoEmpresa = TipoEstadoSincronizacionClientes.Empresa_Sincronizada_Cliente_Sincronizado;
                        break;
                    case TipoEstadoSincronizacion.Error_Sincronizando:
                        estadoEmpresa = TipoEstadoSincronizacionClientes.Error_Sincronizando;
                        break;
                    // Any client state not listed above also falls back to the unconnected view.
                    default:
                        estadoEmpresa = TipoEstadoSincronizacionClientes.Empresa_No_Sincronizada;
                        break;
                }
            }
            else
            {
                estadoEmpresa = TipoEstadoSincronizacionClientes.Empresa_No_Sincronizada;
            }

            btnSageNetwork._PropiedadesDeEstilos._AplicarEstilos = false;

            // This is called ahead of the += subscriptions in the switch below. Those
            // subscriptions repeat on every call to this method, including the calls made from the
            // click handlers.
            FUNCTIONS._RemoveEvent(btnSageNetwork, "EventClick");
            FUNCTIONS._RemoveEvent(btComunicaciones_Ver, "EventClick");

            switch (estadoEmpresa)
            {
                case TipoEstadoSincronizacionClientes.Empresa_No_Sincronizada:
                    PanelNoConectado.Visible = true;
                    // Removing the handler before adding it leaves exactly one subscription,
                    // however often this method runs.
                    btConectar.Click -= new System.EventHandler(this.BtConectar_Click);
                    btConectar.Click += new System.EventHandler(this.BtConectar_Click);
                    btConectar._PropiedadesDeEstilos._AplicarEstilos = false;
                    ewpanelConectado.Visible = false;
                    break;
                // Not yet synchronized: shows a waiting icon and the sync button. The
                // communications handler is attached, but that button stays hidden, in line with
                // the handler's own refusal of No_Sincronizado.
                case TipoEstadoSincronizacionClientes.Empresa_Sincronizada_Cliente_No_Sincronizado:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa.";
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;
                    webViewTextoGrande.NavigateToString("Conexión Automatizar cobros activada en la Empresa.");
                    // The leading spaces keep the text clear of the icon drawn at the top-left.
                    ewLabelTextoIcono.Text = "     Esperando sincronización automática";
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_waiting;
                    ewLabelTextoIcono.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;
                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;
                    ewLabelTextoBoton.Text = "Utilice el siguiente botón para sincronizar el cliente y no esperar al proceso automático.";
                    ewLabelTextoBoton.Visible = true;
                    btnSageNetwork.Text = "&Sincronizar cliente";
                    btnSageNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btnSageNetwork.Click += new System.EventHandler(this.BtSincronizar_Ver_Click);
                    btnSageNetwork.Visible = true;
                    btnSageNetwork.AutoSize = true;
                    btComunicaciones_Ver.Text = "  Ver comunicaciones del cliente  " ;
                    btComunicaciones_Ver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btComunicaciones_Ver.Click += new System.EventHandler(this.BtComunicaciones_Ver_Click);
                    btComunicaciones_Ver.Visible = false;


                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;                   
                    break;
                // Synchronization in progress: both buttons are shown, so the user can retry the
                // sync or open communications.
                case TipoEstadoSincronizacionClientes.Empresa_Sincronizada_Cliente_No_Confirmado:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa. Habilitada la funcionalidad que permite el envío de las facturas al cliente utilizando la plataforma cuando esté sincronizado el cliente.";
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;
                    ewLabelTextoIcono.Text = "     Sincronizando el cliente";
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_sync;
                    ewLabelTextoIcono.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;
                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;
                    ewLabelTextoBoton.Visible = true;
                    ewLabelTextoBoton.Text = "Utilice el siguiente botón para sincronizar el cliente y no esperar al proceso automático.";
                    btnSageNetwork.Text = "&Sincronizar cliente";
                    btnSageNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btnSageNetwork.Click += new System.EventHandler(this.BtSincronizar_Ver_Click);
                    btnSageNetwork.Visible = true;
                    btnSageNetwork.AutoSize = true;
                    btComunicaciones_Ver.Text = "  Ver comunicaciones del cliente  ";
                    btComunicaciones_Ver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btComunicaciones_Ver.Click += new System.EventHandler(this.BtComunicaciones_Ver_Click);
                    btComunicaciones_Ver.Visible = true;
                    btComunicaciones_Ver._PropiedadesDeEstilos._AplicarEstilos = false;
                    btComunicaciones_Ver.AutoSize = true;

                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;                   
                    break;
                // Synchronized: the icon line shows the last synchronization date. The checkbox is
                // loaded from Negocio.Avisar(), but it and its explanatory label stay hidden in
                // this state.
                case TipoEstadoSincronizacionClientes.Empresa_Sincronizada_Cliente_Sincronizado:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa. Habilitada la funcionalidad que permite el envío de las facturas al cliente utilizando la plataforma.";
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;
                    ewLabelTextoIcono.Text = "     Enviado el " + Negocio.FechaUltimaSincronizacion().ToString();
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_correcto;
                    ewLabelTextoIcono.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;
                    ewLabelTexto2.Text = "Configure si quiere que se avise al cliente, para que Automatizar cobros automáticamente envíe un correo electrónico al cliente con la disponibilidad de la factura y le proporcione un enlace que le permita acceder a la plataforma.";
                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;
                    ewcheckboxEnviarEmail.Checked = Negocio.Avisar();
                    ewLabelTextoBoton.Text = "Utilice el siguiente botón para sincronizar el cliente y no esperar al proceso automático.";
                    ewLabelTextoBoton.Visible = true;
                    btnSageNetwork.Text = "&Sincronizar cliente";
                    btnSageNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btnSageNetwork.Click += new System.EventHandler(this.BtSincronizar_Ver_Click);
                    btnSageNetwork.Visible = true;
                    btnSageNetwork.AutoSize = true;
                    btComunicaciones_Ver.Text = "  Ver comunicaciones del cliente  ";
                    btComunicaciones_Ver.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btComunicaciones_Ver.Click += new System.EventHandler(this.BtComunicaciones_Ver_Click);
                    btComunicaciones_Ver.Visible = true;
                    btComunicaciones_Ver._PropiedadesDeEstilos._AplicarEstilos = false;
                    btComunicaciones_Ver.AutoSize = true;

                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;
                    break;
                // Error: the sync button is hidden and no handler is attached to it. Only the
                // communications button remains, with its text aligned right, and the icon line
                // shows the date of the failed attempt.
                case TipoEstadoSincronizacionClientes.Error_Sincronizando:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa. Habilitada la funcionalidad que permite el envío de las facturas al cliente utilizando la plataforma cuando esté sincronizado el cliente.";
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;
                    ewLabelTextoIcono.Text = "     Error sincronizando el cliente el " + Negocio.FechaUltimaSincronizacion().ToString();
                    ewLabelTextoIcono.Image = brinoria.images.Properties.Resources.icon_error;
                    ewLabelTextoIcono.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;
                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;
                    ewLabelTextoBoton.Visible = false;
                    btnSageNetwork.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    btnSageNetwork.Visible = false;
                    btComunicaciones_Ver.Text = "  Ver comunicaciones del cliente  ";
                    btComunicaciones_Ver.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    btComunicaciones_Ver.Click += new System.EventHandler(this.BtComunicaciones_Ver_Click);
                    btComunicaciones_Ver.Visible = true;
                    btComunicaciones_Ver._PropiedadesDeEstilos._AplicarEstilos = false;
                    btComunicaciones_Ver.AutoSize = true;

                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;
                    break;



            }
        }

        /// <summary>
        /// A client still in No_Sincronizado is ignored. Otherwise communications are opened and
        /// the page is redrawn, since the state may have changed meanwhile.
        /// </summary>
        private void BtComunicaciones_Ver_Click(object sender, EventArgs e)
        {
            if (Negocio.EstadoCliente() != TipoEstadoSincronizacion.No_Sincronizado)
            {
                Negocio.VerComunicaciones();
                InicializarControles();
            }
        }

        /// <summary>
        /// Synchronizes, then redraws so that the icon, date and buttons reflect the result,
        /// including the error state.
        /// </summary>
        private void BtSincronizar_Ver_Click(object sender, EventArgs e)
        {
            Negocio.Sincronizar();
            InicializarControles();
        }

        /// <summary>
        /// Opens the company connection assistant. The redraw then switches to the status panel if
        /// EmpresaConectada now reports the company as connected.
        /// </summary>
        private void BtConectar_Click(object sender, EventArgs e)
        {
            NegocioEmpresa.AbrirAsistente();
            InicializarControles();
        }

        /// <summary>
        /// Page states produced by the first switch in InicializarControles. Each value selects one
        /// branch of the second switch, and Empresa_No_Sincronizada is also the fallback for
        /// unknown client states.
        /// </summary>
        public enum TipoEstadoSincronizacionClientes
        {
            Empresa_No_Sincronizada,
            Empresa_Sincronizada_Cliente_No_Sincronizado,
            Empresa_Sincronizada_Cliente_No_Confirmado,
            Error_Sincronizando,
            Empresa_Sincronizada_Cliente_Sincronizado

        }
    }
}
