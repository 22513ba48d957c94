/*
 * Wraps a ProgressBarForm as a modeless status window that can be shown, replaced with new text
 * and closed. Show reuses the current form or creates one, and Close stops it and drops it, so the
 * next Show builds a fresh form.
 */
using System;
using System.Windows.Forms;
using CallaBex.ERP.ProgressBar;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.Batuz.Tools
{
    [ExcludeFromCodeCoverage]
    internal class ProgressBarStatus
    {
        private ProgressBarForm _progressBar = null;

        /// <summary>
        /// The finalizer only clears the reference; it does not stop or close a form that is still
        /// open.
        /// </summary>
        ~ProgressBarStatus()
        {
            if (_progressBar != null)
                _progressBar = null;
        }
        public void Show(string caption, string description, string description1, string literal)
        {
            try
            {
                // A form kept from an earlier Show is set up again, not replaced.
                if (_progressBar == null)
                    _progressBar = new ProgressBarForm();
                _progressBar.Type = 1;
                _progressBar.TimerInterval = 100;
                _progressBar.Initialize();
                _progressBar.Caption = caption;
                _progressBar.Description1 = description;
                _progressBar.Description2 = description1;
                _progressBar.Literal = literal;
                _progressBar.WithCancel = false;
                // The bar is fixed at 100 percent with no cancel button, so it shows status only,
                // not progress.
                _progressBar.Percentage = 100;
                _progressBar.Show();
                // Lets the UI thread process pending messages so that the form paints before the
                // caller's long work blocks the thread.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // The new exception carries only the message; the inner exception and its stack
                // are not kept.
                throw new Exception(ex.Message);
            }
        }
        public void UpdateMessage(string caption, string description, string description1, string literal)
        {
            // Updating closes the current form and shows a new one, because Close clears the field
            // that Show checks.
            Close();
            this.Show(caption, description, description1, literal);
        }
        public void Close()
        {
            try
            {
                if (_progressBar != null)
                {
                    _progressBar.ProgressBarStop();
                    _progressBar.Close();
                    // Clearing the field makes the next Show create a new form instead of reusing
                    // a closed one.
                    _progressBar = null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

    }
}
