/*
 * A collection remittance line ties one promissory note to one customer account. Setting `_Pagare`
 * or `_Cuenta` outside loading, once both are filled in, runs `validarPagare`. That method loads
 * the note and checks that it exists, is not settled or in another remittance, is not already on a
 * line, and fits the credit limit. On success `rellenarLineaDatosPagare` copies the note's data,
 * re-totals the remittance and saves the line. On failure the stored value is kept, and the reason
 * is left in the remittance's `_Error_Message_LineaRemesa`.
 */
using System;
using System.Collections.Generic;
using brinoria.cliente;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    public partial class RemesaBancariaCobro : RemesaBancaria
    {
        public partial class RemesaBancariaDetallePagares : ewbase.ewManteTRel<RemesaBancariaDetallePagares.Linea, RemesaBancariaDetallePagares.Clave>
        {
            public partial class Linea : ILinTRel, IRemesaBancariaLineaPagare, IRemesaBancariaLinea
            {

                private string _cEmpresa = "";
                /// <summary>
                /// Starts as ten spaces, matching the fixed width the setter pads to.
                /// </summary>
                private string _cPagare = new string(' ', 10);
                private string _cCuenta = "";
                private string _cNombrecuenta = "";
                private DateTime? _dVencim = DateTime.Now;
                private string _cConcepto = "";
                private DateTime? _dFecReme = DateTime.Now;


                [ewbase.DocumentoBase.ReportProperty("Pagare", "", "Pagaré:")]
                public string _Pagare
                {
                    get { return _cPagare; }
                    set
                    {
                        if (value == null) { value = new string(' ', 10); }
                        var vcPagareOld = _cPagare;
                        // Normalises to a fixed width, for example " 123 " becomes "123" followed
                        // by seven spaces.
                        value = value.Trim().PadRight(10, ' ');

                        // Trimmed values are compared, so an edit that only changes whitespace
                        // does nothing.
                        if (value.Trim() != vcPagareOld.Trim())
                        {
                            // While the parent is loading, the value is stored without validation,
                            // so existing lines are not re-checked or re-saved.
                            if (_oParent._isLoading)
                            {
                                _cPagare = value;
                            }
                            else
                            {
                                // A note is validated only when an account is already present. If
                                // validation fails, the old note stays and no other field changes.
                                if (!string.IsNullOrWhiteSpace(_cCuenta) && !string.IsNullOrWhiteSpace(value))
                                {
                                    PagareCobro vePagareCobro;
                                    if (validarPagare(_cCuenta, value, out vePagareCobro))
                                    {
                                        _cPagare = value;
                                        rellenarLineaDatosPagare(vePagareCobro);
                                    }
                                }
                                else
                                {
                                    _cPagare = value;
                                }
                            }
                        }
                    }
                }

                [ewbase.DocumentoBase.ReportProperty("Cuenta", "", "Cuenta:")]
                public string _Cuenta
                {
                    get { return _cCuenta; }
                    set
                    {
                        if (value == null) { value = ""; }
                        var vcCuentaOld = _cCuenta;
                        // The account is normalised by `_Punto_Por_Ceros` before it is compared.
                        value = functions.FUNCTIONS._Punto_Por_Ceros(value, 0);

                        if (_cCuenta.Trim() != value.Trim() && _oParent != null)
                        {
                            // A true result puts back the current account. The old and new values
                            // then match, so the block below is skipped and the edit is dropped.
                            if (_oParent.CamposTRel_Validar_Valor(nameof(_Cuenta), value, this))
                            {
                                value = _cCuenta;
                            }
                        }

                        if (value.Trim() != vcCuentaOld.Trim())
                        {
                            if (_oParent._isLoading)
                            {
                                _cCuenta = value;
                            }
                            else
                            {
                                // With a note already entered, the account is only accepted if
                                // that note validates for it. Otherwise the account is stored as
                                // typed.
                                if (!string.IsNullOrWhiteSpace(value) && !string.IsNullOrWhiteSpace(_cPagare))
                                {
                                    PagareCobro vePagareCobro;
                                    if (validarPagare(value, _cPagare, out vePagareCobro))
                                    {
                                        _cCuenta = value;
                                        rellenarLineaDatosPagare(vePagareCobro);
                                    }
                                    else
                                    {
                                        // A rejected account keeps the old code, but its shown
                                        // name is cleared.
                                        _NombreCuenta = "";
                                    }
                                }
                                else
                                {
                                    _cCuenta = value;
                                }
                            }
                        }
                    }
                }

                [ewbase.DocumentoBase.ReportProperty("Nombrecuenta", "", "Nombre:")]
                public string _NombreCuenta { get { return _cNombrecuenta; } set { _cNombrecuenta = value; } }

                [ewbase.DocumentoBase.ReportProperty("Vencim", "dd/MM/yyyy", "Vencimiento:")]
                public DateTime? _Vencim { get { return _dVencim; } set { _dVencim = value; } }

                [ewbase.DocumentoBase.ReportProperty("Importe", "", "Importe:")]
                public decimal _Importe { get { return _nImporte; } set { _nImporte = value; } }

                [ewbase.DocumentoBase.ReportProperty("Concepto", "", "Concepto:")]
                public string _Concepto { get { return _cConcepto; } set { _cConcepto = value; } }

                [ewbase.DocumentoBase.ReportProperty("Fecreme", "", "Fecha remesa:")]
                public DateTime? _FecReme { get { return _dFecReme; } set { _dFecReme = value; } }

                public object _Parent
                {
                    get { return _oParent; }
                    set { _oParent = (RemesaBancariaDetallePagares)value; }
                }
                /// <summary>
                /// The remittance is reached through the parent, so a line without a parent cannot
                /// validate or total.
                /// </summary>
                public RemesaBancariaCobro _oRemesa { get { return _oParent._oRemesa; } }

                public Linea()
                {
                }

                /// <summary>
                /// A line counts as complete only when both the note and the account are non-blank.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Pagare) && !string.IsNullOrWhiteSpace(_Cuenta);
                }

                private bool validarPagare(string tcCuenta, string tcPagare, out PagareCobro toPagareCobro)
                {
                    // The message is cleared first, so a check that passes leaves no old error
                    // behind.
                    _oRemesa._Error_Message_LineaRemesa = "";
                    string vcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                    toPagareCobro = new PagareCobro();
                    toPagareCobro._Empresa = vcEmpresa;
                    toPagareCobro._Cliente = tcCuenta;
                    toPagareCobro._Pagare = tcPagare;

                    // After the key fields are set, the note counts as existing only if its state
                    // is `MostrandoRegistro`.
                    if (toPagareCobro._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "El pagaré introducido no existe.";
                        return false;
                    }

                    // A note with an accounting entry is rejected. So is one whose remittance
                    // number is neither 0 nor `_Numero`, which lets a note already in this
                    // remittance pass.
                    if (!string.IsNullOrWhiteSpace(toPagareCobro._Asiento) || (toPagareCobro._Remesa != 0 && toPagareCobro._Remesa != _Numero))
                    {
                        _oRemesa._Error_Message_LineaRemesa = "El pagaré introducido ya está remesado o cobrado.";
                        return false;
                    }

                    Dictionary<string, object> voParams = new Dictionary<string, object>();
                    voParams["_Pagare"] = toPagareCobro._Pagare;
                    voParams["_Cuenta"] = toPagareCobro._Cliente;
                    // Any existing line with the same note and account means a duplicate.
                    if (_oParent._GetItem(voParams, false) != null)
                    {
                        _oRemesa._Error_Message_LineaRemesa = "El pagaré introducido ya está incorporado a la remesa.";
                        return false;
                    }

                    // Only the change in amount is checked against credit. For example, a line now
                    // worth 100 taking a note of 250 checks an increase of 150. No message is set
                    // here when this fails.
                    if (!_oRemesa._RevisarCreditoEntidad(-_Importe + toPagareCobro._Importe, true))
                    {
                        return false;
                    }

                    return true;
                }

                /// <summary>
                /// The amounts are copied before `_Totalizar` runs, so the remittance totals
                /// include the new amount. The line is saved only after that.
                /// </summary>
                private void rellenarLineaDatosPagare(PagareCobro loPagareCobro)
                {
                    _Importe = loPagareCobro._Importe;
                    _Vencim = loPagareCobro._Fecha_Vencim;
                    _Concepto = loPagareCobro._Concepto;
                    _FecReme = loPagareCobro._Fecha_Remesa;

                    _oRemesa._Totalizar();
                    _oParent._SaveItem(this);
                }
            }

        }
    }
}
