/*
 * Hosts a web view supplied through IBrowser inside a WinForms user control that is also exposed
 * to COM, and loads pages into it from values held by a parameter provider. LaunchHub and
 * LaunchDirectServiceActionPage read the provider's fields, serialize them to JSON and POST them
 * to a path under a base address chosen from Delegate.ServerConfig. Navigate loads any URL and
 * shows a back button that reloads the hub. Every navigation the browser reports goes through
 * Browser_NavigationStarted, which moves to the UI thread and treats unlisted schemes as custom.
 * Initialize, or the constructor that takes a browser, must run before anything else, because it
 * builds the child controls around the browser. Protected virtual hooks let subclasses adjust the
 * UI after each layout switch.
 */
using Newtonsoft.Json;
using Sage.ConnectedServicesHub.Control.Common;
using Sage.ConnectedServicesHub.Control.WinForm.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Sage.ConnectedServicesHub.Control.WinForm
{
    /// <summary>
    /// This class implements a UserControl like interface with a Web Browser control.
    /// </summary>
    [ProgId("ConnectedServiceHub.ConnectedServicesHubControl")]
    [Guid("20DAA6F8-35D2-4346-8338-AAA5FAF086F5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IConnectedServicesHubControl))]
    [ComSourceInterfaces(typeof(IConnectedServicesHubControl_Events))]
    public class ConnectedServicesHubControl : UserControl, IConnectedServicesHubControl
    {
        /// <summary>
        /// Event Handler for CustomUriSchemeEvent.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Arugment.</param>
        public delegate void CustomUriSchemeEventHandler(object sender, CustomUriSchemeEventArgs e);

        /// <summary>
        /// Schemes treated as ordinary navigation. Any URI whose scheme is not in this list counts
        /// as custom in IsUriCustomScheme. The static constructor fills it once for all instances.
        /// </summary>
        private static readonly List<string> ExistingSchemes;
        /// <summary>
        /// A navigation whose scheme matches this, compared case-insensitively, reloads the hub
        /// instead of raising CustomUriSchemeEvent.
        /// </summary>
        private const string BACK_TO_HUBPAGE = "backtohubpage";
        /// <summary>
        /// Prefixed to every button caption so that the right-aligned text keeps some space from
        /// the image, which is aligned to the left.
        /// </summary>
        private const string BACK_BUTTON_IMAGE_OFFSET = "     ";

        /// <summary>
        /// The error image is centred horizontally and raised this many pixels above the vertical
        /// centre.
        /// </summary>
        private const int ErrorPictureBoxOffset = 150;
        /// <summary>
        /// Pushes the second error label this many pixels below centre. InitializeComponent also
        /// uses it as that label's maximum height.
        /// </summary>
        private const int ErrorLabel2BoxOffset = 50;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel Row2Panel;
        private System.Windows.Forms.Panel ErrorPanel;
        /// <summary>
        /// Supplied by Initialize. InitializeComponent places its BrowserControl in Row2Panel, and
        /// Dispose sets the field back to null.
        /// </summary>
        private IBrowser m_webBrowser;
        private System.Windows.Forms.Label ErrorLabel1;
        private System.Windows.Forms.Label ErrorLabel2;
        private System.Windows.Forms.PictureBox ErrorPictureBox;

        /// <summary>
        /// Constructor for the design time.
        /// </summary>
        public ConnectedServicesHubControl()
        {
        }

        /// <summary>
        /// Constructor for Connected Services Hub Control.
        /// </summary>
        /// <param name="browser">Browser.</param>
        public ConnectedServicesHubControl(IBrowser browser)
        {
            // The parameterless constructor builds no child controls, so a control created that
            // way needs Initialize before any other member is used.
            Initialize(browser);
        }

        /// <summary>
        /// Initialize the Connected Services Hub.
        /// </summary>
        /// <param name="browser">Browser.</param>
        public void Initialize(IBrowser browser)
        {
            // Must be assigned before InitializeComponent, which reads m_webBrowser.BrowserControl
            // to add it to Row2Panel. A null browser fails there.
            m_webBrowser = browser;
            InitializeComponent();
            // Each call to Initialize rebuilds the child controls and adds another handler, so it
            // is meant to run once per control.
            m_webBrowser.NavigationStarted += Browser_NavigationStarted;
        }

        /// <summary>
        /// Cleanup any resources being used.
        /// </summary>
        /// <param name="disposing">If true, managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The handler is detached so the browser stops calling into a disposed control. The
            // null check covers the design-time constructor and a repeated Dispose.
            if (m_webBrowser != null)
            {
                m_webBrowser.NavigationStarted -= Browser_NavigationStarted;
            }
            m_webBrowser = null;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static ConnectedServicesHubControl()
        {
            ExistingSchemes = new List<string>();
            // All Uri scheme constants are lowercase, which matches how Uri.Scheme reports
            // schemes, so the Contains check below finds them.
            ExistingSchemes.Add(Uri.UriSchemeFile);
            ExistingSchemes.Add(Uri.UriSchemeFtp);
            ExistingSchemes.Add(Uri.UriSchemeGopher);
            ExistingSchemes.Add(Uri.UriSchemeHttp);
            ExistingSchemes.Add(Uri.UriSchemeHttps);
            ExistingSchemes.Add(Uri.UriSchemeMailto);
            ExistingSchemes.Add(Uri.UriSchemeNetPipe);
            ExistingSchemes.Add(Uri.UriSchemeNetTcp);
            ExistingSchemes.Add(Uri.UriSchemeNews);
            ExistingSchemes.Add(Uri.UriSchemeNntp);
            // Added by hand so that about: pages are not reported as custom schemes.
            ExistingSchemes.Add("about");
        }

        /// <summary>
        /// ParameterProvider.
        /// </summary>
        public global::Sage.ConnectedServicesHub.Control.Common.IParameterProvider Delegate { get; set; }
        
        /// <summary>
        /// ParameterProviderUI.
        /// </summary>
        public global::Sage.ConnectedServicesHub.Control.Common.IParameterProviderUI UIDelegate { get; set; }

        /// <summary>
        /// Event for Custom Uri Scheme.
        /// </summary>
        public event CustomUriSchemeEventHandler CustomUriSchemeEvent;

        /// <summary>
        /// Launch Hub.
        /// </summary>
        public void LaunchHub()
        {
            // Only Delegate is required. UIDelegate is optional, and default English captions are
            // used when it is missing.
            if (Delegate == null)
            {
                throw new InvalidOperationException("ParameterProvider Delegate must be set before you can Launch the Hub Page.");
            }
            
            // Every base address returned by GetServerURLFromServerConfig ends in a slash, so the
            // path is appended directly.
            string url = this.GetServerURLFromServerConfig() + "home/HubPage";
            // Values are read at launch time, so entries changed through AddService or
            // AddAdditionalParameter before this call are included in the posted body.
            var constructedUrlParameters = new HubPageClientParameters(
                this.Delegate.ProductLine,
                this.Delegate.Version,
                this.Delegate.Edition,
                this.Delegate.Language,
                this.Delegate.CustomerID,
                this.Delegate.VisitorID,
                this.Delegate.ShowBannerSection,
                this.Delegate.Services,
                this.Delegate.AdditionalParameters);

            // Switches to hub mode before posting: the back button is hidden and row 0 collapses
            // to zero height. The NavigationComplete hook runs before the request starts.
            NavigateUIHelperBase(true);

            var urlParameters = string.Empty;
            if (constructedUrlParameters != null)
            {
                // Json.NET serializes HubPageClientParameters, so the body's shape follows that
                // type's public members.
                urlParameters = JsonConvert.SerializeObject(constructedUrlParameters);
            }
            else
            {
                throw new ArgumentNullException("Parameters cannot be null.");
            }

            ////Build server web request
            Byte[] encodedPostData = System.Text.Encoding.UTF8.GetBytes(urlParameters);

            // The body is sent as UTF-8 JSON. The header string is handed to the browser
            // unchanged.
            m_webBrowser.NavigateWithPost(url, new MemoryStream(encodedPostData), "Content-Type: application/json");
        }

        /// <summary>
        /// Launch DirectServiceActionPage.
        /// </summary>
        public void LaunchDirectServiceActionPage()
        {
            if (Delegate == null)
            {
                throw new InvalidOperationException("ParameterProvider Delegate must be set before you can Launch the Hub Page.");
            }

            // Same flow as LaunchHub, but with a different path. The back button is also hidden
            // here.
            string serverUrl = this.GetServerURLFromServerConfig() + "home/DirectServiceActionPage";
            var constructedUrlParameters = new HubPageClientParameters(
                this.Delegate.ProductLine,
                this.Delegate.Version,
                this.Delegate.Edition,
                this.Delegate.Language,
                this.Delegate.CustomerID,
                this.Delegate.VisitorID,
                this.Delegate.ShowBannerSection,
                this.Delegate.Services,
                this.Delegate.AdditionalParameters);

            NavigateUIHelperBase(true);

            string urlParameters = string.Empty;
            if (constructedUrlParameters != null)
            {
                urlParameters = JsonConvert.SerializeObject(constructedUrlParameters);
            }
            else
            {
                throw new ArgumentNullException("Parameters cannot be null.");
            }

            //// Build server web request
            byte[] encodedPostData = System.Text.Encoding.UTF8.GetBytes(urlParameters);

            m_webBrowser.NavigateWithPost(serverUrl, new MemoryStream(encodedPostData), "Content-Type: application/json");
        }

        /// <summary>
        /// Navigate.
        /// </summary>
        /// <param name="url">Url.</param>
        public void Navigate(string url)
        {
            // Unlike the launch methods, this one shows the back row. new Uri throws on a null,
            // relative or malformed string after the UI has already switched.
            NavigateUIHelperBase(false);
            m_webBrowser.NavigateTo(new Uri(url));
        }

        /// <summary>
        /// Puts the control into browser mode. true hides the back button and sets row 0 to 0 px;
        /// false shows it in a 30 px row. Either way the error panel is hidden and the browser
        /// fills Row2Panel.
        /// </summary>
        private void NavigateUIHelperBase(bool navigatingToHub)
        {
            BackButton.Enabled = !navigatingToHub;
            BackButton.Visible = !navigatingToHub;
            // Restores the arrow, since error mode swaps the image for a refresh icon.
            BackButton.Image = Resources.TempBackArrow;
            if (UIDelegate != null)
            {
                BackButton.Text = BACK_BUTTON_IMAGE_OFFSET + UIDelegate.BackButtonText;
            }
            else
            {
                BackButton.Text = "     Back to Services";
            }
            // The error panel is hidden, undocked and given zero height so that the browser,
            // docked Fill, takes the whole of Row2Panel.
            ErrorPanel.Visible = false;
            ErrorPanel.Dock = DockStyle.None;
            ErrorPanel.Height = 0;
            m_webBrowser.BrowserControl.Dock = DockStyle.Fill;

            if (navigatingToHub)
            {
                // Row 0 uses absolute sizing from InitializeComponent, so a height of 0 hides the
                // button row entirely.
                tableLayoutPanel1.RowStyles[0].Height = 0;
            }
            else
            {
                tableLayoutPanel1.RowStyles[0].Height = 30;
            }

            this.NavigationComplete(navigatingToHub);
        }

        /// <summary>
        /// Override this method if you need to override the basic UI.
        /// </summary>
        /// <param name="navigatingToHub">true if navigating to Hub.</param>
        protected virtual void NavigationComplete(bool navigatingToHub)
        {
        }

        /// <summary>
        /// There is a virtual function right after.
        /// </summary>
        private void NavigationUIErrorHelperBase()
        {
            // Error mode keeps the same button with a refresh icon. Its click handler still calls
            // LaunchHub, so Refresh retries the hub page.
            BackButton.Enabled = true;
            BackButton.Visible = true;
            BackButton.Image = Resources.icon_refresh;
            ErrorPanel.Visible = true;
            ErrorPanel.Dock = DockStyle.Fill;
            if (UIDelegate != null)
            {
                this.ErrorLabel1.Text = UIDelegate.NoInternetConnectionErrorText;
                this.ErrorLabel2.Text = UIDelegate.NoInternetConnectionErrorDetailsText;
                BackButton.Text = BACK_BUTTON_IMAGE_OFFSET + UIDelegate.NoInternetConnectionRefreshButtonErrorText;
            }
            else
            {
                BackButton.Text = "     Refresh";
            }

            // Centres each error element on the control's client area. For example, at 656x498 the
            // first label (342x40) lands at (157, 229), the second (397x21) at top 238+50=288, and
            // the image (193x167) at (231, 165-150=15).
            ErrorLabel1.Left = (this.ClientSize.Width - ErrorLabel1.Width) / 2;
            ErrorLabel1.Top = (this.ClientSize.Height - ErrorLabel1.Height) / 2;

            ErrorLabel2.Left = (this.ClientSize.Width - ErrorLabel2.Width) / 2;
            ErrorLabel2.Top = ((this.ClientSize.Height - ErrorLabel2.Height) / 2) + ErrorLabel2BoxOffset;

            ErrorPictureBox.Left = (this.ClientSize.Width - ErrorPictureBox.Width) / 2;
            ErrorPictureBox.Top = ((this.ClientSize.Height - ErrorPictureBox.Height) / 2) - ErrorPictureBoxOffset;
            
            // Collapses the browser so that the error panel, docked Fill, occupies the row.
            m_webBrowser.BrowserControl.Dock = DockStyle.None;
            m_webBrowser.BrowserControl.Height = 0;

            // only show 30 pixels under control  
            tableLayoutPanel1.RowStyles[0].Height = 30;

            // any UserControl will want to do something here.
            this.NavigationUIErrorComplete();
            // Repaints immediately instead of waiting for the next paint cycle.
            BackButton.Refresh();
            ErrorPanel.Refresh();
        }

        /// <summary>
        /// Override this method if you need to override the basic UI for Error. 
        /// </summary>
        protected virtual void NavigationUIErrorComplete()
        {
        }

        /// <summary>
        /// The return value goes back to the browser wrapper: true for custom schemes after they
        /// are handled, false for listed schemes.
        /// </summary>
        private bool Browser_NavigationStarted(Uri url)
        {
            var handled = false;

            // Invoke blocks until the UI-thread call finishes, so the caller receives that call's
            // result.
            if (this.InvokeRequired == true)
            {
                // Browser events may fire on a worker thread, so the handler is replayed on the UI
                // thread before touching controls or raising events. The result of the UI-thread
                // call is returned to the caller.
                return (bool)this.Invoke(new Func<Uri, bool>(Browser_NavigationStarted), url);
            }
            else if (IsUriCustomScheme(url))
            {
                // Matches backtohubpage: in any letter case, for example BackToHubPage:x.
                if (url.Scheme.ToLower().Equals(BACK_TO_HUBPAGE))
                {
                    // Posts the hub request again, which also hides the back button.
                    this.LaunchHub();
                }
                else
                {
                    CustomUriSchemeEventArgs urlParameter = new CustomUriSchemeEventArgs(url);
#pragma warning disable VSTHRD001 // Avoid legacy thread switching APIs
                    // Runs on the UI thread because of the Invoke above. With no subscribers
                    // nothing is raised, but the navigation is still reported as handled.
                    CustomUriSchemeEvent?.Invoke(this, urlParameter);
#pragma warning restore VSTHRD001 // Avoid legacy thread switching APIs
                }

                handled = true;
            }

            // Runs for every navigation, custom or not, after any handling above, and always on
            // the UI thread.
            BrowserNavigationComplete(url);

            return handled;
        }

        /// <summary>
        /// Override this method in order to show an error to the user after Back button is clicked.
        /// </summary>
        /// <param name="url">Url.</param>
        protected virtual void BrowserNavigationComplete(Uri url)
        {
        }

        private bool IsUriCustomScheme(Uri uri)
        {
            if (ExistingSchemes.Contains(uri.Scheme))
            {
                return false;
            }
            else
            {
                ////custom URI Scheme
                return true;
            }
        }

        private string Url { get; set; }

        private void BackButton_Click(object sender, EventArgs e)
        {
            // Serves both back mode and refresh mode; both reload the hub.
            LaunchHub();
        }

        private string GetServerURLFromServerConfig()
        {
            // Reads Delegate without a null check. Both callers check it first. Any ServerConfig
            // value other than the three listed uses the default address.
            switch (Delegate.ServerConfig)
            {
                case ServerConfigEnum.Dev:
                    return "https://dev.hub-service.example/";
                case ServerConfigEnum.Integration:
                    return "https://qa.hub-service.example/";
                case ServerConfigEnum.Stage:
                    return "https://pp.hub-service.example/";
                default:
                    return "https://hub-service.example/";
            }
        }

        /// <summary>
        /// While the error panel is visible, resizing re-runs the error layout so that its elements
        /// stay centred. The subclass hook runs on every resize.
        /// </summary>
        private void tableLayoutPanel1_SizeChangedBase(object sender, EventArgs e)
        {
            if (this.ErrorPanel.Visible)
            {
                this.NavigationUIErrorHelperBase();
            }

            this.LayoutSizeChanged(sender, e);
        }

        /// <summary>
        /// Override this method in order to realize the relayout of the custom UI for Layout.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Argument.</param>
        protected virtual void LayoutSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Set up the services collection.
        /// </summary>
        public void SetupServicesCollection()
        {
            // Needs Delegate set. Call this before AddService, RemoveService or GetServiceStatus
            // when Services may be null, or those calls throw NullReferenceException.
            if (Delegate.Services == null)
            {
                Delegate.Services = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Add a service.
        /// </summary>
        /// <param name="serviceName">Service name.</param>
        /// <param name="serviceStatus">Service value.</param>
        public void AddService(string serviceName, string serviceStatus)
        {
            // With the Dictionary created above, a duplicate name throws ArgumentException. Remove
            // the entry first to replace a status.
            Delegate.Services.Add(serviceName, serviceStatus);
        }

        /// <summary>
        /// Remove a service.
        /// </summary>
        /// <param name="serviceName">Service key.</param>
        public void RemoveService(string serviceName)
        {
            // A name that is not present leaves the collection unchanged and raises no error.
            Delegate.Services.Remove(serviceName);
        }

        /// <summary>
        /// Get a service status.
        /// </summary>
        /// <param name="serviceName">Service name.</param>
        /// <returns>Return value.</returns>
        public string GetServiceStatus(string serviceName)
        {
            // With the Dictionary created above, an unknown name throws KeyNotFoundException
            // rather than returning null.
            return Delegate.Services[serviceName];
        }

        /// <summary>
        /// Set up the additional Parameter collections.
        /// </summary>
        public void SetupAdditionalParametersCollection()
        {
            // Same rule as SetupServicesCollection: this must run before the additional-parameter
            // methods whenever AdditionalParameters may be null.
            if (Delegate.AdditionalParameters == null)
            {
                Delegate.AdditionalParameters = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Add an additional parameter.
        /// </summary>
        /// <param name="additionalParameterKey">Additional parameter key.</param>
        /// <param name="additionalParameterValue">Additional parameter value.</param>
        public void AddAdditionalParameter(
            string additionalParameterKey,
            string additionalParameterValue)
        {
            // A duplicate key throws ArgumentException with the Dictionary created above.
            Delegate.AdditionalParameters.Add(additionalParameterKey, additionalParameterValue);
        }

        /// <summary>
        /// Remove an additional parameter.
        /// </summary>
        /// <param name="additionalParameterKey">Additional Parameter Key.</param>
        public void RemoveAdditionalParameter(string additionalParameterKey)
        {
            // A missing key is ignored.
            Delegate.AdditionalParameters.Remove(additionalParameterKey);
        }

        /// <summary>
        /// Get an additional Parameter Value.
        /// </summary>
        /// <param name="additionalParameterKey">Additional Parameter Key.</param>
        /// <returns>Parameter value.</returns>
        public string GetAdditionalParameterValue(string additionalParameterKey)
        {
            // An unknown key throws KeyNotFoundException with the Dictionary created above.
            return Delegate.AdditionalParameters[additionalParameterKey];
        }

        /// <summary>
        /// Builds a one-column table whose row 0 (30 px, absolute) holds the back button, and whose
        /// row 1 holds Row2Panel containing the error panel and the browser control. It reads
        /// m_webBrowser, so the browser must be assigned first. The button and error panel start
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BackButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Row2Panel = new System.Windows.Forms.Panel();
            this.ErrorPanel = new System.Windows.Forms.Panel();
            this.ErrorPictureBox = new System.Windows.Forms.PictureBox();
            this.ErrorLabel2 = new System.Windows.Forms.Label();
            this.ErrorLabel1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.Row2Panel.SuspendLayout();
            this.ErrorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // BackButton
            // 
            this.BackButton.AutoSize = true;
            this.BackButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.BackButton.Enabled = false;
            this.BackButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.BackButton.FlatAppearance.BorderSize = 0;
            this.BackButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BackButton.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BackButton.ForeColor = System.Drawing.Color.Green;
            this.BackButton.Image = global::Sage.ConnectedServicesHub.Control.WinForm.Properties.Resources.TempBackArrow;
            this.BackButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BackButton.Location = new System.Drawing.Point(3, 3);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(143, 24);
            this.BackButton.TabIndex = 0;
            this.BackButton.TabStop = false;
            this.BackButton.Text = "     Back to services";
            this.BackButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Visible = false;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.BackButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Row2Panel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(656, 498);
            this.tableLayoutPanel1.TabIndex = 1;
            this.tableLayoutPanel1.SizeChanged += new System.EventHandler(this.tableLayoutPanel1_SizeChangedBase);
            // 
            // Row2Panel
            // 
            this.Row2Panel.BackColor = System.Drawing.Color.White;
            this.Row2Panel.Controls.Add(this.ErrorPanel);
            this.Row2Panel.Controls.Add(this.m_webBrowser.BrowserControl);
            this.Row2Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Row2Panel.Location = new System.Drawing.Point(3, 33);
            this.Row2Panel.Name = "Row2Panel";
            this.Row2Panel.Size = new System.Drawing.Size(650, 462);
            this.Row2Panel.TabIndex = 1;
            // 
            // ErrorPanel
            // 
            this.ErrorPanel.Controls.Add(this.ErrorPictureBox);
            this.ErrorPanel.Controls.Add(this.ErrorLabel2);
            this.ErrorPanel.Controls.Add(this.ErrorLabel1);
            this.ErrorPanel.Location = new System.Drawing.Point(1, 207);
            this.ErrorPanel.Name = "ErrorPanel";
            this.ErrorPanel.Size = new System.Drawing.Size(652, 252);
            this.ErrorPanel.TabIndex = 2;
            this.ErrorPanel.Visible = false;
            // 
            // ErrorPictureBox
            // 
            this.ErrorPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.ErrorPictureBox.Image = global::Sage.ConnectedServicesHub.Control.WinForm.Properties.Resources.illustration_messaging_no_connection_2;
            this.ErrorPictureBox.Location = new System.Drawing.Point(199, 11);
            this.ErrorPictureBox.Name = "ErrorPictureBox";
            this.ErrorPictureBox.Size = new System.Drawing.Size(193, 167);
            this.ErrorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ErrorPictureBox.TabIndex = 2;
            this.ErrorPictureBox.TabStop = false;
            // 
            // ErrorLabel2
            // 
            this.ErrorLabel2.AutoSize = true;
            this.ErrorLabel2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ErrorLabel2.Location = new System.Drawing.Point(112, 200);
            this.ErrorLabel2.MaximumSize = new System.Drawing.Size(485, ErrorLabel2BoxOffset);
            this.ErrorLabel2.Name = "ErrorLabel2";
            this.ErrorLabel2.Size = new System.Drawing.Size(397, 21);
            this.ErrorLabel2.TabIndex = 1;
            this.ErrorLabel2.Text = "You must be connected to the internet to view this page.";
            // 
            // ErrorLabel1
            // 
            this.ErrorLabel1.AutoSize = true;
            this.ErrorLabel1.Font = new System.Drawing.Font("Segoe UI", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ErrorLabel1.Location = new System.Drawing.Point(143, 160);
            this.ErrorLabel1.Name = "ErrorLabel1";
            this.ErrorLabel1.Size = new System.Drawing.Size(342, 40);
            this.ErrorLabel1.TabIndex = 0;
            this.ErrorLabel1.Text = "No Internet Connection";
            // 
            // m_webBrowser.BrowserControl
            // 
            this.m_webBrowser.BrowserControl.Location = new System.Drawing.Point(0, 0);
            this.m_webBrowser.BrowserControl.MinimumSize = new System.Drawing.Size(20, 20);
            this.m_webBrowser.BrowserControl.Name = "m_webBrowser";
            this.m_webBrowser.BrowserControl.Size = new System.Drawing.Size(647, 200);
            this.m_webBrowser.BrowserControl.TabIndex = 1;
            this.m_webBrowser.BrowserControl.TabStop = false;
            // 
            // ConnectedServicesHubControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ConnectedServicesHubControl";
            this.Size = new System.Drawing.Size(656, 498);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.Row2Panel.ResumeLayout(false);
            this.ErrorPanel.ResumeLayout(false);
            this.ErrorPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
