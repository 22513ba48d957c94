/*
 * Range filter for sections, built on txtFiltroBase. _Init runs the base set-up, then the designer
 * code, then _Parametrizacion_Demorada. The designer code turns off _CrearManteSiCodigoNoExiste on
 * both inner fields and titles the filter "Seccion".
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using brinoria.global;
using brinoria.functions;
using brinoria.objetos;
using System.Timers;

namespace brinoria.txtbox.UserControls
{
    public partial class txtSeccionFabDesdeHasta : txtFiltroBase
    {
        // ---------------------------------------------------------------------------------------------

        public txtSeccionFabDesdeHasta()
        {
            _Init();
        }

        // ---------------------------------------------------------------------------------------------

        public txtSeccionFabDesdeHasta(bool editando = false) : base(editando)
        { }

        // ---------------------------------------------------------------------------------------------

        public override void _Init()
        {
            // Llamo a la función padre...
            base._Init();

            // InitializeComponent dereferences _oFiltroDesde and _oFiltroHasta, so both must
            // already exist when it runs; _InitFiltrosDesdeHasta creates them as two txtSeccionFab
            // lookups.
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        // ---------------------------------------------------------------------------------------------

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtSeccionFab();
            _oFiltroHasta = new txtSeccionFab();
        }
    }
}
