/*
 * Runs the payment-collection form's output and keyboard actions: printing after a collection,
 * exporting by email or file, saving add-on user controls, opening the multiple-payment dialog,
 * and turning Return in the amount box into a full payment. Printing and export read the same
 * three radio buttons and set the document's _Valorado flag before each output call, so "both"
 * yields a valued copy and then an unvalued one. What _Imprimir prints depends on the collection
 * type, the delivered amount and an add-on ticket validation.
 */
using System.Windows.Forms;
using System;
using System.Data;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.docventatpv;
using brinoria.tpv.Clases;
using brinoria.interficies;
using System.Linq;
using Unity.Resolution;
using Sage.Zip;

namespace brinoria.tpv.Forms
{
    public partial class frmCobrosCaja : FormSatelite
    {
        private void _Imprimir()
        {
            // Validado stays true unless the document is an obveVanTPV, in which case the add-on
            // validation run after the ticket decides it.
            bool Validado = true;
            bool RecibirConfigThA5 = false;

            if (_oCobrosCaja._Documento != null && _oCobrosCaja._Documento is obveVanTPV)
            {
                Validado = Convert.ToBoolean(_oCobrosCaja._Documento._Addons_Validar_Ticket0(TipoExecute.After));
            }

            if (chkImprimir.Checked)
            {
                // Because && binds tighter than ||, this passes when an amount was delivered, when
                // nothing was delivered and validation failed, or whenever _EsDocumentoTFAC is
                // set.
                if (_oCobrosCaja._Entrega != 0 || (_oCobrosCaja._Entrega == 0 && !Validado || _EsDocumentoTFAC))
                {
                    // Delivery types print once here; albaran deliveries may print further copies
                    // below when wl_ImpTicEnt is on.
                    if (_oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasPedidos)
                        _oCobrosCaja._Print();
                    if (_oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes)
                    {
                        // For albaran deliveries the wl_ImpTicEnt setting both enables the extra
                        // copies and is stored on the collection as _ImprimirTicketEntrega.
                        RecibirConfigThA5 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ImpTicEnt"));
                        _oCobrosCaja._ImprimirTicketEntrega = RecibirConfigThA5;
                    }
                    else
                        RecibirConfigThA5 = _oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosPrevision || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasPedidos ? false : true;
                    // Other types get these copies unless they are forecast collections or order
                    // deliveries.
                    if (RecibirConfigThA5 == true)
                    {
                        if (ewRdbValorado.Checked || ewRdbAmbos.Checked)
                        {
                            _oCobrosCaja._Documento._DocPrint._Valorado = true;
                            _oCobrosCaja._Print();
                        }

                        if (ewRdbNoValorado.Checked || ewRdbAmbos.Checked)
                        {
                            // With "both" selected this is the second print, after the valued one
                            // above.
                            _oCobrosCaja._Documento._DocPrint._Valorado = false;

                            _oCobrosCaja._Print();
                        }
                    }
                }
            }
            // Forecast collections print here whatever the delivered amount or validation result.
            if (chkImprimir.Checked)
            {
                if (_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosPrevision)
                {
                    _oCobrosCaja._Print();
                }
            }
        }

        private void _Email()
        {
            System.Collections.Generic.Dictionary<string, object> exportar = new System.Collections.Generic.Dictionary<string, object>();
            // Any dialog result other than OK cancels the export.
            System.Windows.Forms.DialogResult prevalidacion = showFormExportar(out exportar);
            if (prevalidacion != System.Windows.Forms.DialogResult.OK)
                return;
            // Export needs at least one destination, an email address or a file.
            if (string.IsNullOrWhiteSpace(Convert.ToString(exportar["DestinoEmail"])) && string.IsNullOrWhiteSpace(Convert.ToString(exportar["DestinoFichero"])))
                return;

            if (ewRdbValorado.Checked || ewRdbAmbos.Checked)
            {
                _oCobrosCaja._Documento._DocPrint._Valorado = true;
                _oCobrosCaja._Email_Exportar(exportar);
            }                
            if (ewRdbNoValorado.Checked || ewRdbAmbos.Checked)
            {
                _oCobrosCaja._Documento._DocPrint._Valorado = false;
                _oCobrosCaja._Email_Exportar(exportar);
            }                
        }

        protected bool _SaveCustomUserControls()
        {
            // Counts the add-on controls whose save reported failure.
            int apparoutOfRange = ewtcCobros.Save(AddOnsUserControlController.ActionType.StopOnError).Where(i => i.Result == false).ToList().Count();
            if (apparoutOfRange > 0)
            {
                // Setting None stops the form from closing with the result its button would give.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return false;
            }
            return true;
        }

        private void btMultiples_Click(object sender, EventArgs e)
        {
            bool bImprimir = chkImprimir.Checked;
            // iValorado codes the selection as 0 valued, 1 unvalued, 2 both; it stays 0 if no
            // button is checked.
            int iValorado = 0;
            if (ewRdbValorado.Checked)
                iValorado = 0;
            else if (ewRdbNoValorado.Checked)
                iValorado = 1;
            else if (ewRdbAmbos.Checked)
                iValorado = 2;
            // _Multiple stays true when the dialog is accepted, since this form then closes with
            // OK; otherwise it is reset to false.
            _oCobrosCaja._Multiple = true;
            frmCobrosCajaMultiples frmCobros = new frmCobrosCajaMultiples(this._oCobrosCaja, bImprimir, iValorado) { _CobrosCaja = this._CobrosCaja, FCobroMultipleFoco = FCobroMultipleFoco };
            frmCobros._ShowDialog();
            if (frmCobros.DialogResult == DialogResult.OK)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            _oCobrosCaja._Multiple = false;
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            bool validado = false;
            // wl_cob0ent decides whether Return with a zero amount on deliveries is swallowed
            // without filling the amount.
            bool bFocoBotones = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cob0ent"));

            if (this.TxtEntrega.ContainsFocus)
            {

                if (keyData == Keys.Return)
                {
                    // Return is handled here only for cash collections and deliveries on documents
                    // not yet paid, and for every forecast collection.
                    if ((_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosCaja || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasPedidos || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && !_oCobrosCaja._Documento._Documento_CobradoOPagado())
                    {
                        validado = true;
                    }
                    if (_oCobrosCaja._Tipo == MovCaja.TipoCobro.CobrosPrevision)
                    {
                        validado = true;
                    }
                    if (validado)
                    {
                        if (TxtEntrega.Value == 0)
                        {
                            if ((_oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasPedidos || _oCobrosCaja._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) && bFocoBotones)
                            {
                                return true;
                            }

                            // A zero entry means pay in full: with an amount due of 25, _Entrega
                            // becomes 25, and the binding is re-read or created so the box shows
                            // 25.
                            _oCobrosCaja._Entrega = _oCobrosCaja._Importe;
                            if(TxtEntrega.DataBindings["Value"] != null)
                            {
                                this.TxtEntrega.DataBindings[0].ReadValue();
                            } else
                            {
                                this.TxtEntrega.DataBindings.Add("Value", this._oCobrosCaja, "_Entrega", true);
                            }                            
                        }
                        // Returning true consumes Return after moving focus to the accept button;
                        // all other keys reach the base handler.
                        btDocAceptar1.Focus();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
