/*
 * A touch keypad control for editing a number held by a target object, which it reads and writes
 * through reflection on that object's Text or Value property. Key presses update shared state: the
 * integer-part string, the typed decimal digits, the sign, and a flag for whether digits now go
 * after the separator. Digit, separator and sign presses go through AfegeixCaracter, which
 * rebuilds the display string, recomputes the signed decimal and writes it back with
 * VisorSetValue. Assigning _otxtBox loads the target's current value into this state, so a target
 * should be set before keys are pressed. _Resize arranges the buttons in a four-row grid whose
 * columns depend on the numeric and Intro flags.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace brinoria.botones.UserControls 
{
    /// <inheritdoc />
    public class btNumerosTactiles : UserControl
    {
        /// <summary>
        /// Signature of the event raised after CE has cleared the keypad; handlers receive a flag
        /// passed by reference that starts as true.
        /// </summary>
        public delegate void CE_After_Handler(ref bool tlOk);

        /// <summary>
        /// Target object of any type exposing a Text and/or Value property; while it is null the
        /// keypad keeps its state but writes nothing anywhere.
        /// </summary>
        private object _potxtBox;
        /// <summary>
        /// In the _Numero setter this briefly holds the absolute value, with the sign kept in
        /// _cMasMenos; AfegeixCaracter then recomputes it with the sign applied.
        /// </summary>
        private decimal _nNumero;
        private bool _lAplicarEstilos = true;
        /// <summary>
        /// Defaults to the digit count of int.MaxValue, which is 10; in numeric mode it limits the
        /// integer-part string only, not the sign or decimals.
        /// </summary>
        private int _iMaxLenght = Convert.ToString(int.MaxValue).Length;
        private bool _bBotoIntro = true;
        private bool _bNumerico = true;
        /// <summary>
        /// When true, the next digit press first clears the keypad, so typing replaces a freshly
        /// loaded value; separator, digit and clear all reset it.
        /// </summary>
        private bool lbSelectOnEntry;
        /// <summary>
        /// Decimal separator taken from a global setting; it labels the separator button and joins
        /// the integer and decimal parts when building text and values.
        /// </summary>
        public string _SeparadorDecimal = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_point"));
        /// <summary>
        /// Number of fractional digits shown; at 0 the separator button does nothing and no
        /// decimals are appended.
        /// </summary>
        private int _nDecimals = 2;
        private bool _bSelectOnEntry = true;
        /// <summary>
        /// True once digits should go into the decimal part instead of the integer part.
        /// </summary>
        private bool _bPunt = false;
        /// <summary>
        /// Either "-" or empty; the parts themselves are always kept unsigned.
        /// </summary>
        private string _cMasMenos = "";
        /// <summary>
        /// Integer-part digits in numeric mode, or the whole text in non-numeric mode.
        /// </summary>
        private string _cCadenaVisor = "";
        /// <summary>
        /// Decimal digits typed so far; they are padded with zeros to _nDecimals only when
        /// displayed.
        /// </summary>
        private string _cDecimals = "";
        private IContainer components;
        private ewbtNumero bt1;
        private ewbtNumero bt2;
        private ewbtNumero bt3;
        private ewbtNumero bt4;
        private ewbtNumero bt5;
        private ewbtNumero bt6;
        private ewbtNumero bt7;
        private ewbtNumero bt8;
        private ewbtNumero bt9;
        private ewbtNumero bt0;
        private ewbtNumero btPunt;
        private ewbtNumero btMenos;
        private ewbtNumero btCE;
        private ewbtNumero btIntro;
        public event CE_After_Handler _CE_After_Handler;

        /// <inheritdoc />
        public class ewbtNumero : brinoria.objetos.ewbutton
        {

            /// <summary>
            /// Buttons that cannot take focus, so a press leaves focus on whatever control had it.
            /// </summary>
            public ewbtNumero()
            {
                this.SetStyle(ControlStyles.Selectable, false);
            }
        }

        /// <inheritdoc />
        public btNumerosTactiles()
        {
            // The keypad itself is also made non-selectable, for the same reason as its buttons.
            this.SetStyle(ControlStyles.Selectable, false);
            InitializeComponent();
            // Must run after InitializeComponent has created btPunt; it replaces the designer's
            // "." with the configured separator.
            btPunt.Text = _SeparadorDecimal;
        }

        /// <inheritdoc />
        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            set
            {
                // The flag is pushed to all 14 keypad buttons so they share one styling setting.
                _lAplicarEstilos = value;
                bt0._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt1._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt2._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt3._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt4._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt5._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt6._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt7._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt8._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                bt9._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                btCE._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                btIntro._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                btPunt._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
                btMenos._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
            get
            {
                return _lAplicarEstilos;
            }
        }

        /// <inheritdoc />
        public object _otxtBox
        {
            set
            {
                // Loading reads Text if the target has it, otherwise Value; an object with neither
                // property is stored but its value is not loaded.
                _potxtBox = value;
                if (_potxtBox != null)
                {
                    decimal imp = 0;
                    if ((_potxtBox).GetType().GetProperty("Text") != null)
                    {
                        try
                        {
                            // Text that cannot be converted to a decimal falls back to 0.
                            imp = Convert.ToDecimal((_potxtBox).GetType().GetProperty("Text").GetValue(_potxtBox, null));
                        }
                        catch (Exception ex)
                        {
                            imp = 0;
                        }
                        // Going through _Numero splits the value into its parts and writes it back
                        // to the target in the keypad's own format.
                        _Numero = imp;
                    }
                    else if ((_potxtBox).GetType().GetProperty("Value") != null)
                    {
                        try
                        {
                            imp = Convert.ToDecimal((_potxtBox).GetType().GetProperty("Value").GetValue(_potxtBox, null));
                        }
                        catch (Exception ex)
                        {
                            imp = 0;
                        }
                        _Numero = imp;
                    }
                    // Arms select-on-entry so that, if enabled, the first digit overwrites the
                    // loaded value.
                    lbSelectOnEntry = _bSelectOnEntry;
                }
            }
            get
            {
                return _potxtBox;
            }
        }

        /// <inheritdoc />
        public int _MaxLenght
        {
            set
            {
                _iMaxLenght = value;
            }
            get
            {
                return _iMaxLenght;
            }
        }

        /// <inheritdoc />
        public bool _BotoIntro
        {
            set
            {
                _bBotoIntro = value;
                // Changing whether Intro is shown changes the grid, so the buttons are laid out
                // again.
                _Resize();
            }
            get
            {
                return _bBotoIntro;
            }
        }

        public bool _BotonsNumeric
        {
            set
            {
                // Non-numeric mode hides the separator and sign buttons and drops the decimal
                // handling in AfegeixCaracter.
                _bNumerico = value;
                _Resize();
            }
            get
            {
                return _bNumerico;
            }
        }

        public int _Decimals
        {
            set
            {
                _nDecimals = value;
                // Redraws with the new count without adding a character: the display is padded to
                // the new number of decimals.
                this.AfegeixCaracter("");
            }
            get
            {
                return _nDecimals;
            }
        }

        public decimal _Numero
        {
            set
            {
                _nNumero = value;
                // In non-numeric mode the value's text is used as-is.
                _cCadenaVisor = Convert.ToString(value);

                if (_bNumerico)
                {
                    _bPunt = false;
                    _cMasMenos = (_nNumero < 0) ? "-" : "";
                    _nNumero = Math.Abs(_nNumero);

                    // Example with separator "." and value -12.345, two decimals: sign becomes
                    // "-", integer part becomes "12", fraction "345" is cut to "34", and the
                    // display becomes "-12.34".
                    _cCadenaVisor = Math.Truncate(_nNumero).ToString();

                    String lcCaracter_separador = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_point")).Trim();
                    _cDecimals = Convert.ToString(_nNumero).Trim();
                    int nPos = _cDecimals.IndexOf(lcCaracter_separador);

                    // The string of an absolute value starts with a digit, so a found separator is
                    // always at a position above 0.
                    if (nPos > 0)
                    {
                        _cDecimals = _cDecimals.Substring(nPos + 1).Trim();
                        int lnLen = _cDecimals.Length;
                        lnLen = (lnLen > _nDecimals) ? _nDecimals : lnLen;
                        _cDecimals = _cDecimals.Substring(0, lnLen);
                    }
                    else
                    {
                        _cDecimals = "0";
                    }

                    // A lone "0" fraction, as in 7.0, is treated as no decimals, so later digits
                    // go to the integer part.
                    if (_cDecimals == "0")
                    {
                        _cDecimals = "";
                    }
                    else
                    {
                        _bPunt = true;
                    }

                }

                AfegeixCaracter("");
            }
            get
            {
                return _nNumero;
            }
        }

        /// <inheritdoc />
        public bool _SelectOnEntry
        {
            set
            {
                _bSelectOnEntry = value;
            }
            get
            {
                return _bSelectOnEntry;
            }
        }

        /// <summary>
        /// Appends one typed character, or "" just to redraw. Example with display "12", two
        /// decimals and no separator pressed: "3" gives integer part "123", value 123, and display
        /// "123.00".
        /// </summary>
        private void AfegeixCaracter(string tcNumero)
        {
            String lcCadenaAnterior = _cCadenaVisor;
            if (_bNumerico)
            {
                if (_bPunt)
                {
                    // Decimal digits past _nDecimals are cut, so extra presses after the last
                    // decimal place have no effect.
                    _cDecimals = _cDecimals + tcNumero;
                    if (_cDecimals.Length > _nDecimals)
                    {
                        _cDecimals = _cDecimals.Substring(0, _nDecimals);
                    }
                }
                else
                {
                    // A lone "0" is replaced so that typing 5 after a clear gives "5", not "05".
                    if (_cCadenaVisor == "0")
                    {
                        _cCadenaVisor = "";
                    }
                    _cCadenaVisor = _cCadenaVisor + tcNumero;
                }
                if (_cCadenaVisor == "")
                {
                    // Keeps the integer part parseable by Convert.ToDecimal below.
                    _cCadenaVisor = "0";
                }
            }
            else
            {
                _cCadenaVisor = _cCadenaVisor + tcNumero;
            }

            String tcVisor = _cCadenaVisor;

            // Only the integer string is measured here; decimals and the sign are added
            // afterwards.
            if (_MaxLenght >= tcVisor.Length)
            {
                if (_bNumerico)
                {
                    _nNumero = Convert.ToDecimal(tcVisor);
                    if (_nDecimals > 0)
                    {
                        String lcDecimal = _cDecimals.PadRight(_nDecimals, '0');
                        tcVisor = tcVisor + _SeparadorDecimal + lcDecimal;
                        // Value is the integer part plus "0" + separator + the padded decimals,
                        // e.g. 123 + 0.40 for decimals "4" with two places.
                        _nNumero = _nNumero + Convert.ToDecimal("0" + _SeparadorDecimal + lcDecimal);
                    }

                    if (_cMasMenos == "-")
                    {
                        // The parts are unsigned, so this applies the sign to both the value and
                        // the displayed text.
                        if (_nNumero >= 0)
                        {
                            _nNumero = _nNumero * (-1);
                            tcVisor = _cMasMenos + tcVisor;
                        }
                    }
                }

                VisorSetValue(tcVisor);
            }
            else
            {
                // Rejected input: the previous integer string is restored and the target is left
                // unchanged.
                _cCadenaVisor = lcCadenaAnterior;
            }
        }

        private void btPunt_Click(Object sender, EventArgs e)
        {
            // Starting the decimal part discards typed decimals, so "12.34" becomes "12.00" and
            // the next digit fills the first decimal place.
            if (_nDecimals > 0)
            {
                _bPunt = true;
                // Keeps a loaded value so that it is extended with decimals instead of cleared by
                // the next digit.
                lbSelectOnEntry = false;
                _cDecimals = "";
                AfegeixCaracter("");
            }
        }

        private void btNumero_Click(object sender, EventArgs e)
        {
            if (_potxtBox != null)
            {
                // A grid cell target is put into edit mode and replaced by the grid's editing
                // control; reassigning through _otxtBox reloads the value from that control.
                if (_potxtBox.GetType() == typeof(brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell))
                {
                    ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell)_potxtBox).DataGridView.BeginEdit(true);
                    _otxtBox = (Object)((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownCell)_potxtBox).DataGridView.EditingControl;
                }
                else if (_potxtBox.GetType() == typeof(brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownEditingControl))
                {
                    ((brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownEditingControl)_potxtBox).EditingControlDataGridView.BeginEdit(true);
                }
            }

            // First press after loading a target clears it, so the typed digits replace the old
            // value.
            if (lbSelectOnEntry)
            {
                Cls();
            }

            // The digit comes from the pressed button's text, so all ten digit buttons share this
            // handler.
            String tcNumero = (sender as brinoria.objetos.ewbutton).Text;

            AfegeixCaracter(tcNumero);
            lbSelectOnEntry = false;
        }

        private void bt1_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("1");
        }

        private void bt2_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("2");
        }

        private void bt3_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("3");
        }

        private void bt4_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("4");
        }

        private void bt5_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("5");
        }

        private void bt6_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("6");
        }

        private void bt7_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("7");
        }

        private void bt8_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("8");
        }

        private void bt9_Click(object sender, EventArgs e)
        {
            AfegeixCaracter("9");
        }

        private void btCE_Click(object sender, EventArgs e)
        {
            // Clearing happens before the event, so handlers see the keypad already reset.
            bool lOk = true;

            Cls();

            if (_CE_After_Handler != null) _CE_After_Handler(ref lOk);
        }

        private void Cls()
        {
            // Resets every part of the state; in numeric mode this is what makes the display and
            // the value 0.
            _cCadenaVisor = (_bNumerico) ? "0" : string.Empty;
            _cMasMenos = "";
            _cDecimals = "";
            _bPunt = false;
            _nNumero = 0;

            if (_bNumerico)
            {
                VisorSetValue("0");
                if (_nDecimals > 0)
                {
                    // Here _cDecimals is empty, so this writes all zeros, e.g. "0.00" for two
                    // decimals with separator ".".
                    String lcDecimal = "0" + _SeparadorDecimal + _cDecimals.PadRight(_nDecimals, '0');
                    VisorSetValue(lcDecimal);
                }
            }
            else
            {
                VisorSetValue("");
            }


            // After a clear, the next digit adds to the "0" instead of clearing again.
            lbSelectOnEntry = false;
        }
        

        private void VisorSetValue(object toValor)
        {
            if (_potxtBox != null)
            {
                PropertyInfo nProperty;
                // Writes to Text and also to Value when each exists; reading in _otxtBox picks
                // only one of them.
                nProperty = (_potxtBox).GetType().GetProperty("Text");
                if (nProperty != null) nProperty.SetValue(_potxtBox, toValor, null);
                nProperty = (_potxtBox).GetType().GetProperty("Value");
                // Value gets a decimal, with an empty display mapped to 0.
                if (nProperty != null) nProperty.SetValue(_potxtBox, Convert.ToDecimal(Convert.ToString(toValor) == "" ? "0" : toValor), null);
            }
        }

        private Object VisorGetValue()
        {
            Object voValor = null;

            if (_potxtBox != null)
            {
                PropertyInfo nProperty;
                if ((_potxtBox).GetType().GetProperty("Text") != null)
                {
                    nProperty = (_potxtBox).GetType().GetProperty("Text");
                    if (nProperty != null) voValor = nProperty.GetValue(_potxtBox, null);
                }
                else if ((_potxtBox).GetType().GetProperty("Value") != null)
                {
                    nProperty = (_potxtBox).GetType().GetProperty("Value");
                    if (nProperty != null) voValor = nProperty.GetValue(_potxtBox, null);
                }
            }

            return voValor;
        }

        private void btNumerosTactiles_Load(object sender, EventArgs e)
        {
            // Resets state and the target's display when the control first loads.
            Cls();
        }

        /// <inheritdoc />
        public void _Clear()
        {
            // Same reset as CE, but the CE event is not raised.
            Cls();
        }

        private void btMenos_Click(object sender, EventArgs e)
        {
            // Toggles the sign and redraws; the parts stay unsigned, so the number's magnitude is
            // unchanged.
            _cMasMenos = (_cMasMenos == "") ? "-" : "";
            AfegeixCaracter("");
        }

        private void btNumerosTactiles_SizeChanged(object sender, EventArgs e)
        {
        }

        private void _Resize()
        {
            // Numeric layout: four equal columns, with 0 spanning two columns and ±, CE and Intro
            // in the fourth column.
            if (_bNumerico)
            {
                btPunt.Visible = true;
                btMenos.Visible = true;
                // Example: a 200×200 client area gives columns 50 wide and rows (200 − 12) / 4 =
                // 47 high.
                int lnW = this.ClientRectangle.Width / 4;
                foreach (Control oControl in this.Controls)
                {
                    // Matches the exact button type, so all 14 buttons are resized before some are
                    // given special sizes.
                    if (oControl.GetType() == typeof(ewbtNumero))
                    {
                        oControl.Width = lnW;
                    }
                }
                bt0.Width = lnW * 2;
                // Only the Left of the second and later columns is set; the first column keeps its
                // designer position.
                bt8.Left = bt7.Left + lnW;
                bt9.Left = bt8.Left + lnW;
                btMenos.Left = bt9.Left + lnW;
                bt5.Left = bt4.Left + lnW;
                bt6.Left = bt5.Left + lnW;
                btCE.Left = bt6.Left + lnW;
                bt2.Left = bt1.Left + lnW;
                bt3.Left = bt2.Left + lnW;
                btIntro.Left = bt3.Left + lnW;
                // The separator sits right after the double-width 0.
                btPunt.Left = bt0.Left + bt0.Width;

                int lnH = (this.ClientRectangle.Height - 12) / 4;
                foreach (Control oControl in this.Controls)
                {
                    if (oControl.GetType() == typeof(ewbtNumero))
                    {
                        oControl.Height = lnH;
                    }
                }
                btIntro.Height = lnH * 2;
                // Some rows step by one pixel less than the row height, so those rows overlap the
                // row above by a pixel.
                bt4.Top = bt7.Top + lnH - 1;
                bt1.Top = bt4.Top + lnH;
                bt0.Top = bt1.Top + lnH - 1;
                bt5.Top = bt8.Top + lnH - 1;
                bt2.Top = bt5.Top + lnH;
                bt6.Top = bt9.Top + lnH - 1;
                bt3.Top = bt6.Top + lnH;
                btPunt.Top = bt3.Top + lnH - 1;

                // With Intro shown, CE sits under ± and Intro spans the two bottom rows; without
                // it, ± and CE each take two rows.
                if (_bBotoIntro)
                {
                    btMenos.Height = lnH;
                    btCE.Height = lnH;
                    btCE.Top = btMenos.Top + lnH;
                    btIntro.Top = btCE.Top + lnH - 1;
                    btIntro.Visible = true;
                }
                else
                {
                    btMenos.Height = lnH * 2;
                    btCE.Height = lnH * 2;
                    btCE.Top = btMenos.Top + lnH * 2 - 1;
                    btIntro.Visible = false;
                }
            }
            else
            {
                // Non-numeric layout drops the separator and sign; the fourth column exists only
                // when Intro is shown.
                int lnBotons = (_bBotoIntro) ? 4 : 3;
                int lnW = this.ClientRectangle.Width / lnBotons;

                btPunt.Visible = false;
                btMenos.Visible = false;
                
                foreach (Control oControl in this.Controls)
                {
                    if (oControl.GetType() == typeof(ewbtNumero))
                    {
                        oControl.Width = lnW;
                    }
                }
                bt0.Width = lnW * 2;
                bt8.Left = bt7.Left + lnW;
                bt9.Left = bt8.Left + lnW;
                bt5.Left = bt4.Left + lnW;
                bt6.Left = bt5.Left + lnW;
                // CE sits on the bottom row directly after the double-width 0.
                btCE.Left = bt0.Width;
                bt2.Left = bt1.Left + lnW;
                bt3.Left = bt2.Left + lnW;
                btIntro.Left = bt3.Left + lnW;

                int lnH = (this.ClientRectangle.Height - 12) / 4;
                foreach (Control oControl in this.Controls)
                {
                    if (oControl.GetType() == typeof(ewbtNumero))
                    {
                        oControl.Height = lnH;
                    }
                }
                bt4.Top = bt7.Top + lnH - 1;
                bt1.Top = bt4.Top + lnH;
                bt0.Top = bt1.Top + lnH - 1;
                bt5.Top = bt8.Top + lnH - 1;
                bt2.Top = bt5.Top + lnH;
                bt6.Top = bt9.Top + lnH - 1;
                bt3.Top = bt6.Top + lnH;
                btCE.Height = lnH;
                btCE.Top = bt0.Top;

                if (_bBotoIntro)
                {
                    // Intro fills the whole fourth column, from the top row down through all four
                    // rows.
                    btIntro.Top = bt9.Top;
                    btIntro.Height = lnH * 4;
                    btIntro.Visible = true;
                }
                else
                {
                    btIntro.Visible = false;
                }
            }
        }

        private void btNumerosTactiles_Resize(object sender, EventArgs e)
        {
            // Any size change recomputes the grid from the current flags.
            _Resize();
        }

        private void btIntro_Click(object sender, EventArgs e)
        {
            if (_potxtBox != null)
            {
                // Only grid editing targets react: Enter is sent to whatever has focus, which the
                // non-selectable buttons do not take, so the grid handles it as a normal Enter
                // key.
                if (_potxtBox.GetType() == typeof(brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownEditingControl))
                {
                    SendKeys.Send("{ENTER}");
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when disposing managed resources, then lets the base
            // class release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btPunt = new ewbtNumero();
            bt0 = new ewbtNumero();
            btIntro = new ewbtNumero();
            bt3 = new ewbtNumero();
            bt2 = new ewbtNumero();
            bt1 = new ewbtNumero();
            btCE = new ewbtNumero();
            bt6 = new ewbtNumero();
            bt5 = new ewbtNumero();
            bt4 = new ewbtNumero();
            btMenos = new ewbtNumero();
            bt9 = new ewbtNumero();
            bt8 = new ewbtNumero();
            bt7 = new ewbtNumero();
            SuspendLayout();
            // 
            // btPunt
            // 
            btPunt.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btPunt.Location = new System.Drawing.Point(100, 150);
            btPunt.Name = "btPunt";
            btPunt.Size = new System.Drawing.Size(50, 50);
            btPunt.TabIndex = 11;
            btPunt.Text = ".";
            btPunt.UseVisualStyleBackColor = true;
            btPunt.Click += new EventHandler(this.btPunt_Click);
            // 
            // bt0
            // 
            bt0.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt0.Location = new System.Drawing.Point(0, 150);
            bt0.Name = "bt0";
            bt0.Size = new System.Drawing.Size(100, 50);
            bt0.TabIndex = 10;
            bt0.Text = "0";
            bt0.UseVisualStyleBackColor = true;
            bt0.Click += new EventHandler(this.btNumero_Click);
            // 
            // btIntro
            // 
            btIntro.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btIntro.Location = new System.Drawing.Point(150, 100);
            btIntro.Name = "btIntro";
            btIntro.Size = new System.Drawing.Size(50, 100);
            btIntro.TabIndex = 14;
            btIntro.Text = "Intro";
            btIntro.UseVisualStyleBackColor = true;
            btIntro.Click += new EventHandler(this.btIntro_Click);
            // 
            // bt3
            // 
            bt3.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt3.Location = new System.Drawing.Point(100, 100);
            bt3.Name = "bt3";
            bt3.Size = new System.Drawing.Size(50, 50);
            bt3.TabIndex = 3;
            bt3.Text = "3";
            bt3.UseVisualStyleBackColor = true;
            bt3.Click += new EventHandler(this.btNumero_Click);
            // 
            // bt2
            // 
            bt2.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt2.Location = new System.Drawing.Point(50, 100);
            bt2.Name = "bt2";
            bt2.Size = new System.Drawing.Size(50, 50);
            bt2.TabIndex = 2;
            bt2.Text = "2";
            bt2.UseVisualStyleBackColor = true;
            bt2.Click += new EventHandler(this.btNumero_Click);
            // 
            // bt1
            // 
            bt1.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt1.Location = new System.Drawing.Point(0, 100);
            bt1.Name = "bt1";
            bt1.Size = new System.Drawing.Size(50, 50);
            bt1.TabIndex = 1;
            bt1.Text = "1";
            bt1.UseVisualStyleBackColor = true;
            bt1.Click += new EventHandler(this.btNumero_Click);
            // 
            // btCE
            // 
            btCE.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btCE.Location = new System.Drawing.Point(150, 50);
            btCE.Name = "btCE";
            btCE.Size = new System.Drawing.Size(50, 50);
            btCE.TabIndex = 13;
            btCE.Text = "CE";
            btCE.UseVisualStyleBackColor = true;
            btCE.Click += new EventHandler(this.btCE_Click);
            // 
            // bt6
            // 
            bt6.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt6.Location = new System.Drawing.Point(100, 50);
            bt6.Name = "bt6";
            bt6.Size = new System.Drawing.Size(50, 50);
            bt6.TabIndex = 6;
            bt6.Text = "6";
            bt6.UseVisualStyleBackColor = true;
            bt6.Click += new EventHandler(this.btNumero_Click);
            // 
            // bt5
            // 
            bt5.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt5.Location = new System.Drawing.Point(50, 50);
            bt5.Name = "bt5";
            bt5.Size = new System.Drawing.Size(50, 50);
            bt5.TabIndex = 5;
            bt5.Text = "5";
            bt5.UseVisualStyleBackColor = true;
            bt5.Click += new EventHandler(this.btNumero_Click);
            // 
            // bt4
            // 
            bt4.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt4.Location = new System.Drawing.Point(0, 50);
            bt4.Name = "bt4";
            bt4.Size = new System.Drawing.Size(50, 50);
            bt4.TabIndex = 4;
            bt4.Text = "4";
            bt4.UseVisualStyleBackColor = true;
            bt4.Click += new EventHandler(this.btNumero_Click);
            // 
            // btMenos
            // 
            btMenos.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btMenos.Location = new System.Drawing.Point(150, 0);
            btMenos.Name = "btMenos";
            btMenos.Size = new System.Drawing.Size(50, 50);
            btMenos.TabIndex = 12;
            btMenos.Text = "±";
            btMenos.UseVisualStyleBackColor = true;
            btMenos.Click += new EventHandler(this.btMenos_Click);
            // 
            // bt9
            // 
            bt9.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt9.Location = new System.Drawing.Point(100, 0);
            bt9.Name = "bt9";
            bt9.Size = new System.Drawing.Size(50, 50);
            bt9.TabIndex = 9;
            bt9.Text = "9";
            bt9.UseVisualStyleBackColor = true;
            bt9.Click += new EventHandler(this.btNumero_Click);
            // 
            // bt8
            // 
            bt8.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt8.Location = new System.Drawing.Point(50, 0);
            bt8.Name = "bt8";
            bt8.Size = new System.Drawing.Size(50, 50);
            bt8.TabIndex = 8;
            bt8.Text = "8";
            bt8.UseVisualStyleBackColor = true;
            bt8.Click += new EventHandler(this.btNumero_Click);
            // 
            // bt7
            // 
            bt7.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bt7.Location = new System.Drawing.Point(0, 0);
            bt7.Name = "bt7";
            bt7.Size = new System.Drawing.Size(50, 50);
            bt7.TabIndex = 7;
            bt7.Text = "7";
            bt7.UseVisualStyleBackColor = true;
            bt7.Click += new EventHandler(this.btNumero_Click);
            // 
            // btNumerosTactiles
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(btIntro);
            Controls.Add(btPunt);
            Controls.Add(bt0);
            Controls.Add(bt3);
            Controls.Add(bt2);
            Controls.Add(bt1);
            Controls.Add(btCE);
            Controls.Add(bt6);
            Controls.Add(bt5);
            Controls.Add(bt4);
            Controls.Add(bt9);
            Controls.Add(bt8);
            Controls.Add(bt7);
            Controls.Add(btMenos);
            Name = "btNumerosTactiles";
            Size = new System.Drawing.Size(200, 200);
            Load += new System.EventHandler(this.btNumerosTactiles_Load);
            SizeChanged += new System.EventHandler(this.btNumerosTactiles_SizeChanged);
            Resize += new System.EventHandler(this.btNumerosTactiles_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
