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
            // An existing binding on the same document is re-read rather than added again, since a
            // second binding on the same property would throw; one on another document is replaced.
            if (loCtlDataBinding != null)
            {
                if (ReferenceEquals(loCtlDataBinding.DataSource, this.Documento))
                {
                    loCtlDataBinding.ReadValue();
                    return;
                }
                toControl.DataBindings.Remove(loCtlDataBinding);
            }
            // Adds the binding when the property has none left; formatting is enabled, so values
            // convert between the control's type and the document field's type.
            toControl.DataBindings.Add(tcPropiedadControl, this.Documento, tcPropiedadNegocio, true);
        }

    }
}
