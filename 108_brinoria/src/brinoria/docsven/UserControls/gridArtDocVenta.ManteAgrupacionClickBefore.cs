/*
 * Validates the grid's current document line before the grouping maintenance button acts, then
 * either cancels the click or gives the button a pipe-joined key.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.botones;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoRefresh, IObjetoDocumento
    {
        /// <summary>
        /// Setting tlOk to false cancels the click; otherwise it keeps the caller's value.
        /// </summary>
        private void _btManteAgrupacion__Click_Before(ref bool tlOk)
        {
            string lcArticulo = _oDocumento._Lineas[_Grid.CurrentRow.Index]._Articulo;
            string lcAgrupacion = _oDocumento._Lineas[_Grid.CurrentRow.Index]._Agrupacion;

            if (String.IsNullOrWhiteSpace(lcArticulo))
            {
                tlOk = false;
                return;
            }
            // Checked only after a non-blank article is found.
            if (!_oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._TieneAgrupaciones)
            {
                tlOk = false;
                return;
            }
           
            // Example: wc_empresa "01", article "A10", grouping "G2" give "01|A10|G2".
            _btManteAgrupacion._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "|" + lcArticulo + "|" + lcAgrupacion;
        }
    }
}
