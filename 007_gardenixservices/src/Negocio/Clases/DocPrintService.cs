/*
 * Prints and previews service documents, picking the report file from templates that depend on the
 * company and the language. The report type comes from the configured list, either by code through
 * _SetTipoReport or, in the _TipoReport getter, by falling back to the first entry. _GetReportName
 * resolves a default or explicit template to its file. The selector control is built on first use
 * and takes the customer's language, which the template cache compares against before it is
 * reused. After a print to printer the Services document is told it was printed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.reports;
using static brinoria.ewbase.DocumentoBase;
using brinoria.global;
using brinoria.db;
using gardenix.services.Negocio.Mantes;
using gardenix.services.Negocio.Documentos;
using gardenix.services.Visual.UserControls;
using brinoria.docventatpv;
using brinoria.ewbase;

namespace gardenix.services.Negocio.Clases
{
    public class DocPrintService : DocPrintDocument
    {
        public enum TipoImpresion { Normal = 0, Etiquetas = 1 }
        private ITipoReport _oTipoReport;
        private TipoImpresion _oTipoImpresion;
        private ReportTemplatesServicios _oTemplates;
        public TipoImpresion _TipoImpresion {
            get { return _oTipoImpresion; }
            set { _oTipoImpresion = value; }
        }

        public override bool _Print()
        {
            // Obtener_accion is checked only after the base print succeeds, so _Printed runs only
            // for a print to printer and not for other actions. The method returns true whatever
            // the outcome.
            if (base._Print() && Obtener_accion() == Report.ReportAction.prn)
            {
                ((Services)_Documento)._Printed();
            }
            return true;
        }

        public override bool _ShowEditMode
        {
            get
            {
                return false;
            }
        }

        public void _SetTipoReport(int tnTipo)
        {
            // FirstOrDefault leaves the field null when no configured type has this code. The
            // _TipoReport getter then falls back to the first type, while _GetReportName returns
            // an empty name.
            _oTipoReport = _oConfig._ListadoTiposReport.Where(f => f._Codigo == tnTipo).FirstOrDefault();
        }
        public ITipoReport _TipoReport
        {
            get
            {
                if (_oTipoReport == null)
                {
                    // First throws if the configured list is empty.
                    _oTipoReport = _oConfig._ListadoTiposReport.First();
                }
                return _oTipoReport;
            }
            set
            {
                _oTipoReport = value;
            }
        }

        public string _ReportFile {
            set {
                _Report._ReportFile = value;
            }
        }

        private ReportTemplatesServicios _ReportTemplates
        {
            get
            {
                // The cache is rebuilt when it is missing or when its language or company no
                // longer matches. A language set later in _UserControlAdicional therefore takes
                // effect on the next access, and an empty language uses the company-only
                // constructor.
                if (_oTemplates == null || _oTemplates._Idioma != this._Idioma || _oTemplates._Empresa != EW_GLOBAL._Empresa._Codigo)
                    this._oTemplates = string.IsNullOrEmpty(_Idioma) ? new ReportTemplatesServicios(EW_GLOBAL._Empresa._Codigo) : new ReportTemplatesServicios(EW_GLOBAL._Empresa._Codigo, _Idioma);
                return _oTemplates;
            }
        }

        protected override string _GetReportName()
        {
            // This reads the field, not _TipoReport, so no fallback type applies here.
            if (_oTipoReport == null)
            {
                return "";
            }
            return _GetReportNameByTemplates(_oTipoReport);
        }

        public override void _ConfigureSendMail(SendMail sendmail)
        {
            // A blank subject leaves whatever subject sendmail already holds.
            if(!String.IsNullOrWhiteSpace(_EmailSubject))
            {
                sendmail._Subject = _EmailSubject;
            }
        } 

        protected string _GetReportNameByTemplates(ITipoReport toTipo)
        {
            string report = string.Empty;

            // The default code found here is stored in _Template, so later calls take the else
            // branch and read the file through a ReportTemplate instead of the FICHERO column.
            if (string.IsNullOrEmpty(_Template))
            {
                //Obtenemos el predeterminado.
                _Template = _ReportTemplates._GetPredet(toTipo);

                if (!string.IsNullOrWhiteSpace(_Template))
                {
                    report = Convert.ToString(_ReportTemplates._GetTemplate(_Template)["FICHERO"]); 
                }
            }
            else
            {
                ReportTemplate oTemplate = new ReportTemplate(_ReportTemplates._ConfigReportTemplates);
                oTemplate._Codigo = _Template;
                report = oTemplate._Fichero;
            }
            return report;
        }

        ConfigReportTemplateServicios _oConfig = new ConfigReportTemplateServicios();
        public string _EmailSubject = "";

        public string _GetNombreDocumento()
        {
            if (_Documento != null)
            {
                return _Documento._ReportTitlePreview ;
            }
            return string.Empty;

        }

        public override System.Windows.Forms.UserControl _UserControlAdicional {
            get {
                if (_oUserControlAdicional == null) {
                    Cliente oCliente = new Cliente(((Services)_Documento)._Cliente);
                    // The language is set before the selector is built, so template lookups use
                    // the customer's language. _Documento must be a Services instance or the cast
                    // throws.
                    _Idioma = oCliente._Idioma;
                    _oUserControlAdicional = new DocumentSelectorService(this);
                    ((DocumentSelectorService)_oUserControlAdicional)._TipoImpresion = this._TipoImpresion;
                    ((DocumentSelectorService)_oUserControlAdicional)._TipoServicio = new TipoServicio(((Services)_Documento)._TipoServicio);
                }

                return _oUserControlAdicional; 
            }
            // Any control that is not a DocumentSelectorService makes this cast throw
            // InvalidCastException.
            set { _oUserControlAdicional = (DocumentSelectorService)value; }
        }

        public DocPrintService(IDocumentoImprimible toDocumentoImprimible) : base(toDocumentoImprimible) {

        }

        public Report _Report
        {
            get
            {
                return base._Report;
            }
        }
    }
}
