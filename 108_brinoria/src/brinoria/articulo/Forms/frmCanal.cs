/*
 * Maintenance form built on FormMante that adds no controls of its own; its constructor only runs
 * the layout code, which resizes the inherited tool strip container, detail panel and window.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace brinoria.articulo.Forms
{
    public class frmCanal : formul.Forms.FormMante
    {
        private IContainer components;

        public frmCanal()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            ewtcCodigoNombre.SuspendLayout();
            tabPageCodigoNombre.SuspendLayout();
            ewtcPaginas.SuspendLayout();
            _oToolStripContainer.SuspendLayout();
            ewPanelTituloLineaDetalles.SuspendLayout();
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // _oToolStripContainer
            // 
            _oToolStripContainer.ContentPanel.Size = new Size(637, 148);
            _oToolStripContainer.Size = new Size(637, 173);
            _oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            ewPanelTituloLineaDetalles._Panel.Size = new Size(623, 17);
            // 
            // frmCanal
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(637, 206);
            Name = "frmCanal";
            Text = "frmCanal";
            Controls.SetChildIndex(_oToolStripContainer, 0);
            ewtcCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.ResumeLayout(false);
            tabPageCodigoNombre.PerformLayout();
            ewtcPaginas.ResumeLayout(false);
            _oToolStripContainer.ResumeLayout(false);
            _oToolStripContainer.PerformLayout();
            ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
