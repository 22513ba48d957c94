/*
 * Navigates from the current row of a listing's results grid. The constructor that takes the
 * listing, grid and key wires the click handler; the parameterless constructor does not, so that
 * button does nothing when clicked. On click the handler reads the grid's current row and uses its
 * _ids50 value to find the matching row in _ResultadoOriginal. It then calls _Navigate on the
 * listing with the key and that row. If there is no current row, keys listed in
 * _NavigateButtonsFreeRows still navigate, with a null row.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.objetos;
using brinoria.listados.Clases;

using brinoria.botones;

namespace brinoria.botones
{
    /// <summary>
    /// Botón que navegará desde el formulario listado.
    /// </summary>
    public class btNavigate : ewbutton
    {
        /// <summary>
        /// Datagrid.
        /// </summary>
        protected gridViewList _oGrid;

        /// <summary>
        /// Datagrid.
        /// </summary>
        public gridViewList _Grid { set { _oGrid = value; } get { return _oGrid; } }

        /// <summary>
        /// Clave de navegación.
        /// </summary>
        protected string _cClave = "";

        /// <summary>
        /// Clave de navegación.
        /// </summary>
        public string _Clave { set { _cClave = value; } get { return _cClave; } }
        
        /// <summary>
        /// Listado.
        /// </summary>
        protected IListados _oListado;

        /// <summary>
        /// Listado.
        /// </summary>
        public IListados _Listado { set { _oListado = value; } get { return _oListado; } }
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toListado"></param>
        /// <param name="toGridViewList"></param>
        /// <param name="tcClave"></param>
        public btNavigate(IListados toListado, gridViewList toGridViewList, string tcClave = "")
        {
            // The click handler reads these fields back from the sender.
            _oListado = toListado;
            _oGrid = toGridViewList;
            _cClave = tcClave;

            // Only this constructor hooks Click.
            this.Click += new EventHandler(btNavigate_Click);
        }

        /// <summary>
        /// Constructor por omisión
        /// </summary>
        public btNavigate() : base()
        {

        }

        /// <summary>
        /// Evento al hacer click sobre el botón.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btNavigate_Click(object sender, EventArgs e)
        {
            DataRow loRow = null;

            btNavigate loButtonListadoNavigate = (btNavigate)sender;
            // Y is -1 when the grid has no current cell, which sends control to the branch without
            // a row.
            int lnFila = loButtonListadoNavigate._oGrid.CurrentCellAddress.Y;
            if (loButtonListadoNavigate._oListado != null && loButtonListadoNavigate._oGrid != null && !string.IsNullOrWhiteSpace(loButtonListadoNavigate._cClave) && lnFila > -1)
            {
                // The grid row is bound to a DataRowView; its underlying DataRow carries the
                // _ids50 value that links it to the listing's data.
                var currentRow = ((DataRowView)loButtonListadoNavigate._oGrid.Rows[lnFila].DataBoundItem).Row;
                // -1 stands for "no identifier", both for a missing row and for DBNull.
                int lidsNavigate = (currentRow != null && currentRow["_ids50"] != DBNull.Value) ? Convert.ToInt32(currentRow["_ids50"]) : -1;
                if (lidsNavigate >= 0)
                {
                    var dt = loButtonListadoNavigate._oListado._ResultadoOriginal;

                    // The primary key is set on each click so that Rows.Find can look up by
                    // _ids50; for example, a grid row with _ids50 = 12 finds the table row whose
                    // _ids50 is 12, whatever its position.
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["_ids50"] };
                    loRow = dt.Rows.Find(lidsNavigate);
                }

                // Fallback: takes the row at the same index as the grid row.
                if (loRow == null)
                    loRow = loButtonListadoNavigate._oListado._ResultadoOriginal.Rows[lnFila];

                loButtonListadoNavigate._oListado._Navigate(loButtonListadoNavigate._cClave, loRow);
            }
            else
            {
                // Keys listed in _NavigateButtonsFreeRows may navigate without a selected row, so
                // null is passed as the row.
                if (!string.IsNullOrWhiteSpace(loButtonListadoNavigate._cClave) && loButtonListadoNavigate._oListado._NavigateButtonsFreeRows.Contains(loButtonListadoNavigate._cClave))
                {
                    loButtonListadoNavigate._oListado._Navigate(loButtonListadoNavigate._cClave, null);
                }
            }
        }
    }
}
