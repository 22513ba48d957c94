/*
 * Range filter for document types, built on txtFiltroBase. _Init runs the base set-up, then
 * designer code titling the filter "Tipos documento" with variable "Tipo", then
 * _Parametrizacion_Demorada. _InitFiltrosDesdeHasta supplies two txtSeleccionTipo fields as the
 * from and to ends, each building its own type table.
 */
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtSeleccionTipoDesdeHasta: txtFiltroBase
    {
        // -----------------------------------------------------------------------------------
        public txtSeleccionTipoDesdeHasta()
        {
            this._Init();
        }
        // -----------------------------------------------------------------------------------

        public txtSeleccionTipoDesdeHasta(bool tlEditando = false) : base(tlEditando)
        { }
        // -----------------------------------------------------------------------------------

        public override void _Init()
        {
            // Llamo a la función padre...
            base._Init();

            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtSeleccionTipo();
            _oFiltroHasta = new txtSeleccionTipo();
        }
        // -----------------------------------------------------------------------------------
    }
}
