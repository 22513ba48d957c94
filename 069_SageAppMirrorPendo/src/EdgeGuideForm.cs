using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;

namespace Sage.AppMirror.Pendo
{
    /// <summary>
    /// Written for the build: no file of the first commit holds this form. It is the guide dialog
    /// that UIFactory.ShowDialog opens: a WebView2 on the guide address whose page answers through
    /// OPScripting, exposed to script as "appMirror". While open it is listed in
    /// UIFactory.ShowingGuides with itself as the guide's client window, so it can be reused and
    /// closed from there; it fades in when the guide is ready and closes when it is dismissed, and
    /// once closed the guide has no client window again.
    /// </summary>
    internal sealed class EdgeGuideForm : Form
    {
        private const string SCRIPTING_NAME = "appMirror";

        private readonly OPGuideEventArgs _args;
        private readonly WebView2 _browser = new WebView2();

        public EdgeGuideForm(OPGuideEventArgs args)
        {
            _args = args;
            Text = args.WindowTitle.Something() ? args.WindowTitle : args.Name;
            FormBorderStyle = args.WindowSizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            if (!args.Guide.Size.IsEmpty)
            {
                ClientSize = args.Guide.Size;
            }
            Opacity = 0;
            // The browser is shown once its engine is ready.
            _browser.Visible = false;
            _browser.Dock = DockStyle.Fill;
            Controls.Add(_browser);
        }

        protected override async void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _args.ClientWindow = this;
            UIFactory.ShowingGuides.Add(_args);
            _args.GuideReady += Args_GuideReady;
            _args.GuideDismiss += Args_GuideDismiss;
            _args.MoveWindow += Args_MoveWindow;
            _args.SizeWindow += Args_SizeWindow;
            OPFactory.TraceInformation(_args, nameof(EdgeGuideForm), nameof(OnLoad), _args.Url);
            try
            {
                await _browser.EnsureCoreWebView2Async(null);
                _browser.CoreWebView2.AddHostObjectToScript(SCRIPTING_NAME, new OPScripting(_args));
                _browser.Visible = true;
                _browser.CoreWebView2.Navigate(_args.Url);
            }
            catch (Exception ex)
            {
                // Without a browser engine the dialog stays blank; it is shown so it can be closed.
                OPFactory.TraceError(_args, nameof(EdgeGuideForm), nameof(OnLoad), ex.Message);
                Opacity = 1;
            }
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            _args.OnWindowMoved(Left, Top);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _args.OnWindowResized(Width, Height);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _args.GuideReady -= Args_GuideReady;
            _args.GuideDismiss -= Args_GuideDismiss;
            _args.MoveWindow -= Args_MoveWindow;
            _args.SizeWindow -= Args_SizeWindow;
            UIFactory.ShowingGuides.Remove(_args.Id);
            _args.ClientWindow = null;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // A closed guide has no client window: its handle is not read from a disposed form.
            if (disposing && _args.ClientWindow == this)
            {
                _args.ClientWindow = null;
            }
            base.Dispose(disposing);
        }

        private void Args_GuideReady(object sender, EventArgs e)
        {
            this.FadeIn();
        }

        private void Args_GuideDismiss(object sender, EventArgs e)
        {
            Close();
        }

        private void Args_MoveWindow(object sender, EventArgs e)
        {
            Location = new Point(_args.WindowLocationX, _args.WindowLocationY);
        }

        private void Args_SizeWindow(object sender, EventArgs e)
        {
            Size = new Size(_args.WindowSizeWidth, _args.WindowSizeHeight);
        }
    }
}
