/*
 * Post-processes the model's list of fiscal records in passes that each set or clear flags on the
 * records that match. The passes copy VAT identifiers and names, mark refunds from negative bases,
 * and set national treatment and ISP flags. They then refine refund flags for accrued and
 * deductible records against configuration entries. Passes read flags written by earlier ones: ISP
 * reads national treatment, and refund clearing reads both, so callers must run them in that
 * order. _TaxUIDS assigns grouping keys, and _AgruparInformacion then keeps the ungrouped records
 * in the detail list and replaces the fiscal list with one summed record per key.
 */
using Microsoft.VisualBasic.CompilerServices;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.interficies;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscal : IModeloFiscal, IDisposable
    {
        /// <summary>
        /// Where a record carries a non-blank VAT identifier or VAT name, it overwrites the general
        /// _Cif or _Nombre, while blank or null VAT values leave the existing ones untouched. The
        /// two passes are independent, so a record can take one value and keep the other.
        /// </summary>
        protected virtual void _NifNombreVarios()
        {
            if (_lstRegistrosFiscales.Count <= 0)
                return;

            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => !string.IsNullOrWhiteSpace(reg._CifIVA))
                .ToList().ForEach(reg => { reg._Cif = reg._CifIVA; });

            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => !string.IsNullOrWhiteSpace(reg._NombreIVA))
                .ToList().ForEach(reg => { reg._Nombre = reg._NombreIVA; });
        }

        /// <summary>
        /// Only ever sets the flag: a record with a negative base becomes a refund, and records
        /// with zero or positive bases keep whatever _Devolucion they already had. Example: _Bimpo
        /// -50 is flagged, while 0 is not.
        /// </summary>
        protected virtual void _Devolucion()
        {
            if (_lstRegistrosFiscales.Count <= 0)
                return;

            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Bimpo < 0M).ToList().ForEach(reg => { reg._Devolucion = true; });
        }

        protected virtual void _TratamientoNacional()
        {
            if (_lstRegistrosFiscales.Count <= 0)
                return;

            // Since & binds tighter than ||, the test reads: accrued, and either the identifier
            // starts with "N", or the rate is positive with an account code above 1 on a
            // non-community record. Example: accrued, _Cif "B1", rate 21, account 2, not community
            // gives national treatment, but the same with account 1 does not.
            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Devengado && (reg._Cif.StartsWith("N") || ((reg._PorcenIVA > 0M) & (reg._CuentaComunitaria > 1)) & !reg._Comunitario))
                .ToList().ForEach(reg => { reg._TratamientoNacional = true; });
        }

        protected virtual void _ISP()
        {
            if (_lstRegistrosFiscales.Count <= 0)
                return;

            // Because && binds tighter than ||, a community record is ISP when its account code is
            // 1, or when it is 3 on a service rate without national treatment. This reads
            // _TratamientoNacional, so _TratamientoNacional must run first, and for community
            // records that flag can only come from an identifier starting with "N".
            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Comunitario && (reg._CuentaComunitaria == 1 || reg._CuentaComunitaria == 3 && reg._TipoIVAServicio && !reg._TratamientoNacional))
                .ToList().ForEach(reg => { reg._ISP = true; });
        }

        /// <summary>
        /// Adds refund flags from DEV_MO configuration first, then runs two clearing passes over
        /// accrued records, so a configured flag can still be removed by them. Always returns true,
        /// including for an empty list.
        /// </summary>
        protected virtual bool _DevolucionDevengado()
        {
            if (_lstRegistrosFiscales.Count == 0)
                return true;

            // Comprobar el tipo de operación para las configuraciones con tipo = 'DEV_MO'
            _DevolucionConfiguracionTiposOperacionDevengado();

            // Accrued IVA_DEV or EXEN_DEV refunds that are community or use an account code above
            // 1, and lack national treatment, stop being refunds. Records flagged by the DEV_MO
            // pass are non-community with account 1, so this pass never clears them.
            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Devengado && reg._Devolucion && (reg._TipoRegistro == "IVA_DEV" || reg._TipoRegistro == "EXEN_DEV") && (reg._Comunitario || reg._CuentaComunitaria > 1) && !reg._TratamientoNacional)
                .ToList().ForEach(reg => { reg._Devolucion = false; });

            // An accrued refund whose settlement equals the settlement of its source invoice is no
            // longer treated as a refund.
            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => reg._Devengado && reg._Devolucion && reg._LiquidacionOperacion == reg._LiquidacionFacturaOrigen)
                .ToList().ForEach(reg => { reg._Devolucion = false; });

            return true;
        }

        protected virtual bool _DevolucionConfiguracionTiposOperacionDevengado()
        {
            // A null or empty configuration list changes nothing, and the result is always true.
            List<ITipoModelo> leConfiguracionModelo = _ConfiguracionModelo();
            if (leConfiguracionModelo != null && leConfiguracionModelo.Count() > 0)
            {
                // Comprobar el tipo de operación para las configuraciones con tipo = 'DEV_MO'
                foreach (ITipoModelo loConfModelo in leConfiguracionModelo.AsEnumerable().Where(conf => conf._Tipo == "DEV_MO").ToList())
                {
                    // For each DEV_MO entry, accrued IVA_DEV or EXEN_DEV records that are
                    // non-community, on account 1 and whose VAT type equals the entry's _Tipo_Iva
                    // are flagged as refunds, whatever the sign of their base. Several entries for
                    // the same type just flag the same records again.
                    _lstRegistrosFiscales.AsEnumerable()
                        .Where(reg => reg._Devengado && (reg._TipoRegistro == "IVA_DEV" || reg._TipoRegistro == "EXEN_DEV") && !reg._Comunitario && reg._CuentaComunitaria == 1 && reg._TipoIVA == loConfModelo._Tipo_Iva)
                        .ToList().ForEach(reg => { reg._Devolucion = true; });
                }
            }

            return true;
        }

        protected virtual bool _DevolucionDeducible()
        {
            if (_lstRegistrosFiscales.Count == 0)
                return true;

            // Runs before the clearing passes below, so any refund flag it sets is still subject
            // to them.
            _DevolucionConfiguracionTiposOperacionDeducible();

            // Deducible records are matched on "IVA_DED" and also "EXEN_DED". Community or
            // multi-account refunds without national treatment stop counting as refunds.
            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => !reg._Devengado && reg._Devolucion && (reg._TipoRegistro == "IVA_DED" || reg._TipoRegistro == "EXEN_DED") && (reg._Comunitario || reg._CuentaComunitaria > 1) && !reg._TratamientoNacional)
                .ToList().ForEach(reg => { reg._Devolucion = false; });

            // Deducible counterpart of the settlement check: when the operation and the source
            // invoice share a settlement, the record is not a refund.
            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => !reg._Devengado && reg._Devolucion && reg._LiquidacionOperacion == reg._LiquidacionFacturaOrigen)
                .ToList().ForEach(reg => { reg._Devolucion = false; });

            // Records whose entry operation code is 8 also lose the refund flag.
            _lstRegistrosFiscales.AsEnumerable()
                .Where(reg => !reg._Devengado && reg._Devolucion && reg._OperacionAsiento == 8)
                .ToList().ForEach(reg => { reg._Devolucion = false; });

            return true;
        }

        protected virtual void _ConfiguracionTipoModelo()
        {
            List<ITipoModelo> leConfiguracionModelo = _ConfiguracionModelo();
            if (leConfiguracionModelo != null && leConfiguracionModelo.Count() > 0)
            {
                // Entries are applied in list order, so when two entries share a VAT type, the
                // later entry's _Tipo ends up in _ClaveConfiguracion. The deducible hook is asked
                // only when the accrued hook declines, and the assignment happens only when both
                // decline. In this class both return false, so every entry, DEV_MO ones included,
                // is applied.
                foreach (ITipoModelo loConfModelo in leConfiguracionModelo)
                {
                    if (!_ConfiguracionTipoModeloDevengado(loConfModelo) && !_ConfiguracionTipoModeloDeducible(loConfModelo))
                    {
                        _lstRegistrosFiscales.AsEnumerable()
                            .Where(reg => reg._TipoIVA == loConfModelo._Tipo_Iva)
                            .ToList().ForEach(reg => { reg._ClaveConfiguracion = loConfModelo._Tipo; });
                    }
                }
            }
        }

        /// <summary>
        /// Returning true lets a subclass take over an entry and skip the generic assignment; the
        /// base declines every entry.
        /// </summary>
        protected virtual bool _ConfiguracionTipoModeloDevengado(ITipoModelo loConfModelo)
        {
            return false;
        }

        protected virtual bool _ConfiguracionTipoModeloDeducible(ITipoModelo loConfModelo)
        {
            return false;
        }

        protected virtual void _IGICImplicito()
        {
        }

        protected virtual bool _ValidateServiceExecute()
        {
            // A linked form skips validation entirely, because || short-circuits and
            // _ValidateService is not called.
            return _lLinkForm || _ValidateService();
        }

        protected virtual void _EnviarDatosUso()
        {
            FUNCTIONS._EnviarDatosUsoPantalla(_Pantalla, _PeriodicidadModelo(), _Ejercicio);
        }

        protected virtual void _TaxUIDS()
        {
            if (_lstRegistrosFiscales.Count == 0)
                return;

            // The exclusion dictionary is refilled before any key is computed. Every record then
            // has its _TaxUID overwritten, and records left with a blank key are dropped later by
            // _AgruparInformacion.
            _DiccionariosExcluirOperaciones();

            _lstRegistrosFiscales.AsEnumerable()
                .ToList().ForEach(reg => { reg._TaxUID = _TaxUID(reg); });
        }

        protected virtual void _DiccionariosExcluirOperaciones()
        {
            // Dictionary.Add throws on a key that already exists, so the dictionary must be
            // emptied before refilling, or a second call would fail.
            if (_dictExcluirOperacionesAsiento.Count > 0)
                _dictExcluirOperacionesAsiento.Clear();

            if (_dictExcluirOperacionesAsiento.Count > 0)
                _dictExcluirOperacionesAsiento.Clear();

            _dictExcluirOperacionesAsiento.Add("ComprasBienes", new List<int> { 8, 21, 24, 29 });
            _dictExcluirOperacionesAsiento.Add("ImportacionBienesComprasISP", new List<int> { 8, 24, 29 });
        }

        protected virtual bool _OperacionExcluida(string tcKey, int tnOperacion)
        {
            // Unknown keys return false instead of throwing. Example: ("ComprasBienes", 21) is
            // true, while ("ImportacionBienesComprasISP", 21) is false.
            return _dictExcluirOperacionesAsiento.ContainsKey(tcKey) && _dictExcluirOperacionesAsiento[tcKey].Contains(tnOperacion);
        }

        protected virtual void _OperacionesImporteAbsoluto()
        {
            int lnCount = _lstRegistrosFiscales.Count;
        }

        protected virtual void _AgruparInformacion()
        {
            // With an empty list the method returns before touching the detail list, which keeps
            // its previous contents.
            if (_lstRegistrosFiscales.Count == 0)
                return;

            // The detail list becomes a new list holding the current, ungrouped records. It is
            // separate from _lstRegistrosFiscales, so clearing that list later does not empty the
            // details.
            _lstDetalleRegistrosFiscales.Clear();
            _lstDetalleRegistrosFiscales = new List<IRegistroFiscal>(_lstRegistrosFiscales);

            List<IRegistroFiscal> lista = new List<IRegistroFiscal>();
            // Records with a blank _TaxUID are dropped, and the rest are grouped on fourteen
            // fields, with groups coming out in order of first appearance in the TaxUID then
            // TipoIVA sort. Amounts are summed and other values take the group maximum, so a
            // boolean such as _ISP is true if any member is. Example: two records with equal keys,
            // bases 100 and -30 and IVA 21 and -6.30, become one record with base 70 and IVA
            // 14.70.
            IEnumerable<RegistroFiscal> source = from regfiscal in _lstRegistrosFiscales.AsEnumerable().OrderBy(regfiscal => regfiscal._TaxUID).ThenBy(regfiscal => regfiscal._TipoIVA).Where(regfiscal => !string.IsNullOrWhiteSpace(regfiscal._TaxUID))
                                                 group regfiscal by new { regfiscal._TaxUID, regfiscal._Devengado, regfiscal._Devolucion, regfiscal._CriterioCaja, regfiscal._TipoIGICImplicito, regfiscal._TipoRegistro, regfiscal._TransactionType, regfiscal._ProrrataAplicar, regfiscal._ProrrataNoDeducible, regfiscal._TipoDeduccionFactura, regfiscal._VolumenOperaciones, regfiscal._Anual, regfiscal._PeriodoAnterior, regfiscal._Cif } into nregfiscal
                                                 select new
                                                 {
                                                     nregfiscal.Key._TaxUID,
                                                     nregfiscal.Key._Devengado,
                                                     nregfiscal.Key._Devolucion,
                                                     nregfiscal.Key._CriterioCaja,
                                                     nregfiscal.Key._TipoRegistro,
                                                     nregfiscal.Key._ProrrataAplicar,
                                                     nregfiscal.Key._ProrrataNoDeducible,
                                                     nregfiscal.Key._TipoDeduccionFactura,
                                                     nregfiscal.Key._VolumenOperaciones,
                                                     nregfiscal.Key._Anual,
                                                     nregfiscal.Key._PeriodoAnterior,
                                                     nregfiscal.Key._Cif,
                                                     _OperacionFiscal = nregfiscal.Max(max => max._OperacionFiscal),
                                                     _TipoIVA = nregfiscal.Max(max => max._TipoIVA),
                                                     _PorcenIVA = nregfiscal.Max(max => max._PorcenIVA),
                                                     _PorcenRec = nregfiscal.Max(max => max._PorcenRec),
                                                     _Recargo = nregfiscal.Max(max => max._Recargo),
                                                     _IVA = nregfiscal.Sum(sum => sum._IVA),
                                                     _IVADeducible = nregfiscal.Sum(sum => sum._IVADeducible),
                                                     _Bimpo = nregfiscal.Sum(sum => sum._Bimpo),
                                                     _TipoIVABienInversion = nregfiscal.Max(max => max._TipoIVABienInversion),
                                                     _TipoIVAServicio = nregfiscal.Max(max => max._TipoIVAServicio),
                                                     _TipoIGICImplicito = nregfiscal.Max(max => max._TipoIGICImplicito),
                                                     _ISP = nregfiscal.Max(max => max._ISP),
                                                     _YearCorrection = nregfiscal.Max(max => max._YearCorrection)
                                                 } into fixffix
                                                 select new RegistroFiscal()
                                                 {
                                                     // Only the listed fields are set on the grouped
                                                     // records. _TransactionType is grouped on but not
                                                     // copied, and fields such as _Nombre,
                                                     // _ClaveConfiguracion or _TratamientoNacional are
                                                     // not carried over from the source records.
                                                     _TaxUID = fixffix._TaxUID,
                                                     _Devengado = fixffix._Devengado,
                                                     _Devolucion = fixffix._Devolucion,
                                                     _CriterioCaja = fixffix._CriterioCaja,
                                                     _TipoRegistro = fixffix._TipoRegistro,
                                                     _ProrrataAplicar = fixffix._ProrrataAplicar,
                                                     _ProrrataNoDeducible = fixffix._ProrrataNoDeducible,
                                                     _TipoDeduccionFactura = fixffix._TipoDeduccionFactura,
                                                     _VolumenOperaciones = fixffix._VolumenOperaciones,
                                                     _Anual = fixffix._Anual,
                                                     _PeriodoAnterior = fixffix._PeriodoAnterior,
                                                     _Cif = fixffix._Cif,
                                                     _OperacionFiscal = fixffix._OperacionFiscal,
                                                     _TipoIVA = fixffix._TipoIVA,
                                                     _PorcenIVA = fixffix._PorcenIVA,
                                                     _PorcenRec = fixffix._PorcenRec,
                                                     _Recargo = fixffix._Recargo,
                                                     _IVA = fixffix._IVA,
                                                     _IVADeducible = fixffix._IVADeducible,
                                                     _Bimpo = fixffix._Bimpo,
                                                     _TipoIVABienInversion = fixffix._TipoIVABienInversion,
                                                     _TipoIVAServicio = fixffix._TipoIVAServicio,
                                                     _TipoIGICImplicito = fixffix._TipoIGICImplicito,
                                                     _ISP = fixffix._ISP,
                                                     _YearCorrection = fixffix._YearCorrection
                                                 };

            if (source != null && source.Count() > 0)
            {
                // The query is lazy and reads _lstRegistrosFiscales, so it must be materialised
                // here, before that list is cleared below.
                lista = source.ToList<IRegistroFiscal>();
            }

            _lstRegistrosFiscales.Clear();
            // If every record had a blank key, the fiscal list is left empty.
            if (lista.Count > 0)
            {
                _lstRegistrosFiscales = lista;
            }

            if (System.Diagnostics.Debugger.IsAttached)
            {
                LogDebug();
            }
        }

        private void LogDebug()
        {
        }

        /// <summary>
        /// The base version reports NoDefinida for every record, and the After variant likewise
        /// ignores the operation it is given.
        /// </summary>
        protected virtual eOperacionFiscal _DescripcionOperacionBefore(IRegistroFiscal toRegistroFiscal)
        {
            return eOperacionFiscal.NoDefinida;
        }

        protected virtual eOperacionFiscal _DescripcionOperacionAfter(IRegistroFiscal toRegistroFiscal, eOperacionFiscal teOperacionFiscal)
        {
            return eOperacionFiscal.NoDefinida;
        }
    }
}
