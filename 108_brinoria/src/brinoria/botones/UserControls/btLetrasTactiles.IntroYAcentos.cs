/*
 * Handles the Enter key and the two accent keys of an on-screen keyboard control, which share a
 * pending-accent state in SpecialChars and a modifier state in ShiftControlAlt. Each accent click
 * picks the next SpecialChars value from those two states and passes it to SeleccionaSpecialChar,
 * which recolours the accent buttons and stores the value. It then calls MostrarTecles with the
 * current modifier so the keys are redrawn. With AltGr active, the accent buttons instead append
 * their own caption through AfegirCaracter. After handling, focus goes back to the attached text
 * box when one is set.
 */
using System;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
    public partial class btLetrasTactiles : UserControl
    {
        /// <summary>
        /// Only a multiline target gets a line break. A RichTextBox first takes focus and then
        /// receives a real Enter keystroke, because SendKeys types into whichever control has
        /// focus. Any other target gets Environment.NewLine through AfegirCaracter.
        /// </summary>
        private void btIntro_Click(object sender, EventArgs e)
        {
            if (_bMultiline == true)
            {
                if (_potxtBox != null && _potxtBox.GetType() == typeof(RichTextBox))
                {
                    _potxtBox.Focus();
                    SendKeys.Send("{ENTER}");
                }
                else
                    AfegirCaracter(Environment.NewLine);
            }
            else
                AfegirCaracter("");
        }

        private void btAccentTancat_Click(object sender, EventArgs e)
        {
            // A button with no caption does nothing, not even returning focus to the text box.
            if (string.IsNullOrEmpty(btAccentTancat.Text))
                return;

            if (ShiftControlAlt == enumShiftControlAlt.AltGr)
            {
                // Under AltGr the caption is typed literally and any pending accent is cleared.
                AfegirCaracter(btAccentTancat.Text);
                SeleccionaSpecialChar(enumSpecialChars.None);
            }
            else
            {
                // Shift, or a pending Circunflex, cycles this key through Dieresi: a pending
                // Dieresi or AccentTancat clears to None, and anything else sets Dieresi. For
                // example, Shift with nothing pending gives Dieresi, and a pending Circunflex with
                // no modifier also becomes Dieresi.
                if (ShiftControlAlt == enumShiftControlAlt.Shift ||
                   SpecialChars == enumSpecialChars.Circunflex)
                {
                    if (SpecialChars == enumSpecialChars.Dieresi)
                        SeleccionaSpecialChar(enumSpecialChars.None);
                    else
                        if (SpecialChars == enumSpecialChars.AccentTancat)
                    {
                        SeleccionaSpecialChar(enumSpecialChars.None);
                    }
                    else
                        SeleccionaSpecialChar(enumSpecialChars.Dieresi);

                    // Shift is cleared after this key unless BloqShift is set, so BloqShift
                    // survives the accent selection.
                    if (ShiftControlAlt != enumShiftControlAlt.BloqShift)
                        SelecionaBoto(enumShiftControlAlt.None);

                    MostrarTecles(ShiftControlAlt);
                }
                else
                {
                    // Without Shift the key toggles AccentTancat: pressing it again, or pressing
                    // it while Dieresi is pending, clears the pending accent.
                    if (SpecialChars == enumSpecialChars.AccentTancat ||
                                SpecialChars == enumSpecialChars.Dieresi)
                    {
                        SeleccionaSpecialChar(enumSpecialChars.None);
                    }
                    else
                        SeleccionaSpecialChar(enumSpecialChars.AccentTancat);

                    MostrarTecles(ShiftControlAlt);
                }
            }

            if (_potxtBox != null)
                _potxtBox.Focus();
        }

        private void btAccentObert_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(btAccentObert.Text))
                return;

            if (ShiftControlAlt == enumShiftControlAlt.AltGr)
            {
                AfegirCaracter(btAccentObert.Text);
                SeleccionaSpecialChar(enumSpecialChars.None);
            }
            else
            {
                // Mirrors the closed-accent key: Shift or a pending Dieresi toggles Circunflex. So
                // a pending Dieresi plus this key yields Circunflex, while a pending Circunflex or
                // AccentObert clears to None.
                if (ShiftControlAlt == enumShiftControlAlt.Shift ||
                    SpecialChars == enumSpecialChars.Dieresi)
                {
                    if (SpecialChars == enumSpecialChars.Circunflex)
                        SeleccionaSpecialChar(enumSpecialChars.None);
                    else
                        if (SpecialChars == enumSpecialChars.AccentObert)
                        SeleccionaSpecialChar(enumSpecialChars.None);
                    else
                        SeleccionaSpecialChar(enumSpecialChars.Circunflex);

                    if (ShiftControlAlt != enumShiftControlAlt.BloqShift)
                        SelecionaBoto(enumShiftControlAlt.None);
                }
                else
                    if (SpecialChars == enumSpecialChars.AccentObert ||
                                SpecialChars == enumSpecialChars.Circunflex)

                    SeleccionaSpecialChar(enumSpecialChars.None);
                else
                    SeleccionaSpecialChar(enumSpecialChars.AccentObert);

                // Runs after both branches, so the keys are redrawn with the modifier state left
                // after any Shift release.
                MostrarTecles(ShiftControlAlt);
            }

            if (_potxtBox != null)
                _potxtBox.Focus();
        }

        /// <summary>
        /// Only one accent button is highlighted at a time. Both are first reset to btA's plain
        /// colours, then the button that owns the chosen value gets btA's mouse-down colours with
        /// light and dark swapped.
        /// </summary>
        private void SeleccionaSpecialChar(enumSpecialChars eSpecialChar)
        {
            btAccentTancat._PropiedadesDeEstilos._ColorFondoClaro =  btA._PropiedadesDeEstilos._ColorFondoClaro;
            btAccentTancat._PropiedadesDeEstilos._ColorFondoOscuro = btA._PropiedadesDeEstilos._ColorFondoOscuro;
            btAccentTancat._PropiedadesDeEstilos._ColorFondoClaroMouseMove = btA._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            btAccentTancat._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = btA._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
                                                                                                          
            btAccentObert._PropiedadesDeEstilos._ColorFondoClaro = btA._PropiedadesDeEstilos._ColorFondoClaro;
            btAccentObert._PropiedadesDeEstilos._ColorFondoOscuro = btA._PropiedadesDeEstilos._ColorFondoOscuro;
            btAccentObert._PropiedadesDeEstilos._ColorFondoClaroMouseMove = btA._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            btAccentObert._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = btA._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
                                                                                                        
            switch (eSpecialChar)
            {
                // btAccentTancat shows both AccentTancat and Dieresi, while btAccentObert shows
                // AccentObert and Circunflex. None leaves both buttons reset.
                case enumSpecialChars.AccentTancat:
                case enumSpecialChars.Dieresi:
                    btAccentTancat._PropiedadesDeEstilos._ColorFondoClaro = btA._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    btAccentTancat._PropiedadesDeEstilos._ColorFondoOscuro = btA._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    btAccentTancat._PropiedadesDeEstilos._ColorFondoClaroMouseMove = btA._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    btAccentTancat._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = btA._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    break;

                case enumSpecialChars.AccentObert:
                case enumSpecialChars.Circunflex:
                    btAccentObert._PropiedadesDeEstilos._ColorFondoClaro = btA._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    btAccentObert._PropiedadesDeEstilos._ColorFondoOscuro = btA._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    btAccentObert._PropiedadesDeEstilos._ColorFondoClaroMouseMove = btA._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
                    btAccentObert._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = btA._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
                    break;

                case enumSpecialChars.None:
                    break;
            }

            // The click handlers read this value back on the next press to decide which toggle
            // applies.
            SpecialChars = eSpecialChar;
        }

        private void btLetrasTactiles_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Releases the designer components container only on an explicit Dispose, not during
        /// finalisation, then defers to UserControl.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
