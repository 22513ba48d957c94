/*
 * A from/to filter of two txtentidad_c boxes under the filter variable entidad_c. Unlike its
 * siblings, it turns on _Control_Valor_Vacio for both boxes and limits their browser to rows where
 * ACTIVADO = 1. It applies these two settings once in deferred setup and again after loading.
 */
using brinoria.txtbox.UserControls;
using System;

namespace gardenix.rgpd.Visual.UserControls
{
    public class txtentidad_cDesdeHasta : txtFiltroBase
    {
        #region Constructores

        public txtentidad_cDesdeHasta() { _Init(); }

        public txtentidad_cDesdeHasta(bool tlEditando = false) : base(tlEditando) { _Init(); }

        #endregion Constructores

        #region Funciones

        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "entidad_c";

            _oFiltroDesde = new txtentidad_c();
            _oFiltroHasta = new txtentidad_c();

            _Parametrizacion_Demorada();
        }

        /// <summary>
        /// The base setup runs first, and then both boxes are overridden. _Init calls this only
        /// after creating them.
        /// </summary>
        protected override void _Parametrizacion_Demorada()
        {
            base._Parametrizacion_Demorada();

            _oFiltroDesde._Control_Valor_Vacio = _oFiltroHasta._Control_Valor_Vacio = true;
            // Replaces the empty condition each txtentidad_c gives itself, so only rows with
            // ACTIVADO = 1 are listed.
            _oFiltroDesde._Browser_Condicion = _oFiltroHasta._Browser_Condicion = " ACTIVADO = 1 ";
        }

        /// <summary>
        /// Applies the same two settings again after base.OnLoad, so they hold even if loading
        /// changed them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            _oFiltroDesde._Control_Valor_Vacio = _oFiltroHasta._Control_Valor_Vacio = true;
            _oFiltroDesde._Browser_Condicion = _oFiltroHasta._Browser_Condicion = " ACTIVADO = 1 ";
        }

        #endregion
    }
}
