/*
 * Handles the events of the cash collection form. While _lPrepararFormulario is set, the entry and
 * payment-method handlers do nothing, so setup code can fill controls without side effects. When
 * shown, the form prepares itself, locks editing if a card payment is already authorised or the
 * operator may not change existing collections, and may open the drawer. It also saves the
 * customer display text in _cTextDisplay and shows the total; FormClosed prints that text back.
 * Changing the entry recomputes the change, and changing the payment method sets the entry's
 * bounds and can accept the collection at once.
 */
using brinoria.botones.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Clases;
using brinoria.tpv.Forms;
using brinoria.txtbox.UserControls;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.tpv.Forms
{
    // Clase del formulario frmCobrosCaja
    public partial class frmCobrosCaja : FormSatelite
    {

        #region "Eventos"

        // Cuando cambia la entrega
        private void TxtEntrega_ValueChanged(object sender, EventArgs e)
        {
            // While the form is being prepared, the change, the display and the default payment
            // method are left alone.
            if (this._lPrepararFormulario)
            {
                return; // Fuera si estamos en inicializando controles del formulario
            }

            // Change is entry minus amount. For example, an amount of 12.50 and an entry of 20
            // give 7.50, while an entry below the amount gives a negative change.
            TxtCambio.Value = TxtEntrega.Value - TxtImporte.Value;
            // Mostrar datos cobro en Display = >
            if ((_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && _oCobrosCaja._Documento != null && _oCobrosCaja._Documento._Cabecera._Display)
            {
                // A zero entry shows only the total to pay, not entry and change.
                if (TxtEntrega.Value != 0)
                {
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Entrega_Cambio(TxtEntrega.Value, TxtCambio.Value);
                }
                else
                {
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Total(TxtImporte.Value);
                }
            }

            // When wl_cobdirecto is false and no method is chosen yet, the first detail line paid
            // in cash in the collection's own currency supplies the default method.
            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cobdirecto")) == false && string.IsNullOrWhiteSpace(txtFormaCobro1._Codigo))
            {
                MovCajaLinea loMovEfectivo = _CobrosCaja._lisDetalleMov.Where(loMov => loMov._Foma_Cob_Efectivo && loMov._Divisa == _CobrosCaja._Divisa).FirstOrDefault();
                if (!(loMovEfectivo is null))
                {
                    this.txtFormaCobro1._Codigo = loMovEfectivo._Forma_Cob;
                }
            }
            // After every change, focus goes back to the entry box with its text selected.
            _TxtEntregaSetFocus();
        }

        private void chkImprimir_CheckedChanged(object sender, EventArgs e)
        {
            // The three print-mode options are enabled only while printing or e-mail is checked.
            // Both handlers compute the same value, so the order of toggling does not matter.
            ewRdbAmbos.Enabled = (bool)(chkImprimir.Checked || chkEmail.Checked);
            ewRdbNoValorado.Enabled = (bool)(chkImprimir.Checked || chkEmail.Checked);
            ewRdbValorado.Enabled = (bool)(chkImprimir.Checked || chkEmail.Checked);
        }

        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            ewRdbAmbos.Enabled = (bool)(chkImprimir.Checked || chkEmail.Checked);
            ewRdbNoValorado.Enabled = (bool)(chkImprimir.Checked || chkEmail.Checked);
            ewRdbValorado.Enabled = (bool)(chkImprimir.Checked || chkEmail.Checked);
        }
        // Evento Shown del formulario
        private void frmCobrosCaja_Shown(object sender, EventArgs e)
        {
            _MostrarAccesoFavoritos = false;
            // Preparar formulario
            this._PrepararFormulario();
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                this.txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Hibrido;
                this.TxtEntrega._Tactil = false;
            }
            else
            {
                this.txtOperario1._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;

            }
            // inicializar variables del ¿Imprime?
            this.chkImprimir.Checked = !System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_notdef"));
            this.btNumerosTactiles1.Visible = true;

            // Comprueba si se está utilizando Paytef y si tiene un pago autorizado
            if (_oCobrosCaja._Admite_Cobro_PayTef() && _oCobrosCaja._Hay_Cobro_Tarjeta_PayTef_Efectuado())
            {
                this.btNumerosTactiles1.Enabled = false;
                this.ewdateTPV1.Enabled = false;
                this.txtFormaCobro1.Enabled = false;
                this.TxtEntrega.Enabled = false;
                this.txtOperario1.Enabled = false;
                this.btMultiples.Enabled = false;
                this.btAparcar.Enabled = false;
                string datafono = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paylink")) ? "datáfono Paytef" : " datáfono";
                _MessageBox("Cobro realizado por tarjeta via " + datafono + 
                    ", no se permite modificar el cobro.", 
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            // Comprobar si NO tiene el flag para Borrar/Modificar cobros realizados y se va a modificar un cobro.
            if (TxtEntrega.Value != decimal.Zero && !_oCobrosCaja._oOperario._Permitir_Borrar_Modificar_Cobros)
            {
                this.btNumerosTactiles1.Enabled = false;
                this.ewdateTPV1.Enabled = false;
                this.txtFormaCobro1.Enabled = false;
                this.TxtEntrega.Enabled = false;
                this.txtOperario1.Enabled = false;
                this.btMultiples.Enabled = false;
                this.txtConcepto.Enabled = false;
                _MessageBox("El operario no tiene permisos para borrar/modificar cobros.",
                                      MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            // The drawer opens on show only when wl_abcaja is true and wn_abrir_caja is at most 1.
            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_abcaja")) && System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_abrir_caja")) <= 1)
            {
                ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
            }
            // Mostrar datos cobro en Display = >
            if (_oCobrosCaja._Documento != null)
            {
                if ((_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && _oCobrosCaja._Documento._Cabecera._Display)
                {
                    // The current display text is saved before the total overwrites it, so
                    // FormClosed can restore it.
                    _cTextDisplay = ((Terminal)EW_GLOBAL._Terminal)._Display._Text;
                    ((Terminal)EW_GLOBAL._Terminal)._Display._Display_Total(_oCobrosCaja._Importe);
                }
            }

            // Amount, entry and change all use the decimal places of the collection's currency.
            Divisa loDivisa = new Divisa(_CobrosCaja._Divisa);
            TxtImporte.DecimalPlaces = loDivisa._Decimales;
            TxtEntrega.DecimalPlaces = loDivisa._Decimales;
            TxtCambio.DecimalPlaces = loDivisa._Decimales;
            _TxtEntregaSetFocus();

        }
        /// <summary>
        /// Sets _SelectOnEntry before selecting and focusing, so the current value is selected on
        /// entry.
        /// </summary>
        private void _TxtEntregaSetFocus()
        {
            this.TxtEntrega._SelectOnEntry = true;
            TxtEntrega.Select();
            TxtEntrega.Focus();
        }

        //Aparcar
        private void btAparcar_Click(object sender, EventArgs e)
        {
            _oCobrosCaja._Aparcar();
        }
        // Evento Change del codigo de cobro
        private void txtFormaCobro1__Codigo_Cambiado()
        {
            // Same guard as in the entry handler: changes made during preparation are ignored.
            if (this._lPrepararFormulario)
            {
                return; // Fuera si estamos en inicializando controles del formulario
            }

            // Calcular cotas
            TxtEntrega.Maximum = this._nMaximun;
            TxtEntrega.Minimum = this._nMinimun;

            // With no entry yet and a nonzero amount, a card method fills the entry with the full
            // amount, both on the collection object and in the box.
            if (TxtEntrega.Value == decimal.Zero && TxtImporte.Value != decimal.Zero)
            {
               if (_oCobrosCaja._EsTarjeta(txtFormaCobro1._Codigo))
                {
                    _oCobrosCaja._Entrega = _oCobrosCaja._Importe;
                    TxtEntrega.Value = TxtImporte.Value;
                }
            }

            // Si es NO EFECTIVO o NO VALE
            if (TxtEntrega.Value > TxtImporte.Value && !_oCobrosCaja._EsEfectivo(txtFormaCobro1._Codigo) && !_oCobrosCaja._EsVale(txtFormaCobro1._Codigo))
            {
                // Methods that are neither cash nor voucher give no change, so an entry above the
                // amount is cut back to it. For example, with an amount of 30, an entry of 50 by
                // card becomes 30.
                _oCobrosCaja._Entrega = _oCobrosCaja._Importe;
                TxtEntrega.Value = TxtImporte.Value;
            }

            if (!_oCobrosCaja._EsEfectivo(txtFormaCobro1._Codigo) && !_oCobrosCaja._EsVale(txtFormaCobro1._Codigo))
            {
                // For those methods, a negative amount becomes the lower bound and a positive one
                // the upper bound, so the entry cannot go past the amount.
                if (TxtImporte.Value < 0)
                {
                    TxtEntrega.Minimum = TxtImporte.Value;
                }
                else
                {
                    TxtEntrega.Maximum = TxtImporte.Value;
                }
            }

            // Si es un cobro normal.
            if (TxtImporte.Value > 0)
            {
                // A positive amount never allows a negative entry, whatever the earlier bounds
                // were.
                TxtEntrega.Minimum = decimal.Zero;
            }

            // Si se debe de grabar el cobro directamente lo haceos aquí sin 
            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cobdirecto")) == true)
            {
                // With wl_cobdirecto true, a zero entry is filled with the full amount and the
                // collection is accepted at once through _DoAceptar.
                if (TxtEntrega.Value == 0)
                {
                    _oCobrosCaja._Entrega = _oCobrosCaja._Importe;
                    TxtEntrega.Value = TxtImporte.Value;
                }
                _DoAceptar();
            }
        }

        #endregion "Eventos"

        /// <summary>
        /// Restores the display text saved in Shown, under the same type, document and display-flag
        /// condition.
        /// </summary>
        private void frmCobrosCaja_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Mostrar datos cobro en Display = >
            if ((_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && _oCobrosCaja._Documento != null && _oCobrosCaja._Documento._Cabecera._Display)
            {
                ((Terminal)EW_GLOBAL._Terminal)._Display._PrintDisplay(_cTextDisplay);
            }
        }

        public override void _AddonsAddCustomObject(Control toControl)
        {
            // Only add-on controls implementing IUserControlCobroTicket are added to ewtcCobros;
            // any other control throws.
            if (toControl is IUserControlCobroTicket)
            {
                ewtcCobros.AddUserControl(toControl as IAddOnsUserControl);
                return;
            }
            throw new Exception("Se intenta añadir un objeto que no cumple la interfaz IUserControlCobroTicket");
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, then the base form cleans
            // up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
