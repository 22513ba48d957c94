// Written from its caller (Negocio/Mantes/baselegal, _FormManteBaseType), after the sibling screens
// frmorigen and frmmotisupr: the legal-basis maintenance screen, with the observations that
// baselegal._Observa holds.
using brinoria.formul.Forms;

namespace gardenix.rgpd.Visual.Forms
{
    public partial class frmbaselegal : FormMante
    {
        public frmbaselegal()
        {
            InitializeComponent();
        }
        // Enlaces de datos
        protected override void _Binding()
        {
            base._Binding();

            if (ewtextboxObserva.DataBindings["Text"] != null)
                ewtextboxObserva.DataBindings[0].ReadValue();
            else
                ewtextboxObserva.DataBindings.Add("Text", this._ewMante, "_Observa", true);
        }
        /// <summary>
        /// Bloquea controles dependiendo del estado en el que se encuentre el mantenimiento.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            ewtextboxObserva.ReadOnly = ewtextboxNombre.ReadOnly;
        } //_BloquearControles
    }//frmbaselegal
}//gardenix.rgpd.Visual.Forms
