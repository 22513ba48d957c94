/*
 * Chooses the text and background colours and the Definicion font for one grid row just before it
 * paints, reading the document line at the same index. It starts from system colours, or the
 * grid's own cell colours when styles are on. The line's state then overrides them, later checks
 * winning. A subscribed _RowPrePaintColors handler gets the final say before the colours reach the
 * row style.
 */
namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : global::brinoria.objetos.UserControls.Mantegrid, global::brinoria.interficies.IObjetoDocumento, global::brinoria.interficies.IObjetoRefresh
    {
        private void gridArtDocCompra__RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
        {
            // The row index is used directly on _Lineas, so grid rows and document lines must keep
            // the same order and count.
            dynamic drView = _oDocumento._Lineas[e.RowIndex];
            System.Drawing.Color fore = System.Drawing.SystemColors.ControlText;
            System.Drawing.Color back = System.Drawing.SystemColors.Window;
            if (_Grid._AplicarEstilos)
            {
                fore = _Grid._ColorFuenteCelda;
                back = _Grid._ColorFondoCelda;
            }

            // @V4 - Gestionamos las líneas de comentarios.
            if (!string.IsNullOrWhiteSpace(drView._Definicion) && string.IsNullOrWhiteSpace(drView._TipoIva))
            {
                // A line with text but no VAT type counts as a comment, so it gets an italic
                // Definicion cell and the comment colours.
                System.Drawing.Font NewFont = new System.Drawing.Font(_Grid.DefaultCellStyle.Font, System.Drawing.FontStyle.Italic);
                _Grid.Rows[e.RowIndex].Cells[NomColsArtDocCompra.Definicion.ToString()].Style.Font = NewFont;
                fore = _oLineasCompra["Comentario"]._ColorFuente;
                back = _oLineasCompra["Comentario"]._ColorFondo;
            }
            else
            {
                // The font is set back to regular because cell styles persist, so a row that is no
                // longer a comment would otherwise stay italic.
                System.Drawing.Font NewFont = new System.Drawing.Font(_Grid.DefaultCellStyle.Font, System.Drawing.FontStyle.Regular);
                _Grid.Rows[e.RowIndex].Cells[NomColsArtDocCompra.Definicion.ToString()].Style.Font = NewFont;
                if (drView._Unidades < 0)
                {
                    fore = _oLineasCompra["Negativa"]._ColorFuente;
                    back = _oLineasCompra["Negativa"]._ColorFondo;
                }

                bool servida = false;
                if (_lNoEsAlbaran)
                {
                    // Zero units never count as served: 5 units with 5 served is served, but 0
                    // with 0 is not.
                    servida = drView._Unidades != 0 && drView._Unidades == drView._Servidas;
                }
                else
                {
                    // En caso de que sea un albarán, no hay manera de comprobar que haya unidades servidas. Por lo que consideramos que
                    // el único criterio para marcarlo como servida, es que esté cerrado.
                    servida = !string.IsNullOrWhiteSpace(drView._AlbaranVenta);
                }

                // This check comes after the negative test, so a served negative line shows the
                // served colours.
                if (servida)
                {
                    fore = _oLineasCompra["Servidas"]._ColorFuente;
                    back = _oLineasCompra["Servidas"]._ColorFondo;
                }
            }

            if (ReferenceEquals(_RowPrePaintColors, null) == false)
            {
                var oEventArgs = new RowPrePaintEventArgs();
                oEventArgs.e = e;
                oEventArgs.BackColor = back;
                oEventArgs.ForeColor = fore;
                // The handler receives the computed colours and may replace them, and whatever it
                // leaves in the args is applied.
                _RowPrePaintColors(sender, oEventArgs);
                fore = oEventArgs.ForeColor;
                back = oEventArgs.BackColor;
            }

            // The colour is assigned only when it differs, so an unchanged row style is left
            // alone.
            if (fore != _Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor)
            {
                _Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = fore;
            }

            if (back != _Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor)
            {
                _Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = back;
            }
        }
    }
}
