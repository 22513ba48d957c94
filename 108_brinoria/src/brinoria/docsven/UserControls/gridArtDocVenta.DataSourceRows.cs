/*
 * Routes grid row deletion and insertion to the document's line list, so grid rows stay tied to
 * document lines and delete errors are reported to the user.
 */
using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.reports;
using System.Media;
using brinoria.objetos.UserControls;
using System.Windows.Forms.VisualStyles;
using System.Security.Cryptography;
using brinoria.interficies;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        protected override void _DataSource_Row_Delete(System.Windows.Forms.DataGridViewRow trRowDelete)
        {
            // The grid row index is used directly as the line index, so grid rows and _Lineas must
            // stay in the same order.
            int Linea = trRowDelete.Index;
            _oDocumento._Lineas[Linea]._Delete();


            // An error dialog appears only if the document left a non-blank message after the
            // delete.
            if (String.IsNullOrWhiteSpace(_oDocumento._Mensaje_Error)==false)
            {
                _Documento._MessageBox(_oDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
        protected override void _DataSource_Row_New(int tnInsertLinea = -1)
        {
            // The default of -1 is passed through unchanged.
            _oDocumento._AddLinea(tnInsertLinea);  
        }
    }
}
