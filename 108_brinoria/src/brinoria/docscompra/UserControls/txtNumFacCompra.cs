/*
 * Wraps one text box that holds a purchase invoice number and links it to an optional dynamic
 * document object. Typing raises _Factura_Changed unless the box is blank or the document is a
 * PrevisionPago that already has a supplier. Pressing Enter in an empty box can fill in an
 * automatic number taken from the document. On validation the text is trimmed; for purchase
 * delivery notes it is copied into the document header, the linked number control is locked and
 * focus moves to the supplier control. _Refresh copies the invoice back from the document and
 * locks the box once the document has a number.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.docsven;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
    public partial class txtNumFacCompra : UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        /// <summary>
        /// Width used to left-pad _Factura; the constructor overwrites it with the box's MaxLength.
        /// </summary>
        protected int _nLongFactCompra = 10;
        /// <summary>
        /// Written by the key handler and read by Validated, which resets it to '\0', so validation
        /// can tell that an empty box was left with Enter.
        /// </summary>
        protected char _cUltima_Tecla_Pulsada;
        private string _cPatron = string.Empty;
        private string _cPatronCorto = string.Empty;
        private string _cErrorFormato = string.Empty;
        private bool _lAplicarEstilos = true;
        private bool _lNumeroAutomatico;
        private dynamic _oDocumento;
        /// <summary>
        /// Validated casts this to txtNumDocCompra, so it must hold that type or null.
        /// </summary>
        private dynamic _oTxtNumero;

        public object _txtNumero
        {
            get
            {
                return _oTxtNumero;
            }
            set
            {
                _oTxtNumero = value;
            }
        }

        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _lAplicarEstilos; }
            set
            {
                _lAplicarEstilos = value;
                txtFacturaCompra._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }

        [DefaultValue(false)]
        public bool _NumeroAutomatico
        {
            get { return _lNumeroAutomatico; }
            set
            {
                _lNumeroAutomatico = value;
                // Turning this on with no document attached creates a purchase invoice document,
                // so the Enter-key handler has an object to call _NumeroAutomatico on; an existing
                // document is kept.
                if (_NumeroAutomatico && _Documento == null)
                    _Documento = new ewDocCompraFACTURA();
            }
        }

        public string _Factura
        {
            // With a width of 10, the text " 123 " gives seven spaces followed by "123"; PadLeft
            // never shortens text that is longer than the width.
            get { return txtFacturaCompra.Text.Trim().PadLeft(_nLongFactCompra); }
            // A null value is stored as is; any other value is trimmed first.
            set { txtFacturaCompra.Text = value == null ? value : value.Trim(); }
        }

        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public bool _ReadOnly
        {
            get { return txtFacturaCompra.ReadOnly; }
            set { txtFacturaCompra.ReadOnly = value; }
        }

        public Font _Font
        {
            get { return txtFacturaCompra.Font; }
            set { txtFacturaCompra.Font = value; }
        }

        public txtNumFacCompra()
        {
            InitializeComponent();

            txtFacturaCompra.CausesValidation = true;

            // In design mode the width stays at 10; otherwise it is read from the global
            // field-length dictionary.
            if (this.DesignMode)
                txtFacturaCompra.MaxLength = 10;
            else
                txtFacturaCompra.MaxLength = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra));

            // Must run after MaxLength is set so that the padding in _Factura matches the allowed
            // input length.
            _nLongFactCompra = txtFacturaCompra.MaxLength;

            txtFacturaCompra.TextChanged += txtFacturaCompra_TextChanged;
        }

        private void txtFacturaCompra_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace((sender as ewtextbox).Text))
                return;

            // While a PrevisionPago already has a supplier, changes to the text are not reported.
            if (_Documento != null && _Documento is PrevisionPago && !string.IsNullOrWhiteSpace(((PrevisionPago)_Documento)._Proveedor))
                return;

            lanzarEventoFacturaCambiada();
        }

        public event _Factura_Changed_Handler _Factura_Changed;
        public delegate void _Factura_Changed_Handler(object sender, EventArgs e);
        private void lanzarEventoFacturaCambiada()
        {
            _Factura_Changed_Handler handler = _Factura_Changed;
            // Subscribers receive this control as sender and null as the event arguments, so they
            // must not use e.
            handler?.Invoke(this, null);
        }

        private void txtFacturaCompra_Keypress(object sender, KeyPressEventArgs e)
        {
            _TxtFacturaCompra_Keypress(sender, e);
        }

        /// <summary>
        /// Virtual so that subclasses can replace the key handling. An automatic number is fetched
        /// only when the box is blank and the key is Enter (char 13).
        /// </summary>
        protected virtual void _TxtFacturaCompra_Keypress(object sender, KeyPressEventArgs e)
        {
            if (_NumeroAutomatico && string.IsNullOrWhiteSpace(txtFacturaCompra.Text) && e.KeyChar == Convert.ToChar(13))
                txtFacturaCompra.Text = _Documento._NumeroAutomatico();

            _cUltima_Tecla_Pulsada = e.KeyChar;
        }

        private void txtFacturaCompra_Enter(object sender, EventArgs e)
        {
            EntrartxtFactura(sender, e);
        }

        private void txtFacturaCompra_Click(object sender, EventArgs e)
        {
            EntrartxtFactura(sender, e);
        }

        private void txtFacturaCompra_Validated(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;

            // An empty box left with Enter still enters this branch, but it only resets the last
            // key.
            if (!string.IsNullOrWhiteSpace(txtFacturaCompra.Text) || _cUltima_Tecla_Pulsada == (char)13)
            {
                if (!string.IsNullOrWhiteSpace(txtFacturaCompra.Text))
                {
                    txtFacturaCompra.Text = txtFacturaCompra.Text.Trim();

                    // The header is updated only when the document is a purchase delivery note.
                    if (_oDocumento != null && _oDocumento._TipoDocumento == eTipoDocumento.AlbaranCompra)
                    {
                        _oDocumento._Cabecera._Factura = txtFacturaCompra.Text;

                        if (_oTxtNumero != null)
                            ((txtNumDocCompra)_oTxtNumero)._ReadOnly = true;

                        Pasar_Foco_Proveedor();
                    }
                }

                _cUltima_Tecla_Pulsada = System.Convert.ToChar(0);
            }
        }

        private void EntrartxtFactura(object sender, EventArgs e)
        {
            // Runs only when the text is non-empty but made of spaces; selecting all of it lets
            // the first typed key replace the padding.
            if (!this.DesignMode && !string.IsNullOrEmpty(txtFacturaCompra.Text) && string.IsNullOrWhiteSpace(this.txtFacturaCompra.Text))
            {
                txtFacturaCompra.SelectionStart = 0;
                txtFacturaCompra.SelectionLength = txtFacturaCompra.Text.Length;
            }
        }

        private void Pasar_Foco_Proveedor()
        {
            Form oForm = this.FindForm();
            bool bForm = false;

            if (oForm != null)
            {
                // The hosting form must be a frmGestionPerfil, or this cast throws.
                var oFormGestion = (brinoria.perfiles.Forms.frmGestionPerfil)oForm;
                if (!oFormGestion._lGestion)
                {
                    Control[] oControl = oFormGestion.Controls.Find("txtProveedorDocCompra", true);
                    if (oControl.Length > 0)
                    {
                        txtProveedorDocCompra oProveedorDocCompra = (txtProveedorDocCompra)oControl[0];
                        // The supplier box is unlocked only for a delivery note whose _Asi is
                        // blank.
                        if (_oDocumento != null && _oDocumento._TipoDocumento == eTipoDocumento.AlbaranCompra && string.IsNullOrWhiteSpace(_oDocumento._Asi))
                            oProveedorDocCompra._ReadOnly = false;

                        bForm = true;
                        oProveedorDocCompra.Focus();
                    }
                }
            }

            // When there is no form, the form is in management mode or no supplier control is
            // found, a Tab keystroke moves focus to the next control.
            if (!bForm)
            {
                SendKeys.Send("{TAB}");
            }
        }

        public void _Vaciar_Campo()
        {
            this.txtFacturaCompra.Text = "";
        }

        public void _Refresh()
        {
            if (_Documento != null)
            {
                _Factura = _Documento._Cabecera._Factura;

                // The invoice becomes read-only as soon as the document has a number.
                _ReadOnly = !string.IsNullOrWhiteSpace(_Documento._Numero);
            }
        }
    }
}
