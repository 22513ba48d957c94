using brinoria.objetos;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
    public partial class btLetrasTactiles : UserControl
    {
        // Methods
        private void MostrarTecles( enumShiftControlAlt eShiftCtrlAlt )
        {
            foreach ( object c in this.Controls )
            {
                if ( c.GetType() == this.btA.GetType() )
                {
                    ewbutton x = ( ewbutton )c;
                    switch ( x.Name )
                    {
                        case "btBack":
                            continue;
                        case "btIntro":
                            continue;
                        case "btAltGr":
                            continue;
                        case "btShiftLeft":
                            continue;
                        case "btBloqMajus":
                            continue;
                        case "btShiftRight":
                            continue;
                        case "btTab":
                            continue;
                        case "btº":
                            if ( SpecialChars != enumSpecialChars.None)
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "º";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "ª";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "\\";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt1":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "1";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "!";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "|";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt2":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "2";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "\"";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "@";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt3":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "3";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "·";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "#";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt4":
                            if (SpecialChars != enumSpecialChars.None)
                            {
                                x.Text = "";
                                continue;
                            }

                            switch (eShiftCtrlAlt)
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "4";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "$";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "~";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt5":
                            if (SpecialChars != enumSpecialChars.None)
                            {
                                x.Text = "";
                                continue;
                            }

                            switch (eShiftCtrlAlt)
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "5";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "%";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "€";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt6":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "6";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "&&";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "¬";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt7":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "7";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "/";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt8":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "8";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "(";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt9":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "9";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = ")";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "bt0":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "0";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "=";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btApostrof":
                            if (SpecialChars != enumSpecialChars.None)
                            {
                                x.Text = "";
                                continue;
                            }

                            switch (eShiftCtrlAlt)
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "'";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "?";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btAdmiObrir":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "¡";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "¿";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btMenorQ":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "<";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = ">";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btComa":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = ",";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = ";";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btPunt":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = ".";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = ":";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btMenos":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "-";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "_";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btAccentTancat":
                            if ( SpecialChars != enumSpecialChars.AccentTancat && SpecialChars != enumSpecialChars.Dieresi && SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }
                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    if (SpecialChars == enumSpecialChars.Dieresi || SpecialChars == enumSpecialChars.Circunflex)
                                    {
                                        x.Text = "¨";
                                    }
                                    else
                                    {
                                        x.Text = "´";
                                    }
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    if (SpecialChars == enumSpecialChars.AccentObert || SpecialChars == enumSpecialChars.AccentTancat)
                                    {
                                        x.Text = "´";
                                    }
                                    else
                                    {
                                        x.Text = "¨";
                                    }
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "{";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btAccentObert":
                            if (SpecialChars != enumSpecialChars.AccentObert && SpecialChars != enumSpecialChars.Circunflex && SpecialChars != enumSpecialChars.None)
                            {
                                x.Text = "";
                                continue;
                            }
                            switch (eShiftCtrlAlt)
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    if (SpecialChars == enumSpecialChars.Circunflex || SpecialChars == enumSpecialChars.Dieresi)
                                    {
                                        x.Text = "^";
                                    }
                                    else
                                    {
                                        x.Text = "`";
                                    }
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    if (SpecialChars == enumSpecialChars.AccentObert || SpecialChars == enumSpecialChars.AccentTancat)
                                    {
                                        x.Text = "`";
                                    }
                                    else
                                    {
                                        x.Text = "^";
                                    }
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "[";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btMes":
                            if (SpecialChars != enumSpecialChars.None)
                            {
                                x.Text = "";
                                continue;
                            }

                            switch (eShiftCtrlAlt)
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                case enumShiftControlAlt.BloqShift:
                                    x.Text = "+";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                    x.Text = "*";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.Text = "]";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btÇ":
                            if ( SpecialChars != enumSpecialChars.None )
                            {
                                x.Text = "";
                                continue;
                            }

                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    x.Text = "ç";
                                    continue;
                                case enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.BloqShift:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    x.Text = "Ç";
                                    continue;
                                case enumShiftControlAlt.AltGr:
                                    x.TextAlign = ContentAlignment.BottomLeft;
                                    x.Text = "}";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btA":
                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "a";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "á";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "à";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "ä";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "â";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.BloqShift:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "A";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "Á";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "À";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "Ä";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "Â";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.AltGr:
                                    x.TextAlign = ContentAlignment.BottomRight;
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btE":
                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "e";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "é";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "è";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "ë";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "ê";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.BloqShift:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "E";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "É";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "È";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "Ë";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "Ê";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.AltGr:
                                    x.TextAlign = ContentAlignment.BottomRight;
                                    x.Text = "€";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btI":
                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "i";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "í";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "ì";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "ï";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "î";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.BloqShift:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "I";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "Í";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "Ì";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "Ï";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "Î";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.AltGr:
                                    x.TextAlign = ContentAlignment.BottomRight;
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btO":
                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "o";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "ó";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "ò";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "ö";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "ô";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.BloqShift:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "O";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "Ó";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "Ò";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "Ö";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "Ô";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.AltGr:
                                    x.TextAlign = ContentAlignment.BottomRight;
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                        case "btU":
                            switch ( eShiftCtrlAlt )
                            {
                                case enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                                case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                                    continue;
                                case enumShiftControlAlt.None:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "u";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "ú";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "ù";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "ü";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "û";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.Shift:
                                case enumShiftControlAlt.BloqShift:
                                    x.TextAlign = ContentAlignment.TopLeft;
                                    switch ( SpecialChars )
                                    {
                                        case enumSpecialChars.None:
                                            x.Text = "U";
                                            continue;
                                        case enumSpecialChars.AccentTancat:
                                            x.Text = "Ú";
                                            continue;
                                        case enumSpecialChars.AccentObert:
                                            x.Text = "Ù";
                                            continue;
                                        case enumSpecialChars.Dieresi:
                                            x.Text = "Ü";
                                            continue;
                                        case enumSpecialChars.Circunflex:
                                            x.Text = "Û";
                                            continue;
                                        default:
                                            continue;
                                    }
                                case enumShiftControlAlt.AltGr:
                                    x.TextAlign = ContentAlignment.BottomRight;
                                    x.Text = "";
                                    continue;
                                default:
                                    continue;
                            }
                    }

                    if ( SpecialChars != enumSpecialChars.None )
                    {
                        x.Text = "";
                    }
                    else
                    {
                        x.Text = x.Tag.ToString();
                    }
                    switch ( eShiftCtrlAlt )
                    {
                        case enumShiftControlAlt.Control:
                        case enumShiftControlAlt.Control | enumShiftControlAlt.Shift:
                        case enumShiftControlAlt.Alt:
                        case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift:
                        case enumShiftControlAlt.Alt | enumShiftControlAlt.Control:
                        case enumShiftControlAlt.Alt | enumShiftControlAlt.Shift | enumShiftControlAlt.Control:
                            continue;
                        case enumShiftControlAlt.None:
                            x.Text = x.Text.ToLower();
                            continue;
                        case enumShiftControlAlt.Shift:
                        case enumShiftControlAlt.BloqShift:
                            x.Text = x.Text.ToUpper();
                            continue;
                        case enumShiftControlAlt.AltGr:
                            x.Text = "";
                            continue;
                        default:
                            continue;
                    }
                }
            }
        }
    }
}
