/*
 * Keeps the currency, exchange rate, rate type, info message and a few plain flags and amounts for
 * a purchase document header. Setting the currency first asks the owning document, through dynamic
 * calls on _oDocumentoRef, to accept the change, and shows its error text if it refuses. On
 * acceptance it records the old and new values, reloads the currency object, resets or fetches the
 * exchange rate and saves the header when a header copy exists. Setting the rate recalculates line
 * prices when it changes; the rate type and info message raise PropertyChanged only on real
 * changes.
 */
using System;
using brinoria.interficies;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;

namespace brinoria.docscompra
{
    public partial class DocsCompra {

    public partial class ewDocCompraCab : IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades {

        public string _Divisa 
        {
            get {
                // A null stored value is replaced with an empty string, so the getter never
                // returns null.
                if(_ewCampoDivisa._NewVal== null) _ewCampoDivisa._NewVal = string.Empty;
                return Convert.ToString(_ewCampoDivisa._NewVal);
            }
            set {
                if(_ewCampoDivisa._NewVal== null) _ewCampoDivisa._NewVal = string.Empty;
                    string strError = "";
                    // On refusal the stored currency stays as it was and only the error message is
                    // shown.
                    if(!((dynamic)_oDocumentoRef)._CambioDivisa( value, out strError)){
                        ((dynamic)_oDocumentoRef)._MessageBox(strError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    else {
            
                        // The previous value is kept so _Changed can compare; assigning the
                        // current currency again skips the rate reset and the save.
                        _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal;
                        _ewCampoDivisa._NewVal = value;
                        
                        if (_oDivisa._Codigo != value)
                            AsignarDivisa(value);
                        if(_ewCampoDivisa._Changed() ){
                            // The rate becomes 1 with type MonedaEmpresa when the document's
                            // _llDivisa is false or the currency equals the global currency code;
                            // otherwise the document supplies the rate for this currency.
                            if(!((dynamic)_oDocumentoRef)._llDivisa || value == ((dynamic)EW_GLOBAL._Moneda)._Codigo)
                            {
                                // Assigning _Cambio here also triggers _RecalculoPreciosLineas
                                // when the rate actually differs.
                                _Cambio = 1;
                                _TipoCambio = eTipoCambio.MonedaEmpresa;
                            }
                            else
                                _Cambio = ((dynamic)_oDocumentoRef)._CambioDocumento(value);
                            if (((dynamic)_oDocumentoRef)._drCabeceraPieCopia != null){
                                ((dynamic)_oDocumentoRef)._Save_Capsalera(true);
                            }
                        }
                    }
                }
        }
        public  Divisa _oDivisa
        {
            get { return _loDivisa; }
            set {
                _loDivisa = value;
            }
        }

        public virtual decimal _Cambio{
            get{
                // A null rate is read as 0, so the getter always returns a decimal.
                if(_ewCampoCambio._NewVal==null) _ewCampoCambio._NewVal = 0.0M;
                return Convert.ToDecimal(_ewCampoCambio._NewVal);
            }
            set{
                if(_ewCampoCambio._NewVal==null) _ewCampoCambio._NewVal = 0.0M;
                _ewCampoCambio._OldVal = _ewCampoCambio._NewVal;
                _ewCampoCambio._NewVal = value;
                if( _ewCampoCambio._Changed() ){
                     _RecalculoPreciosLineas();
                }
            }
        }

        public eTipoCambio _TipoCambio {
            get { return _eTipoCambio; }
            set {
                // PropertyChanged is raised only when the enum value differs from the stored one.
                bool bChanged = !(_eTipoCambio == value);
                _eTipoCambio = value;
                if (bChanged) NotifyPropertyChanged("_TipoCambio");
            }
        }

        #region _Mensaje_Info_Cambio
        public string _Mensaje_Info_Cambio {
            get { return _cMensaje_Info_Cambio; }
            set {
                bool bChanged = (_cMensaje_Info_Cambio != value);
                _cMensaje_Info_Cambio = value;
                if (bChanged)
                    NotifyPropertyChanged("_Mensaje_Info_Cambio");
            }
        }
        #endregion
        public bool _Comms
        {
            get {return _lComms;}
            set {_lComms = value;}
        }

        public bool _Impreso
        {
            get {return _lImpreso;}
            set {_lImpreso = value;}
        }

        /// <summary>
        /// These plain backing-field properties raise no notification and trigger no recalculation.
        /// </summary>
        public decimal _ImpDivisa
        {
            get {return _nImpDivisa;}
            set {_nImpDivisa = value;}
        }
            
        public decimal _Importe
        {
            get {return _nImporte;}
            set {_nImporte = value;}
        }  
    }
}
}
