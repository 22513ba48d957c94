using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Text box with style-driven borders, a red error border, a tooltip showing the full text when
    /// it overflows, touch keyboards, and single-line Enter moving focus.
    /// </summary>
    public class ewtextbox : TextBox, IValidationControl, IReadOnly, IConfigUserOption
    {
        private ewtextboxEstilosBase _oPropiedadesDeEstilos;
        private bool _lPermitirConfigUser = true;
        private string _cDescripcionError = "";
        private ewToolTip _oToolTip;
        private bool _lEditMode;
        public bool _Tactil;
        //Indica si el Componente en el diseñador ha cambiado el valor su propiedad 
        #region Propiedades publicas
        public bool _Changed;
        /// <summary>
        /// One-shot flag: the next Validating is cancelled and the flag is then reset.
        /// </summary>
        public bool _CancelValidating;
        /// <summary>
        /// Devuelve o establece si la opción es opcional para el usuario o no, es decir, si puede ser eliminada por el propio usuario
        /// </summary>
        #endregion
        public bool _EsOpcionalConfigUser { get; set; }

        /// <summary>
        /// Indica si el usuario permite modificar la configuración de la opción actual
        /// </summary>
        public bool _UsuarioPermiteConfigUser { get; set; }

        /// <summary>
        /// Devuelve o Establece la descripción de la opción que se mostrará en el panel de edición del usuario
        /// </summary>
        public string _DescripcionOpcional { get; set; }
        public bool _PermitirConfigUser { get => _lPermitirConfigUser; set => _lPermitirConfigUser = value; }
        public string _DescripcionError { get => _cDescripcionError; set => _cDescripcionError = value; }
        public bool _EditMode { get => _lEditMode; set => _lEditMode = value; }
        public event EventHandler OnConfigUserValueChanged;

        public object _GetValueUserOption()
        {
            return Text;
        }

        public void _SetValueUserOption(object toValor)
        {
            // Only string values are applied. Other types are ignored.
            if (toValor is string)
            {
                Text = Convert.ToString(toValor);
                this.__SetBindingPropertyValue(Text);

            }
        }

        #region Propiedades_IValidationControl
        public bool _ErrorValidation { get; set; }
        #endregion

        #region Propiedades_Del_Usuario
        private string _cValorInicial;
        private string _cTooltiTextBox = "";


        /// <summary>
        /// Devuelve o Establece el texto del tooltip que aparece al pasar el mouse por encima
        /// </summary>
        public string _Tooltip
        {
            get { return _cTooltiTextBox; }
            set
            {
                // The tooltip is created on first use.
                if (_oToolTip is null)
                {
                    _oToolTip = new ewToolTip();
                }
                _cTooltiTextBox = value;
                _oToolTip.SetToolTip(this, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Apariencia")]
        [DisplayName("Propiedades del estilo")]//Por defecto se le daria como nombre el mismo que el de la variable, ademÃ©s si el nombre lo queremos poner tal cual (con mayusculas y minusculas), debemos ponerlo entre comillas y entonces no le aplicarian el clientcase = lowercase
        public ewtextboxEstilosBase _PropiedadesDeEstilos
        {
            get { return _oPropiedadesDeEstilos; }
            set { _oPropiedadesDeEstilos = value; }
        }
        /// <summary>
        /// Propiedad que facilita que en tactil asigne el KeyPres necesario al abrir el teclado en tactil
        /// </summary>
        private bool _bTactil_Teclat_Numeric = false;
        public bool _Tactil_Teclat_Numeric
        {
            get { return _bTactil_Teclat_Numeric; }
            set { _bTactil_Teclat_Numeric = value; }
        }
        private bool _bCanChangeStyle = false;
        public bool _CanChangeStyle
        {
            get { return _bCanChangeStyle; }
            set { _bCanChangeStyle = value; }
        }
        private bool _bSoloNumeros = false;
        /// <summary>
        /// Establecer si el textbox solo va a recibir numeros
        /// </summary>
        public bool _SoloNumeros
        {
            get { return _bSoloNumeros; }
            set { _bSoloNumeros = value; }
        }
        public char _PasswordChar
        {
            get { return PasswordChar; }
            set { PasswordChar = value; }
        }
        private bool _bNoMostrarTecladoTactil = false;
        /// <summary>
        /// Propiedad que permite que en tactil se le pueda indicar que no muestre en keyboard
        /// </summary>
        public bool _NoMostrarTecladoTactil
        {
            get { return _bNoMostrarTecladoTactil; }
            set { _bNoMostrarTecladoTactil = value; }
        }
        #endregion


        //### Funcion para convertir los bordes en color error
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern IntPtr GetWindowDC(IntPtr hwnd);
        //### Funcion para convertir los bordes en color error
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        const int WM_NCPAINT = 0x85;

        #region Constructors

        public ewtextbox()
        {
            // The style object must exist before OnCreateControl and OnReadOnlyChanged, which both
            // apply it.
            _oPropiedadesDeEstilos = new ewtextboxEstilosBase(this, "", "brinoria.objetos.ewtextbox");
            if (!DesignMode)
            {
                this.Click += ewtextbox_Click;
                this.Enter += ewtextbox_Enter;
                this.TextChanged += ewtextbox_TextChanged;
                this.Leave += ewtextbox_Leave;
                this.Validating += ewtextbox_Validating;
                this.MouseEnter += ewtextbox_MouseEnter;
            }
        }

        #endregion

        #region Funciones_Personalizadas

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            _oPropiedadesDeEstilos._AplicarEstilo(null);

        }

        /// <summary>
        /// Método encargado de personalizar los bordes del textbox en caso de no disponer de ellos
        /// </summary>
        /// <param name="_Message"></param>
        protected override void WndProc(ref Message _Message)
        {
            base.WndProc(ref _Message);
            // Painted after the base non-client paint so the custom border stays on top. Only the
            // first matching case draws: edit mode, then error, then focus, then the plain border.
            if (_Message.Msg == WM_NCPAINT)//### BORDE
            {
                if (_EditMode)
                {
                    // The line offset is 1 when the box sits within 4 px of its parent's top or
                    // left edge, otherwise 6.
                    int foot = Top < 4 || Left < 4 ? 1 : 6;
                    this.__DrawBottomLine(true, 0, foot, 0);
                }
                else if (_oPropiedadesDeEstilos._AplicaEstiloBordesError && _ErrorValidation)
                {
                    BorderPaint(_oPropiedadesDeEstilos._ColorBorderError, 3);
                }
                else if (_oPropiedadesDeEstilos._AplicaEstiloBordesFoco && Focused)
                {
                    BorderPaint(_oPropiedadesDeEstilos._ColorBorderFocus, 3);
                }

                else if (_oPropiedadesDeEstilos._AplicaEstiloBordes)
                {
                    BorderPaint(_oPropiedadesDeEstilos._ColorBorder, 1);
                }

            }
        }

        /// <summary>
        /// Black means no custom border, so nothing is drawn. Drawing goes to the window DC, which
        /// covers the non-client area, and the DC is released after the Graphics is disposed.
        /// </summary>
        private void BorderPaint(Color toColor, int tnPenWidth = 3)
        {
            if (toColor != Color.Black)
            {
                IntPtr hdc = GetWindowDC(this.Handle);
                using (Graphics g = Graphics.FromHdc(hdc))
                {
                    Pen mypen = new Pen(toColor, tnPenWidth);
                    // Width-1 and Height-1 keep the right and bottom edges inside the window.
                    g.DrawRectangle(mypen, 0, 0, Width - 1, Height - 1);
                    mypen.Dispose();
                }
                ReleaseDC(this.Handle, hdc);
            }
        }

        private void ewtextbox_Validating(object sender, CancelEventArgs e)
        {
            if (_CancelValidating)
            {
                e.Cancel = true;
                _CancelValidating = false;
            }
        }

        /// <summary>
        /// Leaving sets a new baseline, so _Changed only reflects edits made during the next visit.
        /// </summary>
        private void ewtextbox_Leave(object sender, EventArgs e)
        {
            _cValorInicial = this.Text;
            _Changed = false;
        }

        /// <summary>
        /// On a read-only, enabled box, the tooltip shows the whole text only when its trimmed
        /// width is larger than the box. Every other case clears the tooltip.
        /// </summary>
        private void ewtextbox_MouseEnter(object sender, EventArgs e)
        {
            if (this.ReadOnly && this.Enabled)
            {
                _Tooltip = "";
                if (!(string.IsNullOrWhiteSpace(this.Text)))
                {
                    if (TextRenderer.MeasureText(Text.Trim(), Font).Width > Width)
                    {
                        this._Tooltip = this.Text;
                    }
                }
            }
            else
            {
                _Tooltip = "";
            }
        }

        /// <summary>
        /// _Changed compares against the text held on entering the box, so typing the original
        /// value back clears it. The config event fires on every change, including programmatic
        /// ones.
        /// </summary>
        private void ewtextbox_TextChanged(object sender, EventArgs e)
        {
            if ((_cValorInicial is null && Text is object) || (_cValorInicial is object && Text is null))
            { _Changed = true; }
            else if (_cValorInicial != Text)
            {
                _Changed = true;
            }
            else
            {
                _Changed = false;
            }

            OnConfigUserValueChanged?.Invoke(this, new EventArgs());
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            base.OnReadOnlyChanged(e);
            _PropiedadesDeEstilos._AplicarEstilo(null);
        }

        private void ewtextbox_Enter(object sender, EventArgs e)
        {
            _cValorInicial = Text;
        }

        /// <summary>
        /// The touch keyboard opens only on touch forms, for an editable and enabled box, outside
        /// profile editing, and when it has not been suppressed.
        /// </summary>
        public void ewtextbox_Click(object sender, EventArgs e)
        {
            FormBase frmparent = FindForm() as FormBase;
            if (frmparent != null && frmparent._TipoFormulario == _TiposFormulario.Tactil
                && !ReadOnly && Enabled && !brinoria.@global.EW_GLOBAL._EdicionPerfiles && !_NoMostrarTecladoTactil)
            {
                if (!_bTactil_Teclat_Numeric)
                {
                    var letrasIntro = new Tactil_LetrasIntro();
                    letrasIntro._PasswordChar = _PasswordChar;
                    letrasIntro._Texto = Text;
                    letrasIntro._Multiline = Multiline;
                    letrasIntro._ShowDialog();
                    if (letrasIntro.DialogResult == DialogResult.OK)
                    {
                        Text = letrasIntro._Texto;
                        _sendEnter(frmparent);
                    }
                }
                else
                {
                    var numericIntro = new Tactil_NumericIntro();
                    // The numeric keypad works with whole numbers. Existing text is only passed on
                    // when it parses as a decimal.
                    numericIntro._Decimals = 0;
                    if (!string.IsNullOrWhiteSpace(Text) && decimal.TryParse(Text, out decimal nNumero))
                    {
                        numericIntro._Numero = nNumero;
                    }
                    numericIntro._ShowDialog();
                    if (numericIntro.DialogResult == DialogResult.OK)
                    {
                        Text = numericIntro._Numero.ToString();
                        _sendEnter(frmparent);
                    }
                }

                // Focus goes back to the form once the dialog has closed.
                frmparent.Focus();
            }
        }

        /// <summary>
        /// Método encargado de mover el foco despues de presionar la tecla enter
        /// </summary>
        /// <param name="frmParent"></param>
        private void _sendEnter(FormBase frmParent)
        {
            // Multiline boxes get TAB because Enter would insert a new line. Single-line boxes get
            // Enter while the form's AcceptButton is cleared, so the key moves focus instead of
            // clicking that button; the button is restored once the key has been processed.
            string keyToSend = "{ENTER}";
            IButtonControl oAcceptButton = null;
            if (this.Multiline)
            {
                keyToSend = "{TAB}";
            }
            else if (frmParent.AcceptButton != null)
            {
                oAcceptButton = frmParent.AcceptButton;
                frmParent.AcceptButton = null;
            }
            SendKeys.Send(keyToSend);
            if (oAcceptButton != null)
            {
                SendKeys.Flush();
                frmParent.AcceptButton = oAcceptButton;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // In single-line boxes Enter is swallowed and turned into TAB, moving to the next
            // control.
            if (!Multiline && e.KeyChar == '\r')
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
            else
            {
                // Only digits and control keys such as Backspace pass. Signs and decimal
                // separators are rejected.
                if (_bSoloNumeros)
                {
                    if (char.IsDigit(e.KeyChar))
                    {
                        e.Handled = false;
                    }
                    else if (char.IsControl(e.KeyChar))
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
                // Overwrite when full: with no selection and the text at MaxLength, the typed key
                // replaces the character at the caret. For example, MaxLength 3, "ABC", caret at
                // 1, typing X gives "AXC" with the caret at 2.
                if (!e.Handled && SelectionLength == 0 && TextLength == MaxLength && !(char.IsControl(e.KeyChar)) && !ReadOnly && Enabled)
                {
                    if (!string.IsNullOrWhiteSpace(Text))
                    {
                        if (SelectionStart < TextLength)
                        {
                            int iSelectionStart = SelectionStart;
                            StringBuilder newText = new StringBuilder(Text);
                            newText[SelectionStart] = e.KeyChar;
                            Text = newText.ToString();
                            SelectionStart = iSelectionStart + 1;
                        }
                    }
                    else
                    {
                        Text = "";
                        SelectionStart = 0;
                    }
                }
            }
            base.OnKeyPress(e);
        }

        #endregion
        #region IReadOnly
        /// <summary>
        /// Explicit IReadOnly member that maps onto TextBox.ReadOnly.
        /// </summary>
        bool IReadOnly.ReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }
        #endregion IReadOnly
    }
}
