/*
 * Shows the closing step of the prevision grouping wizard. Assigning _DatosAgrupa stores the
 * shared data object and copies its _TextResumen summary into the read-only text box, so the text
 * shown is fixed at assignment time and later changes to the summary do not appear.
 */
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class AsistenteAgrupaPrevisionesFinalizar : DatosAsiententeAgrupaPrevisiones, IDatosAgrupaPrevisiones
    {
        public override DatosAgrupaPrevisiones _DatosAgrupa
        {
            get
            {
                return _oDatosAgrupa;
            }
            set
            {
                _oDatosAgrupa = value;
                txtBoxProgreso.Text = _oDatosAgrupa._TextResumen;
            }
        }

        public AsistenteAgrupaPrevisionesFinalizar()
        {
            InitializeComponent();
        }
    }
}
