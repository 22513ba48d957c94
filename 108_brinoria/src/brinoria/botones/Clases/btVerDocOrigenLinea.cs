/*
 * A button that, when clicked, opens the source document of the line selected in an article grid.
 * The document and the grid are both set from outside, through _Documento and _GridArt. The click
 * handler returns quietly when no document is set. Otherwise it runs three checks through the
 * document's _Botones, then passes the line at the grid's current row index to
 * _Show_Documento_Linea_Origen.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.interficies;
using brinoria.formul.Clases;

namespace brinoria.botones.Clases
{
    public class btVerDocOrigenLinea : ewbutton, IObjetoDocumento
    {
        private dynamic _oDocumento;
        public dynamic _GridArt;

        public dynamic _Documento
        {
            set { _oDocumento = value; }
            get { return _oDocumento; }

        }
        public btVerDocOrigenLinea()
            : base()
        {
            this.Text = "Ver documento origen de la línea";
            this.Click += new EventHandler(btVerDocOrigenLinea_Click);


        }
        public void btVerDocOrigenLinea_Click(System.Object sender, EventArgs e)
        {

            if (_Documento == null) return;


            dynamic val;

            // The checks short-circuit, so the first one that returns false stops the rest and
            // ends the click.
            if (!_Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento)
                || !_Documento._Botones._Validar_Documento(MessageBoxString.NoHayClienteDocumento)
                || !_Documento._Botones._Validar_Documento(MessageBoxString.NoHayLineasDocumento))
            { return; }

            val = _GridArt != null;
            // The && short-circuits, so _Grid is never read when _GridArt is null.
            val = val && _GridArt._Grid.CurrentRow != null;

            if (val)
            {
                val = _GridArt._Grid.CurrentRow.Index >= 0 && _GridArt._Grid.CurrentRow.Index < _GridArt._Grid.Rows.Count;

                if (val)
                {
                    // The grid row index is used directly as an index into _Lineas, so the grid
                    // rows are taken to follow the order of _Lineas.
                    _Documento._Show_Documento_Linea_Origen(_Documento._Lineas[_GridArt._Grid.CurrentRow.Index]);
                }
            }
            else
            {
                // This message appears only when there is no grid or no current row; an
                // out-of-range index simply does nothing.
                _Documento._MessageBox("Para poder ver el documento antes debe situarse sobre una línea.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);

            }



        }
    }
}
