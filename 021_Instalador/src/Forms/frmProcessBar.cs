/*
 * A fixed-size, centered dialog with a status label and a continuous progress bar, plus a
 * BackgroundWorker that reports progress and supports cancellation. Callers set Title, StatusText,
 * ProcessMax and ProcessValue, run their work on the exposed worker, and show the form modally or
 * modelessly. When the worker completes, the form closes itself. The closing and cancellation
 * flags are stored for callers but not read within this form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.Forms
{
    public class frmProcessBar : Form
    {
        private bool _bClosing;

        /// <summary>
        /// Cancellation is allowed unless a caller turns it off.
        /// </summary>
        private bool _bCancelationAllowed = true;

        private IContainer components;

        private ProgressBar processBar;

        private Label lblText;

        private BackgroundWorker ewWorker;

        /// <summary>
        /// Exposed so callers can attach their own DoWork handler and start the worker.
        /// </summary>
        public BackgroundWorker _BackgroundWorker => ewWorker;

        public bool _Closing
        {
            get
            {
                return _bClosing;
            }
            set
            {
                _bClosing = value;
            }
        }

        public bool _CancelationAllowed
        {
            get
            {
                return _bCancelationAllowed;
            }
            set
            {
                _bCancelationAllowed = value;
            }
        }

        public string Title
        {
            set
            {
                Text = value;
            }
        }

        public string StatusText
        {
            set
            {
                lblText.Text = value;
            }
        }

        public int ProcessMax
        {
            set
            {
                processBar.Maximum = value;
            }
        }

        public int ProcessValue
        {
            get
            {
                return processBar.Value;
            }
            set
            {
                // Only the upper bound is clamped: with Maximum 100, setting 120 shows 100 instead
                // of raising ArgumentOutOfRangeException.
                if (value > processBar.Maximum)
                {
                    value = processBar.Maximum;
                }
                processBar.Value = value;
            }
        }

        public frmProcessBar()
        {
            InitializeComponent();
        }

        public void _ShowDialog()
        {
            ShowDialog();
        }

        public void _Show()
        {
            Show();
        }

        /// <summary>
        /// Closing here ends a pending ShowDialog, so a modal caller resumes once the work
        /// finishes.
        /// </summary>
        private void ewWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Close();
        }

        private void ewWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ewWorker = new System.ComponentModel.BackgroundWorker();
            processBar = new System.Windows.Forms.ProgressBar();
            lblText = new System.Windows.Forms.Label();
            SuspendLayout();
            ewWorker.WorkerReportsProgress = true;
            ewWorker.WorkerSupportsCancellation = true;
            ewWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(ewWorker_ProgressChanged);
            ewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(ewWorker_RunWorkerCompleted);
            processBar.Location = new System.Drawing.Point(18, 42);
            processBar.Name = "processBar";
            processBar.Size = new System.Drawing.Size(441, 23);
            processBar.Step = 1;
            processBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            processBar.TabIndex = 0;
            lblText.AutoSize = true;
            lblText.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            lblText.Location = new System.Drawing.Point(18, 17);
            lblText.Name = "lblText";
            lblText.Size = new System.Drawing.Size(43, 17);
            lblText.TabIndex = 1;
            lblText.Text = "label1";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            base.ClientSize = new System.Drawing.Size(476, 77);
            base.Controls.Add(lblText);
            base.Controls.Add(processBar);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmProcessBar";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
