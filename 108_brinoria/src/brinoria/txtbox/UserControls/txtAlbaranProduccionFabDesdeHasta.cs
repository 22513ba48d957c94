/*
 * Provides a from/to range filter whose two bounds are txtAlbaranProduccionFab fields, created in
 * _InitFiltrosDesdeHasta.
 */
using brinoria.@global;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtAlbaranProduccionFabDesdeHasta : txtFiltroBase
    {

        public txtAlbaranProduccionFabDesdeHasta():base()
        {
            _Init();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this body does not call _Init.
        /// </summary>
        public txtAlbaranProduccionFabDesdeHasta(bool editando = false) : base(editando)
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
            _oFiltroDesde = new txtAlbaranProduccionFab();
            _oFiltroHasta = new txtAlbaranProduccionFab();
        }
    }
}
