/*
 * Shows an invoice identifier as a series code in a combo plus a number in a text box, or as a
 * number alone when series invoicing is off. The constructor reads global settings once to pick
 * the mode, number pattern, error text and layout. `_Factura` joins and splits the two parts, and
 * `Form_Ajustar_Controles` resizes the combo and text box to fit the current font and series code.
 * Edits raise `_Factura_Changed` through `lanzarEventoFacturaCambiada`, and assigning an
 * `obveVanFRA` document attaches the number box's key and validation handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using System.Text.RegularExpressions;

namespace brinoria.docsven.UserControls
{
    public partial class txtFacturaDoc : UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        /// <summary>
        /// True when a series code is part of the invoice identifier; set only in the constructor
        /// and read by `_Factura`, `_Font` and the layout code.
        /// </summary>
        internal bool _llSerFact = false;
        private dynamic _oDocumento;
        private bool _bReadOnly = false;
        private Regex _oRegex;
        private bool _lEnabledLetra = true;
        /// <summary>
        /// Fallback for `_SerieDefectoCliente` when the assigned document has no `cliente.Cliente`.
        /// </summary>
        private string _cSerieDefectoCliente = "";
        private string _cPatron = string.Empty;
        private string _cPatronCorto = string.Empty;
        private string _cErrorFormato = string.Empty;
        private string _lcEmpresa = string.Empty;
        private bool _lAplicarEstilos = true;
        /// <summary>
        /// Series code used when `_Factura` is given a blank value or series mode is off; stays
        /// empty unless `_LetraDefecto()` returns a non-blank value.
        /// </summary>
        private string _cLetraDefecto = "";
        private char _cUltima_Tecla_Pulsada;
        private bool reemplazandoTexto;
        private bool _lValidar_Valores;
        private IContainer components;
        private objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        public objetos.ewtextbox txtFacturaDocNum;
        public txtbox.UserControls.txtComboSerieDocumentosVenta cmbFacturaDocSerie;

        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return this._lAplicarEstilos; }

            set
            {
                this._lAplicarEstilos = value;
                // Pushes the flag down to both child controls so they stay in step with this
                // control.
                cmbFacturaDocSerie._AplicarEstilos = this._lAplicarEstilos;
                txtFacturaDocNum._PropiedadesDeEstilos._AplicarEstilos = this._lAplicarEstilos;
            }
        }

        [Category("Varios")]
        [DefaultValue(true)]
        [Description("Obtiene o establece si el control debe validar la existencia de los valores")]
        [DisplayName("Validar valores")]
        public bool _Validar_Valores
        {
            get { return _lValidar_Valores; }

            set
            {
                _lValidar_Valores = value;
            }
        }
        public string _Numero
        {
            get
            {
                return txtFacturaDocNum.Text;
            }
            set
            {
                txtFacturaDocNum.Text = value;
            }
        }
        public string _Letra
        {
            get
            {
                return cmbFacturaDocSerie._Codigo;
            }
            set
            {
                cmbFacturaDocSerie._Codigo = value;
            }
        }
        public string _Factura
        {
            get
            {
                if (_llSerFact)
                {
                    // No separator is added, so the result only splits back correctly when the
                    // series code is two characters and the number is eight.
                    return cmbFacturaDocSerie._Codigo + txtFacturaDocNum.Text;
                }
                else
                {
                    return txtFacturaDocNum.Text;
                }
            }
            set
            {
                // Null becomes ten spaces, so the split below always has ten characters to work
                // with.
                string lcDoc = new string(' ', 10);
                if (value != null)
                {
                    // Pads to the 10 characters both modes expect. For example, "AB00001234" gives
                    // series "AB" and number "00001234", and "123" gives series "  " and number "
                    // 123". A value longer than ten is not padded, and only its first ten
                    // characters are used below.
                    lcDoc = value.PadLeft(10, ' ');
                }

                if (_llSerFact)
                {
                    // Only an all-blank value falls back to the default series code; a short value
                    // keeps its two leading spaces as the code.
                    if (string.IsNullOrWhiteSpace(lcDoc))
                    {
                        _Letra = _cLetraDefecto;
                    }
                    else
                    {
                        _Letra = lcDoc.Substring(0, 2);
                    }
                    _Numero = lcDoc.Substring(2, 8);
                }
                else
                {
                    _Letra = _cLetraDefecto;
                    // The full padded string goes to the box, which matches its MaxLength of 10 in
                    // this mode.
                    _Numero = lcDoc;
                }
            }
        }
        public bool _Valor_Vacio
        {
            get
            {
                return cmbFacturaDocSerie._Valor_Vacio;
            }
            set
            {
                cmbFacturaDocSerie._Valor_Vacio = value;
            }
        }

        /// <summary>
        /// Propiedad para indicar si el control es de solo lectura
        /// </summary>
        public bool _ReadOnly
        {
            get
            {
                return this.txtFacturaDocNum.ReadOnly;
            }
            set
            {
                // Compares against the cached flag rather than the text box, so a change made
                // directly on a child control is not reapplied here.
                if (this._bReadOnly != value)
                {
                    _bReadOnly = value;
                    txtFacturaDocNum.ReadOnly = _bReadOnly;
                    cmbFacturaDocSerie._ReadOnly = _bReadOnly;
                }
            }
        }

        /// <summary>
        /// Establece o devuelve la fuente tipografica del control
        /// </summary>
        public Font _Font
        {
            get
            {
                return txtFacturaDocNum.Font;

            }
            set
            {
                txtFacturaDocNum.Font = value;
                if (_llSerFact)
                {
                    cmbFacturaDocSerie._Font = value;
                    Form_Ajustar_Controles(value);
                    // Sizes the series drop-down from the font: 20 characters wide and ten text
                    // rows tall.
                    SizeF loSize = TextRenderer.MeasureText(new string('R', 20), value);
                    cmbFacturaDocSerie._Ancho_Despleg_Combo = (int)Math.Truncate(Convert.ToDecimal(loSize.Width));
                    cmbFacturaDocSerie._Alto_Despleg_Combo = (int)Math.Truncate(Convert.ToDecimal(loSize.Height)) * 10;
                }
            }
        }

        /// <summary>
        /// Propiedad para establecer el documento de venta asignador al control       
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {

                _oDocumento = value;

                if (_oDocumento != null)
                {
                    if (_oDocumento is obveVanFRA)
                    {
                        cmbFacturaDocSerie._Documento = _oDocumento;
                        // Removing the handlers before adding them keeps repeated document
                        // assignments from attaching them twice. Delegate equality matches on
                        // target and method, so a new delegate instance still removes the old one.
                        txtFacturaDocNum.KeyPress -= new KeyPressEventHandler(Evento_txtFacturaDocNum_KeyPress);
                        txtFacturaDocNum.Validated -= new EventHandler(Evento_txtFacturaDocNum_Validated);
                        txtFacturaDocNum.KeyPress += new KeyPressEventHandler(Evento_txtFacturaDocNum_KeyPress);
                        txtFacturaDocNum.Validated += new EventHandler(Evento_txtFacturaDocNum_Validated);
                    }
                }
            }
        }

        [Browsable(false)]
        public string _SerieDefectoCliente
        {
            get
            {
                // Prefers the series code of the document's client when that client is a
                // `cliente.Cliente`, and otherwise returns the stored value.
                return _oDocumento?._oCliente is cliente.Cliente ? _oDocumento?._oCliente._SerieDefecto : _cSerieDefectoCliente;
            }
            set
            {
                _cSerieDefectoCliente = value;
            }
        }

        public bool _EnabledLetra
        {
            get
            {
                return cmbFacturaDocSerie.Enabled;
            }
            set
            {
                // Like `_ReadOnly`, the getter reads the child control but the setter compares
                // against the cached flag.
                if (_lEnabledLetra != value)
                {
                    _lEnabledLetra = value;
                    cmbFacturaDocSerie.Enabled = _lEnabledLetra;
                }
            }
        }
        private void lanzarEventoFacturaCambiada()
        {

            // Copying the delegate before the null check means the invoke cannot hit a handler
            // list that was emptied between the check and the call. The event is raised with null
            // arguments.
            var handler = _Factura_Changed;
            if (handler != null)
                handler.Invoke(this, null);
        }

        public event _Factura_Changed_Handler _Factura_Changed;
        public event _onLetraCambiadoBeforeHandler _onLetraCambiadoBefore;
        public event _SumaNumeroBeforeHandler _SumaNumeroBefore;

        public txtFacturaDoc()
        {
            InitializeComponent();

            if (this.DesignMode == false)
            {
                // The company code is read only outside design mode.
                _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }

            // Series mode is also forced on whenever `EW_GLOBAL._EsEjecutable` is false.
            _llSerFact = (EW_GLOBAL._EsEjecutable == false || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact")));
            if (_llSerFact == false)
            {
                // Without series, any run of R, T and digits is allowed as long as it ends in a
                // digit. The short pattern accepts one such character.
                _cPatron = "^[RT0-9]*[0-9]$";
                _cPatronCorto = "^[RT0-9]$";
                _cErrorFormato = "Formato incorrecto del número de factura: " + Environment.NewLine +
                    "Para facturas normales debe ser numérico. " + Environment.NewLine + 
                    "Para facturas rectificativas debe ser numérico precedido de R." + Environment.NewLine +
                    "Para facturas de tickets debe ser numérico precedido de T.";
                cmbFacturaDocSerie.Visible = false;
                // Ten characters here match the ten-character string that `_Factura` writes in
                // this mode.
                txtFacturaDocNum.MaxLength = 10;
            }
            else
            {
                // With series, the number is digits with an optional trailing T.
                _cPatron = "^[0-9]*[T0-9]$";
                _cPatronCorto = "^[0-9]$";
                _cErrorFormato = "El formato del número de factura debe ser numérico. " + Environment.NewLine +
                    "Puede aparecer con una T final si pertenece a una facturación de tickets.";
                _cErrorFormato = "Formato incorrecto del número de factura: " + Environment.NewLine +
                    "Para facturas normales debe ser numérico. " + Environment.NewLine + 
                    "Puede aparecer con una T final si pertenece a una facturación de tickets.";
                cmbFacturaDocSerie.Visible = true;
                txtFacturaDocNum.Left = 49;
                txtFacturaDocNum.Width = 100;
                // Eight characters match the part that `_Factura` takes after the two-character
                // series code.
                txtFacturaDocNum.MaxLength = 8;

 
                cmbFacturaDocSerie._Alto_Despleg_Combo = 120;
                cmbFacturaDocSerie._Ancho_Despleg_Combo = 312;
                // Runs after the drop-down sizes are set, so it starts with those values.
                cmbFacturaDocSerie._Constructor();
                
                string lcLetraDefecto = _LetraDefecto();

                // A blank result keeps the empty default.
                if (string.IsNullOrWhiteSpace(lcLetraDefecto) == false)
                {
                    _cLetraDefecto = lcLetraDefecto;
                }
            }

            SubscripcionEventos();
        }

        private void SubscripcionEventos()
        {
            // Each handler added here has a matching removal in `CancelarSubscripcionEventos`, so
            // both methods must change together.
            txtFacturaDocNum.Leave += new EventHandler(Evento_txtFacturaDocNum_Leave);
            cmbFacturaDocSerie._Codigo_Cambiado += new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(Evento_CmbSerie__Codigo_Cambiado);
            txtFacturaDocNum.TextChanged += new EventHandler(Evento_NumFraTextChanged);
            txtFacturaDocNum.Click += new EventHandler(TxtFacturaDocNum_Click);
        }

        private void CancelarSubscripcionEventos()
        {
            txtFacturaDocNum.Leave -= new EventHandler(Evento_txtFacturaDocNum_Leave);
            cmbFacturaDocSerie._Codigo_Cambiado -= new txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(Evento_CmbSerie__Codigo_Cambiado);
            txtFacturaDocNum.TextChanged -= new EventHandler(Evento_NumFraTextChanged);
            txtFacturaDocNum.Click -= new EventHandler(TxtFacturaDocNum_Click);
        }

        private void TxtFacturaDocNum_Click(object sender, EventArgs e)
        {
            // Clicking the number box goes through `_Pasar_Foco_Numero()`.
            _Pasar_Foco_Numero();
        }
        private void Evento_CmbSerie__Codigo_Cambiado()
        {
            lanzarEventoFacturaCambiada();


            // Re-lays out the controls because a new series code can change the combo's width.
            Form_Ajustar_Controles(this._Font);
        }

        private void Form_Ajustar_Controles(Font toFont)
        {
            // When no series code is set, "00" is measured instead so the combo keeps a usable
            // width.
            string lsLetra = "00";
            if (string.IsNullOrWhiteSpace(_Letra) == false)
            {
                lsLetra = _Letra.Trim();
            }
            cmbFacturaDocSerie.Width = Convert.ToInt32(TextRenderer.MeasureText(lsLetra, toFont).Width) + 22; //tamaño letra + tamaño flecha desplegable
            // The number box starts 1 pixel right of the combo and fills the control's width
            // except for 4 pixels at the end.
            txtFacturaDocNum.Left = cmbFacturaDocSerie.Left + cmbFacturaDocSerie.Width + 1;
            txtFacturaDocNum.Width = this.Width - txtFacturaDocNum.Left- 4;
            if (cmbFacturaDocSerie.Height > txtFacturaDocNum.Height)    // Utilizamos "if" para que hagan efecto al cambiar la fuente
            {
                // A single-line text box sizes its height from its font, so Multiline is turned on
                // briefly to let Height and MinimumSize take effect, then restored. For example,
                // with a 24-pixel combo and a 20-pixel text box, the text box becomes 23 pixels
                // tall.
                bool lMultiline = txtFacturaDocNum.Multiline;
                txtFacturaDocNum.Multiline = true;
                txtFacturaDocNum.MinimumSize = new Size(0, cmbFacturaDocSerie.Height - 1);
                txtFacturaDocNum.Height = cmbFacturaDocSerie.Height - 1;
                txtFacturaDocNum.Multiline = lMultiline;
            }
        }       
    }
}
