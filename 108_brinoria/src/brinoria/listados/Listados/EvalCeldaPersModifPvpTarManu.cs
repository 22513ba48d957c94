/*
 * Highlights edited price cells in a grid listing by comparing each cell's current value with the
 * matching "_orig" column in the listing's original result table. Evaluar runs for each cell
 * formatting event and acts only on columns named in the tariff column list, and only while the
 * default foreground is black. A changed cell gets a colour that depends on its tariff, red by
 * default, and a tooltip showing the previous price formatted with the tariff mask's decimals. The
 * colour comes from obtenerColorPintadoCambioTarifa, which reads the tariff's stored foreground
 * colour from the database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using System.Drawing;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.ewbase;
using System.Data;
using System.Windows.Forms.VisualStyles;
using brinoria.objetos;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class EvalCeldaPersModifPvpTarManu : EvaluadorCeldas
    {
        /// <summary>
        /// Listing whose _ResultadoOriginal rows hold the original prices, indexed by the row's
        /// _ids50 value.
        /// </summary>
        IListados _Listado;
        List<string> _lstColumnasTarifa = new List<string>();

        // key: nombre de la columna
        // value[0]: tarifa
        // value[1]: texto a pintar en celda
        // value[2]: ewMascara para coinciliar decimales y formato de lo que se pinta
        Dictionary<string, List<Object>> _dicTrColPvpTarifa = new Dictionary<string, List<Object>>();


        public EvalCeldaPersModifPvpTarManu(IListados toListado, List<string> tlstListColsPvp, Dictionary<string, List<Object>> todicTrColPvpTarifa)
        {
            _Listado = toListado;
            _lstColumnasTarifa = tlstListColsPvp;            
            _dicTrColPvpTarifa = todicTrColPvpTarifa;
        }        

        public override void Evaluar(object sender, ref DataGridViewCellFormattingEventArgs e)
        {
            // Only the RGB parts are compared, so a custom non-black default foreground leaves the
            // cell untouched.
            if (ForeColorDefecto.R == Color.Black.R && ForeColorDefecto.G == Color.Black.G && ForeColorDefecto.B == Color.Black.B)
            {
                gridViewList gridView = (gridViewList)sender;
                DataGridViewColumn oColumna = gridView.Columns[e.ColumnIndex];

                if (!_lstColumnasTarifa.Contains(oColumna.Name))
                    return;

                // Rows without a bound DataRowView are skipped.
                DataRowView rFila = (DataRowView)gridView.Rows[e.RowIndex].DataBoundItem;

                if (rFila != null)
                {
                    // _ids50 is used as a row position in the original table, so it must match
                    // that table's row order.
                    int iIds50 = Convert.ToInt32(rFila["_ids50"]);
                    decimal cValor = 0;

                    // A null or DBNull current value counts as 0, so a cleared cell whose original
                    // was 0 is not marked.
                    if (rFila[oColumna.Name] != null && rFila[oColumna.Name] != DBNull.Value)
                         cValor = Convert.ToDecimal(rFila[oColumna.Name]);

                    // The original column name is the trimmed column name plus "_orig", so "pvp1 "
                    // reads "pvp1_orig".
                    decimal cValorOrig = Convert.ToDecimal(_Listado._ResultadoOriginal.Rows[iIds50][oColumna.Name.Trim() + "_orig"]);

                    if (cValor != cValorOrig)
                    {
                        Color colorPintado;
                        int iDecimales = 2;
                        // la columna tiene un pintado en función de la tarifa que ha seleccionado y la que tenía
                        List<object> PintarTarifaEncuentra = null;
                        // Columns with an entry take the tariff colour and the mask's decimals,
                        // while the others fall back to red and two decimals.
                        if (_dicTrColPvpTarifa.TryGetValue(oColumna.Name, out PintarTarifaEncuentra))
                        {
                            colorPintado = obtenerColorPintadoCambioTarifa(Convert.ToString(PintarTarifaEncuentra[0]));
                            iDecimales = ((ewMascara)PintarTarifaEncuentra[2])._Num_Decimales;
                        }
                        else
                            colorPintado = Color.Red;

                        e.CellStyle.ForeColor = colorPintado;
                        // The background is replaced only when the default background is white,
                        // using the same RGB check.
                        if (BackColorDefecto.R == Color.White.R && BackColorDefecto.G == Color.White.G && BackColorDefecto.B == Color.White.B)
                            e.CellStyle.BackColor = ManagerColumns._BackColorEdit;

                        // añadimos un tooltip informativo para mostrar el valor anterior
                        gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Precio anterior: " + String.Format("{0:0." + new string('0', iDecimales) + "}", cValorOrig);

                        // formateamos el valor a cadena
                        if (e.Value.GetType() == typeof(string) && String.IsNullOrWhiteSpace(Convert.ToString(e.Value)))
                            e.Value = String.Format("{0:0." + new string('0', iDecimales) + "}", 0); 
                    }
                    else
                        gridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "";
                }
            }
        }

        /// <summary>
        /// A blank tariff, a tariff with no row, or a stored colour equal to Color.Black returns
        /// red; otherwise the stored Win32 colour integer is converted with
        /// ColorTranslator.FromWin32.
        /// </summary>
        private Color obtenerColorPintadoCambioTarifa(string tcTarifa)
        {

            DataTable dColoresTarifa = new DataTable();
            Color colorPintado = Color.Red; 
            if (String.IsNullOrWhiteSpace(tcTarifa))
                return colorPintado;
            
            DB.SQLExec("select forecolor from " + DB.SQLDatabase("comunes", "c_act_pvp") + " where tarifa=" + DB.SQLString(tcTarifa), ref dColoresTarifa);
            if (dColoresTarifa.Rows.Count > 0)
            {
                colorPintado = ColorTranslator.FromWin32(Convert.ToInt32(dColoresTarifa.Rows[0]["forecolor"]));
                if (colorPintado == Color.Black)
                    colorPintado = Color.Red;
            }
                
            return colorPintado;
        }

       
    }
}
