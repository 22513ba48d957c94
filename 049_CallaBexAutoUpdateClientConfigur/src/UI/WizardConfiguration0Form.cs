/*
 * Shows the first, input-free step of the configuration wizard. On load it tells the hosting
 * wizard that going back is unavailable and going forward is allowed, and `IsPossibleToContinue`
 * never blocks the step.
 */
using System;
using System.Windows.Forms;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class WizardConfiguration0Form : Form, IWizardStepForm
    {
        public WizardConfiguration0Form()
        {
            InitializeComponent();
        }

        #region Implementar interface IWizardStepForm

        //Interface members

        public event FormReadyToChangeWizardStep FormReadyForNextStep;
        public event FormReadyToChangeWizardStep FormReadyForPreviousStep;

        public string GetWindowTitle()
        {
            return "LiveUpdate – Actualizaciones automáticas del software Sage";
        }

        public bool IsPossibleToContinue()
        {
            return true;
        }

        #endregion

        private void WizardConfiguration0Form_Load(object sender, EventArgs e)
        {
            // Both events are raised without a null check, so the host has to subscribe to them
            // before this form loads.
            this.FormReadyForPreviousStep(this, false);
            this.FormReadyForNextStep(this, true);
        }
    }
}
