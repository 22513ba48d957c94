/*
 * Checks the grid's current document line before the agrupacion browse runs: it clears tlOk when
 * the line has no article or the article has no agrupaciones, and otherwise sets the browse
 * filter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using brinoria.botones;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Clases;
using brinoria.objetos.UserControls;
using brinoria.reports;
using brinoria.docsven;
using System.Windows.Forms.DataVisualization.Charting;
using Font = System.Drawing.Font;
using brinoria.docsven.Clases;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// tlOk is a ref flag read back by the caller, and this method only ever sets it to false.
        /// </summary>
        private void _btBrowAgrupacion__Click_Before(ref bool tlOk)
        {
            // The grid row index selects the line in _Lineas, so grid rows and document lines must
            // stay in the same order.
            if (string.IsNullOrWhiteSpace(_oDocumento._Lineas[_Grid.CurrentRow.Index]._Articulo))
            {
                tlOk = false;
                return;
            }
            else if (!_oDocumento._Lineas[_Grid.CurrentRow.Index]._oArticulo._TieneAgrupaciones)
            {
                tlOk = false;
                return;
            }

            // Single quotes are doubled, so an article code A'1 becomes A''1 and stays one quoted
            // literal; the filter matches the wc_empresa variable and the line's article.
            _btBrowAgrupacion._Condicion = "EMPRESA = '" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''") + "' And ARTICULO = '" + Convert.ToString(_oDocumento._Lineas[_Grid.CurrentRow.Index]._Articulo).Replace("'", "''") + "'";
        }
    }
}
