/*
 * Provides a from/to range filter whose two bounds are txtAlbaranTransformacionFab fields, created
 * in _InitFiltrosDesdeHasta.
 */
using brinoria.@global;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtAlbaranTransformacionFabDesdeHasta : txtFiltroBase
    {

        public txtAlbaranTransformacionFabDesdeHasta():base()
        {
            _Init();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this body does not call _Init.
        /// </summary>
        public txtAlbaranTransformacionFabDesdeHasta(bool editando = false) : base(editando)
        {

        }

        public override void _Init()
        {
            // InitializeComponent, called next, writes _CrearManteSiCodigoNoExiste on
            // _oFiltroDesde and _oFiltroHasta, so both must already be assigned when this returns.
            base._Init();
           
            // CAMPOS
            InitializeComponent();
            _Parametrizacion_Demorada();
        }
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtAlbaranTransformacionFab();
            _oFiltroHasta = new txtAlbaranTransformacionFab();
        }
    }
}
