/*
 * Defines three properties of a sales document line: the description, the family and the number of
 * boxes. Each setter records old and new values in an ewCampo, stores the value and, when it
 * changed, raises a line event on the owning document through _Dispara_Event_Lin. The description
 * and box setters first run an operator permission check, which applies only when the value
 * actually differs. Changing the boxes also sets the line's units from the article's unicaja
 * field, and may restore the previous box count and recalculate the lines.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.articulo;
using brinoria.serie;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Web.UI;
using System.Security.Cryptography;
using brinoria.db;
using Microsoft.OData.Edm;
using System.Text.Json;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {
            #region | Miembros - Propiedades |

            public string _Definicion
            {
                get
                {
                    return _cDefinicion;
                }
                set
                {
                    // A null description is ignored, so the current one stays as it is.
                    if (value == null) return;
                    // The check applies only when the text differs and the line already has a
                    // non-blank description. If it fails, nothing is changed.
                    if (!_oDocVentaRef._Control_Operario(
                            "MOD_LINEAS",
                            "No tiene permiso para modificar la definición. (líneas)",
                            _cDefinicion != value
                            && _cDefinicion.Trim() != "",
                            _Linea))
                        return;

                    ewCampo oCampo = new ewCampo(_cDefinicion.Trim(), value.Trim());
                    AsignarDefinicion(value);

                    if (oCampo._Changed())
                    {
                        // The value is read back after AsignarDefinicion, so the event carries
                        // what that method stored, trimmed, not the raw input.
                        oCampo._NewVal = _cDefinicion.Trim();

                        // After the event, a line that has no article, no VAT type and a positive
                        // line number is saved at once.
                        _oDocVentaRef._Dispara_Event_Lin(
                            CampsDocVentaLin.Definicion,
                            this,
                            oCampo);

                        //Si es un concepto añadido via asistente, y luego modificamos su definición, analizar no se apunte a articulo alguno.
                        if (string.IsNullOrWhiteSpace(_Articulo) && string.IsNullOrWhiteSpace(_TipoIva) && _Linea > 0)
                            _Save();
                    }
                }
            }

            public string _Familia
            {
                get
                {
                    return _cFamilia;
                }
                set
                {
                    // The comparison uses trimmed values, so a change only in surrounding spaces
                    // is stored but raises no event. No permission check applies here.
                    ewCampo oCampo = new ewCampo(_cFamilia.Trim(), value.Trim());

                    _cFamilia = value;

                    if (oCampo._Changed())
                    {
                        _oDocVentaRef._Dispara_Event_Lin(
                            CampsDocVentaLin.Familia,
                            this,
                            oCampo);

                    }
                }
            }

            public virtual decimal _Cajas
            {
                get
                {
                    // A null count is replaced by zero on read, so the getter also writes to
                    // _nCajas.
                    if (_nCajas._NewVal == null)
                    {
                        _nCajas._NewVal = 0.0m; 
                    }
                    return Convert.ToDecimal(_nCajas._NewVal);
                }
                set
                {
                    if (_nCajas._NewVal == null)
                    {
                        _nCajas._NewVal = 0.0m;
                    }


                    // If this check fails, the setter returns before any state changes.
                    if (!_oDocVentaRef._Control_Operario(
                            "MOD_LINEAS",
                            "No tiene permiso para modificar las cajas. (líneas)",
                            Convert.ToDecimal(_nCajas._NewVal) != value,
                            _Linea))
                        return;

                    // The stored value is converted to decimal before cloning, so the old and new
                    // values have the same type when compared.
                    if (_nCajas._NewVal.GetType() != typeof(decimal))
                        _nCajas._NewVal = Convert.ToDecimal(_nCajas._NewVal);

                    // oCampo holds the state before this assignment and oCampo2 the state after
                    // it. Both are used below to restore or report values.
                    ewCampo oCampo = _nCajas._Clonar();
                    _nCajas._OldVal = _nCajas._NewVal;
                    _nCajas._NewVal = value;

                    ewCampo oCampo2 = _nCajas._Clonar();
                    if (_nCajas._Changed())
                    {
                        ewCampo oCampo_Uds = _nUnidades._Clonar();
                        decimal olduds = _Unidades;
                        // Units are the article's units per box times the boxes. For example,
                        // unicaja 12 and 3 boxes give 36 units.
                        decimal newuds = Convert.ToDecimal(_oArticulo._Campo("unicaja")) * value;
                        if (newuds != _Unidades)
                        {
                            _Unidades = newuds;

                               // If setting the units left them unchanged, and the line is neither
                               // being transferred nor credited, the box count is restored to its
                               // earlier values. The lines are then recalculated and no event is
                               // raised.
                               if ( _Unidades  == olduds && !_Traspasando && !_Abonando )
                                { 
                                    _nCajas._OldVal = oCampo._OldVal;
                                    _nCajas._NewVal = oCampo._NewVal;

                                    _Recalcular_Lineas(true);
                                    return;
                                 }
                        }
                        else
                        {
                            bool bLineaBloqueada = true;

                            // When the units already match, the origin document is updated using
                            // the previous box and unit counts. A false result restores the
                            // previous box count and recalculates the lines.
                            if (!ActualizarDocumentoOrigen(Convert.ToDecimal(oCampo2._OldVal), Convert.ToDecimal(oCampo_Uds._OldVal), ref bLineaBloqueada))
                            {
                                _nCajas._NewVal = oCampo._NewVal;
                                _Recalcular_Lineas(true);
                                return;
                            }
                        }

                        // Zero units force both box values to zero.
                        if (_Unidades == 0.0M)
                        {
                            _nCajas._NewVal = _nCajas._OldVal = 0;
                        }

                        // The event reports the final box count, which may differ from the
                        // requested one.
                        oCampo2._NewVal = _nCajas._NewVal;

                        _oDocVentaRef._Dispara_Event_Lin(
                                CampsDocVentaLin.Cajas,
                                this,
                                oCampo2);
                        
                    }

                    // This runs even when the count did not change, but not after the early
                    // returns above.
                    _AdicionalesDocumentos();
                }
            }

            #endregion
        }
    }
}
