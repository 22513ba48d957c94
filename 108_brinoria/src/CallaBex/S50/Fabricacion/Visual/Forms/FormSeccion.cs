// Written from its callers: Seccion._CargaPropiedades sets it as the record's _FormManteBaseType,
// so the maintenance framework opens it for the secciones (Seccion, table SECCIONES). The record holds only
// code and name, which FormMante binds.
using brinoria.formul.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public class FormSeccion : FormMante
    {
        public FormSeccion()
        {
            _Pantalla = "SECCIONES";
        }
    }
}
