/*
 * Prints the current document when it is a ticket, saving it first and printing only if it then
 * passes validation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.tpv
{
    public class btImprimirTiquet : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Held as dynamic, so every member called on it in the click handler is bound at run time,
        /// and a document lacking one of them throws.
        /// </summary>
        private dynamic _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btImprimirTiquet() : base()
		{
            base.Text = "Imprimir tiquet";
			base.Image = Resources.doc_print;

            this.Click += new System.EventHandler(btImprimirTiquet_Click);
        }
        public void btImprimirTiquet_Click(object sender, EventArgs e)
        {
            // Other document types are ignored without any message.
            if (_oDocumento._TipoDocumento != eTipoDocumento.Ticket)
                return;

            if (_oDocumento._Documento_Vacio())
            {
                _oDocumento._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                // Saving runs before the validity check; the print happens only when the check
                // passes, and it is marked as valued first.
                _oDocumento._Save();
                if (_oDocumento._Es_Valido())
                {
                    _oDocumento._DocPrint._Valorado = true;

                    _oDocumento._Print();
                }
            }
        }
    }
}
