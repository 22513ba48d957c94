/*
 * Tab page that edits the services-to-third-parties section of an account deposit, binding its
 * combos, text boxes, checkboxes and numeric spinners to the DepositoCuentas_ServTerceros object
 * taken from the deposit passed to the constructor. The constructor stores the deposit, caches its
 * two section objects and fills the three combos from enum descriptions. _Binding,
 * _BloquearControles and _Cancelar are the entry points for ITabMante. Enabling rules live in
 * ControlesDocumentosTerceros and VolumenFacNumoOpe. Both depend on the deposit not being in Baja
 * state and on the maintenance object being in EditandoRegistro. The change handlers call these
 * helpers and also write reset values directly into the model.
 */
#region using
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.ewbase;
using brinoria.objetos;
#endregion

namespace brinoria.contabilidad.UserControls
{
    public partial class DepositoCuentasServiciosTerceros : PaginaManteBase, ITabMante
    {

        /// <summary>
        /// Section model that every binding and reset writes to. It is read once from the deposit
        /// in the constructor and is not read again if _ewMante is replaced later.
        /// </summary>
        private DepositoCuentas_ServTerceros _oDepositoCuentas_Servicios;
        /// <summary>
        /// Touched only when the documents checkbox becomes checked, which sets its _Docservic
        /// flag.
        /// </summary>
        private DepositoCuentas_InsP _oDepositoCuentas_InsP;

        /// <summary>
        /// Typed view of _ewMante; the cast throws InvalidCastException if the maintenance object
        /// is not a DepositoCuentas.
        /// </summary>
        public DepositoCuentas _oDeposito
        {
            get { return (DepositoCuentas)_ewMante; }
        }

        #region " Creadora "

        /// <summary>
        /// Builds only the designer layout and leaves _ewMante and both section fields unset.
        /// </summary>
        public DepositoCuentasServiciosTerceros()
        {
            InitializeComponent();
        }

        public DepositoCuentasServiciosTerceros(ewMante toDepositoCuentas, FormBase loForm = null)
        {
            InitializeComponent();
            if (DesignMode)
                return;

            eventosControles();

            // _ewMante is set before constructorVarios runs. SelectedIndexChanged can fire while
            // _PreparaFormulario fills the combos, and its handler reads _ewMante._Estado.
            _ewMante = toDepositoCuentas;
            _oForm = loForm;

            // Both casts throw if the argument is not a DepositoCuentas.
            _oDepositoCuentas_Servicios = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_ServTerceros;
            _oDepositoCuentas_InsP = ((DepositoCuentas)toDepositoCuentas)._DepositoCuentas_InsP;

            constructorVarios();
        }

        #endregion " Creadora "

        #region " Métodos interficie "

        /// <summary>
        /// Bloqueo de controles 
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            // Only the master checkbox follows the read-only flag directly; the other controls get
            // their state from the two helpers, which look at deposit and edit state instead.
            // ControlesDocumentosTerceros runs without reset here. VolumenFacNumoOpe can still
            // zero the volumes and counts while editing if the activity is not S.
            ewchDocServic.Enabled = !llReadOnlyPaginas;
            ControlesDocumentosTerceros();
            VolumenFacNumoOpe();
        }

        /// <summary>
        /// Binding de los objetos
        /// </summary>
        public override void _Binding()
        {
            // Property names are passed as strings, so the compiler does not check them against
            // the model.
            ewcmbTerritorio.DataBindings.Clear();
            ewcmbServicios.DataBindings.Clear();
            ewcmbActividad.DataBindings.Clear();

            ReBindearControlPropiedadMante(ewchDocServic, _oDepositoCuentas_Servicios, "Checked", "_PrestSev");
            ReBindearControlPropiedadMante(ewcmbTerritorio, _oDepositoCuentas_Servicios, "SelectedValue", "_AmbitoTerritorio");
            ReBindearControlPropiedadMante(txtPaises, _oDepositoCuentas_Servicios, "Text", "_Paises");
            ReBindearControlPropiedadMante(txtProvincias, _oDepositoCuentas_Servicios, "Text", "_Provincias");
            ReBindearControlPropiedadMante(txtMunicipios, _oDepositoCuentas_Servicios, "Text", "_Municipios");
            ReBindearControlPropiedadMante(ewcmbServicios, _oDepositoCuentas_Servicios, "SelectedValue", "_ServiciosResidentes");
            ReBindearControlPropiedadMante(ewcmbActividad, _oDepositoCuentas_Servicios, "SelectedValue", "_ActividadUnica");
            ReBindearControlPropiedadMante(ewnumUltimoEjer, _oDepositoCuentas_Servicios, "Value", "_VolFraAct");
            ReBindearControlPropiedadMante(ewnumEjerPrece, _oDepositoCuentas_Servicios, "Value", "_VolFraAnt");
            ReBindearControlPropiedadMante(ewchIncuentificable, _oDepositoCuentas_Servicios, "Checked", "_VolIncuant");
            ReBindearControlPropiedadMante(ewnumServOpe, _oDepositoCuentas_Servicios, "Value", "_NoPerServ");
            ReBindearControlPropiedadMante(ewnumPresOpe, _oDepositoCuentas_Servicios, "Value", "_NoPerPres");
            ReBindearControlPropiedadMante(ewnumSociOpe, _oDepositoCuentas_Servicios, "Value", "_NoPerSoci");
            ReBindearControlPropiedadMante(ewnumProvOpe, _oDepositoCuentas_Servicios, "Value", "_NoPerProv");
            ReBindearControlPropiedadMante(ewnumFiduOpe, _oDepositoCuentas_Servicios, "Value", "_NoPerFidu");
            ReBindearControlPropiedadMante(ewnumAccOpe, _oDepositoCuentas_Servicios, "Value", "_NoPerAcc");
        }

        /// <summary>
        /// Función Cancelar del interfaz ITabMante.
        /// </summary>
        public void _Cancelar()
        {
            // Rebinding after _Cancel makes the controls show whatever values _Cancel leaves in
            // the model.
            _oDepositoCuentas_Servicios._Cancel();
            this._Binding();
        }

        #endregion

        #region " Métodos Privados "

        /// <summary>
        /// Método que carga los controles y los elementos del formulario
        /// </summary>
        private void constructorVarios()
        {
            _PreparaFormulario();
        }

        
        /// <summary>
        /// El método prepara el formuario
        /// </summary>
        private void _PreparaFormulario()
        {
            // When this method returns, the combos hold their lists but no bindings; _Binding has
            // to run to connect them to the model.
            ewcmbTerritorio.DataBindings.Clear();
            ewcmbTerritorio.DataSource = null;
            ewcmbServicios.DataBindings.Clear();
            ewcmbServicios.DataSource = null;
            ewcmbActividad.DataBindings.Clear();
            ewcmbActividad.DataSource = null;

            // Each map goes from an enum member's description text to the member. Dictionary.Add
            // throws ArgumentException if two members share a description.
            Dictionary<string, DepositoCuentas_ServTerceros.AmbitoTerritorial> Territorio = new Dictionary<string, DepositoCuentas_ServTerceros.AmbitoTerritorial>();
            Dictionary<string, DepositoCuentas_ServTerceros.ServiciosResidentes> TipoServNores = new Dictionary<string, DepositoCuentas_ServTerceros.ServiciosResidentes>();
            Dictionary<string, DepositoCuentas_ServTerceros.ActividadUnica> Actividad = new Dictionary<string, DepositoCuentas_ServTerceros.ActividadUnica>();

            // Other code treats a combo's SelectedIndex as the enum's int value (see
            // ControlesDocumentosTerceros and ewcmbActividad_SelectedIndexChanged). So each
            // member's list position must equal its value: for example, A has to sit at index 0
            // and be 0.
            foreach (DepositoCuentas_ServTerceros.AmbitoTerritorial loItem in Enum.GetValues(typeof(DepositoCuentas_ServTerceros.AmbitoTerritorial)))
                Territorio.Add(loItem.__GetDescription(), loItem);

            foreach (DepositoCuentas_ServTerceros.ServiciosResidentes loItem in Enum.GetValues(typeof(DepositoCuentas_ServTerceros.ServiciosResidentes)))
                TipoServNores.Add(loItem.__GetDescription(), loItem);

            foreach (DepositoCuentas_ServTerceros.ActividadUnica loItem in Enum.GetValues(typeof(DepositoCuentas_ServTerceros.ActividadUnica)))
                Actividad.Add(loItem.__GetDescription(), loItem);

            // DataSource is a list of KeyValuePair, so the combo shows Key (the description) and
            // SelectedValue returns Value (the enum member).
            ewcmbTerritorio.DisplayMember = "Key";
            ewcmbTerritorio.ValueMember = "Value";
            ewcmbTerritorio.DataSource = Territorio.ToList();
            // Starts on the first listed member. For the activity combo this can raise
            // SelectedIndexChanged, whose handler does nothing outside EditandoRegistro.
            ewcmbTerritorio.SelectedIndex = 0;

            ewcmbServicios.DisplayMember = "Key";
            ewcmbServicios.ValueMember = "Value";
            ewcmbServicios.DataSource = TipoServNores.ToList();
            ewcmbServicios.SelectedIndex = 0;

            ewcmbActividad.DisplayMember = "Key";
            ewcmbActividad.ValueMember = "Value";
            ewcmbActividad.DataSource = Actividad.ToList();
            ewcmbActividad.SelectedIndex = 0;
        }
        #endregion

        #region " Eventos locales "

        private void ewchDocServic_CheckedChanged(object sender, EventArgs e)
        {
            // Runs with reset on. While editing, both checking and unchecking put territory,
            // services and activity back to A, NO and N and empty the three text fields.
            ControlesDocumentosTerceros(true);

            // Unchecking leaves _Docservic and _PrestSev unchanged in this handler.
            if (ewchDocServic.Checked)
            {
                _oDepositoCuentas_InsP._Docservic = true;
                _oDepositoCuentas_Servicios._PrestSev = true;
            }
        }
        /// <summary>
        /// Método para parametrizar los controles de documentos privados
        /// </summary>
        private void ControlesDocumentosTerceros(bool lbInicializar = false)
        {
            // Baja deposits are locked whatever the checkbox or edit state; that branch leaves the
            // Enabled state of the text boxes as it was.
            if (((DepositoCuentas)_ewMante)._EstadoDeposito != (int)DepositoCuentas._EstadosDeposito.Baja)
            {
                // Text boxes follow the checkbox even when not editing. Outside editing they stay
                // read-only, so an enabled box still cannot be typed in.
                txtPaises.Enabled = ewchDocServic.Checked;
                txtProvincias.Enabled = ewchDocServic.Checked;
                txtMunicipios.Enabled = ewchDocServic.Checked;

                if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    ewcmbTerritorio.Enabled = ewchDocServic.Checked;
                    ewcmbServicios.Enabled = ewchDocServic.Checked;
                    ewcmbActividad.Enabled = ewchDocServic.Checked;
                    txtPaises.ReadOnly = !ewchDocServic.Checked;
                    txtProvincias.ReadOnly = !ewchDocServic.Checked;
                    txtMunicipios.ReadOnly = !ewchDocServic.Checked;

                    if (lbInicializar)
                    {
                        // Each chained assignment writes the model field first and then shows the
                        // same value in the control. If the activity index actually changes to N,
                        // SelectedIndexChanged fires and runs VolumenFacNumoOpe, which zeroes the
                        // volumes and counts.
                        ewcmbTerritorio.SelectedIndex = _oDepositoCuentas_Servicios._Territorio = (int)DepositoCuentas_ServTerceros.AmbitoTerritorial.A;
                        ewcmbServicios.SelectedIndex = _oDepositoCuentas_Servicios._Servnresid = (int)DepositoCuentas_ServTerceros.ServiciosResidentes.NO;
                        ewcmbActividad.SelectedIndex = _oDepositoCuentas_Servicios._ActivUnica = (int)DepositoCuentas_ServTerceros.ActividadUnica.N;
                        txtPaises.Text = _oDepositoCuentas_Servicios._Paises = "";
                        txtProvincias.Text = _oDepositoCuentas_Servicios._Provincias = "";
                        txtMunicipios.Text = _oDepositoCuentas_Servicios._Municipios = "";
                    }
                }
                else
                {
                    ewcmbTerritorio.Enabled = false;
                    ewcmbServicios.Enabled = false;
                    ewcmbActividad.Enabled = false;
                    txtPaises.ReadOnly = true;
                    txtProvincias.ReadOnly = true;
                    txtMunicipios.ReadOnly = true;
                }
            }
            else
            {
                ewcmbTerritorio.Enabled = false;
                ewcmbServicios.Enabled = false;
                ewcmbActividad.Enabled = false;
                txtPaises.ReadOnly = true;
                txtProvincias.ReadOnly = true;
                txtMunicipios.ReadOnly = true;
            }
        }

        /// <summary>
        /// Stores the combo position, not SelectedValue, as _ActivUnica, relying on positions
        /// matching enum values. Outside EditandoRegistro, including while the list is being
        /// filled, nothing happens.
        /// </summary>
        private void ewcmbActividad_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                ewcombobox loCombo = sender as ewcombobox;
                _oDepositoCuentas_Servicios._ActivUnica = loCombo.SelectedIndex;
                VolumenFacNumoOpe();
            }
        }

        /// <summary>
        /// Only in edit mode: checking the box zeroes both volume spinners and their model fields,
        /// and the spinners stay enabled only while it is unchecked. VolumenFacNumoOpe overrides
        /// these Enabled values whenever it runs.
        /// </summary>
        private void ewchIncuentificable_CheckedChanged(object sender, EventArgs e)
        {
            if(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                if(ewchIncuentificable.Checked)
                {
                    ewnumUltimoEjer.Value = _oDepositoCuentas_Servicios._VolFraAct = 0;
                    ewnumEjerPrece.Value = _oDepositoCuentas_Servicios._VolFraAnt = 0;
                }
                ewnumUltimoEjer.Enabled = !ewchIncuentificable.Checked;
                ewnumEjerPrece.Enabled = !ewchIncuentificable.Checked;
            }
        }

        /// <summary>
        /// Método para parametrizar los controles del volumen facturado por los servicios prestados a no residentes
        /// </summary>
        private void VolumenFacNumoOpe()
        {
            if(((DepositoCuentas)_ewMante)._EstadoDeposito != (int)DepositoCuentas._EstadosDeposito.Baja)
            {
                // Despite its name, a true lbHabilitar means lock: every control gets Enabled =
                // !lbHabilitar. Starting at true disables all nine, and that stays the final state
                // outside EditandoRegistro.
                bool lbHabilitar = true;

                ewnumUltimoEjer.Enabled = !lbHabilitar;
                ewnumEjerPrece.Enabled = !lbHabilitar;
                ewchIncuentificable.Enabled = !lbHabilitar;
                ewnumServOpe.Enabled = !lbHabilitar;
                ewnumPresOpe.Enabled = !lbHabilitar;
                ewnumSociOpe.Enabled = !lbHabilitar;
                ewnumProvOpe.Enabled = !lbHabilitar;
                ewnumFiduOpe.Enabled = !lbHabilitar;
                ewnumAccOpe.Enabled = !lbHabilitar;

                if(_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro)
                {
                    // Example: with _ActivUnica equal to S the flag is false and nothing is reset.
                    // The counts and the Incuantificable box are then enabled, and the two volume
                    // spinners are enabled unless Incuantificable is checked. Any other value
                    // makes the flag true and the block below clears everything.
                    lbHabilitar = _oDepositoCuentas_Servicios._ActivUnica != (int)DepositoCuentas_ServTerceros.ActividadUnica.S;
                    if(lbHabilitar)
                    {
                        ewnumUltimoEjer.Value = _oDepositoCuentas_Servicios._VolFraAct = 0;
                        ewnumEjerPrece.Value = _oDepositoCuentas_Servicios._VolFraAnt = 0;
                        // Assigns !lbHabilitar, which is false here, so the box ends unchecked. If
                        // it was checked, its CheckedChanged handler re-enables the volume
                        // spinners, and the Enabled lines below turn them off again.
                        ewchIncuentificable.Checked = _oDepositoCuentas_Servicios._VolIncuant = !lbHabilitar;

                        // The box was just unchecked, so this test passes and the six counts are
                        // zeroed as well.
                        if (!ewchIncuentificable.Checked)
                        {
                            ewnumServOpe.Value = _oDepositoCuentas_Servicios._NoPerServ = 0;
                            ewnumPresOpe.Value = _oDepositoCuentas_Servicios._NoPerPres = 0;
                            ewnumSociOpe.Value = _oDepositoCuentas_Servicios._NoPerSoci = 0;
                            ewnumProvOpe.Value = _oDepositoCuentas_Servicios._NoPerProv = 0;
                            ewnumFiduOpe.Value = _oDepositoCuentas_Servicios._NoPerFidu = 0;
                            ewnumAccOpe.Value = _oDepositoCuentas_Servicios._NoPerAcc = 0;
                        }
                    }

                    // When the flag is true the box is unchecked, so both volume spinners end
                    // disabled. When it is false they are enabled only while the box is unchecked.
                    ewnumUltimoEjer.Enabled = ewchIncuentificable.Checked ? lbHabilitar : !lbHabilitar;
                    ewnumEjerPrece.Enabled = ewchIncuentificable.Checked ? lbHabilitar : !lbHabilitar;
                    ewchIncuentificable.Enabled = !lbHabilitar;
                    ewnumServOpe.Enabled = !lbHabilitar;
                    ewnumPresOpe.Enabled = !lbHabilitar;
                    ewnumSociOpe.Enabled = !lbHabilitar;
                    ewnumProvOpe.Enabled = !lbHabilitar;
                    ewnumFiduOpe.Enabled = !lbHabilitar;
                    ewnumAccOpe.Enabled = !lbHabilitar;
                }
            }
            else
            {
                // Baja deposits keep every volume and count control disabled without touching
                // their values.
                ewnumUltimoEjer.Enabled = false;
                ewnumEjerPrece.Enabled = false;
                ewchIncuentificable.Enabled = false;
                ewnumServOpe.Enabled = false;
                ewnumPresOpe.Enabled = false;
                ewnumSociOpe.Enabled = false;
                ewnumProvOpe.Enabled = false;
                ewnumFiduOpe.Enabled = false;
                ewnumAccOpe.Enabled = false;
            }
        }


        #endregion

    }
}
