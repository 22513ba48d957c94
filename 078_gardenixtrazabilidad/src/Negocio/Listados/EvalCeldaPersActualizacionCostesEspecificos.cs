/*
 * Highlights grid cells whose cost has changed. For each formatted cell in one of the configured
 * columns, it reads the row's current decimal value. It compares that value with the "coste_orig"
 * value in the listing's original result table, at the row index given by the bound row's "_ids50"
 * field. A changed value gets red text, the edit background when the default background is white,
 * and a tooltip with the previous cost; an unchanged value has its tooltip cleared.
 */
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;
using brinoria.formul.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.trazabilidad.Negocio.Listados
{

    public class EvalCeldaPersActualizacionCostesEspecificos : EvaluadorCeldas
    { 

        IListados _Listado;

        List<string> _lstColumnas = new List<string>();

        public EvalCeldaPersActualizacionCostesEspecificos(IListados toListado, List<string> tlstListCols)
        {
            this._Listado = toListado;

            // Only cells whose column name is in this list are evaluated; all other columns keep
            // their default formatting.
            this._lstColumnas = tlstListCols;
        }

        public override void Evaluar(Object sender, ref DataGridViewCellFormattingEventArgs e)
        {

            // Only the RGB channels are compared, so a black default fore colour enables the
            // highlighting whatever its alpha; with any other default colour nothing is changed.
            if (this.ForeColorDefecto.R == Color.Black.R && this.ForeColorDefecto.G == Color.Black.G
                                                         && this.ForeColorDefecto.B == Color.Black.B)
            {

                gridViewList dataGridView = (gridViewList)sender;

                DataGridViewColumn dataGridViewColumn = dataGridView.Columns[e.ColumnIndex];

                if (_lstColumnas.Contains(dataGridViewColumn.Name))
                {

                    DataRowView dataRowView = (DataRowView)dataGridView.Rows[e.RowIndex].DataBoundItem;

                    if (dataRowView != null)
                    {

                        // _ids50 is used as a row position in _ResultadoOriginal, so the original
                        // table must keep the same row order as the rows this value comes from.
                        int IDS50 = Convert.ToInt32(dataRowView["_ids50"]);

                        // Valores de la X celda
                        decimal celda = 0;

                        if (dataRowView[dataGridViewColumn.Name] != null && dataRowView[dataGridViewColumn.Name] != DBNull.Value)
                        {
                            celda = Convert.ToDecimal(dataRowView[dataGridViewColumn.Name]);
                        }

                        // Valores de la X celda original
                        decimal celdaOrg = 0;

                        // Every configured column is compared against the same coste_orig field,
                        // and a null original counts as 0, so a null current value against a null
                        // original is treated as unchanged.
                        if (_Listado._ResultadoOriginal.Rows[IDS50]["coste_orig"] != DBNull.Value)
                        {
                            celdaOrg = Convert.ToDecimal(_Listado._ResultadoOriginal.Rows[IDS50]["coste_orig"]);
                        }
                        

                        if (celda != celdaOrg)
                        {

                            // Aplicar propiedades especificas de la celda
                            int _Decimales = 2;
                            Color _ForeColor = Color.Red;
                            // Cambiar Color del Fondo
                            if (this.BackColorDefecto.R == Color.White.R && this.BackColorDefecto.G == Color.White.G
                                                                       && this.BackColorDefecto.B == Color.White.B)
                            {
                                e.CellStyle.BackColor = ManagerColumns._BackColorEdit;
                            }

                            e.CellStyle.ForeColor = _ForeColor;
                            
                            // With two decimals the format becomes "{0:0.00}", so an original of
                            // 12.5 shows as "Coste anterior: 12.50".
                            dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Coste anterior: " + String.Format("{0:0." + new string('0', _Decimales) + "}", celdaOrg);

                            // Asignamos el valor formateado
                            if (e.Value.GetType() == typeof(String) && String.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
                            {
                                e.Value = String.Format("{0:0." + new string('0', _Decimales) + "}", 0);
                            }
                        }
                        else
                        {
                            dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "";
                        }
                    }
                }
            }
        }

    }
}
