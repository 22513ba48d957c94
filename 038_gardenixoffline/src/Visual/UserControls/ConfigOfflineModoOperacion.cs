/*
 * Reads the stored offline mode (whether the company group runs as central or as branch) and shows
 * it in disabled radio buttons, along with the assigned branch code and name. Initialize loads the
 * configuration from the dependency injector and derives two flags, which _Binding,
 * _BloquearControles and _ConfigCentralSucursal all read. Clicking the change-mode button hides
 * the host form, runs the mode change, cancels and closes the form, and opens the offline wizard
 * unless the change was cancelled. The click handler is subscribed in the parameterless
 * constructor and unsubscribed just before the form closes.
 */
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Visual.Forms;
using brinoria.botones.UserControls;
using System;
using System.Drawing;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.objetos.UserControls;
using brinoria.botones;
using brinoria.formul;
using brinoria.interficies;
using brinoria.listados.Clases;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul.UserControls;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigOfflineModoOperacion : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {

        private BotonesInformacion oBotonesInfo = new BotonesInformacion();
        /// <summary>
        /// True only when the stored offline type is exactly "CENTRAL"; lbSucursal likewise for
        /// "SUCURSAL". They can never both be true, and both false means no mode is configured.
        /// </summary>
        private bool lbCentral;
        private bool lbSucursal;
        private OfflineConfig _offlineConfig;
        #region Public Properties 

        public brinoria.ewbase._ExtensionMante extensionMante;

        #endregion

        #region Metodos

        public ConfigOfflineModoOperacion()
        {
            this.InitializeComponent();
            this.Initialize();
            this.SuscripcionEventos();
        }

        /// <summary>
        /// Chains to the parameterless constructor for layout and event subscription, then stores
        /// the extension that the change-mode click needs, and calls Initialize again.
        /// </summary>
        public ConfigOfflineModoOperacion(ManteExtGruposEmpoffline _extensionMante)
            : this()
        {
            this.extensionMante = _extensionMante;
            this.Initialize();
        }



        /// <summary>
        /// EN FUNCION DE SI EL MANTE ESTA EN READONLY LAS PAGINAS PONDREMOS EN READONLY O NO LOS CONTROLES
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // With no mode configured the button stays disabled even on editable pages; for
            // example, read-only false with both flags false gives Enabled false.
            bool centroSucursal = (lbCentral || lbSucursal);
            this.ewbtnCambiarModo.Enabled = !llReadOnlyPaginas && centroSucursal;
        }

        public override void _Binding()
        {
            this.lblSucursalAsignada.Visible = true;
            this.txtSucursalAsignada.Visible = true;

            this.rdbCentral.Checked = this.lbCentral;
            this.rdbSucursal.Checked = this.lbSucursal;

            // Branch mode only: code "S1" with name "Norte" gives "S1 - Norte", while an empty
            // code yields empty text and the name is dropped too.
            if (!this.lbCentral && this.lbSucursal)
            {
                string lcSucursal = this._offlineConfig.GetValorVariable(EnumVariables.CODIGOSUCURSAL).ToString().Trim();
                string lcNombreSucursaturable = this._offlineConfig.GetValorVariable(EnumVariables.NOMBRESUCURSAL).ToString().Trim();

                this.txtSucursalAsignada.Text = lcSucursal + ((!string.IsNullOrEmpty(lcSucursal)) ? " - " + lcNombreSucursaturable : "");
                this.lblSucursalAsignada.Visible = true;
                this.txtSucursalAsignada.Visible = true;
            }



            // Central mode hides the branch fields; when neither flag is set they stay visible as
            // set at the start of the method.
            if (this.lbCentral && !this.lbSucursal)
            {
                this.lblSucursalAsignada.Visible = false;
                this.txtSucursalAsignada.Visible = false;
            }
        }

        public void _ConfigCentralSucursal()
        {
            // The warning is shown only when neither central nor branch mode has been configured.
            this.ewlblConfiguracion.Visible = !this.lbCentral && !this.lbSucursal;
            this.ewlblConfiguracion._PropiedadesDeEstilos._ColorFuente = Color.Red;
            this.ewlblCentral._PropiedadesDeEstilos._ColorFuente = Color.DimGray;
            this.ewlblSucursal._PropiedadesDeEstilos._ColorFuente = Color.DimGray;
            this.lblSucursalAsignada._PropiedadesDeEstilos._ColorFuente = Color.DimGray;
        }

        #region Inicialización 

        private void Initialize()
        {
            // When not running as an executable, nothing is loaded, both flags stay false and
            // _offlineConfig stays null.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            this._offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            // The comparison is exact and case-sensitive, so any other stored value counts as
            // unconfigured.
            this.lbCentral = (this._offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE)).ToString() == "CENTRAL";
            this.lbSucursal = (this._offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE)).ToString() == "SUCURSAL";
            this.PrepararBotonesInfo();

        }

        #endregion

        #region Suscripción a eventos.

        private void SuscripcionEventos()
        {
            if (!base.DesignMode)
            {
                this.ewbtnCambiarModo.Click += new EventHandler(this.EventoCambiarModo_Click);
            }
        }

        private void CancelarSuscripcionEventos()
        {
            if (!base.DesignMode)
            {
                this.ewbtnCambiarModo.Click -= new EventHandler(this.EventoCambiarModo_Click);
            }
        }

        #endregion

        private void EventoCambiarModo_Click(object sender, EventArgs e)
        {
            // The host form is hidden before the mode-change process runs, so it is off screen
            // during that process.
            this.FindForm().Visible = false;
            CambiarModoOperacion obj = DependencyInjector.Instance.Retrieve<CambiarModoOperacion>();
            obj.Execute();
            if (!string.IsNullOrWhiteSpace(obj._ProcessSuccessful_Message))
            {
                FUNCTIONS._MessageBox(obj._ProcessSuccessful_Message, "Cambio de modo de operación",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
            }

            ((brinoria.ewbase.ewMante)this.extensionMante._Mante).CancelarForm();
            // Detaches the click handler before the form closes, so the button no longer routes
            // clicks into this method.
            this.CancelarSuscripcionEventos();
            FindForm().Close();

            // The wizard opens as a new non-modal form only when the mode change was not
            // cancelled.
            if (!obj.Cancelado)
            {
                //Invocamos al asistente 
                frmAsistenteOffline form = new frmAsistenteOffline();
                form.Show();
            }
        }

        private void PrepararBotonesInfo()
        {
            this.btInfoCambiarModoOperacion._TextoInformacion = oBotonesInfo.BotonInfoCambiarModoOperacion();
        }


        #region Implementación IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #endregion

        #endregion


    }
}
