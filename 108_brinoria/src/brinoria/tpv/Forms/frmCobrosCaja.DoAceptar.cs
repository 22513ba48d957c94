/*
 * Handles the accept action of the cash-collection form, in the order validate, charge, save, then
 * print. A TFAC document only prints and may email. Otherwise, on an editable first pass, it
 * checks the form of payment and the closed month, runs the cash connection, validates the amounts
 * and syncs the amount controls with _oCobrosCaja. It then charges a card terminal when one
 * applies and saves. Each failure sets DialogResult to None so the form stays open. After any pass
 * that does not return early, _lProcesado, printing, the cash drawer and the email follow.
 */
using Microsoft.Win32;
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.docventatpv;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.tpv.Clases;

namespace brinoria.tpv.Forms
{
    public partial class frmCobrosCaja : FormSatelite
    {
        protected virtual void _DoAceptar() {
            bool _bDatosCorrectos = false;

            // TFAC documents skip validation and saving entirely. Only printing and the optional
            // email run before returning.
            if (_EsDocumentoTFAC)
            {
                _Imprimir();

                if (_oCobrosCaja._Documento != null && _oCobrosCaja._Documento is obveVanTPV && _oCobrosCaja._Documento._Cabecera._Tipo_Doc == 1 && (_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && chkEmail.Checked)
                {
                    _Email();
                }

                return;
            }

            // A read-only form of payment with _Arqueo at zero ends here without touching
            // DialogResult.
            if ((this.txtFormaCobro1._ReadOnly && this._oCobrosCaja._Arqueo == 0)) {
                return;
            }

            // _lProcesado makes a second accept do nothing once a pass has completed.
            if (!this._lProcesado)
            {
                if (!this._lSoloLectura)
                {
                    if (string.IsNullOrWhiteSpace(this.txtFormaCobro1._Codigo))
                    {
                        FUNCTIONS._MessageBox("No se ha seleccionado ninguna forma de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        // None cancels the OK close, so the user can correct the input.
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (FUNCTIONS._Comprovar_Mes_Cerrado(this._oCobrosCaja._Fecha))
                    {
                        FUNCTIONS._MessageBox("El mes en el que desea realizar el cobro está cerrado.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (!this._oCobrosCaja._Cobrado)
                    {
                        decimal decEntrega = TxtEntrega.Value;
                        // Only a true result lets the payment continue. The ref argument can come
                        // back with a different delivered amount, which is copied back to
                        // TxtEntrega.
                        bool cancelado = this._Conexion_Cash(ref decEntrega, TxtImporte.Value, txtFormaCobro1._Codigo);

                        if (!cancelado)
                        {
                            DialogResult = DialogResult.None;
                            return;
                        }

                        if (TxtEntrega.Value != decEntrega)
                        {
                            TxtEntrega.Value = decEntrega;
                        }
                    }

                    if (!this._oCobrosCaja._Validar_Datos(TxtEntrega.Value, TxtImporte.Value, txtFormaCobro1._Codigo, ref _bDatosCorrectos))
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    if (TxtImporte.DataBindings["Value"] != null)
                    {
                        // The binding directions differ. The amount control is refreshed from
                        // _oCobrosCaja, while the delivered amount is written into _Entrega, so
                        // the change below is computed from the object's values.
                        TxtImporte.DataBindings[0].ReadValue();
                    }
                    else
                    {
                        TxtImporte.DataBindings.Add("Value", this._oCobrosCaja, "_Importe", true);
                    }

                    if (TxtEntrega.DataBindings["Value"] != null)
                    {
                        TxtEntrega.DataBindings["Value"].WriteValue();
                    }
                    else
                    {
                        TxtEntrega.DataBindings.Add("Value", this._oCobrosCaja, "_Entrega", true);
                    }

                    // For example, _Entrega 50.00 and _Importe 42.30 give a change of 7.70.
                    TxtCambio.Value = this._oCobrosCaja._Entrega - this._oCobrosCaja._Importe;
                    TxtCambio.Refresh();

                    // The terminal is charged only when it exists, the code is a card, something
                    // was delivered and _Admite_Cobro_PayTef allows it. This happens before _Save,
                    // so a declined charge saves nothing.
                    if (_oCobrosCaja._oDataFono != null && _oCobrosCaja._EsTarjeta(txtFormaCobro1._Codigo) && TxtEntrega.Value != 0 && _oCobrosCaja._Admite_Cobro_PayTef())
                    {
                        _oCobrosCaja._oDataFono._Imprimir = chkImprimir.Checked;

                        if (!_oCobrosCaja._oDataFono._ProcesarCobro(_oCobrosCaja._lisDetalleMov.ToList<IMovCajaLinea>()))
                        {
                            if (!string.IsNullOrWhiteSpace(_oCobrosCaja._oDataFono._Mensaje_Error))
                            {
                                _MessageBox(_oCobrosCaja._oDataFono._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }

                            DialogResult = DialogResult.None;
                            return;
                        }
                    }

                    // The error text is shown only when _Save supplies one; the form stays open
                    // either way.
                    if (!this._oCobrosCaja._Save())
                    {
                        if (!string.IsNullOrWhiteSpace(this._oCobrosCaja._Error_Message))
                        {
                            _MessageBox("No se puede realizar el cobro." + Environment.NewLine + this._oCobrosCaja._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        DialogResult = DialogResult.None;
                        return;
                    }
                    if (!this._SaveCustomUserControls())
                    {
                        // A failing custom control save returns without resetting DialogResult.
                        return;
                    }
                }

                // In read-only mode validation and saving are skipped, but the pass is still
                // marked processed and closes with OK.
                this._lProcesado = true;
                DialogResult = DialogResult.OK;
                this._Imprimir();
                // The drawer opens only when wl_abcaja is true and wn_abrir_caja equals exactly 2.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_abcaja")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_abrir_caja")) == 2)
                {
                    ((Terminal)EW_GLOBAL._Terminal)._AbrirCaja();
                }
                // This is the same email condition as the TFAC branch: a obveVanTPV document of
                // type 1, a cash or delivery-note collection, and the email box ticked.
                if (_oCobrosCaja._Documento != null && _oCobrosCaja._Documento is obveVanTPV && _oCobrosCaja._Documento._Cabecera._Tipo_Doc == 1 && (_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && chkEmail.Checked)
                {
                    _Email();
                }

            }
        }
    }
}
