/*
 * Handles a change to a sales document header's Obra code. The change goes first to a before-event
 * that can veto it. Once accepted, the new code is stored. If the value really changed, the
 * customer tariff is looked up again, and the Obra record's early-payment discount, salesperson,
 * route and payment method are copied onto the header. The user may be asked whether to reprice
 * the lines. After-events and change events follow, and the form refreshes when header fields were
 * altered.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docsven {
    public partial class Docsven {    
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            public virtual string _Obra {
    		get {
    			return _cObra;
    		}
    		set {
    			// Both values are trimmed before going into ewCampo. Its _Changed result decides
    			// whether the events fire and whether any of the follow-up work runs.
    			ewCampo loEW = new ewCampo(_cObra.Trim(),value.Trim() );
                    // A false return from the before-event rejects the change, and _cObra keeps
                    // its previous value.
                    if (loEW._Changed() && !_oDocVentaRef._Dispara_Event_Cab_Before(CampsDocVentaCab.Obra, loEW))
                    {
                        return;
                    }

                    bool lhaycambiotarifa = false;
                    string lcTarifa = _oDocVentaRef._Tarifa_Cliente(ref lhaycambiotarifa);
                    string lcDescripcionObra = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra"));
                    // The value is stored untrimmed, and it is stored even when ewCampo reports no
                    // change.
                    _cObra = value;

                    if (loEW._Changed()){
                        bool lxMuestraN3 = false;
                        bool lIvaInc = false;
                        // This second lookup runs after the new code is stored. Its flag output
                        // goes into lIvaInc, which is copied to _lIvaInc only when the tariff
                        // differs.
                        string lcNuevaTarifa = _oDocVentaRef._Tarifa_Cliente(ref lIvaInc);
                        _CambioObra(lcNuevaTarifa);
                        if (!String.IsNullOrWhiteSpace(_cObra))
                        {
                            using (cliente.Obra loOBLocal = new cliente.Obra(_cObra))  
                            {
                                // A _Pp of zero is treated as having no discount of its own, so
                                // the document's current _DtoPP is left untouched.
                                if (loOBLocal._Pp != 0 && loOBLocal._Pp != _oDocVentaRef._Pie._DtoPP)
                                {
                                    _oDocVentaRef._Pie._DtoPP = loOBLocal._Pp;
                                }
                                 
                                // Blank values on the Obra record never overwrite the header.
                                // Every real overwrite sets lxMuestraN3 so that the form is
                                // redrawn at the end.
                                if (!String.IsNullOrWhiteSpace(loOBLocal._Vendedor) && loOBLocal._Vendedor != _Vendedor)
                                {
                                    _Vendedor = loOBLocal._Vendedor;
                                    lxMuestraN3 = true;
                                }
                                if (!String.IsNullOrWhiteSpace(loOBLocal._Ruta) && loOBLocal._Ruta != _Ruta)
                                {
                                    _Ruta = loOBLocal._Ruta;
                                    lxMuestraN3 = true;
                                }
                                if (!String.IsNullOrWhiteSpace(loOBLocal._Fpag) && loOBLocal._Fpag != _FormaPago)
                                {
                                    _FormaPago = loOBLocal._Fpag;
                                    lxMuestraN3 = true;
                                }
                            }
                        }
                        if(_oObra != null)
                            _oObra._Codigo = _cObra;

                        if (lcTarifa != lcNuevaTarifa)
                        {
                            _cTarifa = lcNuevaTarifa;
                            _lIvaInc = lIvaInc;
                            lxMuestraN3 = true;
                            string lcMensajeCambioTarifa = "La " + lcDescripcionObra.Trim() +" " +  _cObra.Trim()  +
                                " asignada tiene configurada una tarifa de venta diferente de la aplicada en el documento. " + Environment.NewLine + Environment.NewLine +
                                "¿Desea actualizar los precios?";
                            // When the code was cleared, the message instead names the previous
                            // code, taken from loEW._OldVal.
                            if (String.IsNullOrWhiteSpace(_cObra))
                            {
                                lcMensajeCambioTarifa = "Los precios del documento están aplicados según la tarifa asociada en la " + 
                                    lcDescripcionObra.Trim() + " "+ Convert.ToString(loEW._OldVal).Trim() +"." + Environment.NewLine + Environment.NewLine +
                                     " ¿Desea actualizar los precios del documento con la nueva tarifa?"; ;
                            }

                            // The user is asked only for a numbered document that has at least one
                            // line. Otherwise the new tariff is applied without repricing.
                            if (!String.IsNullOrWhiteSpace(_oDocVentaRef._Numero) && _oDocVentaRef._Lineas.Count > 0)
                            {
                                if (_oDocVentaRef._MessageBox(lcMensajeCambioTarifa, MessageBoxButtons.YesNo, MessageBoxIcon.Question
                                        , MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                                    _oDocVentaRef._Recalcular_Precios(_oCliente);

                            }
                        }

                        _oDocVentaRef._Dispara_Event_Cab_After(CampsDocVentaCab.Obra, loEW);
                        // The after-event sees the trimmed value, but the change event receives
                        // the stored, untrimmed _cObra.
                        loEW._NewVal = _cObra;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Obra, loEW);
                        if (lxMuestraN3)
                            _oDocVentaRef._Refrescar_Form();
                    }                        	
                }
    		} // FIN _OBRA
        } // PUBLIC PARTIAL CLASS OBVEVANCAB
    } // PUBLIC Docsven
} // NAMESPACE
