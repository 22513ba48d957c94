using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.docscompra;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : brinoria.objetos.UserControls.Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        private void gridArtDocCompra_Enter(object sender, EventArgs e)
        {
            // With no document attached there is nothing to add a line to.
            if (_oDocumento == null) return;

            //Si es un pedido, albarán o presupuesto de compra y tiene código de proveedor, añadimos la primera línea.
            //Una única vez, porque si no, salta también si el usuario pasa por la rejilla después de haber hecho todos los articulos
            if (!string.IsNullOrWhiteSpace(_Documento._Numero)
                && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor)
                && _Documento._TipoDocumento != eTipoDocumento.FacturaCompra)
            {
                // The empty-lines check keeps the first line from being added again each time the
                // user re-enters the grid; a null CurrentCell also skips it.
                if (_Documento._Lineas.Count == 0 && _Grid.CurrentCell != null)
                {
                    _Documento._AddLinea();

                    DataGridViewColumn colGridArt = _ProperaColumnaVisible(null);
                    // The line just added is the current row, so the cursor lands on the first
                    // visible column of that new line; this relies on _ProperaColumnaVisible
                    // returning a column when passed null.
                    _Grid.CurrentCell = _Grid.CurrentRow.Cells[colGridArt.Name];
                }
            }
        }

        /// <summary>
        /// Clicks on the column headers are ignored in this grid.
        /// </summary>
        protected override bool IgnorarClicksEnLosHeathers() => true;
    }
}
