/*
 * Test form that drives three external executables placed next to this program. Each button
 * handler builds a command line from the form's fields, starts the matching executable, and
 * reports the path, arguments and exit code in a message box; a few handlers also show captured
 * standard output and error. Entity creation has two modes chosen by radio buttons.
 * SetControlCreateEntity enables the controls of the active mode. In file-mapping mode the text is
 * written into a named shared-memory section, and only that name is passed on the command line.
 * Every launching handler first checks that the executable exists, and all of them except the
 * listener block until the child process exits.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using CallaBex.AutoUpdateClient.Enums;
using CallaBex.LiveUpdate.InstallationHelper;


namespace TestLiveUpdate
{
    /// <summary>
    /// Descripción breve de FrmLiveUpdate.
    /// </summary>
    public partial class FrmLiveUpdate : Form
    {
        #region Constants

        /// <summary>
        /// Each handler joins these names to Application.StartupPath, so the executables must sit
        /// in this program's own folder. The launcher serves the configuration and wizard buttons.
        /// The helper serves entity, plug-in, service, version and pending-update commands. The
        /// notificator serves the listener, installed-update and show-all commands.
        /// </summary>
        public const string ExeNameLauncher = "CallaBex.AutoUpdateClient.Launcher.exe";
        public const string ExeNameHelper = "CallaBex.LiveUpdate.Helper.exe";
        public const string ExeNameNotificator = "CallaBex.LiveUpdate.Notificator.exe";

        #endregion

        #region Enumerations

        /// <summary>
        /// Selects which group of create-entity controls is enabled; SetControlCreateEntity is its
        /// only reader.
        /// </summary>
        private enum ModeCreateEntity
        {
            /// <summary>
            /// Field-by-field creation: product id, key file, version, schedule combos and the
            /// other inputs.
            /// </summary>
            ByProductId = 0,
            /// <summary>
            /// Creation from the multiline file-mapping text plus the optional mask parameter.
            /// </summary>
            ByFileMapping = 1
        }

        #endregion

        #region Constructor


        /// <summary>
        /// Constructor
        /// </summary>
        public FrmLiveUpdate()
        {
            // The designer leaves the product-id radio checked and the file-mapping controls
            // disabled, which already matches the ByProductId state, so SetControlCreateEntity
            // does not need to be called here.
            InitializeComponent();

        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles the Click event of the btnExit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closes only this form; a notificator started by Run listener is a separate process
            // and keeps running.
            Close();
        }

        /// <summary>
        /// Handles the Click event of the btnShowConfiguration control.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnShowConfiguration_Click(object sender, EventArgs e)
        {
            try
            {
                // Resolved against the startup folder rather than the current directory, so the
                // launch does not depend on where the program was started from.
                string strPath = Path.Combine(Application.StartupPath, ExeNameLauncher);

                if (File.Exists(strPath))
                {
                    Process proExecThread = new Process();

                    // With shell execution off, the file is started directly as an executable
                    // instead of through its file association.
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    // string.Format has no placeholders here, so the argument is just the literal
                    // switch.
                    proExecThread.StartInfo.Arguments = string.Format("-CONFIG");

                    proExecThread.Start();
                    // Blocks the UI thread until the launcher closes, so this form neither
                    // repaints nor responds in the meantime.
                    proExecThread.WaitForExit();
                }
                else
                {
                    // A missing executable only produces a message box; nothing is launched.
                    MessageBox.Show(strPath + " no existe.");
                }


            }
            catch (Exception ex)
            {
                // ex.ToString includes the exception type, message and stack trace, so
                // Process.Start failures show in full detail.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnShowWizard control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnShowWizard_Click(object sender, EventArgs e)
        {
            try
            {
                // Same launcher as the configuration button; only the switch differs.
                string strPath = Path.Combine(Application.StartupPath, ExeNameLauncher);

                if (File.Exists(strPath))
                {
                    Process proExecThread = new Process();

                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = string.Format("-WIZARD");

                    proExecThread.Start();
                    // Waits for the wizard in the same way as the configuration button, keeping
                    // this form frozen until it closes.
                    proExecThread.WaitForExit();
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCreateEntity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCreateEntity_Click(object sender, EventArgs e)
        {
            try
            {
                // Both creation modes call the helper executable; the radio button state decides
                // how its arguments are built.
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    // File-mapping mode passes the data through shared memory, so the command line
                    // only carries the section name and the optional mask.
                    if (rbCreateEntityByFileMapping.Checked)
                    {
                        string strText = string.Empty;

                        // A fresh GUID gives every click a distinct section name. The "D" format
                        // has 36 characters including 4 hyphens.
                        string strGUID = Guid.NewGuid().ToString();
                        // Removing the hyphens leaves 32 hex digits.
                        strGUID = strGUID.Replace(@"-", @"");

                        // The Global\ prefix puts the name in the machine-wide kernel namespace,
                        // so processes in other sessions can open it by name. The result is
                        // "Global\" followed by 32 upper-case hex digits.
                        string strFileMapping = @"Global\" + strGUID.ToUpper();
                        // Section size in bytes. Because each character is copied as two UTF-16
                        // bytes, this holds 512000 characters.
                        const uint bytes = 1024000;

                        // Creates the named section with read/write page protection. The high size
                        // word is 0 and the low word is bytes, so the size is exactly 1024000
                        // bytes. This handle stays open for the rest of the method, which keeps
                        // the section alive after the second handle is closed.
                        IntPtr ptrFile = WindowsAPI.CreateFileMapping(IntPtr.Zero,
                                                                     IntPtr.Zero,
                                                                     WindowsAPI.FileMapProtection.PageReadWrite,
                                                                     0,
                                                                     bytes,
                                                                     strFileMapping);

                        // A zero handle means creation failed. The exception goes to the catch
                        // below, so the helper is not started.
                        if (ptrFile == IntPtr.Zero)
                            throw new Exception(@"CreateFileMapping Error...");

                        // Opens a second handle to the same section by name, with full access.
                        // This handle is used for the view and then closed.
                        IntPtr ptrfileMapping = WindowsAPI.OpenFileMapping(WindowsAPI.FileMapAccess.FileMapAllAccess,
                                                                    false,
                                                                    strFileMapping);

                        // If the open fails, the copy is skipped silently, yet the helper is still
                        // launched with the section name.
                        if (ptrfileMapping != IntPtr.Zero)
                        {
                            // Leading and trailing whitespace is removed before the text is
                            // written.
                            string strMap = txtFileMapping.Text.Trim();

                            // Zero offsets with a zero length map the section from its start to
                            // its end.
                            IntPtr ptrView = WindowsAPI.MapViewOfFile(ptrfileMapping,
                                                                      WindowsAPI.FileMapAccess.FileMapWrite,
                                                                      0,
                                                                      0,
                                                                      0);

                            if (ptrView != IntPtr.Zero)
                            {
                                // The char[] overload writes UTF-16 code units, two bytes each,
                                // and appends no terminator. For example, "AB" writes 4 bytes at
                                // the start of the view.
                                System.Runtime.InteropServices.Marshal.Copy(strMap.ToCharArray(), 0, ptrView, strMap.Length);

                                // The view and the second handle are released before the helper
                                // starts, while ptrFile keeps the section and its contents
                                // available under the name.
                                WindowsAPI.UnmapViewOfFile(ptrView);
                                WindowsAPI.CloseHandle(ptrfileMapping);

                                ptrfileMapping = System.IntPtr.Zero;
                                ptrView = System.IntPtr.Zero;
                            }
                        }

                        string strArguments = string.Empty;
                        strArguments = @"-CREATE_ENTITY";
                        // The name is quoted. A typical result is -CREATE_ENTITY
                        // -DEF_FILE_MAPPING="Global\" followed by the 32 hex digits and a closing
                        // quote.
                        strArguments += @" -DEF_FILE_MAPPING=""" + strFileMapping + @"""";

                        // The emptiness test uses the untrimmed text, so whitespace-only input
                        // still adds a switch with an empty quoted value.
                        if (!string.IsNullOrEmpty(txtOptionalParameter.Text))
                        {
                            // Text that already contains the switch is passed through whole, in
                            // quotes. Otherwise it is wrapped, so "abc" becomes
                            // -ENTITY_MASK="abc".
                            if (txtOptionalParameter.Text.Contains(@"-ENTITY_MASK="))
                            {
                                strArguments += @" """ + txtOptionalParameter.Text.Trim() + @"""";
                            }
                            else
                            {
                                strArguments += @" -ENTITY_MASK=""" + txtOptionalParameter.Text.Trim() + @"""";
                            }
                        }

                        Process proExecThread = new Process();
                        // The helper runs with no visible console window. The exit code is the
                        // only feedback shown.
                        proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        proExecThread.StartInfo.CreateNoWindow = true;
                        proExecThread.StartInfo.UseShellExecute = false;
                        proExecThread.StartInfo.FileName = strPath;
                        proExecThread.StartInfo.Arguments = strArguments;

                        proExecThread.Start();
                        // ExitCode can only be read once the process has exited, so the wait must
                        // come before the message box that reads it.
                        proExecThread.WaitForExit();

                        // The exact command line is shown, so the switches sent to the helper can
                        // be checked by eye.
                        MessageBox.Show(@"ExePath: " + strPath
                                        + Environment.NewLine + Environment.NewLine
                                        + @"Arguments: " + strArguments
                                        + Environment.NewLine + Environment.NewLine
                                        + @"ExitCode: " + proExecThread.ExitCode);
                    }
                    else if (rbCreateEntityByProductId.Checked)
                    {
                        // Field mode adds a switch only for inputs that have a value, except the
                        // user-warning flag, which is always added.
                        string strArguments = string.Empty;
                        strArguments = @"-CREATE_ENTITY";

                        // Each text field is trimmed and added only when non-blank. Product id
                        // "42" adds " -PRODUCTID=42".
                        if (!string.IsNullOrEmpty(txtProductIdCreateEntity.Text.Trim()))
                        {
                            strArguments += @" -PRODUCTID=" + txtProductIdCreateEntity.Text.Trim();
                        }

                        if (!string.IsNullOrEmpty(txtKeyFileCreateEntity.Text.Trim()))
                        {
                            // Only the key file is wrapped in quotes, so a path containing spaces
                            // stays a single argument. The other text values are appended exactly
                            // as typed.
                            strArguments += @" -KEYFILE=""" + txtKeyFileCreateEntity.Text.Trim() + @"""";
                        }

                        if (!string.IsNullOrEmpty(txtVersion.Text.Trim()))
                        {
                            strArguments += @" -VERSION=" + txtVersion.Text.Trim();
                        }

                        if (!string.IsNullOrEmpty(txtFriendlyName.Text.Trim()))
                        {
                            strArguments += @" -FRIENDLYNAME=" + txtFriendlyName.Text.Trim();
                        }

                        // Index 0 is the blank first item and -1 means nothing is selected, so
                        // both omit the switch. Choosing "Automatic" (index 2) adds "
                        // -UPDATEMODECHECK=Automatic".
                        if (cboUpdateModeForCheck.SelectedIndex > 0 && cboUpdateModeForCheck.SelectedItem != null)
                        {
                            strArguments += @" -UPDATEMODECHECK=" + cboUpdateModeForCheck.SelectedItem.ToString();
                        }

                        if (cboUpdateModeForDownload.SelectedIndex > 0 && cboUpdateModeForDownload.SelectedItem != null)
                        {
                            strArguments += @" -UPDATEMODEDOWNLOAD=" + cboUpdateModeForDownload.SelectedItem.ToString();
                        }

                        if (cboUpdateModeForInstall.SelectedIndex > 0 && cboUpdateModeForInstall.SelectedItem != null)
                        {
                            strArguments += @" -UPDATEMODEINSTALL=" + cboUpdateModeForInstall.SelectedItem.ToString();
                        }

                        // Time combos pass the item text unchanged. Selecting the eighth real
                        // entry adds " -CHECKTIME=At_07_Oclock".
                        if (cboAtTimeOfDayForCheckUpdates.SelectedIndex > 0 && cboAtTimeOfDayForCheckUpdates.SelectedItem != null)
                        {
                            strArguments += @" -CHECKTIME=" + cboAtTimeOfDayForCheckUpdates.SelectedItem.ToString();
                        }

                        if (cboAtTimeOfDayForDownloadUpdates.SelectedIndex > 0 && cboAtTimeOfDayForDownloadUpdates.SelectedItem != null)
                        {
                            strArguments += @" -DOWNLOADTIME=" + cboAtTimeOfDayForDownloadUpdates.SelectedItem.ToString();
                        }

                        if (cboAtTimeOfDayForInstallUpdates.SelectedIndex > 0 && cboAtTimeOfDayForInstallUpdates.SelectedItem != null)
                        {
                            strArguments += @" -INSTALLTIME=" + cboAtTimeOfDayForInstallUpdates.SelectedItem.ToString();
                        }

                        if (!string.IsNullOrEmpty(txtSerialNumber.Text.Trim()))
                        {
                            strArguments += @" -SERIALNUMBER=" + txtSerialNumber.Text.Trim();
                        }

                        // The culture list holds one real entry after the blank, so only that
                        // value can be sent.
                        if (cboCulture.SelectedIndex > 0 && cboCulture.SelectedItem != null)
                        {
                            strArguments += @" -CULTURE=" + cboCulture.SelectedItem.ToString();
                        }

                        // bool.ToString yields "True" or "False", so the switch is always present.
                        // An otherwise empty form produces "-CREATE_ENTITY -USERWARNING=False".
                        strArguments += @" -USERWARNING=" + chkUserWarning.Checked.ToString();

                        Process proExecThread = new Process();
                        proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        proExecThread.StartInfo.CreateNoWindow = true;
                        proExecThread.StartInfo.UseShellExecute = false;
                        proExecThread.StartInfo.FileName = strPath;
                        proExecThread.StartInfo.Arguments = strArguments;

                        proExecThread.Start();
                        proExecThread.WaitForExit();

                        MessageBox.Show(@"ExePath: " + strPath
                                        + Environment.NewLine + Environment.NewLine
                                        + @"Arguments: " + strArguments
                                        + Environment.NewLine + Environment.NewLine
                                        + @"ExitCode: " + proExecThread.ExitCode);
                    }

                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnKeyFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnKeyFile_Click(object sender, EventArgs e)
        {
            // File picker for the create-entity key file. CheckFileExists limits the choice to an
            // existing file, and the path only replaces the text box contents when the user
            // confirms.
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "Text Files (.exe)|*.exe|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Multiselect = false;
            dlg.CheckPathExists = true;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtKeyFileCreateEntity.Text = dlg.FileName;
            }

        }

        /// <summary>
        /// Handles the Click event of the btnCheckService control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCheckService_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    // This call sends only the switch and reads no output; the exit code is the
                    // whole result.
                    proExecThread.StartInfo.Arguments = "-CHECK_AND_RUN_SERVICE";

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    // Shows the bare exit code number without path or arguments, unlike the other
                    // handlers.
                    MessageBox.Show(proExecThread.ExitCode.ToString());
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRegistrarPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnRegistrarPlugIn_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    // Register and unregister build the same four values and differ only in the
                    // leading switch.
                    string strArguments = string.Empty;
                    strArguments = @"-REG_PLUGIN";
                    // The combo index is cast to the library's PlugInType enum, and the enum's
                    // ToString is appended. The item order in cboPlugInType therefore decides
                    // which enum value is sent, and an index with no named member prints as a
                    // number.
                    strArguments += @" -TYPE=" + (PlugInType)cboPlugInType.SelectedIndex;
                    // The assembly, namespace and class values are always appended and never
                    // quoted, so an empty box yields a bare "-ASSEMBLYNAME=".
                    strArguments += @" -ASSEMBLYNAME=" + txtAssemblyName.Text.Trim();
                    strArguments += @" -NAMESPACE=" + txtNameSpace.Text.Trim();
                    strArguments += @" -CLASSNAME=" + txtClassName.Text.Trim();

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnUnRegisterPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnUnRegisterPlugIn_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    // Uses the same type, assembly, namespace and class fields as registration to
                    // identify the plug-in to remove.
                    strArguments = @"-UNREG_PLUGIN";
                    strArguments += @" -TYPE=" + (PlugInType)cboPlugInType.SelectedIndex;
                    strArguments += @" -ASSEMBLYNAME=" + txtAssemblyName.Text.Trim();
                    strArguments += @" -NAMESPACE=" + txtNameSpace.Text.Trim();
                    strArguments += @" -CLASSNAME=" + txtClassName.Text.Trim();

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnRunListener control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnRunListener_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameNotificator);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    // The listener receives only this switch; no key file or other field is
                    // passed.
                    strArguments = @"-LISTENING";

                    Process proExecThread = new Process();
                    // Unlike most helper calls, no hidden-window settings are applied here.
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    // Starts without waiting and keeps no reference, so the listener runs
                    // independently and no exit code or message is shown on success.
                    proExecThread.Start();

                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnShowInstalledUpdates control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnShowInstalledUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameNotificator);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    strArguments = @"-SHOW";
                    // The key file from the notifications group is appended without quotes. An
                    // empty box gives " -KEYFILE=".
                    strArguments += @" -KEYFILE=" + txtKeyFile2.Text.Trim();

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    // Waits for the notificator so that its exit code can be included in the
                    // message.
                    proExecThread.WaitForExit();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnShowPendingUpdates control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnShowPendingUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    // Pending updates come from the helper with no further arguments, although the
                    // button sits in the notifications group.
                    strArguments = @"-SHOW_PENDING";

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnShowAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnShowAllUpdates_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameNotificator);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    // Runs the notificator hidden with only this switch; the key-file box is not
                    // used.
                    strArguments = @"-ALL";

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnKeyFile2 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnKeyFile2_Click(object sender, EventArgs e)
        {
            // Fills the notifications key-file box, which only Show Installed Updates reads.
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "Text Files (.exe)|*.exe|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Multiselect = false;
            dlg.CheckPathExists = true;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtKeyFile2.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDeleteEntity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDeleteEntity_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    strArguments = @"-DELETE_ENTITY";

                    // The key file is always appended in quotes, even when empty, which gives
                    // -KEYFILE="".
                    strArguments += @" -KEYFILE=""" + txtKeyFileDeleteEntity.Text.Trim() + @"""";

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnKeyFileDeleteEntity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnKeyFileDeleteEntity_Click(object sender, EventArgs e)
        {
            // Same picker settings as the other key-file buttons; this one fills the delete-entity
            // box.
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "Text Files (.exe)|*.exe|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Multiselect = false;
            dlg.CheckPathExists = true;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtKeyFileDeleteEntity.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnKeyFileGetInfoEntity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnKeyFileGetInfoEntity_Click(object sender, EventArgs e)
        {
            // Same picker settings; this one fills the key-file box read by Get Info Entity.
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "Text Files (.exe)|*.exe|All Files (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Multiselect = false;
            dlg.CheckPathExists = true;
            dlg.CheckFileExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtKeyFileGetInfoEntity.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnGetInfoEntity control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnGetInfoEntity_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    strArguments = @"-INFO_ENTITY";

                    // Both values are always appended. The product id is unquoted, and the key
                    // file is quoted as in the delete call.
                    strArguments += @" -PRODUCTID=" + txtProductIdGetInfoEntity.Text.Trim();
                    strArguments += @" -KEYFILE=""" + txtKeyFileGetInfoEntity.Text.Trim() + @"""";

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    // Redirecting the streams requires UseShellExecute to be false, which is set
                    // just above.
                    proExecThread.StartInfo.RedirectStandardOutput = true;
                    proExecThread.StartInfo.RedirectStandardError = true;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    // Both streams are read to the end after the process exits and shown in full
                    // below the exit code.
                    string strStandardOutput = proExecThread.StandardOutput.ReadToEnd();
                    string strStandardError = proExecThread.StandardError.ReadToEnd();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode
                                    + Environment.NewLine + Environment.NewLine
                                    + @"StandardOutput: " + Environment.NewLine + strStandardOutput
                                    + Environment.NewLine + Environment.NewLine
                                    + @"StandardError: " + Environment.NewLine + strStandardError);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbCreateEntityByProductId control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbCreateEntityByProductId_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radios raises CheckedChanged on both buttons. Either handler derives the
            // same mode from its own state, so the final enabled state does not depend on which
            // event fires first.
            if (this.rbCreateEntityByProductId.Checked == true)
            {
                this.SetControlCreateEntity(ModeCreateEntity.ByProductId);
            }
            else
            {
                this.SetControlCreateEntity(ModeCreateEntity.ByFileMapping);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rbCreateEntityByFileMapping control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rbCreateEntityByFileMapping_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the product-id handler. When this radio is unchecked, the other one is now
            // checked, so the product-id mode applies.
            if (this.rbCreateEntityByFileMapping.Checked == true)
            {
                this.SetControlCreateEntity(ModeCreateEntity.ByFileMapping);
            }
            else
            {
                this.SetControlCreateEntity(ModeCreateEntity.ByProductId);
            }
        }

        /// <summary>
        /// Sets the control create entity.
        /// </summary>
        /// <param name="mode">The mode.</param>
        private void SetControlCreateEntity(ModeCreateEntity mode)
        {
            // Each mode enables one group and disables the other, so only the inputs the current
            // mode sends to the helper can be edited.
            switch (mode)
            {
                case ModeCreateEntity.ByProductId :
                    this.txtProductIdCreateEntity.Enabled = true;
                    this.txtKeyFileCreateEntity.Enabled = true;
                    this.btnKeyFileCreateEntity.Enabled = true;
                    this.txtVersion.Enabled = true;
                    this.cboUpdateModeForCheck.Enabled = true;
                    this.cboUpdateModeForDownload.Enabled = true;
                    this.cboUpdateModeForInstall.Enabled = true;
                    this.cboAtTimeOfDayForCheckUpdates.Enabled = true;
                    this.cboAtTimeOfDayForDownloadUpdates.Enabled = true;
                    this.cboAtTimeOfDayForInstallUpdates.Enabled = true;
                    this.txtSerialNumber.Enabled = true;
                    this.cboCulture.Enabled = true;
                    this.chkUserWarning.Enabled = true;

                    // The file-mapping controls are disabled in field mode, which matches their
                    // disabled state in the designer.
                    this.btnEditFileMapping.Enabled = false;
                    this.txtFileMapping.Enabled = false;
                    this.txtOptionalParameter.Enabled = false;

                    // The caption reverts to the singular form, the same as the designer's initial
                    // text.
                    this.btnCreateEntity.Text = "Create Entity";
                    
                    break;

                case ModeCreateEntity.ByFileMapping :
                    this.txtProductIdCreateEntity.Enabled = false;
                    this.txtKeyFileCreateEntity.Enabled = false;
                    this.btnKeyFileCreateEntity.Enabled = false;
                    this.txtVersion.Enabled = false;
                    this.cboUpdateModeForCheck.Enabled = false;
                    this.cboUpdateModeForDownload.Enabled = false;
                    this.cboUpdateModeForInstall.Enabled = false;
                    this.cboAtTimeOfDayForCheckUpdates.Enabled = false;
                    this.cboAtTimeOfDayForDownloadUpdates.Enabled = false;
                    this.cboAtTimeOfDayForInstallUpdates.Enabled = false;
                    this.txtSerialNumber.Enabled = false;
                    this.cboCulture.Enabled = false;
                    this.chkUserWarning.Enabled = false;

                    // The edit button becomes usable only in file-mapping mode. It is the only way
                    // to open the larger editor dialog.
                    this.btnEditFileMapping.Enabled = true;
                    this.txtFileMapping.Enabled = true;
                    this.txtOptionalParameter.Enabled = true;

                    // The plural caption signals file-mapping mode; the click handler itself reads
                    // the radio state, not this text.
                    this.btnCreateEntity.Text = "Create Entities";

                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnGetServiceVersion control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnGetServiceVersion_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    // Asks the helper for its version. The answer is expected in standard output,
                    // which is captured below.
                    strArguments = @"-GET_VERSION";

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    // Capturing output requires shell execution to be off, which is set on the
                    // previous line.
                    proExecThread.StartInfo.RedirectStandardOutput = true;
                    proExecThread.StartInfo.RedirectStandardError = true;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    string strStandardOutput = proExecThread.StandardOutput.ReadToEnd();
                    string strStandardError = proExecThread.StandardError.ReadToEnd();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode
                                    + Environment.NewLine + Environment.NewLine
                                    + @"StandardOutput: " + Environment.NewLine + strStandardOutput 
                                    + Environment.NewLine + Environment.NewLine
                                    + @"StandardError: " + Environment.NewLine + strStandardError);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnGetAllPlugInVersion control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnGetAllPlugInVersion_Click(object sender, EventArgs e)
        {
            try
            {
                string strPath = Path.Combine(Application.StartupPath, ExeNameHelper);

                if (File.Exists(strPath))
                {
                    string strArguments = string.Empty;
                    // Same capture pattern as the version call; only the switch differs.
                    strArguments = @"-ALL_PLUGIN_VERSION";

                    Process proExecThread = new Process();
                    proExecThread.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    proExecThread.StartInfo.CreateNoWindow = true;
                    proExecThread.StartInfo.UseShellExecute = false;
                    proExecThread.StartInfo.RedirectStandardOutput = true;
                    proExecThread.StartInfo.RedirectStandardError = true;
                    proExecThread.StartInfo.FileName = strPath;
                    proExecThread.StartInfo.Arguments = strArguments;

                    proExecThread.Start();
                    proExecThread.WaitForExit();

                    string strStandardOutput = proExecThread.StandardOutput.ReadToEnd();
                    string strStandardError = proExecThread.StandardError.ReadToEnd();

                    MessageBox.Show(@"ExePath: " + strPath
                                    + Environment.NewLine + Environment.NewLine
                                    + @"Arguments: " + strArguments
                                    + Environment.NewLine + Environment.NewLine
                                    + @"ExitCode: " + proExecThread.ExitCode
                                    + Environment.NewLine + Environment.NewLine
                                    + @"StandardOutput: " + Environment.NewLine + strStandardOutput 
                                    + Environment.NewLine + Environment.NewLine
                                    + @"StandardError: " + Environment.NewLine + strStandardError);
                }
                else
                {
                    MessageBox.Show(strPath + " no existe.");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Handles the Click event of the btnCreateNotification control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCreateNotification_Click(object sender, EventArgs e)
        {
            MessageBox.Show("En desarrollo...");
        }

        /// <summary>
        /// Handles the Click event of the btnEditFileMapping control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnEditFileMapping_Click(object sender, EventArgs e)
        {
            // A form opened with ShowDialog is not disposed when it closes, so the using block
            // releases it.
            using (FrmEditFileMapping frmEditFM = new FrmEditFileMapping())
            {
                // The editor starts with the current text box contents.
                frmEditFM.SetText(this.txtFileMapping.Text);
                if(frmEditFM.ShowDialog(this) == DialogResult.OK)
                {
                    this.txtFileMapping.Clear();
                    // The text is replaced only on OK. Cancel leaves the existing mapping text
                    // untouched.
                    this.txtFileMapping.Text = frmEditFM.GetText();
                }
            }
        }

        private void btnTest01_Click(object sender, EventArgs e)
        {
            // Reads the machine, user-domain and user names of the current process from
            // Environment and shows them together.
            string machineName = System.Environment.MachineName;
            string domainName = System.Environment.UserDomainName;
            string userName = System.Environment.UserName;

            MessageBox.Show("Machine name: "+machineName + Environment.NewLine + "Domain name: "+domainName+ 
                Environment.NewLine + "User name: "+userName);
        }


        private void btnTest02_Click(object sender, EventArgs e)
        {
            // Works on a fixed file path, and this handler has no try/catch, so a missing file or
            // parse error escapes the click handler.
            string strPath = @"V:\tester\Sage.UK.Central.AutoUpdateClient.xml";

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // With a null resolver, Load does not fetch external DTDs or entities referenced by
            // the file.
            doc.XmlResolver = null;
            doc.Load(strPath);

            // A null namespace URI creates the element in no namespace. The child elements below
            // are created the same way.
            System.Xml.XmlNode newGenre = doc.CreateNode(System.Xml.XmlNodeType.Element, "Genre_Genre_Country", null);
            System.Xml.XmlNode newTitle = doc.CreateElement("Title");
            newTitle.InnerText = "This title is created by code";

            System.Xml.XmlNode newUrl = doc.CreateElement("Url");
            // The element receives a fixed literal text; nothing from the form is used.
            newUrl.InnerText = @"http://forums.microsoft.com/MSDN/ShowPost.aspx?PostID=659406&SiteID=1";

            newGenre.AppendChild(newTitle);
            newGenre.AppendChild(newUrl);

            // Appended as the last child of the root, so each click adds another copy of the
            // element.
            doc.DocumentElement.AppendChild(newGenre);

            // Saves over the same file that was loaded, so the change is kept.
            doc.Save(strPath);
        }

        #endregion
    }
}
