/*
 * Opens the marks dialog of the document bound through _Documento. On click it checks that the
 * document has a non-blank _Numero and implements IDocumentoMarcas. It then raises _Click_Before,
 * which can clear the ok flag by reference, shows the dialog of _MarcasDocumento, and raises
 * _Click_After only while the flag is still true. If a check fails, the warning is shown through
 * the document's own _MessageBox. Because _Documento is typed object and used through dynamic, the
 * bound object must expose _Numero and _MessageBox at run time.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul.Forms;


namespace brinoria.botones
{
    /// <summary>
    /// Botón para modificar las marcas del documento.
    /// </summary>
    public class btMarcasDocumentos : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Document the button acts on; it must be set before the button is clicked.
        /// </summary>
        object _oDocumento;
        public object _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        /// <summary>
        /// Delegado previo al click.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        /// <summary>
        /// Evento previo al click.
        /// </summary>
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// Delegado posterior al click.
        /// </summary>
        public delegate void _Click_After_Handler(bool tlOk);
        /// <summary>
        /// Evento posterior al click.
        /// </summary>
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Constructor
        /// </summary>
        public btMarcasDocumentos()
        {
            this.Text = "Modificar marcas de documento";

            // Clicking is the only way the marks dialog is opened from this button.
            this.Click += new EventHandler(btMarcasDocumentos_Click);

        }

        /// <summary>
        /// Evento al hacer click sobre el botón.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btMarcasDocumentos_Click(object sender, EventArgs e)
        {
            // Starts true, so _Click_After fires unless a before handler sets it to false.
            bool lbOk = true;
            String lcMessage = String.Empty;
            // Dynamic access: if the bound object has no _Numero member, the binder throws at run
            // time.
            if (!String.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
            {
                if (_Documento is IDocumentoMarcas)
                {


                    if (_Click_Before != null)
                    {
                        // Handlers get the flag by reference and can veto the after event.
                        _Click_Before(ref lbOk);
                    }

                    (_Documento as IDocumentoMarcas)._MarcasDocumento._ShowDialog();

                    if (lbOk)
                    {
                        if (_Click_After != null)
                        {
                            _Click_After(lbOk);
                        }
                    }
                }
                else
                {
                    lcMessage = "El documento no tiene marcas.";
                }
            }
            else
            {
                lcMessage = "Es necesario entrar el número del documento.";
            }

            // A non-empty message means one of the two checks failed.
            if (!(String.IsNullOrEmpty(lcMessage)))
            {
                ((dynamic)_Documento)._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

    }
}
