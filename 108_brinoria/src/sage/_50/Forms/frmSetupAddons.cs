/*
 * Hosts the add-on setup control oSetupAddons in a window that can open on a given page, select a
 * given index, or install a named add-on and article. Every constructor runs ConstructorPrivado,
 * which configures the form, adds a hidden progress bar, hands the control a back-reference to
 * this form and loads it; a load that ends in error closes the form at once. OnLoad then selects
 * the page and either clears a one-shot filter or tries the install, closing with _MsgError set if
 * that fails. The progress bar is kept centred inside a border panel that follows its visibility,
 * and closing refreshes desktop widgets or asks for a restart, depending on what the control
 * reports as changed.
 */
using sage._50.UserControls;
using brinoria.functions;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Drawing;
using System.Windows.Forms;
using static brinoria.reports.Report;

namespace sage._50.Forms
{
    public partial class frmSetupAddons : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// Null means OnLoad leaves the control's current page unchanged.
        /// </summary>
        private brinoria.enumerations.PaginaSeleccionAddons? _ePaginaSeleccionAddons;

        private string _cAddon = String.Empty;
        private string _cArticulo = String.Empty;
        private bool _lFiltrar = false;
        /// <summary>
        /// -1 means no index is forced; a value of 0 or more is applied in the Shown handler.
        /// </summary>
        private int _nSelectedIndex = -1;

        /// <summary>
        /// Created in AddBarraProgreso; ewpanelProgressBar copies its visibility.
        /// </summary>
        public barraprogreso _ewProgreso;
        /// <summary>
        /// Reset at each load and set only when the install in OnLoad fails.
        /// </summary>
        public string _MsgError = String.Empty;

        public frmSetupAddons()
        {
            ConstructorPrivado();
        }

        /// <summary>
        /// The index is stored after ConstructorPrivado runs, which is enough because it is only
        /// read in Shown.
        /// </summary>
        public frmSetupAddons(int lnIndex) : this()
        {
            _nSelectedIndex = lnIndex;
        }

        public frmSetupAddons(brinoria.enumerations.PaginaSeleccionAddons tePaginaSeleccionAddons) : this()
        {
            _ePaginaSeleccionAddons = tePaginaSeleccionAddons;
        }

        /// <summary>
        /// This constructor does not chain to this(): the fields must be set before
        /// ConstructorPrivado hands them to the control ahead of _Load. Without filtering, opacity
        /// 0 keeps the window invisible while the install runs.
        /// </summary>
        public frmSetupAddons(brinoria.enumerations.PaginaSeleccionAddons tePaginaSeleccionAddons, string tcAddon, string tcArticulo, bool tlFiltrar = false)
        {
            _ePaginaSeleccionAddons = tePaginaSeleccionAddons;
            _cAddon = tcAddon;
            _cArticulo = tcArticulo;
            _lFiltrar = tlFiltrar;
            if (tlFiltrar == false)
            {
                Opacity = 0d;
            }
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            InitializeComponent();
            _CambiarFuente = false;
            ConfigurarFormulario();
            AddBarraProgreso();
            // Overrides the designer value of true.
            oSetupAddons._ModoSeleccion = false;
            if (String.IsNullOrWhiteSpace(_cAddon) == false)
            {
                oSetupAddons._Filtrar = _lFiltrar;
                oSetupAddons._Addon = _cAddon;
                oSetupAddons._Articulo = _cArticulo;
            }
            oSetupAddons._FormAddons = this;
            oSetupAddons._Load();
            // Closing here skips event subscription and sizing for a load that ended in error.
            if (oSetupAddons._oControlAddons._lCargaFinalizada == true && oSetupAddons._oControlAddons._lCargaError == true)
            {
                this.Close();
                return;
            }
            if (!DesignMode)
            {
                SuscripcionEventos();
                ConfigurarFormulario();
                AjustarDimensiones();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            _MsgError = String.Empty;

            base.OnLoad(e);
            if (_ePaginaSeleccionAddons.HasValue)
            {
                oSetupAddons._SelectedPage = _ePaginaSeleccionAddons.Value;
                if (String.IsNullOrWhiteSpace(_cAddon) == false)
                {
                    // Filtering applies only to the first load: the values are cleared in the form
                    // and the control, and no install is attempted.
                    if (_lFiltrar == true)
                    {
                        _cArticulo = "";
                        _cAddon = "";
                        _lFiltrar = false;
                        oSetupAddons._Filtrar = false;
                        oSetupAddons._Addon = "";
                        oSetupAddons._Articulo = "";
                        return;
                    }
                    else
                    {
                        if (oSetupAddons._InstalarAddon(_cAddon, _cArticulo) == false)
                        {
                            _MsgError = "El add-on no está disponible para esta versión de Contoso Gestión.";
                            // BeginInvoke puts off the close until OnLoad has returned.
                            BeginInvoke(new MethodInvoker(this.Close));
                        }   
                    }
                }
            }
        }

        private void frmSetupAddons_Shown(object sender, EventArgs e)
        {
            if (_nSelectedIndex >= 0)
            {
                oSetupAddons._SelectedIndex = _nSelectedIndex;
            }
        }

        private void AddBarraProgreso()
        {
            _ewProgreso = new barraprogreso();
            _ewProgreso.Visible = false;
            Controls.Add(_ewProgreso);
            _ewProgreso.BringToFront();
        }

        private void ConfigurarFormulario()
        {
            if (!DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
                _MostrarGestionAccesos = false;
            }
        }

        private void AjustarDimensiones()
        {
            // Example: a 1920x1080 screen gives 1460x930, 1366x768 gives 1008x685, and 1024x768
            // maximizes the form.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width >= 1280 && System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height >= 768)
            {
                this.Size = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width >= 1460 && System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height >= 930 ? new System.Drawing.Size(1460, 930) : new System.Drawing.Size(1008, 685);
                CenterToScreen();
            }
            else
            {
                WindowState = FormWindowState.Maximized;
            }
        }

        private void SuscripcionEventos()
        {
            Resize += FrmSetupAddons_Resize;
            FormClosing += FrmSetupAddons_FormClosing;
            _ewProgreso.VisibleChanged += _ewProgreso_VisibleChanged;
        }

        private void CancelarSuscripcionEventos()
        {
            Resize -= FrmSetupAddons_Resize;
            FormClosing -= FrmSetupAddons_FormClosing;
            _ewProgreso.VisibleChanged -= _ewProgreso_VisibleChanged;
        }

        private void _ewProgreso_VisibleChanged(object sender, EventArgs e)
        {
            // A visibility change can fire while the form is being torn down, so disposed controls
            // are not touched.
            if (!Disposing && !IsDisposed)
            {
                ewpanelProgressBar.Visible = _ewProgreso.Visible;
                ResizePanelProgressBar();
            }
        }

        private void ResizePanelProgressBar()
        {
            // The panel is 2px larger than the bar; with the 1px offset set in Resize, this leaves
            // a 1px frame around the bar.
            Size tmp = new Size(_ewProgreso.Width + 2, _ewProgreso.Height + 2);
            if (tmp != ewpanelProgressBar.Size) ewpanelProgressBar.Size = tmp;
        }

        private void FrmSetupAddons_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A TPV-only change refreshes the widgets and returns, so the restart message below is
            // skipped.
            if (oSetupAddons._AddonModificadoTPV)
            {
                ControladorDesktop lo_Controlador = (ControladorDesktop)brinoria.global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                if (lo_Controlador != null)
                {
                    bool llCambioTipoSolucion = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_cambioTipoSolucion", false));
                    // Simulamos el cambio del tipo de solución para que no aplique el WidgetWeb
                    brinoria.global.EW_GLOBAL.ValorEnClave_VarGlob("wl_cambioTipoSolucion", true);
                    lo_Controlador._RefreshWidgets(new Menu50());
                    // Restauramos el valor anterior
                    brinoria.global.EW_GLOBAL._SetVariable("wl_cambioTipoSolucion", llCambioTipoSolucion);
                }
                return;
            }

            if (oSetupAddons._AddonsModificados)
            {
                // The restart message is shown only when the control reports changed add-ons, and
                // _CerrarAplicacion runs after it is dismissed.
                FUNCTIONS._MessageBox("Se han realizado cambios en los Add-ons y es necesario reiniciar la aplicación." + Environment.NewLine + Environment.NewLine +
                    "Para el correcto funcionamiento es necesario reiniciar la aplicación de todos los terminales.", "Instalación Add-ons", MessageBoxButtons.OK, MessageBoxIcon.Information);
                oSetupAddons._CerrarAplicacion();
            }
        }

        private void FrmSetupAddons_Resize(object sender, EventArgs e)
        {
            // Example: a form of 992x559 with a panel of 329x31 puts the panel at (332,264) and
            // the bar at (333,265).
            Point tmp = new Point((Size.Width / 2) - (ewpanelProgressBar.Width / 2), (Size.Height / 2) - (ewpanelProgressBar.Height / 2));
            if (ewpanelProgressBar.Location != tmp) ewpanelProgressBar.Location = tmp;
            tmp = new Point(tmp.X + 1, tmp.Y + 1);
            if (_ewProgreso.Location != tmp) _ewProgreso.Location = tmp;
        }

        protected override string _PantallaAyuda { get { return "SETUPADDONS"; } }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes the handlers and clears the control's reference to this form before
            // disposing.
            if (disposing)
            {
                _ewProgreso?.Dispose();
                CancelarSuscripcionEventos();
                oSetupAddons._FormAddons = null;
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
