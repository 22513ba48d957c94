/*
 * Sets the tariff code on a sales document header. The change first has to pass an operator
 * permission check. The new code is then stored, and a real change reloads the VAT-included flag
 * from the tariffs table. On a numbered document that has lines, the user is offered a price
 * recalculation. Finally the header change event is raised for the tariff field.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            public string _Tarifa
            {
                get => _cTarifa;
                set
                {
                    bool lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

                    // The permission is only demanded when the code changes to a non-empty value.
                    // If the check fails, the setter returns before anything is stored.
                    if (!_oDocVentaRef._Control_Operario("MOD_PRECIOS", "No tiene permiso para modificar los precios.", (this._cTarifa != value && value != "")))
                    {
                        return;
                    }

                    // The previous code is kept so that setting the same value does nothing
                    // further.
                    var _cTarifaOld = this._cTarifa;
                    this._cTarifa = value;

                    // With wl_torbetro on, a change to an empty code still raises the event, but the
                    // VAT flag is kept as it was.
                    if (_cTarifaOld != _cTarifa && (lTorbetro || !string.IsNullOrWhiteSpace(_cTarifa)))
                    {
                        if (!lTorbetro)
                        {
                            _lIvaInc = Convert.ToBoolean(DB.SQLValor("tarifas", "codigo", _cTarifa, "iva_inc", "GESTION"));
                        }
                        else if (!string.IsNullOrWhiteSpace(_cTarifa))
                        {
                            _lIvaInc = Convert.ToBoolean(DB.SQLValor("tarifas", "codigo", _cTarifa, "iva_inc", "GESTION"));
                        }

                        // Recalculation is offered only when the document has a number and at
                        // least one line, and it uses the header's customer.
                        if (!string.IsNullOrWhiteSpace(_oDocVentaRef._Numero) && _oDocVentaRef._Lineas.Count > 0)
                        {
                            string sMessage = _oDocVentaRef._FormDocumento?._Pantalla;

                            const string sText = "F1D0D9C6-6E58-4D34-850B-403D4CAA1ABD";

                            // Yes is the default answer.
                            if (_oDocVentaRef._MessageBox("¿Desea actualizar los precios?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes
                                    , FUNCTIONS._MessageBoxAutomatico(sMessage, sText)) == DialogResult.Yes)
                            {
                                _oDocVentaRef._Recalcular_Precios(_oCliente);
                            }
                        }

                        // The event is raised even when the user declines the recalculation.
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Tarifa, null);
                    }
                }
            }
        }
    }
}
