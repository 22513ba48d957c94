/*
 * Hosts a WebView2 control that runs an OAuth 2.0 authorization-code sign-in and returns the
 * resulting tokens through properties. On load it checks browser emulation and stops with a
 * message if that check reports anything; otherwise it navigates to the logout page, waits for
 * that navigation to finish, then navigates to the authorize endpoint. Every later completed
 * navigation is inspected, and when the browser reaches the redirect URL with a query, the code is
 * exchanged over HTTP for access and refresh tokens and the dialog result becomes OK. Closing the
 * form traces and deletes cookies, and the borderless window draws its own border, lays out its
 * panels on resize and is dragged by its caption panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json.Linq;
using System.ComponentModel;
using Microsoft.Web.WebView2.Core;
using CallaBex.Repository.Cookies.Helpers;
using CallaBex.Repository.Cookies.Entities;
using CallaBex.Repository.BrowserEmulation.Helpers;
using CallaBex.Repository.BrowserEmulation.Enums;
using Sage.OneDriveManagement.Helper;

namespace Sage.OneDriveManagement
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class OneDriveAuthForm : Form
  {
    /// <summary>
    /// Created once per form and used on close to list, trace and delete cookies.
    /// </summary>
    private CookiesHelper _cookies;
    /// <summary>
    /// Point where the left button went down, in form client coordinates (pointer position plus the
    /// caption panel's offset), used to keep the window under the cursor while dragging.
    /// </summary>
    private Point _offsetPosition;
    /// <summary>
    /// Created during load; its Tick handler stops it and swaps the message panel for the web view.
    /// </summary>
    private Timer _timer;
    /// <summary>
    /// Counts handled navigation completions for trace output only; it is incremented in a finally
    /// block, so failed completions are counted too.
    /// </summary>
    private int _documentCompleted;

    public OneDriveAuthForm()
    {
      InitializeComponent();
      this._cookies = new CookiesHelper();

      // Tracing is initialized here because the load handler traces before anything else sets it
      // up.
      Sage.OneDriveManagement.Helper.TraceManager.Initialize();
    }
    private Uri UriNavigate { get; set;}
    public string AccessToken { get; private set; }
    public string RefreshToken { get; private set; }
    /// <summary>
    /// Must be set before the form loads, because it is sent as client_id in both the authorize
    /// request and the token exchange.
    /// </summary>
    public string ClientId { get; set; }
    public bool EnableContextMenu { get; set; }
    public bool EnableShortcuts { get; set; }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
    }

    /// <summary>
    /// Being async void, exceptions cannot reach the caller, so they are caught here and shown in a
    /// message box; code after each await resumes on the UI thread.
    /// </summary>
    private async void OneDriveAuthForm_Load(object sender, EventArgs e)
    {
      try
      {
        this.pictureBoxCloseButton.Click += new EventHandler(this.PictureBoxCloseButton_Click);
        this.labelStatus.Text = this.Text;
        this.panelCaption.MouseDown += new MouseEventHandler(this.Panel1_MouseDown);
        this.panelCaption.MouseMove += new MouseEventHandler(this.Panel1_MouseMove);
        this.panelMessage.Visible = true;
        BrowserHelper.MinimumRequired = BrowserEmulations.IE10_STANDARDS;

        var result = BrowserHelper.DoWork(message =>
        {
          TraceManager.TraceInfo(message);
        }, true);

        // A non-empty result means the emulation check failed: the first string replaces the
        // message, and a second one is appended to the caption, e.g. "Login OneDrive - text". The
        // sign-in is then skipped.
        if (result != null && result.Count > 0)
        {
          textBoxMessage.Text = result[0];

          if (result.Count > 1)
          {
            labelStatus.Visible = true;
            labelStatus.Text = labelStatus.Text + " - " + result[1];
          }

          pictureMessage.Visible = false;
          panelCaption.ContextMenuStrip = null; //! No right menu in BrowserEmulationSetted
          return;
        }

        _timer = new Timer();
        _timer.Tick += Timer_Tick;

        //! Logout current user
        Uri signoutUri = new Uri(string.Format("https://login.live.com/oauth20_logout.srf", ClientId));
        // CoreWebView2 is null until this initialization completes, so the Navigate call below
        // depends on it.
        await this.webViewNavigator.EnsureCoreWebView2Async();

        var signoutCompleted = new TaskCompletionSource<bool>();
        EventHandler<CoreWebView2NavigationCompletedEventArgs> signoutHandler = null;
        signoutHandler = (s, args) =>
        {
          // A navigation superseded by a later one completes with OperationCanceled; ignoring it
          // keeps waiting until a navigation really finishes. The handler then removes itself so
          // it resolves the wait only once.
          if (args.WebErrorStatus == CoreWebView2WebErrorStatus.OperationCanceled)
            return;
          this.webViewNavigator.NavigationCompleted -= signoutHandler;
          signoutCompleted.TrySetResult(true);
        };
        this.webViewNavigator.NavigationCompleted += signoutHandler;

        this.webViewNavigator.Source = signoutUri;
        this.webViewNavigator.CoreWebView2.Navigate(signoutUri.ToString());
        // Awaiting the logout first means its completion never reaches the token handler, which is
        // attached only afterwards.
        await signoutCompleted.Task;

        //! Add client_id & scopes
        QueryStringBuilder query = new QueryStringBuilder();
        query.Add("client_id", this.ClientId);
        // Joins scopes with single spaces, e.g. "a", "b", "c" becomes "a b c"; Aggregate throws if
        // the scope list is empty.
        query.Add("scope", OneDriveClient.DefaultScopes.Aggregate((x, y) => x + " " + y));
        query.Add("response_type", "code");
        query.Add("redirect_uri", OneDriveClient.AuthenticationRedirectUrl);

        //! Build uri to sign in
        string uri = string.Format(string.Format(@"https://login.microsoftonline.com/common/oauth2/v2.0/authorize?{0}", query.ToString()), this.ClientId, OneDriveClient.AuthenticationRedirectUrl);

        //! Go to url
        UriNavigate = new Uri(uri);
        webViewNavigator.NavigationCompleted += new EventHandler<CoreWebView2NavigationCompletedEventArgs>(webViewNavigator_DocumentCompleted);
        TraceManager.TraceInfo("Starting O365OAuthForm. UriNavigate = {0}", UriNavigate);

        await this.webViewNavigator.EnsureCoreWebView2Async();

        this.webViewNavigator.Source = UriNavigate;
        this.webViewNavigator.CoreWebView2.Navigate(UriNavigate.ToString());
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, this.Text);
      }
    }

    public Uri GetSignOutUri()
    {
      // The format string has no placeholder, so the result is always the fixed logout address.
      return new Uri(string.Format("https://login.live.com/oauth20_logout.srf", this.ClientId));
    }

    protected HttpClient CreateHttpClient(string bearerToken = null)
    {
      // Each call returns a new client with a default handler; the caller owns it and disposes it.
      var client = new HttpClient(new HttpClientHandler());

      return client;
    }

    private void webViewNavigator_DocumentCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
    {
      var path = webViewNavigator.Source.AbsoluteUri.ToString();

      try
      {
        TraceManager.TraceInfo("Document completed. ({0}) {1}", _documentCompleted, webViewNavigator.Source.GetLeftPart(UriPartial.Path));
        this.panelMessage.Visible = false;

        // With redirect R, "R?code=abc" matches, while "R/?code=abc" and a bare "R" do not.
        if (path.StartsWith(OneDriveClient.AuthenticationRedirectUrl + "?") &&
            !path.StartsWith(OneDriveClient.AuthenticationRedirectUrl + "/?"))
        {
          TraceManager.TraceInfo("AuthCode detected.");
          // Parsing the whole URL makes the first key "R?code", but Get(0) returns its value, so
          // "R?code=abc&x=1" yields "abc" only while the code is the first parameter.
          var authCode = HttpUtility.ParseQueryString(webViewNavigator.Source.AbsoluteUri.ToString()).Get(0);

          var query = new QueryStringBuilder();
          query.Add("client_id", ClientId);
          query.Add("scope", OneDriveClient.DefaultScopes.Aggregate((x, y) => x + " " + y));
          query.Add("code", authCode);
          query.Add("redirect_uri", OneDriveClient.AuthenticationRedirectUrl);
          query.Add("grant_type", "authorization_code");

          using (var client = CreateHttpClient())
          {
            using (var content = new StringContent(query.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded"))
            {
              using (var request = new HttpRequestMessage(HttpMethod.Post, OneDriveClient.AccessTokenUri))
              {
                request.Content = content;

                var task = client.SendAsync(request);
                // Blocks the UI thread until the response arrives; a failed request surfaces as an
                // AggregateException caught below.
                task.Wait();

                var response = task.Result;
                var contentTask = response.Content.ReadAsStringAsync();
                contentTask.Wait();

                if (!response.IsSuccessStatusCode)
                {
                  JObject error = JObject.Parse(contentTask.Result);

                  // Two error codes become ApplicationException with their own messages; any other
                  // error uses the server's error_description.
                  if (error["error"].ToString() == "resource_already_exists")
                  {
                    throw new ApplicationException("resource_already_exists");
                  }
                  else if (error["error"].ToString() == "invalid_grant")
                  {
                    throw new ApplicationException("No tiene acceso a su cuenta de OneDrive personal. Vuelva a introducir credenciales.");
                  }

                  throw new InvalidOperationException(error["error_description"].ToString());
                }

                JObject data = JObject.Parse(contentTask.Result);
                // A missing field makes the indexer return null and ToString throw, which lands in
                // the catch below.
                AccessToken = data["access_token"].ToString();
                RefreshToken = data["refresh_token"].ToString();
              }
            }
          }

          // On a form shown with ShowDialog, setting DialogResult closes it and returns OK to the
          // caller.
          this.DialogResult = DialogResult.OK;
        }
      }
      catch (Exception ex)
      {
        // Every failure, including a failed token exchange, shows the same login message, disposes
        // the form and traces the exception text.
        MessageBox.Show(StaticResources.Message_Login, this.Text); //! Authentication Session error. Could not authenticate.

        this.Dispose();
        TraceManager.TraceError("An error occurred. {0}", ex.Message);
      }
      finally
      {
        _documentCompleted++;
      }
    }

    private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
      //! If oauth was achieved we block the last page
      if (!string.IsNullOrEmpty(AccessToken) || !string.IsNullOrEmpty(RefreshToken))
      {
        TraceManager.TraceInfo("Cancelling navigation because of AuthCode detected.");
        e.Cancel = true;
      }
    }

    private void webBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Requests to open a new window are always cancelled.
      e.Cancel = true;
    }

    private void PictureBoxCloseButton_Click(object sender, EventArgs e)
    {
      this.Close();
      this.DialogResult = DialogResult.Cancel;
    }

    protected override void OnClosed(EventArgs e)
    {
      // Cookies are cleared on every close, before base handlers run.
      this.ClearCookies();
      base.OnClosed(e);
    }

    protected override void OnResize(EventArgs e)
    {
      // At 1053x673 with a 35-pixel caption, the caption becomes (1,1,1051,35), and the web view
      // starts at y=36 with height 673-1-35-1=636.
      this.panelMessage.Bounds = new Rectangle(1, this.panelMessage.Top, this.Width - 2, (this.Height - this.panelMessage.Height) / 2);
      // Centres the picture horizontally, e.g. (1051-32)/2 = 509, with its top set to its own
      // height.
      this.pictureMessage.Location = new Point((this.panelMessage.Width - this.pictureMessage.Width) / 2, this.pictureMessage.Height);
      this.textBoxMessage.Width = this.panelMessage.Width;
      this.panelCaption.Bounds = new Rectangle(1, 1, this.Width - 2, this.panelCaption.Height);
      this.webViewNavigator.Bounds = new Rectangle(1, this.panelCaption.Top + this.panelCaption.Height, this.Width - 2, this.Height - this.panelCaption.Top - this.panelCaption.Height - 1);
      base.OnResize(e);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      Graphics graphics = e.Graphics;
      using (Pen borderColor = new Pen(Color.Black))
        graphics.DrawRectangle(borderColor, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
    }

    private void Panel1_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        var s = sender as Panel;
        this._offsetPosition = new Point(e.X + s.Left, e.Y + s.Top);
      }
    }

    private void Panel1_MouseMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        var s = sender as Panel;
        // With the form at (100,100), the caption at (1,1) and a press at (10,5), the offset is
        // (11,6); moving to (20,5) gives (20+100+1-11, 5+100+1-6) = (110,100), ten pixels right.
        this.Location = new Point(e.X + this.Left + s.Left - this._offsetPosition.X, e.Y + this.Top + s.Top - this._offsetPosition.Y);
      }
    }

    private void ClearCookies()
    {
      // Both lists are read before deleting, so the trace shows what existed at close.
      var countContainers = _cookies.CookieContainers;
      var countFiles = _cookies.GetCookies();

      TraceManager.Initialize();
      TraceManager.TraceInfo("ClearCookies - containers = {0}, files = {1}", countContainers.Count, countFiles.Count);
      this.TraceCookiesFromContainers();
      this.TraceCookiesFromFiles(countFiles);

      _cookies.ClearCookies();

      // Counting the cookie files again after clearing shows whether any remain.
      if (_cookies.GetCookies().Count > 0)
      {
        TraceManager.TraceWarning("Can't delete all cookies.");
      }
      else
      {
        TraceManager.TraceInfo("Cookies deleted.");
      }
    }

    private void TraceCookiesFromContainers()
    {
      var i = 0;

      //! Cookies from container (to delete)
      foreach (CookieContainerExt item in _cookies.CookieContainers)
      {
        // Containers are numbered from 1 in the verbose trace.
        TraceManager.TraceVerbose("container {0} - {1}", ++i, item.Url);
        var cookies = item.GetCookies();
        TraceManager.TraceVerbose("{0} cookies", cookies.Count);

        foreach (System.Net.Cookie cookie in cookies)
        {
          TraceManager.TraceVerbose("{0}", cookie.Name);
          TraceManager.TraceVerbose("{0}={1}", "domain", cookie.Domain);
        }
      }
    }

    private void TraceCookiesFromFiles(List<string> files)
    {
      foreach (string file in files)
      {
        //! Cookies from files
        CookieParser cookieParser = new CookieParser(file);
        this.TraceCookiesFromFile(cookieParser);
      }
    }

    private void TraceCookiesFromFile(CookieParser cookieFile)
    {
      TraceManager.TraceVerbose("file {0}", cookieFile.FileName);
      TraceManager.TraceVerbose("{0} cookies", cookieFile.Cookies.Count);
      
      foreach (System.Net.Cookie cookie in cookieFile.Cookies)
      {
        TraceManager.TraceVerbose("{0}", cookie.Name);
        TraceManager.TraceVerbose("{0}={1}", "domain", cookie.Domain);
      }
    }

    private void Timer_Tick(object sender, EventArgs e)
    {
      // Stopping first makes each Start produce a single tick.
      this._timer.Stop();
      this.panelMessage.Visible = false;
      this.webViewNavigator.Visible = true;
    }
  }
}
