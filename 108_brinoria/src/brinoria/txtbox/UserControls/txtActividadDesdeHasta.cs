/*
 * Provides a from/to range filter whose two bounds are txtActividad fields, created in
 * _InitFiltrosDesdeHasta.
 */
using brinoria.@global;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtActividadDesdeHasta : txtFiltroBase
    {

        public txtActividadDesdeHasta():base()
        {
            _Init();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this body does not call _Init.
        /// </summary>
        public txtActividadDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {

        }

        public override void _Init()
        {
            base._Init();
           
            // CAMPOS
            InitializeComponent();
            // Runs after InitializeComponent, so the title Actividades and the variable Actividad
            // are already set.
            _Parametrizacion_Demorada();
        }
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtActividad();
            _oFiltroHasta = new txtActividad();
        }
    }
}
