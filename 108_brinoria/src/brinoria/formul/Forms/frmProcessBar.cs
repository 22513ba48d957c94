/*
 * Shows a dialog with a status label and a progress bar, driven by a BackgroundWorker that the
 * form creates and exposes through _BackgroundWorker. Callers report progress with an
 * InfoProgresBar as the user state. The ProgressChanged handler copies its title, message, value
 * and maximum onto the form. Closing the form while the worker is busy either asks the user to
 * cancel the operation or refuses, depending on _CancelationAllowed, unless _Closing has been set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Classes;

namespace brinoria.formul.Forms
{
    public class frmProcessBar : FormBase
    {
        private System.ComponentModel.BackgroundWorker ewWorker;
        /// <summary>
        /// When true, FormClosing skips the busy check, so the form closes without prompting.
        /// </summary>
        private bool _bClosing;

        public System.ComponentModel.BackgroundWorker _BackgroundWorker
        {
            get { return ewWorker; }
        }
        public bool _Closing
        {
            get { return this._bClosing; }
            set { this._bClosing = value; }
        }

        /// <summary>
        /// Defaults to true, so closing while busy asks for confirmation unless a caller turns this
        /// off.
        /// </summary>
        private bool _bCancelationAllowed = true;


        public frmProcessBar()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;
        }

        public string Title
        {
            set
            {
                this.Text = value;
            }
        }

        public bool _CancelationAllowed
        {
            get { return this._bCancelationAllowed; }
            set { this._bCancelationAllowed = value; }
        }

        public string StatusText
        {
            set
            {
                this.lblText.Text = value;
            }
        }

        public int ProcessMax
        {
            set
            {
                this.processBar.Maximum = value;
            }
        }

        public int ProcessValue
        {
            get
            {
                return this.processBar.Value;
            }
            // Clamps only from above: with Maximum 100, setting 150 stores 100; there is no lower
            // check.
            set
            {
                if (value > processBar.Maximum)
                    value = processBar.Maximum;
                this.processBar.Value = value;
            }
        }


        private void ewWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Any other user-state type is ignored, so such a report leaves the form unchanged.
            if (e.UserState is InfoProgresBar)
            {
                InfoProgresBar oInfo = (InfoProgresBar)e.UserState;
                this.Title = oInfo._cMessageGeneral;
                StatusText = oInfo._cMessage;
                ProcessValue = oInfo._nProgress;
                ProcessMax = oInfo._nMax;
                // Refresh forces an immediate repaint, so the new text and bar position show at
                // once.
                Refresh();
            }
        }

        private void frmProcessBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_bClosing && ewWorker.IsBusy)
            {
                if (_bCancelationAllowed)
                {
                    // On Yes the worker is asked to cancel and the close goes ahead; on No the
                    // close is stopped if the worker is still busy.
                    if (DialogResult.Yes == _MessageBox(String.Format("Se está {0}.{1}¿Está seguro de cancelar la operación ?", _ObtenerText(false).ToLower(), Environment.NewLine),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No))
                    {
                        ewWorker.CancelAsync();
                    }
                    else if (ewWorker.IsBusy)
                        e.Cancel = true;
                }
                else
                {
                    // Without cancellation permission, a busy close is always blocked and the user
                    // is told why.
                    e.Cancel = true;
                    _MessageBox(String.Format("La operación no se puede cancelar."),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewprogressbar processBar;
        private brinoria.objetos.ewlabel lblText;

        private void InitializeComponent()
        {
            this.ewWorker = new System.ComponentModel.BackgroundWorker();
            this.processBar = new brinoria.objetos.ewprogressbar();
            this.lblText = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewWorker
            // 
            this.ewWorker.WorkerReportsProgress = true;
            this.ewWorker.WorkerSupportsCancellation = true;
            this.ewWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ewWorker_ProgressChanged);
            // 
            // processBar
            // 
            this.processBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.processBar.Location = new System.Drawing.Point(18, 42);
            this.processBar.Name = "processBar";
            this.processBar.Size = new System.Drawing.Size(441, 23);
            this.processBar.Step = 1;
            this.processBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.processBar.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblText.Location = new System.Drawing.Point(18, 17);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(43, 17);
            this.lblText.TabIndex = 1;
            this.lblText.Text = " ";
            // 
            // frmProcessBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(476, 77);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.processBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProcessBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmProcessBar_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
