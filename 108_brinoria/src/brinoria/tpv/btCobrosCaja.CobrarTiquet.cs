/*
 * Charges the current point-of-sale document when its cash-register button is used, moving through
 * a fixed chain of checks before any payment is taken. An empty document, a ticket already
 * invoiced under another letter or a document sent offline ends the call with true, while a
 * read-only screen, a non-billable ticket, an invalid document or a missing number ends it with
 * false. The add-ons run a Before hook that can veto the whole call, and an After hook that runs
 * once a charge goes through. Non-ticket documents are printed instead of charged. Tickets either
 * take a zero-amount shortcut or open the CobrosCaja dialog, and a successful charge then triggers
 * the new-document button on the same form.
 */
#region

using System;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Clases;
using static brinoria.functions.ExtensionesFUNCTIONS;
using static brinoria.@global.EW_GLOBAL;

#endregion

namespace brinoria.tpv
{
    /// <summary>
    /// Objeto para Cobros de las cajas del TPV.
    /// </summary>
    public partial class btCobrosCaja : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Cobra el documento actual del TPV.
        /// </summary>
        /// <param name="tbVeDelClick">Indica si la llamada viene del click del botón</param>
        public bool _CobrarTiquet(Boolean tbVeDelClick = false)
        {
            // lbResposta ends up holding the Before add-on result and is what the method returns
            // at the end; each early exit returns its own constant instead.
            Boolean lbResposta = true;
            String lsLetra = "";
            Boolean lbTpvCargado = false;
            // With nothing to charge, a message is shown only when the user clicked, so calls from
            // code stay silent; the method returns true either way.
            if (_oDocumento._Documento_Vacio())
            {
                if (tbVeDelClick)
                {
                    // Only the wording changes: tickets are described as charged, every other
                    // document type as printed.
                    if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket)
                    {
                        _oDocumento._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede cobrar este documento.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else
                    {
                        _oDocumento._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede imprimir este documento.",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                return true;
            }
            else
            {
                // The add-ons may veto here; on false everything below is skipped and the method
                // returns false.
                lbResposta = _oDocumento._AddonsCobrarTiquet(TipoExecute.Before);
                if (lbResposta)
                {
                    // The document is saved before the guards below, so it stays saved even when
                    // one of them then stops the charge.
                    _oDocumento._Save();

                    // lbEsTFAC is true only when the header is an obveVanCabTPV flagged as TFAC;
                    // such documents skip the already-charged check.
                    Boolean lbEsTFAC = _oDocumento._Cabecera is obveVanCabTPV && _oDocumento._Cabecera._EsDocumentoTFAC;

                    if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket
                        && !String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura)
                        && !lbEsTFAC)
                    {
                        // The IsNullOrWhiteSpace test above guarantees at least one character. For
                        // example, Factura "F123" gives "F", which is treated as already charged
                        // and returns true, while "T001" carries on.
                        lsLetra = _oDocumento._Cabecera._Factura.Substring(0, 1);

                        if (lsLetra != "T" && lsLetra != "V" && lsLetra != "A")
                        {
                            if (tbVeDelClick)
                            {
                                _oDocumento._MessageBox("El documento está marcado como cobrado." + Environment.NewLine +
                                                        "No se puede cobrar este documento otra vez.",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }

                            return true;
                        }
                    }

                    // The offline check applies to every document type and returns true, so the
                    // caller does not see it as a failure.
                    if (_Documento._Doc_Enviado_Offline())
                    {
                        _Documento._MessageBox("No se puede realizar entregas a cuenta, el documento ya ha sido enviado por Offline.",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No);
                        return true;
                    }

                    // With no hosting form found, the screen is treated as writable.
                    Boolean lbReadonly = false;
                    FormBase lFormBase = (FormBase)FindForm();
                    if (lFormBase != null)
                    {
                        lbReadonly = lFormBase._ReadOnly;
                    }

                    // Unlike the other guards, this message is shown whether or not the call came
                    // from a click.
                    if (lbReadonly)
                    {
                        _oDocumento._MessageBox("El usuario tiene acceso de sólo lectura en esta pantalla.\n\nNo se permite realizar cobros.",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return false;
                    }

                    // _Facturable is read only when the header actually exposes a property with
                    // that name, so headers without it pass this check.
                    if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket
                        && FUNCTIONS._Control_Tiene_Propiedad(_oDocumento._Cabecera, "_Facturable")
                        && !_oDocumento._Cabecera._Facturable)
                    {
                        if (tbVeDelClick)
                        {
                            _oDocumento._MessageBox("No se puede cobrar un ticket marcado como no facturable.",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }

                        return false;
                    }

                    // This method shows no message of its own when validation fails.
                    if (!_oDocumento._Es_Valido())
                    {
                        return false;
                    }

                    int lnAbrirEn = this.__Abrir_Formulario_En();
                    // Without a document number nothing is charged, and the user gets the message
                    // in the else branch below.
                    if (_oDocumento != null && !String.IsNullOrWhiteSpace(_oDocumento._Numero))
                    {
                        // Non-ticket documents go to the print dialog, and a new document is
                        // started only if printing returned true; the method returns true in
                        // either case.
                        if (_oDocumento._TipoDocumento != eTipoDocumento.Ticket)
                        {
                            lbResposta = _oDocumento._Show_Print(lnAbrirEn);
                            if (lbResposta)
                            {
                                NuevoDocumento();
                            }

                            return true;
                        }

                        // The zero-amount shortcut is offered only to tickets that have no invoice
                        // yet.
                        if (String.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                        {
                            Boolean lbSigueCobrando = true;
                            // For obveVanTPV documents the add-ons can stop the zero-amount
                            // path; other types keep it enabled.
                            if (_Documento != null && _Documento is obveVanTPV)
                            {
                                lbSigueCobrando = _Documento._Addons_Validar_Ticket0(TipoExecute.After);
                            }

                            // Example: total 25.00 with entregas of 25.00 gives 0, so the ticket
                            // is charged without the dialog and lbTpvCargado becomes true, which
                            // skips CobrosCaja.
                            if (_oDocumento._Pie._TotalDocumento - _Documento._TotalEntregas() == 0
                                && lbSigueCobrando)
                            {
                                _oDocumento._Cobrar_Tiquet();
                                // The default button is No, so pressing Enter skips printing.
                                if ((DialogResult)_Documento._MessageBox("Ticket con importe 0. ¿ Desea imprimirlo ?",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No)
                                    == DialogResult.Yes)
                                {
                                    _oDocumento._Print();
                                }

                                lbTpvCargado = true;
                            }
                        }

                        if (lbTpvCargado == false)
                        {
                            // The dialog takes the register, operator and year from global
                            // variables and today's date; _Load is called before _Show.
                            CobrosCaja lCobrosCaja = new CobrosCaja();
                            lCobrosCaja._Caja = _GetVariable("wc_cajatpv").ToString().Trim();
                            lCobrosCaja._Fecha = DateTime.Today;
                            lCobrosCaja._Operario = _GetVariable("wc_operariotpv").ToString().Trim();
                            lCobrosCaja._Ejercicio = Convert.ToString(_GetVariable("wc_any"));
                            lCobrosCaja._Documento = _oDocumento;
                            lCobrosCaja._Tactil = _Tactil;

                            lCobrosCaja._Load();
                            // _Show reports whether a charge was made, and the document is
                            // refreshed only in that case.
                            lbTpvCargado = lCobrosCaja._Show();

                            if (lbTpvCargado)
                            {
                                _oDocumento._Refresh();
                            }

                            // This reservation prompt runs whether or not the dialog succeeded,
                            // for reserved tickets whose invoice starts with "T".
                            if (_Documento._TipoDocumento == eTipoDocumento.Ticket
                                && _Documento._Cabecera._Reservar
                                && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura)
                                && _Documento._Cabecera._Factura.Substring(0, 1) == "T")
                            {
                                if ((DialogResult)_Documento._MessageBox("¿ Desea quitar la reserva del documento actual ?",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK)
                                    == DialogResult.Yes)
                                {
                                    _oDocumento._Cabecera._Reservar = false;
                                    _oDocumento._Actualizar_Reserva();
                                }
                            }

                            // If the dialog was accepted with no entrega, on a document that is
                            // not parked and with no voucher, it counts as not charged. The
                            // document is saved and then reloaded from the database.
                            if (lbTpvCargado && lCobrosCaja._Entrega == 0
                                && !_oDocumento._Cabecera._Aparcado
                                && !lCobrosCaja._Vale)
                            {
                                lbTpvCargado = false;
                                _oDocumento._Save();
                                // The keys are copied first so the same document can be reloaded
                                // after its data is unloaded.
                                String lsEmpresa = _oDocumento._Empresa;
                                String lsNumeroDoc = _oDocumento._Numero;
                                String lsLetraDoc = _oDocumento._Letra;
                                _oDocumento._DescargarDatos();
                                _oDocumento._Load(lsEmpresa, lsNumeroDoc, lsLetraDoc);
                            }
                        }

                        // The After add-on result is ignored here. The btDocNuevoVentas button is
                        // searched for through all nested controls, and its action is run with
                        // false to start a new document.
                        if (lbTpvCargado)
                        {
                            _oDocumento._AddonsCobrarTiquet(TipoExecute.After);
                            Form lForm = FindForm();
                            if (lForm != null)
                            {
                                Control[] lControl = lForm.Controls.Find("btDocNuevoVentas", true);
                                lForm = null;
                                if (lControl.Length > 0)
                                {
                                    ((btDocNuevoVentas)lControl[0])._Ejecutar_Accion_BtNuevo_Click(false);
                                }
                            }
                        }

                        // The invoice is read back from C_ALBVEN using the concatenated empresa,
                        // number and letter as the key. This runs even when no charge was made,
                        // and a linked form is refreshed only when an invoice exists.
                        String lsFac = DB.SQLValor("C_ALBVEN", "EMPRESA+NUMERO+LETRA", _oDocumento._Empresa + _oDocumento._Numero + _oDocumento._Letra, "FACTURA").ToString();
                        if (!String.IsNullOrWhiteSpace(lsFac))
                        {
                            if (_oDocumento._LinkForm)
                            {
                                _oDocumento._Refrescar_Form();
                            }
                        }
                    }
                    else
                    {
                        // This overload is given a title, "Arqueo de caja", unlike the other
                        // messages in this method.
                        _oDocumento._MessageBox("Debe haber número de documento para realizar un cobro", "Arqueo de caja",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
            }

            // Reached only when the Before add-on hook allowed the call or rejected it; in the
            // rejected case this returns false.
            return lbResposta;
        }
    }
}
