using System;
using System.Windows.Forms;
using brinoria.formul;
using CallaBex.S50.WebView;
using System.ComponentModel;

namespace gardenix.portalcli.Visual.Forms
{
    /// <summary>
    /// Formulario de Recordar Contraseña Alvilia para Sage Despachos
    /// </summary>
    public class FormCredencialesAlvilia : FormBase
    {
        #region Variables

        private IContainer components;
        private brinoria.objetos.WebView webView;
        private string _cEmail = string.Empty;

        #endregion

        #region Constructores
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public FormCredencialesAlvilia()
        {
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="tcEmail"></param>
        public FormCredencialesAlvilia(string tcEmail)
        {
            InitializeComponent();
            // Throws on a null email; use the parameterless constructor when no email is known.
            _cEmail = tcEmail.Trim();
            ConstructorPrivado();
        }

        /// <summary>
        /// Método para trabajar con las propiedades de la clase
        /// </summary>
        private void ConstructorPrivado()
        {
            // Skips setup when the designer hosts the form, so no navigation or event wiring
            // happens at design time.
            if (DesignMode) { return; }

            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            _MostrarAyudaF1 = false;
            _MenuOpcionesBoton = false;

            webView._OpenLinkDefaultBrowser = false;

            SuscripcionEventos();
            Navigate();
        }

        /// <summary>
        /// Navega a la página de recordar contraseña del portal
        /// </summary>
        private void Navigate()
        {
            if (DesignMode) { return; }

            // The form stays fully transparent until the first navigation completes, so no blank
            // page is shown. It is made visible again whether or not loading succeeded.
            Opacity = 0d;

            string lcUrl = "https://app.alvilia.es/password_reset/";
            // A blank email leaves off the query string entirely. The email is appended as given,
            // with no URL escaping.
            string lcUrlParametros = string.IsNullOrWhiteSpace(_cEmail) ? "" : "?email=" + _cEmail;

            webView.Navigate(lcUrl + lcUrlParametros);
        }

        #endregion

        #region Eventos

        private void SuscripcionEventos()
        {
            webView._NavigationCompleted += new WebView._NavigationCompleted_Handler(WebView__NavigationCompleted);
        }

        private void CancelarSuscripcionEventos()
        {
            webView._NavigationCompleted -= new WebView._NavigationCompleted_Handler(WebView__NavigationCompleted);
        }

        /// <summary>
        /// Muestra el formulario una vez finalizada la navegación
        /// </summary>
        /// <param name="tcUrl"></param>
        /// <param name="tlIsSuccess"></param>
        private void WebView__NavigationCompleted(string tcUrl, bool tlIsSuccess)
        {
            // Runs on every completed navigation, including failed ones, so the window never stays
            // invisible.
            Opacity = 1d;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler that SuscripcionEventos added before the web view is
                // disposed, so no callback reaches a disposed form.
                CancelarSuscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Componentes diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.webView = new brinoria.objetos.WebView();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView.Location = new System.Drawing.Point(0, 0);
            this.webView.Margin = new System.Windows.Forms.Padding(0);
            this.webView.Name = "webView";
            this.webView.Size = new System.Drawing.Size(618, 551);
            this.webView.TabIndex = 0;
            // 
            // FormCredencialesAlvilia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(618, 551);
            this.Controls.Add(this.webView);
            this.Name = "FormCredencialesAlvilia";
            this.ShowIcon = false;
            this.Text = "Recordar credenciales";
            this.ResumeLayout(false);
        }

        #endregion

    }
}
