/*
 * Extends the generic maintenance extension with two detail objects, one for
 * RemesaBancariaDetallePagares lines and one for RemesaBancariaDetallePreviCl lines. Both delete
 * handlers ask _offlineConfig to recalculate offline customer risk for the removed line's company
 * and account.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase;
using gardenix.offline.DataAccess;
using CallaBex.S50.DataAccess;
using brinoria.images;
using static brinoria.contabilidad.RemesaBancariaCobro;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtRemesaCobro : gardenix.offline.Negocio.Mantes.ManteExtGenerico
    {
        /// <summary>
        /// Chains to the data-access constructor first, so the base is built before _Mante is set
        /// to the main maintenance.
        /// </summary>
        public ManteExtRemesaCobro(brinoria.interficies.IMante _mantePrincipal, gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : this(manteExtGenericoDA) { _Mante = _mantePrincipal; }

        RemesaBancariaDetallePagares detallePagares = new RemesaBancariaDetallePagares();
        RemesaBancariaDetallePreviCl detallePrevicl = new RemesaBancariaDetallePreviCl();

        public ManteExtRemesaCobro(gardenix.offline.DataAccess.IManteExtGenericoDA manteExtGenericoDA) : base(manteExtGenericoDA){ }


        /// <summary>
        /// The cast through object is checked at runtime, so a LinTRel of another type throws
        /// InvalidCastException.
        /// </summary>
        private void DetallePrevicl__onDeleteItem(ref brinoria.ewbase.EventArgDeleteItem e)
        {
            _offlineConfig._RecalcularRiesgoClienteOffline(((RemesaBancariaDetallePreviCl.Linea)(object)e.LinTRel)._Empresa, ((RemesaBancariaDetallePreviCl.Linea)(object)e.LinTRel)._Cuenta);
        }

        /// <summary>
        /// Works like the PreviCl handler, reading _Empresa and _Cuenta from a Pagares line
        /// instead.
        /// </summary>
        private void DetallePagares__onDeleteItem(ref brinoria.ewbase.EventArgDeleteItem e)
        {
            _offlineConfig._RecalcularRiesgoClienteOffline(((RemesaBancariaDetallePagares.Linea)(object)e.LinTRel)._Empresa, ((RemesaBancariaDetallePagares.Linea)(object)e.LinTRel)._Cuenta);
        }
    }
}
