/*
 * Shows its designer layout, a panel with an explanatory label, as a wizard base user control.
 */
using System.Windows.Forms;
using Instalador.Clases;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public partial class ActuaDTSInformacion : InstaladorBase
    {

        public ActuaDTSInformacion()
        {
            InitializeComponent();
        }
    }
}
