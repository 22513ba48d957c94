/*
 * Reuses the closing-entry form for the prorrata regularization only. The overrides set the screen
 * key, leave a single tab page in the inherited tab control, pass the read-only flag on to the
 * regularization control, and supply the message shown for a consolidated company.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;

namespace brinoria.contabilidad
{
    public class frmAsientoRegularizacionProrrata : frmAsientoCierre
    {
        private IContainer components;

        public frmAsientoRegularizacionProrrata() : base()
        {
            InitializeComponent();
        }

        protected override string _MensajeErrorConsolidada
        {
            get
            {
                return "No se puede realizar ni la regularización en una empresa consolidada.";
            }
        }

        protected override bool ConstructorPrivado()
        {
            _Pantalla = "REGULARIZAPRORRATA";
            // Clearing first removes the inherited closing tabs, so only the regularization tab is
            // left in the control.
            _TabCierre.TabPages.Clear();
            _TabCierre.TabPages.Add(_TabRegularizacionProrrata);
            return true;
        }

        protected override void _OnLoad()
        {
            _RegularizacionProrrata._ReadOnly = _ReadOnly;
        }

        protected override void _OnShow()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.Name = "frmAsientoRegularizacionProrrata";
            this.Text = "Regularización de Prorrata";
        }
    }
}
