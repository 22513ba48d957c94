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
                if (ReferenceEquals(loBinding.DataSource, Documento))
                {
                    loBinding.ReadValue();
                    return;
                }
                toControl.DataBindings.Remove(loBinding);
            }
            // Adding a second binding for the same control property throws, so an existing one on the
            // same note is only refreshed, and one on another note is replaced. The final true enables
            // formatting of the note value for display.
            toControl.DataBindings.Add(tcPropiedadControl, Documento, tcPropiedadNegocio, true);
        }
    }
}
