using brinoria.formul;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : FormBaseDocumento
    {
        public override void _Show()
        {
            // Without a loaded note there is nothing to bind, so the form stays hidden.
            if (Documento == null)
            { return; }
            base._Show();
        }

        private void BindearControlPropiedad(System.Windows.Forms.Control toControl, string tcPropiedadControl,
            string tcPropiedadNegocio)
        {
            System.Windows.Forms.Binding loBinding = toControl.DataBindings[tcPropiedadControl];
            if (loBinding != null)
            {
                loBinding.ReadValue();
                return;
            }
            // Adding a second binding for the same control property throws, so an existing one is
            // only refreshed. The final true enables formatting of the note value for display.
            toControl.DataBindings.Add(tcPropiedadControl, Documento, tcPropiedadNegocio, true);
        }
    }
}
