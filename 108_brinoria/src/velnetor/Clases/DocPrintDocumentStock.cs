/*
 * Builds a stock report for a printable document and prints it. The Report is created from the
 * report file name, takes its titles and name from the document, and gets its server path and the
 * _Empresa, _Usuario and _Caja path values from global variables. Its data is then loaded through
 * the document using filters prepared by _Configurar_obtencion_filtros and _GetFilters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.reports;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;

namespace velnetor.Clases
{
    public class DocPrintDocumentStock : DocPrint
    {
        public DocPrintDocumentStock(IDocumentoImprimible loDocumentoImprimible)
        {
            _Documento = loDocumentoImprimible;
        }

        public override Report _CrearReport()
        {
            DataTable lDtReportData = new DataTable();

            Report loReport = null;
            List<FilterReportBase> llisFiltros = new List<FilterReportBase>();            
            
            // The report starts on an empty DataTable, which is replaced only when a document is
            // present.
            loReport = new Report(_GetReportFileName(), lDtReportData);

            if (_Documento != null)
            {
                // The chained assignment gives _TableName and _ReportTitle the same preview title.
                loReport._TableName = loReport._ReportTitle = _Documento._ReportTitlePreview;
                loReport._ReportTitlePreview = _Documento._ReportTitlePreview;
                loReport._Name = _Documento._Nombre;
            }
            loReport._FieldNameOnAutosizeForze = "descripcion";//Forzamos que se adapte a este campo cuando el informe se se salga sin estar en autofit
            // The casts below require _Path to be a ReportPath; an object of any other type would
            // throw InvalidCastException.
            loReport._PathServer = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniservidor"));
            ((ReportPath) loReport._Path)._Empresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            ((ReportPath) loReport._Path)._Usuario = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_usuario"));
            ((ReportPath) loReport._Path)._Caja = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv"));

            // With no document the report keeps its empty table and gets an empty filter list, and
            // the title lines above are skipped.
            if (_Documento != null)
            {
                Dictionary<string,object> llFiltrosObtencion = new Dictionary<string,object>();

                // The dictionary is filled first because both _GetFilters and
                // _Obtener_Datos_SageReports read it.
                _Configurar_obtencion_filtros(ref llFiltrosObtencion);

                _GetFilters(_Documento, llFiltrosObtencion, ref llisFiltros);

                loReport._ReportData = _Documento._Obtener_Datos_SageReports(llFiltrosObtencion);

                loReport._WorksWithDivisa = _DivisaActiva;
            }

            // Assigned in both cases; without a document it is the empty list created at the
            // start.
            loReport._Filtros = llisFiltros;

            return loReport;
        }

        /// <summary>
        /// Printing always goes through _PrintNET.
        /// </summary>
        public override bool _Print()
        {
            return _PrintNET();
        }
    }
}
