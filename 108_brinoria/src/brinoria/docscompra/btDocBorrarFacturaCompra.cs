/*
 * Toolbar button that deletes the purchase invoice held in _Documento, or clears it if it was
 * never numbered. On click, an unnumbered document that already has a supplier is only unloaded.
 * Otherwise the document is validated, checked before deletion and deleted. Success, or a clear,
 * sends focus to the number field of the hosting form; a failed delete shows the error and focuses
 * the article grid.
 */
using brinoria.formul.Clases;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    public class btDocBorrarFacturaCompra : ewbutton, IObjetoDocumento
    {
        private dynamic _oDocumento;

        public dynamic _txtNumero;
        public dynamic _GridArt;

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public btDocBorrarFacturaCompra()
        {
            Image = brinoria.images.Properties.Resources.document_delete_32x32;
            Text = "";
            if (!DesignMode)
            {
                // The click handler is attached only at run time, so the designer never wires it.
                Click += new EventHandler(btDocBorrarFacturaCompra_Click);                
            }
        }


        public void btDocBorrarFacturaCompra_Click(object sender, EventArgs e)
        {

            string mens;
            mens = "";
            if (_Documento == null)
                return;

            // A blank number with a supplier set means a document that has no stored record yet,
            // so its data is discarded instead of deleted.
            if (String.IsNullOrWhiteSpace(_Documento._Numero) && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
            {
                //-- Limpiar variables documento -- 
                _Documento._DescargarDatos(); 
                PasarFocoProveedor(); 
                return;
            }

            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento))
                return;

            if (_Documento._Comprobaciones_Antes_Delete_Documento() == true)
            {
                //-- Borrar Documento --
                if (_Documento._Delete() == false)
                {
                    // The document's own error text is preferred, with a generic message when it
                    // is empty.
                    mens = !String.IsNullOrWhiteSpace(_Documento._Mensaje_Error) ? _Documento._Mensaje_Error : "Error no determinado en el documento.";

                    _Documento._MessageBox(mens, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    if (_GridArt != null) _GridArt.Focus();
                    return;
                }
                PasarFocoProveedor(); 
               
            }
        }


        private void PasarFocoProveedor()
        {
            // The button must sit on a frmDocCompraFactura, because FindForm's result is cast to
            // that type.
            Forms.frmDocCompraFactura form = (Forms.frmDocCompraFactura)FindForm();
            form._Pasar_Foco_Numero();
        }


    }
}
