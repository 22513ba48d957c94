/*
 * Provides a button that posts a bank remittance to the accounts or reverses that posting. The
 * choice comes from _eAccionRealizar or, for its zero value, from whether the document is already
 * posted. Posting runs the document's blocking checks, then its warning checks with a chance to
 * stop, and then collects parameters from a confirmation dialog specific to the remittance type.
 * After a final confirmation it calls _Contabilizar under a wait cursor, and on failure calls
 * _DesContabilizar to undo what was written. Reversal runs the same sequence of check, confirm and
 * wait cursor around _DesContabilizar, and every outcome is reported through
 * FUNCTIONS._MessageBox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.interficies;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul;
using brinoria.contabilidad.Form;

namespace brinoria.contabilidad.UserControls
{
    public class btRemesaContabDescontab : ewbutton
    {
        /// <summary>
        /// Selects what a click does; any value other than Contabilizar or Descontabilizar must be
        /// the enum's zero value to reach the toggle case, otherwise the click does nothing.
        /// </summary>
        public AccionContabDescontabRemesa _eAccionRealizar;
        /// <summary>
        /// Remittance acted on; it must be assigned through _Documento before the button is
        /// clicked, since every path dereferences it without a check.
        /// </summary>
        private IRemesaBancaria _oDocumento;

        public btRemesaContabDescontab()
        {
            // The handler is attached once at construction, so each click runs exactly one post or
            // reverse attempt.
            Click += new EventHandler(ewbtRemesaContabDescontab_Click);
        }


        public IRemesaBancaria _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
     
        private void ewbtRemesaContabDescontab_Click(object sender, EventArgs e)
        {
            switch (_eAccionRealizar)
            {
                case AccionContabDescontabRemesa.Contabilizar:
                    contabilizarRemesa();
                    break;
                case AccionContabDescontabRemesa.Descontabilizar:
                    desContabilizarRemesa();
                    break;
                // The enum's zero value acts as a toggle: a document whose _Asentada is true is
                // reversed, any other is posted.
                case default(AccionContabDescontabRemesa):
                    if (_oDocumento._Asentada) desContabilizarRemesa();
                    else contabilizarRemesa();
                    break;
            }            
        }

        /// <summary>
        /// Returns true only when _Contabilizar succeeds; every earlier exit (failed check,
        /// declined warning, cancelled dialog, declined confirmation) returns false before anything
        /// is written.
        /// </summary>
        private bool contabilizarRemesa()
        {
            bool lbValido = false;
            // Both messages are cleared so the checks below fill them fresh and no text from an
            // earlier attempt is shown.
            _oDocumento._Error_Message = "";
            _oDocumento._Warning_Message = "";
            
            if (!_oDocumento._Comprobaciones_Contabilizar())
            {
                string lcTextError = _oDocumento._Error_Message;
                // The checks may fail without setting a message, so a generic text is used instead
                // of an empty box.
                if (string.IsNullOrWhiteSpace(lcTextError)) lcTextError = "No se puede contabilizar la remesa.";
                FUNCTIONS._MessageBox(lcTextError, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // Mensajes de alerta dependiendo de tipo de remesa
            if (!_oDocumento._Comprobaciones_Contabilizar_Warning())
                if (FUNCTIONS._MessageBox(_oDocumento._Warning_Message + Environment.NewLine + Environment.NewLine + "¿Desea continuar con la contabilización de la remesa?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    return false;
                

            var loParametros = new Dictionary<string, object>();
            string lcMensajeError = "";
            // A remittance type that is neither Cobro nor Pago leaves lbValido false, so the
            // method returns without any message.
            switch (_oDocumento._TipoRemesaBancaria)
            {
                case TipoRemesaBancaria.Cobro:
                    lcMensajeError = "";
                    lbValido = obtenerParametrosContabRemesaCobro(loParametros, ref lcMensajeError);
                    break;
                case TipoRemesaBancaria.Pago:
                    lcMensajeError = "";
                    lbValido = obtenerParametrosContabRemesaPago(loParametros, ref lcMensajeError);
                    break;
            }
            if (!lbValido) 
            {
                // A cancelled parameter dialog returns false with an empty message, so only real
                // validation failures show a box.
                if (!string.IsNullOrWhiteSpace(lcMensajeError))
                    FUNCTIONS._MessageBox(lcMensajeError, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return false;
            }

            // Button2 makes No the default answer, so pressing Enter does not post.
            if (FUNCTIONS._MessageBox("¿Está seguro de contabilizar la remesa?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return false;

            // Cursor proceso larga duracion
            System.Windows.Forms.Form loForm = FindForm();
            // La carga se muestra en el ventana activa o en la última del array de ventanas
            if (loForm == null) loForm = Application.OpenForms[Application.OpenForms.Count - 1];
            if (loForm != null)
                loForm.Cursor = Cursors.WaitCursor;

            lbValido = _oDocumento._Contabilizar(loParametros);            

            if (!lbValido)
            {
                FUNCTIONS._MessageBox(_oDocumento._Error_Message, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // A failed posting may have written part of the entries, so they are reversed; if
                // the reversal fails too, its own error text is shown as a second message.
                if (!_oDocumento._DesContabilizar()) // Eliminar contabilidad si una operación falla
                {
                    FUNCTIONS._MessageBox(_oDocumento._Error_Message, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }                
            }
            else FUNCTIONS._MessageBox("Remesa contabilizada correctamente.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The cursor is restored on both the success and the failure path before the result is
            // returned.
            if (loForm != null)
                loForm.Cursor = Cursors.Default;                        

            return lbValido;
        }
        /// <summary>
        /// Shows the collection confirmation dialog and, on acceptance, fills toParametros with the
        /// posting date, the posting form and the bank account; returns false with an empty message
        /// on cancel, or with a message when lines fall before the current period.
        /// </summary>
        private bool obtenerParametrosContabRemesaCobro(Dictionary<string, object> toParametros, ref string tcMensajeError)
        {
            tcMensajeError = "";

            string lcCtaBanco = "";
            // The bank account is derived from the document's bank and only seeds the dialog; the
            // value stored later is the one the dialog reports in _CtaBanco.
            CuentaBancaria loCuentaBancaria = new CuentaBancaria(_oDocumento._Banco);
            lcCtaBanco = loCuentaBancaria._Cuenta;

            List<IRemesaBancariaLinea> loPrevisionesCobro;
            // This method is only called for Cobro remittances, and the cast relies on the
            // document's concrete type matching that.
            RemesaBancariaCobro loDocumentoRemesaBancaria = (RemesaBancariaCobro)this._oDocumento;
            // Previsions and promissory notes keep their lines in different detail types; both are
            // cast to IRemesaBancariaLinea so the due-date check below can read _Vencim the same
            // way.
            if (_oDocumento._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
                loPrevisionesCobro = ((RemesaBancariaCobro.RemesaBancariaDetallePreviCl)loDocumentoRemesaBancaria._Detalle)._Items.Cast<IRemesaBancariaLinea>().ToList();
            else
                loPrevisionesCobro = ((RemesaBancariaCobro.RemesaBancariaDetallePagares)loDocumentoRemesaBancaria._Detalle)._Items.Cast<IRemesaBancariaLinea>().ToList();

            var frmRemesaBancariaCobroCnfAsentar = new frmRemesaBancariaCobroCnfAsentar(_oDocumento._TipoDocumentoRemesa, lcCtaBanco, loPrevisionesCobro);
            frmRemesaBancariaCobroCnfAsentar._ShowDialog();
            if (frmRemesaBancariaCobroCnfAsentar.DialogResult != DialogResult.OK) return false;

            // #46750: Comprobamos fechas de vencimiento de los pagarés/previsiones de la remesa, solo si seleccionamos asentar vencimientos
            if (frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaCobro == FormaContabilRemesaCobro.AsientoPorVencimEfecDto ||
                frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaCobro == FormaContabilRemesaCobro.AsientoPorVencimNoEfecDto)
            {
                var ldtIniPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                // Any line due before the period start blocks posting: with three lines of which
                // one is due a day before wd_periodoini, the count is 1 and the method returns
                // false with the message.
                var loPrevisionesEjerAnterior = loPrevisionesCobro.Where(x => x._Vencim < ldtIniPeriodo);
                if (loPrevisionesEjerAnterior.ToList().Count > 0)
                {
                    var lcTipo = _oDocumento._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones ? "previsiones" : "pagarés";
                    tcMensajeError = $"Se han detectado {lcTipo} con fecha de vencimiento correspondiente a un ejercicio anterior al actual." + 
                                     Environment.NewLine + Environment.NewLine + 
                                     $"Debido a la existencia de {lcTipo} con este tipo de vencimiento, no está permitido contabilizar la remesa realizando asientos por fechas de vencimiento pues se generarían asientos con fecha incorrecta.";
                    return false;
                }
            }

            // Clearing first means repeated calls never fail on a duplicate key; the keys are read
            // by _Contabilizar.
            toParametros.Clear();
            toParametros.Add("fechaasiento", frmRemesaBancariaCobroCnfAsentar._FechaAsiento);
            toParametros.Add("formacontabil", frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaCobro);
            toParametros.Add("ctabanco", frmRemesaBancariaCobroCnfAsentar._CtaBanco);
            return true;       
        }
        /// <summary>
        /// Works like the collection variant for payment remittances, but stores only the date and
        /// the posting form, with no bank account key.
        /// </summary>
        private bool obtenerParametrosContabRemesaPago(Dictionary<string, object> toParametros, ref string tcMensajeError)
        {
            tcMensajeError = "";

            RemesaBancariaPago loDocumentoRemesaBancaria = (RemesaBancariaPago)this._oDocumento;
            List<IRemesaBancariaLinea> loPrevisionesPago = ((RemesaBancariaPago.RemesaBancariaDetallePrevis)loDocumentoRemesaBancaria._Detalle)._Items.Cast<IRemesaBancariaLinea>().ToList();

            var frmRemesaBancariaCobroCnfAsentar = new frmRemesaBancariaPagoCnfAsentar(loPrevisionesPago);
            frmRemesaBancariaCobroCnfAsentar._ShowDialog();
            if (frmRemesaBancariaCobroCnfAsentar.DialogResult != DialogResult.OK) return false;

            // #46750: Comprobamos fechas de vencimiento de las previsiones de la remesa, solo si seleccionamos asentar vencimientos o proveedores
            if (frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaPago == FormaContabilRemesaPago.AsientoPorVencimEfecDto ||
                frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaPago == FormaContabilRemesaPago.AsientoPorVencimNoEfecDto ||
                frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaPago == FormaContabilRemesaPago.AsientoPorProveedEfecDto ||
                frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaPago == FormaContabilRemesaPago.AsientoPorProveedNoEfecDto)
            {
                var ldtIniPeriodo = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
                var loPrevisionesPagoEjerAnterior = loPrevisionesPago.Where(x => x._Vencim < ldtIniPeriodo);

                if (loPrevisionesPagoEjerAnterior.ToList().Count > 0)
                {
                    // The message names the grouping actually chosen: due-date forms give "fechas
                    // de vencimiento", supplier forms give "proveedores".
                    string lcTipo = frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaPago == FormaContabilRemesaPago.AsientoPorVencimEfecDto || frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaPago == FormaContabilRemesaPago.AsientoPorVencimNoEfecDto ? "fechas de vencimiento" : "proveedores";
                    tcMensajeError = $"Se han detectado previsiones con fecha de vencimiento correspondiente a un ejercicio anterior al actual." +
                                     Environment.NewLine + Environment.NewLine +
                                     $"Debido a la existencia de previsiones con este tipo de vencimiento, no está permitido contabilizar la remesa realizando asientos por {lcTipo} pues se generarían asientos con fecha incorrecta.";
                    return false;
                }
            }

            toParametros.Clear();
            toParametros.Add("fechaasiento", frmRemesaBancariaCobroCnfAsentar._FechaAsiento);
            toParametros.Add("formacontabil", frmRemesaBancariaCobroCnfAsentar._eFormaContabilRemesaPago);            
            return true;
        }
        /// <summary>
        /// Returns true only when _DesContabilizar succeeds; only the error message is cleared
        /// because this path has no warning step.
        /// </summary>
        private bool desContabilizarRemesa()
        {
            _oDocumento._Error_Message = "";

            if (!_oDocumento._Comprobaciones_DesContabilizar())
            {
                string lcTextError = _oDocumento._Error_Message;
                if (string.IsNullOrWhiteSpace(lcTextError)) lcTextError = "No se puede descontabilizar la remesa.";
                FUNCTIONS._MessageBox(lcTextError, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // No is again the default answer so an accidental Enter does not reverse the posting.
            if (FUNCTIONS._MessageBox("¿Está seguro de descontabilizar la remesa?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return false;

            // Cursor proceso larga duracion
            System.Windows.Forms.Form loForm = FindForm();
            // La carga se muestra en el ventana activa o en la última del array de ventanas
            if (loForm == null) loForm = Application.OpenForms[Application.OpenForms.Count - 1];
            if (loForm != null)
                loForm.Cursor = Cursors.WaitCursor;

            bool lbValido = _oDocumento._DesContabilizar();

            // On failure the document's error text is shown as is, even if it is empty.
            if (!lbValido)
                FUNCTIONS._MessageBox(_oDocumento._Error_Message, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else FUNCTIONS._MessageBox("Remesa descontabilizada correctamente.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Information);



            if (loForm != null)
                loForm.Cursor = Cursors.Default;


            return lbValido;
        }

     
    }
}
