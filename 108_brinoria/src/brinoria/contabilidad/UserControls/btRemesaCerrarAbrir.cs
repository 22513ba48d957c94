/*
 * Button that opens or closes the bank remittance held in _Documento when clicked. The click
 * handler picks a direction from _eAccionRealizar. Then abrirRemesa or cerrarRemesa clears the
 * document's _Error_Message and runs its check method. Only after the check passes and the user
 * confirms does it call _Abrir or _Cerrar, reporting any failure in a message box. _Documento must
 * be assigned before the first click.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.functions;

namespace brinoria.contabilidad.UserControls
{
    public class btRemesaCerrarAbrir : ewbutton
    {
        #region Propiedades
        /// <summary>
        /// SegunEstado toggles on _Cerrada, while Cerrar and Abrir act in one direction whatever the
        /// current state.
        /// </summary>
        public AccionCerrarAbrirRemesa _eAccionRealizar = AccionCerrarAbrirRemesa.SegunEstado;
        #endregion

        #region Variables privadas
        IRemesaBancaria _oDocumento = null;

        #endregion

        #region Propiedades públicas
        public IRemesaBancaria _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        #endregion

        #region Constructor
        public btRemesaCerrarAbrir()
        {
            // Subscribed once per instance, so every click runs the dispatch below.
            this.Click += new EventHandler(ewbtRemesaCerrarAbrir_Click);
        }
        #endregion

        #region Eventos
        private void ewbtRemesaCerrarAbrir_Click(object sender, EventArgs e)
        {
            // With SegunEstado the current _Cerrada flag decides: a closed remittance is opened,
            // an open one closed. A value not matched by these cases leaves the click without
            // effect.
            switch (_eAccionRealizar)
            {
                case AccionCerrarAbrirRemesa.SegunEstado:
                    {
                        if (_oDocumento._Cerrada)
                        {
                            abrirRemesa();
                        }
                        else
                        {
                            cerrarRemesa();
                        }
                    }
                    break;
                case AccionCerrarAbrirRemesa.Cerrar:
                    cerrarRemesa();
                    break;
                case AccionCerrarAbrirRemesa.Abrir:
                    abrirRemesa();
                    break;
            }
        }
        #endregion

        #region Métodos privados
        private void abrirRemesa()
        {
            string lcMensaje;
            // Cleared first so a message left by an earlier call cannot be shown as the reason for
            // this failure.
            _oDocumento._Error_Message = "";
            if (!_oDocumento._Comprobaciones_Abrir())
            {
                lcMensaje = _oDocumento._Error_Message;
                // If the check fails without setting a message, a fixed text is shown instead, so
                // the box is never blank.
                if (string.IsNullOrWhiteSpace(lcMensaje))
                    lcMensaje = "No se puede abrir la remesa.";
                FUNCTIONS._MessageBox(lcMensaje, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // Button2 makes No the default answer; only Yes goes on to open.
                if (FUNCTIONS._MessageBox("¿Está seguro de abrir la remesa?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    // On failure the document's message is shown as is, with no fallback text.
                    if (!_oDocumento._Abrir())
                        FUNCTIONS._MessageBox(_oDocumento._Error_Message, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
        /// <summary>
        /// Mirrors abrirRemesa with the close check, prompt and call.
        /// </summary>
        private void cerrarRemesa()
        {
            string lcMensaje;
            _oDocumento._Error_Message = "";
            if (!_oDocumento._Comprobaciones_Cerrar())
            {
                lcMensaje = _oDocumento._Error_Message;
                if (string.IsNullOrWhiteSpace(lcMensaje))
                    lcMensaje = "No se puede cerrar la remesa.";
                FUNCTIONS._MessageBox(lcMensaje, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
            {
                if (FUNCTIONS._MessageBox("¿Está seguro de cerrar la remesa?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (!_oDocumento._Cerrar())
                        FUNCTIONS._MessageBox(_oDocumento._Error_Message, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
        }
        #endregion
    }
}
