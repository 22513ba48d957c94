/*
 * Shows an explanatory message about the "Suplido" column and fits the "Definicion" column to the
 * grid on resize. The message appears only when the global "wl_suplidos" flag is true and the
 * document is not read-only. The resize handler runs only when _AutoResizeColumns is set and keeps
 * "Definicion" at 100 pixels or more when visible.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;


namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : global::brinoria.objetos.UserControls.Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        /// <summary>
        /// The text flips with the cell value: a checked cell reads "marcado como suplido" and
        /// suggests making it "no" supplied, while an unchecked cell gets the "no" in the first
        /// sentence instead.
        /// </summary>
        private void MensajeSuplido(DataGridViewCell tdgvCurrentCel)
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos")))
            {
                return;
            }
            // Mensaje explicativo cuando hacemos inversión de suplido en el artículo para evitar confusiones
            if (((dynamic)_oDocumento != null && !((dynamic)_oDocumento)._Solo_Lectura) && tdgvCurrentCel.OwningColumn.Name == "Suplido")
            {
                ((dynamic)_Documento)._MessageBox("Este artículo " + (Convert.ToBoolean(tdgvCurrentCel.Value) ? "" : "no") 
                    + " está marcado como suplido." 
                    + Environment.NewLine + Environment.NewLine 
                    + "Se puede establecer que un artículo " + (Convert.ToBoolean(tdgvCurrentCel.Value) ? "no" : "") 
                    + " trabaje como " + Environment.NewLine 
                    + "suplido accediendo a la la ficha del artículo, " + Environment.NewLine 
                    + "página General/Avanzadas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }

        #region "Eventos"

        private void gridArtDocVenta__Resize(object sender, EventArgs e)
        {
            if (_AutoResizeColumns)
            {
                //Control de Columnas Definición
                Decimal Distancia;

                Distancia = 0;
                int[] toSize;
                toSize = new int[_Grid.ColumnCount];

                // Only visible columns count toward the total width Distancia.
                for (int i = 0; i <= _Grid.ColumnCount - 1; i++)
                {
                    if (_Grid.Columns[i].Visible)
                    {
                        toSize[i] = _Grid.Columns[i].Width;
                        Distancia = Distancia + _Grid.Columns[i].Width;
                    }
                }
                // Leaves room for a vertical scrollbar plus 4 pixels, so the columns fit beside it
                // rather than under it.
                int scrollBarWidth = Convert.ToInt16(System.Windows.SystemParameters.VerticalScrollBarWidth) + 4;
                int tWidthGrid = _Grid.Width - scrollBarWidth;
                // Example: a grid 800 wide with a 17-pixel scrollbar gives tWidthGrid 779, and
                // visible columns summing to 700 widen "Definicion" by 79.
                if (Distancia < tWidthGrid)
                {
                    _Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    if (_Grid.Columns["Definicion"].Visible)
                        _Grid.Columns["Definicion"].Width = _Grid.Columns["Definicion"].Width + (tWidthGrid - Convert.ToInt16(Distancia));

                }
                else
                {
                    if (_Grid.Columns["Definicion"].Visible)
                    {

                        // Example: columns summing to 850 with "Definicion" at 150 shrink it by 71
                        // to 79.
                        if (_Grid.Columns["Definicion"].Width > 100)
                            _Grid.Columns["Definicion"].Width = _Grid.Columns["Definicion"].Width - (Convert.ToInt16(Distancia) - tWidthGrid);
                        else if (_Grid.Columns["Definicion"].Width < 100)
                            _Grid.Columns["Definicion"].Width = 100;


                    }

                }
                // Clamps any shrink below 100 back to 100 pixels, as in the 79-pixel example
                // above.
                if (_Grid.Columns["Definicion"].Visible)
                    if (_Grid.Columns["Definicion"].Width < 100)
                        _Grid.Columns["Definicion"].Width = 100;

            }
        }

        #endregion
    }
}
