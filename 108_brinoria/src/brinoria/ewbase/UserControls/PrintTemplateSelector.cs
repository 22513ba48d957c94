/*
 * A print template selector that specialises PrintTemplateSelectorBase by supplying
 * ReportTemplates objects built from a company code and, optionally, a language code. Its designer
 * lays out a language combo and a template selector, each with a label. It wires txtIdioma's
 * _Codigo_Cambiado and the Load event to txtIdioma__Codigo_Cambiado and
 * PrintTemplateSelector_Load.
 */
using System.Windows.Forms;

using brinoria.interficies;


namespace brinoria.ewbase.UserControls
{
    public partial class PrintTemplateSelector : PrintTemplateSelectorBase
    {
        #region "Funciones y métodos públicos"

        #endregion "Funciones y métodos públicos"

        #region "Constructores"

        #endregion "Constructores"

        #region "Funciones y métodos privados"
        /// <summary>
        /// Both overloads pass false as the last constructor argument. This one passes no language
        /// code.
        /// </summary>
        public override ReportTemplatesBase _GetReportTemplates(string tcCodigoEmpresa)
        {
            return new ReportTemplates(tcCodigoEmpresa, false);
        }

        public override ReportTemplatesBase _GetReportTemplates(string tcCodigoEmpresa, string tcCodigoIdioma)
        {
            return new ReportTemplates(tcCodigoEmpresa, tcCodigoIdioma, false);
        }


        #endregion "Funciones y métodos privados"

        #region "Funciones y métodos privados heredados"

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion "Funciones y métodos privados heredados"

        #region Componentes diseñador

        private System.ComponentModel.IContainer components;
        private brinoria.txtbox.UserControls.txtIdioma txtIdioma;
        private txtReportSelector txtReportSelector1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewToolTip ewToolTip1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintTemplateSelector));
            txtIdioma = new brinoria.txtbox.UserControls.txtIdioma();
            txtReportSelector1 = new txtReportSelector();
            ewlabel1 = new brinoria.objetos.ewlabel();
            ewlabel2 = new brinoria.objetos.ewlabel();
            ewToolTip1 = new brinoria.objetos.ewToolTip();
            this.SuspendLayout();
            // 
            // txtIdioma
            // 
            txtIdioma._Alto_Despleg_Combo = 106;
            txtIdioma._Ancho_Despleg_Combo = 197;
            txtIdioma._AnchoCombo = 0;
            txtIdioma._Autoload_Mante_FirstValue = false;
            txtIdioma._Browser_Condicion = "empresa = ''";
            txtIdioma._CaracterAncho = ' ';
            txtIdioma._Consultar_Usuario_Seleccion_Multiple = true;
            txtIdioma._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtIdioma._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtIdioma._ListaTodosCodigos");
            txtIdioma._Mostrar_Mensaje = true;
            txtIdioma._Tipo_Visual = txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            txtIdioma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            txtIdioma.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtIdioma.Location = new System.Drawing.Point(7, 22);
            txtIdioma.Margin = new System.Windows.Forms.Padding(2);
            txtIdioma.Name = "txtIdioma";
            txtIdioma.Size = new System.Drawing.Size(238, 25);
            txtIdioma.TabIndex = 0;
            txtIdioma._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(txtIdioma__Codigo_Cambiado);
            // 
            // txtReportSelector1
            // 
            txtReportSelector1._Codigo = "";
            txtReportSelector1._MostrarMante = true;
            txtReportSelector1._ValorVacio = false;
            txtReportSelector1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            txtReportSelector1.AutoSize = true;
            txtReportSelector1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtReportSelector1.Location = new System.Drawing.Point(7, 73);
            txtReportSelector1.Margin = new System.Windows.Forms.Padding(0);
            txtReportSelector1.Name = "txtReportSelector1";
            txtReportSelector1.Size = new System.Drawing.Size(253, 26);
            txtReportSelector1.TabIndex = 1;
            // 
            // ewlabel1
            // 
            ewlabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel1.Location = new System.Drawing.Point(7, 0);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(51, 17);
            ewlabel1.TabIndex = 2;
            ewlabel1.Text = "Idioma:";
            // 
            // ewlabel2
            // 
            ewlabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            ewlabel2.AutoSize = true;
            ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel2.Location = new System.Drawing.Point(7, 51);
            ewlabel2.Name = "ewlabel2";
            ewlabel2.Size = new System.Drawing.Size(55, 17);
            ewlabel2.TabIndex = 3;
            ewlabel2.Text = "Plantilla:";
            // 
            // ewToolTip1
            // 
            ewToolTip1.AutoPopDelay = 50000;
            ewToolTip1.InitialDelay = 500;
            ewToolTip1.ReshowDelay = 100;
            // 
            // PrintTemplateSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(ewlabel2);
            this.Controls.Add(ewlabel1);
            this.Controls.Add(txtReportSelector1);
            this.Controls.Add(txtIdioma);
            this.Name = "PrintTemplateSelector";
            this.Size = new System.Drawing.Size(263, 106);
            this.Load += new System.EventHandler(this.PrintTemplateSelector_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
