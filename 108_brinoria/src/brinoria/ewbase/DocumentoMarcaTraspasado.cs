/*
 * Flags a dynamically typed document as transferred, reading and writing the flag through its
 * header. The constructor loads the current flag, _BeforeChange asks the user to confirm with a
 * Yes/No box, and _EstableceValor stamps the header while read-only is lifted.
 */
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace brinoria.ewbase
{
    /// <summary>
    /// Marca de documento traspasado.
    /// </summary>
    public class DocumentoMarcaTraspasado : DocumentoMarcaBase
    {
        private dynamic _oDocumento;
           
        public DocumentoMarcaTraspasado(dynamic toDocumento)
        {
            _oDocumento = toDocumento;
            _cDescripcion = "Documento traspasado";

            // Construction fails unless the header implements IMarcaTraspasado, because both the
            // initial value and the stamp come from that header.
            if (toDocumento._Cabecera is IMarcaTraspasado)
                _Valor = toDocumento._Cabecera._Traspasado;
            else
                throw new Exception("Es necesario implementar IMarcaTraspasado");
        }

        public override bool _BeforeChange()
        {
            // The wording follows the new value: true gives "marca", false gives "desmarca".
            string cMarca = (!_Valor) ? "desmarca" : "marca";

            return FUNCTIONS._MessageBox(
                string.Format("Esta opción no realiza operaciones de traspaso,{0}solo lo {1} como traspasado.{0}¿Desea continuar?", Environment.NewLine, cMarca),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No, true, "") == DialogResult.Yes;
        }
        public override void _EstableceValor()
        {
            try
            {
                _oDocumento._Solo_Lectura_disabled = true;    //Para que se pueda escribir debemos desactivar la solo lectura del documento.
                _oDocumento._Cabecera._Activar_Sello(_TipoSello.Traspasado, _Valor);
                // Re-reads the header's flag so _Valor matches what the stamp actually stored.
                _Valor = _oDocumento._Cabecera._Traspasado;
            }
            finally
            {
                // This runs in finally, so read-only is restored even when stamping throws.
                _oDocumento._Solo_Lectura_disabled = false;    //Volvemos a activar la solo lectura.
            }
        }
    }
}
