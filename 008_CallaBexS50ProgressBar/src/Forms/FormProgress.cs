/*
 * Shows a borderless, topmost 80x20 window with an animated image, then fades it out when waiting
 * ends. The argument constructor parses one '|'-separated string into a file path, a centre point
 * and a maximum time. OnHandleCreated places the window and starts a timer whose ticks close it
 * once the file is gone after the minimum time, or once the maximum time passes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
namespace CallaBex.S50.ProgressBar.Forms {
    public class FormProgress : Form {
        private DateTime _dHoraInicio;
        private System.Windows.Forms.Timer _oTimer;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxRefresh;
        private int _nTiempoMaximo = 2000;
        private int _nTiempoMinimo = 500;
        private string _cFilePath = string.Empty;
        private Point _oPointCenter = new Point(0, 0);

        public FormProgress() {
            InitializeComponent();
        }

        public FormProgress(string[] args) {
            InitializeComponent();

            if (args.Count() >= 1) {
                var argumentos = Convert.ToString(args[0]).Split('|');
                // A short or malformed argument stops parsing where it fails; fields already set
                // keep their parsed values and the rest keep their defaults.
                try {
                    this._cFilePath = argumentos[0];
                    int nX = Convert.ToInt32(argumentos[1]);
                    int nY = Convert.ToInt32(argumentos[2]);
                    // Turns the requested centre into a top-left corner: "x|400|300|5000" puts the
                    // 80x20 form at (360, 290).
                    this._oPointCenter = new Point(nX - (this.Width / 2), nY - (this.Height / 2));
                    this._nTiempoMaximo = Convert.ToInt32(argumentos[3]);
                } catch (Exception) {
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            this.pictureBoxRefresh.Image = brinoria.images.Properties.Resources.working_animated80x20;
            // (0,0) stands for no position given, so a requested centre of exactly (40,10) is also
            // screen-centred.
            if (_oPointCenter != new Point(0, 0)) {
                Location = _oPointCenter;
            } else {
                CenterToScreen();
            }
            _dHoraInicio = DateTime.Now;
            if (_oTimer == null) {
                _oTimer = new System.Windows.Forms.Timer();
                // Without a file there is nothing to poll, so one tick at the maximum time is
                // enough; a file is checked every 100 ms.
                if (string.IsNullOrEmpty(this._cFilePath)) {
                    _oTimer.Interval = this._nTiempoMaximo;
                } else {
                    _oTimer.Interval = 100;
                }
                _oTimer.Tick += new EventHandler(Timer_Tick);
                _oTimer.Start();
            }
        }

        private void Timer_Tick(object sender, EventArgs e) {
            TimeSpan oDatSpan = DateTime.Now - _dHoraInicio;
            if (((!string.IsNullOrEmpty(this._cFilePath) && !System.IO.File.Exists(this._cFilePath)) && oDatSpan.TotalMilliseconds >= this._nTiempoMinimo) || oDatSpan.TotalMilliseconds >= this._nTiempoMaximo) {
                // The timer is stopped and released before the fade so no later tick starts
                // another fade.
                _oTimer?.Stop();
                if (_oTimer != null) {
                    _oTimer.Enabled = false;
                    _oTimer?.Dispose();
                }
                FadeOut();
            }
        }

        private void FadeOut() {
            // Fades only from full opacity, in ten 0.1 steps that block the UI thread, and then
            // closes.
            if (Opacity == 1.0) {
                while (Opacity > 0) {
                    Thread.Sleep(1);
                    Opacity -= (10*0.01);
                }
                Opacity = 0.0;
                Close();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The timer is not held in components, so it is released here separately.
                if (_oTimer != null) {
                    _oTimer.Enabled = false;
                    _oTimer?.Dispose();
                }
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.pictureBoxRefresh = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefresh)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxRefresh
            // 
            this.pictureBoxRefresh.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxRefresh.Name = "pictureBoxRefresh";
            this.pictureBoxRefresh.Size = new System.Drawing.Size(80, 20);
            this.pictureBoxRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxRefresh.TabIndex = 0;
            this.pictureBoxRefresh.TabStop = false;
            // 
            // FormProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(80, 20);
            this.Controls.Add(this.pictureBoxRefresh);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(80, 20);
            this.MinimumSize = new System.Drawing.Size(80, 20);
            this.Name = "FormProgress";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormProgress";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRefresh)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
