/*
 * Handles the events of the cost-report line grid. It keeps the delivery-note column (_Albaran)
 * usable only on lines that have a type, shows the delivery-note column that matches the chosen
 * type, and checks delivery-note changes against partesCostes. CellBeginEdit stores the previous
 * _Albaran value in _nOldValue. CellEndEdit compares the new value with it and asks
 * _Comprobar_AcabadoTraspasado whether the old or new document is finished or transferred,
 * restoring or clearing the cell when it is. Row insertion and deletion are gated by partesCostes
 * checks, and edits to hours, units or cost refresh the footer.
 */
using brinoria.functions;
using brinoria.objetos;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using System;
using System.Windows.Forms;


namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento
    {
        /// <summary>
        /// Acts only when the _Albaran column is entered: on a line with no type the cell becomes
        /// read-only and _Albaran and _Articulo are blanked, so an untyped line never keeps a
        /// delivery note or article.
        /// </summary>
        void _MantegridLinies_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (mantegridLinies._Grid.Columns["_Albaran"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
            {
                int nRow = mantegridLinies._Grid.CurrentCell.RowIndex;

                // Convert.ToString turns a null cell value into an empty string, so a null type
                // and a blank type are treated alike.
                if (Convert.ToString(mantegridLinies._Grid.CurrentRow.Cells["_TipoCombo"].Value).Trim() == "")
                {
                    mantegridLinies._Grid.CurrentCell.ReadOnly = true;
                    mantegridLinies._Grid.CurrentRow.Cells["_Albaran"].Value = "";
                    mantegridLinies._Grid.CurrentRow.Cells["_Articulo"].Value = "";
                }
                else
                {                    
                    mantegridLinies._Grid.CurrentCell.ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// The result of _Albaran_ProduccFabric for this row index is written back through tlOk;
        /// when it is false the user is warned that the line cannot be deleted because its delivery
        /// note is finished.
        /// </summary>
        void _MantegridLinies__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            int nRow = tdgvRowDelete.Index;
            tlOk = partesCostes._Albaran_ProduccFabric(true, nRow);
            if (!tlOk)
                this._MessageBox("El nº de albarán asociado al parte de coste está acabado." + Environment.NewLine + "No se puede eliminar la línea de documento.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
        }

        /// <summary>
        /// Recalculates the lines through partesCostes after every new row, whatever the value of
        /// tlInsert.
        /// </summary>
        private void MantegridLinies__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            partesCostes._RecalcularLineasGrid();
        }

        /// <summary>
        /// The document must pass _Es_Valido before a row is added; a failed check leaves tlOk
        /// false and skips the recalculation.
        /// </summary>
        private void MantegridLinies__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            tlOk = partesCostes._Es_Valido();
            if(tlOk)
                partesCostes._RecalcularLineasGrid();
        }

        private void _MantegridLinies_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header, so only clicks on data rows are handled.
            if (e.RowIndex > -1)
            {
                DataGridViewComboBoxEditingControl comboBox;
                // EditingControl is a combo box only while a combo cell is being edited; any other
                // editing control or none gives null and nothing happens.
                comboBox = mantegridLinies._Grid.EditingControl as DataGridViewComboBoxEditingControl;
                if (comboBox != null)
                {
                    // Opening the list right away lets a single click show the options.
                    comboBox.DroppedDown = true;

                    // Removing the handler before adding it keeps repeated clicks on the same
                    // editing control from attaching it more than once.
                    comboBox.SelectedValueChanged -= new EventHandler(EditingControl_SelectedValueChanged);
                    comboBox.SelectedValueChanged += new EventHandler(EditingControl_SelectedValueChanged);
                }
            }
        }

        private void EditingControl_SelectedValueChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // The handler detaches itself on first use, so it reacts to one selection per click;
            // CellClick attaches it again.
            cb.SelectedValueChanged -= new EventHandler(EditingControl_SelectedValueChanged);

            // Reacts only while the current cell is in the type column and a value is selected.
            if (cb.SelectedValue != null && mantegridLinies._Grid.Columns["_TipoCombo"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
            {
                // Exactly one of the three delivery-note columns is left visible: "Producción"
                // shows _AlbaranProd, "Transformación" shows _AlbaranTrans, and any other value
                // shows _Albaran. Visibility is a column setting, so it changes the view for every
                // row, not only the current one.
                switch (cb.SelectedValue.ToString())
                {
                    case "Producción":
                        mantegridLinies._Grid.Columns["_Albaran"].Visible = false;
                        mantegridLinies._Grid.Columns["_AlbaranProd"].Visible = true;
                        mantegridLinies._Grid.Columns["_AlbaranTrans"].Visible = false;
                        break;
                    case "Transformación":
                        mantegridLinies._Grid.Columns["_Albaran"].Visible = false;
                        mantegridLinies._Grid.Columns["_AlbaranProd"].Visible = false;
                        mantegridLinies._Grid.Columns["_AlbaranTrans"].Visible = true;
                        break;
                    default:
                        mantegridLinies._Grid.Columns["_Albaran"].Visible = true;
                        mantegridLinies._Grid.Columns["_AlbaranProd"].Visible = false;
                        mantegridLinies._Grid.Columns["_AlbaranTrans"].Visible = false;
                        break;
                }
            }
        }

        void _MantegridLinies_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The first two columns are skipped. For any later column _nOldValue is reset to null,
            // and it keeps the cell's text only when the column is _Albaran and the cell has a
            // value, so CellEndEdit always compares against the value this edit started with.
            if (e.ColumnIndex > 1)
            {
                DataGridViewCell cell = ((ewgrid)sender).CurrentCell;
                _nOldValue = null;
                if (cell.Value != null)
                {
                    string name = cell.OwningColumn.Name;
                    if (name == "_Albaran")
                        _nOldValue = (string)mantegridLinies._Grid[e.ColumnIndex, e.RowIndex].Value;
                }
            }
        }

        void _MantegridLinies_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            bool bResultado;

            DataGridViewCell cell = ((ewgrid)sender).CurrentCell;
            DataGridViewRow row = ((ewgrid)sender).CurrentRow;

            // Only edits to a non-null _Albaran cell are validated.
            if (cell.Value != null)
            {
                string name = cell.OwningColumn.Name;
                if (name == "_Albaran")
                {
                    int nRow = mantegridLinies._Grid.CurrentCell.RowIndex;

                    // Codigo Combo
                    int nTipo = mantegridLinies._Grid.Columns["_TipoCombo"].Index;

                    // Tipo de documento
                    string cTipo = Convert.ToString(mantegridLinies._Grid.Rows[nRow].Cells[nTipo].Value.ToString().Trim());

                    // nTipo is reused here to hold the _Albaran column index.
                    nTipo = mantegridLinies._Grid.Columns["_Albaran"].Index;

                    // Documento
                    string strn_MANPROD = Convert.ToString(mantegridLinies._Grid.Rows[nRow].Cells[nTipo].Value.ToString().Trim());

                    string strCodigoLinea = string.Empty;
                    // "Producción" maps to line code C_PROD and any other non-empty type maps to
                    // C_TRANS, so "Transformación" gives C_TRANS; an empty type leaves the code
                    // empty.
                    if (!string.IsNullOrEmpty(cTipo))
                        strCodigoLinea = cTipo.Trim() == "Producción" ? strCodigoLinea = "C_PROD" : "C_TRANS";

                    if (!string.IsNullOrWhiteSpace(strn_MANPROD))
                    {
                        // Checks run only when the trimmed number differs from the old one, with a
                        // null old value taken as empty; typing the same number again changes
                        // nothing.
                        if (strn_MANPROD.Trim() != (_nOldValue ?? string.Empty).Trim())
                        {
                            //Antes de actualizar, comprobamos que el documento no se ha traspasado previamente ni está acabado
                            bResultado = false;
                            // The old document is checked first, because replacing it detaches it.
                            // If it is finished or transferred, the old number is put back. The
                            // new document is checked only when the old one is free or absent, and
                            // rejecting it clears both _Albaran and _Articulo.
                            if (!string.IsNullOrEmpty(_nOldValue))
                                bResultado = partesCostes._Comprobar_AcabadoTraspasado(_nOldValue, strCodigoLinea);

                            if(bResultado)
                            {
                                FUNCTIONS._MessageBox("Documento indicado está acabado o traspasado. Imposible su desasociación.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                mantegridLinies._Grid.Rows[nRow].Cells["_Albaran"].Value = _nOldValue;
                                return;
                            }
                            else
                            {
                                bResultado = partesCostes._Comprobar_AcabadoTraspasado(strn_MANPROD, strCodigoLinea);
                                if (bResultado)
                                {
                                    FUNCTIONS._MessageBox("Documento indicado está acabado o traspasado. Imposible su asociación.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                    mantegridLinies._Grid.Rows[nRow].Cells["_Albaran"].Value = "";
                                    mantegridLinies._Grid.Rows[nRow].Cells["_Articulo"].Value = "";
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Albaran en blanco.
                        if (!string.IsNullOrEmpty(_nOldValue))
                        {
                            // Blanking the number also detaches the old document. If that document
                            // is finished, the old number is restored; otherwise the cell is set
                            // to an empty string, which also turns a whitespace-only entry into
                            // "".
                            bResultado = partesCostes._Comprobar_AcabadoTraspasado(_nOldValue, strCodigoLinea);

                            if (bResultado)
                            {
                                FUNCTIONS._MessageBox("Documento indicado está acabado o traspasado. Imposible su desasociación.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                                mantegridLinies._Grid.Rows[nRow].Cells["_Albaran"].Value = _nOldValue;
                                return;
                            }
                            else
                                mantegridLinies._Grid.Rows[nRow].Cells["_Albaran"].Value = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recalcula el pie del documento al cambiar horas, unidades o coste y controla la columna del albarán según el tipo de línea
        /// </summary>
        private void _MantegridLinies_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The check uses the current cell's column rather than e.ColumnIndex; a change to
            // hours, units or cost re-binds the footer through bindingPie.
            if (mantegridLinies._Grid.Columns["_Horas"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex ||
                mantegridLinies._Grid.Columns["_Unidades"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex ||
                mantegridLinies._Grid.Columns["_Coste"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
            {
                bindingPie();
            }

            if (mantegridLinies._Grid.Columns["_TipoCombo"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
            {
                if (Convert.ToString(mantegridLinies._Grid.CurrentRow.Cells["_TipoCombo"].Value).Trim() != "")
                {
                    // When _lbAlbAcabado is set, the column control and the clearing of the
                    // delivery note are skipped for this one type change. The flag is reset to
                    // false just below, so the next change is handled normally.
                    if (!_oDocumento._lbAlbAcabado)
                    {
                        // Control para la columna del albaran
                        int nRow = mantegridLinies._Grid.CurrentCell.RowIndex;

                        // Codigo Combo
                        int nTipo = mantegridLinies._Grid.Columns["_TipoCombo"].Index;
                        string cTipo = mantegridLinies._Grid.CurrentCell.Value.ToString();
                        // For "Producción" and "Transformación", the grid column's ReadOnly and
                        // the field definition's _Editable flag both follow whether the type cell
                        // has text; any other type locks _Albaran. Both settings are updated
                        // together so they stay in agreement, and ReadOnly applies to the whole
                        // column.
                        if (cTipo == "Producción" || cTipo == "Transformación")
                        {
                            nTipo = mantegridLinies._Grid.Columns["_TipoCombo"].Index;
                            string cRefTipo = Convert.ToString(mantegridLinies._Grid.Rows[nRow].Cells[nTipo].Value.ToString().Trim());
                            if (string.IsNullOrEmpty(cRefTipo))
                            {
                                mantegridLinies._Grid.Columns["_Albaran"].ReadOnly = true;
                                ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Editable = false;
                            }
                            else
                            {
                                mantegridLinies._Grid.Columns["_Albaran"].ReadOnly = false;
                                ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Editable = true;
                            }
                        }
                        else
                        {
                            mantegridLinies._Grid.Columns["_Albaran"].ReadOnly = true;
                            ((PartesCostes.PartesCostesDetalle)mantegridLinies._ManteTRel)._ListDefCampos["_Albaran"]._Editable = false;
                        }

                        // Si se modifica el tipo de línea , Borrar número y descripción del albaran.
                        mantegridLinies._Grid.Rows[nRow].Cells["_Albaran"].Value = "";
                        // Clearing the article together with the number keeps the article from
                        // staying tied to a delivery note that was removed.
                        mantegridLinies._Grid.Rows[nRow].Cells["_Articulo"].Value = "";
                    }

                    _oDocumento._lbAlbAcabado = false;
                }
            }
        }

        private void _MantegridLinies_CurrentCellChanged(object sender, EventArgs e)
        {

            DataGridViewRow row = mantegridLinies._Grid.CurrentRow;
        }


    }
}
