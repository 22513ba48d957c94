/*
 * Loads the SucurletDto rows returned for the configured branch code into a bindable list as soon
 * as the object is built. Saving and deleting do no work and report success.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using brinoria.@global;
using System.ComponentModel;

namespace gardenix.offline.Negocio.Clases
{
    public class GeneralSerieBizRule
    {
        public BindingList<SucurletDto> _source = new BindingList<SucurletDto>();
        public GeneralSerieBizRule()
        {
            _Load();
        }

        public bool _Save()
        {
            return true;
        }

        public bool _Delete()
        {
            return true;
        }

        public void _Load()
        {
            if (!EW_GLOBAL._EsEjecutable)
                return;
            string sucursal = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>().GetValorVariable(EnumVariables.CODIGOSUCURSAL).TrimEnd();
            using (var uow = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<DataAccess.UnitOfWork.IOfflineUnitOfWork>())
            {
                // A new list replaces _source instead of filling it, so anything bound to the
                // earlier list does not see these rows. The unit of work is disposed once the rows
                // are fetched.
                _source = new BindingList<SucurletDto>(uow.SucurletRepository.GetSucursales(sucursal));
            }
        }
    }
}
