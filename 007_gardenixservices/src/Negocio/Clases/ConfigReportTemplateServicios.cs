/*
 * Supplies the SERVICES module's report configuration: its two report types, its database name,
 * its template objects and its report path. The main work is in _GetReportTPV. It gets the print
 * data and query filters from a Services object and lets the printed document change that data. It
 * then builds a custom report from the given file name and attaches a transfer object with
 * connection, additional-field and global-variable settings.
 */
using System;
using System.Collections.Generic;
using System.Data;

using brinoria.reports;
using brinoria.ewbase;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase.Clases;
using brinoria.@global;

using CallaBex.S50.Addons;
using gardenix.services.Negocio.Documentos;

namespace gardenix.services.Negocio.Clases
{
    public class ConfigReportTemplateServicios: IConfigReportTemplates
    {
        /// <summary>
        /// Built on the first get of _ListadoTiposReport and cached, so every later get returns the
        /// same two-entry list with ids 1 and 2.
        /// </summary>
        private List<ITipoReport> _oListadoTiposReport = null;
        public List<ITipoReport> _ListadoTiposReport
        {
            get
            {
                if(_oListadoTiposReport == null)
                {
                    _oListadoTiposReport = new List<ITipoReport>();

                    _oListadoTiposReport.Add(new TipoReport(1, "Interno", "SERVINT"));
                    _oListadoTiposReport.Add(new TipoReport(2, "Externo", "SERVEXT"));
                }

                return _oListadoTiposReport;
            }
        }

        public string _DB
        {
            get
            {
                // This name is also passed to DB.SQLDatabase in _GetReportTPV to locate the
                // MCAMPOS table.
                return "SERVICES";
            }
        }

        public ReportTemplatesBase _GetReportTemplates(string tcEmpresa)
        {
            
            return new ReportTemplatesServicios(tcEmpresa, false);
        }

        public ReportTemplatesBase _GetReportTemplates(string tcEmpresa, string tcIdioma)
        {
            return new ReportTemplatesServicios(tcEmpresa, tcIdioma, false);
        }

        public BaseReportPath _GetReportPath()
        {
            var r = new ReportModuloPath();
            r._PathServer = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor"));
            r._Modulo = "SERVICES";
            return r;
        }

        public ReportTPV _GetReportTPV(int tnTipo, string tcFichero, object toDoc)
        {
            bool _createReport = true;

            DataTable _dtReport = null;
            ReportTPV _Report = null;
            DataTrasp _dsTrasp = new DataTrasp();
            TipoDocumento _TipoDoc = new TipoDocumento();

            // Declared dynamic, so members such as _DocPrint and _Obtener_Datos_SageReports are
            // bound at runtime.
            dynamic _Services = new Services();

            DocPrintService _DocPrint = _Services._DocPrint;
            _DocPrint._SetTipoReport(tnTipo);

            if (_Services != null)
            {
                var dic = new Dictionary<string, object>();
                // The same dictionary instance goes to the data fetch, the optional edit provider
                // and the filter fetch.
                _dtReport = _Services._Obtener_Datos_SageReports(dic);

                // A document that implements ISageReportsEditDataProvider can replace the fetched
                // table before the report is built.
                if (toDoc is ISageReportsEditDataProvider)
                    _dtReport = ((ISageReportsEditDataProvider)toDoc)._Modificar_Datos_SageReports(_dtReport, dic);

                //Carga filtros para el where del Query
                Dictionary<string, object> _dtFiltros = _Services._Obtener_Filtros_SageReports(dic);

                _Report = new ReportTPV(_Services._ReportBase, string.Format("{0}.report", tcFichero), _dtReport, null, _dtFiltros);
                // _Path is replaced here, so the file name is set again on the new path object;
                // for example, "Albaran" becomes "Albaran.report".
                _Report._Path = _GetReportPath();
                _Report._TipoReport = ReportTPV.TipoReport.InformePersonalizado;

                _Report._Path._ReportFile = string.Format("{0}.report", tcFichero);
                _Report._TipoDocumento = _TipoDoc;
                _dsTrasp._DocumentName = _Services._ReportTitlePreview;
                DataTrasp.Config _Config = new DataTrasp.Config(_TipoDoc,
                                    EW_GLOBAL._Empresa._CamposAdicionalesDocumentos && _createReport
                                   );
                // The connection string is passed as Base64 of its bytes in the system default
                // encoding.
                _Config._ConnectionString = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(brinoria.db.DB.Conexion));
                _Config._Comunes = DB.DbComunes;
                _Config._TablaCamposAdicionales = DB.SQLDatabase(_DB, "MCAMPOS");

                // Addons receive the config before it is attached to the transfer object.
                AddonsController.Instance.Commands.ReportTemplatesAddDataBase(_Config);

                _dsTrasp._DataTraspConfig = _Config;
                _dsTrasp._GlobalVar = EW_GLOBAL._GetAllVariable();
                _Report._DataTrasp = _dsTrasp;
            }
            return _Report;
        }
    }
}
