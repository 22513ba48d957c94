/*
 * Adds header fields to a document: an Obra code, its linked Obra object, an observation text and
 * a stock coefficient. Changing the Obra code passes through the owning document's before and
 * after header events, which can veto it, and copies the new code onto the linked Obra. The stock
 * coefficient lives in an ewCampo that keeps the previous value and treats unset as 1.
 */
using System;
using System.ComponentModel;
using brinoria.docscompra;

namespace brinoria
{
        namespace docscompra
        {
            public partial class DocsCompra
            {
                public partial class ewDocCompraCab : brinoria.interficies.IDocCompraCab, brinoria.interficies.ISageReportsFilterProvider, INotifyPropertyChanged, brinoria.interficies.IGetPropiedades

                {
                    public virtual string _Obra
                    {
                        get
                        {
                            return _cObra;
                        }
                        set
                        {
                            brinoria.ewbase.ewCampo _CampVal = new brinoria.ewbase.ewCampo(_cObra.Trim(), value.Trim());

                            // The before event runs only for a real change once both sides are
                            // trimmed, so "A " to "A" fires nothing; if it returns false, nothing
                            // is stored.
                            if (_CampVal._Changed() && !_oDocumentoRef._Dispara_Event_Cab_Before(CampsDocCompraCab.Obra, _CampVal)) return;

                            _cObra = value;
                            // Reading _oObra here can create a new Obra when the document has
                            // _llObra set, so the code is copied even onto a fresh object.
                            if (_oObra != null) _oObra._Codigo = _cObra;
                            if (_CampVal._Changed()) _oDocumentoRef._Dispara_Event_Cab_After(CampsDocCompraCab.Obra, _CampVal);
                        }
                    }

                    public brinoria.cliente.Obra _oObra
                    {
                        get
                        {
                            //Si la clase no existe creamos una,  (Obra desde Connexio).
                            if (_oObr == null && _oDocumentoRef != null && _oDocumentoRef._llObra) _oObr = new brinoria.cliente.Obra();
                            return _oObr;
                        }
                        set
                        {
                            _oObr = value;
                        }
                    }


                    public virtual string _Observacio
                    {
                        get
                        {
                            return _cObservacio;
                        }
                        set
                        {
                            // Unlike _Obra, this stores the value directly and raises no document
                            // events.
                            _cObservacio = value;
                        }

                    }


                    //________________________________________________________________________________________________________________Stock_Coef
                    public decimal _Stock_Coef
                    {
                        get
                        {
                            if (_ewCampoStockCoef._NewVal == null) _ewCampoStockCoef._NewVal = 1;
                            return Convert.ToDecimal(_ewCampoStockCoef._NewVal);
                        }
                        set
                        {
                            if (_ewCampoStockCoef._NewVal == null) _ewCampoStockCoef._NewVal = 1;
                            // On a fresh field, setting 2 first defaults _NewVal to 1, so _OldVal
                            // becomes 1 and _NewVal becomes 2.
                            _ewCampoStockCoef._OldVal = Convert.ToDecimal(_ewCampoStockCoef._NewVal);
                            _ewCampoStockCoef._NewVal = value;
                        }
                    }


                }

            }
        }
}
