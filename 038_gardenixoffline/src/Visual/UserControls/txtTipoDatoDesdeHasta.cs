/*
 * A from-to filter on data-type codes. It pairs two txtTipoDato boxes under the filter variable
 * "TipoDato".
 */
using brinoria.txtbox.UserControls;
using System;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    ///  Control para filtrar por TipoDato desde - hasta
    /// </summary>
    public partial class txtTipoDatoDesdeHasta : txtFiltroBase
    {
        #region Obligatorios para diseño

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public txtTipoDatoDesdeHasta()
        {
            // The parameterless constructor runs _Init.
            _Init();
        }

        /// <summary>
        /// This overload only passes tlEditando to the base and does not call _Init itself.
        /// </summary>
        public txtTipoDatoDesdeHasta(Boolean tlEditando = false) : base(tlEditando)
        {
        }
        #endregion

        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "TipoDato";

            // Both boxes are created before _Parametrizacion_Demorada is called.
            _oFiltroDesde = new txtTipoDato();
            _oFiltroHasta = new txtTipoDato();

            _Parametrizacion_Demorada();
        }
    }
}
