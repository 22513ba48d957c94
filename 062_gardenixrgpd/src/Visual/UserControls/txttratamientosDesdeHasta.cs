/*
 * A from/to filter built from two txttratamientos boxes under the filter variable tratamientos.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txttratamientosDesdeHasta : txtFiltroBase
    {
        #region Constructores

        public txttratamientosDesdeHasta() { _Init(); }

        public txttratamientosDesdeHasta(bool tlEditando = false) : base(tlEditando) { _Init(); }

        #endregion Constructores

        #region Funciones

        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "tratamientos";

            _oFiltroDesde = new txttratamientos();
            _oFiltroHasta = new txttratamientos();

            // Called once both range boxes exist, since the deferred setup works on them.
            _Parametrizacion_Demorada();
        }

        #endregion
    }
}
