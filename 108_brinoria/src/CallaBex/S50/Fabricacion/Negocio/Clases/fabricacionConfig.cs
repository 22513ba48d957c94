/*
 * Configures a manufacturing module against the "GESTION" database and keeps its report template
 * relations in step with the company being maintained. The company code comes from the maintenance
 * record when present, else from the global "wc_empresa" variable. Save, delete and default
 * creation act on templates only through the lazily built template object.
 */
using System;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using syVar = brinoria.@global.EW_GLOBAL;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
    public class fabricacionConfig : ConfigModulo
    {
        private string _cEmpresa;
        private ReportTemplatesFabricacion _oReportTemplatesFabricacion;
        /// <summary>
        /// Built once, on first access, with whatever _cEmpresa holds at that moment.
        /// </summary>
        public ReportTemplatesFabricacion _ReportTemplatesFabricacion
        {
            get
            {
                if (_oReportTemplatesFabricacion == null)
                {
                    _oReportTemplatesFabricacion = new ReportTemplatesFabricacion(this._cEmpresa, true);
                }
                return this._oReportTemplatesFabricacion;
            }
        }

        public fabricacionConfig()
        {
            _DataBase = "GESTION";
        }

        public override bool _Load()
        {
            base._Load();
            // With no maintenance record attached, the company comes from the session-wide global
            // variable.
            this._cEmpresa = this._Mante == null ? Convert.ToString(syVar._GetVariable("wc_empresa")) : this._Mante._Codigo;
            return true;
        }

        public override bool _Save()
        {
            // Only the After phase writes templates, so they are saved after the base record, and
            // the tab control is rebound to show them.
            if (this._eBeforeAfter == TipoExecute.After)
            {
                _ReportTemplatesFabricacion._Save();
                if (this.usercontrolTabManteBase != null)
                    this.usercontrolTabManteBase._Binding();
            }
            return true;
        }

        public override bool _Delete()
        {
            bool _res = true;
            base._Delete();
            this._cEmpresa = this._Mante == null ? Convert.ToString(syVar._GetVariable("wc_empresa")) : this._Mante._Codigo;
            if (this._eBeforeAfter == TipoExecute.After)
            {
                // The empty second argument is passed for every template relation of the company,
                // and the code is cleared afterwards.
                this._ReportTemplatesFabricacion._RemoveRelTemplate(this._cEmpresa, "");
                this._cEmpresa = "";
            }
            return _res;
        }

        /// <summary>
        /// Crea por defecto los REL_TEMPLATES_FABRICACION 
        /// </summary>
        public bool _CreateDefaultTemplates()
        {
            try
            {
                _cEmpresa = _Mante == null ? System.Convert.ToString(syVar._GetVariable("wc_empresa")) : this._Mante._Codigo;

                // A blank company skips creation yet still returns true.
                if (!String.IsNullOrWhiteSpace(_cEmpresa))
                {
                    _ReportTemplatesFabricacion._CreateRelTemplate(_cEmpresa, "");
                    _ReportTemplatesFabricacion._Save();
                }
                return true;
            }
            catch
            {
                // Any exception during creation or saving is reported only as false.
                return false;
            }
        }
    }
}
