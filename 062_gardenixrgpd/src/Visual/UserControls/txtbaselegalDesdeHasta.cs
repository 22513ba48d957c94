/*
 * A from/to filter built from two txtbaselegal boxes under the filter variable baselegal.
 */
using brinoria.txtbox.UserControls;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtbaselegalDesdeHasta : txtFiltroBase
    {
        #region Constructores

        /// <summary>
        /// A call with no arguments binds to this overload, because C# prefers it over the one with
        /// an omitted optional parameter.
        /// </summary>
        public txtbaselegalDesdeHasta() { _Init(); }

        public txtbaselegalDesdeHasta(bool tlEditando = false) : base(tlEditando) { _Init(); }

        #endregion Constructores

        #region Funciones

        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "baselegal";

            _oFiltroDesde = new txtbaselegal();
            _oFiltroHasta = new txtbaselegal();

            // Runs after both boxes are created, because overrides such as the one in
            // txtentidad_cDesdeHasta read them.
            _Parametrizacion_Demorada();
        }

        #endregion
    }
}
