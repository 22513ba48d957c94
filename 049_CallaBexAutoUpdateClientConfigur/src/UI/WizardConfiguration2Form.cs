/*
 * Shows a wizard step that lists each product configuration held by the main wizard form, except
 * entries whose product id ends in "AUTOUPDATECLIENT". On load the form finds the main form
 * through its MDI parent chain, fills the list and selects the first row. Modifying a row, by
 * button or double-click, opens a modal settings dialog with that entry's values. On OK the values
 * are written back into the shared entry, which the list on the main form holds. The list view is
 * then rebuilt. A help link opens the location returned by the help manager through the shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using CallaBex.AutoUpdateClient.Enums.Configuration;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class WizardConfiguration2Form : Form, IWizardStepForm
    {
        private const string MSG_SSB_OR_ACC = "Recuerda que puedes cambiar las opciones de configuración siempre que desees desde el Panel de Gestión en la opción \"Live Update\"";
        private const string MSG_GENERIC = "Recuerda que puedes cambiar las opciones de configuración siempre que desees desde la opción \"Live Update\"";

        /// <summary>
        /// Set in `Load` only when the parent chain matches; until then, and if it never does, the
        /// list is not filled and editing has no data to work on.
        /// </summary>
        public WizardConfigurationMainForm mainParentForm = null;

        public WizardConfiguration2Form()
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

        private void WizardConfiguration2Form_Load(object sender, EventArgs e)
        {
            // Both navigation directions are allowed on this step.
            this.FormReadyForPreviousStep(this, true);
            this.FormReadyForNextStep(this, true);

            // An MDI child's `Parent` is the `MdiClient`, whose `Parent` is the container form, so
            // two levels are checked.
            if ((this.Parent != null) && (this.Parent is MdiClient) && (this.Parent.Parent != null) && (this.Parent.Parent is WizardConfigurationMainForm))
            {
                this.mainParentForm = (WizardConfigurationMainForm)this.Parent.Parent;
            }

            if (this.mainParentForm != null)
            {
                //Fill listview with all products configurations:
                this.ShowEntityConfigurationList();
                //Enable - Disable modify button
                if ((this.lvEntities.Items != null) && (this.lvEntities.Items.Count > 0))
                {
                    this.btnModify.Enabled = true;
                    // Selecting the row also raises `SelectedIndexChanged`, which enables the
                    // button again by its own rule.
                    this.lvEntities.Items[0].Selected = true; //Select first item
                }
                else
                {
                    this.btnModify.Enabled = false;
                }
                //Focus on listview
                this.ActiveControl = this.lvEntities;
            }
        }
        private void btnModify_Click(object sender, EventArgs e)
        {
            ModifyEntity();
        }
        private void lvEntities_SelectedIndexChanged(object sender, EventArgs e)
        {
            // `MultiSelect` is off, so the count is 0 or 1 and the button follows whether a row is
            // selected.
            this.btnModify.Enabled = (this.lvEntities.SelectedItems.Count == 1);
        }
        private void lvEntities_DoubleClick(object sender, EventArgs e)
        {
            ModifyEntity();
        }
        private void ModifyEntity()
        {
            if (this.lvEntities.SelectedItems.Count == 1)
            {
                // Any exception while mapping, reading or editing the entry is caught and ignored,
                // so the wizard stays open.
                try
                {
                    int lvIndex = this.lvEntities.SelectedIndices[0];
                    // The list view skips hidden entries, so map its row to the configuration list position.
                    int index = -1;
                    // Converts the view row to a list position by counting only the entries the
                    // view shows; e.g. list [A, x.AutoUpdateClient, B] with row 1 gives index 2.
                    // The exclusion test comes first, so `shown` grows only for displayed entries.
                    // This filter has to match the one in `ShowEntityConfigurationList`.
                    for (int i = 0, shown = -1; i < this.mainParentForm.entitiesConfigurationList.Count; i++)
                    {
                        if (!this.mainParentForm.entitiesConfigurationList[i].ProductId.ToUpper().EndsWith("AUTOUPDATECLIENT") && (++shown == lvIndex))
                        {
                            index = i;
                            break;
                        }
                    }

                    //Get parameters for Window to Show:
                    string productId = mainParentForm.entitiesConfigurationList[index].ProductId;
                    // The current values are read out and passed to the dialog, which returns its
                    // edits through its own fields.
                    string productName = mainParentForm.entitiesConfigurationList[index].GetFriendlyName();
                    string keyFile = mainParentForm.entitiesConfigurationList[index].KeyFile;
                    string keyFileToShow = mainParentForm.entitiesConfigurationList[index].keyFileToShow;
                    string culture = mainParentForm.entitiesConfigurationList[index].Culture;
                    string serialNumber = mainParentForm.entitiesConfigurationList[index].SerialNumber;
                    string versionInstalled = mainParentForm.entitiesConfigurationList[index].VersionInstalled;
                    List<string> versionsAvailable = mainParentForm.entitiesConfigurationList[index].VersionsAvailable;
                    UpdateModes updateModeForCheckUpdates = mainParentForm.entitiesConfigurationList[index].UpdateModeForCheckUpdates;
                    UpdateModes updateModeForDownloadUpdates = mainParentForm.entitiesConfigurationList[index].UpdateModeForDownloadUpdates;
                    UpdateModes updateModeForInstallUpdates = mainParentForm.entitiesConfigurationList[index].UpdateModeForInstallUpdates;
                    Enums.AtTimeOfDay atTimeOfDayForCheckUpdates = mainParentForm.entitiesConfigurationList[index].AtTimeOfDayForCheckUpdates;
                    Enums.AtTimeOfDay atTimeOfDayForDownloadUpdates = mainParentForm.entitiesConfigurationList[index].AtTimeOfDayForDownloadUpdates;
                    Enums.AtTimeOfDay atTimeOfDayForInstallUpdates = mainParentForm.entitiesConfigurationList[index].AtTimeOfDayForInstallUpdates;
                    bool userWarning = mainParentForm.entitiesConfigurationList[index].UserWarning;

                    using (FrmApplicationConfiguration frmAppConfiguration = new FrmApplicationConfiguration(productId, productName, keyFile, keyFileToShow, versionInstalled, culture, serialNumber, versionsAvailable, updateModeForCheckUpdates, updateModeForDownloadUpdates, updateModeForInstallUpdates, atTimeOfDayForCheckUpdates, atTimeOfDayForDownloadUpdates, atTimeOfDayForInstallUpdates, userWarning, DateTime.MinValue, false))
                    {
                        // Only OK writes values back; on cancel the entry is left unchanged.
                        // Either way the list is rebuilt, which clears the selection, so the same
                        // row is then selected again and focused.
                        if (frmAppConfiguration.ShowDialog(this) == DialogResult.OK)
                        {
                            //Get result updated for this product:
                            updateModeForCheckUpdates = frmAppConfiguration.updateModeForCheckUpdates;
                            updateModeForDownloadUpdates = frmAppConfiguration.updateModeForDownloadUpdates;
                            updateModeForInstallUpdates = frmAppConfiguration.updateModeForInstallUpdates;
                            atTimeOfDayForCheckUpdates = frmAppConfiguration.atTimeOfDayForCheckUpdates;
                            atTimeOfDayForDownloadUpdates = frmAppConfiguration.atTimeOfDayForDownloadUpdates;
                            atTimeOfDayForInstallUpdates = frmAppConfiguration.atTimeOfDayForInstallUpdates;
                            userWarning = frmAppConfiguration.userWarning;
							
                            //Update parameters in EntityConfigurationList
                            this.mainParentForm.entitiesConfigurationList[index].UpdateModeForCheckUpdates = updateModeForCheckUpdates;
                            // Writing into the shared entry is what carries the edit to the main
                            // form and later wizard steps.
                            this.mainParentForm.entitiesConfigurationList[index].UpdateModeForDownloadUpdates = updateModeForDownloadUpdates;
                            this.mainParentForm.entitiesConfigurationList[index].UpdateModeForInstallUpdates = updateModeForInstallUpdates;
                            this.mainParentForm.entitiesConfigurationList[index].AtTimeOfDayForCheckUpdates = atTimeOfDayForCheckUpdates;
                            this.mainParentForm.entitiesConfigurationList[index].AtTimeOfDayForDownloadUpdates = atTimeOfDayForDownloadUpdates;
                            this.mainParentForm.entitiesConfigurationList[index].AtTimeOfDayForInstallUpdates = atTimeOfDayForInstallUpdates;
                            this.mainParentForm.entitiesConfigurationList[index].UserWarning = userWarning;
                        }

                        //Show all parameters updated in listview
                        this.ShowEntityConfigurationList();
                        //View latest entity modification
                        this.lvEntities.Items[lvIndex].Selected = true;
                        //Focus on listview
                        this.ActiveControl = this.lvEntities;
                    }
                }
                catch (Exception) { }
            }
        }
        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Open browser with help video...
            try
            {
                Process PathProcess = new Process();
                // Shell execution lets the system open the returned location with its default
                // handler instead of running it as an executable.
                PathProcess.StartInfo.UseShellExecute = true; //url
                PathProcess.StartInfo.FileName = HelpManager.GetUrlVideoHelp(0);
                PathProcess.Start();
            }
            catch (Exception) { }
        }

        private void FeedListViewwithEntity(ListView lv, EntityConfiguration ec)
        {
            ListViewItem li = new ListViewItem();

            // Without this the row style would override the per-cell colours set below.
            li.UseItemStyleForSubItems = false;

            li.Text = ec.GetFriendlyName();
            li.SubItems.Add(ec.LocationToString());
            li.SubItems.Add(ec.VersionInstalled); //Version
            // The status cell is red when newer versions exist and green when none do.
            // `ResizeListViewColumns` later hides this column.
            if ((ec.VersionsAvailable != null) && (ec.VersionsAvailable.Count > 0))
            {
                li.SubItems.Add(ec.VersionsAvailableToString(), Color.Red, li.BackColor, li.Font); //Available!
            }
            else
            {
                li.SubItems.Add(ec.VersionsAvailableToString(), Color.Green, li.BackColor, li.Font); //OK
            }
            li.SubItems.Add(ec.UpdateModeToString(ec.UpdateModeForCheckUpdates, ec.AtTimeOfDayForCheckUpdates));
            li.SubItems.Add(ec.UpdateModeToString(ec.UpdateModeForDownloadUpdates, ec.AtTimeOfDayForDownloadUpdates));
            li.SubItems.Add(ec.UpdateModeToString(ec.UpdateModeForInstallUpdates, ec.AtTimeOfDayForInstallUpdates));
            li.SubItems.Add(ec.UserWarningToString());
            li.SubItems.Add(ec.LastCheckToString());

            // Cells are added in the same order as the designer's columns: name, location,
            // version, status, check, download, install, warnings and last check.
            lv.Items.Add(li);
        }
        public void ShowEntityConfigurationList()
        {
            // With a null or empty list the view is not cleared, so existing rows stay.
            if ((this.mainParentForm.entitiesConfigurationList != null) && (this.mainParentForm.entitiesConfigurationList.Count > 0))
            {
                this.lvEntities.Items.Clear();
                foreach (EntityConfiguration ec in this.mainParentForm.entitiesConfigurationList)
                {
                    // Case-insensitive match, because the id is upper-cased before the suffix
                    // test.
                    if (!ec.ProductId.ToUpper().EndsWith("AUTOUPDATECLIENT"))
                    {
                        this.FeedListViewwithEntity(this.lvEntities, ec);
                    }
                }
                //Re-size columns:
                ResizeListViewColumns(this.lvEntities);
            }
        }
        private void ResizeListViewColumns(ListView lv)
        {
            // Layout is suspended while all the widths change and resumed once afterwards.
            lv.SuspendLayout();
            // Every column is first autosized to its heading (width -2). Then columns 3 and 8,
            // status and last check in designer order, are set to 0 to hide them, so that step has
            // to come after this loop.
            foreach (ColumnHeader col in lv.Columns)
            {
                col.Width = -2;
            }

            //hide "Status" and "Last check" columns
            lv.Columns[3].Width = 0;
            lv.Columns[8].Width = 0;

            lv.ResumeLayout();
        }
    }
}
