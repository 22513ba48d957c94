/*
 * Runs the first step of a wizard that sends data offline, as a WinForms user control whose
 * controls are bound to the business object in _negocioOffline. The owner must assign
 * _negocioOffline before calling _Binding; the first call loads default dates through Init, and
 * every call adjusts labels and layout for central or branch mode, then creates or refreshes the
 * bindings. The radio-button handlers switch between automatic mode (dates disabled, grid
 * read-only) and custom mode (dates and grid editable). Changing the configuration code reloads
 * the branch grid, and the date pickers check start ≤ end on LostFocus before writing to the
 * model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria;
using brinoria.functions;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.formul;
using gardenix.offline.Negocio.Clases;
using brinoria.txtbox.UserControls;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteOfflineEnvioPaso1 : UserControl
    {
        /// <summary>
        /// Every method here reads or writes this object, but nothing in this class creates it, so
        /// it must be set before _Binding or any event handler runs.
        /// </summary>
        internal Negocio.Clases.AsistenteOffEnvioDatosBizRule _negocioOffline;

        /// <summary>
        /// Set after the first _Binding call so that Init's default dates load only once; later
        /// calls only refresh bindings.
        /// </summary>
        private bool init;

        /// <summary>
        /// Set by MostrarDatos_Central_Sucursal once the panels have been shifted up.
        /// </summary>
        private bool panelesDesplazados;

        /// <summary>
        /// Combo items come from Enum.GetValues, which returns members in value order, so index 0
        /// is EnviarSegunConfiguracion and 1 is NoEnviarImagenes. The combo's SelectedIndex is
        /// bound to the model's EnvioImagenes, so reordering members changes what each index means.
        /// </summary>
        public enum EnvioImagenes
        {
            [Description("Enviar imágenes según configuración de cada sucursal")]
            EnviarSegunConfiguracion,
            [Description("No enviar imágenes a ninguna sucursal")]
            NoEnviarImagenes,
        }

        /// <summary>
        /// Writes the dates to the model directly because on the first call the date bindings are
        /// only created later in _Binding.
        /// </summary>
        public void Init()
        {
            ewdateInicial.Value = _negocioOffline.GetDateIni();
            ewdateFinal.Value = DateTime.Now;
            _negocioOffline.FechaInicial = ewdateInicial.Value;
            _negocioOffline.FechaFinal = ewdateFinal.Value;
            gridSucursales._Caption = "Sucursales a las que se enviarán datos";
            txtConfiguraciones._Browser_Condicion = " tipo <> 2 ";

        }

        /// <summary>
        /// The combo is filled before any binding exists, so the later SelectedIndex binding has
        /// items to select.
        /// </summary>
        public AsistenteOfflineEnvioPaso1()
        {
            InitializeComponent();
            prepararEnvioImagenes();
            _TiposAccesosPantalla = _TiposAccesosPantalla.SoloLectura;
        }

        public _TiposAccesosPantalla _TiposAccesosPantalla;

        /// <summary>
        /// Maps each Description text to its member; a duplicate description would make Add throw.
        /// ToList yields KeyValuePair items, so "Key" is the shown text and "Value" the enum
        /// member.
        /// </summary>
        private void prepararEnvioImagenes()
        {
            Dictionary<String, EnvioImagenes> dct = new Dictionary<string, EnvioImagenes>();

            foreach (EnvioImagenes enumerador in Enum.GetValues(typeof(EnvioImagenes)))
            {
                dct.Add(enumerador.__GetDescription(), enumerador);
            }

            ewcmbEnvioImagenes.DisplayMember = "Key";
            ewcmbEnvioImagenes.ValueMember = "Value";

            ewcmbEnvioImagenes.DataSource = dct.ToList();
        }

        /// <summary>
        /// Each control has a single binding, so index 0 is that binding. An existing binding is
        /// refreshed from the model with ReadValue, and otherwise it is added once; this lets
        /// repeated calls avoid adding a second binding for the same property. FormattingEnabled is
        /// passed as true on every binding.
        /// </summary>
        public void _Binding()
        {
            if (init == false)
            {
                Init();
                init = true;
            }

            // This can move panels up by 30 px. It runs on every call, but in branch mode the
            // panels are moved only the first time.
            MostrarDatos_Central_Sucursal();

            if (txtConfiguraciones.DataBindings["_Codigo"] != null)
                txtConfiguraciones.DataBindings[0].ReadValue();
            else
                txtConfiguraciones.DataBindings.Add("_Codigo", _negocioOffline, "CodigoConfiguracion", true);

            if (rbAutomatico.DataBindings["Checked"] != null)
                rbAutomatico.DataBindings[0].ReadValue();
            else
                rbAutomatico.DataBindings.Add("Checked", _negocioOffline, "IsAutomatica", true);

            if (rbPersonalizada.DataBindings["Checked"] != null)
                rbPersonalizada.DataBindings[0].ReadValue();
            else
                rbPersonalizada.DataBindings.Add("Checked", _negocioOffline, "IsPersonalizada", true);

            if (ewdateInicial.DataBindings["Value"] != null)
                ewdateInicial.DataBindings[0].ReadValue();
            else
                ewdateInicial.DataBindings.Add("Value", _negocioOffline, "FechaInicial", true);

            if (ewdateFinal.DataBindings["Value"] != null)
                ewdateFinal.DataBindings[0].ReadValue();
            else
                ewdateFinal.DataBindings.Add("Value", _negocioOffline, "FechaFinal", true);

            // Only the central loads the branch grid and binds the image combo; in branch mode
            // both are hidden.
            if (_negocioOffline.IsCentral)
            {
                this.gridSucursales.GetData(_negocioOffline.IdConf);
                _negocioOffline.dtSucursales = gridSucursales._dt;

                if (ewcmbEnvioImagenes.DataBindings["SelectedIndex"] != null)
                    ewcmbEnvioImagenes.DataBindings[0].ReadValue();
                else
                    ewcmbEnvioImagenes.DataBindings.Add("SelectedIndex", _negocioOffline, "EnvioImagenes", true);
            }
        }

        /// <summary>
        /// When ValidacionEjercicioPredet fails, the model is forced into custom mode; otherwise
        /// both dates are reset to GetDateIni and now. In either case the grid is reloaded for the
        /// new IdConf and its table is handed to the model.
        /// </summary>
        private void txtConfiguraciones__Codigo_Cambiado()
        {
            _negocioOffline.CodigoConfiguracion = txtConfiguraciones._Codigo;
            if (_negocioOffline.ValidacionEjercicioPredet() == false)
            {
                _negocioOffline.IsAutomatica = false;
                _negocioOffline.IsPersonalizada = true;
            }
            else
            {
                ewdateInicial.Value = _negocioOffline.GetDateIni();
                ewdateFinal.Value = DateTime.Now;
                _negocioOffline.FechaInicial = ewdateInicial.Value;
                _negocioOffline.FechaFinal = ewdateFinal.Value;
            }

            this.gridSucursales.GetData(_negocioOffline.IdConf);
            _negocioOffline.dtSucursales = gridSucursales._dt;
        }

        /// <summary>
        /// Builds both descriptions from shared fragments, inserting "a la central" for a branch or
        /// "a las sucursales" for the central. A branch also hides the image option and the grid.
        /// </summary>
        private void MostrarDatos_Central_Sucursal()
        {
            String principioMensaje = "Seleccione dicha opción para enviar datos que se hayan modificado desde el último envío ";
            String finalMensajeY = "según configuración seleccionada.";
            String principioMensajeP = "Seleccione dicha opción para enviar ";
            String finalMensajePY = "datos que se hayan modificado en un rango de fecha concreto.";

            if (_negocioOffline.IsSucursal)
            {
                ewlabelAutomatica.Text = principioMensaje + "a la central " + finalMensajeY;
                ewlabelPersonalizada.Text = principioMensajeP + finalMensajePY;
                ewlblEnvioImagenes.Visible = false;
                ewcmbEnvioImagenes.Visible = false;
                this.gridSucursales.Visible = false;
                if (!panelesDesplazados)
                {
                    ewPanelTituloTipoRecepcion.Top -= 30;
                    ewPanelTituloFechas.Top -= 30;
                    panelesDesplazados = true;
                }
            }
            else
            {
                ewlabelAutomatica.Text = principioMensaje + "a las sucursales " + finalMensajeY;
                ewlabelPersonalizada.Text = principioMensajeP + "a determinadas sucursales " + finalMensajePY;
            }
        }

        /// <summary>
        /// Acts only on becoming checked. If validation fails, a warning is shown and the radios
        /// are flipped back; setting rbPersonalizada.Checked also runs
        /// rbPersonalizada_CheckedChanged. Otherwise the dates are locked, the grid is reloaded
        /// read-only, and FechaInicial and FechaConf both take GetDateIni.
        /// </summary>
        private void rbAutomatica_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAutomatico.Checked)
            {
                if (_negocioOffline.ValidacionEjercicioPredet() == false)
                {
                    FUNCTIONS._MessageBox("No se puede realizar envío automático desde un ejercicio no predeterminado.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    _negocioOffline.IsAutomatica = false;
                    _negocioOffline.IsPersonalizada = true;
                    rbAutomatico.Checked = false;
                    rbPersonalizada.Checked = true;
                }
                else
                {
                    ewdateFinal.Enabled = false;
                    ewdateInicial.Enabled = false;
                    gridSucursales.GetData(_negocioOffline.IdConf);
                    _negocioOffline.dtSucursales = gridSucursales._dt;
                    gridSucursales._Grid_Editable(false);
                    _negocioOffline.IsAutomatica = true;
                    _negocioOffline.IsPersonalizada = false;
                    _negocioOffline.FechaInicial = _negocioOffline.GetDateIni();
                    _negocioOffline.FechaConf = _negocioOffline.GetDateIni();
                }
            }
        }

        /// <summary>
        /// Acts only on becoming checked. If validation fails, the range becomes the last seven
        /// days, e.g. today the 10th gives the 3rd to the 10th. Otherwise FechaInicial is
        /// GetDateIni without its time of day.
        /// </summary>
        private void rbPersonalizada_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPersonalizada.Checked)
            {
                ewdateFinal.Enabled = true;
                ewdateInicial.Enabled = true;
                gridSucursales._Grid_Editable(true);
                _negocioOffline.IsAutomatica = false;
                _negocioOffline.IsPersonalizada = true;
                if (_negocioOffline.ValidacionEjercicioPredet() == false)
                {
                    _negocioOffline.FechaInicial = DateTime.Today.AddDays(-7);
                    _negocioOffline.FechaFinal = DateTime.Today;
                }
                else
                {
                    _negocioOffline.FechaInicial = _negocioOffline.GetDateIni().Date;
                    _negocioOffline.FechaConf = _negocioOffline.GetDateIni();
                }
            }
        }

        /// <summary>
        /// The picker value is pushed to the model after the check. If the new start is after the
        /// end, the picker is reset from FechaInicial.
        /// </summary>
        private void ewdateInicial_LostFocus(object sender, EventArgs e)
        {
            if (ewdateInicial.Value > ewdateFinal.Value)
                ewdateInicial.Value = _negocioOffline.FechaInicial;

            if (ewdateInicial.DataBindings.Count > 0)
                ewdateInicial.DataBindings[0].WriteValue();
        }

        /// <summary>
        /// Mirrors the start-date check: an end earlier than the start is restored from FechaFinal,
        /// then the picker value is written to the model.
        /// </summary>
        private void ewdateFinal_LostFocus(object sender, EventArgs e)
        {
            if (ewdateFinal.Value < ewdateInicial.Value)
                ewdateFinal.Value = _negocioOffline.FechaFinal;

            if (ewdateFinal.DataBindings.Count > 0)
                ewdateFinal.DataBindings[0].WriteValue();
        }
    }

}
