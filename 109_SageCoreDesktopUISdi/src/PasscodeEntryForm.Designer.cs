using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Core.Desktop.UI.Sdi
{
    public class PasscodeEntryForm : Form
    {
        public enum State
        {
            PasscodeEntry,
            GettingDetails,
            PromptForConsent,
            Consented,
            Consenting
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FontManager _fontManager = new FontManager();

        State _currentState;
        PasscodePageBase _currentPage;

        protected List<PasscodePageBase> Pages { get; private set; } = new List<PasscodePageBase>();

        public PasscodeEntryForm(string appAdapterId, string connectivityAdapterId, string datasetId, IDataProvider dataProvider)
        {
            AppAdapterId = appAdapterId;
            ConnectivityAdapterId = connectivityAdapterId;
            DatasetId = datasetId;
            DataProvider = dataProvider;

            InitializeComponent();

            PasscodeEntryPage = new PasscodePage();
            GettingDetailsPage = new PasscodeGettingDetailsPage();
            ConsentPage = new PasscodeConsentDetailsPage();
            ConsentingPage = new PasscodeConsentingPage();
            ConsentedPage = new PasscodeConsentedPage();

            Pages.AddRange(new PasscodePageBase[]
            {
                PasscodeEntryPage,
                GettingDetailsPage,
                ConsentPage,
                ConsentingPage,
                ConsentedPage
            });

            CurrentState = State.PasscodeEntry;
        }

        public string Passcode { get; set; }
        public IConsentDetails Consent { get; private set; }
        public IIntegrationDetails IntegrationDetails { get; private set; }
        public Exception CurrentException { get; private set; }
        public IDataProvider DataProvider { get; private set; }
        public string AppAdapterId { get; private set; }
        public string ConnectivityAdapterId { get; private set; }
        public string DatasetId { get; private set; }

        protected PasscodePage PasscodeEntryPage { get; set; }
        protected PasscodeGettingDetailsPage GettingDetailsPage { get; set; }
        public PasscodeConsentDetailsPage ConsentPage { get; set; }
        public PasscodeConsentingPage ConsentingPage { get; set; }
        public PasscodeConsentedPage ConsentedPage { get; set; }

        public State CurrentState
        {
            get { return _currentState; }
            set
            {
                _currentState = value;
                switch (_currentState)
                {
                    case State.PasscodeEntry:
                        SelectPage(PasscodeEntryPage);
                        break;
                    case State.GettingDetails:
                        SelectPage(GettingDetailsPage);
                        break;
                    case State.PromptForConsent:
                        SelectPage(ConsentPage);
                        break;
                    case State.Consenting:
                        SelectPage(ConsentingPage);
                        break;
                    case State.Consented:
                        SelectPage(ConsentedPage);
                        break;
                    default:
                        return;
                }

            }
        }

        private void SelectPage(PasscodePageBase currentPage)
        {
            foreach (PasscodePageBase page in Pages)
            {
                if (ReferenceEquals(page, currentPage))
                {
                    if (!Controls.Contains(page))
                    {
                        Controls.Add(page);
                        page.Dock = DockStyle.Fill;
                        page.OkClicked += Page_OkClicked;
                        page.CancelClicked += Page_CancelClicked;
                        _currentPage = page;
                        page.OnShown();
                    }
                }
                else
                {
                    if (Controls.Contains(page))
                    {
                        page.OnHidden();
                        page.OkClicked -= Page_OkClicked;
                        page.CancelClicked -= Page_CancelClicked;
                        Controls.Remove(page);
                    }
                }
            }

            Font font = _fontManager.GetFont("Lato", Font.SizeInPoints);
            _fontManager.ApplyFont(font, this);
        }

        private void Page_OkClicked(object sender, EventArgs e)
        {
            switch (CurrentState)
            {
                case State.PasscodeEntry:
                    Passcode = PasscodeEntryPage.Passcode;
                    SubmitPasscode();
                    break;
                case State.PromptForConsent:
                    ApproveConsent();
                    break;
                case State.Consented:
                    DialogResult = DialogResult.OK;
                    break;
                default:
                    break;
            }
        }

        private void SubmitPasscode()
        {
            CurrentState = State.GettingDetails;
            Consent = null;
            CurrentException = null;
            bgGetDetails.RunWorkerAsync();
        }

        private void ApproveConsent()
        {
            CurrentState = State.Consenting;
            CurrentException = null;
            bgApprove.RunWorkerAsync();
        }

        private void Page_CancelClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void bgGetDetails_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                Consent = DataProvider.SubmitPasscode(AppAdapterId, ConnectivityAdapterId, DatasetId, Passcode);
            }
            catch (Exception ex)
            {
                CurrentException = ex;
            }
        }

        private void bgGetDetails_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (Consent == null)
            {
                CurrentState = State.PasscodeEntry;
                PasscodeEntryPage.Error = CurrentException;
            }
            else
            {
                ConsentPage.Consent = Consent;
                CurrentState = State.PromptForConsent;
            }
        }

        private void bgApprove_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                IntegrationDetails = DataProvider.ApproveConsent(AppAdapterId, ConnectivityAdapterId, DatasetId, Passcode);
            }
            catch (Exception ex)
            {
                CurrentException = ex;
            }
        }

        private void bgApprove_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (CurrentException != null)
            {
                CurrentState = State.PasscodeEntry;
                PasscodeEntryPage.Error = CurrentException;
            }
            else
            {
                CurrentState = State.Consented; 
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _currentPage?.OnShown();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasscodeEntryForm));
            this.bgGetDetails = new System.ComponentModel.BackgroundWorker();
            this.bgApprove = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // bgGetDetails
            // 
            this.bgGetDetails.WorkerSupportsCancellation = true;
            this.bgGetDetails.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgGetDetails_DoWork);
            this.bgGetDetails.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgGetDetails_RunWorkerCompleted);
            // 
            // bgApprove
            // 
            this.bgApprove.WorkerSupportsCancellation = true;
            this.bgApprove.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgApprove_DoWork);
            this.bgApprove.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgApprove_RunWorkerCompleted);
            // 
            // PasscodeEntryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasscodeEntryForm";
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bgGetDetails;
        private System.ComponentModel.BackgroundWorker bgApprove;
    }
}
