/*
 * Provides a from/to range filter whose two bounds are txtAgencia fields, created in
 * _InitFiltrosDesdeHasta.
 */
using brinoria.@global;
using brinoria.objetos;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtAgenciaDesdeHasta : txtFiltroBase
    {

        public txtAgenciaDesdeHasta():base()
        {
            _Init();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this body does not call _Init.
        /// </summary>
        public txtAgenciaDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {

        }

        public override void _Init()
        {
            base._Init();
           
            // CAMPOS
            InitializeComponent();
            // Follows InitializeComponent, so the title Agencias and the variable Agencia are set
            // first.
            _Parametrizacion_Demorada();
        }
        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtAgencia();
            _oFiltroHasta = new txtAgencia();
        }
    }
}
