/*
 * Handles a click on this button by saving the linked document when it has a non-blank number,
 * then opening the button's attached context menu, if both the document and the menu exist.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones
{
    public partial class btAlbaVenta : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {

        public void btAlbaVentaMenu_Click(System.Object sender, System.EventArgs e)
        {
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._SaveData();
            }

            if (_Documento != null && this.ContextMenuStrip != null)
            {
                EjecucionPorMenuContextual();
            }
        }


        private void EjecucionPorMenuContextual()
        {
            // The point is in the button's own coordinates, 20 pixels right of and below its
            // top-left corner.
            this.ContextMenuStrip.Show(this, new Point(20, 20));
        }


    }
}
