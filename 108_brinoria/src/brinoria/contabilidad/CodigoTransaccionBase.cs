/*
 * Works out a transaction code for one VAT record once, in the constructor, along either the
 * accrued path (tlDevengado true) or the deductible path, and exposes it through
 * _CodigoTransaccion. Each path first asks a virtual hook that a subclass may override, then a
 * shared rule chain, then its own ordered chain of tests on the IDatosIVA fields. The first test
 * that matches decides, and Ordinario is the fallback. The deductible path may load the TIPO_IVA
 * table and build a lookup of investment-goods rates, both cached on the instance. Dispose
 * releases them, while the computed code stays readable.
 */
using brinoria.db;
using brinoria.functions;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    public class CodigoTransaccionBase : IDisposable
    {
        /// <summary>
        /// The record the rules read. The code is computed once from it in the constructor, so
        /// later changes to the record do not change the stored code.
        /// </summary>
        private IDatosIVA _oDatosIVA;
        /// <summary>
        /// Lazy lookup of TIPO_IVA rows with tipo 1 and b_inv true, keyed by codigo. It stays null
        /// until first needed, or when building it failed.
        /// </summary>
        private Dictionary<string, DataRow> _dictIGICBienInversion;
        /// <summary>
        /// TIPO_IVA rows, queried at most once per instance.
        /// </summary>
        private DataTable _dtTipos_IVA;
        private eCodigosTransacciones _eCodigoTransaccion = eCodigosTransacciones.Ordinario;

        /// <summary>
        /// The virtual hooks run from this constructor, so an override executes before the
        /// subclass's own constructor body and can't rely on fields that body sets. A null
        /// toDatosIVA yields Ordinario on either path.
        /// </summary>
        public CodigoTransaccionBase(IDatosIVA toDatosIVA, bool tlDevengado)
        {
            _oDatosIVA = toDatosIVA;
            _eCodigoTransaccion = tlDevengado ? CodigoTransaccionDevengado() : CodigoTransaccionDeducible();
        }

        public eCodigosTransacciones _CodigoTransaccion { get { return _eCodigoTransaccion; } }

        /// <summary>
        /// Override to return a code for the accrued path; any non-null value bypasses every
        /// built-in rule, and null keeps them.
        /// </summary>
        public virtual eCodigosTransacciones? _CodigoTransaccionDevengado()
        {
            return null;
        }

        /// <summary>
        /// Deductible counterpart of the accrued hook, with the same meaning for null.
        /// </summary>
        public virtual eCodigosTransacciones? _CodigoTransaccionDeducible()
        {
            return null;
        }

        /// <summary>
        /// Rules common to both paths, tested in order; tlDeducible changes only the first test and
        /// the Operacion 13 case. Ordinario here means no common rule matched, and the callers then
        /// go on to their own chains. Example: a record with _SII_IVA303_417 "MOBCCI" returns
        /// ModifAautorizadasQuiebrasSuspPagos on either path.
        /// </summary>
        private eCodigosTransacciones CodigoTransaccionDevengadoDeducible(bool tlDeducible)
        {
            if(EsAdquisicionesIntracomunitariasBienesServiciosCorrientes(tlDeducible))
                return eCodigosTransacciones.AdquisicionesIntracomunitariasBienesServiciosCorrientes;
            else if (_oDatosIVA._SII_IVA303_417 == "DED_B3")
                return eCodigosTransacciones.AdquisicionesIntracomunitariasBienesInversion;
            else if (_oDatosIVA._SII_IVA303_417 == "MOBCCI")
                return eCodigosTransacciones.ModifAautorizadasQuiebrasSuspPagos;
            else if (EsInversionSujetoPasivo(tlDeducible))
                return eCodigosTransacciones.InversionSujetoPasivo;
            else if (_oDatosIVA._Comunitario && _oDatosIVA._SII_IVA303_417 == "DED_S3")
                return eCodigosTransacciones.AdquisicionesIntracomunitariasServicios;
            else if (_oDatosIVA._SII_IVA303_417 == "DEV_ON" || (_oDatosIVA._Operacion == 13 && tlDeducible))
                return eCodigosTransacciones.OperacionesNoSujetas;
            else if (EsAdquisicionBienesInversionConISP(tlDeducible))
                return eCodigosTransacciones.AdquisicionBienesInversionConISP;
            return eCodigosTransacciones.Ordinario;
        }

        /// <summary>
        /// On the deductible path it matches DED_03, or an empty SII code with
        /// _ComunitarioProveedor 2 and _Operacion 27; on the accrued path it matches DED_03 or
        /// DEV_04.
        /// </summary>
        private bool EsAdquisicionesIntracomunitariasBienesServiciosCorrientes(bool tlDeducible)
        {
            if (tlDeducible)
               return _oDatosIVA._SII_IVA303_417 == "DED_03"
                    || (_oDatosIVA._ComunitarioProveedor == 2 && string.IsNullOrWhiteSpace(_oDatosIVA._SII_IVA303_417) && _oDatosIVA._Operacion == 27);
            return _oDatosIVA._SII_IVA303_417 == "DED_03" || _oDatosIVA._SII_IVA303_417 == "DEV_04";
        }

        /// <summary>
        /// Matches the SER_01 code or one of four combinations of _IVATipo, _Comunitario,
        /// _ComunitarioProveedor and _IVAServ.
        /// </summary>
        private bool EsInversionSujetoPasivo(bool tlDeducible)
        {
            return _oDatosIVA._SII_IVA303_417 == "SER_01"
                || (_oDatosIVA._IVATipo == 0 && _oDatosIVA._ComunitarioProveedor == 3 && _oDatosIVA._IVAServ)
                || (_oDatosIVA._IVATipo == 0 && _oDatosIVA._Comunitario && _oDatosIVA._ComunitarioProveedor == 1)
                || (_oDatosIVA._IVATipo == 1 && _oDatosIVA._Comunitario && _oDatosIVA._ComunitarioProveedor == 3 && _oDatosIVA._SII_IVA303_417 == "SUJ_B1")
                || (_oDatosIVA._IVATipo == 1 && _oDatosIVA._Comunitario && _oDatosIVA._ComunitarioProveedor == 1);
         }

        /// <summary>
        /// This test runs after the reverse-charge rule, so a record that meets both returns
        /// InversionSujetoPasivo. Example: SUJ_B1 with _IVATipo 1, _Comunitario and
        /// _ComunitarioProveedor 3 matches that earlier rule first.
        /// </summary>
        private bool EsAdquisicionBienesInversionConISP(bool tlDeducible)
        {
            return (_oDatosIVA._SII_IVA303_417 == "SUJ_B1")
                   || (_oDatosIVA._Comunitario && _oDatosIVA._ComunitarioProveedor == 1 && _oDatosIVA._SII_IVA303_417 == "DED_B1") 
                   || (_oDatosIVA._SII_IVA303_417 == "DEV_IS" && _oDatosIVA._ComunitarioProveedor == 1 && _oDatosIVA._IVATipo == 1);
        }

        /// <summary>
        /// Accrued path: hook, common rules, this chain, then the EU one-stop-shop rules, then
        /// Ordinario.
        /// </summary>
        private eCodigosTransacciones CodigoTransaccionDevengado()
        {
            if (_oDatosIVA == null)
                return eCodigosTransacciones.Ordinario;

            eCodigosTransacciones? lECodigoTransaccionBase = _CodigoTransaccionDevengado();
            if (lECodigoTransaccionBase != null)
                return lECodigoTransaccionBase.Value;

            eCodigosTransacciones leCodigoTransaccion = CodigoTransaccionDevengadoDeducible(false);
            if (leCodigoTransaccion != eCodigosTransacciones.Ordinario)
                return leCodigoTransaccion;

            // Order settles overlaps. For example, _Operacion 15 with _ComunitarioCliente 1 and a
            // nonzero _Recargo returns RegimenEspecialBienesUsados, because this test comes before
            // the surcharge test.
            if ((_oDatosIVA._Operacion == 15 && _oDatosIVA._ComunitarioCliente == 1) || _oDatosIVA._Operacion == 38)
                return eCodigosTransacciones.RegimenEspecialBienesUsados;
            else if (_oDatosIVA._Recargo != 0)
                return eCodigosTransacciones.RegimenEspecialRecargoEquivalencia;
            else if (!_oDatosIVA._IVAServ && _oDatosIVA._ComunitarioCliente == 2)
                return eCodigosTransacciones.EntregasIntracomunitarias;
            else if (_oDatosIVA._IVAServ && _oDatosIVA._EsIvaExento)
                return eCodigosTransacciones.PrestacionServicionsNoSujetasDerechoDevolucion;
            else if (_oDatosIVA._ComunitarioCliente == 3 || _oDatosIVA._SII_IVA303_417 == "DEV_OP")
                return eCodigosTransacciones.ExportacionesDefinitivas;
            else if (_oDatosIVA._Operacion == 7 && !_oDatosIVA._IVAServ)
                return eCodigosTransacciones.EnvíosdefinitivosCanariasCeutamelilla;
            else if (_oDatosIVA._Operacion == 25)
                return eCodigosTransacciones.DevolucionesRegimenViajeros;
            else if (_oDatosIVA._Operacion == 17)
                return eCodigosTransacciones.OperacionesAreasExentas;
            else if (_oDatosIVA._SII_IVA303_417 == "NSECDD")
                return eCodigosTransacciones.OperacionesExentasConDerechoDeduccion;
            else if (_oDatosIVA._SII_IVA303_417 == "ODD390")
                return eCodigosTransacciones.OperacionesExentasSinDerechoDeduccion;
            else if (_oDatosIVA._Comunitario && (_oDatosIVA._SII_IVA303_417 == "DEV_04" || _oDatosIVA._SII_IVA303_417 == "DED_03"))
                return eCodigosTransacciones.AdquisicionesIntracomunitariasBienesServiciosCorrientes;
            else if (_oDatosIVA._Comunitario && _oDatosIVA._SII_IVA303_417 == "DED_B3")
                return eCodigosTransacciones.AdquisicionesIntracomunitariasBienesInversion;
            else if (_oDatosIVA._SII_IVA303_417 == "MOBCCI")
                return eCodigosTransacciones.ModifAautorizadasQuiebrasSuspPagos;
            else if (_oDatosIVA._Operacion == 37)
                return eCodigosTransacciones.EntregaBienesInmueblesNoHabituales;
            else if (_oDatosIVA._SII_IVA303_417 == "ENT390" || _oDatosIVA._SII_IVA303_417 == "BIINTR")
                return eCodigosTransacciones.EntregaBienesInversion;
            else if (_oDatosIVA._IVAServ && _oDatosIVA._SII_IVA303_417 == "DEV_EI" && _oDatosIVA._ComunitarioCliente == 2)
                return eCodigosTransacciones.PrestacionesIntracomunitariasServicios;
            else if (_oDatosIVA._SII_IVA303_417 == "DEV_IS")
                return eCodigosTransacciones.OperacionesGeneranInversionSujetoPasivo;
            else if (_oDatosIVA._Operacion == 20)
                return _oDatosIVA._IVAServ ? eCodigosTransacciones.PrestacServiciosExenta : eCodigosTransacciones.EntregaBienesExenta;
            else if (_oDatosIVA._Operacion == 21)
                return eCodigosTransacciones.OperacionesExentasArt25Ley19_1994;
            else if (_oDatosIVA._Operacion == 19 || _oDatosIVA._Operacion == 36)
                return eCodigosTransacciones.OpFinanEntregasOroInversionNoHabituales;

            // Reached only when no earlier test matched; a null result falls through to Ordinario.
            eCodigosTransacciones? lECodigoTransaccionIVAEuropeo = CodigoTransaccionIVAEuropeoDevengado();
            if (lECodigoTransaccionIVAEuropeo != null)
                return lECodigoTransaccionIVAEuropeo.Value;

            return eCodigosTransacciones.Ordinario;
        }

        /// <summary>
        /// Maps _Operacion 32 to 35, together with the exempt flag and _IVAServ, to one-stop-shop
        /// and destination-VAT codes, and returns null for any other operation. Example: _Operacion
        /// 32, not exempt, goods gives EntregasBienesSujetasRegUnionOSS.
        /// </summary>
        private eCodigosTransacciones? CodigoTransaccionIVAEuropeoDevengado()
        {
            // The exempt branches must come before the subject Operacion 32 test.
            if (_oDatosIVA._Operacion == 32 && _oDatosIVA._EsIvaExento && _oDatosIVA._IVAServ)
                return eCodigosTransacciones.PrestServiciosNoSujetasRegUnionOSS;
            else if (_oDatosIVA._Operacion == 33 && _oDatosIVA._EsIvaExento)
                return eCodigosTransacciones.PrestServiciosNoSujetasRegExtOSS;
            else if (_oDatosIVA._Operacion == 32 && _oDatosIVA._EsIvaExento)
                return eCodigosTransacciones.EntregasBienesNoSujetasRegUnionOSS;
            else if (_oDatosIVA._Operacion == 34 && _oDatosIVA._EsIvaExento)
                return eCodigosTransacciones.VentasDistBienesNoSujetasImportIOSS;
            else if (_oDatosIVA._Operacion == 32 && !_oDatosIVA._EsIvaExento)
            {
                if (_oDatosIVA._IVAServ)
                    return eCodigosTransacciones.PrestacionServiciosSujetasRegUnionOSS;
                return eCodigosTransacciones.EntregasBienesSujetasRegUnionOSS;
            }
            else if (_oDatosIVA._Operacion == 33 && !_oDatosIVA._EsIvaExento)
                return eCodigosTransacciones.PrestacionServiciosSujetasRegExtOSS;
            else if (_oDatosIVA._Operacion == 34)
                return eCodigosTransacciones.VentasDistanciaBienesSujetasImportadosIOSS;
            else if (_oDatosIVA._Operacion == 35)
            {
                // Operacion 35 ignores the exempt flag and splits only on services versus goods.
                if (_oDatosIVA._IVAServ)
                    return eCodigosTransacciones.PrestServiciosIVADestino;
                return eCodigosTransacciones.EntregasBienesIVADestino;
            }
            return null;
        }

        /// <summary>
        /// Deductible path: hook, common rules, this chain, then Ordinario, with no EU step; the
        /// first matching test wins.
        /// </summary>
        private eCodigosTransacciones CodigoTransaccionDeducible()
        {
            if (_oDatosIVA == null)
                return eCodigosTransacciones.Ordinario;

            // This path consults the deductible hook.
            eCodigosTransacciones? lECodigoTransaccionBase = _CodigoTransaccionDeducible();
            if (lECodigoTransaccionBase != null)
                return lECodigoTransaccionBase.Value;

            eCodigosTransacciones leCodigoTransaccion = CodigoTransaccionDevengadoDeducible(true);
            if (leCodigoTransaccion != eCodigosTransacciones.Ordinario)
                return leCodigoTransaccion;

            // Example: _IVATipo 1 and _Operacion 9 with a _TipoIVA found in the investment-goods
            // lookup fail the current-imports test and skip the _IVATipo 0 test, so they return
            // ImportacionesBienesServiciosInversion; an unknown rate returns
            // ImportacionesBienesServiciosCorrientes. Because && binds tighter than ||, DED_02
            // alone meets the current-imports tests, and TIPO_IVA is queried only when a record
            // with _IVATipo 1 and _Operacion 9 reaches them.
            if (_oDatosIVA._SII_IVA303_417 == "DED_B1")
                return eCodigosTransacciones.OperacionesInterioresBienesInversion;
            else if ((_oDatosIVA._IVATipo == 0 && _oDatosIVA._Operacion == 9 && _oDatosIVA._IVAServ) || _oDatosIVA._SII_IVA303_417 == "DED_02")
                return eCodigosTransacciones.ImportacionesBienesServiciosCorrientes;
            else if (_oDatosIVA._IVATipo == 1 && _oDatosIVA._Operacion == 9 && !_esIGIC_BienInversion(_oDatosIVA._TipoIVA) || _oDatosIVA._SII_IVA303_417 == "DED_02")
                return eCodigosTransacciones.ImportacionesBienesServiciosCorrientes;
            else if (_oDatosIVA._IVATipo == 0 && (_oDatosIVA._Operacion == 9 || _oDatosIVA._SII_IVA303_417 == "DED_B2"))
                return eCodigosTransacciones.ImportacionesBienesServiciosInversion;
            else if (_oDatosIVA._IVATipo == 1 && (_oDatosIVA._Operacion == 9 && _esIGIC_BienInversion(_oDatosIVA._TipoIVA) || _oDatosIVA._SII_IVA303_417 == "DED_B2"))
                return eCodigosTransacciones.ImportacionesBienesServiciosInversion;
            else if (_oDatosIVA._Operacion == 8)
                return eCodigosTransacciones.CompensacionesRegimenAgriculturaGanaderiaPesca;
            else if ((_oDatosIVA._SII_IVA303_417 == "AIE390")
                || _oDatosIVA._SII_IVA303_417 == "NSECDD")
                return eCodigosTransacciones.OperacionesExentas;
            else if ((_oDatosIVA._IVATipo == 0 && _oDatosIVA._SII_IVA303_417 == "DEV_ON")
                || (_oDatosIVA._IVATipo == 1 && _oDatosIVA._SII_IVA303_417 == "DEV_ON" && _oDatosIVA._EsIvaExento)
                || _oDatosIVA._Operacion == 13)
                return eCodigosTransacciones.OperacionesNoSujetas;
            else if (_oDatosIVA._Operacion == 6)
                return eCodigosTransacciones.AdquisicionesAgenciasViajesRegimenEspecial;
            else if (_oDatosIVA._SII_IVA303_417 == "DED_AD")
                return eCodigosTransacciones.ImportacionBienesServiciosCorrientesPendienteLiquidar;
            else if (_oDatosIVA._SII_IVA303_417 == "DED_AI")
                return eCodigosTransacciones.ImportacionBienesInversionPendienteLiquidar;
            else if (_oDatosIVA._Operacion == 21 || _oDatosIVA._Operacion == 24 || _oDatosIVA._Operacion == 29)
                return eCodigosTransacciones.OperacionesExentasArt25Ley19_1994;

            return eCodigosTransacciones.Ordinario;
        }

        /// <summary>
        /// True when the rate code is in the investment-goods lookup; a null code, or a lookup that
        /// could not be built, gives false.
        /// </summary>
        private bool _esIGIC_BienInversion(string tcTipo_IVA)
        {
            Dictionary<string, DataRow> ldictIGIC = IGIC_BienInversion();
            return ldictIGIC != null && tcTipo_IVA != null && ldictIGIC.ContainsKey(tcTipo_IVA);
        }

        /// <summary>
        /// Returns the cached lookup if it exists; otherwise it loads TIPO_IVA once and builds the
        /// lookup. If TIPO_IVA has no rows or the build throws, it returns null, and a later call
        /// tries again from the table already loaded, without a new query.
        /// </summary>
        private Dictionary<string, DataRow> IGIC_BienInversion()
        {
            if (_dictIGICBienInversion != null)
                return _dictIGICBienInversion;

            if (_dtTipos_IVA == null)
                ConsultarIVAS();

            if (_dtTipos_IVA != null && _dtTipos_IVA.Rows.Count > 0)
            {
                try
                {
                    // b_inv is a bit column. Convert throws on a null value, and ToDictionary
                    // throws on a repeated code; both end in the catch and leave the cache null.
                    _dictIGICBienInversion = (from DataRow row in _dtTipos_IVA.AsEnumerable()
                                              where Convert.ToInt32(row["tipo"]) == 1 && Convert.ToBoolean(row["b_inv"])
                                              select row).ToDictionary(r => r.Field<string>("codigo"), r => r);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }
            return _dictIGICBienInversion;
        }

        /// <summary>
        /// Fills _dtTipos_IVA with every TIPO_IVA row; the lookup reads only codigo, tipo and b_inv
        /// from them.
        /// </summary>
        private void ConsultarIVAS()
        {
            if (_dtTipos_IVA == null)
                _dtTipos_IVA = new DataTable();
            DB.SQLExec("SELECT codigo, nombre, iva, recarg,cero, b_inv, tipo, cta_iv_sop, cta_iv_rep, cta_re_sop, cta_re_rep, "
                     + " pendedsop, pendevrep, recsopcdev, recrepcdev, "
                     + " prtivsopnd, prtivsndpd, "
                     + " exento, inmovil, deduce, ag_viaje, guid "
                     + " FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA"), ref _dtTipos_IVA);
        }

        /// <summary>
        /// After Dispose the stored code still reads correctly, since the constructor computed it;
        /// only the record reference and the cached rate data are released.
        /// </summary>
        public void Dispose()
        {
            _oDatosIVA = null;
            FUNCTIONS._DisposeDatatable(ref _dtTipos_IVA);
            // The null-conditional is needed because the lookup may never have been built.
            _dictIGICBienInversion?.Clear();
            _dictIGICBienInversion = null;
        }
    }
}
