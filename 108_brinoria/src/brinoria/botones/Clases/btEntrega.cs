/*
 * A Windows Forms button that flips the delivered state of the document line selected in an
 * attached article grid. On click it requires a document whose header is marked reserved, then
 * uses the grid's current row index to pick the entry at the same position in the document's line
 * list. A line with zero units is refused with a message; otherwise that line's delivery update
 * runs. `_Refresh` then reads the line's delivered flag and shows the matching caption, so grid
 * rows and document lines must stay in the same order.
 */
using System;
using brinoria.objetos;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace brinoria.botones.Clases
{
    public class btEntrega : ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private brinoria.docsven.UserControls.gridArtDocVenta _oGridArt;
        /// <summary>
        /// Declared `dynamic`, so `_Cabecera`, `_Lineas` and `_MessageBox` are bound at runtime; a
        /// missing member fails only when the call executes.
        /// </summary>
        private dynamic _oDocumento;
        private dynamic _oDocLinea;
        private dynamic _oLinea;

        public brinoria.docsven.UserControls.gridArtDocVenta _GridArt
        {
            get { return this._oGridArt; }
            set { this._oGridArt = value; }
        }

        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        public dynamic _DocLinea
        {
            get { return this._oDocLinea; }
            set { this._oDocLinea = value; }
        }

        public dynamic _Linea
        {
            get { return this._oLinea; }
            set { this._oLinea = value; }
        }

        /// <summary>
        /// Defaults to Arial 9.5; the setter ignores null and keeps the previous font.
        /// </summary>
        private Font _oFont = new Font("Arial", 9.5f);
        public Font _Font
        {
            get { return this._oFont; }
            set
            {
                if (value != null)
                {
                    if (value != null){this._oFont = value; }
                }
            }
        }


        /// <summary>
        /// Caption for a line that is already delivered. Assigning it only stores the text; the
        /// button shows it only after `_Refresh` picks it.
        /// </summary>
        private string _cTextoLineaPositivo = "Desmarcar entregada";
        [System.ComponentModel.DefaultValue("Desmarcar entregada")]
        public string _TextoLineaPositivo
        {
            get { return this._cTextoLineaPositivo; }
            set { this._cTextoLineaPositivo = value; }
        }

        private System.Drawing.Color _oForeColorPositivo = System.Drawing.SystemColors.ControlText;
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Control")]
        [System.ComponentModel.Description("Obtiene o establece el color de fondo del control.")]
        [System.ComponentModel.DisplayName("Color del fondo")]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public System.Drawing.Color _ForeColorPositivo
        {
            get
            {
                return _oForeColorPositivo;
            }

            set
            {
                _oForeColorPositivo = value;
            }
        }

        private System.Drawing.Color _oBackColorPositivo = System.Drawing.SystemColors.Control;
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Control")]
        [System.ComponentModel.Description("Obtiene o establece el color de fondo del control.")]
        [System.ComponentModel.DisplayName("Color del fondo")]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public System.Drawing.Color _BackColorPositivo
        {
            get
            {
                return _oBackColorPositivo;
            }

            set
            {
                _oBackColorPositivo = value;
            }
        }

        /// <summary>
        /// Unlike the positive caption, this setter also writes `Text` at once. Set after
        /// construction, it replaces the constructor's "Entregar línea".
        /// </summary>
        private string _cTextoLineaNegativo = "Marcar entregada";
        [System.ComponentModel.DefaultValue("Marcar entregada")]
        public string _TextoLineaNegativo
        {
            get { return this._cTextoLineaNegativo; }
            set { this.Text = value; _cTextoLineaNegativo = value; }
        }

        private System.Drawing.Color _oForeColorNegativo = System.Drawing.SystemColors.ControlText;
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Control")]
        [System.ComponentModel.Description("Obtiene o establece el color de fondo del control.")]
        [System.ComponentModel.DisplayName("Color del fondo")]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public System.Drawing.Color _ForeColorNegativo
        {
            get
            {
                return _oForeColorNegativo;
            }

            // The negative colours go straight to `ForeColor`/`BackColor`, while the positive
            // colour setters above only store their value.
            set
            {
                this.ForeColor = value;
                _oForeColorNegativo = value;
            }
        }

        private System.Drawing.Color _oBackColorNegativo = System.Drawing.Color.Aqua;
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Category("Varios_Apariencia")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Control")]
        [System.ComponentModel.Description("Obtiene o establece el color de fondo del control.")]
        [System.ComponentModel.DisplayName("Color del fondo")]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public System.Drawing.Color _BackColorNegativo
        {
            get
            {
                return _oBackColorNegativo;
            }

            set
            {
                this.BackColor = value;
                _oBackColorNegativo = value;
            }
        }

        /// <summary>
        /// The constructor attaches the click handler, so every click runs the check-and-update
        /// sequence below.
        /// </summary>
        public btEntrega()
        {
            this.Text = "Entregar línea";
            this.Click += btEntrega_Click;
        }

        public void btEntrega_Click(System.Object sender, System.EventArgs e)
        {
            if (_Documento == null)
                return;

            // If the header is not reserved, the user sees a message and the handler stops before
            // any line or the caption is touched.
            if (!_Documento._Cabecera._Reservar)
            {
                _Documento._MessageBox("No se puede entregar material, si el documento no está reservado.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }

            // A non-null _DocLinea is only cleared here, which skips that lookup;
            // nothing in this handler reads _DocLinea afterwards.
            if (_oDocLinea != null)
            {
                _oDocLinea = null;
            }
            else if (_oGridArt != null && _oGridArt._Grid.CurrentRow != null && _oGridArt._Grid.CurrentRow.Index >= 0 && _oGridArt._Grid.CurrentRow.Index < _oGridArt._Grid.Rows.Count)
            {
                // When _DocLinea is null, this indexes the document's lines with the grid's
                // current row, under the same checks as the guarded block below.
                _ = _oDocumento._Lineas[_oGridArt._Grid.CurrentRow.Index];
            }


            // The row index must lie in [0, Rows.Count). For example, with 3 rows, indices 0–2
            // pass and 3 is skipped. The same index then reads `_Lineas`, so the document must
            // hold at least as many lines as the grid has rows.
            if (_GridArt != null && _GridArt._Grid.CurrentRow != null && _GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
            {
                // A line with zero units is rejected. The early return also skips `_Refresh`, so
                // the caption stays as it was.
                if (_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Unidades == 0)
                {
                    _Documento._MessageBox("No se puede anular una línea en la que no se ha indicado las unidades.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    return;
                }
                // The state change itself is left to the line object; this button only chooses
                // which line and refreshes its caption afterwards.
                _Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Actualizar_Entrega_Material();
            }

            // This runs even when no valid row was selected; in that case `_Refresh` finds no row
            // and leaves the caption unchanged.
            _Refresh();
        }

        public void _Refresh()
        {
            // The same bounds check as the click handler. Once a row passes, `_Documento` is read
            // without a null check, so callers must set the document before the grid has a current
            // row.
            if (_GridArt!= null && _GridArt._Grid.CurrentRow!= null && _GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count)
            {

                // The caption shows the action the next click will take: a delivered line shows
                // "Desmarcar entregada", an undelivered one "Marcar entregada".
                if (_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]._Entregado)
                {
                    this.Text = _TextoLineaPositivo;
                }
                else
                {
                    this.Text = _TextoLineaNegativo;
                }
            }
       }
    }
}
