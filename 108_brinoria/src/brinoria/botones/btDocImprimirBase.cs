/*
 * A print button for a loaded document: a click runs the checks, then the print step, and reports
 * a failed print through the document's own message box. The document is dynamic, so _Numero,
 * _Mensaje_Error and _MessageBox are resolved only at run time. Subclasses override the two
 * virtual hooks, and the base print step does nothing and reports success.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.botones
{

    public class btDocImprimirBase : ewbutton, IObjetoDocumento
    {

        #region Documento

        /// <summary>
        /// Because this is dynamic, a document lacking a member used here fails only when that
        /// member is reached.
        /// </summary>
        private dynamic _oDocumento;

        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }

        #endregion;

        #region Campos Públicos
        public object _txtNumero;
        public dynamic _GridArt;
        #endregion

        #region Constructor
        public btDocImprimirBase() 
        {
            this.Image = brinoria.images.Properties.Resources.doc_print;
            this.Text = "";
            this.Click += new System.EventHandler(this.btDocImprimir_Click);
        }
        #endregion

        #region btDocImprimir_Click
        public void btDocImprimir_Click(object sender, System.EventArgs e)
        {
            string _Error = "";

            // A false result ends the click at once, so the grid does not get focus.
            if (!_Comprobaciones_Click()) // Comprobaciones por si el usuario ha bypasseado el control de activación del botón
                return;

            if (!_Imprimir())
            {

                // A null, empty or whitespace message falls back to the generic text.
                if (this._Documento._Mensaje_Error == null || System.String.IsNullOrWhiteSpace(this._Documento._Mensaje_Error))
                    _Error = "Error no determinado en documento.";
                else
                    _Error = this._Documento._Mensaje_Error;

                this._Documento._MessageBox(_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);

            };

            // Reached whether printing succeeded or failed.
            if (_GridArt != null)
                this._GridArt.Focus();
        }
        #endregion;

        #region _Comprobaciones_Click
        public virtual bool _Comprobaciones_Click()
        {

            if (this._Documento == null)
            {
                // The document's own _MessageBox cannot be used here because the document is null.
                MessageBox.Show("Propiedad _Documento no instanciada.", "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            if (System.String.IsNullOrWhiteSpace(this._Documento._Numero))
            {
                this._Documento._MessageBox("Debe cargar un documento para imprimir", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            return true;
        }
        #endregion;

        #region _Imprimir
        /// <summary>
        /// Derived buttons override this; returning true means no error is shown.
        /// </summary>
        public virtual bool _Imprimir()
        {
            return true;
        }
        #endregion
        
    }
}
