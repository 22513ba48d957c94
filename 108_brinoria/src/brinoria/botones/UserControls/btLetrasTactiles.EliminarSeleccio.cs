/*
 * Removes the selected span from the attached text box, rebuilds its text into the shared _cTexto
 * field and leaves the caret where the selection began.
 */
using System;
using System.Windows.Forms;
using brinoria.botones;


namespace brinoria.botones.UserControls



{
   public partial class btLetrasTactiles : UserControl



   {



        // ELIMINA TEXT SELECCIONAT
        private Boolean EliminarSeleccio()
        {
            
         if (_potxtBox != null)
         {
                int nPosicioInicial = _potxtBox.SelectionStart;

                int nSeleccio = _potxtBox.SelectionLength;
                // With nothing selected, the text is left as it is and false is returned.
                if (nSeleccio > 0)
                {
                 if (nPosicioInicial > 0)
                 {
                    // Keeps the text before and after the selection, e.g. "abcdef" with start 2
                    // and length 3 gives "ab" + "f" = "abf", with the caret at 2.
                    _cTexto = _potxtBox.Text.Substring(0, nPosicioInicial) 
                        + _potxtBox.Text.Substring(nPosicioInicial+nSeleccio);
                 }
                 else
                 {
                    // A selection starting at 0 that reaches the end covers the whole text, so it
                    // is cleared.
                    if ((nPosicioInicial + nSeleccio) == _potxtBox.TextLength)
                    {
                       _cTexto = "";
                    }
                    else
                    {
                       _cTexto = _potxtBox.Text.Substring(nSeleccio);
                    }
                    nPosicioInicial = 0;
                 }
                 _potxtBox.Text = _cTexto;
                 // The caret is set after Text is assigned, because replacing Text changes the
                 // selection.
                 _potxtBox.SelectionStart = nPosicioInicial;
                 _potxtBox.ScrollToCaret();
                 return true;
                }
                return false;
            }
            else
            {
                // With no text box attached, true is returned without changing anything.
                return true;
            }
        }



    }



}
