/*
 * Handles the change events for payment method, cadastral reference, currency, exchange rate,
 * country and the RECC checkbox on the accounts maintenance form. Several handlers act only while
 * the maintenance is editing a record or entering a new one. They move values between the controls
 * and the account's related data in _Cuenta._DatosRelacionados, then redraw controls with
 * ActualizarControlVisualConValorDeNegocio. A payment-method change can, once the user confirms,
 * rebuild the instalment lines of the related client, supplier or account. A currency change first
 * runs its Before validation, which can reset the text to the company currency, and only then
 * stores the currency and locks or unlocks the exchange rate.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using brinoria.clientes.UserControls;
using System.Resources;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : FormMante
    {

        /// <summary>
        /// Copies the chosen payment method's instalments, and for clients its financial surcharge,
        /// into the related entity, asking the user before each overwrite.
        /// </summary>
        private void TxtFormaPago__Codigo_Cambiado()
        {
            if (_ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                return;
            }
            // Skipped while the screen is loading, so that filling the field from a stored record
            // never prompts the user or rewrites instalments.
            if (!_lCargandoPantalla)
            {
                // iCont and the percentage accumulator are shared by the three branches below.
                // Only one branch runs, so both start at zero for whichever one rebuilds the
                // lines.
                int iCont = 0;
                bool bChanged = false;
                string forma = txtFormaPago._Codigo;
                brinoria.cliente.FormaDePago fp = new brinoria.cliente.FormaDePago(forma);
                bool hasPercentages = false;
                decimal valorGiro100 = 0M, acumPorcentajesAsignadosAGiros = 0M;

                if (fp._Giros.Count > 0)
                {
                    // If any instalment has a non-zero percentage, every percentage is copied
                    // exactly as stored, zeros included. An equal split is used only when all of
                    // them are zero.
                    hasPercentages = fp._Giros.Any((brinoria.cliente.FormaDePago.FPagoGiro x) => x._Porcentaje != decimal.Zero);
                    if (!hasPercentages)
                    {
                        // Si no se informaron porcentajes en los giros de la forma de pago, se reparte en todos los giros por igual el 100%
                        valorGiro100 = FUNCTIONS._Round(100M / fp._Giros.Count, 2);
                    }
                }

                // Only clients get the financial surcharge check below. Suppliers and the other
                // account types only have their instalments rebuilt.
                if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
                {
                    Cliente c = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                    // The prompt appears only when the payment method defines instalments and
                    // differs from the client's current one. Otherwise the existing instalments
                    // are left alone.
                    if (fp._Giros.Count > 0 && c._FormaPago != forma && _MessageBox("¿ Desea cambiar los días de giros del cliente ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                    {
                        Cliente.Giros g = c._TRelGiros;
                        // Old lines are removed first so the new set replaces them instead of
                        // being appended after them.
                        g._DeleteItemAll();
                        foreach (brinoria.cliente.FormaDePago.FPagoGiro gi in fp._Giros)
                        {
                            iCont++;
                            Cliente.Giros.Giro gr = g._NewItem(-1);
                            // Instalments are numbered from 1 in the order the payment method
                            // lists them.
                            gr._NumGiro = iCont;
                            gr._Giro = gi._Giro;
                            if (hasPercentages)
                            {
                                gr._Porcentaje = gi._Porcentaje;
                            }
                            else if (iCont < fp._Giros.Count)
                            {
                                gr._Porcentaje = valorGiro100;
                                acumPorcentajesAsignadosAGiros += valorGiro100;
                            }
                            else
                            {
                                // The last instalment takes whatever is left of 100. With 3
                                // instalments and an equal share of 33.33, the first two add 66.66
                                // to the accumulator and the last gets 33.34, so the total is
                                // exactly 100.
                                gr._Porcentaje = FUNCTIONS._Round(100M - acumPorcentajesAsignadosAGiros, 2);
                            }
                        }
                        // Rebinds the instalments grid to the rebuilt collection so it shows the
                        // new lines.
                        BindingClientes(g);
                        // Both the checkbox and the business value are set, so the screen and the
                        // data agree on full-month instalments.
                        girosMante._CheckMeses.Checked = fp._GirosMesesCompletos;
                        _Cuenta._DatosRelacionados._Giros._GirosMesesCompletos = fp._GirosMesesCompletos;
                        bChanged = true;
                    }
                    // The surcharge check runs whether or not the instalments were replaced. It
                    // compares the payment method's surcharge with the one on the client record.
                    decimal otherRecargo = fp._Recargo;
                    if (otherRecargo != c._RecargoFinanciero)
                    {
                        DialogResult r = _MessageBox("Esta forma de pago, actualmente tiene asignado un recargo financiero." +
                                                   "\n\n¿ Quiere actualizar el recargo financiero de la ficha de este cliente con el que tiene la forma de pago ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No);
                        if (r == DialogResult.Yes)
                        {
                            c._RecargoFinanciero = otherRecargo;
                            ActualizarControlVisualConValorDeNegocio(ewnuRecargoFinan);
                        }
                        // Set even when the user answers No, so the Tab below is still sent
                        // whenever the surcharges differ.
                        bChanged = true;
                    }
                }
                else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
                {
                    Proveedor p = (Proveedor)_Cuenta._DatosRelacionados._Entidad;
                    if (fp._Giros.Count > 0 && p._FormaPago != forma && _MessageBox("¿ Desea cambiar los días de giros del proveedor ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                    {
                        Proveedor.Giros g = p._TRelGiros;
                        g._DeleteItemAll();
                        foreach (brinoria.cliente.FormaDePago.FPagoGiro gi in fp._Giros)
                        {
                            iCont++;
                            Proveedor.Giros.Giro gr = g._NewItem(-1);
                            gr._NumGiro = iCont;
                            gr._Giro = gi._Giro;
                            if (hasPercentages)
                            {
                                gr._Porcentaje = gi._Porcentaje;
                            }
                            else if (iCont < fp._Giros.Count)
                            {
                                gr._Porcentaje = valorGiro100;
                                acumPorcentajesAsignadosAGiros += valorGiro100;
                            }
                            else
                            {
                                gr._Porcentaje = FUNCTIONS._Round(100M - acumPorcentajesAsignadosAGiros, 2);
                            }
                        }
                        BindingProveedores(g);
                        girosMante._CheckMeses.Checked = fp._GirosMesesCompletos;
                        _Cuenta._DatosRelacionados._Giros._GirosMesesCompletos = fp._GirosMesesCompletos;
                        bChanged = true;
                    }
                }
                else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cuenta465 || _Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo)
                {
                    // 465 accounts and short/long-term debt accounts keep their instalments on a
                    // Cuenta entity. This branch rebuilds the lines without calling a grid
                    // rebinding method.
                    Cuenta c = (Cuenta)_Cuenta._DatosRelacionados._Entidad;
                    if (fp._Giros.Count > 0 && c._FormaPago != forma && _MessageBox("¿ Desea cambiar los días de giros de la cuenta ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                    {
                        Cuenta.Giros g = c._TRelGiros;
                        g._DeleteItemAll();
                        foreach (FormaDePago.FPagoGiro gi in fp._Giros)
                        {
                            iCont++;
                            Cuenta.Giros.Giro gr = g._NewItem(-1);
                            gr._NumGiro = iCont;
                            gr._Giro = gi._Giro;
                            if (hasPercentages)
                            {
                                gr._Porcentaje = gi._Porcentaje;
                            }
                            else if (iCont < fp._Giros.Count)
                            {
                                gr._Porcentaje = valorGiro100;
                                acumPorcentajesAsignadosAGiros += valorGiro100;
                            }
                            else
                            {
                                gr._Porcentaje = FUNCTIONS._Round(100M - acumPorcentajesAsignadosAGiros, 2);
                            }
                        }
                        girosMante._CheckMeses.Checked = fp._GirosMesesCompletos;
                        _Cuenta._DatosRelacionados._Giros._GirosMesesCompletos = fp._GirosMesesCompletos;
                        bChanged = true;
                    }
                }

                if (bChanged)
                {
                    // Sends a Tab keystroke to move focus off the payment-method field, but only
                    // after something was changed or offered.
                    SendKeys.Send("{TAB}");
                }
            }
        }

        /// <summary>
        /// Rejects a non-blank candidate whose parsed reference is empty. The only exceptions are
        /// territory 5 with a situation other than 1 or 3, and any other territory with situation 3
        /// or 4. For example, territory 5 with situation 3 is rejected, while territory 2 with
        /// situation 4 is accepted.
        /// </summary>
        private void TxtReferCatastral__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (!string.IsNullOrWhiteSpace(tcValorCandidato))
            {
                RefCatastral _catastral = new RefCatastral(tcValorCandidato);
                if (string.IsNullOrWhiteSpace(_catastral._Referencia) && ((_catastral._Territorio != 5 && _catastral._Situacion != 3 && _catastral._Situacion != 4) || (_catastral._Territorio == 5 && (_catastral._Situacion == 1 || _catastral._Situacion == 3))))
                {
                    FUNCTIONS._MessageBox("No es posible seleccionar una referencia catastral sin referencia.", "Referencia catastral", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, (FormBase)null);
                    tlOk = false;
                }

                _catastral = null;
            }
        }

        /// <summary>
        /// Outside editing or new-entry states _result stays false, so nothing below runs. When
        /// validation fails, the text box is put back to the company currency and the account is
        /// not updated.
        /// </summary>
        private void CmbDivisa2__Codigo_Cambiado()
        {
            bool _result = false;
            if ((_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                _result = true; // BEFORE

                CmbDivisa2__Codigo_Cambiado_Before(ref _result);
                if (!_result)
                    cmbDivisa2._GetTextBox().Text = _cMonedaEmpresa;
            }

            if (_result)
            {

                // The exchange rate is zeroed and locked when the currency is blank, equals the
                // company currency, or _lEsCuentaBancoCajaDivisa is set. In every other case it
                // can be edited.
                if (string.IsNullOrWhiteSpace(cmbDivisa2._Codigo) || cmbDivisa2._Codigo == _cMonedaEmpresa || _lEsCuentaBancoCajaDivisa)
                {
                    _Cuenta._DatosRelacionados._DatosFacturacion._Cambio = 0;
                    ewnuCambio._ReadOnly = true;
                }
                else
                    ewnuCambio._ReadOnly = false;

                // Redraws the exchange-rate control after it may have been zeroed above.
                ActualizarControlVisualConValorDeNegocio(ewnuCambio);

                /* Si la divisa está en blanco o es la de la empresa, _LimiteCreditoMoneda = _cMonedaEmpresa */
                if (string.IsNullOrWhiteSpace(cmbDivisa2._Codigo) || cmbDivisa2._Codigo == _cMonedaEmpresa)
                    _Cuenta._DatosRelacionados._DatosFacturacion._LimiteCreditoMoneda = _cMonedaEmpresa;

                // Stored even when blank, so clearing the combo also clears the account currency.
                _Cuenta._Divisa = cmbDivisa2._Codigo;

                // Redraws cmbDivisa1 from the business object after the account currency has
                // changed.
                ActualizarControlVisualConValorDeNegocio(cmbDivisa1);
            }
        }

        /// <summary>
        /// tlOk starts true and each check can only set it false. Several checks can fail in the
        /// same call, and each one shows its own message. The checks read the raw text box text,
        /// not _Codigo.
        /// </summary>
        private void CmbDivisa2__Codigo_Cambiado_Before(ref bool tlOk)
        {

            tlOk = true;

            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                string codigo = cmbDivisa2._GetTextBox().Text;
                if (!string.IsNullOrWhiteSpace(codigo) && codigo != _cMonedaEmpresa)
                {
                    // Both the form-level _lRecc flag and the account's own RECC mark must be set
                    // for this block to apply.
                    if (_lRecc && _Cuenta._DatosRelacionados._DatosFacturacion._RECC)
                    {
                        FUNCTIONS._MessageBox("Con la casilla RECC marcada, no se puede informar una divisa diferente de la divisa por defecto de la empresa.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        tlOk = false;
                    }
                    // For client accounts, a foreign currency is refused once any SEPA mandate
                    // exists on the related entity.
                    if (CONTABILIDAD._EsCliente(_ewMante._Codigo))
                    {
                        if (_Cuenta._DatosRelacionados._Entidad._TRelMandatos._Items.Count > 0)
                        {
                            FUNCTIONS._MessageBox("No está permitido informar una divisa diferente de la divisa de la empresa por que la cuenta de cliente ya tiene mandatos SEPA declarados.", "Cuentas", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (FormBase)null);
                            tlOk = false;
                        }
                    }
                }

                // Runs even for a blank or company-currency code, so accented characters are
                // always refused.
                if (HasDiacritics(codigo))
                {
                    tlOk = false;
                    FUNCTIONS._MessageBox("No se permiten acentos en el código de la divisa", "Divisa", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                }
            }
        }

        /// <summary>
        /// Runs with the candidate value before it is applied, and ignores a null sender. It blocks
        /// the change for clients that Cliente.ExistenCuotasDistintaDivisa reports for the
        /// candidate currency.
        /// </summary>
        private void CmbDivisa2__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (sender != null && (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo))
            {
                if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente && Cliente.ExistenCuotasDistintaDivisa((Cliente)_Cuenta._DatosRelacionados._Entidad, tcValorCandidato))
                {
                    FUNCTIONS._MessageBox("No se puede cambiar la divisa." + Environment.NewLine + Environment.NewLine + "Para poder cambiar la divisa el cliente no puede tener cuotas asignadas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    tlOk = false;
                }

            }
        }

        /// <summary>
        /// A positive rate enables the limit date. A zero or negative rate is forced to 0. When the
        /// rate control is disabled or the rate is not positive, the date is reset to its MinDate
        /// and disabled. For example, entering -5 leaves a rate of 0 and a blank, disabled limit
        /// date.
        /// </summary>
        private void EwnuCambio_ValueChanged(object sender, EventArgs e)
        {
            bool _enabled = false;
            if (ewnuCambio.Enabled)
            {
                if (ewnuCambio.Value > 0M)
                {
                    _enabled = true;
                }
                else
                {
                    ewnuCambio.Value = 0M;
                    ewFechaLimiteCambio.Enabled = false;
                }
            }
            if (!_enabled)
            {
                ewFechaLimiteCambio.Value = ewFechaLimiteCambio.MinDate;
            }
            ewFechaLimiteCambio.Enabled = _enabled;
        }

        /// <summary>
        /// Pushes the validated limit date to the business object through the shared refresh
        /// helper.
        /// </summary>
        private void EwFechaLimiteCambio_Validated(object sender, EventArgs e)
        {
            ActualizarControlVisualConValorDeNegocio(ewFechaLimiteCambio);
        }

        private void TxtPais__Codigo_Cambiado()
        {
            // Computed before the binding is written back below, so it compares the new code with
            // the domicile country as it was before this change.
            bool _PaisContabiliad = (_Cuenta._DatosRelacionados._Domicilio._Pais != txtPais._Codigo);

            if (txtPais.DataBindings.Count > 0)
                txtPais.DataBindings[0].WriteValue();

            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Cliente)
            {
                Cliente _cl = (Cliente)_Cuenta._DatosRelacionados._Entidad;
                // CIF validation is switched on only when the country is blank or "034".
                txtCIF._Validacion = string.IsNullOrWhiteSpace(txtPais._Codigo) || txtPais._Codigo == "034";
                // Clients that are not national lose the surcharge, get the surcharge checkbox
                // disabled, and have _NoApli_Impuesto_Artic set to true. National clients get the
                // checkbox back unless the screen is read-only.
                if (_cl._TipoCliente != Cliente.TipoCliente.Nacional)
                {
                    _cl._Recargo = false;
                    ActualizarControlVisualConValorDeNegocio(ewchRecargo);
                    ewchRecargo.Enabled = false;

                    _cl._NoApli_Impuesto_Artic = true;
                }
                else
                {
                    ewchRecargo.Enabled = _NivelAcceso != _TiposAccesosPantalla.SoloLectura;
                }
                ActualizarControlVisualConValorDeNegocio(cmbDivisa2);
            }
            else if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta == TipoDatosRelacionadosCuenta.Proveedor)
            {
                Proveedor _proveedor = (Proveedor)_Cuenta._DatosRelacionados._Entidad;

                txtCIF._Validacion = string.IsNullOrWhiteSpace(txtPais._Codigo) || txtPais._Codigo == "034";

                ActualizarControlVisualConValorDeNegocio(cmbDivisa2);
            }

            if (_Cuenta._DatosRelacionados._TipoDatosRelacionadosCuenta != TipoDatosRelacionadosCuenta.SinDefinir)
            {
                // The IBAN warning is shown only when the country actually changed, the field is
                // enabled, the account code is filled in, the form is editing or entering a
                // record, and an IBAN is present.
                if (_PaisContabiliad && txtPais.Enabled && !string.IsNullOrWhiteSpace(ewtextboxCodigo.Text))
                {
                    if ((_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) && !string.IsNullOrWhiteSpace(_Cuenta._DatosRelacionados._DatosBancarios._CuentaIban))
                    {
                        _MessageBox("Ha cambiado el país, revise los dígitos IBAN en las cuentas bancarias introducidas.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None);
                    }
                }
            }
        }
        /// <summary>
        /// Refuses to check RECC while cmbDivisa1 holds a currency other than the company's, which
        /// matches the RECC rule in the currency Before validation. Unchecking raises this event
        /// again, but Checked is then false, so it does not loop.
        /// </summary>
        private void EwchRecc_CheckedChanged(object sender, EventArgs e)
        {
            if ((_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo) &&
                ewchRecc.Checked && !string.IsNullOrWhiteSpace(cmbDivisa1._Codigo) && cmbDivisa1._Codigo != _cMonedaEmpresa)
            {
                FUNCTIONS._MessageBox("No se permite marcar la casilla RECC ya que el proveedor tiene informada una divisa diferente a la de la empresa actual.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                ewchRecc.Checked = false;
            }
        }
    }
}
