using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.interficies;
using brinoria.botones.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : Mantegrid, IObjetoDocumento, IObjetoRefresh 
    {
        private void gridArtDocVenta_Enter(object sender, EventArgs e)
        {
            // Without a bound document there are no lines to add, so entering the grid does
            // nothing.
            if (_oDocumento == null)  // Is there a Order Document?
                return;
            // A first line is added only once the document has both a number and a customer, so
            // entering an unfinished header leaves the grid empty.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                if (_Documento._Lineas.Count == 0)
                {
                    _Documento._AddLinea();
                    // Passing null asks for the first visible column, so the cursor lands on an
                    // editable place in the new line rather than a hidden one.
                    System.Windows.Forms.DataGridViewColumn oDataGridViewColumn = this._ProperaColumnaVisible(null);
                    _Grid.CurrentCell = _Grid.CurrentRow.Cells[oDataGridViewColumn.Name];              
                }
            }
        }
        private void gridArtDocVenta__CellClick(DataGridViewCell tdgvCurrentCel)
        {            
            {
                if (tdgvCurrentCel != null)
                {
                    if (!tdgvCurrentCel.ReadOnly && tdgvCurrentCel is DataGridViewCheckBoxCell)
                    {
                        // Checkbox cells flip on a single click instead of needing a second click
                        // to enter edit mode; a null value converts to false, so it becomes true.
                        tdgvCurrentCel.Value = !Convert.ToBoolean(tdgvCurrentCel.Value);
                        // Ends the edit at once so the toggled value is committed without the user
                        // leaving the cell.
                        tdgvCurrentCel.OwningColumn.DataGridView.EndEdit();
                    }
                    else if (!tdgvCurrentCel.IsInEditMode)
                    {

                        // Read-only cells never open a keypad; the user gets a message for that
                        // cell instead.
                        if (tdgvCurrentCel.ReadOnly)
                        {
                            MensajeSuplido(tdgvCurrentCel);
                        }
                        else
                        {
                            // Obtenemos la instancia del formulario en el UserControl
                            FormBase fBase = (FormBase)FindForm();

                            // Comprobamos si tenemos que utilizar los controles táctiles
                            if (tdgvCurrentCel.ValueType == typeof(decimal))
                            {
                                // si no se ha creado el tactilNumeric se cred y se visualiza
                                if (_obtNumerosTactiles == null && _Tactil)
                                {
                                    Tactil_NumericIntro oTactilNumeric = new Tactil_NumericIntro();
                                    oTactilNumeric._Numero = Convert.ToDecimal(tdgvCurrentCel.Value);

                                    // Obtenenemos el número de decimales permitidos
                                    DataGridViewNumericUpDownColumn dgvCol = (DataGridViewNumericUpDownColumn)tdgvCurrentCel.OwningColumn;
                                    // The keypad uses the column's decimal places so it cannot
                                    // return more precision than the column shows. This cast
                                    // assumes every decimal cell belongs to a numeric up-down
                                    // column.
                                    oTactilNumeric._Decimals = dgvCol.DecimalPlaces;

                                    // Mostramos el panel
                                    oTactilNumeric._ShowDialog();

                                    // Comprobamos si se ha cerrado el panel sin cambiar el valor
                                    if (oTactilNumeric.DialogResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        //  Asignamos el nuevo valor a la celda
                                        tdgvCurrentCel.Value = oTactilNumeric._Numero;                                
                              
                                        // Comprobamos si se ha cambiado el valor de la celda
                                        if (Convert.ToDecimal(tdgvCurrentCel.Value) == oTactilNumeric._Numero)
                                        {
                                            // The value is sent back as an Enter key press so the
                                            // grid commits the edit and moves on as if typed; it
                                            // is sent only when the cell accepted the keypad value
                                            // unchanged.
                                            System.Windows.Forms.SendKeys.Send("{ENTER}");
                                        }                                        
                                        
                                    }
                                }                          
                            }
                            else if (tdgvCurrentCel.ValueType == typeof(string))
                            {
                                // Comprobamos si tenemos que utilizar los controles táctiles
                                if (_Tactil == true)
                                {
                                    // Creamos el teclado con el campo de texto que se utiliza como intermediario
                                    Tactil_LetrasIntro oTactilLetras = new Tactil_LetrasIntro();

                                    // Pasamos el texto al cuadro de texto intermediario
                                    oTactilLetras._Texto = Convert.ToString(tdgvCurrentCel.Value);

                                    // Mostramos el panel sin lugar a error por el foco
                                    oTactilLetras._ShowDialog();

                                    // Comprobamos si se ha cerrado el panel sin cambiar el valor
                                    if (oTactilLetras.DialogResult == System.Windows.Forms.DialogResult.OK)
                                    {
                                        {
                                            // Asignamos el nuevo valor a la celda
                                            tdgvCurrentCel.Value = oTactilLetras._Texto;

                                            // Comprobamos si se ha cambiado el valor de la celda
                                            if (Convert.ToString(tdgvCurrentCel.Value) == oTactilLetras._Texto)
                                            {
                                                // Same commit as the numeric path, but through the
                                                // grid's own Enter handling; the argument is true
                                                // for any column past the first.
                                                ProcessEnterKey(tdgvCurrentCel.ColumnIndex > 0);
                                            }
                                        }
                                    }
                                }
                            }
                            // Focus goes back to the form after any keypad or message, including
                            // when the keypad was cancelled.
                            fBase.Focus();
                        }
                    }
                }
            }
        }

        
    }
}
