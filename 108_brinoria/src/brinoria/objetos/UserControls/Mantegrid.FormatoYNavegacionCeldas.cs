#pragma warning disable 1591, 0219

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics.CodeAnalysis;

using brinoria.functions;

namespace brinoria.objetos.UserControls
{
    public partial class Mantegrid : UserControl
    {
        #region Constructores
        #endregion
        #region Métodos Publicos
        #endregion
        #region Métodos Internal

        /// <summary>
        /// Dada la columna actual devuelve la siguiente columna visible y editable. Las columnas con _NoParar = True se saltan salvo que tengan condiciones y ninguna se cumpla
        /// <para>Si no encuentra ninguna columna devuelve la columna de partida</para>
        /// </summary>
        /// <param name="tdcCurrentCol">Columnda desde la cual buscamos la siguiente columna visible. Por defecto si no se indica buscará desde la primera columna</param>
        /// <returns>Siguiente columna visible</returns>
        public DataGridViewColumn _ProperaColumnaVisible(DataGridViewColumn tdcCurrentCol = null)
        {
            DataGridViewColumn oCol;
            int iInicio = 0;
            if (tdcCurrentCol == null)
            {
                oCol = grManteGrid.Columns[0];
            }
            else
            {
                oCol = tdcCurrentCol;
                // The counter only limits how many steps are taken, while the walk itself follows
                // display order from the current column. For example, a column at display index 2
                // in a five-column grid allows at most two further steps, i = 3 and 4.
                iInicio = oCol.DisplayIndex + 1;
            }

            // dynamic lets the loop read _NoParar and _Condicion, which a plain DataGridViewColumn
            // lacks. The reflection check below keeps those reads from failing at run time on
            // columns that don't have them.
            dynamic col = oCol;
            for (int i = iInicio; i < _Grid.ColumnCount; i++)
            {
                // With no starting column, the first step takes the first visible column instead
                // of stepping past one.
                if (i == 0)
                {
                    col = _Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }
                else
                {
                    col = _Grid.Columns.GetNextColumn(col, DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                }

                // If no further visible column exists, the starting column is kept as the result.
                if (col == null) { break; }

                if (col.Visible && col.ReadOnly == false)
                {
                    if (col.GetType().GetProperty("_NoParar") != null && col._NoParar)
                    {
                        // A no-stop column with no conditions is always skipped.
                        if (col._Condicion.Count == 0)
                        {
                            continue;
                        }

                        // The column is skipped when any condition holds, and is a stop only when
                        // every condition evaluates false. All conditions are evaluated, with no
                        // short-circuit.
                        bool revision = false;
                        foreach (_classCondicion val in col._Condicion)
                        {
                            revision |= val._Evaluar();
                        }

                        if (revision)
                        {
                            continue;
                        }
                    }

                    oCol = col;
                    break;
                }
            }

            return oCol;
        }
        /// <summary>
        /// Dada la columna actual devuelve la siguiente fila en la que la celda de esa columna es visible
        /// <para>Puede no devolver ningún valor, en este caso devuelve -1</para>
        /// </summary>
        /// <param name="tdcCurrentCol">Columna cuya celda debe ser visible en la fila buscada</param>
        /// <returns>Siguiente fila visible</returns>
        private int _ProperaFilaVisible(DataGridViewColumn tdcCurrentCol = null)
        {
            // The search starts below the current row, so the current row itself is never
            // returned. The result is -1 when no later row has that cell visible.
            for (int i = grManteGrid.CurrentRow.Index + 1; i < grManteGrid.Rows.Count; i++)
            {
                if (grManteGrid.Rows[i].Cells[tdcCurrentCol.Index].Visible)
                {
                    return i;
                }
            }

            return -1;
        }

        #endregion
        #region Métodos eventos

        private void grManteGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Formatting is passed on only when a handler is assigned. Otherwise the grid keeps
            // its own formatting.
            if (_CellFormatting != null)
            {
                _CellFormatting(sender, e);
            }
        }

        private void grManteGrid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Row painting is passed on only when a handler is assigned.
            if (_RowPrePaint != null)
            {
                _RowPrePaint(sender, e);
            }
        }
        #endregion
        /// <summary>
        /// Obtiene las propiedaes del btBrowser de un objeto y las pone en otro
        /// </summary>
        /// <param name="toOrigen">btBrowser de origen</param>
        /// <param name="toDestino">btBrowser de destino</param>
        private void ObtenerPropiedadesBrowser(brinoria.botones.btBrowser toOrigen, brinoria.botones.btBrowser toDestino)
        {
            toDestino._Campos = toOrigen._Campos;
            toDestino._Campo_Predet = toOrigen._Campo_Predet;
            toDestino._Clave = toOrigen._Clave;
            toDestino._DataBase = toOrigen._DataBase;
            toDestino._Tabla = toOrigen._Tabla;
            toDestino._Titulo = toOrigen._Titulo;
            toDestino._Titulos_Campos = toOrigen._Titulos_Campos;
            toDestino._Campo_Imagen = toOrigen._Campo_Imagen;
            toDestino._Condicion = toOrigen._Condicion;
            toDestino._DatatablePersonalizado = toOrigen._DatatablePersonalizado;
            toDestino._Seleccion_Multiple = toOrigen._Seleccion_Multiple;
            toDestino.NombreMantenimiento = toOrigen.NombreMantenimiento;
            toDestino._CondicionAutomaticaActiva = toOrigen._CondicionAutomaticaActiva;
            toDestino._CondicionAutomatica = toOrigen._CondicionAutomatica;
            toDestino._CampoCondicionAutomatica = toOrigen._CampoCondicionAutomatica;
            toDestino._GroupBy = toOrigen._GroupBy;
            toDestino._Alias = toOrigen._Alias;
            toDestino._Campos_No_Visibles = toOrigen._Campos_No_Visibles;
            toDestino._ConsultaPersonalizada = toOrigen._ConsultaPersonalizada;
            toDestino._OrderBy = toOrigen._OrderBy;
            toDestino._TeclaFuncion = toOrigen._TeclaFuncion;
            toDestino._TeclaRapida = toOrigen._TeclaRapida;
            // The tooltip is composed from the source tooltip and its F4 flag rather than copied
            // as is. It reads the source flag, so the order against the next assignment does not
            // matter.
            toDestino._Tooltip = FUNCTIONS._MontaToolTipBrownser(toOrigen._Tooltip, toOrigen._AbrirConTeclaF4);
            toDestino._AbrirConTeclaF4 = toOrigen._AbrirConTeclaF4;
            toDestino._ValoresPreseleccionados = toOrigen._ValoresPreseleccionados;
        }
    }
}
