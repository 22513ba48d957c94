/*
 * Shows a bank account as one read-only formatted line with a button that opens the frmIBAN
 * dialog. A base control and four variants differ in where the account comes from: a customer, a
 * supplier, a company bank or an accounting account. All of them keep the account parts (tipocta,
 * iban, cuentaiban, swift) in the shared _dicBanco dictionary. _GetCuenta picks or reloads that
 * dictionary, _Obtener_Cuenta_Formateada turns it into the display string in _cCuenta, and
 * _Refresh copies _cCuenta, optionally masked, into the text box. Setters follow that order, and
 * each subclass click prepares the dictionary and shows the dialog before the base click rebuilds
 * the text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Text.RegularExpressions;

using brinoria.txtbox;
using brinoria.objetos;
using brinoria.cliente;
using brinoria.cliente.Forms;
using brinoria.formul.Forms;
using System.Collections.Generic;
using brinoria.functions;
using brinoria.db;
using brinoria.contabilidad.Forms;
using brinoria.docscompra;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Holds the shared state, formatting and layout. Subclasses override _GetCuenta to load
    /// _dicBanco from their own source object and btIban_Click to open the dialog.
    /// </summary>
    public class txtCuentaBancaria_Base : UserControl
    {
        public delegate void Delegar_btIban_After(object sender);
        /// <summary>
        /// Raised at the end of every base btIban_Click, after any rebuild of the displayed text.
        /// </summary>
        public event Delegar_btIban_After _btIban_Click_After;

        #region Variables protegidas
        /// <summary>
        /// Code of the selected bank entry. Subclasses use it to choose which of their owner's
        /// banks to load, and null or empty makes them load the default one.
        /// </summary>
        protected string _cBanco;
        protected string _cNom_Banco;
        protected string _cCuenta;
        protected string _cTipoCta;
        protected string _cIban;
        protected string _cCuentaIban;
        protected string _cSwift;
        /// <summary>
        /// True while _Definir_Estilo_Visual is changing sizes, so the Resize handler does not call
        /// it again.
        /// </summary>
        protected bool _lRedimensionInterna = false;
        /// <summary>
        /// Passed to frmIBAN and checked by the base click to decide whether the text is rebuilt.
        /// </summary>
        protected bool _lPermitirEdicion = false;
        /// <summary>
        /// Set around _GetCuenta in the property setters so the formatter skips writing values back
        /// to the data bindings.
        /// </summary>
        private bool _lAsignandoPropiedad = false;
        /// <summary>
        /// Account parts keyed 'tipocta', 'iban', 'cuentaiban' and 'swift', plus 'codigo' and
        /// 'banco' when loaded from an owner. It starts empty, which gives empty display text, and
        /// subclasses may replace it or leave it null.
        /// </summary>
        protected Dictionary<string, object> _dicBanco = new Dictionary<string, object>();
        #endregion
        #region Controles
        private IContainer components = null;
        private brinoria.objetos.ewtextbox txtCuenta;
        private brinoria.objetos.ewbutton btIban;
        #endregion
        #region Propiedades
        /// <summary>
        /// In the base class _GetCuenta ignores _cBanco, so this only re-renders. In subclasses
        /// with an owner object, the new code selects which bank dictionary is loaded.
        /// </summary>
        public string _Banco
        {
            set
            {
                _cBanco = value;
                _cCuenta = _GetCuenta();
                _Refresh();
            }
            get
            {
                return _cBanco;
            }
        }

        public string _Nom_Banco
        {
            set { _cNom_Banco = value; }
            get { return _cNom_Banco; }
        }

        public string _Cuenta
        {
            set
            {
                _cCuenta = value;
                _Refresh();
            }
            get
            {
                return _cCuenta;
            }
        }

        /// <summary>
        /// With a null _dicBanco only the field changes and the display stays as it is. Otherwise
        /// the value goes into the dictionary and the text is rebuilt. A subclass with an owner
        /// object reloads _dicBanco from that owner in _GetCuenta, so the rebuilt text reflects the
        /// owner's data.
        /// </summary>
        public string _TipoCta
        {
            set
            {
                _cTipoCta = value;
                if (_dicBanco != null)
                {
                    if (!_dicBanco.ContainsKey("tipocta"))
                    {
                        _dicBanco.Add("tipocta", _cTipoCta);
                    }
                    else
                    {
                        _dicBanco["tipocta"] = _cTipoCta;
                    }

                    // Keeps the rebuild from calling WriteValue on the bindings while this
                    // property is itself being set. The finally block clears the flag even if
                    // _GetCuenta throws.
                    _lAsignandoPropiedad = true;
                    try
                    {
                        _cCuenta = _GetCuenta();
                    }
                    finally
                    {
                        _lAsignandoPropiedad = false;
                    }
                    _Refresh();
                }
            }
            get
            {
                return _cTipoCta;
            }
        }

        /// <summary>
        /// Same pattern as _TipoCta: store the value, mirror it into the dictionary, then rebuild
        /// and redraw only when a dictionary exists.
        /// </summary>
        public string _Iban
        {
            set
            {
                _cIban = value;
                if (_dicBanco != null)
                {
                    if (!_dicBanco.ContainsKey("iban"))
                    {
                        _dicBanco.Add("iban", _cIban);
                    }
                    else
                    {
                        _dicBanco["iban"] = _cIban;
                    }

                    _lAsignandoPropiedad = true;
                    try
                    {
                        _cCuenta = _GetCuenta();
                    }
                    finally
                    {
                        _lAsignandoPropiedad = false;
                    }
                    _Refresh();
                }
            }
            // Values shorter than four characters after trimming read as empty. A longer value is
            // returned with its padding intact.
            get
            {
                if (!String.IsNullOrWhiteSpace(_cIban))
                    if (_cIban.Trim().Length >= 4)
                        return _cIban;
                    else
                        return string.Empty;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same pattern as _TipoCta, for the account part that the formatter slices into groups.
        /// </summary>
        public string _CuentaIban
        {
            set
            {
                _cCuentaIban = value;
                if (_dicBanco != null)
                {
                    if (!_dicBanco.ContainsKey("cuentaiban"))
                    {
                        _dicBanco.Add("cuentaiban", _cCuentaIban);
                    }
                    else
                    {
                        _dicBanco["cuentaiban"] = _cCuentaIban;
                    }

                    _lAsignandoPropiedad = true;
                    try
                    {
                        _cCuenta = _GetCuenta();
                    }
                    finally
                    {
                        _lAsignandoPropiedad = false;
                    }
                    _Refresh();
                }
            }
            get
            {
                return _cCuentaIban;
            }
        }

        /// <summary>
        /// Stored in the dictionary only, with no rebuild or redraw, because the swift code is not
        /// part of the displayed text.
        /// </summary>
        public string _Swift
        {
            set
            {
                _cSwift = value;
                if (_dicBanco != null)
                {
                    if (!_dicBanco.ContainsKey("swift"))
                    {
                        _dicBanco.Add("swift", _cSwift);
                    }
                    else
                    {
                        _dicBanco["swift"] = _cSwift;
                    }
                }
            }
            get
            {
                return _cSwift;
            }
        }

        /// <summary>
        /// Read when the dialog opens and when the base click decides whether to rebuild the text.
        /// </summary>
        public bool _PermitirEdicion
        {
            set
            {
                _lPermitirEdicion = value;
            }
            get
            {
                return _lPermitirEdicion;
            }
        }

        private Font _oFont = new Font("Segoe UI", 9.5f);
        /// <summary>
        /// A null value is ignored. Any other font is applied to the text box and the layout is
        /// recomputed, since the text box height follows the font.
        /// </summary>
        public Font _Font
        {
            set
            {
                if (value != null)
                    if (value != null)
                    {
                        _oFont = value;
                        _Definir_Estilo_Visual();
                    }
            }
            get { return _oFont; }
        }

        private int _nLen = 36;
        /// <summary>
        /// Applied as the text box MaxLength only when _Definir_Estilo_Visual runs (on resize or
        /// font change), not when this is set.
        /// </summary>
        [DefaultValue(36)]
        public int _Len
        {
            set { _nLen = value; }
            get { return _nLen; }
        }

        private bool _lOfuscarCuenta = false;
        /// <summary>
        /// Setting true redraws at once with the masked text. Setting false does not redraw, so the
        /// plain text appears on the next _Refresh.
        /// </summary>
        public bool _OfuscarCuenta
        {
            get { return _lOfuscarCuenta; }
            set
            {
                _lOfuscarCuenta = value;
                if (value)
                {
                    _Refresh();
                }
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Calls the virtual _GetCuenta. At this point a subclass's owner field is still null and
        /// _dicBanco is an empty dictionary, so _cCuenta starts as an empty string.
        /// </summary>
        public txtCuentaBancaria_Base()
        {
            InitializeComponent();

            _cCuenta = _GetCuenta();
        }
        #endregion

        #region Métodos Públicos
        /// <summary>
        /// Loads an account from separate parts without the subclass lookup in _GetCuenta. Each
        /// argument must be non-null. Each is trimmed and padded to a fixed width (iban 4,
        /// cuentaiban 50, swift 11, tipocta 4), then stored in both the field and the dictionary,
        /// overwriting existing keys and adding missing ones.
        /// </summary>
        public void _Cargar_Nueva_Cuenta(string tcIban, string tcCuentaIban, string tcSwift = "", string tcTipoCta = "IBAN")
        {
            tcIban = tcIban.Trim().PadRight(4);
            tcCuentaIban = tcCuentaIban.Trim().PadRight(50);
            tcSwift = tcSwift.Trim().PadRight(11);
            tcTipoCta = tcTipoCta.Trim().PadRight(4);
            _cTipoCta = tcTipoCta;
            if (!_dicBanco.ContainsKey("tipocta"))
            {
                _dicBanco.Add("tipocta", _cTipoCta);
            }
            else
            {
                _dicBanco["tipocta"] = _cTipoCta;
            }
            _cIban = tcIban;
            if (!_dicBanco.ContainsKey("iban"))
            {
                _dicBanco.Add("iban", _cIban);
            }
            else
            {
                _dicBanco["iban"] = _cIban;
            }
            _cCuentaIban = tcCuentaIban;
            if (!_dicBanco.ContainsKey("cuentaiban"))
            {
                _dicBanco.Add("cuentaiban", _cCuentaIban);
            }
            else
            {
                _dicBanco["cuentaiban"] = _cCuentaIban;
            }
            _cSwift = tcSwift;
            if (!_dicBanco.ContainsKey("swift"))
            {
                _dicBanco.Add("swift", _cSwift);
            }
            else
            {
                _dicBanco["swift"] = _cSwift;
            }
            // Calls the formatter directly so a subclass does not reload _dicBanco from its owner
            // and discard the values just stored. The flag is not raised here, so the formatter
            // also writes them to any bindings.
            _cCuenta = _Obtener_Cuenta_Formateada();
            _Refresh();
        }

        /// <summary>
        /// Copies _cCuenta into the read-only text box, masked when _OfuscarCuenta is on, and then
        /// repaints the control.
        /// </summary>
        public virtual void _Refresh()
        {
            if (!_OfuscarCuenta)
            {
                txtCuenta.Text = _cCuenta;
            }
            else
            {
                string firstHalf = "";
                if (!String.IsNullOrWhiteSpace(_cCuenta))
                {
                    firstHalf = _cCuenta.Trim(); // Trim trailing spaces.
                    // The split point comes from the trimmed length, but both halves are cut from
                    // the untrimmed string. For 'ES12 3456' the length is 9 and halfLen is 4,
                    // giving 'ES12' + ' ' + ' ****', shown as 'ES12  ****'. Trailing padding stays
                    // as spaces.
                    int halfLen = firstHalf.Length / 2;
                    // Derive first half from the account number.
                    firstHalf = _cCuenta.Substring(0, halfLen)
                        + " "
                        // Replace all characters other than spaces and hyphens in the second half with '*' characters.
                        + Regex.Replace(_cCuenta.Substring(halfLen), @"[^ -]", "*",
                                        RegexOptions.Singleline);
                }
                txtCuenta.Text = firstHalf;
            }
            Refresh();
        }
        #endregion
        #region Métodos Protegidos
        /// <summary>
        /// The base version only formats what _dicBanco already holds, and returns an empty string
        /// when _dicBanco is null.
        /// </summary>
        protected virtual string _GetCuenta()
        {
            string lcIndicador = string.Empty;

            if (_dicBanco != null)
            {
                lcIndicador = _Obtener_Cuenta_Formateada();
            }

            return lcIndicador;
        }

        /// <summary>
        /// Builds the display text from _dicBanco and copies the normalized parts back into
        /// _cTipoCta, _cIban, _cCuentaIban and _cSwift. A null or empty dictionary yields an empty
        /// string. Keys that are missing or null keep the local defaults below.
        /// </summary>
        protected string _Obtener_Cuenta_Formateada()
        {
            #region Variables
            // Defaults for missing keys: the IBAN layout, four blank prefix characters and fifty
            // blank account characters, which are long enough for every Substring call below.
            string _tipocta = "IBAN";
            string _iban = new string(' ', 4);
            string _cuentaiban = new string(' ', 50);
            string _swift = "";
            string _cuenta = "";
            #endregion

            if (_dicBanco != null && _dicBanco.Count > 0)
            {
                if (_dicBanco.ContainsKey("tipocta") && _dicBanco["tipocta"] != null)
                {
                    // Upper-cased so a stored 'iban' or ' IBAN ' still selects the IBAN layout
                    // below.
                    _tipocta = _dicBanco["tipocta"].ToString().Trim().ToUpper();
                    _cTipoCta = _tipocta;
                }

                if (_dicBanco.ContainsKey("iban") && _dicBanco["iban"] != null)
                {
                    // PadRight only pads and never truncates, so a longer stored prefix is kept
                    // whole.
                    _iban = _dicBanco["iban"].ToString().Trim().PadRight(4);
                    _cIban = _iban;
                }

                if (_dicBanco.ContainsKey("cuentaiban") && _dicBanco["cuentaiban"] != null)
                {
                    // Padded to 36 so that both layouts can cut their fixed slices from a short or
                    // blank value.
                    _cuentaiban = _dicBanco["cuentaiban"].ToString().Trim().PadRight(36);
                    _cCuentaIban = _cuentaiban;
                }

                if (_dicBanco.ContainsKey("swift") && _dicBanco["swift"] != null)
                {
                    _swift = _dicBanco["swift"].ToString().Trim();
                    _cSwift = _swift;
                }


                // Unless called from a bound property setter, pushes the normalized values back to
                // the bound data source before building the display text.
                if (!_lAsignandoPropiedad && this.DataBindings.Count > 0 && this.DataBindings["_TipoCta"] != null)
                {
                    this.DataBindings["_TipoCta"].WriteValue();
                }

                if (!_lAsignandoPropiedad && this.DataBindings.Count > 0 && this.DataBindings["_Iban"] != null)
                {
                    this.DataBindings["_Iban"].WriteValue();
                }

                if (!_lAsignandoPropiedad && this.DataBindings.Count > 0 && this.DataBindings["_CuentaIban"] != null)
                {
                    this.DataBindings["_CuentaIban"].WriteValue();
                }

                if (!_lAsignandoPropiedad && this.DataBindings.Count > 0 && this.DataBindings["_Swift"] != null)
                {
                    this.DataBindings["_Swift"].WriteValue();
                }

                // IBAN layout: the prefix, then seven groups of four, then the rest from position
                // 28. For cuentaiban '12345678901234567890', padded to 36, the groups are '1234
                // 5678 9012 3456 7890', followed by blank groups and trailing spaces.
                if (_tipocta == "IBAN")
                {
                    _cuenta = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
                                            _iban,
                                            _cuentaiban.Substring(0, 4),
                                            _cuentaiban.Substring(4, 4),
                                            _cuentaiban.Substring(8, 4),
                                            _cuentaiban.Substring(12, 4),
                                            _cuentaiban.Substring(16, 4),
                                            _cuentaiban.Substring(20, 4),
                                            _cuentaiban.Substring(24, 4),
                                            _cuentaiban.Substring(28));
                }
                else
                {
                    // Any other tipocta uses groups of 4, 4, 2 and 10 from the first 20
                    // characters. The same value gives '1234 5678 90 1234567890', and characters
                    // past 20 are not shown.
                    _cuenta = string.Format("{0} {1} {2} {3}",
                                            _cuentaiban.Substring(0, 4),
                                            _cuentaiban.Substring(4, 4),
                                            _cuentaiban.Substring(8, 2),
                                            _cuentaiban.Substring(10, 10));
                }
            }

            return _cuenta;
        }

        /// <summary>
        /// When editing is allowed, the text is rebuilt from _dicBanco so that changes a subclass's
        /// dialog made to it appear. The After event is raised in every case, after that rebuild.
        /// </summary>
        protected virtual void btIban_Click(object sender, EventArgs e)
        {
            if (_lPermitirEdicion)
            {
                _cCuenta = _Obtener_Cuenta_Formateada();
                _Refresh();
            }

            if (_btIban_Click_After != null)
            {
                _btIban_Click_After(this);
            }
        }
        #endregion

        #region Private Methods


        private void txtCuentaBancaria_Resize(object sender, EventArgs e)
        {
            // Ignores the Resize raised by the control's own height change in
            // _Definir_Estilo_Visual.
            if (!_lRedimensionInterna)
            {
                _Definir_Estilo_Visual();
            }
        }
        /// <summary>
        /// Places the text box and the button side by side to fill the control. With a width of 286
        /// and a text box height of 22, the button is 23 high and max(23, 24) = 24 wide, and the
        /// text box is 261 wide. The button starts at 262 with the text box at 0, and the control
        /// height becomes 25.
        /// </summary>
        private void _Definir_Estilo_Visual()
        {
            // Setting this.Height below raises Resize, and this flag stops the handler from
            // calling back in.
            _lRedimensionInterna = true;

            btIban.Height = this.txtCuenta.Height + 1;
            btIban.Width = Math.Max(btIban.Height, 24);

            txtCuenta.Font = _oFont;
            txtCuenta.MaxLength = _Len;
            txtCuenta.Width = this.Width - btIban.Width - 1;

            // Ubicamos el botón a la par que el campo del indicador.
            btIban.Left = txtCuenta.Left + txtCuenta.Width + 1;

            this.Height = txtCuenta.Height + 3;

            _lRedimensionInterna = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtCuenta = new brinoria.objetos.ewtextbox();
            this.btIban = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            this.txtCuenta._CanChangeStyle = false;
            this.txtCuenta._NoMostrarTecladoTactil = false;
            this.txtCuenta._PasswordChar = '\0';
            this.txtCuenta._SoloNumeros = false;
            this.txtCuenta._Tactil_Teclat_Numeric = false;
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(0, 0);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.ReadOnly = true;
            this.txtCuenta.Size = new System.Drawing.Size(256, 22);
            this.txtCuenta.TabIndex = 0;
            this.btIban._Tooltip = "Información adicional IBAN";
            this.btIban.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btIban.Location = new System.Drawing.Point(258, 0);
            this.btIban.Name = "btIban";
            this.btIban.Size = new System.Drawing.Size(24, 24);
            this.btIban.TabIndex = 2;
            this.btIban.Text = "...";
            this.btIban.UseVisualStyleBackColor = true;
            this.btIban.Click += new System.EventHandler(this.btIban_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btIban);
            this.Controls.Add(this.txtCuenta);
            this.Name = "txtCuentaBancaria_Base";
            this.Size = new System.Drawing.Size(286, 24);
            this.Resize += new System.EventHandler(this.txtCuentaBancaria_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    
    /// <summary>
    /// Customer variant. It loads the account from a Cliente's bank list, and before opening the
    /// dialog it fills in a country prefix or checks the IBAN mandate status.
    /// </summary>
    public class txtCuentaBancaria : txtCuentaBancaria_Base
    {
        #region variables privadas
        private brinoria.cliente.Cliente _oCliente = null;
        #endregion

        public txtCuentaBancaria()
        {

        }

        #region propiedades
        /// <summary>
        /// Clears _cBanco first so that the new customer's default bank is loaded, not a code left
        /// from the previous one.
        /// </summary>
        public brinoria.cliente.Cliente _Cliente
        {
            get { return _oCliente; }
            set
            {
                _cBanco = null;
                _oCliente = value;
                _cCuenta = _GetCuenta();
                _Refresh();
            }
        }
        #endregion

        #region métodos privados
        /// <summary>
        /// With a customer, _dicBanco is replaced by the bank matching _cBanco, or by the default
        /// bank when _cBanco is empty. Text is produced only when a dictionary comes back and the
        /// customer has a non-blank code. In that case the dictionary's 'codigo' and 'banco'
        /// entries become _cBanco and _Nom_Banco, so later refreshes keep the same bank. Without a
        /// customer, whatever _dicBanco holds is formatted.
        /// </summary>
        protected override string _GetCuenta()
        {
            string _indicador = string.Empty;

            if (_oCliente != null)
            {
                if (!string.IsNullOrEmpty(_cBanco))
                {
                    _dicBanco = _oCliente._Banco(_cBanco);
                }
                else
                {
                    _dicBanco = _oCliente._Banco_Predeterminado();
                }

                if (_dicBanco != null && !string.IsNullOrWhiteSpace(_oCliente._Codigo))
                {
                    _indicador = _Obtener_Cuenta_Formateada();
                    _cBanco = _dicBanco["codigo"].ToString();
                    _cNom_Banco = _dicBanco["banco"].ToString();
                }

            }
            else if (_dicBanco != null)
            {
                _indicador = _Obtener_Cuenta_Formateada();
            }

            return _indicador;
        }

        /// <summary>
        /// Prepares _dicBanco, shows frmIBAN modally, and then lets the base class rebuild the text
        /// and raise the After event.
        /// </summary>
        protected override void btIban_Click(object sender, EventArgs e)
        {
            Boolean lbIbanMandatoProcesado = false;
            Boolean lbIbanMandato = false;

            if (_oCliente == null)
            {
                // With no customer, missing keys are filled with blank fixed-width defaults.
                resetCamposIban();
            }
            else
            {
                // If the customer returned no bank, a fresh dictionary is created with the four
                // keys, which are then set to blank defaults.
                if (_dicBanco == null)
                {
                    _dicBanco = new Dictionary<string, object>();
                    _dicBanco.Add("tipocta", null);
                    _dicBanco.Add("iban", null);
                    _dicBanco.Add("cuentaiban", null);
                    _dicBanco.Add("swift", null);
                    resetCamposIban();
                }

                // A missing or too-short prefix gets a country code. It comes from the customer's
                // _Pais or else the company's wc_emppais setting, looked up through Paises, and
                // blank letters fall back to 'ES'. The stored value is the two letters plus four
                // spaces, because new string(' ', 2).PadRight(4) is four spaces: for example 'FR
                // '.
                if (String.IsNullOrWhiteSpace(Convert.ToString(_dicBanco["iban"])) ||
                    Convert.ToString(_dicBanco["iban"]).Trim().Length < 4)
                {
                    String wc_pais = "";
                    String empresa_pais = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_emppais"));

                    wc_pais = _Cliente._Pais;

                    wc_pais = String.IsNullOrWhiteSpace(wc_pais) ? empresa_pais : wc_pais;


                    Paises loPaises = new Paises(wc_pais);
                    string letra_pais = loPaises._Letra.Trim().PadRight(2);

                    letra_pais = String.IsNullOrWhiteSpace(letra_pais) ? "ES" : letra_pais;
                    _dicBanco["iban"] = letra_pais + new string(' ', 2).PadRight(4);

                }
                else
                {

                    // When a prefix is present, the mandate status is requested only if the
                    // control sits on a frmClientes or frmCuentasContables form. The value checked
                    // is the prefix followed by the account part.
                    Form formNuevo = this.FindForm();

                    if (formNuevo != null)
                    {
                        if (formNuevo is frmClientes || formNuevo is frmCuentasContables)
                        {
                            lbIbanMandatoProcesado = _oCliente._IbanMandatoProcesado(Convert.ToString(_dicBanco["iban"]) + Convert.ToString(_dicBanco["cuentaiban"]), ref lbIbanMandato);
                        }

                    }
                }
            }

            // _dicBanco is passed by ref, so the dialog may edit its entries or replace the
            // dictionary the control holds.
            frmIBAN oFrmIban = new frmIBAN(ref _dicBanco, _lPermitirEdicion);

            // Both flags stay false unless the mandate check above ran and reported them.
            if (lbIbanMandatoProcesado)
            {
                oFrmIban._IbanMandadoProcesado = true;
            }

            if (lbIbanMandato)
            {
                oFrmIban._IbanMandato = true;
            }

            oFrmIban._ShowDialog();
            // Runs after the modal dialog closes, so the rebuild sees the edited values.
            base.btIban_Click(sender, e);
        }

        /// <summary>
        /// Fills only keys that are missing or null, with 'IBAN' and 4, 50 and 11 spaces, and keeps
        /// existing values. _dicBanco must not be null when this runs.
        /// </summary>
        private void resetCamposIban()
        {
            if (!_dicBanco.ContainsKey("tipocta") || _dicBanco["tipocta"] == null)
            {
                _dicBanco["tipocta"] = "IBAN";
            }

            if (!_dicBanco.ContainsKey("iban") || _dicBanco["iban"] == null)
            {
                _dicBanco["iban"] = new string(' ', 4);
            }

            if (!_dicBanco.ContainsKey("cuentaiban") || _dicBanco["cuentaiban"] == null)
            {
                _dicBanco["cuentaiban"] = new string(' ', 50);
            }

            if (!_dicBanco.ContainsKey("swift") || _dicBanco["swift"] == null)
            {
                _dicBanco["swift"] = new string(' ', 11);
            }
        }
        #endregion
    }

    /// <summary>
    /// Supplier variant with the same bank lookup as the customer control, done through a
    /// Proveedor. Its click has no mandate check and opens the dialog only when _dicBanco is not
    /// null, though the base click always runs.
    /// </summary>
    public class txtCuentaBancariaProveedor : txtCuentaBancaria_Base
    {
        #region variables privadas
        private brinoria.docscompra.Proveedor _oProveedor = null;
        #endregion

        public txtCuentaBancariaProveedor()
        {
        }

        #region propiedades
        public brinoria.docscompra.Proveedor _Proveedor
        {
            get { return _oProveedor; }
            set
            {
                // Cleared so that the new supplier's default bank is loaded.
                _cBanco = null;
                _oProveedor = value;
                _cCuenta = _GetCuenta();
                _Refresh();
            }
        }
        #endregion

        #region métodos privados
        /// <summary>
        /// Same selection as the customer control: the bank by _cBanco or the default. 'codigo' and
        /// 'banco' are copied back only when the supplier code is not blank.
        /// </summary>
        protected override string _GetCuenta()
        {
            string _indicador = string.Empty;

            if (_oProveedor != null)
            {
                if (!string.IsNullOrEmpty(_cBanco))
                {
                    _dicBanco = _oProveedor._Banco(_cBanco);
                }
                else
                {
                    _dicBanco = _oProveedor._Banco_Predeterminado();
                }

                if (_dicBanco != null && !string.IsNullOrWhiteSpace(_oProveedor._Codigo))
                {
                    _indicador = _Obtener_Cuenta_Formateada();
                    _cBanco = _dicBanco["codigo"].ToString();
                    _cNom_Banco = _dicBanco["banco"].ToString();
                }

            }
            else if (_dicBanco != null)
            {
                _indicador = _Obtener_Cuenta_Formateada();
            }

            return _indicador;
        }

        protected override void btIban_Click(object sender, EventArgs e)
        {

            if (_dicBanco != null)
            {
                // With no supplier, blank fixed-width defaults fill any missing keys so the dialog
                // has every field.
                if (_oProveedor == null)
                {
                    if (!_dicBanco.ContainsKey("tipocta") || _dicBanco["tipocta"] == null)
                    {
                        _dicBanco["tipocta"] = "IBAN";
                    }

                    if (!_dicBanco.ContainsKey("iban") || _dicBanco["iban"] == null)
                    {
                        _dicBanco["iban"] = new string(' ', 4);
                    }

                    if (!_dicBanco.ContainsKey("cuentaiban") || _dicBanco["cuentaiban"] == null)
                    {
                        _dicBanco["cuentaiban"] = new string(' ', 50);
                    }

                    if (!_dicBanco.ContainsKey("swift") || _dicBanco["swift"] == null)
                    {
                        _dicBanco["swift"] = new string(' ', 11);
                    }


                }
                else
                {

                    // The prefix is derived as in the customer control, from the supplier's _Pais,
                    // then the company country, then 'ES'.
                    if (String.IsNullOrWhiteSpace(Convert.ToString(_dicBanco["iban"])) ||
                        Convert.ToString(_dicBanco["iban"]).Trim().Length < 4)
                    {
                        String wc_pais = "";
                        String empresa_pais = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_emppais"));

                        wc_pais = _Proveedor._Pais;

                        wc_pais = String.IsNullOrWhiteSpace(wc_pais) ? empresa_pais : wc_pais;

                        Paises loPaises = new Paises(wc_pais);
                        string letra_pais = loPaises._Letra.Trim().PadRight(2);

                        letra_pais = String.IsNullOrWhiteSpace(letra_pais) ? "ES" : letra_pais;
                        _dicBanco["iban"] = letra_pais + new string(' ', 2).PadRight(4);

                    }
                }

                frmIBAN oFrmIban = new frmIBAN(ref _dicBanco, _lPermitirEdicion);
                oFrmIban._ShowDialog();
            }

            base.btIban_Click(sender, e);
        }
        #endregion
    }

    /// <summary>
    /// Company bank variant. The CuentaBancaria object supplies the bank dictionary, and _cBanco
    /// and _Nom_Banco are never updated from it.
    /// </summary>
    public class txtCuentaBancariaEmpresa : txtCuentaBancaria_Base
    {
        #region variables privadas
        private brinoria.contabilidad.CuentaBancaria _oBanco = null;
        #endregion

        public txtCuentaBancariaEmpresa()
        {
        }

        #region propiedades
        public brinoria.contabilidad.CuentaBancaria _BancoEmpresa
        {
            get { return _oBanco; }
            set
            {
                _cBanco = null;
                _oBanco = value;
                _cCuenta = _GetCuenta();
                _Refresh();
            }
        }
        #endregion

        #region métodos privados
        /// <summary>
        /// Always asks _Banco("") on the company bank and ignores _cBanco. Text is produced only
        /// when the bank has a non-blank code.
        /// </summary>
        protected override string _GetCuenta()
        {
            string _indicador = string.Empty;

            if (_oBanco != null)
            {
                _dicBanco = _oBanco._Banco("");

                if (_dicBanco != null && !string.IsNullOrWhiteSpace(_oBanco._Codigo))
                {
                    _indicador = _Obtener_Cuenta_Formateada();

                }

            }
            else if (_dicBanco != null)
            {
                _indicador = _Obtener_Cuenta_Formateada();
            }

            return _indicador;
        }

        protected override void btIban_Click(object sender, EventArgs e)
        {
            if (_dicBanco != null)
            {
                // With no company bank, blank fixed-width defaults fill any missing keys.
                if (_oBanco == null)
                {
                    if (!_dicBanco.ContainsKey("tipocta") || _dicBanco["tipocta"] == null)
                    {
                        _dicBanco["tipocta"] = "IBAN";
                    }

                    if (!_dicBanco.ContainsKey("iban") || _dicBanco["iban"] == null)
                    {
                        _dicBanco["iban"] = new string(' ', 4);
                    }

                    if (!_dicBanco.ContainsKey("cuentaiban") || _dicBanco["cuentaiban"] == null)
                    {
                        _dicBanco["cuentaiban"] = new string(' ', 50);
                    }

                    if (!_dicBanco.ContainsKey("swift") || _dicBanco["swift"] == null)
                    {
                        _dicBanco["swift"] = new string(' ', 11);
                    }


                }
                else
                {

                    // The prefix comes from the company bank's _Pais, then the company country
                    // setting, then 'ES'.
                    if (String.IsNullOrWhiteSpace(Convert.ToString(_dicBanco["iban"])) ||
                        Convert.ToString(_dicBanco["iban"]).Trim().Length < 4)
                    {
                        String wc_pais = "";
                        String empresa_pais = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_emppais"));

                        wc_pais = _oBanco._Pais;

                        wc_pais = String.IsNullOrWhiteSpace(wc_pais) ? empresa_pais : wc_pais;

                        Paises loPaises = new Paises(wc_pais);
                        string letra_pais = loPaises._Letra.Trim().PadRight(2);

                        letra_pais = String.IsNullOrWhiteSpace(letra_pais) ? "ES" : letra_pais;
                        _dicBanco["iban"] = letra_pais + new string(' ', 2).PadRight(4);

                    }
                }

                frmIBAN oFrmIban = new frmIBAN(ref _dicBanco, _lPermitirEdicion);
                oFrmIban._ShowDialog();
            }

            base.btIban_Click(sender, e);
        }
        #endregion
    }

    /// <summary>
    /// Accounting-account variant. Bank data is reached through the account's
    /// _DatosRelacionados._DatosBancarios.
    /// </summary>
    public class txtCuentaBancariaCuentaContable : txtCuentaBancaria_Base
    {
        #region variables privadas
        private brinoria.contabilidad.Cuenta _oCuentaContable = null;
        #endregion

        public txtCuentaBancariaCuentaContable()
        {
        }

        #region propiedades
        public brinoria.contabilidad.Cuenta _CuentaContable
        {
            get { return _oCuentaContable; }
            set
            {
                _cBanco = null;
                _oCuentaContable = value;
                _cCuenta = _GetCuenta();
                _Refresh();
            }
        }
        #endregion

        #region métodos privados
        /// <summary>
        /// The bank is selected by _cBanco or the default from the account's bank data. 'codigo'
        /// and 'banco' are copied back only when the account code is not blank.
        /// </summary>
        protected override string _GetCuenta()
        {
            string _indicador = string.Empty;

            if (_oCuentaContable != null)
            {
                if (!string.IsNullOrEmpty(_cBanco))
                {
                    _dicBanco = _oCuentaContable._DatosRelacionados._DatosBancarios._Banco(_cBanco);
                }
                else
                {
                    _dicBanco = _oCuentaContable._DatosRelacionados._DatosBancarios._Banco_Predeterminado();
                }

                if (_dicBanco != null && !string.IsNullOrWhiteSpace(_oCuentaContable._Codigo))
                {
                    _indicador = _Obtener_Cuenta_Formateada();
                    _cBanco = _dicBanco["codigo"].ToString();
                    _cNom_Banco = _dicBanco["banco"].ToString();
                }

            }
            else if (_dicBanco != null)
            {
                _indicador = _Obtener_Cuenta_Formateada();
            }

            return _indicador;
        }

        protected override void btIban_Click(object sender, EventArgs e)
        {

            if (_dicBanco != null)
            {
                // With no accounting account, blank fixed-width defaults fill any missing keys.
                if (_oCuentaContable == null)
                {
                    if (!_dicBanco.ContainsKey("tipocta") || _dicBanco["tipocta"] == null)
                    {
                        _dicBanco["tipocta"] = "IBAN";
                    }

                    if (!_dicBanco.ContainsKey("iban") || _dicBanco["iban"] == null)
                    {
                        _dicBanco["iban"] = new string(' ', 4);
                    }

                    if (!_dicBanco.ContainsKey("cuentaiban") || _dicBanco["cuentaiban"] == null)
                    {
                        _dicBanco["cuentaiban"] = new string(' ', 50);
                    }

                    if (!_dicBanco.ContainsKey("swift") || _dicBanco["swift"] == null)
                    {
                        _dicBanco["swift"] = new string(' ', 11);
                    }


                }
                else
                {

                    if (String.IsNullOrWhiteSpace(Convert.ToString(_dicBanco["iban"])) ||
                        Convert.ToString(_dicBanco["iban"]).Trim().Length < 4)
                    {
                        String wc_pais = "";
                        String empresa_pais = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_emppais"));

                        // wc_pais starts empty here, so the prefix always comes from the company's
                        // wc_emppais setting, with 'ES' as the final fallback.
                        wc_pais = String.IsNullOrWhiteSpace(wc_pais) ? empresa_pais : wc_pais;

                        Paises loPaises = new Paises(wc_pais);
                        string letra_pais = loPaises._Letra.Trim().PadRight(2);

                        letra_pais = String.IsNullOrWhiteSpace(letra_pais) ? "ES" : letra_pais;
                        _dicBanco["iban"] = letra_pais + new string(' ', 2).PadRight(4);

                    }
                }

                // _dicBanco is passed by ref, so the dialog may replace the dictionary before the
                // base click rebuilds the text.
                frmIBAN oFrmIban = new frmIBAN(ref _dicBanco, _lPermitirEdicion);
                oFrmIban._ShowDialog();
            }

            base.btIban_Click(sender, e);
        }
        #endregion
    }
}
