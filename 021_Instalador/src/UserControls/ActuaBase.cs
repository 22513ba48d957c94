/*
 * Base wizard-page control with a title label, hidden until a non-empty title is set, and a
 * reference to the wizard step page it belongs to.
 */
using Instalador.Clases;
using System;
using System.Windows.Forms;
using PaginaPasoWizard = CallaBex.S50.WizardBase.Clases.PaginaPasoWizard;

namespace Instalador.UserControls
{
    public partial class ActuaBase : UserControl
    {
        public string _Titulo
        {
            set
            {
                // Null or empty titles are ignored, leaving the previous text and visibility
                // untouched.
                if (!String.IsNullOrEmpty(value))
                {
                    this.lblTitulo.Text = value;
                    lblTitulo.Visible = true;
                }
            }
        }

        private PaginaPasoWizard _oPaginaPaso;
        public PaginaPasoWizard _PaginaPaso
        {
            get => _oPaginaPaso;
            set => _oPaginaPaso = value;
        }

        public ActuaBase()
        {
            InitializeComponent();
            lblTitulo.Visible = false;
        }
    }
}
