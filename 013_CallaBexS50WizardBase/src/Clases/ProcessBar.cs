/*
 * Drives a frmProcessBar dialog for a long task. InitGauge sets the title, text, start value and
 * maximum, Step advances the bar by one, and Close closes it. The form is created together with
 * this object, but it is shown only on the first InitGauge or UpdateGauge call, and only when the
 * show flag is true.
 */
using CallaBex.S50.WizardBase.Forms;
using System.Threading;

namespace CallaBex.S50.WizardBase.Clases
{
    public class ProcessBar
    {
        private frmProcessBar _processBar = new frmProcessBar();
        private string _title;
        private bool _showProcessBar;
        private bool _isShowing;
        private bool ShowProcessBar
        {
            get { return _showProcessBar; }
        }
        private string Title
        {
            get { return _title; }
        }
        private const int SleepTime = 1000;

        public ProcessBar(bool show, string title)
        {
            _showProcessBar = show;
            _title = title;
        }
        private void UpdateGauge(int processValue, string text = "")
        {
            if (!string.IsNullOrEmpty(text))
            {
                _processBar.StatusText = text;
            }
            _processBar.ProcessValue = processValue;
            _processBar.Refresh();
            // Every update blocks the calling thread for SleepTime. For example, a gauge with
            // maximum 5 that is stepped five times after InitGauge takes at least six seconds.
            Thread.Sleep(SleepTime);
            if (!(_isShowing) && (_showProcessBar))
            {
                _isShowing = true;
                _processBar.Show();
            }
        }
        public void Step()
        {
            _processBar.Refresh();
            Thread.Sleep(SleepTime);
            // The form clamps values above its maximum, so extra Step calls leave the bar full.
            // Step never shows the form.
            _processBar.ProcessValue++;
        }

        public void InitGauge(int processValue, int processMax, string text)
        {
            _processBar.Title = _title;
            _processBar.StatusText = text;
            _processBar.ProcessValue = processValue;
            _processBar.ProcessMax = processMax;
            _processBar.Refresh();
            Thread.Sleep(SleepTime);
            if (!(_isShowing) && (_showProcessBar))
            {
                _isShowing = true;
                _processBar.Show();
            }
        }
        public void Close()
        {
            // Closes only a form that this object showed; otherwise nothing happens.
            if ((_isShowing) && (_showProcessBar))
            {
                _isShowing = false;
                _processBar.Close();
            }
        }
    }
}
