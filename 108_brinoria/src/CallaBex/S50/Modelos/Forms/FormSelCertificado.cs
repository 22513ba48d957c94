/*
 * Fills a form with a UserWebBrowserModelo that loads the given URL for a fiscal model, which,
 * going by the caption, is where a personal certificate is chosen. The constructor stores the URL,
 * builds and docks the browser, hands it the model and only then subscribes to FormClosing.
 * Closing is refused while the browser reports work in progress. Otherwise the browser's _Save
 * runs just before the form closes. Dispose undoes the subscription and disposes the browser.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos;
using CallaBex.S50.Modelos.Interficies; 

namespace CallaBex.S50.Modelos.Forms
{
    /// <summary>
    /// Formulario que muestra el navegador web para seleccionar el certificado personal.
    /// </summary>
    public class FormSelCertificado : FormBase
    {
        /// <summary>
        /// Created in AddWebBrowser and stays null in design mode, which the closing handler checks
        /// for.
        /// </summary>
        private UserWebBrowserModelo _oUserWebBrowserModelo;

        private IContainer components = null;

        private string _cUrlModelo = string.Empty;    

        public FormSelCertificado(IModeloFiscal toModeloFiscal, string tcUrlModelo)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarCrearTareaProgramada = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;                                

                // The URL must be stored before AddWebBrowser, because the browser is constructed
                // from _cUrlModelo.
                _cUrlModelo = tcUrlModelo;
                AddWebBrowser();

                // This must follow AddWebBrowser, since the field is null until the browser
                // exists.
                _oUserWebBrowserModelo._ModeloFiscal = toModeloFiscal;

                SubscripcionEventos();
            }
        }

        #region Eventos

        /// <summary>
        /// Actualiza los eventos a los que se subscribe el formulario.
        /// </summary>
        private void SubscripcionEventos()
        {
            FormClosing += new FormClosingEventHandler(FormSelCertificado_FormClosing);
        }

        /// <summary>
        /// Desactiva la suscripcion de eventos.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            FormClosing -= new FormClosingEventHandler(FormSelCertificado_FormClosing);
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Añade el navegador web al formulario.
        /// </summary>
        private void AddWebBrowser()
        {
            _oUserWebBrowserModelo = new UserWebBrowserModelo(_cUrlModelo);
            _oUserWebBrowserModelo.Dock = DockStyle.Fill;
            // Sets _OpenLinkDefaultBrowser on this browser, a setting FormVisorModelo leaves
            // untouched.
            _oUserWebBrowserModelo._OpenLinkDefaultBrowser = true;
            Controls.Add(_oUserWebBrowserModelo);
        }

        #endregion

        #region Eventos del form

        /// <summary>
        /// While _Working() is true the close is cancelled and the user must retry later. When it
        /// is false, _Save runs once per successful close.
        /// </summary>
        private void FormSelCertificado_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_oUserWebBrowserModelo != null)
            {
                if (_oUserWebBrowserModelo._Working())
                {
                    e.Cancel = true;
                    return;
                }

                _oUserWebBrowserModelo._Save();
            }
        }

        #endregion

        #region DISPOSE

        /// <summary>
        /// Realiza el dispose de los componentes del formulario.
        /// </summary>
        /// <param name="disposing">Parámetro de control</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is detached before the browser is disposed, so a late FormClosing
                // cannot reach a disposed browser.
                CancelarSubscripcionEventos();

                _oUserWebBrowserModelo?.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }     
            }            

            base.Dispose(disposing);
        }
        #endregion

        #region DISEÑO DEL FORMULARIO

        /// <summary>
        /// Inicializa los componentes del formulario.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // FormSelCertificado
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(800, 660);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "FormSelCertificado";
            ShowIcon = false;
            Text = "Selección de certificado personal para la presentación de los modelos";
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
