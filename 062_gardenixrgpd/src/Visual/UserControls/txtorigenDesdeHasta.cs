/*
 * A from/to filter made of two txtorigen boxes under the filter variable origen.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtorigenDesdeHasta : txtFiltroBase
    {
        #region Constructores

        public txtorigenDesdeHasta() { _Init(); }

        public txtorigenDesdeHasta(bool tlEditando = false) : base(tlEditando) { _Init(); }

        #endregion Constructores

        #region Funciones

        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "origen";

            _oFiltroDesde = new txtorigen();
            _oFiltroHasta = new txtorigen();

            // Runs only after _oFiltroDesde and _oFiltroHasta have both been assigned.
            _Parametrizacion_Demorada();
        }

        #endregion
    }
}
