using System;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Net.Mail;
using System.Windows.Forms;
using brinoria.@global;
using System.Runtime.CompilerServices;
using static brinoria.ewbase.DocumentoBase;
using System.IO.Compression;
using Sage.Zip;

namespace CallaBex.S50.Fabricacion.Negocio.Clases
{
    /// <summary>
    /// Print document for manufacturing documents; the report template comes from the template set
    /// for the current company and language, and the copy count comes from the options control.
    /// </summary>
    public class DocPrintFabricacion : DocPrintDocument
    {
        private brinoria.interficies.ITipoReport _oTipoReport;
        private CallaBex.S50.Fabricacion.Visual.UserControls.DocumentSelectorFabricacion _oUserControlAdicional;
        private ReportTemplatesFabricacion _oTemplates;
        private bool _lLotes = false;
        private bool _lSeries = false;

        public override bool _ShowEditMode
        {
            get
            {
                // The editor is never offered for these documents, whatever the base class would
                // allow.
                return (false);                 // Nunca vamos a querer mostrar el editor...
            }
        }

        public brinoria.interficies.ITipoReport _TipoReport
        {
            get { return _oTipoReport; }
            set { _oTipoReport = value; }
        }

        public string _ReportFile
        {
            get
            {
                return _Report._ReportFile;
            }
            set
            {
                _Report._ReportFile = value;
            }
        }

        /// <summary>
        /// Modo de impresión de los lotes
        /// </summary>
        public bool _Imprimir_Lotes
        {
            get { return _lLotes; }
            set { _lLotes = value; }
        }

        /// <summary>
        /// Modo de impresión de las series
        /// </summary>
        public bool _Imprimir_Series
        {
            get { return _lSeries; }
            set { _lSeries = value; }
        }

        /// <summary>
        /// Función virtual para la obtención del nombre del documento de impresión
        /// que utilizaremos. Por defecto la obtiene de la plantilla.
        /// </summary>
        /// <returns>El nombre del documento.</returns>
        protected override string _GetReportName()
        {
            // With no report type there is no default template to look up, so an empty name is
            // returned and no report file is chosen.
            if (_oTipoReport == null)
                return ("");

            return (_GetReportNameByTemplates(_oTipoReport));
        }

        /// <summary>
        /// Obtiene el nombre del documento de impresión que utilizaremos
        /// a partir de las plantillas.
        /// </summary>
        /// <returns>El nombre del documento.</returns>
        protected string _GetReportNameByTemplates(brinoria.interficies.ITipoReport toTipo)
        {
            string lcReturn = string.Empty;

            // When no template code is set yet, the default for the report type is picked and kept
            // in _Template, so later calls use the same template.
            if (string.IsNullOrEmpty(_Template))
            {
                _Template = _ReportTemplates._GetPredet(toTipo);
                // The default lookup can return blank; the name then stays empty instead of
                // reading a template row that does not exist.
                if (!string.IsNullOrWhiteSpace(_Template))
                    lcReturn = Convert.ToString(_ReportTemplates._GetTemplate(_Template)["FICHERO"]).Trim();
            }
            else
            {
                // An explicit template code takes priority and its file is read from the same
                // template configuration.
                lcReturn = (new brinoria.ewbase.ReportTemplate(_ReportTemplates._ConfigReportTemplates) { _Codigo = _Template })._Fichero;
            }

            return (lcReturn);
        }

        private ReportTemplatesFabricacion _ReportTemplates
        {
            get
            {
                // The cached set is rebuilt when the language or the active company changes, so a
                // template from another company or language is never used.
                if (_oTemplates == null || _oTemplates._Idioma != _Idioma || (_oTemplates._Empresa != EW_GLOBAL._Empresa._Codigo))
                {
                    // With no language set, the constructor without a language is used instead of
                    // passing an empty one.
                    _oTemplates = (!string.IsNullOrEmpty(_Idioma) ? new ReportTemplatesFabricacion(EW_GLOBAL._Empresa._Codigo, _Idioma) :
                                                                    new ReportTemplatesFabricacion(EW_GLOBAL._Empresa._Codigo));
                }
                return (_oTemplates);
            }
        }

        /// <summary>
        /// Función virtual que nos permite obtener la configuración que se
        /// quiere tener en las opciones de impresión multiple. Hay que sobreescribirla
        /// cuando se usen distintos controles de opciones de impresión.
        /// </summary>
        public override void _ObtenerConfigurarionOpcionesImpresionMultiple()
        {
            base._ObtenerConfigurarionOpcionesImpresionMultiple();
            // The cast assumes the options control is still a DocumentSelectorFabricacion; the
            // setter casts the same way, so assigning another control type throws there.
            this._Numero_Copias = ((CallaBex.S50.Fabricacion.Visual.UserControls.DocumentSelectorFabricacion)_UserControlAdicional)._Copias;
        }
        public override UserControl _UserControlAdicional
        {
            get
            {
                if (_oUserControlAdicional == null)
                {
                    // The control is created on first use and receives this document, so later
                    // reads return the same instance.
                    this._oUserControlAdicional = new CallaBex.S50.Fabricacion.Visual.UserControls.DocumentSelectorFabricacion(this);
                }
                return _oUserControlAdicional;
            }
            set
            {
                _oUserControlAdicional = (Visual.UserControls.DocumentSelectorFabricacion)value;
            }
        }

        public new brinoria.reports.Report _Report
        {
            get { return (base._Report); }
        }

        /// <summary>
        /// Crea el report a utilizar, marcando que usa la indicación de copia.
        /// </summary>
        /// <returns>El report creado.</returns>
        public override brinoria.reports.Report _CrearReport()
        {
            brinoria.reports.Report lgReport = base._CrearReport();
            // Every report built here is marked to use the copy indicator.
            lgReport._UsaEsCopia = true;
            return (lgReport);
        }

        public DocPrintFabricacion(brinoria.interficies.IDocumentoImprimible toDocumentoImprimible) :
            base(toDocumentoImprimible) { }
    }
}
