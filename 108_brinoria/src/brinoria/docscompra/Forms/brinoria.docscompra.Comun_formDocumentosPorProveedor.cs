/*
 * Copies the selected lines to another document when the button is clicked. It refuses if the
 * source document is in use or nothing is selected. Otherwise it runs the capture with the source
 * document's form reference cleared, then restores it and closes the window only on success.
 */
using brinoria.formul.Forms;
using System;

namespace brinoria.docscompra.Forms
{
    public partial class frmDocumentosPorProveedor : FormSalirProveedorArticulo
    {
        private void BtCapturarParaTraspaso_Click(object sender, EventArgs e)
        {
            if (_DocumentoOrigen._EnUso) 
            {
                NotificarAlUsuario("No se permite traspasar líneas a un documento en uso.");
            }
            else if (dicDetallesSeleccionados.Count > 0)
            {
                dynamic DocumentoOrigenAnterior = _DocumentoOrigen._oForm;
                // The form reference is detached only while EjecutarCapturaParaTraspaso runs, and
                // is put back right after.
                _DocumentoOrigen._oForm = null;

                bool bEjecutarCapturaParaTraspaso = EjecutarCapturaParaTraspaso();

                _DocumentoOrigen._oForm = DocumentoOrigenAnterior;
                // The number and supplier are re-read from the source document after the capture,
                // whether or not it succeeded.
                _Numero = _DocumentoOrigen._Numero;
                _Proveedor = _DocumentoOrigen._Cabecera._Proveedor;

                if (bEjecutarCapturaParaTraspaso)
                {
                    Close();
                }
            }
            else
            {
                NotificarAlUsuario("No se han seleccionado líneas para la operación de traspaso");
            }           
        }
    }
}
