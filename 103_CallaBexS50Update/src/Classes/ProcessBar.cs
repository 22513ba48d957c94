/*
 * Drives an frmProcessBar window for progress reporting. InitGauge sets the title, text, current
 * value and maximum, and shows the window once if showing was requested. Step then advances the
 * value by one, and Close closes the window only if it was shown. Every refresh blocks the calling
 * thread for one second.
 */
using CallaBex.S50.Update.Form;
using System.Threading;


namespace CallaBex.S50.Update.Classes
{
    public class ProcessBar
    {
        /// <summary>
        /// Created when the object is built, even when show is false, so values are still written
        /// to it.
        /// </summary>
        frmProcessBar _processBar = new frmProcessBar();
        private string _title;
        private bool _showProcessBar;
        /// <summary>
        /// Makes sure Show is called only once, whether it is first reached from InitGauge or
        /// UpdateGauge.
        /// </summary>
        bool _isShowing;
        /// <summary>
        /// Each visible update sleeps this many milliseconds, so ten Steps block for about ten
        /// seconds.
        /// </summary>
        private const int SleepTime = 1000;

        private bool ShowProcessBar => _showProcessBar;
        private string Title => _title;

        public ProcessBar(bool show, string title)
        {
            _showProcessBar = show;
            _title = title;
        }

        private void UpdateGauge(int processValue, string text = "")
        {
            if (!string.IsNullOrEmpty(text)) { _processBar.StatusText = text; }
            _processBar.ProcessValue = processValue;
            if (_showProcessBar)
            {
                _processBar.Refresh();
                Thread.Sleep(SleepTime);

                if (!_isShowing)
                {
                    _isShowing = true;
                    _processBar.Show();
                }
            }
        }


        /// <summary>
        /// Refreshes and sleeps even when showing is off, and the repaint happens before the
        /// increment.
        /// </summary>
        public void Step()
        {
            _processBar.Refresh();
            Thread.Sleep(SleepTime);
            _processBar.ProcessValue += 1;
        }
           
        public void InitGauge(int processValue, int processMax, string text)
        {
            _processBar.Title = _title;
            _processBar.StatusText = text;
            _processBar.ProcessValue = processValue;
            _processBar.ProcessMax = processMax;
            if (_showProcessBar)
            {
                _processBar.Refresh();
                Thread.Sleep(SleepTime);
                if (!_isShowing)
                {
                    _isShowing = true;
                    _processBar.Show();
                }
            } 
        }

        public void Close()
        {
            // Does nothing if the window was never shown or showing is off.
            if (_isShowing && _showProcessBar)
            {
                _isShowing = false;
                _processBar.Close();
            }
        }
    }
}
