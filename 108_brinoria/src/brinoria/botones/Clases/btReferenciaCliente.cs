/*
 * A button that opens the customer-reference selection dialog for the document object assigned to
 * _Documento. The document is used through dynamic binding, so its members are resolved only at
 * run time.
 */
using brinoria.formul.Clases;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;

namespace brinoria.botones.Clases
{
    public class btReferenciaCliente : brinoria.objetos.ewbutton, IObjetoDocumento
    {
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

        public btReferenciaCliente()
        {
            Text = "Ver documento origen de la línea";
            this.Click += new EventHandler(this.btVerDocOrigenLinea_Click);
            
        }

        public void btVerDocOrigenLinea_Click(object sender, EventArgs e)
        {
            dynamic loDocumento = this._Documento;
            // The dialog opens only when a document is set and its _Botones._Validar_Documento
            // call, given the no-document message, returns true; a missing member fails at run
            // time.
            if (loDocumento != null && loDocumento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento))
            {
                new frmSeleccionarReferenciasCliente((dynamic)_oDocumento)._ShowDialog();
            }
        }
    }
}
