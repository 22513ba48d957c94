/*
 * Forces the voucher entry form to be left only through its Accept button. _Init keeps the wrapped
 * form in a field and subscribes to its Shown and FormClosing events. Both handlers then read that
 * field. On showing, the Cancel button is hidden and Accept takes its position. On closing with
 * any result other than OK, a message is shown and the close is cancelled.
 */
using brinoria.botones;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Forms;
using System;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public class frmEntradaValesFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Set in _Init; both event handlers read it.
        /// </summary>
        frmEntradaVales _oFormMiClase;

        public frmEntradaValesFactuCert(IFormBase _toFormBase) : base(_toFormBase) { }

        public override void _Init()
        {
            _oFormMiClase = (frmEntradaVales)_oForm;

            _oFormMiClase.FormClosing += new FormClosingEventHandler(_oFormMiClase_FormClosing);
            _oFormMiClase.Shown += new EventHandler(_oFormMiClase_Shown);
        }

        private void _oFormMiClase_Shown(object sender, EventArgs e)
        {
            var _btDocCancelar1 = _oFormMiClase._FindControl("btDocCancelar1");
            // Accept is moved only when Cancel exists, since its new position is taken from
            // Cancel.
            if (_btDocCancelar1 != null && _btDocCancelar1 is btDocCancelar)
            {
                btDocCancelar _btDocCancelar1btDocCancelar = (btDocCancelar)_btDocCancelar1;
                _btDocCancelar1btDocCancelar.Visible = false;

                var _btDocAceptar1 = _oFormMiClase._FindControl("btDocAceptar1");
                if (_btDocAceptar1 != null && _btDocAceptar1 is btDocAceptar)
                {
                    btDocAceptar _btDocAceptar1btDocAceptar = (btDocAceptar)_btDocAceptar1;
                    // Copying Left puts Accept where the hidden Cancel button was.
                    _btDocAceptar1btDocAceptar.Left = _btDocCancelar1btDocCancelar.Left;
                }
            }

        }

        private void _oFormMiClase_FormClosing(object sender, FormClosingEventArgs e)
        {
            var _txtTiquet = _oFormMiClase._FindControl("txtTiquet");
            if (_txtTiquet != null)
            {
                // Any non-OK result, such as closing from the title bar, is blocked.
                if (_oFormMiClase.DialogResult != DialogResult.OK)
                {
                    ewtextbox _txtTiquetewtextbox = (ewtextbox)_txtTiquet;

                    // An empty or whitespace-only ticket text selects the wording about undeclared
                    // data. Otherwise the message says the form may not be left this way.
                    string _lsCaractsDatos = string.IsNullOrWhiteSpace(_txtTiquetewtextbox.Text) ? " sin declarar los datos solicitados." : " de esta forma.";
                    string _lsCaractsMensaje = string.IsNullOrWhiteSpace(_txtTiquetewtextbox.Text) ? "Debe declarar los datos y pulsar el botón 'Aceptar'." :
                        "Debe abandonar la pantalla pulsando el botón 'Aceptar'.";

                    FUNCTIONS._MessageBox("No está permitido abandonar el formulario" + _lsCaractsDatos + Environment.NewLine+ Environment.NewLine+ _lsCaractsMensaje,
                        "Entrada de vale", MessageBoxButtons.OK, MessageBoxIcon.Hand, null);

                    // Cancelling the event keeps the form open until it closes with an OK result.
                    e.Cancel = true;
                }
            }
        }
    }
}
