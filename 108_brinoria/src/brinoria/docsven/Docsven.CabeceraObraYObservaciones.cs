/*
 * Holds header fields of a sales document: the linked work order, observations, route, stock
 * coefficient, final customer and amount. Most setters store the value and then report to the
 * owning document through _oDocVentaRef, which either records a modification, raises a
 * header-field event, or both. _Stock_Coef keeps its value in an ewCampo holding old and new
 * values, so its event can carry the change.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using brinoria.cliente;
using System.Reflection.Emit;
using Newtonsoft.Json;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Sub-Classes
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            public Obra _oObra
            {
                get {
                    // An empty Obra is created lazily only when the owning document has _llObra
                    // set; otherwise the stored reference, possibly null, is returned.
                    if(_oObr == null && _oDocVentaRef != null && _oDocVentaRef._llObra)
                    {
                        _oObr = new Obra();
                    }
                    return _oObr; 
                }
                set { _oObr = value; }
            }

            public virtual string _Observacio
            {
                get { return _cObservacio; }
                set
                {
                    // Trimmed values are compared, so a change of surrounding spaces alone is not
                    // reported as a modification, yet the untrimmed value is still stored.
                    _oDocVentaRef._Control_Modificado(_cObservacio.Trim() != value.Trim());
                    _cObservacio = value;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Observacio, null);
                }
            }
            public virtual string _Ruta
            {
                get { return _cRuta; }
                set
                {
                    _oDocVentaRef._Control_Modificado(_cRuta.Trim() != value.Trim());
                    _cRuta = value;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Ruta, null);
                }
            }

            public decimal _Stock_Coef
            {
                get
                {
                    // An unset coefficient counts as 1, and the getter writes that default back
                    // into the field.
                    if (_ewCampoStockCoef._NewVal == null)
                    {
                        _ewCampoStockCoef._NewVal = 1;
                    }
                    return Convert.ToDecimal(_ewCampoStockCoef._NewVal);
                }
                set
                {
                    if (_ewCampoStockCoef._NewVal == null)
                    {
                        _ewCampoStockCoef._NewVal = 1;
                    }
                    // The current value is kept as _OldVal before it is overwritten so that
                    // _Changed can compare the two; the event fires only when _Changed reports a
                    // difference, and it is given a clone that carries the new value.
                    _ewCampoStockCoef._OldVal = Convert.ToDecimal(_ewCampoStockCoef._NewVal);
                    _ewCampoStockCoef._NewVal = value;
                    ewCampo _ewCV = _ewCampoStockCoef._Clonar();
                    if (_ewCampoStockCoef._Changed())
                    {
                        _ewCV._NewVal = _ewCampoStockCoef._NewVal;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Stock_Coef, _ewCV);
                    }
                }
             }
            public string _CliFinal
            {
                get { return _cCliFinal; }
                set
                {
                    // Unlike the other setters, this one only stores the value, with no
                    // modification flag and no event.
                    _cCliFinal = value;
                }
            }
            public decimal _Importe
            {
                get { return _nImporte; }
                set
                {
                    // The event is raised on every assignment, with no modification check.
                    _nImporte = value;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Importe, null);
                }
            }

        }

        #endregion
    }
}
