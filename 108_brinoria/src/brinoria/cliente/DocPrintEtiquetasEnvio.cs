/*
 * Prints shipping labels for an EtiquetasEnvio document, either through the VFP function
 * Imprimir_Etiquetas_Envio_Net or through a report built here from the Envio template. The
 * constructor sets the print type to Etiquetas, so the inherited _GetReportName resolves the Envio
 * template rather than the delivery-sheet one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.enumerations;
using brinoria.netvfp;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.cliente
{
    public class DocPrintEtiquetasEnvio : DocPrintEtiquetasEnvioBase
    {
        /// <summary>
        /// Casts the document to EtiquetasEnvio, so any other document type throws
        /// InvalidCastException. The third argument is "D" only when _EsUnDeposito is true, and an
        /// empty string otherwise.
        /// </summary>
        protected override bool _PrintVFP()
        {
            EtiquetasEnvio _EtiquetaEnvio = (EtiquetasEnvio)_Documento;
            var _param = new object[] { _EtiquetaEnvio._Codigo, _Printer, _EtiquetaEnvio._EsUnDeposito == true ? "D" : "" };
            NETVFP._Ejecutar_Funcion_VFP("Imprimir_Etiquetas_Envio_Net", _param);
            return true;
        }

        public override Report _CrearReport()
        {
            DataTable dtReport = new DataTable();
            Report _objReport = null;
            string _TableName = "";
            List<FilterReportBase> FilterList = new List<FilterReportBase>();
            _TableName = _GetReportName();

            // The file name is the template file name in lower case plus ".report"; for example, a
            // template file "Envio01" gives "envio01.report". The DataTable starts empty, and the
            // data is attached later from the document.
            _objReport =
                new Report(string.Format("{0}.report", _TableName.ToLower()), dtReport, null, Report.TipoReport.EtiquetaEnvio, false)
                    {
                        _ReportTitle = _Documento._ReportBase,
                        _Name = _Documento._Nombre,
                        _TableName = _TableName,
                        _PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))
                    };
            ((ReportEtiquetaPath)_objReport._Path)._TipoEtiqueta = "envioeti";

            if (_Documento != null)
            {
                Dictionary<string, object> ToDiccionario = new Dictionary<string, object>();
                // Filters and data share one dictionary, so the copy count added by the override
                // reaches both _GetFilters and _Obtener_Datos_SageReports.
                this._Configurar_obtencion_filtros(ref ToDiccionario);
                _GetFilters(_Documento, ToDiccionario, ref FilterList);
                _objReport._ReportData = _Documento._Obtener_Datos_SageReports(ToDiccionario);
            }

            _objReport._Filtros = FilterList;
            return _objReport;
        }

        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
        {
            // The copy count goes in before the base entries. Dictionary.Add throws on a duplicate
            // key, so the base must not add "wn_NCopia" as well.
            toDiccionario.Add("wn_NCopia", this._Numero_Copias);
            base._Configurar_obtencion_filtros(ref toDiccionario);
        }

        public DocPrintEtiquetasEnvio()
            : base()
        {
            _TipoImpresion = EtiquetasEnvio.TipoImpresion.Etiquetas;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the print type is already Etiquetas when
        /// the document is attached.
        /// </summary>
        public DocPrintEtiquetasEnvio(IDocumentoImprimible toDocumento)
            : this()
        {
            this._Documento = toDocumento;
        }

    }
}
