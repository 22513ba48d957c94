/*
 * A from/to filter built from two txtmotisupr boxes under the filter variable motisupr.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtmotisuprDesdeHasta : txtFiltroBase
    {
        #region Constructores

        /// <summary>
        /// Both constructors finish in _Init, which builds the two boxes before running the
        /// deferred setup.
        /// </summary>
        public txtmotisuprDesdeHasta() { _Init(); }

        public txtmotisuprDesdeHasta(bool tlEditando = false) : base(tlEditando) { _Init(); }

        #endregion Constructores

        #region Funciones

        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "motisupr";

            _oFiltroDesde = new txtmotisupr();
            _oFiltroHasta = new txtmotisupr();

            _Parametrizacion_Demorada();
        }

        #endregion
    }
}
