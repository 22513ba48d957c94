// Written from its caller (frmAsistenteImportacion, page pgInicio, whose load and save take nothing
// from it): no file held it. It is the wizard's opening page, laid out like its import step
// (AsistenteImportacionProceso) and the portal add-on's opening page (082 AsistenteConfigInicio):
// the title, then the steps that follow, named as the wizard names them.
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.imexasi.Visual.UserControls
{
    public class AsistenteImportacionInicio : UserControl
    {
        public AsistenteImportacionInicio()
        {
            InitializeComponent();
        }

        #region Methods Visual Studio
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewlabelTitulo = new brinoria.objetos.ewlabel();
            this.ewlabelPasos = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewlabelTitulo
            // 
            this.ewlabelTitulo.AutoSize = true;
            this.ewlabelTitulo.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ewlabelTitulo.Location = new System.Drawing.Point(20, 20);
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelTitulo.TabIndex = 0;
            this.ewlabelTitulo.Text = "Asistente para la importación de asientos";
            // 
            // ewlabelPasos
            // 
            this.ewlabelPasos.Location = new System.Drawing.Point(22, 75);
            this.ewlabelPasos.Name = "ewlabelPasos";
            this.ewlabelPasos.Size = new System.Drawing.Size(704, 120);
            this.ewlabelPasos.TabIndex = 1;
            this.ewlabelPasos.Text = "• Selección ficheros\r\n• Configuración asientos\r\n• Validación de datos\r\n• Importación de datos";
            // 
            // AsistenteImportacionInicio
            // 
            this.Controls.Add(this.ewlabelPasos);
            this.Controls.Add(this.ewlabelTitulo);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Name = "AsistenteImportacionInicio";
            this.Size = new System.Drawing.Size(747, 532);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewlabelTitulo;
        private brinoria.objetos.ewlabel ewlabelPasos;
        #endregion
    }
}
