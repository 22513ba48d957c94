/*
 * Colors grid cells while they are formatted. In the estado column, a recognized bank-feed state
 * gets the background color that SageBankFeeds.ObtenerColorEstado returns for it. In the
 * numtranspend column, a non-zero count turns the text red. Each rule runs only while the default
 * color is still white or black, compared by red, green and blue only, and reads its value from
 * the row's bound DataRowView.
 */
using System;

namespace brinoria.contabilidad
{
    public class EvalCeldaPersCuentasConec : brinoria.objetos.EvaluadorCeldas
    {
        public EvalCeldaPersCuentasConec() { }

        public override void Evaluar(object sender, ref System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            brinoria.objetos.gridViewList grid = ((brinoria.objetos.gridViewList)sender);
            // Column names are compared after trimming and lowercasing, so "Estado" or " ESTADO "
            // also match.
            System.Windows.Forms.DataGridViewColumn oColumn = (grid.Columns[e.ColumnIndex]);

            //Si el estado no ha sido evaluado previamente
            if (BackColorDefecto.R == System.Drawing.Color.White.R && BackColorDefecto.G == System.Drawing.Color.White.G && BackColorDefecto.B == System.Drawing.Color.White.B && oColumn.Name.Trim().ToLower() == "estado")
            {
                System.Data.DataRowView oView = (System.Data.DataRowView)grid.Rows[e.RowIndex].DataBoundItem;
                if (oView != null)
                {
                    // A null database value matches no state, so the cell keeps its color.
                    string estado = Convert.ToString(oView["estado"]);
                    if (esEstadoBc(estado))
                    {
                        System.Drawing.Color color = brinoria.functions.SageBankFeeds.ObtenerColorEstado(estado);
                        e.CellStyle.BackColor = color;
                    }
                }
            }
            if (ForeColorDefecto.R == System.Drawing.Color.Black.R && ForeColorDefecto.G == System.Drawing.Color.Black.G && ForeColorDefecto.B == System.Drawing.Color.Black.B && oColumn.Name.Trim().ToLower() == "numtranspend")
            {
                System.Data.DataRowView oView = (System.Data.DataRowView)grid.Rows[e.RowIndex].DataBoundItem;
                if (oView != null)
                {
                    // Si la cuenta tiene transacciones pendientes, pondré una letra en rojo
                    if (oView["numtranspend"] != DBNull.Value && Convert.ToInt32(oView["numtranspend"]) != 0)
                    {
                        e.CellStyle.ForeColor = System.Drawing.Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Exact, case-sensitive match on five state names. Any other value gets no color.
        /// </summary>
        private bool esEstadoBc(string estado)
        {
            return (
            estado == "active" ||
            estado == "authRequired" ||
            estado == "verifyingAuth" ||
            estado == "pending" ||
            estado == "cancelled"
            );
        }
    }
}
