/*
 * Stops the units of a purchase invoice line from being changed when the line came from another
 * document. It then sets the error text, shows it and returns false; otherwise it returns true.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.docsven;
using brinoria.interficies;
using System.Windows.Forms;
using System.Data;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtFactuComGAPed : _ExtensionDocCompraDocumentoFactura
    {
        public override bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento)
        {
            // Because of the short-circuit, toResultados is read only when tlOrigenUnidades is
            // true.
            if (tlOrigenUnidades && toResultados.Rows.Count > 0)
            {
                _Mensaje_Error = "Esta línea proviene de otro documento, no se permite modificarla." +
                    " Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.";
                _Documento._MessageBox(_Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return false;
            }
            return true;
        }
    }
}
