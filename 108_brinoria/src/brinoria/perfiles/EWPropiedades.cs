/*
 * Shows an object in a properties dialog that is created once per instance and reused, returning
 * the dialog's accept flag and keeping its apply-changes flag.
 */
namespace brinoria.perfiles
{
    public class EWPropiedades
    {
        private brinoria.perfiles.Forms.frmPropiedades _FormPropiedades = new brinoria.perfiles.Forms.frmPropiedades();
        public bool _Aplicar_cambios;

        public EWPropiedades()
        {

        }

        public bool Show(object toObjeto_propiedades)
        {
            _FormPropiedades.SelectedObjecte = toObjeto_propiedades;
            _FormPropiedades._ShowDialog();
            // Copied after _ShowDialog returns, so it holds the value from the latest call.
            _Aplicar_cambios = _FormPropiedades._Aplicar_Cambios;
            return (_FormPropiedades._Aceptar);
        }

    }
}
