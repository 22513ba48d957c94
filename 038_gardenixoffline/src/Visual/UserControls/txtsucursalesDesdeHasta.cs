/*
 * A from-to filter on branch codes. It pairs two txtsucursales boxes under the filter variable
 * "Sucursales".
 */
using brinoria.txtbox.UserControls;
using System;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
   ///  Control para filtrar por Sucursales desde - hasta
   /// </summary>

    public class txtsucursalesDesdeHasta : txtFiltroBase
    {
        #region _Init_
        /// <summary>   
        ///  Creador de la clase txtsucursalesDesdeHasta  
        /// </summary>
        public txtsucursalesDesdeHasta()
        {
            _Init();
        }
        public txtsucursalesDesdeHasta(Boolean tlEditando = false) : base(tlEditando)
        {
            // Both constructors call _Init, so either one creates the two branch boxes.
            _Init();
        }
        public override void _Init()
        {
            base._Init();

            _VariableFiltro = "Sucursales";

            // Both boxes are created before the deferred setup call, which therefore runs with
            // both in place.
            _oFiltroDesde = new txtsucursales();
            _oFiltroHasta = new txtsucursales();

            _Parametrizacion_Demorada();
        }

        #endregion
    }

}
