/*
 * Opens a maximised window that hosts a UserWebBrowserModelo for one fiscal model, captioned with
 * that model's _Modelo. The constructor stores the URL, builds the docked browser, gives it the
 * model and then subscribes to FormClosing. On closing, the form refuses to close while the
 * browser is working. Otherwise it asks the browser for _ResultadosDeclaracion before the window
 * goes away. Unlike FormSelCertificado, it calls _ResultadosDeclaracion instead of _Save and does
 * not set _OpenLinkDefaultBrowser.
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
    /// Formulario que muestra el navegador web para la nueva presentación telemática.
    /// </summary>
    public class FormVisorModelo : FormBase
    {
        /// <summary>
        /// Null until AddWebBrowser runs, which happens only outside design mode.
        /// </summary>
        private UserWebBrowserModelo _oUserWebBrowserModelo;

        private IContainer components = null;

        /// <summary>
        /// Holds the constructor's URL until AddWebBrowser passes it to the browser.
        /// </summary>
        private string _cUrlModelo = string.Empty;

        //===================================================================================================================
        // METODOS PUBLICOS
        //===================================================================================================================       


        /// <summary>
        /// Contructor de la ventana
        /// </summary>
        /// <param name="toModeloFiscal">Modelo a presentar</param>
        public FormVisorModelo(IModeloFiscal toModeloFiscal, string tcUrlModelo)
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _MostrarCrearAccesoDirecto = false;
                _MostrarCrearTareaProgramada = false;
                _MostrarAccesoFavoritos = false;
                _MostrarGestionAccesos = false;

                // Replaces the designer caption "Modelo". For example, a _Modelo of 303 gives
                // "Modelo 303".
                Text = "Modelo " + toModeloFiscal._Modelo;

                _cUrlModelo = tcUrlModelo;
                // AddWebBrowser reads _cUrlModelo, so the URL assignment just above must come
                // first.
                AddWebBrowser();

                // Assigned only after the browser exists; doing this earlier would hit a null
                // field.
                _oUserWebBrowserModelo._ModeloFiscal = toModeloFiscal;

                FormClosing += new FormClosingEventHandler(FormVisorModelo_FormClosing);
            }
        }

        //===================================================================================================================
        // METODOS PRIVADOS
        //===================================================================================================================

        private void AddWebBrowser()
        {
            _oUserWebBrowserModelo = new UserWebBrowserModelo(_cUrlModelo);
            _oUserWebBrowserModelo.Dock = DockStyle.Fill;
            Controls.Add(_oUserWebBrowserModelo);
        }

        //===================================================================================================================
        // EVENTOS
        //===================================================================================================================

        private void FormVisorModelo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The null check covers design mode, where no browser is created.
            if (_oUserWebBrowserModelo != null)
            {
                // Cancelling here keeps the window open while the browser is busy. The user has to
                // close again once _Working() returns false.
                if (_oUserWebBrowserModelo._Working())
                {
                    e.Cancel = true;
                    return;
                }


                // This runs only on a close that is allowed, after the busy check, so results are
                // gathered only once the browser is idle.
                _oUserWebBrowserModelo._ResultadosDeclaracion();
            }
        }

        #region DISPOSE

        /// <summary>
        /// Realiza el dispose de los componentes del formulario.
        /// </summary>
        /// <param name="disposing">Parámetro de control</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                _oUserWebBrowserModelo?.Dispose();

                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region DISEÑO DEL FORMULARIO

        /// <summary>
        /// Inicializa los componentes del formulario
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // FormVisorModelo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1176, 841);
            Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "FormVisorModelo";
            ShowIcon = false;
            Text = "Modelo";
            WindowState = FormWindowState.Maximized;
            ((ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
        }
        #endregion

    }
}
