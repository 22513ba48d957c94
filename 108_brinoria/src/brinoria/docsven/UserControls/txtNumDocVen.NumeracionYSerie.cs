using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace brinoria.docsven.UserControls
{
    public partial class txtNumDocVen : UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        #region Acceso a Datos

        /// <summary>
        /// Returns false only when the user is read-only. A failed numbering still returns true
        /// after showing the error and clearing the field.
        /// </summary>
        public bool _Numero_Automatico()
        {
            // With no parent form, _SoloLectura keeps its previous value.
            brinoria.formul.FormBase frm = (brinoria.formul.FormBase)ParentForm;

            if (frm != null)
            {
                //Modificamos la propiedad de la clase en base al formulario actual, si el usuario es solo lectura..
                _SoloLectura = frm._ReadOnly;
            }

            //Nuevo caso para poner el mensaje en el caso de que el usuario ha activado el acceso a la ventana como solo lectura.
            if (_SoloLectura)
            {
                _oDocumento._MessageBox("El usuario activo tiene acceso a esta pantalla de solo lectura.\n\nNo se permite crear nuevos documentos.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                txtNumero.Text = "";
                _ReadOnly = false;
                txtNumero.Focus();
                return false;
            }

            // Without series invoicing, a series of two spaces is passed instead of _Letra.
            if (_oDocumento._New(_Empresa, (_llFactSer ? _Letra : "  ")))
            {
                txtNumero.Text = _oDocumento._Numero;
                _ReadOnly = true;
                if (_Nuevo_Doc_After != null) _Nuevo_Doc_After(1);
                _Establecer_Foco();
            }
            else
            {
                string loMensaje = "No se ha podido dar número." + System.Environment.NewLine + "No se obtuvo ningún registro de contador.";
                // A non-blank document error replaces the generic message.
                if (!string.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error)) loMensaje = _oDocumento._Mensaje_Error;

                _oDocumento._MessageBox(loMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

                txtNumero.Text = "";
                _ReadOnly = false;

                txtNumero.Focus();
            }

            return true;
        }

        public bool _Pasar_Foco_Numero()
        {
            if (txtNumero.CanFocus)
            {
                txtNumero.Focus();
                return true;
            }
            return false;
        }

        private void Evento_CmbSerie__Codigo_Cambiado()
        {
            Form_Ajustar_Controles(this._Font);

            if (!brinoria.global.EW_GLOBAL._EdicionPerfiles)
            {
                // Only an empty document moves to the chosen series.
                if ((_oDocumento != null) && (_oDocumento._Documento_Vacio()))
                {
                    Dictionary<string, object> FILTROS_GENERALES = new Dictionary<string, object>();
                    FILTROS_GENERALES.Add("C.EMPRESA", Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa")));
                    FILTROS_GENERALES.Add("C.LETRA", _Letra);

                    _oDocumento._GoTo(_oDocumento._Navegacion, FILTROS_GENERALES, false, true);
                }
            }
        }

        #endregion

        #region Métodos Comunes

        private void Form_Ajustar_Controles(System.Drawing.Font toFont)
        {
            // With no series, the combo is sized for two characters.
            string lsAntLetra = "00";

            if (!string.IsNullOrWhiteSpace(this._Letra)) lsAntLetra = this._Letra.Trim();

            // The width is the measured text plus 22; for example, text measured at 14 px gives
            // 36.
            cmbFacturaDocSerie.Width = Convert.ToInt32(System.Windows.Forms.TextRenderer.MeasureText(lsAntLetra, toFont).Width) + 22;

            // The number box starts 1 px after the combo and ends 4 px before the control's right
            // edge.
            txtNumero.Left = cmbFacturaDocSerie.Left + cmbFacturaDocSerie.Width + 1;
            txtNumero.Width = this.Width - txtNumero.Left - 4;

            if (cmbFacturaDocSerie.Height > txtNumero.Height)
            {
                // The Validated handler stays detached while the box is resized, so it does not
                // run during that change, and is attached again afterwards.
                txtNumero.Validated -= new System.EventHandler(Evento_txtNumero_Validated);

                bool lbMapText = txtNumero.Multiline;

                // Multiline is set to true for a moment so the height can follow the combo, then
                // the previous value is put back.
                txtNumero.Multiline = true;
                txtNumero.MinimumSize = new System.Drawing.Size(0, cmbFacturaDocSerie.Height - 1);
                txtNumero.Height = cmbFacturaDocSerie.Height - 1;
                txtNumero.Multiline = lbMapText;

                txtNumero.Validated += new System.EventHandler(Evento_txtNumero_Validated);
            }
        }

        #endregion

        #region Eventos Locales

        private void Evento_txtNumero_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            brinoria.formul.FormBase frm = (brinoria.formul.FormBase)ParentForm;

            if (frm != null)
            {
                //Modificamos la propiedad de la clase en base al formulario actual, si el usuario es solo lectura..
                _SoloLectura = frm._ReadOnly;
            }

            //Nuevo caso para poner el mensaje en el caso de que el usuario ha activado el acceso a la ventana como solo lectura.
            //Si presiona enter sobre el campo sin haber informado el número, estando en sólo lectura..
            if (string.IsNullOrWhiteSpace(txtNumero.Text) && (this._cUltima_Tecla_Pulsada == '\r') && _SoloLectura)
            {
                _oDocumento._MessageBox("El usuario activo tiene acceso a esta pantalla de sólo lectura.\n\nNo se permite crear nuevos documentos.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                //No pasamos de foco..
                e.Cancel = true;
                // The last key is reset so the warning needs another Enter.
                this._cUltima_Tecla_Pulsada = '\0';
            }
        }

        #endregion
    }
}
