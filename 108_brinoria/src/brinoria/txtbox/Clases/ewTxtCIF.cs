/*
 * A text box that checks a Spanish tax code (CIF) once the user leaves it after changing it.
 * Entering the box records the current text. On validating, if the text changed and validation is
 * on, `_Validar_CIF` runs. That method strips and uppercases the input. Codes starting with a
 * letter other than X, Y or Z go to the weighted checksum in `_Validar_CIF_Emp`, and all others go
 * to the mod-23 letter check in `_Validar_CIF_Per`. A failure goes through
 * `notificarCifIncorrecto`, which asks the owning `FormBase` whether to keep the value. If the
 * check still ends false, `_Cif_Incorrecto` fires.
 */
using brinoria.formul;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.txtbox.Clases
{
    public class ewTxtCIF : ewtextbox
    {
        /// <summary>
        /// Form used for prompts. It is refreshed on each `_Validar_CIF` call that finds a
        /// `FormBase` and otherwise keeps the previous one. If none was ever found, failures only
        /// set `Tag`.
        /// </summary>
        private FormBase _frmMessagebox;
        /// <summary>
        /// Text captured when the box got focus. It is the baseline for detecting a change and the
        /// value restored when the user rejects a bad code.
        /// </summary>
        private string _cOldValue = string.Empty;
        private bool _bValidacion = true;

        /// <summary>
        /// When false, leaving the box skips the check, though `_Validar_CIF` can still be called
        /// directly.
        /// </summary>
        public bool _Validacion
        {
            get
            {
                return this._bValidacion;
            }
            set
            {
                this._bValidacion = value;
            }
        }

        /// <summary>
        /// Raised with null `EventArgs` after a failed check that the user did not choose to keep.
        /// </summary>
        public event ewTxtCIF._Cif_Incorrecto_Handler _Cif_Incorrecto;

        private void Raise_Evento_Cif_Incorrecto()
        {
            // Copying to a local means a handler removed between the null test and the call cannot
            // cause a null invocation.
            ewTxtCIF._Cif_Incorrecto_Handler cIfIncorrecto = this._Cif_Incorrecto;
            if (cIfIncorrecto == null)
                return;
            cIfIncorrecto(this, null);
        }

        public ewTxtCIF()
        {
            this.Enter += new EventHandler(this.ewTxtCIF_Enter);
            this.Validating += new CancelEventHandler(this.ewTxtCIF_Validating);
        }

        private void ewTxtCIF_Validating(object sender, CancelEventArgs e)
        {
            // Returns early when the text is unchanged since Enter, validation is off, or the
            // check passes. `e.Cancel` is never set, so focus leaves even after a failure.
            if (!(this.Text != this._cOldValue) || !this._Validacion || this._Validar_CIF())
                return;
            this.Raise_Evento_Cif_Incorrecto();
        }

        private void ewTxtCIF_Enter(object sender, EventArgs e)
        {
            this._cOldValue = this.Text;
        }

        public bool _Validar_CIF()
        {
            string tcLetra = string.Empty;
            char ch1 = ' ';
            char ch2 = ' ';
            bool flag = false;
            // Blank text counts as valid, so an empty field can always be left.
            if (string.IsNullOrWhiteSpace(this.Text))
                return true;
            FormBase parent = this.FindForm() as FormBase;
            if (parent != null)
                this._frmMessagebox = parent;
            // Removing separators and uppercasing turns, for example, " b-12.345.678 " into
            // "B12345678".
            string str = this._Revisar_CIF(this.Text).Trim().ToUpper();
            if (str.Length < 8)
                return this.notificarCifIncorrecto();
            ch1 = Convert.ToChar(str.Substring(0, 1));
            // The codes 88, 89 and 90 are 'X', 'Y' and 'Z'. Those starts, like a leading digit,
            // take the `_Validar_CIF_Per` branch.
            if (char.IsLetter(ch1) && ch1 != 88 && ch1 != 89 && ch1 != 90)
            {
                // Nine characters include the control character, so the checksum decides the
                // result.
                if (str.Length == 9)
                {
                    flag = this._Validar_CIF_Emp(str, out tcLetra);
                }
                else
                {
                    // Lengths above nine fail here.
                    if (str.Length != 8)
                        return flag || this.notificarCifIncorrecto();
                    // Eight characters are treated as missing the control character, so only the
                    // computed `tcLetra` is used. An empty `tcLetra` means a letter sat among the
                    // checked digits.
                    this._Validar_CIF_Emp(str, out tcLetra);
                    if (!string.IsNullOrWhiteSpace(tcLetra))
                    {
                        flag = true;
                        if (this._frmMessagebox != null)
                        {
                            // The control character is appended to the trimmed raw `Text`, not to
                            // the cleaned `str`, so separators the user typed stay.
                            if (DialogResult.Yes == this._frmMessagebox._MessageBox("¿ Desea calcular el dígito de control del CIF ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                                this.Text = this.Text.Trim() + tcLetra;
                            // After the prompt, focus is moved on to the next control.
                            SendKeys.Send("{TAB}");
                        }
                    }
                    else
                        flag = false;
                }
            }
            else
            {
                ch2 = Convert.ToChar(str.Substring(str.Length - 1, 1));
                if (str.Length >= 9)
                {
                    // Nine characters ending in a letter are checked. Nine digits, or any length
                    // above nine, are accepted without a check. For example, "12345678Z" passes.
                    flag = char.IsLetter(ch2) && 9 == str.Length ? this._Validar_CIF_Per(str, out tcLetra) : true;
                }
                else
                {
                    this._Validar_CIF_Per(str, out tcLetra);
                    if (!string.IsNullOrWhiteSpace(tcLetra))
                    {
                        flag = true;
                        // `Tag` holds the error message and is cleared only when the user accepts
                        // the computed letter.
                        this.Tag = "Se ha introducido un CIF incorrecto.";
                        if (this._frmMessagebox != null)
                        {
                            if (DialogResult.Yes == this._frmMessagebox._MessageBox("¿ Desea calcular el dígito de control del CIF ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                            {
                                this.Text = this.Text.Trim() + tcLetra;
                                this.Tag = "";
                            }
                            SendKeys.Send("{TAB}");
                        }
                    }
                    else
                        flag = false;
                }
            }
            // Every failing path ends in the keep-or-revert prompt, whose answer becomes the
            // result.
            return flag || this.notificarCifIncorrecto();
        }

        private bool notificarCifIncorrecto()
        {
            string cOldValue = this._cOldValue;
            if (this._frmMessagebox != null)
            {
                DialogResult dialogResult = this._frmMessagebox._MessageBox("Se ha introducido un CIF incorrecto." + Environment.NewLine + Environment.NewLine + "¿Desea mantenerlo?", "Validaciones de CIF por país", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                // Answering No restores the text from Enter and reports failure.
                if (DialogResult.Yes != dialogResult)
                {
                    this._cOldValue = cOldValue;
                    this.Text = this._cOldValue;
                    return false;
                }
                // Keeping the value makes the current text the new baseline, so leaving again
                // without edits skips the check.
                this._cOldValue = this.Text;
                return true;
            }
            // Without a form, the message is left in `Tag` and the code counts as wrong.
            this.Tag = "Se ha introducido un CIF incorrecto.";
            return false;
        }

        [ExcludeFromCodeCoverage]
        private string _Revisar_CIF(string tcCif)
        {
            return tcCif == null || tcCif.Length <= 0 ? string.Empty : Regex.Replace(tcCif, "[^a-zA-Z0-9]", "");
        }

        /// <summary>
        /// Computes the expected letter from the numeric part by its remainder modulo 23 and
        /// compares it with the last character, which is returned in `tcLetra` either way.
        /// </summary>
        private bool _Validar_CIF_Per(string tcCodigo, out string tcLetra)
        {
            string s = string.Empty;
            string tcCodigo1 = string.Empty;
            int result1 = 0;
            bool flag = false;
            tcCodigo1 = tcCodigo.Substring(0, 1);
            string str1 = tcCodigo.Trim();
            tcCodigo = str1.Substring(str1.Length - 1, 1);
            int length1 = str1.Length;
            switch (tcCodigo1)
            {
                case "X":
                    // A leading X, Y or Z is replaced by 0, 1 or 2 so the code parses as a number.
                    // For example, "X1234567L" becomes "01234567L".
                    str1 = "0" + str1.Substring(1, length1 - 1);
                    break;
                case "Y":
                    str1 = "1" + str1.Substring(1, length1 - 1);
                    break;
                case "Z":
                    str1 = "2" + str1.Substring(1, length1 - 1);
                    break;
            }
            string str2 = "TRWAGMYFPDXBNJZSQVHLCKET";
            s = "";
            // A trailing letter is dropped before parsing; otherwise the whole string is parsed. A
            // failed parse leaves 0.
            if (!string.IsNullOrWhiteSpace(tcCodigo) && char.IsLetter(Convert.ToChar(tcCodigo)))
                int.TryParse(str1.Substring(0, str1.Length - 1), out result1);
            else
                int.TryParse(str1, out result1);
            // The remainder modulo 23 is worked out by hand. For 12345678, 12345678 − 536768 × 23
            // = 14, and table index 14 is 'Z'.
            int num3 = result1 / 23;
            int num4 = num3 * 23;
            int result2 = result1 - num4;
            s = str2.Substring(result2, 1);
            if (!string.IsNullOrWhiteSpace(s))
                flag = tcCodigo == s;
            tcLetra = s;
            return flag;
        }

        /// <summary>
        /// Weighted checksum over the seven characters after the leading letter. It returns true
        /// when the last character matches the expected control digit or letter, which is returned
        /// in `tcLetra`.
        /// </summary>
        private bool _Validar_CIF_Emp(string tcCodigo, out string tcLetra)
        {
            bool flag = false;
            string s = string.Empty;
            char c = ' ';
            int num1 = 0;
            int num2 = 0;
            int index = 0;
            int num3 = 10;
            string[] strArray = new string[num3];
            strArray[0] = "J";
            strArray[1] = "A";
            strArray[2] = "B";
            strArray[3] = "C";
            strArray[4] = "D";
            strArray[5] = "E";
            strArray[6] = "F";
            strArray[7] = "G";
            strArray[8] = "H";
            strArray[9] = "I";
            string[] saLetraControl = strArray;
            string tcCodigo1 = tcCodigo.Substring(1, 7);
            c = Convert.ToChar(tcCodigo.Substring(tcCodigo.Length - 1, 1));
            // At indexes 1, 3 and 5, each digit is added as is. At indexes 0, 2 and 4, each digit
            // is doubled and both digits of the product are added. A letter in any of these
            // positions aborts with an empty `tcLetra`.
            for (int startIndex = 1; startIndex <= 6; startIndex += 2)
            {
                if (char.IsLetter(Convert.ToChar(tcCodigo1.Substring(startIndex, 1))) || char.IsLetter(Convert.ToChar(tcCodigo1.Substring(startIndex - 1, 1))))
                {
                    tcLetra = "";
                    return false;
                }
                num1 += Convert.ToInt32(tcCodigo1.Substring(startIndex, 1));
                int num4 = 2 * Convert.ToInt32(tcCodigo1.Substring(startIndex - 1, 1));
                num2 = num2 + num4 % 10 + num4 / 10;
            }
            // Index 6 is doubled the same way, but a non-digit there contributes 0 instead of
            // aborting.
            char ch1 = Convert.ToChar(tcCodigo1.Substring(6, 1));
            int num5 = 0;
            if (ch1 >= 48 && ch1 <= 57)
                num5 = Convert.ToInt32(ch1.ToString());
            int num6 = num2 + 2 * num5 % 10 + 2 * num5 / 10;
            // For "A58818501", the digits 5881850 give 14 + 15 = 29, so (10 − 9) % 10 = 1. A
            // leading 'A' then yields "1", which matches the final character.
            index = (10 - (num1 + num6) % 10) % 10;
            string str3 = tcCodigo.Substring(0, 1);
            // K, P, Q, R, S and W take a letter from `saLetraControl` (index 0 → J, 1–9 → A–I). A,
            // B, E, H, J, U and V take the digit. Other starts follow the form of the entered last
            // character.
            switch (str3)
            {
                case "K":
                case "P":
                case "Q":
                case "R":
                case "S":
                case "W":
                    s = saLetraControl[index];
                    break;
                case "A":
                case "B":
                case "E":
                case "H":
                case "J":
                case "U":
                case "V":
                    s = Convert.ToString(index).Trim();
                    break;
                case "X":
                case "Y":
                case "Z":
                    s = "";
                    break;
                default:
                    if (char.IsDigit(c))
                    {
                        s = Convert.ToString(index).Trim();
                        break;
                    }
                    s = saLetraControl[index];
                    break;
            }
            if (!string.IsNullOrWhiteSpace(Convert.ToString(c)))
                flag = Convert.ToString(c) == s;
            tcLetra = s;
            return flag;
        }

        public delegate void _Cif_Incorrecto_Handler(object sender, EventArgs e);
    }
}
