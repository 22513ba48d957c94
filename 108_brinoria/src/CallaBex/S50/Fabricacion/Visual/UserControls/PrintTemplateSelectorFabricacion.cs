/*
 * Template selector for manufacturing print reports. Both _GetReportTemplates overloads build a
 * ReportTemplatesFabricacion for the given company, and the second also for a language. Each
 * passes false as the last argument.
 */
using CallaBex.S50.Fabricacion.Negocio.Clases;
using brinoria.@global;

namespace CallaBex.S50.Fabricacion.Visual.UserControls
{
    public partial class PrintTemplateSelectorFabricacion : brinoria.ewbase.UserControls.PrintTemplateSelectorBase
    {
        /// <summary>
        /// tipoTemplate only stores this value; nothing in this class reads it.
        /// </summary>
        private ConfigReportTemplateFabricacion.TipoTemplates _tipoTemplate;

        public ConfigReportTemplateFabricacion.TipoTemplates tipoTemplate {
            get { return _tipoTemplate; }
            set { _tipoTemplate = value; }
        }

        public PrintTemplateSelectorFabricacion()
        {
            InitializeComponent();
        }

        public override brinoria.ewbase.ReportTemplatesBase _GetReportTemplates(string tcCodigoEmpresa)
        {
            return new CallaBex.S50.Fabricacion.Negocio.Clases.ReportTemplatesFabricacion(tcCodigoEmpresa, false);
        }

        public override brinoria.ewbase.ReportTemplatesBase _GetReportTemplates(string tcCodigoEmpresa, string tcCodigoIdioma)
        {
            return new CallaBex.S50.Fabricacion.Negocio.Clases.ReportTemplatesFabricacion(tcCodigoEmpresa, tcCodigoIdioma, false);
        }

    }
}
