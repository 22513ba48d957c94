/*
 * Welcome page of the e-invoice wizard, with no checks of its own: _ValidaSiguiente always allows
 * the next step, _ErrorMessage is empty, _RemoveBinding does nothing, and _DatosIva only stores
 * its value.
 */
using System.Windows.Forms;
using brinoria.articulo.Clases;
using brinoria.objetos;

namespace brinoria.cliente.UserControls
{
    public partial class FacturaEAsistenteInicio : UserControl, IDatosAsiententeIva
    {
        public FacturaEAsistenteInicio()
        {
            this.InitializeComponent();
        }

        DatosIva _oDatos;
        public DatosIva _DatosIva
        {
            get
            {
                return _oDatos;
            }
            set
            {
                _oDatos = value;
            }
        }

        public string _ErrorMessage => "";

        public void _RemoveBinding()
        {
        }

        public bool _ValidaSiguiente()
        {
            return true;
        }
    }
}
