/*
 * Handles the backspace and modifier buttons of the keyboard control. Backspace edits the target
 * held in _potxtBox. The Shift, btBloqMajus and AltGr buttons toggle the ShiftControlAlt mode:
 * each handler picks the new mode and passes it to SelecionaBoto, which recolours the modifier
 * buttons and stores the mode. The handler then passes the mode to MostrarTecles and returns focus
 * to the target. Because SelecionaBoto stores the mode, the next click's decision to toggle on or
 * off depends on it.
 */
namespace brinoria.botones.UserControls
{
    public partial class btLetrasTactiles : System.Windows.Forms.UserControl
    {
        // Methods
        private void btBack_Click(object sender, System.EventArgs e)
        {
            // _potxtBox is used through dynamic, so whatever it holds must expose Focus,
            // ScrollToCaret, SelectionStart and Text at run time. A null target makes the key do
            // nothing.
            if (_potxtBox == null)
                return;
            // This is an exact type comparison, so a class derived from RichTextBox takes the else
            // branch and is edited through _cTexto instead of a simulated keystroke.
            if (_potxtBox.GetType() == typeof(System.Windows.Forms.RichTextBox))
            {
                ((dynamic)_potxtBox).Focus();
                // Focus is set first because SendKeys delivers the backspace to whichever control
                // has focus, and the box then handles the deletion itself.
                System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
                ((dynamic)_potxtBox).ScrollToCaret();
            }
            else
            {
                // In this branch the control's Text is overwritten from _cTexto, so _cTexto is
                // what ends up in the box. If EliminarSeleccio returns true, num keeps this first
                // caret position.
                int num = (int)((dynamic)_potxtBox).SelectionStart;
                if (!this.EliminarSeleccio())
                {
                    // The caret is read again because EliminarSeleccio ran in between.
                    num = (int)((dynamic)_potxtBox).SelectionStart;
                    if (num > 0)
                    {
                        // This removes the character before the caret. For example, _cTexto "abcd"
                        // with the caret at 2 gives "a" + "cd" = "acd", and the caret moves to 1.
                        // With the caret at 0 nothing is removed.
                        this._cTexto = this._cTexto.Substring(0, num - 1) + this._cTexto.Substring(num);
                        num--;
                    }
                }
                ((dynamic)_potxtBox).Text = this._cTexto;
                ((dynamic)_potxtBox).SelectionStart = num;
                ((dynamic)_potxtBox).Focus();
                ((dynamic)_potxtBox).ScrollToCaret();
            }
        }

        /// <summary>
        /// Pressed again while in Shift mode, this returns to None. From any other mode, including
        /// BloqShift or AltGr, it switches straight to Shift.
        /// </summary>
        private void btShift_Click(object sender, System.EventArgs e)
        {
            if (this.ShiftControlAlt == enumShiftControlAlt.Shift)
            {
                this.SelecionaBoto(enumShiftControlAlt.None);
                this.MostrarTecles(enumShiftControlAlt.None);
            }
            else
            {
                this.SelecionaBoto(enumShiftControlAlt.Shift);
                this.MostrarTecles(enumShiftControlAlt.Shift);
            }
            // Focus goes back to the target so the caret stays there after the button click.
            if (_potxtBox != null)
                ((dynamic)_potxtBox).Focus();
        }

        /// <summary>
        /// This is the same toggle as Shift, but for BloqShift. A later Shift press replaces it
        /// rather than combining with it.
        /// </summary>
        private void btBloqMajus_Click(object sender, System.EventArgs e)
        {
            if (this.ShiftControlAlt == enumShiftControlAlt.BloqShift)
            {
                this.SelecionaBoto(enumShiftControlAlt.None);
                this.MostrarTecles(enumShiftControlAlt.None);
            }
            else
            {
                this.SelecionaBoto(enumShiftControlAlt.BloqShift);
                this.MostrarTecles(enumShiftControlAlt.BloqShift);
            }
            if (_potxtBox != null)
                ((dynamic)_potxtBox).Focus();
        }

        private void btAltGr_Click(object sender, System.EventArgs e)
        {
            if (this.ShiftControlAlt == enumShiftControlAlt.AltGr)
            {
                this.SelecionaBoto(enumShiftControlAlt.None);
                this.MostrarTecles(enumShiftControlAlt.None);
            }
            else
            {
                // SeleccionaSpecialChar is given None only when entering AltGr; leaving AltGr does
                // not call it.
                this.SeleccionaSpecialChar(btLetrasTactiles.enumSpecialChars.None);
                this.SelecionaBoto(enumShiftControlAlt.AltGr);
                this.MostrarTecles(enumShiftControlAlt.AltGr);
            }
            if (_potxtBox != null)
                ((dynamic)_potxtBox).Focus();
        }

        /// <summary>
        /// Every modifier button is first reset to btA's colours, then the switch recolours only
        /// the buttons for the chosen mode, so an earlier mode's highlight never lingers.
        /// </summary>
        private void SelecionaBoto(enumShiftControlAlt eShifCtrlAlt)
        {
            // The reset touches only the normal and mouse-move colours, never the MouseDown
            // colours, so btShiftLeft's MouseDown values stay intact as the highlight source
            // below.
            this.btBloqMajus._PropiedadesDeEstilos._ColorFondoClaro = this.btA._PropiedadesDeEstilos._ColorFondoClaro;
            this.btBloqMajus._PropiedadesDeEstilos._ColorFondoOscuro = this.btA._PropiedadesDeEstilos._ColorFondoOscuro;
            this.btBloqMajus._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            this.btBloqMajus._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaro = this.btA._PropiedadesDeEstilos._ColorFondoClaro;
            this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuro = this.btA._PropiedadesDeEstilos._ColorFondoOscuro;
            this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            this.btShiftRight._PropiedadesDeEstilos._ColorFondoClaro = this.btA._PropiedadesDeEstilos._ColorFondoClaro;
            this.btShiftRight._PropiedadesDeEstilos._ColorFondoOscuro = this.btA._PropiedadesDeEstilos._ColorFondoOscuro;
            this.btShiftRight._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            this.btShiftRight._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            this.btAltGr._PropiedadesDeEstilos._ColorFondoClaro = this.btA._PropiedadesDeEstilos._ColorFondoClaro;
            this.btAltGr._PropiedadesDeEstilos._ColorFondoOscuro = this.btA._PropiedadesDeEstilos._ColorFondoOscuro;
            this.btAltGr._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            this.btAltGr._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btA._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            switch (eShifCtrlAlt)
            {
                case enumShiftControlAlt.Shift:
                    // The highlight swaps light and dark: the light slots take the dark MouseDown
                    // colour and the dark slots take the light one. Both Shift buttons get it.
                    this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    this.btShiftRight._PropiedadesDeEstilos._ColorFondoClaro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btShiftRight._PropiedadesDeEstilos._ColorFondoOscuro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    this.btShiftRight._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btShiftRight._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    break;
                // Alt, None and any other value keep the plain reset colours.
                case enumShiftControlAlt.Alt:
                    break;
                case enumShiftControlAlt.BloqShift:
                    // btBloqMajus, and btAltGr below, borrow btShiftLeft's MouseDown colours, so
                    // all modifier highlights share one colour pair.
                    this.btBloqMajus._PropiedadesDeEstilos._ColorFondoClaro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btBloqMajus._PropiedadesDeEstilos._ColorFondoOscuro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    this.btBloqMajus._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btBloqMajus._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    break;
                case enumShiftControlAlt.AltGr:
                    this.btAltGr._PropiedadesDeEstilos._ColorFondoClaro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btAltGr._PropiedadesDeEstilos._ColorFondoOscuro = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    this.btAltGr._PropiedadesDeEstilos._ColorFondoClaroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    this.btAltGr._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = this.btShiftLeft._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    break;
                default:
                    break;
            }
            // The mode is stored last. The click handlers compare against this value to decide
            // whether the next press turns the mode off.
            this.ShiftControlAlt = eShifCtrlAlt;
        }
    }
}
