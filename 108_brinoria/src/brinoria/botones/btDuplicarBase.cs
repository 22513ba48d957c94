// Written from its subclasses (btDuplicarVentas and btDuplicarCompras, which open their duplicate
// dialog in _Show on the button's _Documento) after the document buttons beside it: no file held
// it.
using System;
using brinoria.formul.Clases;
using brinoria.objetos;

namespace brinoria.botones
{
    /// <summary>
    /// Botón de duplicar documento: con un documento, abre el diálogo de duplicado de su módulo.
    /// </summary>
    public abstract class btDuplicarBase : ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private dynamic _oDocumento;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        protected btDuplicarBase()
        {
            this.Text = "Duplicar";
            this.Click += new EventHandler(btDuplicar_Click);
        }

        private void btDuplicar_Click(object sender, EventArgs e)
        {
            // A button not yet bound to a document does nothing.
            if (_Documento == null)
                return;

            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento))
                return;

            _Show();
        }

        /// <summary>
        /// Abre el diálogo de duplicado del módulo.
        /// </summary>
        protected abstract void _Show();
    }
}
