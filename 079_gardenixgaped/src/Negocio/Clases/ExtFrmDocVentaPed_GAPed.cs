/*
 * Extends a sales order document form. Once the form is shown, it finds the lines grid named
 * gridArtDocVenta and hooks its events. It also rewrites two fiscal-year date warnings before they
 * are displayed. Checkbox edits in the _Sel_d_pedivees column are committed as soon as the cell
 * turns dirty, and hovering a cell fills tooltips for the line state and supplier columns. The
 * finalizer detaches every handler it attached and clears both references.
 */
using brinoria.db;
using brinoria.formul;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Windows.Forms;
using static brinoria.db.DB;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtFrmDocVentaPed_GAPed
    {
        // Atributos de la clase
        private FormBase _oFormBase;
        private Mantegrid _oGridArtDocVenta;

        /// <summary>
        /// Only Shown is hooked here; the grid and message handlers are attached in FormBase_Shown,
        /// so none of them act before the form is first shown.
        /// </summary>
        public ExtFrmDocVentaPed_GAPed(FormBase formBase)
        {
            this._oFormBase = formBase;
            _oFormBase.Shown += FormBase_Shown;
        }

        private void FormBase_Shown(object sender, EventArgs e)
        {
            this._oGridArtDocVenta = (_oFormBase._FindControl("gridArtDocVenta") as Mantegrid);
            // If no control has that name, or it is not a Mantegrid, the field stays null and no
            // grid handler is attached; the message box hook below is attached either way.
            if (_oGridArtDocVenta != null)
            {
                this._oGridArtDocVenta._Grid.CurrentCellChanged += _Grid_CurrentCellChanged;
                this._oGridArtDocVenta._Grid.CellMouseEnter += _Grid_CellMouseEnter;
                this._oGridArtDocVenta._Grid.CurrentCellDirtyStateChanged += _Grid_CurrentCellDirtyStateChanged;


            }
            _oFormBase.onMessageBoxBefore += new FormBase.onMessageBoxBefore_Handler(_oFormBase_onMessageBoxBefore);
        }

        private void _Grid_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only edits in the _Sel_d_pedivees column are committed early; every other column
                // keeps the grid's normal commit on leaving the cell.
                if (sender is ewgrid &&
                    _oGridArtDocVenta._Grid.CurrentCell != null &&
                    _oGridArtDocVenta._Grid.Columns[_oGridArtDocVenta._Grid.CurrentCell.ColumnIndex].Name == "_Sel_d_pedivees")
                {
                    if (_oGridArtDocVenta._Grid.IsCurrentRowDirty ||
                        _oGridArtDocVenta._Grid.IsCurrentCellDirty)
                    {
                        // CommitEdit pushes the pending value to the bound line before EndEdit
                        // leaves edit mode, so the new value holds without the user moving to
                        // another cell; any exception on this path is discarded by the empty
                        // catch.
                        _oGridArtDocVenta._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                        _oGridArtDocVenta._Grid.EndEdit();
                    }
                }
            }
            catch
            {

            }

        }


        private void _Grid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            ewgrid dgv = (ewgrid)sender;

            // Header cells report a negative row or column index and get no tooltip.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // Recuperar la celda sobre la que está el ratón
            DataGridViewCell celdaActual = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (celdaActual != null)
            {
                if (celdaActual.Value == null)
                {
                    celdaActual.ToolTipText = "";
                    return;
                }

                if (celdaActual.OwningColumn.Name == "_Estado_d_pedivees")
                {
                    string estado = celdaActual.Value.ToString();

                    // The stored state code is turned into its display name by
                    // GAPED._GetEstadoNombre.
                    celdaActual.ToolTipText = GAPED._GetEstadoNombre(estado);

                }
                if (celdaActual.OwningColumn.Name == "_Pdc_Pro_d_pedivees")
                {
                    string valor = celdaActual.Value.ToString();
                    if (string.IsNullOrWhiteSpace(valor))
                    {
                        celdaActual.ToolTipText = "";
                        return;
                    }
                    // A non-blank tooltip is kept as it is, so the supplier lookup runs only on
                    // the first hover over each cell.
                    if (!string.IsNullOrWhiteSpace(celdaActual.ToolTipText))
                    {
                        return;
                    }
                    // Reads the nombre field of the proveed row whose codigo equals the cell
                    // value. For code 400 with name Nombre the tooltip becomes "400 - Nombre";
                    // with a blank name it is just "400".
                    string RAZON = DB.SQLValor("proveed", "codigo", valor, "nombre", "GESTION").ToString().Trim();
                    if (!string.IsNullOrWhiteSpace(RAZON))
                    {
                        RAZON = valor + " - " + RAZON;

                    }
                    else
                    {
                        RAZON = valor;
                    }
                    celdaActual.ToolTipText = RAZON;
                }
            }
        }
        private void _Grid_CurrentCellChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the same handlers that FormBase_Shown and the constructor added, then drops both
        /// references.
        /// </summary>
        ~ExtFrmDocVentaPed_GAPed()
        {
            if (_oFormBase != null)
            {
                _oFormBase.Shown -= FormBase_Shown;
                _oFormBase.onMessageBoxBefore -= new FormBase.onMessageBoxBefore_Handler(_oFormBase_onMessageBoxBefore);


            }
            if (_oGridArtDocVenta != null)
            {
                this._oGridArtDocVenta._Grid.CurrentCellChanged -= _Grid_CurrentCellChanged;
                this._oGridArtDocVenta._Grid.CurrentCellDirtyStateChanged -= _Grid_CurrentCellDirtyStateChanged;
                this._oGridArtDocVenta._Grid.CellMouseEnter -= _Grid_CellMouseEnter;

            }
            _oFormBase = null;
            _oGridArtDocVenta = null;


        }

        /// <summary>
        /// Matches the two warnings by prefix; because toParam is passed by ref, replacing _Mensaje
        /// changes the text the form then shows. A date after the year end puts superior in the new
        /// text, and a date before the start puts inferior.
        /// </summary>
        private void _oFormBase_onMessageBoxBefore(ref MessageBoxParam toParam)
        {
            if (toParam._Mensaje.StartsWith("Esta fecha es posterior al final del ejercicio") ||
                toParam._Mensaje.StartsWith("Esta fecha es anterior al inicio del ejercicio"))
            {
                string textoTipoFecha = toParam._Mensaje.StartsWith("Esta fecha es posterior al final del ejercicio") ? "superior" : "inferior";

                toParam._Mensaje = "Actualmente está trabajando con gestión avanzada de pedidos." + Environment.NewLine + Environment.NewLine +
                                   "Para la gestión avanzada de los pedidos se tiene en cuenta el stock del ejercicio y este pedido tiene una fecha " + textoTipoFecha + ", por tanto no se podrá calcular correctamente los estados de las lineas." + Environment.NewLine + Environment.NewLine +
                                   "¿Desea utilizar esta fecha de todas formas ?";

            }

        }

    }
}
