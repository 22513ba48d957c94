/*
 * A sales-screen button that parks or unparks the loaded document by toggling its header's
 * _Aparcado flag. A click runs several checks in turn: the document must be type 1 (the message
 * calls it a ticket), it must have a number and a client, and it must not be charged or paid. When
 * the global WL_APTACT is true, the user can then edit the observations. Parking hands the
 * document to _Abandonar_Documento and can reset the number box for a new entry. _TituloMenu and
 * _Refresh read the same flag, so the caption matches the document's state.
 */
using System;
using System.Windows.Forms;

namespace brinoria.tpv
{
    public class btAparcarTiquet : brinoria.objetos.ewbutton, brinoria.interficies.IBotonMenuDoc, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {

        /// <summary>
        /// The document is dynamic, so its members are resolved at runtime. The click handler reads
        /// it without a null check, so it is expected to be set before the button is clicked.
        /// </summary>
        private dynamic _oDocumento = null;
        /// <summary>
        /// Optional. When it is null, parking still sets the flag but leaves the number box
        /// untouched.
        /// </summary>
        private brinoria.docsven.UserControls.txtNumDocVen _otxtNumero = null;
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }
        public brinoria.docsven.UserControls.txtNumDocVen _txtNumero { get => _otxtNumero; set => _otxtNumero = value; }

        public btAparcarTiquet() : base()
        {
            this.Text = "Aparcar ticket";
            this.Image = brinoria.images.Properties.Resources.delay_ticket;
            this.Click += btAparcarTiquet_Click;
        }

        public void _Refresh()
        {
            // The caption is only rewritten when the button shows text, so an image-only button
            // with empty text stays empty.
            if (!string.IsNullOrWhiteSpace(this.Text))
            {
                this.Text = _TituloMenu;
            }
        }
        /// <summary>
        /// Gives "No Aparcar ticket" only when a type 1 document is already parked. Every other
        /// case, including no document, gives "Aparcar ticket".
        /// </summary>
        public string _TituloMenu
        {
            get 
            {
                string rst = "Aparcar ticket";
                if (_Documento == null)
                {
                    rst = "Aparcar ticket";
                }
                else if (_Documento._Cabecera._Tipo_Doc != 1)
                {
                    rst = "Aparcar ticket";
                }
                else if (_Documento._Cabecera._Aparcado == false)
                {
                    rst = "Aparcar ticket";
                }
                else
                {
                    rst = "No Aparcar ticket";
                }
                return rst; 
            }
        }
        public string _TooltipMenu { get => ""; }

        public void btAparcarTiquet_Click(object sender, EventArgs e)
        {
            if (_Documento._Cabecera._Tipo_Doc != 1)
            {
                _oDocumento._MessageBox("Esta opción está sólo disponible en caso que el documento sea un ticket.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            // nDoc is dynamic, so the IsNullOrWhiteSpace check needs a string or null at runtime.
            dynamic nDoc = this._Documento._Numero;
            if (string.IsNullOrWhiteSpace(nDoc) || string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _oDocumento._MessageBox("Para poder aparcar un documento de venta debe tener cargado un ticket.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (_Documento._Documento_CobradoOPagado())
            {
                _oDocumento._MessageBox("El documento ya está cobrado, no se puede aparcar.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("WL_APTACT")))
            {

                string observ = Convert.ToString(_Documento._Cabecera._Observacio).Trim();
                // The document's read-only state is passed to the form. A cancelled dialog keeps
                // the old observations, and the toggle below still runs.
                brinoria.formul.Forms.frmObserv _Frm = new brinoria.formul.Forms.frmObserv(_Documento._Solo_Lectura);
                _Frm._Titulo = "Observaciones del documento";
                _Frm._Text = observ;

                _Frm._ShowDialog();
                if (_Frm.DialogResult == DialogResult.OK)
                {
                    _Documento._Cabecera._Observacio = _Frm._Text;
                }
            }
            // Each click flips the flag. Parking and unparking change the caption the same way
            // _TituloMenu would.
            if (!_Documento._Cabecera._Aparcado)
            {
                _Documento._Cabecera._Aparcado = true;
                if (!string.IsNullOrWhiteSpace(this.Text))
                {
                    this.Text = "No Aparcar ticket";
                }
                // _Abandonar_Documento runs first, even when _txtNumero is null. The box is
                // cleared and focused only when that call returns true.
                if (_Documento._Abandonar_Documento() && _txtNumero != null)
                {
                    _txtNumero._Numero = "";
                    _txtNumero._ReadOnly = false;
                    // With wl_factser on, the series letter goes back to the document's default.
                    if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factser")))
                    {
                        _txtNumero._Letra = _Documento._Letra_Defecto;
                    }
                    _txtNumero.Focus();
                }
            }
            else
            {
                // Unparking only clears the flag and resets the caption, and the document stays
                // loaded.
                _Documento._Cabecera._Aparcado = false;
                if (!string.IsNullOrWhiteSpace(this.Text))
                {
                    this.Text = "Aparcar ticket";
                }
            }
        }
    }
}
