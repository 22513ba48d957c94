/*
 * Exposes the unit price in the document currency, VAT type, cost and two discount values of a
 * purchase document line as properties over change-tracking field objects. Getters turn a null
 * stored value into zero, so reads always yield a decimal. Most setters keep a clone of the field
 * before the change, move the current value into _OldVal, store the new one and act only when
 * _Changed reports a difference. The price and discount setters then run ContinuarMaximoLinea, a
 * recalculation and an extension hook before raising a line event on the owning document; cost and
 * VAT type only raise the event.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using CallaBex.ERP.SEPA;
using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin
        {
            #region Propiedades

            public decimal _PrecioDivisa
            {
                get
                {
                    // Writing zero back into the field means later setters and _Changed compare
                    // against 0 rather than null.
                    if (_nPrecioDivisa._NewVal == null)
                    {
                        _nPrecioDivisa._NewVal = (decimal)0.0;
                    }
                    return Convert.ToDecimal(_nPrecioDivisa._NewVal);
                }
                set
                {
                    if (_nPrecioDivisa._NewVal == null)
                    {
                        _nPrecioDivisa._NewVal = (decimal) 0.0;
                    }

                    bool bValido = true;

                    // Validation runs only in multi-currency documents and only when the value
                    // differs from the current one. The current price is first rounded with the
                    // header currency's _MascaraPrecioVenta. The new value is stored only when
                    // Validar_Precio returns false.
                    if (_oDocumentoRef._Multidivisa && Convert.ToDecimal(_nPrecioDivisa._NewVal) != value)
                    {
                        bValido = !Validar_Precio(value,
                                           _oDocumentoRef._Cabecera._oDivisa._MascaraPrecioVenta.Redondeo(
                                                           Convert.ToDecimal(_nPrecioDivisa._NewVal)));
                    }

                    if (bValido)
                    {
                        // The clone captures the state before the overwrite, so
                        // ContinuarMaximoLinea receives the previous price.
                        ewCampo campoLinOld = _nPrecioDivisa._Clonar();
                        _nPrecioDivisa._OldVal = _nPrecioDivisa._NewVal;
                        _nPrecioDivisa._NewVal = value;

                        ewCampo campoLinNew = _nPrecioDivisa._Clonar();

                        if (_nPrecioDivisa._Changed())
                        {
                            // When this returns false the setter exits with the new value already
                            // stored in the field. No recalculation, hook or event follows.
                            if (!ContinuarMaximoLinea("PRECIODIVISA", campoLinOld,
                                            Convert.ToDecimal(_nPrecioDivisa._NewVal)))
                            {
                                return;
                            }

                            // This is called after the store so the recalculation reads the new
                            // price.
                            Recalcular_Precios("PRECIO", 1);

                            //Gestión de los delegados
                            string _cError = string.Empty;
                            ExtensionesComprasExt.__Gestion_Delegada_Ext_PrecioDivisa(this, value, ref _cError);

                            // campoLinNew was cloned before the recalculation and the hook, so its
                            // new value is refreshed here. Listeners then receive whatever _NewVal
                            // holds after both have run.
                            campoLinNew._NewVal = _nPrecioDivisa._NewVal;

                            _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.PrecioDivisa, this,
                                                          campoLinNew);
                        }
                    }
                }
            }

            public string _TipoIva
            {
                get
                {
                    return _cTipoIva;
                }
                set
                {
                    // Both sides are trimmed, so a change of padding alone does not count as a
                    // change and raises no event. The stored value keeps its spaces. A null value
                    // or a null current value throws on Trim.
                    ewCampo campoLinOld = new ewCampo(_cTipoIva.Trim(),value.Trim());
                    _cTipoIva = value;

                    if (campoLinOld._Changed())
                    {
                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.TipoIva,
                                                      this, campoLinOld);
                    }
                }
            }

            public decimal _Coste
            {
                get
                {
                    if (_nCoste._NewVal == null)
                    {
                        _nCoste._NewVal = (decimal) 0.0;
                    }
                    return Convert.ToDecimal(_nCoste._NewVal);
                }
                set
                {
                    // Cost has no maximum check, recalculation or hook. The clone is taken after
                    // the store, so the event carries both the old and the new value.
                    if (_nCoste._NewVal == null) _nCoste._NewVal = (decimal)0.0;

                    _nCoste._OldVal = _nCoste._NewVal;
                    _nCoste._NewVal = value;

                    ewCampo campo = _nCoste._Clonar();

                    if (_nCoste._Changed())
                    {
                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Coste,
                                                      this, campo);
                    }
                }
            }

            public virtual decimal _Dto1
            {
                get
                {
                    if (_nDto1._NewVal == null) _nDto1._NewVal = (decimal)0.0;
                    return Convert.ToDecimal(_nDto1._NewVal);
                }
                set
                {
                    if (_nDto1._NewVal == null)
                    {
                        _nDto1._NewVal = (decimal)0.0;
                    }
                    // Example: changing 0 to 10 leaves campoLinOld at 0 while the field holds old
                    // 0 and new 10. ContinuarMaximoLinea("DTO1", campoLinOld, 10) then decides
                    // whether the line is recalculated.
                    ewCampo campoLinOld = _nDto1._Clonar();
                    _nDto1._OldVal = _nDto1._NewVal;
                    _nDto1._NewVal = value;

                    ewCampo _CampoLinNew = _nDto1._Clonar();

                    if (_nDto1._Changed())
                    {
                        //Control del descuento máximo
                        if (!ContinuarMaximoLinea("DTO1", campoLinOld, Convert.ToDecimal(_nDto1._NewVal)))
                        {
                            return;
                        }
                        // The line amount is recalculated only after the discount limit has been
                        // accepted.
                        _Recalcular_Importe(true);

                        // Gestion delegada 
                        string _cError = string.Empty;
                        ExtensionesComprasExt.__Gestion_Delegada_Ext_Dto1(this, value, ref _cError);

                        // The value is refreshed in case the recalculation or the hook changed the
                        // discount after the clone was taken.
                        _CampoLinNew._NewVal = _nDto1._NewVal;

                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Dto1,
                                                      this, _CampoLinNew);

                    }
                }
            }

            /// <summary>
            /// Mirrors _Dto1, with the "DTO2" key for the maximum check and its own extension hook.
            /// </summary>
            public virtual decimal _Dto2
            {
                get
                {
                    if (_nDto2._NewVal == null)
                    {
                        _nDto2._NewVal = (decimal)0.0;
                    }
                    return Convert.ToDecimal(_nDto2._NewVal);
                }
                set
                {
                    if (_nDto2._NewVal == null)
                    {
                        _nDto2._NewVal = (decimal)0.0;
                    }
                    ewCampo campoLinOld = _nDto2._Clonar();
                    _nDto2._OldVal = _nDto2._NewVal;
                    _nDto2._NewVal = value;

                    ewCampo _CampoLinNew = _nDto2._Clonar();

                    if (_nDto2._Changed())
                    {
                        //Control del descuento máximo
                        if (!ContinuarMaximoLinea("DTO2", campoLinOld, Convert.ToDecimal(_nDto2._NewVal)))
                        {
                            return;
                        }

                        // As with the first discount, the amount is recalculated only once
                        // ContinuarMaximoLinea has allowed the change.
                        _Recalcular_Importe(true);

                        // Gestion delegada 
                        string _cError = string.Empty;
                        ExtensionesComprasExt.__Gestion_Delegada_Ext_Dto2(this, value, ref _cError);

                        _CampoLinNew._NewVal = _nDto2._NewVal;

                        // The event uses the Dto2 field identifier and the refreshed clone, so
                        // listeners see the final second discount.
                        _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Dto2,
                                                      this, _CampoLinNew);

                    }
                }
            }

            #endregion
        }
    }
}
