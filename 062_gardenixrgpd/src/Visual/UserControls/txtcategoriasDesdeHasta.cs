/*
 * A from/to filter made of two txtcategorias boxes under the filter variable categorias. _Init
 * first creates both boxes and then runs the deferred parameter setup.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtcategoriasDesdeHasta : txtFiltroBase
    {
        #region Constructores

        public txtcategoriasDesdeHasta() { _Init(); }

        public txtcategoriasDesdeHasta(bool tlEditando = false) : base(tlEditando) { _Init(); }

        #endregion Constructores

        #region Funciones

        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "categorias";

            _oFiltroDesde = new txtcategorias();
            _oFiltroHasta = new txtcategorias();

            // Must follow the two assignments above, since the setup acts on the range boxes.
            _Parametrizacion_Demorada();
        }

        #endregion
    }
}
