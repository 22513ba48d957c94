// Written from its caller (Negocio/Mantes/tratamientos, _FormManteBaseType), after the sibling
// screens frmorigen and frmmotisupr: the processing-activity maintenance screen, with the origin,
// term and detail that tratamientos._Origen, _Plazo and _Detalle hold.
using brinoria.formul.Forms;

namespace gardenix.rgpd.Visual.Forms
{
    public partial class frmtratamientos : FormMante
    {
        public frmtratamientos()
        {
            InitializeComponent();
        }
        // Enlaces de datos
        protected override void _Binding()
        {
            base._Binding();

            if (txtorigenOrigen.DataBindings["_Codigo"] != null)
                txtorigenOrigen.DataBindings[0].ReadValue();
            else
                txtorigenOrigen.DataBindings.Add("_Codigo", this._ewMante, "_Origen", true);

            if (ewnumericupdownPlazo.DataBindings["Value"] != null)
                ewnumericupdownPlazo.DataBindings[0].ReadValue();
            else
                ewnumericupdownPlazo.DataBindings.Add("Value", this._ewMante, "_Plazo", true);

            if (ewtextboxDetalle.DataBindings["Text"] != null)
                ewtextboxDetalle.DataBindings[0].ReadValue();
            else
                ewtextboxDetalle.DataBindings.Add("Text", this._ewMante, "_Detalle", true);
        }
        /// <summary>
        /// Bloquea controles dependiendo del estado en el que se encuentre el mantenimiento.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            bool llSoloLectura = ewtextboxNombre.ReadOnly;
            txtorigenOrigen._ReadOnly = llSoloLectura;
            ewnumericupdownPlazo._ReadOnly = llSoloLectura;
            ewtextboxDetalle.ReadOnly = llSoloLectura;
        } //_BloquearControles
    }//frmtratamientos
}//gardenix.rgpd.Visual.Forms
