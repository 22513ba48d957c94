/*
 * Adds operator and payment-method properties to the purchase document header, each backed by a
 * field object that keeps an old and a new value. An operator change is passed to the owning
 * document: its before event can cancel the change, and its after event runs once the field
 * reports a change. The payment method is stored without events, and the operator object is a
 * plain stored reference.
 */
using System;
using brinoria.ewbase;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraCab
        {
            // Operator code of the document header
            public virtual string _Operario
            {
                get
                {
                    // A null value is replaced in the field itself, so the getter returns an empty
                    // string instead of null.
                    if (_ewCampoOperario._NewVal == null)
                        _ewCampoOperario._NewVal = string.Empty;

                    return Convert.ToString(_ewCampoOperario._NewVal);
                }
                set
                {
                    if (_ewCampoOperario._NewVal == null)
                        _ewCampoOperario._NewVal = string.Empty;

                    // The before event gets the trimmed old and new values, but the value stored
                    // below keeps the untrimmed input.
                    ewCampo loCampo = new ewCampo(Convert.ToString(_ewCampoOperario._NewVal).Trim(), value.Trim());

                    // The owning document may cancel the change
                    if (loCampo._Changed() && !((dynamic)_oDocumentoRef)._Dispara_Event_Cab_Before(CampsDocCompraCab.Operario, loCampo))
                        return;

                    // The previous value is copied before the overwrite, so the field can compare
                    // its old and new values.
                    _ewCampoOperario._OldVal = _ewCampoOperario._NewVal;
                    _ewCampoOperario._NewVal = value;

                    // This check uses the field's own untrimmed pair, while the after event still
                    // receives the trimmed one.
                    if (_ewCampoOperario._Changed())
                        ((dynamic)_oDocumentoRef)._Dispara_Event_Cab_After(CampsDocCompraCab.Operario, loCampo);
                }
            }

            // Operator object of the document header
            public Operario _oOperario
            {
                get
                {
                    return _oOper;
                }
                set
                {
                    _oOper = value;
                }
            }

            // Payment method of the document header
            public virtual string _FormaPago
            {
                get
                {
                    if (_ewCampoFormaPago._NewVal == null)
                        _ewCampoFormaPago._NewVal = string.Empty;

                    return Convert.ToString(_ewCampoFormaPago._NewVal);
                }
                set
                {
                    if (_ewCampoFormaPago._NewVal == null)
                        _ewCampoFormaPago._NewVal = string.Empty;

                    // Keeps old and new values like the operator, but raises no before or after
                    // event.
                    _ewCampoFormaPago._OldVal = _ewCampoFormaPago._NewVal;
                    _ewCampoFormaPago._NewVal = value;
                }
            }
        }
    }
}
