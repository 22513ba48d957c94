/*
 * Builds a drop-down of synchronization frequencies from the FrecSincroDatos enum and exposes the
 * chosen value as a string. Code-driven selection, from the constructor or the
 * _TimerSincronizacion setter, runs with the change handler detached. Only a user's pick raises
 * TimerSincronizacionCambiado, with the enum value's name as the argument.
 */
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    public partial class cmbSincronizacion : UserControl
    {
        /// <summary>
        /// Holds the string last assigned through _TimerSincronizacion. It is not normalized, so an
        /// unparsable value stays here even though the combo shows minutos30.
        /// </summary>
        string TimerSincronizacion = string.Empty;

        public cmbSincronizacion()
        {
            //Inicialización de los componentes de visualización y los que son de datos del UserControl.
            InitializeComponent();
            CargarSincronizarDatos();

            //Suscripción a eventos
            cmbComboDatos.SelectedValueChanged += cmbSincronizacion_SelectedValueChanged;


        }

        private void CargarSincronizarDatos()
        {
            // Keys are the display texts, so two enum members with the same __GetDescription text
            // make Add throw.
            Dictionary<string, FrecSincroDatos> opciones = new Dictionary<string, FrecSincroDatos>();
            foreach (FrecSincroDatos item in Enum.GetValues(typeof(FrecSincroDatos)))
            {
                opciones.Add(item.__GetDescription(), item);
            }
            cmbComboDatos.DisplayMember = "Key";
            cmbComboDatos.ValueMember = "Value";
            // The combo binds to KeyValuePair items: Key is shown and Value, the enum member,
            // becomes SelectedValue.
            cmbComboDatos.DataSource = opciones.ToList();

            // This runs before the handler is subscribed, so the initial selection raises no
            // event. The numeric value of minutos30 is used as the list position.
            this.cmbComboDatos.SelectedIndex = Convert.ToInt32(FrecSincroDatos.minutos30);
        }

        /// <summary>
        /// Valor que tiene asociado el componente.
        /// </summary>
        public string _TimerSincronizacion
        {
            get
            {
                return TimerSincronizacion;
            }
            set
            {
                TimerSincronizacion = value;

                // Detaching here keeps a programmatic selection from re-entering the handler and
                // raising TimerSincronizacionCambiado.
                cmbComboDatos.SelectedValueChanged -= cmbSincronizacion_SelectedValueChanged;
                FrecSincroDatos enumResult;

                // TryParse accepts a member name or a numeric string. Null, empty or unknown text
                // falls back to minutos30.
                if (Enum.TryParse(value, out enumResult))
                    cmbComboDatos.SelectedValue = enumResult;
                else
                    this.cmbComboDatos.SelectedIndex = Convert.ToInt32(FrecSincroDatos.minutos30);
                cmbComboDatos.SelectedValueChanged += cmbSincronizacion_SelectedValueChanged;


            }
        }

        public event EventHandler<string> TimerSincronizacionCambiado;
        private void cmbSincronizacion_SelectedValueChanged(object sender, EventArgs e)
        {
            ewcombobox nombreCombo = (ewcombobox)sender;

            // SelectedValue is the enum member, so this yields its name, e.g. "minutos30". The
            // setter reselects the same item with the handler detached.
            _TimerSincronizacion = Convert.ToString(nombreCombo.SelectedValue);

            if (this.TimerSincronizacionCambiado != null)
                this.TimerSincronizacionCambiado(this, this._TimerSincronizacion);

        }



    }
}
