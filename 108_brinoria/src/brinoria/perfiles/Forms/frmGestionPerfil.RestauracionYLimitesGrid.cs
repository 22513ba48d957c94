/*
 * Enlarges and restores the profiles grid of the form, and rescales control bounds by the form's
 * scale factors. The restore handler shrinks the grid only when the shared _lMaximizedGridF2 flag
 * says it is enlarged. _ChangeSizeGridF2 toggles the grid after checking that a document with
 * lines and the separator line control both exist. Both hand the actual resizing to
 * ChangeSizeGridF2.
 */
namespace brinoria.perfiles.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using brinoria.formul;

    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// Acts only when the grid is enlarged, so restoring a grid already at normal size does
        /// nothing.
        /// </summary>
        public void btDocNuevo_ClickRestoreF2(
            object sender,
            System.EventArgs e)
        {
            if (this._lMaximizedGridF2)
            {
                ChangeSizeGridF2(false);
            }
        }

        public void _CalcBoundsControl(Control toControl)
        {
            // Calcula los tamaños de los controles según la resolución de pantalla seleccionada
            if (_lEscalable)
                if (_flScaleHeight != 1 || _flScaleWidth != 1)
                {
                    // Rectangle is a struct, so the scaled copy takes effect only once it is
                    // written back to Bounds. Example: with a height factor of 1.5, Y 20 and
                    // height 40 become 30 and 60.
                    Rectangle rec = toControl.Bounds;

                    rec.Height = Convert.ToInt32(rec.Height * _flScaleHeight);
                    rec.Width = Convert.ToInt32(rec.Width * _flScaleWidth);
                    rec.X = Convert.ToInt32(rec.X * _flScaleWidth);
                    rec.Y = Convert.ToInt32(rec.Y * _flScaleHeight);

                    toControl.Bounds = rec;
                }
        }

        /// <summary>
        /// Nothing happens unless _lSage50 is set, and each failed check returns before the toggle.
        /// </summary>
        public void _ChangeSizeGridF2(string tcTipo = "")
        {
            /// Amplia/reduce el tamaño del grid de pefiles.
            if (_lSage50)
            {
                if (string.IsNullOrWhiteSpace(_Documento._Numero))
                {
                    _MessageBox("No hay un documento en pantalla para ampliar el detalle del documento.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // si no hay lineas, no podemos ampliar.
                if (_Documento._Lineas.Count == 0)
                {
                    _MessageBox("El documento actual no tienen líneas para ampliar.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (_oLineaGridPerfilesF2 == null)
                {
                    // Si se ha accionado el botón Ampliar y no existe el control entonces advertir
                    if (tcTipo == "btAmpliarGridPerfiles_Click")
                    {
                        _MessageBox(
                            "Para ampliar el detalle del documento es necesario añadir el control de línea separadora del detalle del documento.",
                            "Ampliar detalle del documento",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                    }
                    return;
                }
                // Passes the inverse of the current flag, so each call flips the grid between
                // enlarged and normal size.
                ChangeSizeGridF2(!this._lMaximizedGridF2);
            }
        }
    }
}
