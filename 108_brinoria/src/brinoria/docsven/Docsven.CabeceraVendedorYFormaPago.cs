/*
 * Header properties of a sales document for seller, operator, printed flag and payment method. The
 * seller and operator setters keep old and new values in field-tracking objects. On a real change
 * they mark the owning document as modified and raise a header event that carries a clone of the
 * field. Only a seller change recalculates the document commission. An operator change in TPV mode
 * can open an operator selection dialog and refresh the form.
 */
namespace brinoria.docsven
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using brinoria.ewbase;
    using brinoria.cliente;
    using brinoria.interficies;

    public partial class Docsven
    {
        #region DocVentaCabecera

        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            /// <summary>
            /// Código del vendedor
            /// </summary>
            public virtual string _Vendedor
            {
                // A null stored value is replaced by an empty string and written back, so later
                // reads and setters never see null.
                get { if (_ewCampoVendedor._NewVal == null) _ewCampoVendedor._NewVal = string.Empty; return Convert.ToString(this._ewCampoVendedor._NewVal); }
                set
                {
                    if (_ewCampoVendedor._NewVal == null)
                        _ewCampoVendedor._NewVal = string.Empty;

                    // The previous value is saved before the overwrite, so that _Changed can
                    // compare the old and new values.
                    this._ewCampoVendedor._OldVal = this._ewCampoVendedor._NewVal;
                    this._ewCampoVendedor._NewVal = value;

                    ewCampo _ewCampoVend = this._ewCampoVendedor._Clonar();
                    if (this._ewCampoVendedor._Changed())
                    {
                        _oDocVentaRef._Control_Modificado(true);

                        // The commission depends on the seller, so it is recalculated before
                        // listeners are notified.
                        _oDocVentaRef._Calcular_Comision_Doc();

                        _ewCampoVend._NewVal = this._ewCampoVendedor._NewVal;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Vendedor, _ewCampoVend);
                    }
                }
            }

            /// <summary>
            /// Código del operario
            /// </summary>
            public virtual string _Operario
            {
                get { if (_ewCampoOperario._NewVal == null) _ewCampoOperario._NewVal = string.Empty; return Convert.ToString(this._ewCampoOperario?._NewVal); }
                set
                {
                    bool bActualizarFormulario = false;

                    if (_ewCampoOperario._NewVal == null)
                        _ewCampoOperario._NewVal = string.Empty;

                    this._ewCampoOperario._OldVal = this._ewCampoOperario._NewVal;
                    this._ewCampoOperario._NewVal = value;

                    // The clone is taken before the dialog may replace _NewVal, which is why the
                    // final value is copied into it before the event is raised.
                    ewCampo _ewCampoOper = this._ewCampoOperario._Clonar();

                    // The operator object's code follows the assigned value even when _Changed
                    // reports no change.
                    _oOperario._Codigo = value;

                    if (this._ewCampoOperario._Changed())
                    {
                        _oDocVentaRef._Control_Modificado(true);

                        if (_OperTpv)
                        {
                            // When no previous operator is remembered, it is seeded from the
                            // form's default for "_Operario". Assigning that default then does not
                            // open the dialog.
                            if (string.IsNullOrWhiteSpace(_lcOperarioOld) 
                                && _oDocVentaRef._oForm != null)
                            {
                                object _oValorDefecto = _oDocVentaRef._oForm._Obtener_Valor_Defecto_CampoCap("_Operario");
                                if (_oValorDefecto != null)
                                    _lcOperarioOld = Convert.ToString(_oValorDefecto);
                            }

                            // The comparison uses trimmed values, so "OP1 " against "OP1" counts
                            // as equal and no dialog opens.
                            if (_lcOperarioOld.Trim() != _ewCampoOperario._NewVal.ToString().Trim())
                            {
                                string _Oper = _Show_frmSelOper(_ewCampoOperario._NewVal.ToString());

                                if (!string.IsNullOrWhiteSpace(_Oper))
                                {
                                    _ewCampoOperario._NewVal = _Oper;
                                    _oDocVentaRef._Cambiar_Operario_Defecto(_Oper);
                                    bActualizarFormulario = true;
                                }
                                else
                                {
                                    // An empty selection from the dialog reverts the field to the
                                    // value it held before this assignment.
                                    _ewCampoOperario._NewVal = _ewCampoOperario._OldVal;
                                }

                                // The accepted value is remembered, so a later assignment of the
                                // same operator does not prompt again.
                                _lcOperarioOld = _ewCampoOperario._NewVal.ToString().Trim();
                                _oOperario._Codigo = Convert.ToString(_ewCampoOperario._NewVal);
                            }
                        }
                        else
                        {
                            // Outside TPV mode, an operator change calls
                            // _Cambiar_Tipo_Documento_Habitual on the document instead of showing
                            // the dialog.
                            _oDocVentaRef._Cambiar_Tipo_Documento_Habitual();
                        }

                        _ewCampoOper._NewVal = _ewCampoOperario._NewVal;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Operario, _ewCampoOper);

                        // The form is refreshed only when the dialog returned an operator, and
                        // only after the event has been raised.
                        if (bActualizarFormulario)
                        {
                            _oDocVentaRef._Refrescar_Form();
                        }

                    }
                }
            }


            /// <summary>
            /// Obtiene o establece la referencia al objeto Operario.
            /// </summary>
            public Operario _oOperario
            {
                get
                {
                    // An operator object without a code takes its code lazily from _Operario
                    // whenever _Operario is not blank.
                    if (string.IsNullOrWhiteSpace(_oOper._Codigo) && !string.IsNullOrWhiteSpace(_Operario))
                    {
                        _oOper._Codigo = _Operario;
                    }
                    return _oOper;
                }
                set { _oOper = value; }
            }

            /// <summary>
            /// Indica si el documento ha sido impreso.
            /// </summary>
            public bool _Impreso
            {
                get { return _bImpreso; }
                set { _bImpreso = value; }
            }


            /// <summary>
            /// Código de la forma de pago del documento
            /// </summary>
            public virtual string _FormaPago
            {
                get { return _cFormaPago; }
                set
                {
                    // The modified flag receives the result of a trimmed comparison. For example,
                    // "CON " to "CON" passes false. The event is still raised in that case, with a
                    // null field.
                    _oDocVentaRef._Control_Modificado(_cFormaPago.Trim() != value.Trim());
                    _cFormaPago = value;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.FormaPago, null);
                }
            }


            /// <summary>
            /// Forma de pago del documento
            /// </summary>
            public virtual FormaDePago _FormaDePago
            {
                get
                {
                    // Because && binds tighter than ||, the object is rebuilt in two cases: a code
                    // exists but no object is cached yet, or the cached object's code differs. For
                    // example, a cached "A" with _cFormaPago "B" yields new FormaDePago("B").
                    if (!string.IsNullOrEmpty(_cFormaPago) && _oFormaPago == null || _oFormaPago?._Codigo != _cFormaPago)
                    {
                        _oFormaPago = new FormaDePago(_cFormaPago);
                    }
                    return _oFormaPago;
                }
            }
        }
        #endregion
    }
}
