/*
 * Property accessors of a sales document header that keep their values in private fields and
 * report changes to the owning document held in _oDocVentaRef. Most setters first tell that
 * document whether the incoming value differs from the stored one through _Control_Modificado,
 * then store it, then raise a header event through _Dispara_Event_Cab tagged with a
 * CampsDocVentaCab member. _TipoCambio and _Mensaje_Info_Cambio instead raise PropertyChanged, and
 * only when the value actually changes. _Cambio keeps old and new values in an ewCampo,
 * recalculates line prices, and raises its event only when that field reports a change.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Documento de Ventas ===========================================
        #region CABECERA ======================================================
        /// <summary>
        /// Clase para la gestión de documentos de ventas
        /// </summary>
        #region  CLASE obveVanCab ==========================================
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider,
                                   IGetPropiedades, INotifyPropertyChanged
        {
            #region Propiedades ===============================================
            /// <summary>
            /// Plain wrapper over _loDivisa with no modification flag and no event, unlike most
            /// setters here.
            /// </summary>
            public Divisa _oDivisa
            {
                get { return _loDivisa; }
                set { _loDivisa = value; }
            }

            /// <summary>
            /// Iva Incluido
            /// </summary>
            public bool _IvaInc
            {
                get { return _lIvaInc; }
                set
                {
                    // The comparison runs before the assignment so it sees the old value; swapping
                    // these lines would always pass false.
                    _oDocVentaRef._Control_Modificado(_lIvaInc != value);
                    _lIvaInc = value;
                    // Raised on every assignment, even when the value is unchanged; no field
                    // payload is sent.
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.IvaInc, null);
                }
            }

            /// <summary>
            /// Indica el nº de factura en la que estamos ....
            /// </summary>
            public virtual string _Factura
            {
                get { return _cFactura; }
                set
                {
                    // The modification check ignores surrounding spaces while lChange compares
                    // exactly, so old "A1 " and new "A1" pass false here yet still set lChange to
                    // true.
                    _oDocVentaRef._Control_Modificado(_cFactura.Trim() != value.Trim());
                    bool lChange = _cFactura != value;
                    _cFactura = value;
                    if (lChange)
                    {
                        // Called only on an exact change, so assigning the same invoice number
                        // again leaves this untouched.
                        _oDocVentaRef.ActivaOptimizacionSoloLectura(false);
                    }
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Factura, null);
                }
            }

            /// <summary>
            /// Cambio Moneda en el que esta el documento de venta(Valor que tiene actualmente)
            /// </summary>
            public virtual decimal _Cambio
            {
                get
                {
                    // Reading normalizes a null new value to zero in the field itself, so the
                    // getter has a side effect.
                    if (_ewCampoCambio._NewVal == null ) _ewCampoCambio._NewVal = 0.0M; 
                    return Convert.ToDecimal(_ewCampoCambio._NewVal);
                }
                set
                {
                    if (_ewCampoCambio._NewVal == null) _ewCampoCambio._NewVal = 0.0M;
                    // The previous new value becomes the old value before the new one is stored,
                    // so _Changed is checked on this old/new pair.
                    _ewCampoCambio._OldVal = _ewCampoCambio._NewVal;
                    _ewCampoCambio._NewVal = value;
                    // The clone is taken after both values are set and becomes the event payload.
                    ewCampo loCampo = _ewCampoCambio._Clonar();
                    
                    if(_ewCampoCambio._Changed())
                    {
                        //Aqui dispara el evento del campo Cambio y además dispara el evento de
                        //recalcular los importes de las líneas en el caso de que tenga alguna línea
                        _RecalculoPreciosLineas();

                        // Copies the current new value into the clone after the line recalculation
                        // has run, just before it is sent.
                        loCampo._NewVal = _ewCampoCambio._NewVal;

                        // Unlike the other header setters, this event fires only when _Changed
                        // reports a change, and it carries the field clone instead of null.
                        _oDocVentaRef._Dispara_Event_Cab( CampsDocVentaCab.Cambio, loCampo );
                    }
                }
            }

            /// <summary>
            /// Tipo de cambio
            /// </summary>
            public eTipoCambio _TipoCambio
            {
                get { return _eTipoCambio; }
                set
                {
                    // Captured before assignment; setting the same value raises no
                    // PropertyChanged.
                    bool lChange = _eTipoCambio != value;
                    _eTipoCambio = value;
                    if (lChange)
                    {
                        NotifyPropertyChanged("_TipoCambio");
                    }
                }
            }

            /// <summary>
            /// Campo mensaje del informe tipo cambio
            /// </summary>
            public string _Mensaje_Info_Cambio
            {
                get { return _cMensaje_Info_Cambio; }
                set
                {
                    // Same pattern as _TipoCambio: notify only on an actual change.
                    bool lChange = _cMensaje_Info_Cambio != value;
                    _cMensaje_Info_Cambio = value;
                    if (lChange)
                    {
                        NotifyPropertyChanged("_Mensaje_Info_Cambio");
                    }
                }
            }

            /// <summary>
            /// Marcamos si el documento se encuentra a comisiones
            /// </summary>
            public bool _Comms
            {
                get { return _lComms; }
                set
                {
                    // Reports to the document whether the flag differs, before it is overwritten.
                    _oDocVentaRef._Control_Modificado(_lComms != value);
                    _lComms = value               ;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Comms, null);
                }
            }

            /// <summary>
            /// Indica si nuestro cliente es anónimo
            /// </summary>
            public int _Env_cli
            {
                get { return _nEnv_cli; }
                set
                {
                    // Same old-versus-new check as the other header setters.
                    _oDocVentaRef._Control_Modificado(_nEnv_cli != value);
                    _nEnv_cli = value;

                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Env_cli, null);

                }
            }
            /// <summary>
            /// Gestión de Aduanas
            /// </summary>
            public decimal _ImpDivisa
            {
                get { return _nImpDivisa; }
                set
                {
                    // No modification flag is reported here; only the header event is raised, on
                    // every assignment.
                    _nImpDivisa = value;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.ImpDivisa, null);
                }
            }
            /// <summary>
            /// Total litros factura
            /// </summary>
            public decimal _Litros
            {
                get { return _nLitros; }
                set
                {
                    // Like _ImpDivisa, raises the event without reporting a modification.
                    _nLitros = value;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Litros, null);
                }
            }
            /// <summary>
            /// Para controlar el total peso de la factura (S4-8496)
            /// </summary>
            public decimal _Peso
            {
                get { return _nPeso; }
                set
                {
                    // Same as _Litros: stores the value and raises the event unconditionally.
                    _nPeso = value;
                    _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Peso, null);
                }
            }
            #endregion
        }
        #endregion CLASE obveVanCab =======================================
        #endregion CABECERA ==================================================
       #endregion Documento de Ventas
    }
}
