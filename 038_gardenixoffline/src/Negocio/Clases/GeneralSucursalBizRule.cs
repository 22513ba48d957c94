/*
 * Loads the SucuralmDto rows for the configured branch code and the log retention period in
 * months, and can save that period back to OfflineConfig. Loading runs in the constructor and is
 * skipped unless EW_GLOBAL._EsEjecutable is set. When it is skipped, _source stays empty and the
 * period stays 6. The period shares the ULTIMOLOG variable with GeneralCentralBizRule.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using brinoria.@global;
using System;
using System.ComponentModel;

namespace gardenix.offline.Negocio.Clases
{
    public class GeneralSucursalBizRule
    {
        public enum UltimoLog
        {
            [Description("1 Mes")]
            Mes = 1,
            [Description("3 Meses")]
            Trimestre = 3,
            [Description("6 Meses")]
            Semestre = 6,
            [Description("12 Meses")]
            Anyo = 12,
        }

        public UltimoLog Ultimo_Log
        {
            get
            {
                // Parses the month count back into the enum, so 12 gives Anyo. Setting Ultimo_Log
                // only changes the in-memory count, and _Save must be called to store it.
                return (UltimoLog)Enum.Parse(typeof(UltimoLog), Convert.ToString(UltimoLogSucursal));
            }
            set
            {
                UltimoLogSucursal = Convert.ToInt32(value);
            }
        }

        public int UltimoLogSucursal
        {
            get
            {
                return _nUltimoLog;
            }
            set
            {
                _nUltimoLog = value;
            }
        }

        public BindingList<SucuralmDto> _source = new BindingList<SucuralmDto>();
        private int _nUltimoLog = (int)UltimoLog.Semestre;

        public GeneralSucursalBizRule()
        {
            _Load();
        }

        public bool _Save()
        {
            OfflineConfig _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            _offlineConfig.InsertOrUpdateVariable(EnumVariables.ULTIMOLOG, Convert.ToString(this.UltimoLogSucursal), "C", 0);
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
            OfflineConfig _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
            // Trailing blanks are removed from the branch code before it is used as the lookup
            // key.
            string sucursal = _offlineConfig.GetValorVariable(EnumVariables.CODIGOSUCURSAL).TrimEnd();
            using (var uow = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<DataAccess.UnitOfWork.IOfflineUnitOfWork>())
            {
                // The list is replaced, not refilled, so earlier bindings keep the old list.
                _source = new BindingList<SucuralmDto>(uow.SucuralmRepository.GetSucursales(sucursal));
            }
            string ultimolog = _offlineConfig.GetValorVariable(EnumVariables.ULTIMOLOG);
            // A blank stored period leaves the current value. Text that is not an integer makes
            // Convert.ToInt32 throw.
            if (!string.IsNullOrWhiteSpace(ultimolog))
                this._nUltimoLog = Convert.ToInt32(ultimolog);
        }
    }
}
