/*
 * Shows, on one page of a ledger account maintenance form, whether the company and this account
 * are synchronized with an external collection service, and offers the matching action. Each
 * constructor and _Binding builds two business objects: Negocio for the account and NegocioEmpresa
 * for the current company. InicializarControles then reads their state, folds it into a local enum
 * and shows either the not-connected panel or the connected panel with texts, icon and buttons for
 * that state. Every button handler calls one business method and then calls InicializarControles
 * again, so the page always redraws from freshly read state rather than from anything cached in
 * the control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.objetos;
using brinoria.functions;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.global;
using System.Text;
using CallaBex.S50.SageNetwork.Negocio;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    public partial class CuentasContablesPaginaSageNetwork : PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Account-level business object, built from the global "wc_empresa" value and the current
        /// account. It supplies the sync state, the last sync date and the Avisar flag, and it runs
        /// Sincronizar and VerComunicaciones. It is rebuilt on every _Binding so it follows the
        /// account now loaded.
        /// </summary>
        private SageNetworkCuentaContableBU Negocio;
        /// <summary>
        /// Company-level business object; its EmpresaConectada result decides whether any account
        /// state is shown at all, and AbrirAsistente is what both connect buttons run.
        /// </summary>
        private SageNetworkEmpresaBU NegocioEmpresa;

        /// <summary>
        /// Addon object the email checkbox binds to through its _Avisar property; while it is null,
        /// _Binding adds no binding.
        /// </summary>
        public _ExtensionMante extensionMante;
        /// <summary>
        /// Views the base _ewMante as a Cuenta; the cast throws InvalidCastException if _ewMante
        /// holds any other type.
        /// </summary>
        public Cuenta _oCuentaContable
        {
            get
            {
                return (Cuenta)_ewMante;
            }
        }

        /// <summary>
        /// Cache behind _oEmpresa.
        /// </summary>
        private Empresa _Empresa;
        /// <summary>
        /// Built on first read from the global "wc_empresa" variable and reused afterwards, so a
        /// later change to that variable is not seen by this instance.
        /// </summary>
        public Empresa _oEmpresa
        {
            get
            {
                if (_Empresa == null)
                    _Empresa = new Empresa(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                return _Empresa;
            }
        }

        /// <summary>
        /// Word spliced into labels and button texts: "proveedor" when the account's _Nivel3 has
        /// _Proveedor set, otherwise "cliente", which also covers accounts that are neither.
        /// </summary>
        private string cLitClienteProveedor
        {
            get
            {
                if (_oCuentaContable._Nivel3._Proveedor)
                    return "proveedor";
                else
                    return "cliente";
            }
        }

        /// <summary>
        /// Code of the account being maintained, read straight from the base _ewMante.
        /// </summary>
        public string _CuentaContable
        {
            get
            {
                return _ewMante._Codigo;
            }
        }
        /// <summary>
        /// Builds the designer layout and renders the state panels without assigning an account or
        /// the business objects first.
        /// </summary>
        public CuentasContablesPaginaSageNetwork()
        {
            InitializeComponent();
            InicializarControles();
        }

        /// <summary>
        /// Main constructor: stores the account and the owning form, builds both business objects,
        /// picks up the addon if present and renders the first state.
        /// </summary>
        public CuentasContablesPaginaSageNetwork(ewMante toCuentaContable, FormBase loForm = null)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                // Must come before the Negocio line, because _oCuentaContable reads _ewMante.
                this._ewMante = toCuentaContable;
                this._oForm = loForm;
                this.Negocio = new SageNetworkCuentaContableBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), this._oCuentaContable);
                this.NegocioEmpresa = new SageNetworkEmpresaBU(this._oEmpresa);
                // Control del Mante Sage Network
                if (_ewMante._Addons.ContainsKey("SNETWORK"))
                    this.extensionMante = (_ExtensionMante)_ewMante._Addons["SNETWORK"];

                InicializarControles();
            }
        }

        /// <summary>
        /// Receives the addon directly instead of looking it up; the account passed to Negocio is
        /// whatever _ewMante the base already holds at this point.
        /// </summary>
        public CuentasContablesPaginaSageNetwork(_ExtensionMante _extensionMante)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                this.Negocio = new SageNetworkCuentaContableBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), this._oCuentaContable);
                this.NegocioEmpresa = new SageNetworkEmpresaBU(this._oEmpresa);
                // Control del Mante Sage Network
                this.extensionMante = _extensionMante;

                InicializarControles();
            }
        }

        /// <summary>
        /// Called when the form binds its data. For client accounts it ties the email checkbox to
        /// the addon's _Avisar. It then rebuilds both business objects so they refer to the account
        /// now loaded, and redraws.
        /// </summary>
        public override void _Binding()
        {
            if (this._oCuentaContable._Nivel3._Cliente)
            {
                // The indexer returns null when no binding exists for Checked, so the binding is
                // added only once; on later calls the existing binding just re-reads its source.
                // ReadValue is called on index 0, which relies on Checked being the first binding
                // in the collection.
                if (this.ewcheckboxEnviarEmail.DataBindings["Checked"] != null)
                {
                    this.ewcheckboxEnviarEmail.DataBindings[0].ReadValue();
                }
                else
                {
                    if (this.extensionMante != null)
                    {
                        // The final true enables formatting, so conversion between _Avisar and the
                        // bool Checked goes through the binding's formatting.
                        this.ewcheckboxEnviarEmail.DataBindings.Add("Checked", this.extensionMante, "_Avisar", true);
                    }
                }
            }

            Negocio = new SageNetworkCuentaContableBU(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), this._oCuentaContable);
            this.NegocioEmpresa = new SageNetworkEmpresaBU(this._oEmpresa);

            InicializarControles();
        }

        /// <summary>
        /// Lets the base lock the page, then disables the email checkbox whenever the pages are
        /// read-only, for example when llReadOnlyPaginas is true.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            base._BloquearControles(llReadOnlyPaginas);
            ewcheckboxEnviarEmail.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Works in two stages. First it folds company and account state into one
        /// TipoEstadoSincronizacionCuentasContables. A company that is not connected always gives
        /// Empresa_No_Sincronizada, whatever the account says. Otherwise the account state is
        /// mapped one to one, for example Sincronizando becomes
        /// Empresa_Sincronizada_CuentaContable_No_Confirmado, and any unlisted value falls back to
        /// Empresa_No_Sincronizada. Second, it sets up the controls for that state.
        /// </summary>
        private void InicializarControles()
        {
            TipoEstadoSincronizacionCuentasContables estado;
            if (NegocioEmpresa.EmpresaConectada())
                switch (Negocio.EstadoCuentaContable())
                {
                    case TipoEstadoSincronizacion.No_Sincronizado:
                        estado = TipoEstadoSincronizacionCuentasContables.Empresa_Sincronizada_CuentaContable_No_Sincronizado;
                        break;
                    case TipoEstadoSincronizacion.Sincronizando:
                        estado = TipoEstadoSincronizacionCuentasContables.Empresa_Sincronizada_CuentaContable_No_Confirmado;
                        break;
                    case TipoEstadoSincronizacion.Sincronizado:
                        estado = TipoEstadoSincronizacionCuentasContables.Empresa_Sincronizada_CuentaContable_Sincronizado;
                        break;
                    case TipoEstadoSincronizacion.Error_Sincronizando:
                        estado = TipoEstadoSincronizacionCuentasContables.Error_Sincronizando;
                        break;
                    default:
                        estado = TipoEstadoSincronizacionCuentasContables.Empresa_No_Sincronizada;
                        break;
                }
            else
                estado = TipoEstadoSincronizacionCuentasContables.Empresa_No_Sincronizada;

            // Turns off automatic styling on the main button before its text, image and handlers
            // are changed below.
            btnSageNetwork._PropiedadesDeEstilos._AplicarEstilos = false;
            FUNCTIONS._RemoveEvent(btnSageNetwork, "EventClick");

            // Each case makes exactly one of PanelNoConectado and ewpanelConectado visible, and it
            // sets all the texts the other cases may have left behind, because this method runs
            // again after every button click.
            switch (estado)
            {
                case TipoEstadoSincronizacionCuentasContables.Empresa_No_Sincronizada:
                    // The interpolated string uses doubled braces so that the CSS block ends up
                    // with literal { and }.
                    StringBuilder htmlTexto = new StringBuilder();

                    var estilosHtml1 = $"<html><body>\r\n                              <style>                              \r\n                              body {{ font-family: 'Segoe UI'; margin: 20px; font-size: 14px; }}\r\n                              </style>";
                    var htmlFinal = "</body></html>";

                    var liText1 = "Activa Automatizar cobros y acelera la transformación digital de tu empresa mediante una comunicación automatizada y eficiente con tus clientes.. \\nTus clientes podrán acceder a un portal donde visualizarán sus facturas y previsiones de cobro en cualquier momento y recibirán recordatorios automáticos, eliminando la necesidad de enviar documentos manualmente por correo electrónico.";

                    htmlTexto.Append(estilosHtml1);
                    htmlTexto.Append(liText1);
                    htmlTexto.Append(htmlFinal);
                    // The web view is hidden and still gets the page; the visible text is the
                    // label set just below.
                    webViewTextoGrande.Visible = false;
                    webViewTextoGrande.NavigateToString(htmlTexto.ToString());


                    ewLabelTextoGrande.Text = "Activa Automatizar cobros y acelera la transformación digital de tu empresa mediante una comunicación automatizada y eficiente con tus clientes.. \\nTus clientes podrán acceder a un portal donde visualizarán sus facturas y previsiones de cobro en cualquier momento y recibirán recordatorios automáticos, eliminando la necesidad de enviar documentos manualmente por correo electrónico.";
                    ewLabelTextoGrande.Visible = true;

                    ewLabelTextoIcono.Visible = false;
                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;


                    ewLabelTextoBoton.Visible = false;
                    // The ampersand makes the next letter the button's keyboard mnemonic, so Alt+C
                    // triggers it.
                    btnSageNetwork.Text = "&Conectar empresa";
                    btnSageNetwork.Image = null;
                    btnSageNetwork.TextAlign = ContentAlignment.MiddleCenter;
                    // Removing the handler before adding it keeps a single subscription however
                    // many times the page redraws in this state; both connect buttons share
                    // BtConectar_Click.
                    btnSageNetwork.Click -= BtConectar_Click;
                    btnSageNetwork.Click += BtConectar_Click;
                    btnSageNetwork.Visible = true;
                    btComunicaciones_Ver.Visible = false;

                    PanelNoConectado.Visible = true;
                    btConectar.Click -= BtConectar_Click;
                    btConectar.Click += BtConectar_Click;

                    btConectar._PropiedadesDeEstilos._AplicarEstilos = false;
                    ewpanelConectado.Visible = false;
                    break;
                // Company connected, account not yet synchronized: shows a waiting icon and a sync
                // button, and keeps the communications button hidden even though it is wired.
                case TipoEstadoSincronizacionCuentasContables.Empresa_Sincronizada_CuentaContable_No_Sincronizado:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa.";
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;
                    webViewTextoGrande.NavigateToString("Conexión Automatizar cobros activada en la Empresa.");

                    // The leading spaces push the text clear of the icon drawn at the top left of
                    // the same label.
                    ewLabelTextoIcono.Text = "     Esperando sincronización automática";
                    ewLabelTextoIcono.Image = global::brinoria.images.Properties.Resources.icon_waiting;
                    ewLabelTextoIcono.ImageAlign = ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;

                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;

                    // For a supplier account this reads "...sincronizar el proveedor...", and the
                    // button below becomes "&Sincronizar proveedor".
                    ewLabelTextoBoton.Text = "Utilice el siguiente botón para sincronizar el " + cLitClienteProveedor + " y no esperar al proceso automático.";
                    ewLabelTextoBoton.Visible = true;
                    btnSageNetwork.Text = "&Sincronizar " + cLitClienteProveedor;
                    btnSageNetwork.Image = null;
                    btnSageNetwork.TextAlign = ContentAlignment.MiddleCenter;
                    btnSageNetwork.Click += BtSincronizar_Ver_Click;
                    btnSageNetwork.Visible = true;
                    btnSageNetwork.AutoSize = true;
                    btComunicaciones_Ver.Text = "Ver comunicaciones del " + cLitClienteProveedor;
                    btComunicaciones_Ver.Image = null;
                    btComunicaciones_Ver.ImageAlign = ContentAlignment.MiddleLeft;
                    btComunicaciones_Ver.TextAlign = ContentAlignment.MiddleCenter;
                    btComunicaciones_Ver.Click -= BtComunicaciones_Ver_Click;
                    btComunicaciones_Ver.Click += BtComunicaciones_Ver_Click;
                    btComunicaciones_Ver.Visible = false;
                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;
                    break;
                // Sync in progress: same sync button as the previous case, plus a visible
                // communications button.
                case TipoEstadoSincronizacionCuentasContables.Empresa_Sincronizada_CuentaContable_No_Confirmado:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa. Habilitada la funcionalidad que permite el envío de las facturas la cuenta contable utilizando la plataforma cuando esté sincronizado la cuenta contable.";
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;

                    ewLabelTextoIcono.Text = "     Sincronizando el " + cLitClienteProveedor;
                    ewLabelTextoIcono.Image = global::brinoria.images.Properties.Resources.icon_sync;
                    ewLabelTextoIcono.ImageAlign = ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;

                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;

                    ewLabelTextoBoton.Visible = true;
                    ewLabelTextoBoton.Text = "Utilice el siguiente botón para sincronizar el " + cLitClienteProveedor + " y no esperar al proceso automático.";
                    btnSageNetwork.Text = "&Sincronizar " + cLitClienteProveedor;
                    btnSageNetwork.Image = null;
                    btnSageNetwork.ImageAlign = ContentAlignment.MiddleLeft;
                    btnSageNetwork.TextAlign = ContentAlignment.MiddleCenter;
                    btnSageNetwork.Click -= BtSincronizar_Ver_Click;
                    btnSageNetwork.Click += BtSincronizar_Ver_Click;
                    btnSageNetwork.Visible = true;
                    btnSageNetwork.AutoSize = true;
                    btComunicaciones_Ver.Text = "Ver comunicaciones del " + cLitClienteProveedor;
                    btComunicaciones_Ver.Image = null;
                    btComunicaciones_Ver.ImageAlign = ContentAlignment.MiddleLeft;
                    btComunicaciones_Ver.TextAlign = ContentAlignment.MiddleCenter;
                    btComunicaciones_Ver.Click -= BtComunicaciones_Ver_Click;
                    btComunicaciones_Ver.Click += BtComunicaciones_Ver_Click;

                    btComunicaciones_Ver.Visible = true;
                    btComunicaciones_Ver._PropiedadesDeEstilos._AplicarEstilos = false;
                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;
                    break;
                // Synchronized: the sentence about sending invoices is appended only for client
                // accounts, and the icon shows the last sync date.
                case TipoEstadoSincronizacionCuentasContables.Empresa_Sincronizada_CuentaContable_Sincronizado:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa. " + (_oCuentaContable._Nivel3._Cliente ? "Habilitada la funcionalidad que permite el envío de las facturas al " + cLitClienteProveedor + " utilizando la plataforma." : "");
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;

                    // The date is formatted by its parameterless ToString, so it follows the
                    // current culture.
                    ewLabelTextoIcono.Text = "     Sincronizado el " + Negocio.FechaUltimaSincronizacion().ToString();
                    ewLabelTextoIcono.Image = global::brinoria.images.Properties.Resources.icon_correcto;
                    ewLabelTextoIcono.ImageAlign = ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;

                    ewLabelTexto2.Text = "Configure si quiere que se avise el " + cLitClienteProveedor + ", para que Automatizar cobros automáticamente envíe un correo electrónico al " + cLitClienteProveedor + " con la disponibilidad de la factura y le proporcione un enlace que le permita acceder a la plataforma.";
                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;
                    // The checkbox stays hidden but still gets the current Avisar value, and
                    // Refresh repaints it with that value.
                    ewcheckboxEnviarEmail.Checked = Negocio.Avisar();
                    ewcheckboxEnviarEmail.Refresh();

                    ewLabelTextoBoton.Visible = true;
                    ewLabelTextoBoton.Text = "Utilice el siguiente botón para sincronizar el " + cLitClienteProveedor + " y no esperar al proceso automático.";
                    btnSageNetwork.Text = "&Sincronizar " + cLitClienteProveedor;
                    btnSageNetwork.Image = null;
                    btnSageNetwork.ImageAlign = ContentAlignment.MiddleLeft;
                    btnSageNetwork.TextAlign = ContentAlignment.MiddleCenter;
                    btnSageNetwork.Click -= BtSincronizar_Ver_Click;
                    btnSageNetwork.Click += BtSincronizar_Ver_Click;
                    btnSageNetwork.Visible = true;
                    btnSageNetwork.AutoSize = true;
                    btComunicaciones_Ver.Text = "Ver comunicaciones del " + cLitClienteProveedor;
                    btComunicaciones_Ver.Image = null;
                    btComunicaciones_Ver.ImageAlign = ContentAlignment.MiddleLeft;
                    btComunicaciones_Ver.TextAlign = ContentAlignment.MiddleCenter;
                    btComunicaciones_Ver.Click -= BtComunicaciones_Ver_Click;
                    btComunicaciones_Ver.Click += BtComunicaciones_Ver_Click;
                    btComunicaciones_Ver.Visible = true;
                    btComunicaciones_Ver._PropiedadesDeEstilos._AplicarEstilos = false;
                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;
                    break;
                // Sync error: the sync button is hidden and only the communications button is
                // left, next to the time of the last attempt.
                case TipoEstadoSincronizacionCuentasContables.Error_Sincronizando:
                    ewLabelTextoGrande.Text = "Conexión Automatizar cobros activada en la Empresa. " + (_oCuentaContable._Nivel3._Cliente ? "Habilitada la funcionalidad que permite el envío de las facturas a la cuenta contable utilizando la plataforma." : "");
                    ewLabelTextoGrande.Visible = true;
                    webViewTextoGrande.Visible = false;

                    ewLabelTextoIcono.Text = "     Error sincronizando el " + cLitClienteProveedor + " el " + Negocio.FechaUltimaSincronizacion().ToString();
                    ewLabelTextoIcono.Image = global::brinoria.images.Properties.Resources.icon_error;
                    ewLabelTextoIcono.ImageAlign = ContentAlignment.TopLeft;
                    ewLabelTextoIcono.Visible = true;

                    ewLabelTexto2.Visible = false;
                    ewcheckboxEnviarEmail.Visible = false;

                    ewLabelTextoBoton.Visible = false;
                    btnSageNetwork.Image = null;
                    btnSageNetwork.TextAlign = ContentAlignment.MiddleCenter;
                    btnSageNetwork.Visible = false;
                    btComunicaciones_Ver.Text = "Ver comunicaciones del " + cLitClienteProveedor;
                    btComunicaciones_Ver.Image = null;
                    btComunicaciones_Ver.ImageAlign = ContentAlignment.MiddleLeft;
                    btComunicaciones_Ver.TextAlign = ContentAlignment.MiddleCenter;
                    btComunicaciones_Ver.Click -= BtComunicaciones_Ver_Click;
                    btComunicaciones_Ver.Click += BtComunicaciones_Ver_Click;
                    btComunicaciones_Ver.Visible = true;
                    btComunicaciones_Ver._PropiedadesDeEstilos._AplicarEstilos = false;
                    btComunicaciones_Ver.AutoSize = true;
                    PanelNoConectado.Visible = false;
                    ewpanelConectado.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Does nothing for an account that was never synchronized. Otherwise it opens the
        /// communications and redraws, so any state change made meanwhile shows up.
        /// </summary>
        private void BtComunicaciones_Ver_Click(object sender, EventArgs e)
        {
            if (Negocio.EstadoCuentaContable() != TipoEstadoSincronizacion.No_Sincronizado)
            {
                Negocio.VerComunicaciones();
                InicializarControles();
            }
        }

        /// <summary>
        /// Starts a synchronization of this account, then redraws from the state Negocio reports
        /// afterwards.
        /// </summary>
        private void BtSincronizar_Ver_Click(object sender, EventArgs e)
        {
            Negocio.Sincronizar();

            InicializarControles();
        }
        /// <summary>
        /// Opens the company connection wizard; if the company is connected when it returns, the
        /// redraw moves on to the account states.
        /// </summary>
        private void BtConectar_Click(object sender, EventArgs e)
        {
            NegocioEmpresa.AbrirAsistente();

            InicializarControles();
        }

        /// <summary>
        /// Combined company and account state, produced only by the first stage of
        /// InicializarControles; it decides which panel and which texts are shown.
        /// </summary>
        public enum TipoEstadoSincronizacionCuentasContables
        {
            Empresa_No_Sincronizada,
            Empresa_Sincronizada_CuentaContable_No_Sincronizado,
            Empresa_Sincronizada_CuentaContable_No_Confirmado,
            Error_Sincronizando,
            Empresa_Sincronizada_CuentaContable_Sincronizado
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Root panel that fills the control and holds the two-row table layout.
        /// </summary>
        private ewpanel panelPpal;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container, if one was created, before the base
            // releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the root panel fills the control and holds a table whose first,
        /// auto-sized row carries the not-connected panel of static labels and the connect button,
        /// and whose second, percent-sized row carries the connected panel. Layout is suspended
        /// while the controls are added and resumed at the end, so they are arranged only once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CuentasContablesPaginaSageNetwork));
            this.panelPpal = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.PanelNoConectado = new brinoria.objetos.ewpanel();
            this.lblNoConectado11 = new brinoria.objetos.ewlabel();
            this.lblNoConectado10 = new brinoria.objetos.ewlabel();
            this.lblNoConectado9 = new brinoria.objetos.ewlabel();
            this.lblNoConectado8 = new brinoria.objetos.ewlabel();
            this.lblNoConectado7 = new brinoria.objetos.ewlabel();
            this.lblNoConectado6 = new brinoria.objetos.ewlabel();
            this.lblNoConectado5 = new brinoria.objetos.ewlabel();
            this.lblNoConectado4 = new brinoria.objetos.ewlabel();
            this.lblNoConectado3 = new brinoria.objetos.ewlabel();
            this.lblNoConectado2 = new brinoria.objetos.ewlabel();
            this.lblNoConectado1 = new brinoria.objetos.ewlabel();
            this.btConectar = new brinoria.objetos.ewbutton();
            this.webViewTextoGrande = new brinoria.objetos.WebView();
            this.btComunicaciones_Ver = new brinoria.objetos.ewbutton();
            this.btnSageNetwork = new brinoria.objetos.ewbutton();
            this.ewLabelTextoBoton = new brinoria.objetos.ewlabel();
            this.ewcheckboxEnviarEmail = new brinoria.objetos.ewcheckbox();
            this.ewLabelTexto2 = new brinoria.objetos.ewlabel();
            this.ewLabelTextoIcono = new brinoria.objetos.ewlabel();
            this.ewLabelTextoGrande = new brinoria.objetos.ewlabel();
            this.ewpanelConectado = new brinoria.objetos.ewpanel();
            this.panelPpal.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.PanelNoConectado.SuspendLayout();
            this.ewpanelConectado.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPpal
            // 
            this.panelPpal.Controls.Add(this.ewtablelayoutpanel1);
            this.panelPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelPpal.Location = new System.Drawing.Point(0, 0);
            this.panelPpal.Name = "panelPpal";
            this.panelPpal.Size = new System.Drawing.Size(900, 565);
            this.panelPpal.TabIndex = 30;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanel1.Controls.Add(this.PanelNoConectado, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelConectado, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(901, 562);
            this.ewtablelayoutpanel1.TabIndex = 38;
            // 
            // PanelNoConectado
            // 
            this.PanelNoConectado.Controls.Add(this.lblNoConectado11);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado10);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado9);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado8);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado7);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado6);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado5);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado4);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado3);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado2);
            this.PanelNoConectado.Controls.Add(this.lblNoConectado1);
            this.PanelNoConectado.Controls.Add(this.btConectar);
            this.PanelNoConectado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelNoConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelNoConectado.Location = new System.Drawing.Point(3, 3);
            this.PanelNoConectado.Name = "PanelNoConectado";
            this.PanelNoConectado.Size = new System.Drawing.Size(895, 371);
            this.PanelNoConectado.TabIndex = 30;
            // 
            // lblNoConectado11
            // 
            this.lblNoConectado11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado11.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblNoConectado11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado11.Location = new System.Drawing.Point(8, 283);
            this.lblNoConectado11.Name = "lblNoConectado11";
            this.lblNoConectado11.Size = new System.Drawing.Size(879, 36);
            this.lblNoConectado11.TabIndex = 18;
            this.lblNoConectado11.Text = "*Sage 50 incluye la automatización de envíos para hasta 20 clientes seleccionados" +
    " por empresa, las funcionalidades se pueden utilizar de forma manual sin límite.";
            // 
            // lblNoConectado10
            // 
            this.lblNoConectado10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado10.AutoSize = true;
            this.lblNoConectado10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado10.Location = new System.Drawing.Point(20, 255);
            this.lblNoConectado10.Name = "lblNoConectado10";
            this.lblNoConectado10.Size = new System.Drawing.Size(409, 17);
            this.lblNoConectado10.TabIndex = 17;
            this.lblNoConectado10.Text = "• Usuarios y envíos manuales de recordatorios y facturas ilimitados.*";
            // 
            // lblNoConectado9
            // 
            this.lblNoConectado9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado9.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblNoConectado9.AutoSize = true;
            this.lblNoConectado9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado9.Location = new System.Drawing.Point(20, 235);
            this.lblNoConectado9.Name = "lblNoConectado9";
            this.lblNoConectado9.Size = new System.Drawing.Size(866, 17);
            this.lblNoConectado9.TabIndex = 16;
            this.lblNoConectado9.Text = "• Complemento Sage para Outlook que permite ver facturas pendientes, facturas ven" +
    "cidas e historiales directamente desde tu bandeja de entrada.";
            // 
            // lblNoConectado8
            // 
            this.lblNoConectado8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado8.AutoSize = true;
            this.lblNoConectado8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado8.Location = new System.Drawing.Point(20, 215);
            this.lblNoConectado8.Name = "lblNoConectado8";
            this.lblNoConectado8.Size = new System.Drawing.Size(677, 17);
            this.lblNoConectado8.TabIndex = 15;
            this.lblNoConectado8.Text = "• Una única fuente de verdad para comunicaciones de facturas, disputas, historial" +
    " de mensajes y estado de pagos.";
            // 
            // lblNoConectado7
            // 
            this.lblNoConectado7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado7.AutoSize = true;
            this.lblNoConectado7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado7.Location = new System.Drawing.Point(20, 195);
            this.lblNoConectado7.Name = "lblNoConectado7";
            this.lblNoConectado7.Size = new System.Drawing.Size(688, 17);
            this.lblNoConectado7.TabIndex = 14;
            this.lblNoConectado7.Text = "• Portal online para que tus clientes consulten sus facturas y saldos pendientes " +
    "con información siempre actualizada.";
            // 
            // lblNoConectado6
            // 
            this.lblNoConectado6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado6.AutoSize = true;
            this.lblNoConectado6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado6.Location = new System.Drawing.Point(20, 175);
            this.lblNoConectado6.Name = "lblNoConectado6";
            this.lblNoConectado6.Size = new System.Drawing.Size(502, 17);
            this.lblNoConectado6.TabIndex = 13;
            this.lblNoConectado6.Text = "• Envío de correos recordatorios automatizados y personalizables para tus cliente" +
    "s.*";
            // 
            // lblNoConectado5
            // 
            this.lblNoConectado5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado5.AutoSize = true;
            this.lblNoConectado5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado5.Location = new System.Drawing.Point(20, 155);
            this.lblNoConectado5.Name = "lblNoConectado5";
            this.lblNoConectado5.Size = new System.Drawing.Size(386, 17);
            this.lblNoConectado5.TabIndex = 12;
            this.lblNoConectado5.Text = "• Envío automático de facturas en cuanto se validan en Sage 50.*";
            // 
            // lblNoConectado4
            // 
            this.lblNoConectado4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado4.AutoSize = true;
            this.lblNoConectado4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado4.Location = new System.Drawing.Point(3, 133);
            this.lblNoConectado4.Name = "lblNoConectado4";
            this.lblNoConectado4.Size = new System.Drawing.Size(209, 17);
            this.lblNoConectado4.TabIndex = 11;
            this.lblNoConectado4.Text = "Sus funcionalidades clave incluyen:";
            // 
            // lblNoConectado3
            // 
            this.lblNoConectado3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblNoConectado3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado3.Location = new System.Drawing.Point(3, 96);
            this.lblNoConectado3.Name = "lblNoConectado3";
            this.lblNoConectado3.Size = new System.Drawing.Size(879, 36);
            this.lblNoConectado3.TabIndex = 10;
            this.lblNoConectado3.Text = "Las facturas validadas en Sage 50 fluyen automáticamente hacia Automatizar cobros" +
    ", donde se envían a tus clientes, se rastrean y se les da seguimiento, sin esfuer" +
    "zo adicional para tu equipo.";
            // 
            // lblNoConectado2
            // 
            this.lblNoConectado2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblNoConectado2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado2.Location = new System.Drawing.Point(3, 30);
            this.lblNoConectado2.Name = "lblNoConectado2";
            this.lblNoConectado2.Size = new System.Drawing.Size(879, 53);
            this.lblNoConectado2.TabIndex = 9;
            this.lblNoConectado2.Text = resources.GetString("lblNoConectado2.Text");
            // 
            // lblNoConectado1
            // 
            this.lblNoConectado1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNoConectado1.AutoSize = true;
            this.lblNoConectado1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNoConectado1.Location = new System.Drawing.Point(3, 10);
            this.lblNoConectado1.Name = "lblNoConectado1";
            this.lblNoConectado1.Size = new System.Drawing.Size(240, 17);
            this.lblNoConectado1.TabIndex = 8;
            this.lblNoConectado1.Text = "Cobra más rápido con menos esfuerzo.";
            // 
            // btConectar
            // 
            this.btConectar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btConectar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btConectar._Tooltip = "";
            this.btConectar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btConectar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btConectar.ForeColor = System.Drawing.Color.White;
            this.btConectar.Location = new System.Drawing.Point(3, 325);
            this.btConectar.Name = "btConectar";
            this.btConectar.Size = new System.Drawing.Size(290, 40);
            this.btConectar.TabIndex = 1;
            this.btConectar.Text = "Conectar empresa con Automatizar cobros";
            this.btConectar.UseVisualStyleBackColor = false;
            // 
            // ewpanelConectado
            // 
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoGrande);
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoIcono);
            this.ewpanelConectado.Controls.Add(this.ewLabelTexto2);
            this.ewpanelConectado.Controls.Add(this.ewcheckboxEnviarEmail);
            this.ewpanelConectado.Controls.Add(this.ewLabelTextoBoton);
            this.ewpanelConectado.Controls.Add(this.btnSageNetwork);
            this.ewpanelConectado.Controls.Add(this.btComunicaciones_Ver);
            this.ewpanelConectado.Controls.Add(this.webViewTextoGrande);
            this.ewpanelConectado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelConectado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelConectado.Location = new System.Drawing.Point(3, 380);
            this.ewpanelConectado.Name = "ewpanelConectado";
            this.ewpanelConectado.Size = new System.Drawing.Size(895, 179);
            this.ewpanelConectado.TabIndex = 38;
            // 
            // ewLabelTextoGrande
            // 
            this.ewLabelTextoGrande._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTextoGrande.AutoSize = true;
            this.ewLabelTextoGrande.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTextoGrande.Location = new System.Drawing.Point(15, 13);
            this.ewLabelTextoGrande.Margin = new System.Windows.Forms.Padding(15, 5, 10, 10);
            this.ewLabelTextoGrande.MaximumSize = new System.Drawing.Size(770, 0);
            this.ewLabelTextoGrande.Name = "ewLabelTextoGrande";
            this.ewLabelTextoGrande.Size = new System.Drawing.Size(129, 17);
            this.ewLabelTextoGrande.TabIndex = 33;
            this.ewLabelTextoGrande.Text = "ewLabelTextoGrande";
            // 
            // ewLabelTextoIcono
            // 
            this.ewLabelTextoIcono._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTextoIcono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTextoIcono.Location = new System.Drawing.Point(15, 40);
            this.ewLabelTextoIcono.Margin = new System.Windows.Forms.Padding(15, 0, 0, 10);
            this.ewLabelTextoIcono.Name = "ewLabelTextoIcono";
            this.ewLabelTextoIcono.Size = new System.Drawing.Size(851, 19);
            this.ewLabelTextoIcono.TabIndex = 32;
            this.ewLabelTextoIcono.Text = "ewLabelTextoIcono";
            // 
            // ewLabelTexto2
            // 
            this.ewLabelTexto2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTexto2.AutoSize = true;
            this.ewLabelTexto2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTexto2.Location = new System.Drawing.Point(15, 69);
            this.ewLabelTexto2.Margin = new System.Windows.Forms.Padding(15, 0, 10, 10);
            this.ewLabelTexto2.MaximumSize = new System.Drawing.Size(770, 0);
            this.ewLabelTexto2.Name = "ewLabelTexto2";
            this.ewLabelTexto2.Size = new System.Drawing.Size(93, 17);
            this.ewLabelTexto2.TabIndex = 31;
            this.ewLabelTexto2.Text = "ewLabelTexto2";
            // 
            // ewcheckboxEnviarEmail
            // 
            this.ewcheckboxEnviarEmail._DescripcionError = "";
            this.ewcheckboxEnviarEmail._DescripcionOpcional = null;
            this.ewcheckboxEnviarEmail._EditMode = false;
            this.ewcheckboxEnviarEmail._EsOpcionalConfigUser = false;
            this.ewcheckboxEnviarEmail._GuardarEnSettings = false;
            this.ewcheckboxEnviarEmail._OpcionConfiguracion = "";
            this.ewcheckboxEnviarEmail._PermitirConfigUser = true;
            this.ewcheckboxEnviarEmail._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxEnviarEmail._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxEnviarEmail._UsuarioPermiteConfigUser = false;
            this.ewcheckboxEnviarEmail.AutoSize = true;
            this.ewcheckboxEnviarEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxEnviarEmail.Location = new System.Drawing.Point(133, 69);
            this.ewcheckboxEnviarEmail.Margin = new System.Windows.Forms.Padding(15, 0, 0, 10);
            this.ewcheckboxEnviarEmail.Name = "ewcheckboxEnviarEmail";
            this.ewcheckboxEnviarEmail.Size = new System.Drawing.Size(482, 21);
            this.ewcheckboxEnviarEmail.TabIndex = 30;
            this.ewcheckboxEnviarEmail.Text = "Automatizar cobros envía un email a la cuenta contable cuando se envíe una factura";
            this.ewcheckboxEnviarEmail.UseVisualStyleBackColor = true;
            // 
            // ewLabelTextoBoton
            // 
            this.ewLabelTextoBoton._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTextoBoton.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTextoBoton.Location = new System.Drawing.Point(15, 100);
            this.ewLabelTextoBoton.Margin = new System.Windows.Forms.Padding(15, 0, 0, 10);
            this.ewLabelTextoBoton.Name = "ewLabelTextoBoton";
            this.ewLabelTextoBoton.Size = new System.Drawing.Size(864, 19);
            this.ewLabelTextoBoton.TabIndex = 30;
            this.ewLabelTextoBoton.Text = "ewLabelTexto3";
            // 
            // btnSageNetwork
            // 
            this.btnSageNetwork._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnSageNetwork._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.btnSageNetwork._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnSageNetwork._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnSageNetwork._Tooltip = "";
            this.btnSageNetwork.AutoSize = true;
            this.btnSageNetwork.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btnSageNetwork.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnSageNetwork.ForeColor = System.Drawing.Color.White;
            this.btnSageNetwork.Location = new System.Drawing.Point(15, 129);
            this.btnSageNetwork.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btnSageNetwork.Name = "btnSageNetwork";
            this.btnSageNetwork.Size = new System.Drawing.Size(134, 32);
            this.btnSageNetwork.TabIndex = 29;
            this.btnSageNetwork.Text = "Automatizar cobros";
            this.btnSageNetwork.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSageNetwork.UseVisualStyleBackColor = false;
            // 
            // btComunicaciones_Ver
            // 
            this.btComunicaciones_Ver._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btComunicaciones_Ver._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btComunicaciones_Ver._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btComunicaciones_Ver._Tooltip = "";
            this.btComunicaciones_Ver.AutoSize = true;
            this.btComunicaciones_Ver.BackColor = System.Drawing.Color.LightGray;
            this.btComunicaciones_Ver.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btComunicaciones_Ver.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btComunicaciones_Ver.Location = new System.Drawing.Point(164, 129);
            this.btComunicaciones_Ver.Margin = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.btComunicaciones_Ver.Name = "btComunicaciones_Ver";
            this.btComunicaciones_Ver.Size = new System.Drawing.Size(237, 32);
            this.btComunicaciones_Ver.TabIndex = 37;
            this.btComunicaciones_Ver.Text = "Ver comunicaciones del cliente";
            this.btComunicaciones_Ver.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btComunicaciones_Ver.UseVisualStyleBackColor = false;
            // 
            // webViewTextoGrande
            // 
            this.webViewTextoGrande.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.webViewTextoGrande.Location = new System.Drawing.Point(15, 170);
            this.webViewTextoGrande.Margin = new System.Windows.Forms.Padding(15, 5, 3, 3);
            this.webViewTextoGrande.Name = "webViewTextoGrande";
            this.webViewTextoGrande.Size = new System.Drawing.Size(846, 100);
            this.webViewTextoGrande.TabIndex = 30;
            // 
            // CuentasContablesPaginaSageNetwork
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelPpal);
            this.Name = "CuentasContablesPaginaSageNetwork";
            this.Size = new System.Drawing.Size(900, 565);
            this.panelPpal.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.PanelNoConectado.ResumeLayout(false);
            this.PanelNoConectado.PerformLayout();
            this.ewpanelConectado.ResumeLayout(false);
            this.ewpanelConectado.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Visible only in the Empresa_No_Sincronizada state.
        /// </summary>
        private ewpanel PanelNoConectado;
        /// <summary>
        /// Connect button inside the not-connected panel; its Click handler is attached in
        /// InicializarControles, not here.
        /// </summary>
        private ewbutton btConectar;
        /// <summary>
        /// Visible in the four states where the company is connected, including the error state.
        /// </summary>
        private ewpanel ewpanelConectado;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        /// <summary>
        /// The lblNoConectado labels hold static text set in InitializeComponent; the code never
        /// changes them.
        /// </summary>
        private ewlabel lblNoConectado11;
        private ewlabel lblNoConectado10;
        private ewlabel lblNoConectado9;
        private ewlabel lblNoConectado8;
        private ewlabel lblNoConectado7;
        private ewlabel lblNoConectado6;
        private ewlabel lblNoConectado5;
        private ewlabel lblNoConectado4;
        private ewlabel lblNoConectado3;
        private ewlabel lblNoConectado2;
        private ewlabel lblNoConectado1;
        /// <summary>
        /// Main status sentence; its text is rewritten in every state.
        /// </summary>
        private ewlabel ewLabelTextoGrande;
        /// <summary>
        /// Status line with an icon that changes with the state; hidden while the company is not
        /// connected.
        /// </summary>
        private ewlabel ewLabelTextoIcono;
        private ewlabel ewLabelTexto2;
        /// <summary>
        /// Bound to the addon's _Avisar for client accounts; enabled or disabled by
        /// _BloquearControles.
        /// </summary>
        private ewcheckbox ewcheckboxEnviarEmail;
        private ewlabel ewLabelTextoBoton;
        /// <summary>
        /// Action changes with the state: it opens the connect wizard, starts a sync or stays
        /// hidden on error.
        /// </summary>
        private ewbutton btnSageNetwork;
        /// <summary>
        /// Opens the communications view; only visible in the in-progress, synchronized and error
        /// states.
        /// </summary>
        private ewbutton btComunicaciones_Ver;
        /// <summary>
        /// Kept hidden in every state, even where InicializarControles gives it content.
        /// </summary>
        private CallaBex.S50.WebView.WebView webViewTextoGrande;
    }
}
