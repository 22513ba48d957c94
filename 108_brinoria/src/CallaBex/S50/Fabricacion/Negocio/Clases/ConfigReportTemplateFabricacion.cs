/*
 * Supplies the manufacturing module's report configuration: the printable report types, the shared
 * database name, a lazily created report path, template collections per company and language, and
 * the building of point-of-sale reports. The type list is built once in the constructor, and the
 * two "with parts" variants (codes 14 and 18) are added only when the global variable wl_PCostes
 * converts to true. _GetReportTPV maps the same numeric codes to a document object whose data and
 * filters feed a ReportTPV, and the caller's document may rewrite that data before the report is
 * built.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
    public class ConfigReportTemplateFabricacion : IConfigReportTemplates
    {
        public enum TipoTemplates
        {
            AlbaranProduccion,
            AlbaranTransformacion,
            PartesCostes
        }

        private ReportPath _oReportPath = null;
        private List<ITipoReport> _oListadoTiposReport = null;

        public ConfigReportTemplateFabricacion()
        {
            // Entries are added in display order, so with wl_PCostes false the list holds codes
            // 12, 17, 13, and with it true it holds 12, 14, 17, 18, 13.
            _oListadoTiposReport = new List<ITipoReport>();
            _oListadoTiposReport.Add(new TipoReport(12, "Albaranes de producción", "ALBPROD"));
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes")))
                _oListadoTiposReport.Add(new TipoReport(14, "Alb. producción con partes", "ALBPRODP"));
            _oListadoTiposReport.Add(new TipoReport(17, "Albaranes de transformación", "ALBTRANS"));
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_PCostes")))
                _oListadoTiposReport.Add(new TipoReport(18, "Alb. transformación con partes", "ALBTRANSP"));
            _oListadoTiposReport.Add(new TipoReport(13, "Partes de costes", "PARCOST"));
        }

        public List<ITipoReport> _ListadoTiposReport
        {
            get
            {
                return _oListadoTiposReport;
            }
        }

        public string _DB
        {
            // Database name that ReportTemplatesFabricacion passes to DB.SQLDatabase when it reads
            // the REPLAN and REPLAN_TIPO tables.
            get { return "COMUNES"; }
        }

        public BaseReportPath _GetReportPath()
        {
            // Created on first request and then reused, so every later call returns the same
            // ReportPath instance.
            if (this._oReportPath == null)
            {
                this._oReportPath = new ReportPath();
            }
            return _oReportPath;
        }

        public ReportTemplatesBase _GetReportTemplates(string tcEmpresa)
        {
            return new ReportTemplatesFabricacion(tcEmpresa);
        }

        public ReportTemplatesBase _GetReportTemplates(string tcEmpresa, string tcIdioma)
        {
            return new ReportTemplatesFabricacion(tcEmpresa, tcIdioma);
        }

        /// <summary>
        /// Returns null when tnTipo is not 12, 13, 14, 17 or 18, because no document is created and
        /// the block below is skipped; codes 12/14 and 17/18 share a document class and differ only
        /// in the TipoDocumento attached to the report.
        /// </summary>
        public ReportTPV _GetReportTPV(int tnTipo, string tcFichero, object toDoc)
        {
            DataTable loDatos;
            dynamic loDocumento = null;
            ReportTPV loReport = null;
            DataTrasp loDataArribaTransfer = new DataTrasp();
            TipoDocumento loTipoDocumento = new TipoDocumento();

            switch (tnTipo)
            {
                case 12:
                    loDocumento = new AlbaranProduccion();
                    loTipoDocumento = new TipoDocumento(TipoDocumento.eTipoDocumento.Albprod);
                    break;
                case 14:
                    loDocumento = new AlbaranProduccion();
                    loTipoDocumento = new TipoDocumento(TipoDocumento.eTipoDocumento.Albprodp);
                    break;
                case 17:
                    loDocumento = new AlbaranTransformacion();
                    loTipoDocumento = new TipoDocumento(TipoDocumento.eTipoDocumento.Albtrans);
                    break;
                case 18:
                    loDocumento = new AlbaranTransformacion();
                    loTipoDocumento = new TipoDocumento(TipoDocumento.eTipoDocumento.Albtransp);
                    break;
                case 13:
                    loDocumento = new PartesCostes();
                    loTipoDocumento = new TipoDocumento(TipoDocumento.eTipoDocumento.Partcost);
                    break;
            }

            if (loDocumento != null)
            {
                // The same dictionary goes to the data query, the optional data rewrite and the
                // filter query, so values one step stores in it are visible to the later steps.
                Dictionary<string, object> loParamAD = new Dictionary<string, object>();

                loDatos = loDocumento._Obtener_Datos_SageReports_Por_Tipo(tnTipo, loParamAD);

                if (toDoc is ISageReportsEditDataProvider)
                {
                    loDatos = ((ISageReportsEditDataProvider)toDoc)._Modificar_Datos_SageReports(loDatos, loParamAD);
                }

                Dictionary<string, object> filters = loDocumento._Obtener_Filtros_SageReports(loParamAD);

                // The extension is appended to the given file name, so "ALBPROD" becomes
                // "ALBPROD.report".
                loReport = new ReportTPV(loDocumento._ReportBase, string.Format("{0}.report", tcFichero), loDatos, null, filters);

                loReport._TipoDocumento = loTipoDocumento;

                loDataArribaTransfer._DocumentName = loDocumento._ReportTitlePreview;
            }

            return loReport;
        }


    }
}
