using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.reports;
using brinoria.docsven;
using brinoria.botones;
using brinoria.ewbase.UserControls;
using brinoria.interficies;


namespace gardenix.services.Visual.UserControls
{
    public class PrintTemplateSelectorServicios : PrintTemplateSelectorBase
    {

        private System.ComponentModel.IContainer components;

        public PrintTemplateSelectorServicios()
        {

            InitializeComponent();
        }

        /// <summary>
        /// Devuelve el objeto Report Templates Base
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <returns></returns>
        public override ReportTemplatesBase _GetReportTemplates(string tcCodigoEmpresa)
        {
            return new Negocio.Clases.ReportTemplatesServicios(tcCodigoEmpresa, false);
        }

        /// <summary>
        /// Devuelve el objeto Report Templates Base
        /// </summary>
        /// <param name="tcCodigoEmpresa"></param>
        /// <param name="tcCodigoIdioma"></param>
        /// <returns></returns>
        public override ReportTemplatesBase _GetReportTemplates(string tcCodigoEmpresa, string tcCodigoIdioma)
        {
            return new Negocio.Clases.ReportTemplatesServicios(tcCodigoEmpresa, tcCodigoIdioma, false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
