/*
 * A button that opens the accounting entry linked to whatever object is placed in _Documento.
 * Clicking first runs the optional before-handler, which can cancel. For obveVanFRA or
 * ewDocCompraFACTURA documents it saves a numbered document and shows its _oAsiento when that has
 * a positive _Numero. For any other document it opens an Asientos form keyed by _Asi or by the
 * document's own _Asi. It then reloads the invoice-type document and calls the after-handler.
 */
using System;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.formul;
using WinForms = System.Windows.Forms;
using brinoria.objetos;
using brinoria.docscompra;
using brinoria.contabilidad;


namespace brinoria.botones
{
    public class btVerAsiento: ewbutton, IObjetoDocumento
    {
        public delegate void _Click_After_Handler(bool tlOk);
        public delegate void _Click_Before_Handler(ref bool tlOk);
        /// <summary>
        /// The document's members are reached through dynamic, so a missing member fails only at
        /// run time.
        /// </summary>
        private object _oDocumento;      /* No confundir con Document */
        public object _Documento {
            get { return _oDocumento;  }
            set { _oDocumento = value; }
        }

        public event _Click_Before_Handler _Click_Before;
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// When _Asi is blank or whitespace, the click falls back to the document's own _Asi.
        /// </summary>
        public string _Asi = "";

        public btVerAsiento()
        {
            Text = "Ver asiento";
            Image = (System.Drawing.Image)brinoria.images.Properties.Resources.doc_accounts_color;
            ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            Click += new EventHandler(btVerAsiento_Click);
        }

        public void btVerAsiento_Click(object sender, System.EventArgs e)
        {
            bool lbOk = true;
            string lcAsiento = "";
            // Handlers get lbOk by reference; setting it false skips the whole click, including
            // LoadFactura and the after-handler.
            if (_Click_Before != null)
                _Click_Before(ref lbOk);

            if (lbOk)
            {
                if (_Documento is obveVanFRA || (_Documento is ewDocCompraFACTURA))
                {
                    if (!string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
                        ((dynamic)_Documento)._Save();
                    if (((dynamic)_Documento)._oAsiento._Numero > 0)
                    {
                        ((dynamic)_Documento)._oAsiento._Show();
                        ((dynamic)_Documento)._oAsiento = null;
                    }
                }
                else
                {
                    lcAsiento = _Asi;
                    if (String.IsNullOrWhiteSpace(lcAsiento))
                        if (((dynamic)_Documento) != null)
                            lcAsiento = ((dynamic)_Documento)._Asi;
                    Asientos loForm = new Asientos(lcAsiento, eTipoOrigenAsiento.Defecto);

                    // A form whose _Numero is zero or negative is shown as an empty entry.
                    if (loForm._Numero <= 0)
                        loForm._Show_Asiento_Vacio();
                    else
                        loForm._Show();
                }
                // Runs after every click that is not cancelled, but does nothing unless the
                // document is an obveVanFRA or an ewDocCompraFACTURA.
                LoadFactura();
                if (_Click_After != null)
                    _Click_After(lbOk);
            }
        }
        private void LoadFactura()
        {
            dynamic loDoc = _Documento;

            if (loDoc != null && (loDoc is brinoria.docsven.obveVanFRA || loDoc is brinoria.docscompra.ewDocCompraFACTURA))
            {
                bool lbCompra = (loDoc is brinoria.docscompra.ewDocCompraFACTURA);
                // The third load key is the header's _Proveedor for ewDocCompraFACTURA and _Letra
                // for obveVanFRA.
                string IdDocumento = lbCompra ? loDoc._Cabecera._Proveedor : loDoc._Letra;
                string lcNumero = loDoc._Numero;
                string lcEntidad = loDoc._Empresa;

                // FindForm returns null when the button is not on a form; the reload then runs
                // without locking the screen.
                WinForms.Form loForm = FindForm();
                if (loForm != null)
                    ((FormBase)loForm)._LockScreen(true);

                // The keys are copied into locals before _DescargarDatos runs, and _Load uses
                // those copies.
                loDoc._DescargarDatos();

                loDoc._Load(lcEntidad, lcNumero, IdDocumento);

                if (loForm != null)
                    ((FormBase)loForm)._LockScreen(false);
            }
        }
    }
}
