// Written from its callers: TipoOpera._CargaPropiedades sets it as the record's _FormManteBaseType,
// so the maintenance framework opens it for the tipos de operación (TipoOpera, table TIPOOPERAC). The record holds only
// code and name, which FormMante binds.
using brinoria.formul.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public class FormTipoOperaciones : FormMante
    {
        public FormTipoOperaciones()
        {
            _Pantalla = "TIPO_OPERA";
        }
    }
}
