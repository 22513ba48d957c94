/*
 * Lets an operator activate or refund a gift card for a sales-document line, or only look up a
 * card's balance when no line is attached. All state lives in the shared TarjetasRegalo object:
 * Shown reads the line's article, tariff price and the _Forzar/_TieneTarifa/_Generica flags,
 * enables the controls to match, and then records that setup. Leaving the card-code box queries
 * the card and either shows its balance or restores the recorded setup. Both buttons validate the
 * input, delegate to TarjetasRegalo, and set DialogResult from its _Error_Message.
 */
using System;
using System.Windows.Forms;
using gardenix.fideliza.Negocio.Clases;
using brinoria.articulo;
using brinoria.objetos;

namespace gardenix.fideliza.Visual.Forms
{
    public partial class frmTarjetasRegalo : brinoria.formul.Forms.FormSalir
    {
        #region Constructores
        /// <summary>
        /// Shared with the caller, either passed in or created here; its flags are read and written
        /// by Shown, Leave and the buttons.
        /// </summary>
        public TarjetasRegalo _oTarjetasRegalo;

        public frmTarjetasRegalo()
        {
            InitializeComponent();
            _oTarjetasRegalo = new TarjetasRegalo();
            _Pantalla = "ACTTARJREG";
            // Called again at the end of Shown, because Shown re-enables controls after this first
            // lock.
            _BloquearPantalla();
        }
        public frmTarjetasRegalo(TarjetasRegalo toTarjetasRegalo)
        {
            InitializeComponent();
            _oTarjetasRegalo = toTarjetasRegalo;
            _Pantalla = "ACTTARJREG";
            _BloquearPantalla();
        }
        #endregion

        #region  Metodos privados

        /// <summary>
        /// Snapshot of the control state taken at the end of Shown; Leave restores it when a typed
        /// code is neither an existing card nor a generic one.
        /// </summary>
        private bool _bActivarInicial;
        private bool _bImporteInicial;
        private decimal _deImporteInicial;

        /// <summary>
        /// On a cancelled subscription the whole form becomes read-only and the amount cannot be
        /// edited.
        /// </summary>
        private void _BloquearPantalla()
        {
            if (_oTarjetasRegalo._ofideliza._BajaSuscripcion)
            {
                _ReadOnly = true;
                txtImporte.Enabled = false;
            }
        }

        private void ewtxtTarjetaRegalo_Enter(object sender, EventArgs e)
        {
            // Keeps the code as it was on entry, so Leave only acts on a real change.
            this.ewtxtTarjetaRegalo.Tag = this.ewtxtTarjetaRegalo.Text;
        }

        private void ewtxtTarjetaRegalo_Leave(object sender, EventArgs e)
        {
            Decimal deSaldo = 0;

            // Skips blank codes and codes unchanged since Enter, so tabbing through the box does
            // not query the card again.
            if (!String.IsNullOrWhiteSpace(this.ewtxtTarjetaRegalo.Text) &&
                this.ewtxtTarjetaRegalo.Tag.ToString() != this.ewtxtTarjetaRegalo.Text)
            {
                if (this.ewtxtTarjetaRegalo.Text.Length > 20)
                {
                    _MessageBox("La longitud máxima es de 20 caracteres.", "Tarjeta regalo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Tag is not updated here; leaving again with the now-empty box is then
                    // skipped by the blank check.
                    this.ewtxtTarjetaRegalo.Text = "";
                    return;
                }
                // For an existing card, the box shows its balance, and activation and amount
                // editing stay open only when _Forzar is set.
                if (_oTarjetasRegalo._ExisteTarjeta(this.ewtxtTarjetaRegalo.Text))
                {
                    deSaldo = _oTarjetasRegalo._SaldoTarjetaRegalo(this.ewtxtTarjetaRegalo.Text);
                    this.txtImporte.Value = deSaldo;                    
                    this.cmdActivar.Enabled = _oTarjetasRegalo._Forzar;
                    this.txtImporte.Enabled = _oTarjetasRegalo._Forzar;
                }
                else if (_oTarjetasRegalo._Generica && !_oTarjetasRegalo._TieneTarifa)
                {
                    // A generic card with no tariff price gets a free amount starting from zero.
                    this.cmdActivar.Enabled = true;
                    this.txtImporte.Enabled = true;
                    this.txtImporte.Value = Decimal.Zero;
                }
                else
                {
                    this.cmdActivar.Enabled = _bActivarInicial;
                    this.txtImporte.Enabled = _bImporteInicial;
                    this.txtImporte.Value = _deImporteInicial;
                }
                // Marks this code as handled, so leaving again without editing does nothing.
                this.ewtxtTarjetaRegalo.Tag = this.ewtxtTarjetaRegalo.Text;
            }
        }
        #endregion

        #region Eventos

        private void frmTarjetasRegalo_Shown(object sender, EventArgs e)
        {
            bool lbActivada = false;
            decimal decImporte = 0;
            string lsTarRegalo = "";

            // Reset on every show; it is decided again below from the price and the flags.
            _oTarjetasRegalo._Generica = false;
            // With no document line only a balance lookup is possible, so both action buttons are
            // disabled.
            if (_oTarjetasRegalo._DocLinea == null)
            {
                cmdDevolucion.Enabled = false;
                cmdActivar.Enabled = false;
            }

            else
            {
                decImporte = _oTarjetasRegalo._DocLinea._ImporteIva;

                if (!String.IsNullOrWhiteSpace(_oTarjetasRegalo._DocLinea._Articulo) &&
                    _oTarjetasRegalo._ofideliza._FidelizaFuncs._Es_Articulo_Regalo(_oTarjetasRegalo._DocLinea._Articulo, _oTarjetasRegalo._DocLinea._Cabecera.DocVenta._Tarifa))
                {
                    Articulo loArticulo = new Articulo(_oTarjetasRegalo._DocLinea._Articulo);
                    loArticulo._Load();

                    // The tariff price at the current time replaces the line amount; a positive
                    // price fixes the amount and sets _TieneTarifa.
                    decImporte = loArticulo._Precio(DateTime.Now, _oTarjetasRegalo._DocLinea._Cabecera.DocVenta._Tarifa, true);
                    if (decImporte > Decimal.Zero)
                    {
                        txtImporte.Enabled = false;
                        _oTarjetasRegalo._TieneTarifa = true;
                    }

                    // _Forzar is used up here. For example, forced with a price of 15, the card
                    // counts as activated and the generic decision below is skipped. Forced with a
                    // price of 0, the flow falls through to that decision.
                    if (_oTarjetasRegalo._Forzar)
                    {
                        _oTarjetasRegalo._Forzar = false;
                        if (decImporte != Decimal.Zero) lbActivada = true;
                    }
                }
                else
                {
                    cmdActivar.Enabled = false;
                    cmdDevolucion.Enabled = false;
                    this.txtImporte.Enabled = false;
                }

                // Line amount 0 with no tariff makes the card generic and the amount editable; a
                // line amount of 25 makes it non-generic with the amount locked. A tariff price
                // always makes it generic, with the amount locked.
                if (!_oTarjetasRegalo._Forzar && !lbActivada)
                {
                    if (_oTarjetasRegalo._TieneTarifa)
                    {
                        _oTarjetasRegalo._Generica = true;
                        this.txtImporte.Enabled = false;
                    }
                    else
                    {
                        _oTarjetasRegalo._Generica = (decImporte == Decimal.Zero);
                        this.txtImporte.Enabled = _oTarjetasRegalo._Generica;
                    }
                }


                // The sale's operator is passed to the web service before the activation query.
                _oTarjetasRegalo._ofideliza._FidelizaWS._Operario = _oTarjetasRegalo._DocLinea._Cabecera.DocVenta._Operario;

                // _TarjetaActivada fills the code and amount by ref. If the card is already
                // active, the code is shown and every input is locked. The refund button copies
                // the now-false Activate state, so it is locked too.
                if (_oTarjetasRegalo._TarjetaActivada(ref lsTarRegalo, ref decImporte))
                {
                    ewtxtTarjetaRegalo.Tag = ewtxtTarjetaRegalo.Text = lsTarRegalo;
                    cmdActivar.Enabled = false;
                    ewtxtTarjetaRegalo.Enabled = false;
                    txtImporte.Enabled = false;
                    cmdDevolucion.Enabled = cmdActivar.Enabled;
                }
                else
                {
                    // Shows zero while _Forzar is still set; in the gift-article branch it has
                    // already been cleared above.
                    txtImporte.Value = (_oTarjetasRegalo._Forzar ? Decimal.Zero : decImporte);
                }

                this.Text = "Activación de tarjetas de regalo";
            }
            // Locking comes before the snapshot, so a later restore in Leave cannot undo the
            // subscription lock.
            _BloquearPantalla();
            _bActivarInicial = cmdActivar.Enabled;
            _bImporteInicial = txtImporte.Enabled;
            _deImporteInicial = txtImporte.Value;
        }

        /// <summary>
        /// Checks run in this order: code present, amount non-zero, amount not negative, then
        /// length. The length check applies only when a length is configured; with 13 set, a
        /// 12-character code is rejected.
        /// </summary>
        private void cmdActivar_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.ewtxtTarjetaRegalo.Text))
            {
                _MessageBox("Debe informar un código de tarjeta de regalo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewtxtTarjetaRegalo.Focus();
                return;
            }
            if (txtImporte.Value == Decimal.Zero)
            {
                _MessageBox("No se puede activar una tarjeta de regalo con importe 0.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (txtImporte.Value < Decimal.Zero)
            {
                _MessageBox("No se puede activar una tarjeta de regalo con importe negativo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (_oTarjetasRegalo._ofideliza._FidelizaWS._LongitudTarjetasRegalo != 0 &&
                this.ewtxtTarjetaRegalo.Text.Length != _oTarjetasRegalo._ofideliza._FidelizaWS._LongitudTarjetasRegalo)
            {
                _MessageBox("La longitud del código de tarjeta no es correcto. " + Environment.NewLine +
                    " La longitud se ha establecido en " + _oTarjetasRegalo._ofideliza._FidelizaWS._LongitudTarjetasRegalo.ToString() + " caracteres.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewtxtTarjetaRegalo.Focus();
                return;
            }
            _oTarjetasRegalo._ActivarTarjetaRegalo(this.ewtxtTarjetaRegalo.Text, this.txtImporte.Value);
            if (!String.IsNullOrWhiteSpace(_oTarjetasRegalo._Error_Message))
            {
                _MessageBox(_oTarjetasRegalo._Error_Message,this.Text , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // None keeps the dialog open after a failed activation so the operator can correct
                // it; OK closes it.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Same code checks as activation, but with no amount check; the current amount is sent as
        /// is.
        /// </summary>
        private void cmdDevolucion_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(this.ewtxtTarjetaRegalo.Text))
            {
                _MessageBox("Debe informar un código de tarjeta de regalo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewtxtTarjetaRegalo.Focus();
                return;
            }
            if (_oTarjetasRegalo._ofideliza._FidelizaWS._LongitudTarjetasRegalo != 0 &&
                this.ewtxtTarjetaRegalo.Text.Length != _oTarjetasRegalo._ofideliza._FidelizaWS._LongitudTarjetasRegalo)
            {
                _MessageBox("La longitud del código de tarjeta no es correcto. " + Environment.NewLine +
                    " La longitud se ha establecido en " + _oTarjetasRegalo._ofideliza._FidelizaWS._LongitudTarjetasRegalo.ToString() + " caracteres.",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                ewtxtTarjetaRegalo.Focus();
                return;
            }

            // A non-empty _Error_Message after the call means failure, and the form stays open.
            _oTarjetasRegalo._DevolucionTarjetaRegalo(this.ewtxtTarjetaRegalo.Text, this.txtImporte.Value);
            if (!String.IsNullOrWhiteSpace(_oTarjetasRegalo._Error_Message))
            {
                _MessageBox(_oTarjetasRegalo._Error_Message, "Tarjeta regalo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.DialogResult = System.Windows.Forms.DialogResult.None;
            }
            else
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btSalir1_Click(object sender, EventArgs e)
        {
            // Asks for confirmation only while activation is still possible and not forced. Yes
            // closes the dialog with Cancel, and No keeps it open with None.
            if (!_oTarjetasRegalo._Forzar && cmdActivar.Enabled)
            {
                if (_MessageBox("Si no se activa la tarjeta de regalo se eliminará la línea de venta. ¿ Desea continuar ? ",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == System.Windows.Forms.DialogResult.Yes)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            }
        }

        #endregion
    }
}
