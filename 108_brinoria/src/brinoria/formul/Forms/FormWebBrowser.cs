/*
 * Base for windows that show a web browser control supplied by a subclass. On load the form checks
 * for an internet connection. With one, the browser from _GetWebBorwser is named and added to the
 * form; without one, the form shows a message and closes as soon as it is shown. Navigate sends
 * the browser to _Destino, which falls back to _GetDestino the first time it is read. On closing,
 * the browser is stopped and disposed and the process working set is trimmed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Clase base para las ventanas que muestran un navegador web.
    /// </summary>
    public abstract class FormWebBrowser : FormBase
    {

        #region Non Static Variables

        /// <summary>
        /// Null until it is set or first read through _Destino, which then caches the value from
        /// _GetDestino.
        /// </summary>
        private Uri _oDestino;

        private talnoVanBrowser _oWebBrowser;

        /// <summary>
        /// OnLoad gives the browser this name, and OnClosing finds it by the same name.
        /// </summary>
        private string _cWebBrowserName = "_oWeb";
        /// <summary>
        /// Set by OnLoad and read by OnShown, which runs after it.
        /// </summary>
        private bool _lInternetOk = true;
        #endregion

        #region DLL Imports

        [DllImport("KERNEL32.DLL", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern Boolean SetProcessWorkingSetSize(IntPtr pProcess,
            Int32 dwMinimumWorkingSetSize, Int32 dwMaximumWorkingSetSize);

        [DllImport("KERNEL32.DLL", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern IntPtr GetCurrentProcess();

        #endregion

        #region Properties

        /// <summary>
        /// Devuelve o establece el objetivo del navegador, página o fichero a mostrar.
        /// </summary>
        [DisplayName("Destino")]
        [DefaultValue(typeof(Uri), null)]
        [Description("Indica la url o archivo al que hay que navegar")]
        public Uri _Destino
        {
            get
            {
                // Setting the property to null makes the next read call _GetDestino again.
                if (_oDestino == null)
                {
                    _oDestino = _GetDestino();
                }

                return _oDestino;
            }
            set
            {
                _oDestino = value;
            }
        }

        /// <summary>
        /// Devuelve o establece el control web browser.
        /// </summary>
        [DisplayName("Browser")]
        [DefaultValue(typeof(talnoVanBrowser), null)]
        [Description("Control WebBrowser")]
        public talnoVanBrowser _WebBrowser
        {
            get
            {
                if (_oWebBrowser == null)
                {
                    // The created control is kept, so _GetWebBorwser is called once unless the
                    // property is set back to null.
                    _oWebBrowser = _GetWebBorwser();
                }

                return _oWebBrowser;
            }
            set
            {
                _oWebBrowser = value;
            }
        }

        /// <summary>
        /// Devuelve o establece el nombre del control del navegador.
        /// </summary>
        [DisplayName("BrowserName")]
        [DefaultValue(typeof(string), "_oWeb")]
        [Description("Nombre del control WebBrowser")]
        public string _WebBrowserName
        {
            get
            {
                return this._cWebBrowserName;
            }
            private set
            {
                this._cWebBrowserName = value;
            }
        }

#endregion

        #region Virtual Functions

        /// <summary>
        /// Must return the browser control this window shows; it is called on the first read of
        /// _WebBrowser.
        /// </summary>
        protected abstract talnoVanBrowser _GetWebBorwser();

        /// <summary>
        /// Devuelve el objetivo del navegador
        /// </summary>
        /// <returns>El objetivo a navegar</returns>
        protected virtual Uri _GetDestino()
        {
            // Default target used when a subclass does not override this method.
            var lDestino = new Uri("http://www.vendor.example");
            return lDestino;
        }

        #endregion

        //No utilizar, sense pantalla.
        private FormWebBrowser()
        {
            InitializeComponent();
        }

        protected FormWebBrowser(string tcPantalla)
        {
            InitializeComponent();
            // Stores the screen identifier in the inherited _Pantalla.
            this._Pantalla = tcPantalla;
        }

        #region Non Virtual Functions

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _lInternetOk = brinoria.functions.FUNCTIONS.InternetOk();
            if (_lInternetOk)
            {
                try
                {
                    // Failures while creating or adding the browser are reported in a message box,
                    // and the form stays open without it.
                    this._WebBrowser.Name = this._WebBrowserName;
                    this.Controls.Add(this._WebBrowser);
                    this.Visible = true;
                }
                catch (Exception ex)
                {
                    _MessageBox(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }
        }

        /// <summary>
        /// Avisa y cierra la ventana si no hay conexión a internet
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!_lInternetOk)
            {
                // The Abort result is passed along with the message, and the form is then closed.
                _MessageBox("No hay conexión a internet", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.Abort);
                this.Close();
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // ContainsKey looks only at direct children, which is where OnLoad put the browser;
            // with no connection the browser was never added, so this block is skipped.
            if (this.Controls.ContainsKey(this._WebBrowserName))
            {
                var oCtls = this.Controls.Find(this._WebBrowserName, true);
                ((brinoria.objetos.talnoVanBrowser)oCtls[0]).Stop();
                oCtls[0].Dispose();
                // Passing -1 for both sizes asks Windows to remove as many pages as possible from
                // the process working set.
                SetProcessWorkingSetSize(GetCurrentProcess(), -1, -1);
                GC.Collect();
                // Waiting for finalizers between the two collections lets objects released by
                // those finalizers be reclaimed by the second one.
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Función que navega hasta la url o archivo que se le ha indicado
        /// </summary>
        public virtual void Navigate()
        {
            this._WebBrowser.Navigate(this._Destino);
        }
        #endregion

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ShowIcon = false;
            this.Text = "";
        }
    }
}
