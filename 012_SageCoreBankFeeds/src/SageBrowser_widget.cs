/*
 * A modal form hosting a WebView2 user control, used either to obtain a single value from a web
 * page or to show a page maximized. The constructor points assembly resolution at a
 * language-dependent folder, builds the designer layout and starts the control. When
 * initialization completes, message and response handlers are attached. ValidateHumanity navigates
 * and blocks in ShowDialog until a web message, or a 200 JSON response carrying "t2", sets _t2 and
 * closes the form. OpenUrl sets _IsOpenUrl so that responses are ignored.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json.Linq;
using System.IO;
using Newtonsoft.Json;
using Sage.Core.Browser;

namespace Sage.Core.BankFeeds
{
    internal partial class SageBrowser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static and shared by all instances; each constructor overwrites it before
        /// SetupAssemblyLoad reads it.
        /// </summary>
        private static string _language = string.Empty;
        bool _IsOpenUrl = false;  // Standard Authetication = False, Open URL = True
        string _coreBrowse;
        private string _t2;
        private string _coreBrowseAdic = string.Empty;
        private Sage.Core.Browser.WebView2UserControl userControl;

        /// <summary>
        /// The resolver is registered before InitializeBrowser, the first method that creates the
        /// browser control.
        /// </summary>
        public SageBrowser(string language)
        {
            _language = language;

            SetupAssemblyLoad();
            InitializeComponent();

            InitializeBrowser();

        }

        /// <summary>
        /// Returns whatever _t2 was last set to, which is null if no message or matching response
        /// has arrived since the form was created.
        /// </summary>
        public string ValidateHumanity(string Url)
        {
            userControl.Navigate(Url);
            base.ShowDialog();

            return _t2;
        }
        public void OpenUrl(string Url)
        {
            // Set before navigating so responses from this page are not scanned for t2.
            _IsOpenUrl = true;
            userControl.Navigate(Url);

            FormBorderStyle = FormBorderStyle.Sizable;
            
            MaximizeBox = true;
            MinimizeBox = false;
            WindowState = FormWindowState.Maximized;

            base.ShowDialog();
        }

        /// <summary>
        /// Although async, this method has no await, so it runs to the end synchronously inside the
        /// constructor.
        /// </summary>
        private async void InitializeBrowser()
        {
            userControl = new Sage.Core.Browser.WebView2UserControl();
            this.Controls.Add(userControl);
            
            userControl.Initialize(_language, "");
            userControl.InitializationCompletedEvent += userControl_InitializationCompletedEvent;


        }

        /// <summary>
        /// Message and response handlers are attached only here, so nothing is received before
        /// initialization completes.
        /// </summary>
        private void userControl_InitializationCompletedEvent(BrowserEventArgs eventArgs)
        {
            userControl.WebMessageReceivedEvent += userControl_WebMessageReceivedEvent;
            userControl.InitializationCompletedEvent += userControl_InitializationCompletedEvent;
            userControl.WebResourceResponseReceivedEvent += userControl_WebResourceResponseReceivedEvent;
        }

        /// <summary>
        /// A received message supplies the token and closes the form.
        /// </summary>
        private void userControl_WebMessageReceivedEvent(BrowserEventArgs eventArgs)
        {
            _t2 = eventArgs.Message;
            Close();
        }

        private void userControl_WebResourceResponseReceivedEvent(object sender, BrowserWebResourceResponseReceivedEventArgs msg)
        {
            // In OpenUrl mode no response is inspected.
            if (_IsOpenUrl ==true)
            {
                //nothing to do
                return;
            }
            else
            {
                // Only 200 responses with a body are read; the text is checked for the substring
                // t2 before it is parsed. {"t2":"x"} sets _t2 to "x" and closes the form. An
                // object that contains the text but has no t2 key sets _t2 to null and still
                // closes. A non-object or invalid JSON is caught and the form stays open.
                if(msg.ResponseStatusCode == 200) 
                {
                    Stream body = msg.ResponseContent;
                    if (body != null)
                    {
                        var reader = new StreamReader(body);

                        var jsonStr = reader.ReadToEnd();
                        if (jsonStr.Contains("t2"))
                        {
                            try
                            {
                                JObject o1 = (JObject)JsonConvert.DeserializeObject(jsonStr);
                                _t2 = (string)o1["t2"];
                                Close();

                            }
                            catch (Exception e)
                            {
                                // Parse or cast failures are only written to the console, and
                                // later responses are still examined.
                                Console.WriteLine(e);
                            }

                        }

                    }

                }

            }

        }
        /// <summary>
        /// es-ES loads dependencies from this assembly's folder; any other language loads them from
        /// a fixed folder under the 32-bit common program files directory. Each construction adds
        /// one more resolver to the AppDomain.
        /// </summary>
        private void SetupAssemblyLoad()
        {
            if (_language != "es-ES")
            {
                _coreBrowse = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86);
                _coreBrowse = Path.Combine(_coreBrowse, @"Sage\2070\Core\Sage.Core.Browser 1.0\");
            }
            else
            {
                _coreBrowse = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            }

            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly assembly = null;
            string[] name = args.Name.Split(',');
            try
            {
                if (File.Exists(Path.Combine(_coreBrowse, name[0] + ".dll")))
                {
                    assembly = Assembly.LoadFrom(Path.Combine(_coreBrowse, name[0] + ".dll"));
                }
            }
            catch
            {
            }

            return assembly;
        }
    }
}
