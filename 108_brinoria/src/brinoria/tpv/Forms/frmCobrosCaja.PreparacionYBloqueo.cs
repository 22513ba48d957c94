/*
 * Prepares a cash-collection form from its collection object and connects payments to an optional
 * cash device. _PrepararFormulario binds the operator, date, amount, tendered amount, concept and
 * currency controls, and filters the payment-method picker by currency. It restores any earlier
 * payment, then calls _BloquearControles and adapts the title and buttons to the collection type.
 * _BloquearControles derives one read-only flag from global settings and the collection state,
 * then applies it to the input controls. _Conexion_Cash passes a payment or refund to the device
 * from Cash._GetICash and writes the amount the device accepted back through a ref parameter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using brinoria.@global;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.tpv.Clases;
using brinoria.docventatpv;

namespace brinoria.tpv.Forms
{
	public partial class frmCobrosCaja : FormSatelite
	{
        # region "_PrepararFormulario"
        /// <summary>
        /// _lPrepararFormulario stays true for the whole setup and is set back to false by the last
        /// statement.
        /// </summary>
        void _PrepararFormulario()
		{
			_lPrepararFormulario = true;
			// Digits typed on the touch keypad go into the tendered-amount box.
			btNumerosTactiles1._otxtBox = TxtEntrega;

            // Each binding is cleared before it is added, because Windows Forms throws when a
            // second binding targets the same control property on a repeat call.
            txtOperario1.DataBindings.Clear();
            txtOperario1.DataBindings.Add("_Codigo", _oCobrosCaja, "_Operario", true);
            txtOperario1._ValidarClaveOperario = true;
            ewdateTPV1.DataBindings.Clear();
            ewdateTPV1.DataBindings.Add("Text", _oCobrosCaja, "_Fecha", true );

            // On a repeat call the existing Value binding is not added again; ReadValue pulls the
            // current _Importe into the control. DataBindings[0] is taken to be that Value
            // binding.
            if ( TxtImporte.DataBindings["Value"] != null )
            {
				TxtImporte.DataBindings[0].ReadValue();
            }
            else
            {
				TxtImporte.DataBindings.Add("Value", _oCobrosCaja, "_Importe", true );
            }
			if ( TxtEntrega.DataBindings["Value"] != null )
			{
				TxtEntrega.DataBindings[0].ReadValue();
			}
			else
			{
				TxtEntrega.DataBindings.Add("Value", _oCobrosCaja, "_Entrega", true );
			}

			// The change is the tendered amount minus the amount due; for example, 50 tendered
			// against 42.30 gives 7.70. It goes negative when less than the amount due is
			// tendered.
			TxtCambio.Value = _oCobrosCaja._Entrega - _oCobrosCaja._Importe;
			txtConcepto.DataBindings.Clear();
			txtConcepto.DataBindings.Add("Text", _oCobrosCaja, "_Concepto", true); 

            cmbDivisaVenta.DataBindings.Clear();
            // The currency combo is bound through _CobrosCaja, while the other controls use
            // _oCobrosCaja.
            cmbDivisaVenta.DataBindings.Add("_Codigo", this._CobrosCaja, "_Divisa", true);

            var cDivisa = this._CobrosCaja._Divisa;


            // The currency panel shows only when wl_torbetro is off, wl_divisaventa is on, and the
            // sale currency differs from the company currency.
            this.ewPanelDivisa.Visible = !Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_divisaventa")) && (cDivisa != EW_GLOBAL._Empresa._Moneda);

            // The currency is shown but cannot be edited here; it only filters the payment
            // methods.
            this.cmbDivisaVenta.Enabled = false;
            // For example, a currency code of EUR produces the filter moneda = 'EUR', so only
            // payment methods in that currency are listed.
            this.txtFormaCobro1._Browser_Condicion = string.Format("moneda = '{0}'", cDivisa);
			this.txtFormaCobro1._PrimeraVez = true;
            this.txtFormaCobro1._Refresh();
			// A tendered amount of zero means nothing has been paid yet, so the selection, code
			// and concept are cleared. Otherwise the first detail line of _lisDetalleMov must
			// exist, because it supplies the payment method, the amount and the concept.
			if (TxtEntrega.Value == 0)
			{
                this.txtFormaCobro1._Quitar_Seleccion_Grid();

                this.txtFormaCobro1._Codigo = "";
				txtConcepto.Text = "";
			}
			else
			{
                this.txtFormaCobro1._Codigo = this._oCobrosCaja._lisDetalleMov[0]._Forma_Cob;
                this.TxtEntrega.Value = this._oCobrosCaja._lisDetalleMov[0]._Entrega;
                this.txtConcepto.Text = this._oCobrosCaja._lisDetalleMov[0]._Concepto;
                                
            }

            this.txtFormaCobro1._Refresh();
			TxtEntrega._Refresh();
			txtConcepto.Refresh();
            // _BloquearControles runs next and sets txtOperario1._ReadOnly again from its own
            // result.
            this.txtOperario1._ReadOnly = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operTPV"));

			this._BloquearControles();
			// The tendered-amount limits are saved after locking, so they hold the control's
			// current range.
			_nMaximun = TxtEntrega.Maximum;
			_nMinimun = TxtEntrega.Minimum;
			// Only the three types below change the title or buttons; every other type keeps the
			// designer defaults.
			switch (_oCobrosCaja._Tipo)
			{
				case MovCaja.TipoCobro.EntregasAlbaranes:
					Text = "Entregas a cuenta de albaranes";
					btAparcar.Visible = false;
					btMultiples.Text = "&Múlt. entregas";
					break;
				case MovCaja.TipoCobro.EntregasPedidos:
					Text = "Entregas a cuenta de pedidos";
					btAparcar.Visible = false;
					btMultiples.Text = "&Múlt. entregas";
					break;
				case MovCaja.TipoCobro.CobrosPrevision:
                    // When more than one forecast is being collected, for example two items in
                    // _lisPrevis, the multiple-payments button is hidden.
                    if (_CobrosCaja != null && _CobrosCaja is CobrosPrevision && ((CobrosPrevision)_CobrosCaja)._lisPrevis.Count > 1)
                    {
                        btMultiples.Visible = false;
                    }
					Text = "Cobro de previsiones";
					btAparcar.Visible = false;
					ewRdbAmbos.Visible = false;
					ewRdbValorado.Visible = false;
					ewRdbNoValorado.Visible = false;
					break;
			}
            // The email checkbox appears only for a plain cash collection whose document is an
            // obveVanTPV.
            chkEmail.Visible = _oCobrosCaja._Documento != null && _oCobrosCaja._Documento is obveVanTPV && _oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja;

            _lPrepararFormulario = false;
		}
		#endregion

		#region "_BloquearControles"
		/// <summary>
		/// Los controles se bloquean si no hay caja asignada, si el módulo no está activo,
		/// si el arqueo ya está cerrado, si el formulario es de sólo lectura o si el
		/// documento es una factura.
		/// </summary>
		void _BloquearControles()
		{
            bool lSoloLectura = false;
            var sCaja = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_CajaTPV"));
            bool lSage50 = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50"));
            // With no cash register configured (a blank wc_CajaTPV), the form is read-only. It is
            // also read-only when wl_sage50 is on and the TPV module is inactive.
            lSoloLectura = string.IsNullOrWhiteSpace(sCaja) || (lSage50 && !EW_GLOBAL._ModuloActivo("TPV"));
            lSoloLectura = lSoloLectura || _oCobrosCaja._Arqueo != 0 || _ReadOnly || _EsDocumentoTFAC;
            lSoloLectura = lSoloLectura || _ReadOnly;

			_lSoloLectura = lSoloLectura;
			btNumerosTactiles1.Enabled = !lSoloLectura;
			ewdateTPV1.Enabled = !lSoloLectura;
			txtFormaCobro1.Enabled = !lSoloLectura;
			btAparcar.Enabled = !lSoloLectura;
            // For a TFAC document, the multiple-payments button stays enabled even when everything
            // else is locked.
            btMultiples.Enabled = !lSoloLectura || _EsDocumentoTFAC;

            txtFormaCobro1._ReadOnly = lSoloLectura;
			TxtEntrega.ReadOnly = lSoloLectura;
			txtOperario1._ReadOnly = lSoloLectura;
			txtConcepto.ReadOnly = lSoloLectura;

            // LockControls receives the opposite of the read-only flag.
            ewtcCobros.LockControls(!lSoloLectura);
        }
		#endregion

		/// <summary>
		/// The Accept button passes all of its work to _DoAceptar.
		/// </summary>
		void btDocAceptar1_Click(object sender, EventArgs e)
		{
			_DoAceptar();
		}

        bool _Conexion_Cash(ref decimal tnEntrega, decimal tnImporte, string tcFormaCobro)
        {
            ICash loCash = null;
            // With no cash device, the method returns true and tnEntrega keeps its incoming value.
            if (Cash._GetICash(out loCash))
            {
                // When the device's own customization takes over this payment, the method returns
                // false. That is its only false result.
                if (loCash._Personalizar(this._oCobrosCaja._Tipo, tcFormaCobro, tnImporte))
                {
                    return false;
                }

                // The device acts only when its configured payment method matches tcFormaCobro;
                // any other method returns true and leaves tnEntrega unchanged.
                if (loCash._CodigoFormaCobro == tcFormaCobro)
                {
                    switch (this._oCobrosCaja._Tipo)
                    {
                        case MovCaja.TipoCobro.CobrosCaja:
                            if (loCash._Permitir_CobrosCaja)
                            {
                                // A negative amount is a refund, and the device receives it as a
                                // positive value; for example, -20 is sent to _Abono as 20.
                                if (tnImporte < 0) //devolución de entrega
                                {
                                    Retiros _frmRetiros = new Retiros();

                                    if (loCash._Abono(_frmRetiros, tnImporte * -1))
                                    {
                                        tnEntrega = loCash._Entrega;

                                        // Sleep blocks the UI thread, and no messages are
                                        // processed during it, so Refresh is called to paint the
                                        // warning before the pause and to hide it after.
                                        if (!string.IsNullOrEmpty(loCash._Warning_Message))
                                        {
                                            this.ewlblWarning.Text = loCash._Warning_Message;
                                            this.ewlblWarning.Visible = true;
                                            ewlblWarning.BringToFront();
                                            this.ewlblWarning.Refresh();
                                            Thread.Sleep(4000);
                                            this.ewlblWarning.Visible = false;
                                            this.ewlblWarning.Refresh();
                                        }
                                    }
                                    else
                                    {
                                        this._MessageBox(loCash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                else if (loCash._Cobrar((obveVanTPV)this._oCobrosCaja._Documento, tnImporte)) //entrega
                                {
                                    // tnEntrega takes the device's amount even when an error
                                    // message comes back with a successful _Cobrar.
                                    tnEntrega = loCash._Entrega;
                                    if (string.IsNullOrWhiteSpace(loCash._Error_Message))
                                    {
                                        if (!string.IsNullOrEmpty(loCash._Warning_Message))
                                        {
                                            this.ewlblWarning.Text = loCash._Warning_Message;
                                            this.ewlblWarning.Visible = true;
                                            ewlblWarning.BringToFront();
                                            this.ewlblWarning.Refresh();
                                            // A warning after a normal collection stays visible
                                            // for six seconds; the other warnings stay for four.
                                            Thread.Sleep(6000);
                                            this.ewlblWarning.Visible = false;
                                            this.ewlblWarning.Refresh();
                                        }
                                    }
                                    else
                                    {
                                        this._MessageBox(loCash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                else
                                {
                                    this._MessageBox(loCash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }
                            break;
                        // Here the collection object is cast to CobrosPrevision, so this branch
                        // needs a forecast collection. Collection types not handled by this switch
                        // reach the device with no action taken.
                        case MovCaja.TipoCobro.CobrosPrevision:
                        
                            if (loCash._Permitir_CobrosFacturas)
                            {
                                if (tnImporte < 0) // Devolución cliente
                                {
                                    Retiros _frmRetiros = new Retiros();

                                    if (loCash._Abono(_frmRetiros, tnImporte * -1))
                                    {
                                        tnEntrega = loCash._Entrega;

                                        if (!string.IsNullOrEmpty(loCash._Warning_Message))
                                        {
                                            this.ewlblWarning.Text = loCash._Warning_Message;
                                            this.ewlblWarning.Visible = true;
                                            this.ewlblWarning.BringToFront();
                                            this.ewlblWarning.Refresh();
                                            Thread.Sleep(4000);
                                            this.ewlblWarning.Visible = false;
                                            this.ewlblWarning.Refresh();
                                        }
                                    }
                                    else
                                    {
                                        this._MessageBox(loCash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                else if (loCash._CobroFactura((CobrosPrevision)_oCobrosCaja, tnImporte))
                                {
                                    tnEntrega = loCash._Entrega;

                                    if (!string.IsNullOrEmpty(loCash._Warning_Message))
                                    {
                                        this.ewlblWarning.Text = loCash._Warning_Message;
                                        this.ewlblWarning.Visible = true;
                                        this.ewlblWarning.BringToFront();
                                        this.ewlblWarning.Refresh();
                                        Thread.Sleep(4000);
                                        this.ewlblWarning.Visible = false;
                                        this.ewlblWarning.Refresh();
                                    }
                                }
                                else
                                {
                                    this._MessageBox(loCash._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                                }
                            }
                            break;
                    }
                }
            }
            // When the device was used, its failures are reported in the message box and the
            // method still returns true; a failed call leaves tnEntrega at its incoming value.
            return true;
        }        
    }
}
