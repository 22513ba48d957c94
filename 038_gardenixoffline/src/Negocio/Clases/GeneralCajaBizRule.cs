/*
 * Keeps the current branch's records in a bindable list, filled when the object is constructed;
 * saving and deleting change nothing and always report success.
 */
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using System;
using System.ComponentModel;

namespace gardenix.offline.Negocio.Clases
{
    public class GeneralCajaBizRule
    {
        #region Atributos
        public BindingList<DataAccess.Dto.SucurcajaDto> _source = new BindingList<DataAccess.Dto.SucurcajaDto>();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public GeneralCajaBizRule()
        {
            _Load();
        }

        #endregion

        #region Métodos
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
            // When not running as an executable, the method returns early; on the constructor
            // path, _source is then still the empty list from its initializer.
            if (!EW_GLOBAL._EsEjecutable)
            {
                //No configurar nunca servidor si es ensamblado
                return;
            }

            OfflineConfig wOfflineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();
            // Carga de la información de sucursales
            string wCodigoSucursal = "";
            // Reads the branch code for configuration id 0 and removes trailing spaces before
            // using it to filter the branch records.
            wCodigoSucursal = wOfflineConfig.GetValorVariable(EnumVariables.CODIGOSUCURSAL, 0).TrimEnd();

            using (var unitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>())
            {
                // Assigns a new list, so code holding the previous _source reference keeps the old
                // contents.
                this._source = new BindingList<DataAccess.Dto.SucurcajaDto>(unitOfWork.SucurcajaRepository.GetSucursales(wCodigoSucursal));
            }

        }
        #endregion

    }
}
