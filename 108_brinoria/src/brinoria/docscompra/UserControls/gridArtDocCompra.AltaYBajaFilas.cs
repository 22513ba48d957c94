/*
 * Guards and hooks for adding and removing rows in the purchase-document article grid. Before a
 * row is added, the code checks that the document has a number and a supplier code, shows a
 * message and sets the caller's flag to false if either is missing; the after-add and after-delete
 * hooks run no code.
 */
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.objetos.UserControls;
using Microsoft.VisualBasic;

#pragma warning disable 1591
namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, brinoria.interficies.IObjetoDocumento, IObjetoRefresh
    {

        private void gridArtDocCompra__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert  )
        {

        }

        /// <summary>
        /// tlOk is passed by reference and is only ever set to false here, so a caller's earlier
        /// refusal is kept.
        /// </summary>
        private void gridArtDocCompra__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _Documento._MessageBox("Para añadir una línea debe haber un número de documento en pantalla.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }

            // Testing tlOk first means only one message appears: with no document number, the
            // supplier check is skipped.
            if (tlOk && string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Proveedor))
            {
                _Documento._MessageBox("Para añadir una línea debe haber código de proveedor.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }

        }

        private void gridArtDocCompra__Row_Delete_After(DataGridViewRow trRowDelete)
        {
        }
    }
}
#pragma warning restore 
