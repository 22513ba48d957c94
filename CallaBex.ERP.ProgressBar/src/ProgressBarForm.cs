using System;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.ERP.ProgressBar.Controls;

// The progress window that the fiscal-book parts (CallaBex.Batuz, CallaBex.TicketBAI) show while they
// work: a caption, two description lines, a literal and the bar of CallaBex.ERP.ProgressBar.Controls.
namespace CallaBex.ERP.ProgressBar
{
    public class ProgressBarForm : Form
    {
        private ProgressBarControl _bar;
        private Label _description1;
        private Label _description2;
        private Label _literal;
        private Button _cancel;
        private Timer _timer;

        /// <summary>0 fills the bar up to Percentage; 1 runs it without end.</summary>
        public int Type { get; set; }
        public int TimerInterval { get; set; } = 100;
        public int Percentage { get; set; }
        public bool WithCancel { get; set; }
        public string Caption { get { return Text; } set { Text = value; } }
        public string Description1 { get { return _description1?.Text; } set { Initialize(); _description1.Text = value; } }
        public string Description2 { get { return _description2?.Text; } set { Initialize(); _description2.Text = value; } }
        public string Literal { get { return _literal?.Text; } set { Initialize(); _literal.Text = value; } }

        public void Initialize()
        {
            if (_bar != null)
                return;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ClientSize = new Size(300, 150);
            _description1 = new Label { Location = new Point(12, 10), Size = new Size(276, 18) };
            _description2 = new Label { Location = new Point(12, 30), Size = new Size(276, 18) };
            _bar = new ProgressBarControl { Location = new Point(18, 55), Size = new Size(264, 32), MinValue = 0, MaxValue = 100 };
            _literal = new Label { Location = new Point(12, 92), Size = new Size(276, 18) };
            _cancel = new Button { Text = "Cancelar", Location = new Point(213, 115), Visible = false, DialogResult = DialogResult.Cancel };
            _cancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { _description1, _description2, _bar, _literal, _cancel });
            _timer = new Timer();
            _timer.Tick += (s, e) => _bar.Value = Type == 1 ? (_bar.Value + 5) % 101 : Math.Min(100, Math.Max(0, Percentage));
        }

        protected override void OnShown(EventArgs e)
        {
            Initialize();
            _bar.BarType = Type == 1 ? ProgressBarControl.BarTypeEnum.Infinite : ProgressBarControl.BarTypeEnum.Progresive;
            _cancel.Visible = WithCancel;
            _timer.Interval = TimerInterval > 0 ? TimerInterval : 100;
            _timer.Start();
            base.OnShown(e);
        }

        public void ProgressBarStop()
        {
            _timer?.Stop();
            _bar?.ProgressBarStop();
        }
    }
}
