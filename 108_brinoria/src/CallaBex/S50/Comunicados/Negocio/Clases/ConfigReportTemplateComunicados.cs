/*
 * Supplies the report-template configuration for the communications module: a fixed database name,
 * a lazily created report path, template collections of the chosen template kind, and TPV reports
 * built from a document object. The template kind given to the constructor is passed to every
 * ReportTemplatesComunicados that either _GetReportTemplates overload creates, so one
 * configuration always yields templates of the same kind. _GetReportTPV asks the document for its
 * report data and filters, lets it adjust the data when it implements
 * ISageReportsEditDataProvider, and wraps the result in a ReportTPV.
 */
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.reports;
using System.Collections.Generic;
using System.Data;
namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class ConfigReportTemplateComunicados: IConfigReportTemplates
    {
        /// <summary>
        /// Created on the first call to _GetReportPath and reused by later calls.
        /// </summary>
        private BaseReportPath _oReportPath;
        private List<ITipoReport> _oListadoTiposReport;
        public enum TipoTemplates
        {
            Comunicados,
            GruposDestinatarios,
        }
        private TipoTemplates _tipoTemplates;
        public ConfigReportTemplateComunicados(TipoTemplates tipoTemplates)
        {
            _oListadoTiposReport = new List<ITipoReport>();
            _tipoTemplates = tipoTemplates;
        }
        public List<ITipoReport> _ListadoTiposReport
        {
            get { return _oListadoTiposReport; }
        }
        /// <summary>
        /// Database name that ReportTemplatesComunicados passes to DB.SQLDatabase when it builds
        /// the REPLAN and REPLAN_TIPO table references.
        /// </summary>
        public string _DB
        {
            get { return "COMUNES"; }
        }
        public BaseReportPath _GetReportPath()
        {
            if (_oReportPath == null)
            {
                _oReportPath = new ReportPath();
            }

            return _oReportPath;
        }
        public ReportTemplatesBase _GetReportTemplates(string tcEmpresa)
        {
            return new ReportTemplatesComunicados(_tipoTemplates, tcEmpresa, false);
        }
        public ReportTemplatesBase _GetReportTemplates(string tcEmpresa, string tcIdioma)
        {
            return new ReportTemplatesComunicados(_tipoTemplates, tcEmpresa, tcIdioma, false);
        }
        public ReportTPV _GetReportTPV(int tnTipo, string tcFichero, dynamic toDoc)
        {
            DataTable loDataReport;
            ReportTPV loReport = null;
            DataTrasp loDatTrasp = new DataTrasp();
            TipoDocumento loTipoDoc = new TipoDocumento();
            dynamic loDoc = toDoc;
            if (loDoc != null)
            {
                // The same dictionary goes to the data, edit and filter calls, so entries added by
                // one call are visible to the later ones.
                Dictionary<string, object> loFiltros = new Dictionary<string, object>();
                loDataReport = loDoc._Obtener_Datos_SageReports_Por_Tipo(tnTipo, loFiltros);
                if(toDoc is ISageReportsEditDataProvider)
                {
                    loDataReport = ((ISageReportsEditDataProvider)toDoc)._Modificar_Datos_SageReports(loDataReport, loFiltros);
                }

                Dictionary<string, object> loDicFilter = loDoc._Obtener_Filtros_SageReports(loFiltros);
                // The extension is appended to the name, so a tcFichero of "Carta" opens
                // "Carta.report".
                loReport = new ReportTPV(loDoc._ReportBase, $"{tcFichero}.report", loDataReport, null, loDicFilter);
                loReport._TipoDocumento = loTipoDoc;
                loDatTrasp._DocumentName = loDoc._ReportTitlePreview;
            }
            return loReport;
        }
    }



}
