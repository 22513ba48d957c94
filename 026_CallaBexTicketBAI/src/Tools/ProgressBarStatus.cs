/*
 * Shows a progress window from the ProgressBar library with the given texts and fixed settings:
 * type 1, a 100 ms timer, no cancel button and 100 percent. It can close that window again. Each
 * instance holds at most one form. Show reuses or creates it, Close stops and releases it, and
 * UpdateMessage changes the texts by closing the window and showing it anew.
 */
using CallaBex.ERP.ProgressBar;
using System;

namespace CallaBex.TicketBAI.Tools
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    internal class ProgressBarStatus
    {
        string _caption ="";
        string Description1 ="";
        string Description2 ="";
        ProgressBarForm _progressBar = null;

        /// <summary>
        /// The finalizer only drops the reference; it does not close the window.
        /// </summary>
        ~ProgressBarStatus()
        {
            if (_progressBar != null)
            {
                this._progressBar = null;
            }
                
        }

        public void Show(string caption, string description, string description1, string literal)
        {
            try
            {
                // Calling Show while a form is open reuses that form and initializes it again.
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
                _progressBar.Percentage = 100;
                _progressBar.Show();
                // Processes pending window messages once so the form paints even while the caller
                // keeps the thread busy.
                System.Windows.Forms.Application.DoEvents();
            }
            catch(Exception ex) 
            {
                // Any failure is rethrown as a plain Exception carrying only the message, so the
                // original type and stack trace are not kept.
                throw new Exception (ex.Message);
            }
            

        }

        public void UpdateMessage(string caption, string description, string description1, string literal)
        {
            this.Close();

            this.Show(caption, description, description1, literal);
        }

        /// <summary>
        /// Does nothing when no form is open, so repeated calls have no further effect.
        /// </summary>
        public void Close()
        {
            try
            {
                if (_progressBar != null)
                {
                    _progressBar.ProgressBarStop();
                    _progressBar.Close();
                    _progressBar = null;
                }
            }
            catch (Exception ex) { throw new Exception(ex.Message); }
        }
    }
}
