/*
 * Module configuration for communications that keeps two report template collections, one for
 * communications and one for recipient groups. Both are built lazily on first read for the company
 * code held in _cEmpresa. _Load and _CreateDefaultTemplates resolve that code. _Save persists both
 * collections only in the After phase. _CreateDefaultTemplates creates and saves a relation
 * template in each collection.
 */
using System;
using brinoria.@global;
using brinoria.ewbase;
using System.Xml.Serialization;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.functions;


namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class comunicadosConfig : ConfigModulo
    {
        #region Miembros privados

        private string _cEmpresa;

        #endregion

        #region Miembros públicos

        private ReportTemplatesComunicados _oReportTemplatesComunicados = null;
        /// <summary>
        /// Cached after the first read, so whatever _cEmpresa holds at that moment stays bound to
        /// the collection; reading it before _Load or _CreateDefaultTemplates builds it with a null
        /// company.
        /// </summary>
        public ReportTemplatesComunicados _ReportTemplatesComunicados
        {
            get
            {
                if (_oReportTemplatesComunicados == null)
                {
                    _oReportTemplatesComunicados = new ReportTemplatesComunicados(ConfigReportTemplateComunicados.TipoTemplates.Comunicados, _cEmpresa, true);
                }
                return _oReportTemplatesComunicados;
            }
        }

        private ReportTemplatesComunicados _oReportTemplatesGruposDestinatarios = null;
        public ReportTemplatesComunicados _ReportTemplatesGruposDestinatarios
        {
            get
            {
                if (_oReportTemplatesGruposDestinatarios == null)
                {
                    _oReportTemplatesGruposDestinatarios = new ReportTemplatesComunicados(ConfigReportTemplateComunicados.TipoTemplates.GruposDestinatarios, _cEmpresa, true);
                }
                return _oReportTemplatesGruposDestinatarios;
            }
        }
        #endregion

        public comunicadosConfig() : base()
        {
            this._DataBase = "GESTION";
        }

        #region Eventos y métodos Públicos

        public override bool _Load()
        {
            base._Load();
            // The company is the maintenance record's code when _Mante is set, otherwise the
            // global variable wc_empresa.
            this._cEmpresa = this._Mante == null ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) : this._Mante._Codigo;

            return true;
        }
        public override bool _Save()
        {
            // In any phase other than After nothing is written, yet the method still reports
            // success.
            if (_eBeforeAfter == TipoExecute.After)
            {
                this._ReportTemplatesComunicados._Save();
                this._ReportTemplatesGruposDestinatarios._Save();

            }
            return true;
        }
        public bool _CreateDefaultTemplates()
        {
            try
            {
                // Changing _cEmpresa here does not rebuild collections already cached by the
                // getters, which is why the company is also passed explicitly to
                // _CreateRelTemplate.
                this._cEmpresa = this._Mante == null ? Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) : this._Mante._Codigo;
                this._ReportTemplatesComunicados._CreateRelTemplate(this._cEmpresa, "");
                this._ReportTemplatesGruposDestinatarios._CreateRelTemplate(this._cEmpresa, "");
                // Saves happen right after creation, independent of the After phase check used by
                // _Save.
                this._ReportTemplatesComunicados._Save();
                this._ReportTemplatesGruposDestinatarios._Save();

                return true;
            }
            catch
            {
                // Any exception is swallowed and reported as false; a collection created or saved
                // before the failure stays that way.
                return false;
            }
        }

        #endregion
    }
}
