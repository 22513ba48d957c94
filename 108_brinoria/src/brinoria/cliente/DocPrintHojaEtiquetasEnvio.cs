/*
 * Prints a delivery sheet (HojaReparto) for an EtiquetasEnvio document, either through the VFP
 * function Imprimir_Hoja_Reparto_Net or through a report built from the Hoja_rep template. Its
 * report differs from the label report in two ways: it uses report type HojaReparto, and it copies
 * the wc_empresa, wc_usuario and wc_cajatpv global values onto the report path.
 */
using System;
using System.Collections.Generic;
using brinoria.reports;
using brinoria.enumerations;
using System.Data;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.netvfp;
using Microsoft.VisualBasic;
using brinoria.ewbase;
using brinoria.formul.Forms;
using System.Diagnostics.Eventing.Reader;
using System.Diagnostics.Eventing;
using brinoria.interficies;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Web;

namespace brinoria.cliente
{
    public class DocPrintHojaEtiquetasEnvio : DocPrintEtiquetasEnvioBase
    {
        public override Report _CrearReport()
        {
            DataTable dtReport = new DataTable();
            Report _objReport = null;
            string _TableName = "";
            List<FilterReportBase> FilterList = new List<FilterReportBase>();
            _TableName = _GetReportName();

            // The name is the lower-case template file name plus ".report"; an empty template name
            // gives just ".report".
            _objReport = new Report(_TableName.ToLower() + ".report", dtReport, null, Report.TipoReport.HojaReparto, false)
            {
                _ReportTitle = _Documento._ReportBase,
                _Name = _Documento._Nombre,
                _TableName = _TableName,
                _PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"))
            };
            ((ReportPath)_objReport._Path)._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            ((ReportPath)_objReport._Path)._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            ((ReportPath)_objReport._Path)._Caja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));


            if (_Documento != null)
            {
                Dictionary<string, object> ToDiccionario = new Dictionary<string, object>();
                // The same dictionary feeds both the filters and the data, so the copy count
                // reaches both.
                this._Configurar_obtencion_filtros(ref ToDiccionario);
                _GetFilters(_Documento, ToDiccionario, ref FilterList);
                _objReport._ReportData = _Documento._Obtener_Datos_SageReports(ToDiccionario);
            }

            _objReport._Filtros = FilterList;
            return _objReport;
        }


        protected override bool _PrintVFP()
        {
            // A document that is not an EtiquetasEnvio throws InvalidCastException. "D" is passed
            // only when _EsUnDeposito is true.
            EtiquetasEnvio _EtiquetaEnvio = (EtiquetasEnvio)this._Documento;
            object[] _param = { _EtiquetaEnvio._Codigo, _Printer, _EtiquetaEnvio._EsUnDeposito == true ? "D" : "" };
            NETVFP._Ejecutar_Funcion_VFP("Imprimir_Hoja_Reparto_Net", _param);
            return true;
        }

        protected override void _Configurar_obtencion_filtros(ref Dictionary<string, object> toDiccionario)
        {
            // Added before the base entries; Dictionary.Add throws if the base adds "wn_NCopia"
            // again.
            toDiccionario.Add("wn_NCopia", this._Numero_Copias);
            base._Configurar_obtencion_filtros(ref toDiccionario);
        }

        public DocPrintHojaEtiquetasEnvio()
            : base()
        {
            _TipoImpresion = EtiquetasEnvio.TipoImpresion.HojaReparto;
        }

        /// <summary>
        /// Chaining to this() sets HojaReparto before the document is attached. That value equals
        /// the base default, so both constructors give the same type.
        /// </summary>
        public DocPrintHojaEtiquetasEnvio(IDocumentoImprimible toDocumento)
            : this()
        {
            this._Documento = toDocumento;
        }
    }
}
