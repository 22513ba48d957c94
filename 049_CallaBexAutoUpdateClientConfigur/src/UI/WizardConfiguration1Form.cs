/*
 * Provides the second wizard step, where the user picks a manual or automatic mode and an hour for
 * each of three update stages (check, download, install), plus a warning flag. Typed properties
 * map each combo's selected index straight to an enum, and the mode handlers chain: a stage set to
 * manual disables and resets the stages after it. On load the form finds its host wizard through
 * the MDI parent chain and copies the host's defaults into the controls. From then on, every
 * control change sends all seven values back to the host, first as the defaults and then for the
 * per-entity list.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using CallaBex.AutoUpdateClient.Enums.Configuration;
using CallaBex.AutoUpdateClient.Enums;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class WizardConfiguration1Form : Form, IWizardStepForm
    {
        /// <summary>
        /// Host wizard, resolved in Load. Every change handler dereferences it, so it must be set
        /// before any handler runs.
        /// </summary>
        private WizardConfigurationMainForm mainParentForm;

        public string GetWindowTitle()
        {
            return "LiveUpdate – Actualizaciones automáticas del software Sage";
        }

        public bool IsPossibleToContinue()
        {
            // This step never blocks moving on; any combination of choices is accepted.
            return true;
        }

        /// <summary>
        /// Both events are raised from Load without a null check, so the host must subscribe to
        /// both before the form loads.
        /// </summary>
        public event FormReadyToChangeWizardStep FormReadyForNextStep;
        public event FormReadyToChangeWizardStep FormReadyForPreviousStep;

        #region Properties

        /// <summary>
        /// Index 0 of the mode combos holds the manual item and index 1 the automatic item, and the
        /// cast relies on the enum values following that order. With nothing selected, the getter
        /// yields -1 cast to the enum.
        /// </summary>
        public UpdateModes UpdateModeForCheckUpdates
        {
            get
            {
                return (UpdateModes)cboUpdateModeForCheckUpdates.SelectedIndex;
            }
            set
            {
                // The guard skips reassigning an unchanged index. A value outside the item range
                // makes the combo throw ArgumentOutOfRangeException.
                if ((int)value != cboUpdateModeForCheckUpdates.SelectedIndex)
                    cboUpdateModeForCheckUpdates.SelectedIndex = (int)value;
            }
        }
        public UpdateModes UpdateModeForDownloadUpdates
        {
            get
            {
                return (UpdateModes)cboUpdateModeForDownloadUpdates.SelectedIndex;
            }
            set
            {
                if ((int)value != cboUpdateModeForDownloadUpdates.SelectedIndex)
                    cboUpdateModeForDownloadUpdates.SelectedIndex = (int)value;
            }
        }
        public UpdateModes UpdateModeForInstallUpdates
        {
            get
            {
                return (UpdateModes)cboUpdateModeForInstallUpdates.SelectedIndex;
            }
            set
            {
                if ((int)value != cboUpdateModeForInstallUpdates.SelectedIndex)
                    cboUpdateModeForInstallUpdates.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// The hour combos list 24 items, from 0:00 to 23:00, so index n is hour n. The enum's
        /// values must follow the same order for the cast to match.
        /// </summary>
        public AtTimeOfDay AtTimeOfDayForCheckUpdates
        {
            get
            {
                return (AtTimeOfDay)cboAtTimeOfDayForCheckUpdates.SelectedIndex;
            }
            set
            {
                if ((int)value != cboAtTimeOfDayForCheckUpdates.SelectedIndex)
                    cboAtTimeOfDayForCheckUpdates.SelectedIndex = (int)value;
            }
        }
        public AtTimeOfDay AtTimeOfDayForDownloadUpdates
        {
            get
            {
                return (AtTimeOfDay)cboAtTimeOfDayForDownloadUpdates.SelectedIndex;
            }
            set
            {
                if ((int)value != cboAtTimeOfDayForDownloadUpdates.SelectedIndex)
                    cboAtTimeOfDayForDownloadUpdates.SelectedIndex = (int)value;
            }
        }
        public AtTimeOfDay AtTimeOfDayForInstallUpdates
        {
            get
            {
                return (AtTimeOfDay)cboAtTimeOfDayForInstallUpdates.SelectedIndex;
            }
            set
            {
                if ((int)value != cboAtTimeOfDayForInstallUpdates.SelectedIndex)
                    cboAtTimeOfDayForInstallUpdates.SelectedIndex = (int)value;
            }
        }

        /// <summary>
        /// The designer starts this box checked; Load overwrites it with the host default.
        /// </summary>
        public bool UserWarning
        {
            get
            {
                return chkUserWarnings.Checked;
            }
            set
            {
                chkUserWarnings.Checked = value;
            }
        }
        #endregion Properties


        public WizardConfiguration1Form()
        {
            InitializeComponent();
        }

        #region Events

        private void WizardConfiguration1Form_Load(object sender, EventArgs e)
        {
            // Signals the host with true for both directions, so this step allows going back as
            // well as forward.
            FormReadyForPreviousStep(this, true);
            FormReadyForNextStep(this, true);

            // As an MDI child, the form's Parent is the MdiClient, and that control's Parent is
            // the main wizard form. Outside that layout, mainParentForm stays null and no defaults
            // are loaded.
            if (this.Parent != null
                && this.Parent is MdiClient
                && this.Parent.Parent != null
                && this.Parent.Parent is WizardConfigurationMainForm)
            {
                this.mainParentForm = (WizardConfigurationMainForm)this.Parent.Parent;
            }
            if (this.mainParentForm != null)
            {
                // Each assignment that changes an index fires that combo's handler. The handler
                // can force later stages to manual, and it calls the host with the current, partly
                // loaded values before the next line reads the defaults, so the order of these
                // lines matters.
                this.UpdateModeForCheckUpdates = this.mainParentForm.defaultConfigurationWizard.UpdateModeForCheckUpdates;
                this.UpdateModeForDownloadUpdates = this.mainParentForm.defaultConfigurationWizard.UpdateModeForDownloadUpdates;
                this.UpdateModeForInstallUpdates = this.mainParentForm.defaultConfigurationWizard.UpdateModeForInstallUpdates;
                this.AtTimeOfDayForCheckUpdates = this.mainParentForm.defaultConfigurationWizard.AtTimeOfDayForCheckUpdates;
                this.AtTimeOfDayForDownloadUpdates = this.mainParentForm.defaultConfigurationWizard.AtTimeOfDayForDownloadUpdates;
                this.AtTimeOfDayForInstallUpdates = this.mainParentForm.defaultConfigurationWizard.AtTimeOfDayForInstallUpdates;
                this.UserWarning = this.mainParentForm.defaultConfigurationWizard.UserWarning;
            }            
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opening through the shell hands the help target to its default handler. Any
                // failure is swallowed, and nothing is shown to the user.
                Process processVideoHelp = new Process();
                processVideoHelp.StartInfo.UseShellExecute = true;
                processVideoHelp.StartInfo.FileName = HelpManager.GetUrlVideoHelp((int)MachineType.None);
                processVideoHelp.Start();
            }
            catch { }
        }

        private void cboUpdateModeForCheckUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A manual check stage disables its own hour and the download mode and forces download
            // and install to manual. Setting download to manual fires the download handler, so one
            // change here can call the host more than once.
            if (cboUpdateModeForCheckUpdates.SelectedIndex == (int)UpdateModes.Automatic)
            {
                cboAtTimeOfDayForCheckUpdates.Enabled = true;
                cboUpdateModeForDownloadUpdates.Enabled = true;
            }
            else
            {
                cboAtTimeOfDayForCheckUpdates.Enabled = false;
                cboUpdateModeForDownloadUpdates.Enabled = false;
                cboUpdateModeForInstallUpdates.Enabled = false;

                this.UpdateModeForDownloadUpdates = UpdateModes.Manual;
                this.UpdateModeForInstallUpdates = UpdateModes.Manual;
            }
            UpdateDefaultConfiguration();
            UpdateEntitiesConfigurationList();
        }

        private void cboUpdateModeForDownloadUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same cascade one stage down: a manual download disables its hour and the install
            // mode and resets install to manual. Choosing automatic only re-enables the install
            // mode; the install hour follows the install handler.
            if (cboUpdateModeForDownloadUpdates.SelectedIndex == (int)UpdateModes.Automatic)
            {
                cboAtTimeOfDayForDownloadUpdates.Enabled = true;
                cboUpdateModeForInstallUpdates.Enabled = true;
            }
            else
            {
                cboAtTimeOfDayForDownloadUpdates.Enabled = false;
                cboUpdateModeForInstallUpdates.Enabled = false;
                this.UpdateModeForInstallUpdates = UpdateModes.Manual;
            }
            UpdateDefaultConfiguration();
            UpdateEntitiesConfigurationList();
        }

        private void cboUpdateModeForInstallUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Last stage of the chain, so only its own hour combo depends on it.
            if (cboUpdateModeForInstallUpdates.SelectedIndex == (int)UpdateModes.Automatic)
            {
                cboAtTimeOfDayForInstallUpdates.Enabled = true;
            }
            else
            {
                cboAtTimeOfDayForInstallUpdates.Enabled = false;
            }
            UpdateDefaultConfiguration();
            UpdateEntitiesConfigurationList();
        }

        private void cboAtTimeOfDayForCheckUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Hour changes affect no other control; they only push the current values to the host.
            UpdateDefaultConfiguration();
            UpdateEntitiesConfigurationList();
        }

        private void cboAtTimeOfDayForDownloadUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDefaultConfiguration();
            UpdateEntitiesConfigurationList();
        }

        private void cboAtTimeOfDayForInstallUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDefaultConfiguration();
            UpdateEntitiesConfigurationList();
        }

        private void chkUserWarnings_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDefaultConfiguration();
            UpdateEntitiesConfigurationList();
        }

        #endregion Events
        

        #region Private methods

        /// <summary>
        /// Update list of entities
        /// </summary>
        private void UpdateEntitiesConfigurationList()
        {
            // Passes the seven current values so the host can refresh its per-entity list. Every
            // handler calls this right after UpdateDefaultConfiguration.
            this.mainParentForm.UpdateEntitiesConfigurationList(UpdateModeForCheckUpdates, UpdateModeForDownloadUpdates, UpdateModeForInstallUpdates,
                AtTimeOfDayForCheckUpdates, AtTimeOfDayForDownloadUpdates, AtTimeOfDayForInstallUpdates, UserWarning);
        }

        /// <summary>
        /// Update default configuration wizard
        /// </summary>
        private void UpdateDefaultConfiguration()
        {
            // Passes the same seven values to the host as the wizard defaults.
            this.mainParentForm.UpdateDefaultConfiguration(UpdateModeForCheckUpdates, UpdateModeForDownloadUpdates, UpdateModeForInstallUpdates,
                AtTimeOfDayForCheckUpdates, AtTimeOfDayForDownloadUpdates, AtTimeOfDayForInstallUpdates, UserWarning);
        }

        #endregion Private methods
    }
}
