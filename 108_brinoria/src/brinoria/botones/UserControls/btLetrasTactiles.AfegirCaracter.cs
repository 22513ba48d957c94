using System.Windows.Forms;
using System;

namespace brinoria.botones.UserControls
{
    public partial class btLetrasTactiles : UserControl
    {
        #region Metodes

        /// <summary>
        /// Afegeix un caràcter al camp seleccionat.
        /// </summary>
        /// <param name="tcCaracter">Caràcter a afegir</param>
        private void AfegirCaracter(string tcCaracter)
        {
            // Corregim l'error d'enviar & doble al campo en el qual enviem la lletra
            if (tcCaracter == "&&")
            {
                // A key caption of "&&" shows a single ampersand on the button, so only one "&" is
                // inserted into the field.
                tcCaracter = "&";
            }

            if (!Equals(_potxtBox, null))
            {
                // This compares the exact type, so a class derived from RichTextBox takes the
                // text-rebuilding path below instead of SendKeys.
                if (_potxtBox.GetType() == typeof(RichTextBox))
                {
                    // Generem les seqüències de tecles a enviar per SendKeys
                    #region Caràcters especials

                    switch (tcCaracter)
                    {
                        case "+":
                            {
                                // SendKeys treats + ^ % ~ ( ) { } [ ] as control syntax; wrapping
                                // each in braces sends it as a literal character instead of a
                                // modifier or group.
                                tcCaracter = "{+}";
                                break;
                            }

                        case "{":
                            {
                                tcCaracter = "{{}";
                                break;
                            }

                        case "}":
                            {
                                tcCaracter = "{}}";
                                break;
                            }

                        case "[":
                            {
                                tcCaracter = "{[}";
                                break;
                            }

                        case "]":
                            {
                                tcCaracter = "{]}";
                                break;
                            }

                        case "(":
                            {
                                tcCaracter = "{(}";
                                break;
                            }

                        case ")":
                            {
                                tcCaracter = "{)}";
                                break;
                            }

                        case "%":
                            {
                                tcCaracter = "{%}";
                                break;
                            }

                        case "~":
                            {
                                tcCaracter = "{~}";
                                break;
                            }

                        case "^":
                            {
                                tcCaracter = "{^}";
                                break;
                            }
                    }

                    #endregion

                    // Cal activar-lo per a que s'enviï primer el focus al camp i cridem al mètode per a que enviï la lletra.
                    _potxtBox.Focus();
                    // SendKeys types into whichever control has focus, so the Focus call above
                    // must come first or the keystroke lands on the keyboard control itself.
                    SendKeys.Send(tcCaracter);
                }
                else
                {
                    // The selection is cleared before SelectionStart is read, so the new character
                    // is inserted at that position rather than replacing selected text.
                    EliminarSeleccio();

                    // En aquest punt no sempre tenim posició del cursor.
                    // Guardem el control en el qual estem escribint perquè a vegades passem a un formulari o control
                    // que no conserva la posició del cursor i llavors només haurem de fer servir la _cTexto.
                    int nCursorPosition = _potxtBox.SelectionStart;

                    //Ja tenim la variable plena de text i la posició del cursor.
                    //Podem reproduir en ela l'escritura del caràcter sense borrar el que ja teníem
                    if (string.IsNullOrEmpty(_cTexto))
                    {
                        _cTexto = tcCaracter;
                        nCursorPosition = tcCaracter.Length;
                    }
                    else
                    {
                        int nTextLength = _potxtBox.TextLength;
                        // The cursor position comes from the field, while the text comes from
                        // _cTexto; the Substring calls assume the cursor is no further along than
                        // _cTexto is long.
                        if (nCursorPosition == 0)
                        {
                            _cTexto = tcCaracter + _cTexto;
                            nCursorPosition = tcCaracter.Length;
                        }
                        else if (nCursorPosition == nTextLength)
                        {
                            _cTexto += tcCaracter;
                            nCursorPosition = _cTexto.Length;
                        }
                        else
                        {
                            // The character is spliced in at the cursor. For example, with "abcd",
                            // cursor 2 and "X", the text becomes "abXcd" and the cursor moves to
                            // 3.
                            _cTexto = _cTexto.Substring(0, nCursorPosition) + tcCaracter + _cTexto.Substring(nCursorPosition, _cTexto.Length - nCursorPosition);
                            nCursorPosition += tcCaracter.Length;
                        }
                    }

                    //Si el campo es RichTextBox y el texto contiene RTF lo asignamos como RTF, si no como texto.
                    if (_potxtBox.GetType() == typeof(RichTextBox) && _cTexto.Contains("\\rtf"))
                    {
                        _potxtBox.Rtf = _cTexto;
                    }
                    else
                    {
                        _potxtBox.Text = _cTexto;
                    }

                    //Ponemos el cursor del texto donde estaba y sin seleccion.
                    _potxtBox.SelectionStart = nCursorPosition;
                    _potxtBox.ScrollToCaret();
                    _potxtBox.Focus();
                }
            }
            else
            {
                // With no target field, characters accumulate in _cTexto so they can be written
                // once a field is chosen.
                _cTexto += tcCaracter;
            }

            // Si hi havia un modificador temporal actiu el desactivem i
            // tornem a mostrar les tecles.
            if (ShiftControlAlt == enumShiftControlAlt.Shift 
                | ShiftControlAlt == enumShiftControlAlt.AltGr 
                | SpecialChars != enumSpecialChars.None)
            {
                // A locked Shift stays active after a keypress; only a one-shot Shift or AltGr is
                // released.
                if (ShiftControlAlt != enumShiftControlAlt.BloqShift)
                {
                    SelecionaBoto(enumShiftControlAlt.None);
                }
                // The special-character mode is always reset after one character, even when Shift
                // is locked.
                SeleccionaSpecialChar(enumSpecialChars.None);
                // The keys are redrawn so their captions match the modifier that is still active.
                MostrarTecles(ShiftControlAlt);
            }

        }

        #endregion
    }
}
