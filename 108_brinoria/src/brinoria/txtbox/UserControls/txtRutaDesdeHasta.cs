/*
 * Range filter control for routes, built on txtFiltroBase. The parameterless constructor runs
 * _Init, which does the base set-up, then the designer code that sets the title and variable to
 * "Ruta", and then _Parametrizacion_Demorada. _InitFiltrosDesdeHasta supplies two txtRuta fields
 * as the from and to ends.
 */
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    public partial class txtRutaDesdeHasta : txtFiltroBase
    {
        public txtRutaDesdeHasta()
        {
            _Init();
        }
        // ---------------------------------------------------------------------------------------------

        public txtRutaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        { }
        // ---------------------------------------------------------------------------------------------

        public override void _Init()
        {
            // Llamo a la función padre...
            base._Init();

            InitializeComponent();
            _Parametrizacion_Demorada();
        }
        // ---------------------------------------------------------------------------------------------

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtRuta();
            _oFiltroHasta = new txtRuta();
        }
    }
}
