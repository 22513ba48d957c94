// Written from its callers (the main window's computer checks and the FrameworkAviso notices):
// the alert that shows the page explaining why this computer (or others of the installation) is
// not compatible, with an exit button whose text the caller sets and, when the caller asks, a
// button that lists the installation's computers that are not compatible.
using System;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmAlertaOrdenador : FormDialog
    {
        private readonly talnoVanBrowser _oBrowser = new talnoVanBrowser();
        private readonly Button _btVerOtros = new Button();
        private readonly FlowLayoutPanel _oBotones = new FlowLayoutPanel();

        /// <summary>The exit button; the caller sets its text.</summary>
        public Button _Salir = new Button();

        /// <summary>The page shown.</summary>
        public string _Web { get; set; }

        /// <summary>Shows the button that lists the computers that are not compatible.</summary>
        public bool _VerOtrosOrdenadores
        {
            get { return _btVerOtros.Visible; }
            set { _btVerOtros.Visible = value; }
        }

        public frmAlertaOrdenador()
        {
            Text = "Compatibilidad de ordenadores";
            Width = 800;
            Height = 600;
            _oBrowser.Dock = DockStyle.Fill;
            _oBrowser.ScriptErrorsSuppressed = true;
            _Salir.Text = "&Cerrar";
            _Salir.AutoSize = true;
            _Salir.Click += (s, e) => Close();
            _btVerOtros.Text = "Ver otros ordenadores";
            _btVerOtros.AutoSize = true;
            _btVerOtros.Click += (s, e) => VerOtrosOrdenadores();
            _oBotones.Dock = DockStyle.Bottom;
            _oBotones.FlowDirection = FlowDirection.RightToLeft;
            _oBotones.AutoSize = true;
            _oBotones.Controls.Add(_Salir);
            _oBotones.Controls.Add(_btVerOtros);
            Controls.Add(_oBrowser);
            Controls.Add(_oBotones);
            Load += (s, e) => { if (!string.IsNullOrWhiteSpace(_Web)) _oBrowser.Navigate(_Web); };
        }

        /// <summary>Lists the installation's computers whose system or framework is not compatible.</summary>
        private void VerOtrosOrdenadores()
        {
            using (brinoria.reports.Form.FormInfo loLista = new brinoria.reports.Form.FormInfo())
            {
                loLista.Text = "Ordenadores no compatibles";
                loLista._DataSource = sage._50.ValidaFramework48._GetTerminalesNoCompatibles();
                loLista.ShowDialog(this);
            }
        }
    }
}
