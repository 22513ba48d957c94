/*
 * Builds the list of report types and the report objects used to print documents from templates.
 * The type list is filled from the TiposReport enum the first time it is read, and then kept.
 * _GetReportTPV turns a numeric report type into a document object and asks it for data and
 * filters. If the caller's document implements ISageReportsEditDataProvider, it may then change
 * that data. Everything is wrapped in a ReportTPV carrying a DataTrasp configuration. The report
 * path is also created once and kept, while the template getters build a new ReportTemplates on
 * every call.
 */
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.reports;
using brinoria.objetos;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Addons;

namespace brinoria.ewbase
{
    public class ConfigReportTemplates : brinoria.interficies.IConfigReportTemplates
    {
        /// <summary>
        /// Created by the first _GetReportPath call and returned unchanged after that.
        /// </summary>
        ReportPath _oReportPath;
        /// <summary>
        /// Backing field for _ListadoTiposReport; it stays null until the property is first read.
        /// </summary>
        System.Collections.Generic.List<brinoria.interficies.ITipoReport> _oListadoTiposReport;
        public System.Collections.Generic.List<brinoria.interficies.ITipoReport> _ListadoTiposReport
        {
            get
            {
                // The list is built only once, so every later read returns the same instance, and
                // changes callers make to it remain.
                if (_oListadoTiposReport == null)
                {
                    _oListadoTiposReport = new System.Collections.Generic.List<brinoria.interficies.ITipoReport>();
                    // Each enum member gives one entry; the foreach casts each value to int.
                    foreach (int iTipoReport in System.Enum.GetValues(typeof(TiposReport)))
                    {
                        // Parsing the number's text turns the int back into the enum member; the
                        // member name in upper case becomes the entry's code.
                        TiposReport oTipoReport = ((TiposReport)System.Enum.Parse(typeof(TiposReport), System.Convert.ToString(iTipoReport)));
                        // _CrearRegistroDefecto is false only for the member whose value is 0;
                        // every other member gets true.
                        TipoReport oReport = new TipoReport(iTipoReport, oTipoReport.__GetDescription(), oTipoReport.ToString().ToUpper().Trim()) { _CrearRegistroDefecto = oTipoReport != 0 };
                        _oListadoTiposReport.Add(oReport);
                    }
                    // A second sales invoice entry is added after the enum loop. It reuses the
                    // Factuven number, so the list holds two entries with that type, told
                    // apart by their code.
                    TipoReport oReport2 = new TipoReport((int)TiposReport.Factuven, "Factura de venta 2", "FACTUVEN2");
                    oReport2._CrearRegistroDefecto = true;
                    _oListadoTiposReport.Add(oReport2);
                }
                return _oListadoTiposReport;
            }
        }

        /// <summary>
        /// tnTipo picks the document class, and ".report" is appended to tcFichero to form the
        /// template file name. Returns null when tnTipo matches no case.
        /// </summary>
        public brinoria.ewbase.Clases.ReportTPV _GetReportTPV(int tnTipo, string tcFichero, object toDoc)
        {
            // Starts true and is cleared for Factuven, Factucom, Envio and Hoja_rep. Further down,
            // it decides together with the company setting whether additional document fields are
            // enabled.
            var bTipoDocumentoEsFactura = true;
            System.Data.DataTable oDatos;
            brinoria.ewbase.Clases.ReportTPV oReport = null;
            brinoria.reports.DataTrasp oDataTrasp = new brinoria.reports.DataTrasp();
            brinoria.reports.TipoDocumento oTipoDoc = new brinoria.reports.TipoDocumento();
            dynamic oDoc = null;
            // When false, filters are never requested and the report is built with null filters.
            bool bCrearRALStandard = true;
            // Stays 0 except for Envio, which switches it to Etiqueta.
            brinoria.reports.Report.TipoReport TipoReport = 0;
            string sTipoReport = "";

            // Cleared for the two label cases, so their configuration never receives the
            // document's non-visible fields.
            bool bCrearDataTrasp = true;

            // Any value not listed leaves oDoc null, which skips all building below.
            switch (tnTipo)
            {
                case (int)TiposReport.Pediven:
                    oDoc = new brinoria.docsven.obveVanPED();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Pediven);
                    break;
                case (int)TiposReport.Albaven:
                    oDoc = new brinoria.docventatpv.obveVanTPV();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Albaven);
                    break;
                case (int)TiposReport.Ticket:
                    oDoc = new brinoria.docventatpv.obveVanTPV();
                    // Ticket uses the same class as Albaven and is told apart by the document type
                    // set on its header.
                    oDoc._Cabecera._Tipo_Doc = System.Convert.ToInt32(brinoria.docsven.eTipoDocumento.Ticket);
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Ticket);
                    break;
                case (int)TiposReport.Factuven:
                    oDoc = new brinoria.docsven.obveVanFRA();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Factuven);
                    bTipoDocumentoEsFactura = false;
                    break;
                case (int)TiposReport.Depoven:
                    oDoc = new brinoria.docsven.obveVanDEPOSITO();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Depoven);
                    break;
                case (int)TiposReport.Presuven:
                    oDoc = new brinoria.docsven.obveVanPRESUP();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Presuven);
                    break;
                case (int)TiposReport.Depocom:
                    oDoc = new brinoria.docscompra.ewDocCompraDEPOSITO();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Depocom);
                    break;
                case (int)TiposReport.Pedicom:
                    oDoc = new brinoria.docscompra.ewDocCompraPEDIDO();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Pedicom);
                    break;
                case (int)TiposReport.Precom:
                    oDoc = new brinoria.docscompra.ewDocCompraPROPUESTA();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Precom);
                    break;
                case (int)TiposReport.Albacom:
                    oDoc = new brinoria.docscompra.ewDocCompraALBARAN();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Albacom);
                    break;
                case (int)TiposReport.Factucom:
                    oDoc = new brinoria.docscompra.ewDocCompraFACTURA();
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Factucom);
                    bTipoDocumentoEsFactura = false;
                    break;
                case (int)TiposReport.Envio:
                    // Envio and Hoja_rep share one class and differ in print mode. Only Envio is
                    // treated as a label report with type "envioeti".
                    oDoc = new brinoria.cliente.EtiquetasEnvio() { _TipoImpresion = brinoria.cliente.EtiquetasEnvio.TipoImpresion.Etiquetas };
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Envio);
                    sTipoReport = "envioeti";
                    bTipoDocumentoEsFactura = false;
                    bCrearRALStandard = false;
                    TipoReport = brinoria.reports.Report.TipoReport.Etiqueta;
                    bCrearDataTrasp = false;
                    break;
                case (int)TiposReport.Hoja_rep:
                    oDoc = new brinoria.cliente.EtiquetasEnvio() { _TipoImpresion = brinoria.cliente.EtiquetasEnvio.TipoImpresion.HojaReparto };
                    oTipoDoc = new brinoria.reports.TipoDocumento(brinoria.reports.TipoDocumento.eTipoDocumento.Hoja_rep);
                    bTipoDocumentoEsFactura = false;
                    bCrearRALStandard = false;
                    bCrearDataTrasp = false;
                    break;
            }
            if ((oDoc != null))
            {
                // One context dictionary is passed, in order, to the data call, the optional edit
                // call and the filter call, so later calls see what earlier ones put in it.
                System.Collections.Generic.Dictionary<string, object> oDicionarioContextoImpresion = new System.Collections.Generic.Dictionary<string, object>();
                oDatos = oDoc._Obtener_Datos_SageReports(oDicionarioContextoImpresion);
                if (toDoc is brinoria.interficies.ISageReportsEditDataProvider)
                    oDatos = ((brinoria.interficies.ISageReportsEditDataProvider)toDoc)._Modificar_Datos_SageReports(oDatos, oDicionarioContextoImpresion);

                System.Collections.Generic.Dictionary<string, object> oFiltros = null;
                if (bCrearRALStandard)
                {
                    oFiltros = oDoc._Obtener_Filtros_SageReports(oDicionarioContextoImpresion);
                }

                // For example, tcFichero "factura" gives the file name "factura.report". The
                // report kind chosen above goes in as the last argument.
                oReport = new brinoria.ewbase.Clases.ReportTPV(oDoc._ReportBase, tcFichero + ".report", oDatos, null, oFiltros, TipoReport);
                oReport._TipoDocumento = oTipoDoc;
                oDataTrasp._DocumentName = oDoc._ReportTitlePreview;
                // Additional fields are enabled only when both the company flag and
                // bTipoDocumentoEsFactura are true. Since that flag was cleared for Factuven and
                // Factucom, neither invoice type ever enables them.
                brinoria.reports.DataTrasp.Config oConfigTrasp = new brinoria.reports.DataTrasp.Config(oTipoDoc, EW_GLOBAL._Empresa._CamposAdicionalesDocumentos && bTipoDocumentoEsFactura);
                // The connection string is stored Base64-encoded, using the system default text
                // encoding.
                oConfigTrasp._ConnectionString = System.Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(brinoria.db.DB.Conexion));
                oConfigTrasp._Comunes = brinoria.db.DB.DbComunes;
                oConfigTrasp._TablaCamposAdicionales = brinoria.db.DB.SQLDatabase("GESTION", "MCAMPOS");

                // For labels, the report path is cast through object to ReportEtiquetaPath, so a
                // different path type throws InvalidCastException here.
                if (TipoReport == brinoria.reports.Report.TipoReport.Etiqueta)
                {
                    ((brinoria.reports.ReportEtiquetaPath)(object)oReport._Path)._TipoEtiqueta = sTipoReport;
                }
                else if (bCrearDataTrasp)
                {
                    oConfigTrasp._ReportNonVisibleFields = oDoc._ReportNonVisibleFields;
                }

                // The addon controller receives the finished configuration before it is attached
                // to oDataTrasp.
                AddonsController.Instance.Commands.ReportTemplatesAddDataBase(oConfigTrasp);

                oDataTrasp._DataTraspConfig = oConfigTrasp;
                // All global variables are attached anew on each call.
                oDataTrasp._GlobalVar = EW_GLOBAL._GetAllVariable();
                oReport._DataTrasp = oDataTrasp;
            }
            return oReport;
        }
        /// <summary>
        /// Creates a ReportPath on the first call and returns that same object afterwards.
        /// </summary>
        public brinoria.reports.BaseReportPath _GetReportPath()
        {
            if (_oReportPath == null)
            {
                _oReportPath = new brinoria.reports.ReportPath();
            }

            return _oReportPath;
        }

        public string _DB
        {
            // A fixed database name, independent of any company.
            get { return "COMUNES"; }
        }

        public brinoria.ewbase.ReportTemplatesBase _GetReportTemplates(string tcEmpresa)
        {
            // Builds a new ReportTemplates for the given company on each call, passing false as
            // the last argument.
            return new brinoria.ewbase.ReportTemplates(tcEmpresa, false);
        }

        public brinoria.ewbase.ReportTemplatesBase _GetReportTemplates(string tcEmpresa, string tcIdioma)
        {
            // Same as the overload above, with a language added.
            return new brinoria.ewbase.ReportTemplates(tcEmpresa, tcIdioma, false);
        }


    }
}
