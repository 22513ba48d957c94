/*
 * Sets the warehouse on a sales document header. The owning document can veto a change, and a
 * failed stock check rolls it back. An accepted change recalculates line stock, raises the
 * after-event, saves the header and raises the change event, in that order.
 */
namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab : IDocVentaCab, brinoria.interficies.ISageReportsFilterProvider, System.ComponentModel.INotifyPropertyChanged, brinoria.interficies.IGetPropiedades
        {
            /// <summary>
            /// Owning document, bound at run time; every hook the setter calls goes through it.
            /// </summary>
            protected dynamic _oDocVentaRef;
            public virtual string _Almacen
            {
                get
                {
                    // A null value becomes an empty string, so reads never return null.
                    if (_ewCampoAlmacen._NewVal == null) {
                        _ewCampoAlmacen._NewVal = string.Empty;
                    }
                    return System.Convert.ToString(_ewCampoAlmacen._NewVal);
                }
                set
                {
                    if (_ewCampoAlmacen._NewVal == null) {
                        _ewCampoAlmacen._NewVal = string.Empty;
                    }
                    // Kept so that a failed stock check can restore both values.
                    string oldVal = _ewCampoAlmacen._OldVal == null ? string.Empty : _ewCampoAlmacen._OldVal.ToString();
                    brinoria.ewbase.ewCampo aCampoDocVentaCab = new brinoria.ewbase.ewCampo(System.Convert.ToString(_ewCampoAlmacen._NewVal).Trim(), value.Trim());
                    // Only a changed value reaches the before-hook; a false answer drops the
                    // assignment with nothing stored.
                    if (aCampoDocVentaCab._Changed() && !_oDocVentaRef._Dispara_Event_Cab_Before((CampsDocVentaCab.Almacen), aCampoDocVentaCab)) {
                        return;
                    }
                    _ewCampoAlmacen._OldVal = System.Convert.ToString(_ewCampoAlmacen._NewVal).Trim();
                    _ewCampoAlmacen._NewVal = value.Trim();
                    if (_ewCampoAlmacen._Changed()) {
                        // Checks stock against the previous warehouse; on failure both values are
                        // restored and no event fires.
                        if (!_oDocVentaRef._Validar_Stock_Documento(_ewCampoAlmacen._OldVal.ToString())) {
                            _ewCampoAlmacen._NewVal = _ewCampoAlmacen._OldVal;
                            _ewCampoAlmacen._OldVal = oldVal;
                            return;
                        }
                        if (_oDocVentaRef._lActualizaStock) {
                            if (_oDocVentaRef._Lineas.Count != 0) {
                                foreach (obveVanLin aLinia in _oDocVentaRef._Lineas) {
                                    aLinia._Recalcular_Stock();
                                }
                            }
                        }
                        _oDocVentaRef._Dispara_Event_Cab_After((CampsDocVentaCab.Almacen), aCampoDocVentaCab);
                        _oDocVentaRef._Save_Capsalera();
                        _ewCampoAlmacen._Update();
                        // Gives the final event the value as stored after _Update.
                        aCampoDocVentaCab._NewVal = _ewCampoAlmacen._NewVal;
                        _oDocVentaRef._Dispara_Event_Cab((CampsDocVentaCab.Almacen), aCampoDocVentaCab);
                    }
                }
            }
        }
    }
}
