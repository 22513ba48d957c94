/*
 * Handles a change of warehouse on a purchase document header, stored as old and new values in a
 * field wrapper. A change can be vetoed by a before-event on the owning document. An accepted
 * change recalculates each line's stock when the document updates stock, then fires the
 * after-event. It then saves the header if a header copy exists, updates the field state, updates
 * last costs from the previous warehouse when there are lines, and refreshes the form.
 */
using log4net;
using System;
using System.Collections.Generic;
using brinoria.interficies;
using System.Windows.Forms;
using System.Dynamic;
using System.Collections;
using System.ComponentModel;
using System.Transactions;
using Microsoft.Win32;
using brinoria.ewbase;
using System.Collections.Concurrent;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        /// <summary>Represents the class for compra Header document</summary>
        public partial class ewDocCompraCab : ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades, IDocCompraCab
        {
        public virtual string _Almacen
        {
            get
            {
                // A null value is replaced with an empty string so later Convert and Trim calls
                // have text to work on.
                if (_ewCampoAlmacen._NewVal == null)
                {
                    _ewCampoAlmacen._NewVal = string.Empty;
                }
                return Convert.ToString(_ewCampoAlmacen._NewVal);
            }
            set
            {
                if (_ewCampoAlmacen._NewVal == null)
                {
                    _ewCampoAlmacen._NewVal = string.Empty;
                }
                // Old and new values are compared trimmed, so "A1 " against "A1" is not a change.
                ewCampo ewNew = new ewCampo(Convert.ToString(_ewCampoAlmacen._NewVal).Trim(), value.Trim());
                // The before-event runs only for a real change, and a false result rejects it. An
                // unchanged value skips the event but is still stored untrimmed below.
                if (ewNew._Changed() && !_oDocumentoRef._Dispara_Event_Cab_Before(CampsDocCompraCab.Almacen, ewNew))
                {
                    return;
                }

                // The previous value is kept for _Changed and for the cost update further down.
                _ewCampoAlmacen._OldVal = _ewCampoAlmacen._NewVal;
                _ewCampoAlmacen._NewVal = value;
                if (_ewCampoAlmacen._Changed())
                {
                    if (_oDocumentoRef._lActualizaStock)
                    {
                        if (_oDocumentoRef._Lineas.Count != 0)
                        {
                            foreach (ewDocCompraLin line in (IEnumerable)_oDocumentoRef._Lineas)
                            {
                                line._Recalcular_Stock();
                            }
                        }
                    }
                    // The previous warehouse is read before _Update runs, so
                    // ActualizarUltimosCostes gets the old code.
                    string oldValue = Convert.ToString(_ewCampoAlmacen._OldVal);
                    _oDocumentoRef._Dispara_Event_Cab_After(CampsDocCompraCab.Almacen, ewNew);
                    // The header is saved only when a header copy row exists.
                    if (_oDocumentoRef._drCabeceraPieCopia != null)
                    {
                        _oDocumentoRef._Save_Capsalera(true);
                    }

                    _ewCampoAlmacen._Update();
                    if (_oDocumentoRef._Lineas.Count != 0)
                    {
                        ActualizarUltimosCostes(oldValue);
                    }
                    _oDocumentoRef._Refrescar_Form();
                }
            }
        }
        }
    }
}
