using brinoria.formul;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {

        public override void _Show()
        {
            // Without a loaded document the form is never shown.
            if (Documento == null)
            {
                return;
            }
            base._Show();

        }


        private void BindearControlPropiedad(Control toControl, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            var loCtlDataBinding = toControl.DataBindings[tcPropiedadControl];
            // An existing binding is re-read from the document rather than added again, since a
            // second binding on the same property would throw.
            if (loCtlDataBinding != null)
            {
                loCtlDataBinding.ReadValue();
                return;
            }
            // Adds a binding only when the property has none; formatting is enabled, so values
            // convert between the control's type and the document field's type.
            toControl.DataBindings.Add(tcPropiedadControl, this.Documento, tcPropiedadNegocio, true);
        }

    }
}
