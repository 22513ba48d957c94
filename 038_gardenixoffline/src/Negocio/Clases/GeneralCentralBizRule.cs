/*
 * Keeps the central series code and the log retention period in months, and reads and writes both
 * through the OfflineConfig variable store. The constructor only fetches that store from the
 * dependency injector. _Load must be called before Serie or UltimoLogCentral reflect saved values;
 * until then Serie is empty and the period is 6.
 */
using gardenix.offline.DataAccess.Repository;
using brinoria.@global;
using System;
using System.ComponentModel;

namespace gardenix.offline.Negocio.Clases
{
    public class GeneralCentralBizRule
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

        private OfflineConfig _offlineConfig;

        public string Serie 
        { 
            get 
            { 
                return _Serie;
            } 
            set 
            { 
                _Serie = value;
            }
        }

        public UltimoLog Ultimo_Log
        {
            get
            {
                // Turns the stored month count into the enum by parsing its decimal text, so 3
                // becomes Trimestre. Enum.Parse also accepts a number that has no named member and
                // gives an unnamed enum value.
                return (UltimoLog)Enum.Parse(typeof(UltimoLog), Convert.ToString(UltimoLogCentral));
            }
            set
            {
                UltimoLogCentral = Convert.ToInt32(value);
            }
        }


        public int UltimoLogCentral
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
        private string _Serie = "";
        private int _nUltimoLog = (int)UltimoLog.Semestre;
        public GeneralCentralBizRule()
        {
            _offlineConfig = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<OfflineConfig>();
        }

        public bool _Save()
        {
            // Both variables are stored as text, so Anyo is saved as "12". GeneralSucursalBizRule
            // writes the same ULTIMOLOG variable, so whichever class saves last sets the stored
            // period.
            this._offlineConfig.InsertOrUpdateVariable(EnumVariables.SERIECENTRAL, this._Serie, "C", 0);
            this._offlineConfig.InsertOrUpdateVariable(EnumVariables.ULTIMOLOG, Convert.ToString(this.UltimoLogCentral), "C", 0);
            return true;
        }

        public bool _Delete()
        {
            bool _bOut = true;
            this._offlineConfig.GetValorVariable(EnumVariables.SERIECENTRAL, 0);
            return _bOut;
        }

        public void _Load()
        {
            // Nothing is loaded unless EW_GLOBAL._EsEjecutable is set, and the current values stay
            // in place.
            if (!EW_GLOBAL._EsEjecutable)
                return;
            Serie = this._offlineConfig.GetValorVariable(EnumVariables.SERIECENTRAL).TrimEnd();
            string ultimolog = this._offlineConfig.GetValorVariable(EnumVariables.ULTIMOLOG);
            // A blank stored period keeps the current value. Text that is not an integer makes
            // Convert.ToInt32 throw.
            if (!string.IsNullOrWhiteSpace(ultimolog))
                this._nUltimoLog = Convert.ToInt32(ultimolog);
        }
    }
}
