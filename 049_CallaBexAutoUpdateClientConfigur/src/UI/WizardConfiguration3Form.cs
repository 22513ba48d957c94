/*
 * Shows the wizard's last step. On load it signals that going back is allowed and going forward is
 * not, then fills its two labels with a title and a message. The text comes from an optional file
 * beside the executing assembly; the form falls back to built-in strings when the file is absent
 * or reading it fails.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class WizardConfiguration3Form : Form, IWizardStepForm
    {
        /// <summary>
        /// The file is looked up in the directory of the executing assembly.
        /// </summary>
        private const string FILE_TEXT_NAME = "TextWizardFinalStep.txt";
        private const string TITLE_GENERIC = "Ha finalizado la configuración del sistema de actualizaciones Live Update.";
        private const string MSG_GENERIC = "Recuerda que puedes cambiar las opciones de configuración siempre que desees desde la opción \"Live Update\"";

        public string GetWindowTitle()
        {
            return "LiveUpdate – Actualizaciones automáticas del software Sage";
        }

        public bool IsPossibleToContinue()
        {
            return true;
        }

        public event FormReadyToChangeWizardStep FormReadyForNextStep;
        public event FormReadyToChangeWizardStep FormReadyForPreviousStep;

        public WizardConfiguration3Form()
        {
            InitializeComponent();
        }

        #region Events

        private void WizardConfiguration3Form_Load(object sender, EventArgs e)
        {
            FormReadyForPreviousStep(this, true);
            // Passing false for the next step marks this as the final step.
            FormReadyForNextStep(this, false);

            ShowText();
        }

        #endregion Events


        #region Private methods

        /// <summary>
        /// Show title and message
        /// </summary>
        private void ShowText()
        {
            string title = TITLE_GENERIC;
            string message = MSG_GENERIC;

            StreamReader reader = null;
            try
            {
                // CodeBase is a URI, so it goes through Uri and LocalPath to become a file system
                // path.
                Uri assemblyUri = new Uri(Assembly.GetExecutingAssembly().CodeBase);

                string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(assemblyUri.LocalPath), FILE_TEXT_NAME);

                if (File.Exists(path))
                {
                    // Once the file exists, its content replaces the defaults entirely. A file
                    // holding only blank or # lines leaves both labels empty.
                    title = string.Empty;
                    message = string.Empty;
                    int cont = 0;
                    string line = string.Empty;

                    reader = new StreamReader(path, Encoding.UTF8);
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Blank, whitespace-only and #-prefixed lines are skipped. The first
                        // remaining line becomes the title, untrimmed, and each later one is
                        // appended with a newline. For the lines "# note", "A", "B", "C", the
                        // title is "A" and the message is "B" then "C", each followed by a
                        // newline.
                        if (!string.IsNullOrEmpty(line.Trim()) && !line.Trim().StartsWith("#"))
                        {
                            cont++;
                            if (cont == 1)
                            {
                                title = line;
                            }
                            else
                            {
                                message = message + line + System.Environment.NewLine;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, even partway through the file, discards the partial text and
                // restores both defaults.
                title = TITLE_GENERIC;
                message = MSG_GENERIC;
            }
            finally
            {
                if (reader != null)
                    reader.Close();

                // Setting the labels in finally means they get a value on every path, replacing
                // the designer text.
                this.lblTextTitle.Text = title;
                this.lblText.Text = message;
            }
        }

        #endregion Private methods
    }
}
