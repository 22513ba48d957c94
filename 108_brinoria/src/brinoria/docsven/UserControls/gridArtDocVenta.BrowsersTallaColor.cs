/*
 * Sets up the size and color browser buttons of the sales-document article grid. Each before-click
 * handler reads the document line at the grid's current row and cancels the browse through the ref
 * flag when that line's "lColor" field is false. Otherwise it gives the browser the article's size
 * or color table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using brinoria;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        #region METODOS PRIVADOS ****************************************************************************************************************
        private void _btBrowTalla__Click_Before(ref bool tlOk)
        {
            // The grid row index is used directly as the index into the document lines, so the two
            // must stay aligned.
            if (!Convert.ToBoolean(_oDocumento._Lineas[_Grid.CurrentRow.Index]._Campo("lColor")))
            {
                // Setting the flag to false keeps the browser from opening.
                tlOk = false;
                return;
            }

            _btBrowTalla._DatatablePersonalizado = _oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._Tallas();
            
        }

        private void _btBrowColor__Click_Before(ref bool tlOk)
        {
            if (!Convert.ToBoolean(_oDocumento._Lineas[_Grid.CurrentRow.Index]._Campo("lColor")))
            {
                tlOk = false;
                return;
            }

            DataTable ldt = new DataTable();
            ldt = _oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._Colores();
            // The color browser gets the article's color table without its "rgb" column.
            ldt.Columns.Remove("rgb");
            _btBrowColor._DatatablePersonalizado = ldt;
        }
        private void gridArtDocVenta__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            // When no row is current, column setup is skipped.
            if (_Grid.CurrentRow == null)
                return;

            ConfiguraColumnes();
        }
        protected override bool IgnorarClicksEnLosHeathers() { return true; }
        #endregion


    }
}
