/*
 * Extends the transfer form opened for a sales order. It adds a read-only Estado column to the
 * detail grid, fills it from each line's add-on extension and restricts what can be transferred.
 * When the order extension's _ConvertirEnVenta flag is on, each line whose own flag is off is
 * marked, passed to _Desmarcar_Linea and locked; ExtFrmTraspasoACompra_GAPed sets these flags to
 * transfer a single line. Lines that are escandallo components cannot have their units changed,
 * which is enforced by read-only cells and by cancelling edits.
 */
using brinoria.docscompra;
using brinoria.docsven;
using System;
using System.Collections.Generic;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using System.Linq;
using brinoria.ewbase;
using brinoria.objetos;
using System.Windows.Forms;
using static brinoria.formul.Forms.frmTraspaso;
using brinoria.interficies;
using static brinoria.db.DB;
using brinoria.db;
using System.Data.OleDb;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtFrmTraspasoPVenta_GAPed
    {
        public ExtFrmTraspasoPVenta_GAPed()
        {

        }
        frmTraspaso frmtraspaso;
        brinoria.objetos.ewgrid ewgridDetalle;
        ExtPediven_GAPed extPediven_GAPed;
        obveVanPED obveVanPED;
        /// <summary>
        /// The form must be a frmTraspaso; its _Documento becomes the order whose extension is
        /// looked up before Shown is hooked.
        /// </summary>
        public ExtFrmTraspasoPVenta_GAPed(FormBase formBase)
        {
            this.frmtraspaso = (frmTraspaso)formBase;
            obveVanPED = frmtraspaso._Documento;
            _Get_Extension_Documento();
            formBase.Shown += FrmTraspaso_Shown;
        }

        /// <summary>
        /// ConfigurarGrid runs first because MostrarDatosExtension and the grid handlers depend on
        /// the grid field and the Estado column it sets up.
        /// </summary>
        private void FrmTraspaso_Shown(object sender, EventArgs e)
        {

            // Creamos columnas 
            ConfigurarGrid();
            //Si hay datos extendidos => mostrar

            MostrarDatosExtension();

        }

        /// <summary>
        /// Takes the first add-on whose key equals GAPED._NombreAddOn ignoring case; with no match
        /// MostrarDatosExtension returns at once.
        /// </summary>
        private void _Get_Extension_Documento()
        {
            if (extPediven_GAPed == null)
            {
                foreach (KeyValuePair<string, Object> element in obveVanPED._Addons)
                {
                    if (element.Key.ToUpper() == GAPED._NombreAddOn.ToUpper())
                    {
                        extPediven_GAPed = ((ExtPediven_GAPed)element.Value);
                        return; // Terminar el foreach
                    }
                }
            }
        }
        private void MostrarDatosExtension()
        {
            if (extPediven_GAPed == null)
                return;

            if (ewgridDetalle != null)
            {
                foreach (DataGridViewRow row in ewgridDetalle.Rows)
                {
                    // Rows with no bound item are skipped.
                    obveVanLinPED _ewDocLinea = (obveVanLinPED)row.DataBoundItem;
                    if (_ewDocLinea != null)
                    {
                        _Extension_Lin_PV ewDocExt_Linea = (_Extension_Lin_PV)extPediven_GAPed._Get_Linea_Ext(_ewDocLinea);
                        if (ewDocExt_Linea != null)
                        {

                            row.Cells["colEstado"].Value = ewDocExt_Linea._Estado_d_pedivees;
                            // Example: ExtFrmTraspasoACompra_GAPed sets the order flag and one
                            // line's flag to true before showing this form. Every other line then
                            // gets its transfer cell set to true, is passed to _Desmarcar_Linea
                            // and becomes read-only, leaving only that line open.
                            if (extPediven_GAPed._ConvertirEnVenta && !ewDocExt_Linea._ConvertirEnVenta)
                            {
                                row.DataGridView.CurrentCell = row.Cells[NomColsLinea._TraspasarLinea.ToString()];
                                row.DataGridView.CurrentCell.Value = true;
                                frmtraspaso._Desmarcar_Linea(row.Index);
                                row.ReadOnly = true;
                            }
                            // Locked rows are skipped; on the others, the units cell is read-only
                            // exactly when the line is an escandallo component.
                            if (!row.ReadOnly)
                            {
                                row.Cells[NomColsLinea._Traspasar_Unidades.ToString()].ReadOnly = ewDocExt_Linea._EsComponenteEscandallo();//2022-02-16 No se podrá modificar las unidades de artículos de componentes de escandallo
                            }
                        }
                    }
                }
            }



        }

        private void ConfigurarGrid()
        {
            ewgridDetalle = (ewgrid)frmtraspaso._FindControl("ewgridDetalle");

            if (ewgridDetalle != null)
            {
                using (var col = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    col.Name = "colEstado";
                    col.HeaderText = "Estado";
                    col.ValueType = typeof(string);
                    col.Width = 56;
                    col.Visible = true;
                    col._NoParar = true;
                    col.ReadOnly = true;
                    col.ToolTipText = "Estado de la línea";
                    col.DisplayIndex = 3;

                    ewgridDetalle.Columns.Add(col);
                }

                // Both handlers are attached only when the grid was found, so ewgridDetalle is set
                // whenever they run.
                ewgridDetalle.CellEnter += EwgridDetalle_CellEnter;
                ewgridDetalle.CellBeginEdit += _Grid_CellBeginEdit;//2022-02-16 No se podrá modificar las unidades de artículos de componentes de escandallo
            }
        }

        /// <summary>
        /// The column is judged from the grid's CurrentCell rather than from the event arguments.
        /// Editing a _Traspaso cell on an escandallo component line is cancelled, and the user is
        /// told through the order's _MessageBox.
        /// </summary>
        private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            //Si se está intentando cambiar el traspaso de un componente de escandallo => No permitir modificación
            if (ewgridDetalle.CurrentCell.OwningColumn.DataPropertyName == "_Traspaso")
            {
                obveVanLinPED _ewDocLinea = (obveVanLinPED)ewgridDetalle.CurrentCell.OwningRow.DataBoundItem;
                if (_ewDocLinea != null)
                {
                    _Extension_Lin_PV ewDocExt_Linea = (_Extension_Lin_PV)extPediven_GAPed._Get_Linea_Ext(_ewDocLinea);
                    if (ewDocExt_Linea != null)
                    {
                        if (ewDocExt_Linea._EsComponenteEscandallo())
                        {
                            e.Cancel = true;
                            string lcMensaje = "No es posible modificar las unidades/cajas/peso de líneas que forman parte de un escandallo. Puede crear otra línea con la diferencia o desvincular los componentes desde el botón opciones.";
                            obveVanPED._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }

        }

        private void EwgridDetalle_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Re-applies the read-only units cell each time a component line is entered; this
            // handler never sets the cell back to editable.
            obveVanLinPED _ewDocLinea = (obveVanLinPED)ewgridDetalle.CurrentCell.OwningRow.DataBoundItem;
            if (_ewDocLinea != null)
            {
                _Extension_Lin_PV ewDocExt_Linea = (_Extension_Lin_PV)extPediven_GAPed._Get_Linea_Ext(_ewDocLinea);
                if (ewDocExt_Linea != null)
                {
                    if (ewDocExt_Linea._EsComponenteEscandallo())
                    {
                        ewgridDetalle.CurrentRow.Cells[NomColsLinea._Traspasar_Unidades.ToString()].ReadOnly = true;
                    }
                }
            }
        }
    }
}
