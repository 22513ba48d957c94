/*
 * Adds a button that applies a document template to the sales document on screen. On click it
 * checks, in order, that a document is bound, has a number, has a customer in its header, and that
 * templates exist. If every check passes, the templates form receives the document. If that form
 * reports a change, the document is refreshed. Messages go through the document's own message box
 * when one is bound, otherwise through a plain MessageBox.
 */
using brinoria.docsven.Clases;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.botones.Clases
{
    public class btCapturarPlantillaVenta : ewbutton, IObjetoDocumento
    {
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Read once when the button is created. When true, the company default operator is cleared
        /// around the refresh for documents whose header has no operator.
        /// </summary>
        internal bool _llOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Operari"));

        public btCapturarPlantillaVenta()
        {
            this.Text = "Capturar plantilla documentos";
            this.Click +=
          new System.EventHandler(btCapturarPlantillaVenta_Click);
        }
        public void btCapturarPlantillaVenta_Click(object sender, EventArgs e)
        {
            var llOk = true;
            var lsMensaje = string.Empty;

            PlantillasDocumentos plantillasDocumentos = new PlantillasDocumentos();

            // The checks form an else-if chain, so only the first failing check sets the message,
            // and later checks are not evaluated.
            if (_Documento == null)
             {
                  llOk = false;
                  lsMensaje = "Debe haber un número de documento en pantalla";
             }
             else if (String.IsNullOrWhiteSpace(_Documento._Numero))
             {
                llOk = false;
                lsMensaje = "Debe haber un número de documento en pantalla";
             }
             else if (String.IsNullOrWhiteSpace(((IDocVentaCab)_Documento._Cabecera)._Cliente))
             {
                llOk = false;
                lsMensaje = "Debe informar un código de cliente para poder capturar una plantilla.";
             }
             else if (!plantillasDocumentos._ExistenPlantillas())
             {
                llOk = false;
                lsMensaje = "No existen plantillas de documentos para poderlas utilizar en la creación del documento.";
             }

            if (llOk)
            {
                plantillasDocumentos._Documento = _Documento;
                plantillasDocumentos._Show();

                // Any error text the document holds after the form closes is reported, while llOk
                // stays true.
                if (!string.IsNullOrWhiteSpace(_Documento._Mensaje_Error))
                {
                    lsMensaje = _Documento._Mensaje_Error;
                }

                if (plantillasDocumentos._DocumentoModificado)
                {
                    string lsCodigoOperarioDefectoAsociado = string.Empty;

                    if (_llOperario)
                    {
                        // The saved default is blanked so that _Refresh runs with an empty company
                        // default operator.
                        if (string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Operario))
                        {
                            lsCodigoOperarioDefectoAsociado = EW_GLOBAL._Empresa._CodigoOperarioDefecto;
                            EW_GLOBAL._Empresa._CodigoOperarioDefecto = string.Empty;
                        }
                    }

                    _Documento._Refresh();

                    // The saved value is put back only if it is non-empty and differs from the
                    // current one. For example, if "OP1" was saved and the default is still empty
                    // after refresh, it becomes "OP1" again.
                    if (!string.IsNullOrWhiteSpace(lsCodigoOperarioDefectoAsociado) && lsCodigoOperarioDefectoAsociado != EW_GLOBAL._Empresa._CodigoOperarioDefecto)
                    {
                        EW_GLOBAL._Empresa._CodigoOperarioDefecto = lsCodigoOperarioDefectoAsociado;
                    }
                }
            }


            // With llOk true, the message can only be the document's error text, shown with an
            // Asterisk icon. Validation failures use the Hand icon.
            if (llOk && !String.IsNullOrWhiteSpace(lsMensaje))
            {
                _Documento._MessageBox(lsMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else if (!string.IsNullOrWhiteSpace(lsMensaje))
            {
                // With no bound document, MessageBox.Show is used, with the button text as
                // caption.
                if (_Documento == null)
                {
                    MessageBox.Show(lsMensaje, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    _Documento._MessageBox(lsMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }
    }
}
