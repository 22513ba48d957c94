/*
 * Adds a toolbar button that opens the VFP form "MCAMPOS2" for the document it is bound to. On
 * click, _Click_Before subscribers may cancel the action. If not cancelled, the button passes the
 * document's type, number and letter to the form and then raises _Click_After.
 */
using System;
using System.Windows.Forms;
using brinoria.netvfp;


namespace brinoria.docsven
{
    using brinoria.objetos;
    using brinoria.interficies;


    public class btDocAdi : ewbutton, IObjetoDocumento
    {
        #region Constructor/es
        public btDocAdi() // Constructor
        {
            // Carga la imagen
            this.Image = brinoria.images.Properties.Resources.DocVenta_Adi;
            this.Text = "";

            // Instancia el evento OnClick
            this.Click += new EventHandler(btDocAdi_Click);
        }
        #endregion

        #region Eventos
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public delegate void _Click_After_Handler(bool tlAceptar);

        /// <summary>
        /// Handlers can set the ref flag to false, which skips opening the form and also skips
        /// _Click_After.
        /// </summary>
        public event _Click_Before_Handler _Click_Before = null;
        public event _Click_After_Handler _Click_After = null; 
        #endregion

        #region Propiedades

        private object _oDocumento;

        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }
        #endregion

        #region Métodos
        public void btDocAdi_Click(Object sender, EventArgs e)
        {
            bool llOk = true;
            bool llOkDet = false;
            if (_Click_Before != null)
            {
                _Click_Before(ref llOk);
            }

            if (llOk == true)
            {
                // The document is read late-bound. It must expose _Cabecera._Tipo, _Numero and
                // _Letra at run time, otherwise the binder throws.
                dynamic loDocumento = _Documento;
                // Only the first three slots carry values, and the remaining five stay null.
                Object[] laParametros = new Object[] { loDocumento._Cabecera._Tipo, loDocumento._Numero, loDocumento._Letra, null, null, null, null, null };
                netvfp.NETVFP._Abrir_Formulario_VFP("MCAMPOS2", laParametros);

                if (_Click_After != null)
                {
                    // llOkDet is never changed, so subscribers receive false here.
                    _Click_After(llOkDet);
                }
            }
        } 
        #endregion

    }
}
