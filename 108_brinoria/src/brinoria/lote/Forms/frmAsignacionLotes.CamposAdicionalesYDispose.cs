/*
 * Opens the additional-fields dialog for the lot selected in the grid, identified by the line's
 * article and that lot's code, and releases the form's designer components on dispose. The click
 * handler checks, in order, that the grid has a current row, that the line has an article and that
 * the lot has a code, and warns the user when the row or the code is missing.
 */
using brinoria.formul.Forms;
using brinoria.lote.Clases;
using System;
using System.Windows.Forms;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : FormSatelite
    {
        #region "Eventos"
       
        /// <summary>
        /// Evento que ocurre al clickar al botón para entrar los campos adicionales
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCamposAdicionales_Click(object sender, EventArgs e)
        {
            // Without rows or a current row there is no lot to edit, so the user is asked to
            // select a line instead.
            if (ewgridLotes._Grid.RowCount > 0 && ewgridLotes._Grid.CurrentCell.RowIndex >= 0)
            {
                var _Lote_f = (LinVenDetLotes)ewgridLotes._Grid.Rows[ewgridLotes._Grid.CurrentCell.RowIndex].DataBoundItem;

                // When the line has no article the click does nothing and shows no message.
                if (!string.IsNullOrWhiteSpace(_LinVenDetLotes._Lineas._Articulo))
                {
                    if (!string.IsNullOrWhiteSpace(_Lote_f._Codigo))
                    {
                        // The dialog is modal and is keyed by both the article and the lot code.
                        new frmCamposAdicionales(_LinVenDetLotes._Lineas._Articulo, _Lote_f._Codigo)._ShowDialog();
                    }
                    else
                    {
                        _MessageBox("Introduzca el código", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
            else
            {
                _MessageBox("Seleccione una linia para poder entrar los campos adicionales.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

            }
        }
        #endregion

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on explicit disposal (not from a finalizer) and only if
            // the designer created a container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form is disposed in every case, so its own resources are freed even when
            // there are no components.
            base.Dispose(disposing);
        }

    }
}
