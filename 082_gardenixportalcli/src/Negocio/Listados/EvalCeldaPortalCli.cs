/*
 * Cell evaluator for a grid listing that paints a cell orange with white text when the row's value
 * in a given column is not among a supplied list of numbers.
 */
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.listados.Clases;
using System.Data;

namespace gardenix.portalcli.Negocio.Listados
{
    public class EvalCeldaPortalCli : EvaluadorCeldas
    {
        IListados _Listado;
        List<int> _RelacionFacturasAsientos = new List<int>();
        string _Columna = string.Empty;

        public EvalCeldaPortalCli(IListados toListado, List<int> tlsRelacionFacturasAsientos, string tcColumna)
        {
            _Listado = toListado;
            _RelacionFacturasAsientos = tlsRelacionFacturasAsientos;
            _Columna = tcColumna;
        }

        public override void Evaluar(object sender, ref DataGridViewCellFormattingEventArgs e)
        {
            // Header cells, a blank column name or a null list leave formatting as it is.
            if (sender == null || e.ColumnIndex < 0 || string.IsNullOrWhiteSpace(_Columna) || _RelacionFacturasAsientos == null)
                return;

            // The sender must be a gridViewList whose rows are bound to DataRowView items; any
            // other sender makes this cast throw.
            DataRowView toRow = (DataRowView)((gridViewList)sender).Rows[e.RowIndex].DataBoundItem;

            if (toRow != null)
            {
                // A null value in this column has no number to match, so the cell keeps its
                // default style.
                if (Convert.IsDBNull(toRow[_Columna]))
                    return;
                int cvNumero = Convert.ToInt32(toRow[_Columna]);
                // Example: with the list {10, 12}, a row value of 11 gets the orange style, while
                // 12 keeps the default.
                if (!_RelacionFacturasAsientos.Contains(cvNumero))
                {
                    e.CellStyle.BackColor = Color.FromArgb(239, 103, 0);
                    e.CellStyle.ForeColor = Color.White;
                }
            }
        }
    }
}
