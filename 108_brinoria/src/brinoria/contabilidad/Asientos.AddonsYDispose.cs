/*
 * Checks whether an accounting entry may take a given operation type or a new currency, passes
 * entry lifecycle events to the addon extensions loaded for it, and frees its collections on
 * disposal. Every addon method follows the same pattern. It returns a default at once when the
 * entry number is blank or no addon is loaded. Otherwise it stamps the before/after phase on each
 * extension and then calls it. Save, Load, Delete, New and DescargarDatos stop at the first
 * extension that returns false, while the two read-only queries stop at the first that returns
 * true. An exception from one extension is shown as a warning and the loop goes on with the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.global;
using brinoria.clientes;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.docscompra;
using System.Linq;
using DataRowExtensions = System.Data.DataRowExtensions;
using Newtonsoft.Json;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        /// <summary>
        /// Returns whether operation type tnOperacion may be set on this entry. The leasing and
        /// cadastral rules apply only to sale-invoice entries, but the REBU rule applies to any
        /// entry type. When tlPresentarMensaje is false, tcMensaje stays empty even if the result
        /// is false.
        /// </summary>
        protected internal bool _ValidacionTipoOperacion(int tnOperacion, out string tcMensaje, IAsientosLinea toAsientoLinea = null, bool tlPresentarMensaje = true)
        {
            bool llContinuar = true;
            // The out parameter has to be assigned on every path, so it starts empty together with
            // the local message.
            string lcMensaje = tcMensaje = string.Empty;

            if (_TipoAsiento == brinoria.contabilidad.eTipoAsiento.AsientoFacturaVenta)
            {
                if (tnOperacion == 2) //Alquiler de locales
                {
                    int lnNumADesglosesPorTipoOpe = 0;

                    //Comprobamos lineas con Tipo i.v.a                
                    List<IAsientosLinea> lLineasDesgloseIva = _Lineas.Where(lin => lin._EsIva == true && lin._DatosIva != null && string.IsNullOrWhiteSpace(lin._DatosIva._TipoIva) == false).ToList();
                    if (lLineasDesgloseIva == null) { lLineasDesgloseIva = new List<IAsientosLinea>(); }

                    //Comprobamos lineas con Tipo IVA exento
                    List<IAsientosLinea> lLineasDesgloseIvaExento = _Lineas.Where(lin => lin._EsIvaExento == true && lin._DatosIvaExento != null && string.IsNullOrWhiteSpace(lin._DatosIvaExento._TipoIva) == false).ToList();
                    if (lLineasDesgloseIvaExento == null) { lLineasDesgloseIvaExento = new List<IAsientosLinea>(); }

                    // The candidate line is counted when it already carries VAT or exempt data but
                    // is not yet flagged as such. A line with both kinds of data is added to both
                    // lists and counts twice.
                    if (toAsientoLinea != null)
                    {
                        AsientosLinea loLinea = (AsientosLinea)toAsientoLinea;
                        if (!loLinea._EsIva && loLinea._oDatosIVA != null)
                        {
                            lLineasDesgloseIva?.Add(toAsientoLinea);
                        }
                        if (!loLinea._EsIvaExento && loLinea._oDatosIvaExento != null)
                        {
                            lLineasDesgloseIvaExento?.Add(toAsientoLinea);
                        }
                    }

                    // This counts lines, not distinct rates. For example, one 21% VAT line plus a
                    // candidate with exempt data gives 1 + 1 = 2, which fails. Two lines at the
                    // same rate also give 2.
                    lnNumADesglosesPorTipoOpe += (lLineasDesgloseIva != null ? lLineasDesgloseIva.Count() : 0)
                                                 + (lLineasDesgloseIvaExento != null ? lLineasDesgloseIvaExento.Count() : 0);

                    // Both lists are new lists built by ToList, so clearing them leaves _Lineas
                    // unchanged.
                    lLineasDesgloseIva?.Clear();
                    lLineasDesgloseIvaExento?.Clear();

                    // Zero or one breakdown line is accepted for commercial premises leasing.
                    llContinuar = (lnNumADesglosesPorTipoOpe <= 1);
                    if (!llContinuar)
                    {
                        // The tax label is read from the global variable "wc_iva", so the text
                        // follows the configured tax name.
                        lcMensaje = "El asiento/factura de venta tiene asignado el tipo de operación 'Arrendamiento locales de negocio'. " + Environment.NewLine + Environment.NewLine +
                            "No se puede indicar más de un registro/tipo de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")) + " con dicho tipo de operación. " + Environment.NewLine + Environment.NewLine +
                            "En caso de tener más de un registro/tipo de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")) + ", se deberá realizar un asiento/factura de venta adicional por los conceptos gravados a ese tipo impositivo.";
                    }
                }
                else  //Cualquier otro
                {
                    //Solo si al cambiar el tipo de operación estamos asignando un nuevo valor que no corresponde a locales de negocio,
                    //comprobamos si hay referencias catastrales asignadas.
                    //Si hay alguna es porque la operación es de alquiler de locales de negocio y no permitimos modificar el tipo de operación.
                    if (_ReferenciasCatastralesAsignadas())
                    {
                        // Any other operation on a sale invoice is rejected while a cadastral
                        // reference not marked for deletion remains.
                        llContinuar = false;
                        lcMensaje = "El asiento/factura de venta actual tiene asignadas referencias catastrales, para cambiar el tipo de operación es necesario previamente eliminar las referencias catastrales.";
                    }
                }
            }
            // Checked only if the earlier rules passed. The helper writes its own text into
            // lcMensaje, and on failure the REBU explanation is put in front of it.
            if (llContinuar && tnOperacion == 38) // Ajuste margen bruto REBU
            {
                if (!FUNCTIONS._ValidarTrabajarSeriesFacturas(out lcMensaje))
                {
                    llContinuar = false;
                    lcMensaje = "Si la operación es 'Ajuste margen bruto REBU' es obligatorio trabajar con series de facturas." + Environment.NewLine + Environment.NewLine + lcMensaje;
                }
            }

            if (tlPresentarMensaje)
            {
                tcMensaje = lcMensaje;
            }
            return llContinuar;
        }

        /// <summary>
        /// Rows flagged _DeleteRef are pending removal and are ignored, so an entry whose
        /// references are all marked for deletion returns false.
        /// </summary>
        protected internal bool _ReferenciasCatastralesAsignadas()
        {
            return _DatosReferenciaCatastral.AsEnumerable().Where(r => r._DeleteRef == false).ToList().Count > 0;
        }

        /// <summary>
        /// Exposes the currency object whose _Nombre is used in the rejection message of
        /// _PermitirCambioValor.
        /// </summary>
        public Divisa _oDivisa
        {
            get
            {
                return _loDivisa;
            }
            set
            {
                _loDivisa = value;
            }
        }

        /// <summary>
        /// Blocks a currency change only when all of these hold: accounting currency is active, the
        /// entry is not multi-currency, a currency is already set and differs from the candidate,
        /// and there are at least two lines. For example, an entry with two lines in one currency
        /// and a different candidate returns false; with one line or none the change is allowed.
        /// </summary>
        public bool _PermitirCambioValor(object sender, string tcValorCandidato, out string tcMensaje)
        {
            tcMensaje = "";

            if (llDivisaConta && !_ConDistintaDivisa && !string.IsNullOrWhiteSpace(_Divisa) && Convert.ToString(_Divisa) != tcValorCandidato && _Lineas.Count > 1)
            {
                tcMensaje = "No es posible aplicar en el mismo asiento contable más de una divisa. Actualmente el asiento tiene la divisa " + _oDivisa._Nombre.Trim() + "." + Environment.NewLine + Environment.NewLine;
                tcMensaje += "Si se precisa aplicar otra divisa diferente además de la actual, deberá realizarse en un asiento contable nuevo. ";
                return false;
            }
            return true;
        }

        private void _Addons_Cargar()
        {
            // Registers the addon extensions for this entry against its table, filling _Addons,
            // which every dispatcher below reads.
            CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesAsientos(this, _Tabla);
        }
        protected internal void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
        {
            _MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }
        /// <summary>
        /// Runs each extension's _Save for the given phase and returns false as soon as one
        /// refuses. With a blank number or no addons it returns true without calling any extension.
        /// </summary>
        protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(_Numero).Trim())) return true;
            if (_Addons.Count <= 0) return true;

            foreach (KeyValuePair<string, Object> oKeyValuePair in _Addons)
            {
                try
                {
                    // The phase has to be set before the call, because the extension reads
                    // _eBeforeAfter to know whether it runs before or after the operation.
                    _ExtensionAsientos loAsientoAddon = ((_ExtensionAsientos)oKeyValuePair.Value);
                    loAsientoAddon._eBeforeAfter = teBeforeAfter;
                    if (!loAsientoAddon._Save())
                    {
                        // The remaining addons are skipped once one refuses. An exception, on the
                        // other hand, is only reported, so the overall result can still be true.
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oKeyValuePair.Key, "Save", ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// Same dispatch as _Addons_Save, calling each extension's _Load.
        /// </summary>
        protected internal bool _Addons_Load(TipoExecute teBeforeAfter)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(_Numero).Trim())) return true;
            if (_Addons.Count <= 0) return true;

            foreach (KeyValuePair<string, Object> oKeyValuePair in _Addons)
            {
                try
                {
                    _ExtensionAsientos loAsientoAddon = ((_ExtensionAsientos)oKeyValuePair.Value);
                    loAsientoAddon._eBeforeAfter = teBeforeAfter;
                    if (!loAsientoAddon._Load())
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oKeyValuePair.Key, "Load", ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// Same dispatch as _Addons_Save, calling each extension's _Delete.
        /// </summary>
        protected internal bool _Addons_Delete(TipoExecute teBeforeAfter)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(_Numero).Trim())) return true;
            if (_Addons.Count <= 0) return true;

            foreach (KeyValuePair<string, Object> oKeyValuePair in _Addons)
            {
                try
                {
                    _ExtensionAsientos loAsientoAddon = ((_ExtensionAsientos)oKeyValuePair.Value);
                    loAsientoAddon._eBeforeAfter = teBeforeAfter;
                    if (!loAsientoAddon._Delete())
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oKeyValuePair.Key, "Delete", ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// Same dispatch as _Addons_Save, calling each extension's _New.
        /// </summary>
        protected internal bool _Addons_New(TipoExecute teBeforeAfter)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(_Numero).Trim())) return true;
            if (_Addons.Count <= 0) return true;

            foreach (KeyValuePair<string, Object> oKeyValuePair in _Addons)
            {
                try
                {
                    _ExtensionAsientos loAsientoAddon = ((_ExtensionAsientos)oKeyValuePair.Value);
                    loAsientoAddon._eBeforeAfter = teBeforeAfter;
                    if (!loAsientoAddon._New())
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oKeyValuePair.Key, "New", ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Inverted logic: it answers true as soon as any extension reports the entry read-only. It
        /// defaults to false, including when there are no addons or the number is blank.
        /// </summary>
        protected internal bool _Addons_Validar_Solo_Lectura(TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) return false;
            if (string.IsNullOrWhiteSpace(Convert.ToString(_Numero).Trim())) return false;
            if (_Addons.Count <= 0) return false;

            foreach (KeyValuePair<string, Object> oKeyValuePair in _Addons)
            {
                try
                {
                    _ExtensionAsientos loAsientoAddon = ((_ExtensionAsientos)oKeyValuePair.Value);
                    loAsientoAddon._eBeforeAfter = teBeforeAfter;
                    if (loAsientoAddon._Validar_Solo_Lectura())
                    {
                        // The first extension that claims read-only decides the result, and later
                        // extensions are not asked.
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oKeyValuePair.Key, "_Validar_Solo_Lectura", ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Same inverted dispatch as _Addons_Validar_Solo_Lectura. It returns true as soon as any
        /// extension allows a read-only entry to be modified, and false otherwise.
        /// </summary>
        protected internal bool _Addons_Asiento_SoloLectura_Modificable(TipoExecute teBeforeAfter)
        {
            if (_Addons.Count <= 0) return false;
            if (string.IsNullOrWhiteSpace(Convert.ToString(_Numero).Trim())) return false;
            if (_Addons.Count <= 0) return false;

            foreach (KeyValuePair<string, Object> oKeyValuePair in _Addons)
            {
                try
                {
                    _ExtensionAsientos loAsientoAddon = ((_ExtensionAsientos)oKeyValuePair.Value);
                    loAsientoAddon._eBeforeAfter = teBeforeAfter;
                    if (loAsientoAddon._Asiento_SoloLectura_Modificable())
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oKeyValuePair.Key, "_Asiento_SoloLectura_Modificable", ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Same dispatch as _Addons_Save, calling each extension's _DescargarDatos.
        /// </summary>
        protected internal bool _Addons_DescargarDatos(TipoExecute teBeforeAfter)
        {
            if (string.IsNullOrWhiteSpace(Convert.ToString(_Numero).Trim())) return true;
            if (_Addons.Count <= 0) return true;

            foreach (KeyValuePair<string, Object> oKeyValuePair in _Addons)
            {
                try
                {
                    _ExtensionAsientos loAsientoAddon = ((_ExtensionAsientos)oKeyValuePair.Value);
                    loAsientoAddon._eBeforeAfter = teBeforeAfter;
                    if (!loAsientoAddon._DescargarDatos())
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    _Addons_Messagebox(oKeyValuePair.Key, "DescargarDatos", ex.Message);
                }
            }
            return true;
        }

        #region IDisposable Support
        /// <summary>
        /// Standard dispose pattern. The collections are released only on the first call with
        /// disposing true, and disposedValue is set even when disposing is false, so later calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    //Libero memoria de las propiedades que almacenan datos principales del asiento
                    _LiberarMemoria();
                }
            }
            disposedValue = true;
        }

        //Libero memoria de las propiedades que almacenan datos principales del asiento
        public void Dispose()
        {
            // No cambie este código. Coloque el código de limpieza en Dispose (bool).
            Dispose(true);
            // There is nothing left for a finalizer to do, so finalization is suppressed after the
            // explicit cleanup.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empties each cached collection and then sets the field to null, so members that read
        /// these fields find null afterwards. _Addons is emptied but kept, and the operations
        /// validator is disposed but its reference is kept.
        /// </summary>
        protected virtual void _LiberarMemoria()
        {
            _ldicLineas?.Clear();
            _ldicLineas = null;

            _loPlanesAnaliticos?.Clear();
            _loPlanesAnaliticos = null;
            _loCuentasAsiento?.Clear();
            _loCuentasAsiento = null;

            _loEsCliente?.Clear();
            _loEsCliente = null;
            _loEsProveedor?.Clear();
            _loEsProveedor = null;
            _loEsAcreedor?.Clear();
            _loEsAcreedor = null;
            _loEsTrabajador?.Clear();
            _loEsTrabajador = null;
            _loDefinicionPA?.Clear();
            _loDefinicionPA = null;
            _loTipoCuenta?.Clear();
            _loTipoCuenta = null;
            _lisLineas?.Clear();
            _lisLineas = null;
            _oDatosReferenciaCatastral?.Clear();
            _oDatosReferenciaCatastral = null;
            _oDatosEOS?.Clear();
            _oDatosEOS = null;
            _lstIncidBloq?.Clear();
            _lstIncidBloq = null;
            _lstIncidNoBloq?.Clear();
            _lstIncidNoBloq = null;
            _lstIncidBloqAdvert?.Clear();
            _lstIncidBloqAdvert = null;
            _loPlanesAnaliticos?.Clear();
            _loPlanesAnaliticos = null;

            _oAsientosValidacionesOperaciones?.Dispose();

            _Addons?.Clear();
        }

        #endregion
    }
}
