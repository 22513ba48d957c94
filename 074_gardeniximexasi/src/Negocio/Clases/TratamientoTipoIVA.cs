/*
 * Builds the VAT/IGIC types that a journal import needs and fills in missing account records.
 * TratamientoTipoIVA works against _lstTiposIVA, which _ConsultarTiposExistentes fills from
 * TIPO_IVA. _Importar matches each imported tax account to an entry in that list, or appends a new
 * entry with a blank code. It then completes the blank-coded entries with default accounts,
 * imports the accounts and saves those entries under fresh codes. _CuentasAsientos separately
 * creates account records for journal accounts and VAT counterparts that are absent from the
 * import's account list. All paths share the ImportacionXDiario object, and new entries depend on
 * the rate tables loaded by ConsultarTiposImpositivos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.articulo;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// Handles the VAT side of an import for one ImportacionXDiario. The account prefixes and
    /// configured accounts (_cDigitosIvaRep, _cIvaRep and the like) and the code and account
    /// helpers come from TratamientoTipoBase.
    /// </summary>
    public class TratamientoTipoIVA : TratamientoTipoBase
    {

        #region Variables

        /// <summary>
        /// Tax label used in the progress messages. Like the two flags below, it is read once from
        /// a global variable when the instance is created.
        /// </summary>
        private string _cNombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));

        /// <summary>
        /// Distinct porc_imp values, in ascending order, of TIPOSIMP rows whose tipo is 0.
        /// TipoIVAIGIC treats a rate found in this list as IVA and any other rate as IGIC.
        /// </summary>
        private List<decimal> _lstTiposIVAPorcentajes;
        /// <summary>
        /// Distinct porc_imp values of rows flagged igic_impli. TipoIGIC_Implicito tests a line's
        /// VAT rate against this list, so the list must be loaded before any new type is built.
        /// </summary>
        private List<decimal> _lstTiposIGIC_Implicitos;
        /// <summary>
        /// Rows of COMUNES.TIPOSIMP. The table stays null until ConsultarTiposImpositivos runs, and
        /// that method queries only when it is null, so the table is loaded once per instance.
        /// </summary>
        private DataTable _dtTiposImpositivos;

        //TIPOS IVA
        private List<IGestionTipoIVA> _lstTiposIVA = new List<IGestionTipoIVA>();

        //Tipos IVA Globales
        private bool _lRecc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
        /// <summary>
        /// With the pro-rata setting on, the two non-deductible accounts are filled for blank-coded
        /// types and copied to saved ones. _lRecc above does the same for the four pending
        /// accounts.
        /// </summary>
        private bool _lProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));

        //IVA RECARGO PROPIEDADES
        private string _cDigitosIvaRecRepContaplus = "4750";

        /// <summary>
        /// Only stores the import object. No database work happens until _Importar or
        /// _CuentasAsientos is called, apart from the global reads in the field initialisers.
        /// </summary>
        public TratamientoTipoIVA(ImportacionXDiario toImportacionXDiario)
        {
            _oImportacionXDiario = toImportacionXDiario;
        }

        /// <summary>
        /// Always returns true. A failure to create a type shows up only in _TextStep and
        /// _Mensaje_Error on the import object, and the entry that failed keeps its blank code.
        /// </summary>
        public bool _Importar()
        {
            _IniciarProceso();

            // Must run before the scan below, because NewTipoIVA calls TipoIVAIGIC and
            // TipoIGIC_Implicito, which read the two lists this call fills.
            ConsultarTiposImpositivos();

            // Only accounts that carry a VAT type letter and start with one of the prefixes tested
            // by EsCuentaIva are matched. Each one either finds a type in _lstTiposIVA or appends
            // a new entry with a blank code.
            _oImportacionXDiario._Cuentas.AsEnumerable().Where(cuen => (!string.IsNullOrWhiteSpace(cuen._TipoIVA) && (EsCuentaIva(cuen._Codigo)))).ToList().ForEach(cuen => {
                BuscarTipoIVACuentas(cuen);
            });

            // A blank _Codigo marks an entry added during this run. Entries read from TIPO_IVA
            // keep their stored code, so when every account matched an existing type, nothing
            // below runs and nothing is created.
            if (_lstTiposIVA.AsEnumerable().Where(iva => string.IsNullOrWhiteSpace(iva._Codigo)).ToList().Count > 0)
            {
                // Revisar los tipos de IVA existentes y ajustar las cuentas que van en blanco
                _oImportacionXDiario._TextStepDetalle = "Revisando tipos de " + _cNombreImpuesto;

                // Each blank-coded entry that still has no repercutido VAT account gets the one
                // that _ObtenerCuentaDigitos derives from _cIvaRep and _cDigitosIvaRep. Accounts
                // already set from the scan are kept.
                _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && string.IsNullOrWhiteSpace(iva._Cta_IVA_Rep))).ToList().ForEach((iva) => {
                    iva._Cta_IVA_Rep = _ObtenerCuentaDigitos(_cIvaRep, _cDigitosIvaRep);
                });

                _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && string.IsNullOrWhiteSpace(iva._Cta_IVA_Sop))).ToList().ForEach((iva) => {
                    iva._Cta_IVA_Sop = _ObtenerCuentaDigitos(_cIvaSop, _cDigitosIvaSop);
                });
                // Surcharge accounts are filled only for entries with a surcharge rate above zero,
                // so types without a surcharge keep these accounts empty.
                _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && iva._Recargo > 0 && string.IsNullOrWhiteSpace(iva._Cta_REC_Rep))).ToList().ForEach((iva) => {
                    iva._Cta_REC_Rep = _ObtenerCuentaDigitos(_cIvaRecRep, _cDigitosIvaRecRep);
                });

                _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && iva._Recargo > 0 && string.IsNullOrWhiteSpace(iva._Cta_REC_Sop))).ToList().ForEach((iva) => {
                    iva._Cta_REC_Sop = _ObtenerCuentaDigitos(_cIvaRecSop, _cDigitosIvaRecSop);
                });

                // The pending accounts are filled only with the RECC setting on.
                // ActualizarPropiedadesRECCProrrata copies them to the saved type only under the
                // same flag.
                if (_lRecc)
                {
                    _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && string.IsNullOrWhiteSpace(iva._Pendevrep))).ToList().ForEach((iva) => {
                        iva._Pendevrep = _ObtenerCuentaDigitos(_cIvaPendRep, _cDigitosIvaPendRep);
                    });

                    _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && string.IsNullOrWhiteSpace(iva._Pendedsop))).ToList().ForEach((iva) => {
                        iva._Pendedsop = _ObtenerCuentaDigitos(_cIvaPendSop, _cDigitosIvaPendSop);
                    });

                    _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && iva._Recargo > 0 && string.IsNullOrWhiteSpace(iva._Recrepcdev))).ToList().ForEach((iva) => {
                        iva._Recrepcdev = _ObtenerCuentaDigitos(_cIvaRecPendRep, _cDigitosIvaPendRep);
                    });

                    _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && iva._Recargo > 0 && string.IsNullOrWhiteSpace(iva._Recsopcdev))).ToList().ForEach((iva) => {
                        iva._Recsopcdev = _ObtenerCuentaDigitos(_cIvaRecPendSop, _cDigitosIvaPendSop);
                    });
                }

                // The pro-rata non-deductible accounts depend on the pro-rata setting in the same
                // way, both here and when they are copied to the saved type.
                if (_lProrrata)
                {
                    _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && string.IsNullOrWhiteSpace(iva._Cta_IVA_Sop_Nodeduc))).ToList().ForEach((iva) => {
                        iva._Cta_IVA_Sop_Nodeduc = _ObtenerCuentaDigitos(_cIvaSop_ProrrataNodeduc, _cDigitosIvaSop_ProrrataNodeduc);
                    });

                    _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && string.IsNullOrWhiteSpace(iva._Pendedsop_Nodeduc))).ToList().ForEach((iva) => {
                        iva._Pendedsop_Nodeduc = _ObtenerCuentaDigitos(_cIvaPendSop_ProrrataNodeduc, _cDigitosIvaPendSop_ProrrataNodeduc);
                    });
                }

                // Reached only when at least one blank-coded entry exists. Accounts are imported
                // before any type is saved.
                CrearCuentasYTiposIVA();
            }

            return true;
        }

        /// <summary>
        /// Creates account records from the journal lines: first for the line accounts, then for
        /// the VAT counterpart accounts. It returns at once when there is no import object or the
        /// import has no lines.
        /// </summary>
        public void _CuentasAsientos()
        {
            if (_oImportacionXDiario == null || _oImportacionXDiario._Asientos.Count == 0) return;

            // The order matters. ContrapartidasAsientos skips codes already in _Cuentas, so an
            // account added here is not added a second time as a counterpart.
            CuentasAsientos();

            ContrapartidasAsientos();
        }

        /// <summary>
        /// Type letters Z, V and Y mark a new type as a services type through TipoIVA_Servicios.
        /// Any other letter leaves that flag false.
        /// </summary>
        private List<string> lstTiposIVA_Servicios = new List<string>() { "Z", "V", "Y" };

        /// <summary>
        /// Método que comprueba si existe el tipo de iva
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        protected override bool ExisteTipoCodigo(string tcCodigo)
        {
            // Returns true when no entry in _lstTiposIVA has the given code, and false when one or
            // more entries do.
            return _lstTiposIVA.AsEnumerable().Where(tip => tip._Codigo == tcCodigo).ToList().Count == 0;
        }

        /// <summary>
        /// Maps imported surcharge accounts to their local equivalents, then imports the accounts.
        /// When the import has an account list, every account with a VAT type, a surcharge rate and
        /// a surcharge account is mapped. Otherwise, journal lines that start with
        /// _cDigitosIvaRecRepContaplus are tested as surcharge lines.
        /// </summary>
        protected internal override void _RevisarCuentasEquivalentes()
        {
            base._RevisarCuentasEquivalentes();

            //Inicializar lectura cuentas dependediendo del asiento o de la cuenta
            _oEquivalenciaCuentas._Load(1, 0);

            // The account list takes precedence. Journal lines are scanned only when the import
            // has no accounts, and _ImportarCuentas runs after either branch, or after neither.
            if (_oImportacionXDiario._Cuentas.Count > 0)
                _oImportacionXDiario._Cuentas.AsEnumerable().Where(cuen => (!string.IsNullOrWhiteSpace(cuen._TipoIVA) && cuen._PorcenRec > 0 && !string.IsNullOrWhiteSpace(cuen._CuentaRecargo))).ToList().ForEach(cuen => {
                    _CuentaEquivalente(cuen._CuentaRecargo, _cIvaRecRep, _cDigitosIvaRecRep, 1);
                });
            else if (_oImportacionXDiario._Asientos.Count > 0)
                _oImportacionXDiario._Asientos.AsEnumerable().Where(asi => (asi._Cuenta.StartsWith(_cDigitosIvaRecRepContaplus))).ToList().ForEach(asi => {
                    // The journal line serves both as the candidate checked for surcharge
                    // conditions and as the source of the account code to map.
                    _CuentaEquivalenteRecargo(asi, asi._Cuenta, _cIvaRecRep, _cDigitosIvaRecRep, 1);
                });

            _ImportarCuentas();
        }

        /// <summary>
        /// Maps the line's account only when the line looks like a surcharge line. That holds when
        /// its VAT counterpart is the literal REGULARIZACI, or when some line in the same entry
        /// carries a surcharge rate whose computed surcharge on its base is close to this line's
        /// net amount.
        /// </summary>
        protected internal void _CuentaEquivalenteRecargo(ILineaAsiento toLineaAsiento, string tcCuentaAsiento, string tcCuenta, string tcDigitosCuenta, int tnTipo = 2, bool tlCuentaIvaRecargo = false)
        {
            Boolean lrvCumpleCondiciones = (toLineaAsiento._ContraPartidaIVA == "REGULARIZACI");
            if (!lrvCumpleCondiciones)
            {
                // This is the net amount without its sign. A debit of 5.20 with no credit gives
                // 5.20, and so does a credit of 5.20 with no debit.
                var lnImpRecargoAbs = Math.Abs(toLineaAsiento._Debe - toLineaAsiento._Haber);
                // Only lines with the same entry number and a surcharge rate above zero are
                // tested. One qualifying line is enough.
                var lstQueryCumpleCondiciones = _oImportacionXDiario._Asientos.AsEnumerable()
                    .Where(asi => asi._Asiento == toLineaAsiento._Asiento && asi._PorcenRec > 0 && CuentaEquivalenteAsientoEsLineaImporteRecargo(asi, lnImpRecargoAbs))
                    .ToList();
                lrvCumpleCondiciones = (lstQueryCumpleCondiciones != null && lstQueryCumpleCondiciones.Count > 0);
            }
            if (lrvCumpleCondiciones)
                _CuentaEquivalente(tcCuentaAsiento, tcCuenta, tcDigitosCuenta, tnTipo, tlCuentaIvaRecargo);
        }

        /// <summary>
        /// Both the base and the difference are taken as absolute values, so credit and debit signs
        /// on either line do not affect the match.
        /// </summary>
        private Boolean CuentaEquivalenteAsientoEsLineaImporteRecargo(ILineaAsiento toLineaAsiento, decimal tnImpRecargoAbs)
        {
            // Worked example: base 100 at a surcharge rate of 5.2 gives a computed amount near
            // 5.2, whose difference from a surcharge amount of 5.2 is under the 0.3 tolerance, so
            // the line counts as the surcharge line for that base. The tolerance absorbs rounding
            // in the imported amounts.
            return Math.Abs(brinoria.functions.FUNCTIONS._Calcular_Importe_TPC(Math.Abs(toLineaAsiento._BaseImporte), toLineaAsiento._PorcenRec, "") - tnImpRecargoAbs) < 0.3M;
        }

        /// <summary>
        /// Creates one LineaCuenta for each distinct journal account that is not yet in _Cuentas,
        /// aggregating the account's lines with Max. It then fixes names and tax IDs before
        /// appending the new accounts.
        /// </summary>
        private void CuentasAsientos()
        {
            // Max over strings picks the greatest value, so an empty name or tax ID is chosen only
            // when every line gives empty. The name is taken only from lines without a VAT
            // counterpart. The IRPF key splits the percentage field: with the key blank, 0 or 00
            // the percentage counts as VAT, otherwise as IRPF. For example, lines with key 00 at
            // 21 and key 15 at 15 give _PorcenIVA 21 and _PorcenIRPF 15.
            var lstQueryCuentasAsiento = _oImportacionXDiario._Asientos.AsEnumerable()
                     .OrderBy(cuentasAsiento => cuentasAsiento._Cuenta).AsEnumerable()
                     .Where(cuentasAsiento => !_oImportacionXDiario._Cuentas.Any(cue => cue._Codigo == cuentasAsiento._Cuenta))
                     .GroupBy(cuentasAsiento => new { cuentasAsiento._Cuenta })
                          .Select(agrucuentaAsiento => new LineaCuenta
                          {
                              _Codigo = agrucuentaAsiento.Key._Cuenta,
                              _Nombre = agrucuentaAsiento.Max(max => string.IsNullOrWhiteSpace(max._ContraPartidaIVA) ? max._TerNomUnif : ""),
                              _CIF = agrucuentaAsiento.Max(max => !string.IsNullOrWhiteSpace(max._TerNifUnif) ? max._TerNifUnif : ""),
                              _PorcenIVA = agrucuentaAsiento.Max(max => max._ClaveIRPF == "0" || max._ClaveIRPF == "00" || string.IsNullOrWhiteSpace(max._ClaveIRPF) ? max._PorcenIVA : 0),
                              _PorcenRec = agrucuentaAsiento.Max(max => max._PorcenRec),
                              _TipoIVA = agrucuentaAsiento.Max(max => max._TipoIVA),
                              _ClaveIRPF = agrucuentaAsiento.Max(max => max._ClaveIRPF),
                              _PorcenIRPF = agrucuentaAsiento.Max(max => max._ClaveIRPF != "0" && max._ClaveIRPF != "00" && !string.IsNullOrWhiteSpace(max._ClaveIRPF) ? max._PorcenIVA : 0),
                              _Divisa = agrucuentaAsiento.Max(max => max._Divisa),
                              _IDNIF = agrucuentaAsiento.Max(max => max._TerIDNIF != 0 ? max._TerIDNIF : 0),
                              _oDatosCuenta = new DatosCuenta()
                              {
                                  _FicheroCuentas = false
                              }
                          });

            // The query is deferred. Count() enumerates it once, and ToList then builds the
            // objects that are revised and appended. Both run before AddRange changes _Cuentas, so
            // the filter sees the list without the new accounts.
            if (lstQueryCuentasAsiento != null && lstQueryCuentasAsiento.Count() > 0)
            {
                List<ILineaCuenta> lstAsientosNivel3 = RevisarNombreNifCuentas(lstQueryCuentasAsiento.ToList<ILineaCuenta>());

                _oImportacionXDiario._Cuentas.AddRange(lstAsientosNivel3);
            }

            lstQueryCuentasAsiento = null;
        }

        /// <summary>
        /// Adds a placeholder account for each distinct VAT counterpart code that is not blank, not
        /// "0" and not already in _Cuentas. The name is fixed, and only the currency comes from the
        /// lines, as the greatest value.
        /// </summary>
        private void ContrapartidasAsientos()
        {
            var lstQueryCuentasAsiento = _oImportacionXDiario._Asientos.AsEnumerable()
              .OrderBy(cuentasAsiento => cuentasAsiento._ContraPartidaIVA).AsEnumerable()
              .Where(cuentasAsiento => !string.IsNullOrWhiteSpace(cuentasAsiento._ContraPartidaIVA) && cuentasAsiento._ContraPartidaIVA != "0"
              && !_oImportacionXDiario._Cuentas.Any(cue => cue._Codigo == cuentasAsiento._ContraPartidaIVA))
              .GroupBy(cuentasAsiento => new { cuentasAsiento._ContraPartidaIVA })
                   .Select(agrucuentaAsiento => new LineaCuenta
                   {
                       _Codigo = agrucuentaAsiento.Key._ContraPartidaIVA,
                       _Nombre = "CUENTA IMPORTADA DESDE ASIENTOS",
                       _Divisa = agrucuentaAsiento.Max(max => max._Divisa),
                       _oDatosCuenta = new DatosCuenta()
                       {
                           _FicheroCuentas = false
                       }
                   });

            // This is the same deferred evaluation as in CuentasAsientos, so the filter on
            // _Cuentas already sees the accounts that CuentasAsientos appended.
            if (lstQueryCuentasAsiento != null && lstQueryCuentasAsiento.Count() > 0)
                _oImportacionXDiario._Cuentas.AddRange(lstQueryCuentasAsiento.ToList<ILineaCuenta>());

            lstQueryCuentasAsiento = null;
        }

        /// <summary>
        /// Loads the client and supplier prefixes first, because RevisarNombreNifCuenta needs them.
        /// For each new account it groups the journal lines that use the account as VAT counterpart
        /// by third-party tax ID, then updates the accounts in place and returns the same list.
        /// </summary>
        private List<ILineaCuenta> RevisarNombreNifCuentas(List<ILineaCuenta> tstCuentas)
        {
            DataTableNivel3();

            foreach (ILineaCuenta loILineaCuenta in tstCuentas.ToList())
            {
                var lstQueryCuentasAsiento = _oImportacionXDiario._Asientos.AsEnumerable()
                .Where(cue => cue._ContraPartidaIVA == loILineaCuenta._Codigo)
                .GroupBy(cuentasAsiento => new { cuentasAsiento._ContraPartidaIVA, cuentasAsiento._TerNifUnif })
                .Select(agrucuentaAsiento => new LineaCuenta
                {
                    _Codigo = agrucuentaAsiento.Key._ContraPartidaIVA,
                    _CIF = agrucuentaAsiento.First()._TerNifUnif,
                    _Nombre = agrucuentaAsiento.First()._TerNomUnif,
                    _IDNIF = agrucuentaAsiento.First()._TerIDNIF
                });
                // The count is the number of distinct tax IDs among those lines. Zero means the
                // account never appears as a counterpart, and its name then stays as set in
                // CuentasAsientos.
                if (lstQueryCuentasAsiento != null && lstQueryCuentasAsiento.Count() > 0)
                {
                    RevisarNombreNifCuenta(loILineaCuenta, lstQueryCuentasAsiento);
                }

                lstQueryCuentasAsiento = null;
            }
            // Runs after the per-account pass, so only names that are still blank get the generic
            // text.
            RevisarNombreCuentas(tstCuentas);
            return tstCuentas;
        }
        private void RevisarNombreCuentas(List<ILineaCuenta> tstCuentas)
        {
            tstCuentas.AsEnumerable().Where(cuen => string.IsNullOrWhiteSpace(cuen._Nombre)).ToList().ForEach(cuen =>
            {
                cuen._Nombre = "CUENTA IMPORTADA DESDE ASIENTOS";
            });
        }

        /// <summary>
        /// With more than one tax ID, an account under a client or supplier prefix gets a generic
        /// "various" name, any other account keeps its name, and the tax ID is left as it was. With
        /// exactly one tax ID, the name (or the generic text when that name is blank) and both tax
        /// ID fields come from that group's first line.
        /// </summary>
        private void RevisarNombreNifCuenta(ILineaCuenta toILineaCuenta, IEnumerable<ILineaCuenta> tlstQueryCuentas)
        {
            if (tlstQueryCuentas.Count() > 1)
            {
                if (EsCliente(toILineaCuenta._Codigo))
                    toILineaCuenta._Nombre = "CLIENTE VARIOS IMPORTADO DESDE ASIENTOS";
                else if (EsProveedor(toILineaCuenta._Codigo))
                    toILineaCuenta._Nombre = "PROVEEDOR VARIOS IMPORTADO DESDE ASIENTOS";

            }
            else
            {
                ILineaCuenta loILineaCuentaStart = tlstQueryCuentas.First<ILineaCuenta>();
                if (string.IsNullOrWhiteSpace(loILineaCuentaStart._Nombre.Trim()))
                    toILineaCuenta._Nombre = "CUENTA IMPORTADA DESDE ASIENTOS";
                else
                    toILineaCuenta._Nombre = loILineaCuentaStart._Nombre;

                toILineaCuenta._CIF = loILineaCuentaStart._CIF;
                toILineaCuenta._IDNIF = loILineaCuentaStart._IDNIF;
            }
        }

        /// <summary>
        /// Both dictionaries are keyed by the first three characters of an account. DataTableNivel3
        /// fills them, and EsProveedor and EsCliente read them.
        /// </summary>
        private Dictionary<string, bool> _dictNivel3Proveedor = new Dictionary<string, bool>();
        private Dictionary<string, bool> _dictNivel3Cliente = new Dictionary<string, bool>();

        /// <summary>
        /// Reloads both dictionaries on every call. When the query returns no rows they stay empty,
        /// and no account counts as client or supplier. ToDictionary throws if a codigo repeats
        /// among the flagged rows.
        /// </summary>
        private void DataTableNivel3()
        {
            DataTable ldt3 = new DataTable();
            _dictNivel3Proveedor.Clear();
            _dictNivel3Cliente.Clear();

            // Only codes flagged as client or supplier are read. Both dictionaries come from the
            // same rows, so a code flagged both ways appears in both.
            DB.SQLExec("SELECT codigo, cliente, proveedor " +
                " FROM " + DB.SQLDatabase("GESTION", "NIVEL3") +
                " WHERE cliente = " + DB.SQLTrue() + " OR proveedor = " + DB.SQLTrue(), ref ldt3);

            if (ldt3 != null && ldt3.Rows.Count > 0)
            {
                _dictNivel3Proveedor = ldt3.AsEnumerable().Where(row => Convert.ToBoolean(row["proveedor"])).ToDictionary(row => Convert.ToString(row["codigo"]), row => Convert.ToBoolean(row["proveedor"]));
                _dictNivel3Cliente = ldt3.AsEnumerable().Where(row => Convert.ToBoolean(row["cliente"])).ToDictionary(row => Convert.ToString(row["codigo"]), row => Convert.ToBoolean(row["cliente"]));
            }
            FUNCTIONS._DisposeDatatable(ldt3);
        }

        /// <summary>
        /// Compares only the first three characters. Account 40000012 counts as a supplier when
        /// "400" is a key in _dictNivel3Proveedor. A blank code, or one shorter than three
        /// characters, returns false.
        /// </summary>
        private bool EsProveedor(string tcCuenta)
        {
            bool lrsrt = false;
            if (!string.IsNullOrWhiteSpace(tcCuenta) && tcCuenta.Length > 2)
            {
                var lcCodigo = tcCuenta.Substring(0, 3);
                lrsrt = _dictNivel3Proveedor.ContainsKey(lcCodigo);
            }
            return lrsrt;
        }
        /// <summary>
        /// Uses the same three-character rule as EsProveedor, checked against the client prefixes.
        /// </summary>
        private bool EsCliente(string tcCuenta)
        {
            bool lrsrt = false;
            if (!string.IsNullOrWhiteSpace(tcCuenta) && tcCuenta.Length > 2)
            {
                var lcCodigo = tcCuenta.Substring(0, 3);
                lrsrt = _dictNivel3Cliente.ContainsKey(lcCodigo);
            }
            return lrsrt;
        }

        /// <summary>
        /// Types are created only if importing the accounts succeeds. Entries grouped under C_N are
        /// saved in a first pass and all other blank-coded entries in a second pass, each pass in
        /// list order.
        /// </summary>
        private void CrearCuentasYTiposIVA()
        {
            if (_ImportarCuentas())
            {
                _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && iva._Guid == "C_N")).ToList().ForEach(iva => {
                    CrearTipoIVA(iva);
                });

                _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && iva._Guid != "C_N")).ToList().ForEach(iva => {
                    CrearTipoIVA(iva);
                });
            }
        }


        /// <summary>
        /// Replaces the contents of _lstTiposIVA with one entry per TIPO_IVA row. Because Clear
        /// drops every entry, any blank-coded entries added before this call are lost, so the
        /// account scan must come after it.
        /// </summary>
        protected override void _ConsultarTiposExistentes()
        {
            DataTable ldtTiposIVA = new DataTable();

            if (_lstTiposIVA.Count > 0)
            {
                _lstTiposIVA.Clear();
            }
            else
            {
                _lstTiposIVA = new List<IGestionTipoIVA>();
            }

            DB.SQLExec("SELECT codigo, nombre, iva, recarg, cta_iv_sop, cta_iv_rep, cta_re_sop, cta_re_rep, " +
            " pendedsop, pendevrep, recsopcdev, recrepcdev, prtivsopnd, prtivsndpd, exento, inmovil, deduce, ag_viaje, guid, cero " +
            " FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA"), ref ldtTiposIVA);

            if (ldtTiposIVA != null && ldtTiposIVA.Rows.Count > 0)
                ldtTiposIVA.AsEnumerable().ToList().ForEach(reg => TiposIVAActualizarLista(reg));

            else
            {
                FUNCTIONS._DisposeDatatable(ldtTiposIVA);
            }

        }

        /// <summary>
        /// Maps one TIPO_IVA row to a GestionTipoIVABase. Convert.ToString turns DBNull into an
        /// empty string, but Convert.ToDecimal and Convert.ToBoolean throw on DBNull, so iva,
        /// recarg, cero and exento must be filled.
        /// </summary>
        private void TiposIVAActualizarLista(DataRow tdrIva)
        {
            _lstTiposIVA.Add(
            new GestionTipoIVABase
            {
                _Codigo = Convert.ToString(tdrIva["codigo"]),
                _IVA = Convert.ToDecimal(tdrIva["iva"]),
                _Recargo = Convert.ToDecimal(tdrIva["recarg"]),
                _Cta_IVA_Rep = Convert.ToString(tdrIva["cta_iv_rep"]),
                _Cta_IVA_Sop = Convert.ToString(tdrIva["cta_iv_sop"]),
                _Cta_REC_Rep = Convert.ToString(tdrIva["cta_re_rep"]),
                _Cta_REC_Sop = Convert.ToString(tdrIva["cta_re_sop"]),
                _Pendevrep = Convert.ToString(tdrIva["pendevrep"]),
                _Pendedsop = Convert.ToString(tdrIva["pendedsop"]),
                _Recrepcdev = Convert.ToString(tdrIva["recrepcdev"]),
                _Recsopcdev = Convert.ToString(tdrIva["recsopcdev"]),
                _Cta_IVA_Sop_Nodeduc = Convert.ToString(tdrIva["prtivsopnd"]),
                _Guid = Convert.ToString(tdrIva["guid"]),
                _Pendedsop_Nodeduc = Convert.ToString(tdrIva["prtivsndpd"]),
                _SujeCero = Convert.ToBoolean(tdrIva["cero"]),
                _Exento = Convert.ToBoolean(tdrIva["exento"])
            });
        }

        /// <summary>
        /// Saves one blank-coded entry under the next code from the base class and returns false
        /// without saving when no code is available. Only a successful save writes the code back to
        /// the entry, and that is how later filters tell created types from pending ones. After a
        /// failed save the entry keeps its blank code, and any error text goes to _Mensaje_Error.
        /// </summary>
        private bool CrearTipoIVA(IGestionTipoIVA toIGestionTipoIVA)
        {
            bool lrsrt = false;

            string lcCodigo = _TipoObtenerSiguienteCodigo();

            if (!string.IsNullOrWhiteSpace(lcCodigo))
            {
                // The TipoIVA object is disposed after the save, whatever the outcome.
                using (TipoIVA loTipoIVA = new TipoIVA())
                {
                    loTipoIVA._Codigo = lcCodigo;
                    loTipoIVA._Nombre = toIGestionTipoIVA._Nombre;
                    loTipoIVA._IVA = toIGestionTipoIVA._IVA;
                    loTipoIVA._Recargo = toIGestionTipoIVA._Recargo;
                    loTipoIVA._Cta_IVA_Rep = toIGestionTipoIVA._Cta_IVA_Rep;
                    loTipoIVA._Cta_IVA_Sop = toIGestionTipoIVA._Cta_IVA_Sop;
                    loTipoIVA._Cta_REC_Rep = toIGestionTipoIVA._Cta_REC_Rep;
                    loTipoIVA._Cta_REC_Sop = toIGestionTipoIVA._Cta_REC_Sop;
                    ActualizarPropiedadesTipoIVA(loTipoIVA, toIGestionTipoIVA);
                    lrsrt = loTipoIVA._Save();
                    if (lrsrt)
                    {
                        // From this point the entry no longer matches the blank-code filters, and
                        // other entries linked to it can read its code in TipoIVA_CEE.
                        toIGestionTipoIVA._Codigo = lcCodigo;
                        _oImportacionXDiario._TextStep = string.Format("Se ha creado el código de {0} {1}", _cNombreImpuesto, lcCodigo);
                    }
                    else
                    {
                        _oImportacionXDiario._TextStep = string.Format("No se ha creado el código de {0} {1}", _cNombreImpuesto, lcCodigo);

                    }
                    if (!lrsrt && !string.IsNullOrWhiteSpace(loTipoIVA._Error_Message))
                        _oImportacionXDiario._Mensaje_Error = loTipoIVA._Error_Message;
                }
            }
            return lrsrt;
        }

        private void ActualizarPropiedadesTipoIVA(TipoIVA toTipoIVA, IGestionTipoIVA toIGestionTipoIVA)
        {
            ActualizarPropiedadesRECCProrrata(toTipoIVA, toIGestionTipoIVA);

            toTipoIVA._Guid = toIGestionTipoIVA._Guid;

            toTipoIVA._Tipo = BuscarTipoImpuesto(toIGestionTipoIVA);

            toTipoIVA._Tipo_Imp = BuscarTipoMov(toIGestionTipoIVA);

            toTipoIVA._IVA_Servicios = toIGestionTipoIVA._IVA_Servicios;

            toTipoIVA._IGICImplicito = toIGestionTipoIVA._IGICImplicito;

            toTipoIVA._IVA_Deducible = true;

            toTipoIVA._IVA_Sujeto0 = toIGestionTipoIVA._SujeCero;

            TipoIVA_CEE(toTipoIVA, toIGestionTipoIVA);

            if (toIGestionTipoIVA._IVA == 0 && toIGestionTipoIVA._Guid == "I" && !toIGestionTipoIVA._SujeCero)
            {
                toTipoIVA._IVA_Exento = true;
            }

        }

        /// <summary>
        /// Modificar en el tipo de iva el código del tipo CEE
        /// </summary>
        /// <param name="toTipoIVA"></param>
        /// <param name="toIGestionTipoIVA"></param>
        private void TipoIVA_CEE(TipoIVA toTipoIVA, IGestionTipoIVA toIGestionTipoIVA)
        {
            // The cast holds for entries built by NewTipoIVA and TiposIVAActualizarLista, because
            // both create GestionTipoIVABase. Entries are saved in list order, so the first entry
            // of a pair made by NewTipoIVACEE has its code before the second one looks it up here.
            // A partner that is still unsaved would give a blank code.
            string lcGuidIVA_CEE = ((GestionTipoIVABase)toIGestionTipoIVA)._GuidIVA_CEE;

            if (!string.IsNullOrWhiteSpace(lcGuidIVA_CEE))
            {
                var lstQueryTiposIVA = _lstTiposIVA.AsEnumerable().Where(tip => ((GestionTipoIVABase)tip)._GuidEnlace == lcGuidIVA_CEE).ToList();
                if (lstQueryTiposIVA != null && lstQueryTiposIVA.Count > 0)
                {
                    IGestionTipoIVA loTipoIVA = lstQueryTiposIVA.First<IGestionTipoIVA>();
                    toTipoIVA._IVA_CEE = loTipoIVA._Codigo;
                }
            }
        }

        /// <summary>
        /// True when the account starts with the repercutido or soportado prefix, or with the value
        /// held in _cIvaPendRep or _cIvaPendSop.
        /// </summary>
        private bool EsCuentaIva(string tcCuenta)
        {
            return tcCuenta.StartsWith(_cDigitosIvaRep) || tcCuenta.StartsWith(_cDigitosIvaSop) || tcCuenta.StartsWith(_cIvaPendRep) || tcCuenta.StartsWith(_cIvaPendSop);
        }

        /// <summary>
        /// Pending and pro-rata accounts reach the saved type only under the same global flags that
        /// decide whether _Importar fills them.
        /// </summary>
        private void ActualizarPropiedadesRECCProrrata(TipoIVA toTipoIVA, IGestionTipoIVA toIGestionTipoIVA)
        {
            if (_lRecc)
            {
                toTipoIVA._Pendevrep = toIGestionTipoIVA._Pendevrep;
                toTipoIVA._Pendedsop = toIGestionTipoIVA._Pendedsop;
                toTipoIVA._Recrepcdev = toIGestionTipoIVA._Recrepcdev;
                toTipoIVA._Recsopcdev = toIGestionTipoIVA._Recsopcdev;
            }

            if (_lProrrata)
            {
                toTipoIVA._Cta_IVA_Sop_Nodeduc = toIGestionTipoIVA._Cta_IVA_Sop_Nodeduc;
                toTipoIVA._Pendedsop_Nodeduc = toIGestionTipoIVA._Pendedsop_Nodeduc;
            }
        }

        /// <summary>
        /// _Tipo is 1 when TipoIVAIGIC found the rate outside the IVA list. Any other value gives
        /// IVA.
        /// </summary>
        private brinoria.articulo.TipoIVA.TipoImpuesto BuscarTipoImpuesto(IGestionTipoIVA toIGestionTipoIVA)
        {
            if (toIGestionTipoIVA._Tipo == 1)
            {
                return TipoIVA.TipoImpuesto.IGIC;
            }
            return TipoIVA.TipoImpuesto.IVA;
        }

        private string BuscarIVACEE(IGestionTipoIVA toIGestionTipoIVA)
        {
            string lcGuidIVACEE = string.Empty;
            _lstTiposIVA.AsEnumerable().Where(iva => (string.IsNullOrWhiteSpace(iva._Codigo) && iva._Guid == "O_G")).ToList().ForEach((iva) => {
                iva._IVA_CEE = EquivalenteIVA_CEE(toIGestionTipoIVA);
            });

            return lcGuidIVACEE;
        }

        private string EquivalenteIVA_CEE(IGestionTipoIVA toIGestionTipoIVA)
        {
            string lcGuid = string.Empty;
            var lO = _lstTiposIVA.AsEnumerable().Where(iva => (iva._IVA == toIGestionTipoIVA._IVA && iva._Recargo == toIGestionTipoIVA._Recargo && iva._Guid == "C_N")).FirstOrDefault();
            if (lO != null)
            {
                lcGuid = lO._Codigo;
            }
            return lcGuid;
        }

        /// <summary>
        /// Caches the data: the table and both rate lists are built on the first call only, and
        /// later calls reuse them.
        /// </summary>
        private void ConsultarTiposImpositivos()
        {
            if (_dtTiposImpositivos == null)
            {
                _dtTiposImpositivos = new DataTable();
                DB.SQLExec("SELECT codigo, descrip, porc_imp, tipo, cero, nosujeto, igic_impli FROM " + DB.SQLDatabase("COMUNES", "TIPOSIMP"), ref _dtTiposImpositivos);
                _lstTiposIVAPorcentajes = TiposImpositivosToList();
                _lstTiposIGIC_Implicitos = TiposImpositivosToList(true);
            }
        }

        /// <summary>
        /// With tlIGICImplicitos true it returns the rates of rows flagged igic_impli, otherwise
        /// the rates of rows with tipo 0. Both results are distinct and ascending, and an empty
        /// list comes back when the table has no rows.
        /// </summary>
        private List<decimal> TiposImpositivosToList(bool tlIGICImplicitos = false)
        {
            List<decimal> lstPorcImpositivos = new List<decimal>();

            if (_dtTiposImpositivos != null && _dtTiposImpositivos.Rows.Count > 0)
            {
                if (tlIGICImplicitos)
                {
                    lstPorcImpositivos = _dtTiposImpositivos.AsEnumerable()
                   .Where(rowImpli => rowImpli.Field<bool>("igic_impli") == tlIGICImplicitos)
                   .Select(row => row.Field<decimal>("porc_imp"))
                   .Distinct().OrderBy(porc_imp => porc_imp)
                   .ToList();
                }
                else
                {
                    lstPorcImpositivos = _dtTiposImpositivos.AsEnumerable()
                   .Where(rowImpli => rowImpli.Field<int>("tipo") == 0)
                   .Select(row => row.Field<decimal>("porc_imp"))
                   .Distinct().OrderBy(porc_imp => porc_imp)
                   .ToList();
                }
            }

            return lstPorcImpositivos;
        }

        /// <summary>
        /// Returns the codigo of the first TIPOSIMP row that has the type's rate and tipo and whose
        /// cero and nosujeto flags are both false. It returns 0 when no row matches or the table is
        /// empty.
        /// </summary>
        private int BuscarTipoMov(IGestionTipoIVA toIGestionTipoIVA)
        {
            // Buscar el código de tipo de iva
            int lnCodigo = 0;
            if (_dtTiposImpositivos != null && _dtTiposImpositivos.Rows.Count > 0)
            {
                var lcExpresion = " porc_imp = " + DB.SQLString(toIGestionTipoIVA._IVA) + " AND tipo = " + DB.SQLString(toIGestionTipoIVA._Tipo) + " AND cero = " + DB.SQLString(false) + " AND nosujeto = " + DB.SQLString(false);
                DataRow[] lRegs = _dtTiposImpositivos.Select(lcExpresion);
                if (lRegs.Count() > 0)
                {
                    // Convert.ToInt16 throws OverflowException for a codigo outside the Int16
                    // range.
                    lnCodigo = Convert.ToInt16(lRegs[0]["codigo"]);
                }
            }
            return lnCodigo;
        }

        /// <summary>
        /// Searches for a repercutido VAT account in three passes. The first pass needs the same
        /// VAT and surcharge rates with the account as VAT or surcharge account. The second needs
        /// the same VAT rate only. The third takes the same rates where no VAT account is set yet,
        /// and the first such entry adopts the account. For example, an account at 21% with no
        /// surcharge first matches a 21%/0 type that lists it. Without any match it returns null,
        /// and BuscarTipoIVACuentas then adds a new entry.
        /// </summary>
        private IGestionTipoIVA BuscarCuenta_IVARepercutido(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoIVA loTipoIVA = null;
            List<IGestionTipoIVA> lstTiposIVA = new List<IGestionTipoIVA>();
            bool lrCuentaCreada = false;
            string lcCuenta = toILineaCuenta._Codigo;

            lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && (t._Cta_IVA_Rep == lcCuenta || t._Cta_REC_Rep == lcCuenta)).ToList();

            if (lstTiposIVA == null || lstTiposIVA.Count == 0)
            {
                lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && (t._Cta_IVA_Rep == lcCuenta || t._Cta_REC_Rep == lcCuenta)).ToList();
                if (lstTiposIVA == null || lstTiposIVA.Count == 0)
                {
                    lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && string.IsNullOrWhiteSpace(t._Cta_IVA_Rep)).ToList();
                    // The flag is set only when the third pass runs, so an entry is given the
                    // account only when it was chosen for having no repercutido VAT account.
                    lrCuentaCreada = true;
                }
            }
            if (lstTiposIVA != null && lstTiposIVA.Count > 0)
            {
                // ya existe la cuenta
                loTipoIVA = lstTiposIVA.First<IGestionTipoIVA>();
                if (lrCuentaCreada)
                    loTipoIVA._Cta_IVA_Rep = lcCuenta;
            }
            else
            {
                // no existe la cuenta y no es la primera vez
                _TipoAsignarCuenta("Cta_IVA_Rep", lcCuenta);
            }
            return loTipoIVA;
        }

        /// <summary>
        /// Mirrors BuscarCuenta_IVARepercutido for soportado accounts. It matches against the
        /// soportado VAT and surcharge accounts and gives the account to the first same-rate entry
        /// whose soportado VAT account is empty.
        /// </summary>
        private IGestionTipoIVA BuscarCuenta_IVASoportado(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoIVA loTipoIVA = null;
            List<IGestionTipoIVA> lstTiposIVA = new List<IGestionTipoIVA>();
            bool lrCuentaCreada = false;
            string lcCuenta = toILineaCuenta._Codigo;

            lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && (t._Cta_IVA_Sop == lcCuenta || t._Cta_REC_Sop == lcCuenta)).ToList();

            if (lstTiposIVA == null || lstTiposIVA.Count == 0)
            {
                lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && (t._Cta_IVA_Sop == lcCuenta || t._Cta_REC_Sop == lcCuenta)).ToList();
                if (lstTiposIVA == null || lstTiposIVA.Count == 0)
                {
                    lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && string.IsNullOrWhiteSpace(t._Cta_IVA_Sop)).ToList();
                    lrCuentaCreada = true;
                }
            }
            if (lstTiposIVA != null && lstTiposIVA.Count > 0)
            {
                // ya existe la cuenta
                loTipoIVA = lstTiposIVA.First<IGestionTipoIVA>();
                if (lrCuentaCreada)
                    loTipoIVA._Cta_IVA_Sop = lcCuenta;
            }
            else
            {
                // no existe la cuenta y no es la primera vez
                _TipoAsignarCuenta("Cta_IVA_Sop", lcCuenta);
            }
            return loTipoIVA;
        }

        /// <summary>
        /// The cast fails for any ILineaCuenta that is not a LineaCuenta. ContainsKey throws on a
        /// null key, and both callers run this only after testing _CuentaRecargo for blank.
        /// </summary>
        private string BuscarCuentaEquivalente_Recargo(ILineaCuenta toILineaCuenta)
        {
            string lcCuenta = toILineaCuenta._CuentaRecargo;

            // Revisar diccionario de cuentas equivalentes ContaPlus-Sage50
            if (_oEquivalenciaCuentas._dictCuentasEquivalentesImportacion.ContainsKey(lcCuenta))
                lcCuenta = _oEquivalenciaCuentas._dictCuentasEquivalentesImportacion[lcCuenta];

            // La cuenta específica del asiento será la cuenta equivalete SAGE50 con prioridad mayor y usará ésta
            string lcCuentaEquivalente = ((LineaCuenta)toILineaCuenta)._oDatosCuenta._CtaEquivalente;
            if (!string.IsNullOrWhiteSpace(lcCuentaEquivalente))
                lcCuenta = lcCuentaEquivalente;

            return lcCuenta;
        }

        /// <summary>
        /// Uses the same three passes as BuscarCuenta_IVARepercutido, but with the resolved
        /// surcharge account. In its third pass it picks entries whose repercutido surcharge
        /// account is empty.
        /// </summary>
        private IGestionTipoIVA BuscarCuenta_IVARecargoRepercutido(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoIVA loTipoIVA = null;
            List<IGestionTipoIVA> lstTiposIVA = new List<IGestionTipoIVA>();
            bool lrCuentaCreada = false;
            string lcCuenta = BuscarCuentaEquivalente_Recargo(toILineaCuenta);

            lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && (t._Cta_IVA_Rep == lcCuenta || t._Cta_REC_Rep == lcCuenta)).ToList();

            if (lstTiposIVA == null || lstTiposIVA.Count == 0)
            {
                lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && (t._Cta_IVA_Rep == lcCuenta || t._Cta_REC_Rep == lcCuenta)).ToList();
                if (lstTiposIVA == null || lstTiposIVA.Count == 0)
                {
                    lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && string.IsNullOrWhiteSpace(t._Cta_REC_Rep)).ToList();
                    lrCuentaCreada = true;
                }
            }
            if (lstTiposIVA != null && lstTiposIVA.Count > 0)
            {
                // ya existe la cuenta
                loTipoIVA = lstTiposIVA.First<IGestionTipoIVA>();
                if (lrCuentaCreada)
                    loTipoIVA._Cta_REC_Rep = lcCuenta;
            }
            else
            {
                // no existe la cuenta y no es la primera vez
                _TipoAsignarCuenta("Cta_REC_Rep", lcCuenta);
            }
            return loTipoIVA;
        }

        /// <summary>
        /// Soportado counterpart of BuscarCuenta_IVARecargoRepercutido. The third pass adopts
        /// entries whose soportado surcharge account is empty.
        /// </summary>
        private IGestionTipoIVA BuscarCuenta_IVARecargoSoportado(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoIVA loTipoIVA = null;
            List<IGestionTipoIVA> lstTiposIVA = new List<IGestionTipoIVA>();
            bool lrCuentaCreada = false;
            string lcCuenta = BuscarCuentaEquivalente_Recargo(toILineaCuenta);

            lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && (t._Cta_IVA_Sop == lcCuenta || t._Cta_REC_Sop == lcCuenta)).ToList();

            if (lstTiposIVA == null || lstTiposIVA.Count == 0)
            {
                lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && (t._Cta_IVA_Sop == lcCuenta || t._Cta_REC_Sop == lcCuenta)).ToList();
                if (lstTiposIVA == null || lstTiposIVA.Count == 0)
                {
                    lstTiposIVA = _lstTiposIVA.AsEnumerable().Where(t => t._IVA == toILineaCuenta._PorcenIVA && t._Recargo == toILineaCuenta._PorcenRec && string.IsNullOrWhiteSpace(t._Cta_REC_Sop)).ToList();
                    lrCuentaCreada = true;
                }
            }
            if (lstTiposIVA != null && lstTiposIVA.Count > 0)
            {
                // ya existe la cuenta
                loTipoIVA = lstTiposIVA.First<IGestionTipoIVA>();
                if (lrCuentaCreada)
                    loTipoIVA._Cta_REC_Sop = lcCuenta;
            }
            else
            {
                // no existe la cuenta y no es la primera vez
                _TipoAsignarCuenta("Cta_REC_Sop", lcCuenta);
            }
            return loTipoIVA;
        }

        /// <summary>
        /// For each account it calls _ClearDiccionarioCuentas, tries the repercutido side and then
        /// the soportado side. When neither gives a type, it appends a new entry, plus a second
        /// linked entry for type letter P. A matched type is not changed; it is only checked for a
        /// warning.
        /// </summary>
        private void BuscarTipoIVACuentas(ILineaCuenta toILineaCuenta)
        {
            IGestionTipoIVA loGestionTipoIVA = null;

            _ClearDiccionarioCuentas();

            loGestionTipoIVA = TiposIVACuentasRepercutido(toILineaCuenta);
            if (loGestionTipoIVA == null)
            {
                loGestionTipoIVA = TiposIVACuentasSoportado(toILineaCuenta);
            }

            if (loGestionTipoIVA == null)
            {
                // Si la cuenta no existe se añade en la lista para generar un nuevo tipo de IVA
                NewTipoIVA(toILineaCuenta);

                // Only type letter P gets the extra linked entry.
                if (TipoIVACEE(toILineaCuenta))
                    NewTipoIVACEE(toILineaCuenta);
            }
            else
            {
                BuscarTipoIvaDeducibleSujeto(toILineaCuenta, loGestionTipoIVA);
            }
        }

        /// <summary>
        /// Sets only a progress warning, when the matched type is in group I, has the account's
        /// rate and is not exempt. The type itself is left unchanged.
        /// </summary>
        private void BuscarTipoIvaDeducibleSujeto(ILineaCuenta toILineaCuenta, IGestionTipoIVA loGestionTipoIVA)
        {
            if (loGestionTipoIVA._Guid.Trim() == "I" && loGestionTipoIVA._IVA == toILineaCuenta._PorcenIVA && loGestionTipoIVA._Exento == false)
            {
                _oImportacionXDiario._TextStepDetalle = "El tipo de IVA de la cuenta (Deducible en importaciones al 0%) y el tipo de IVA asociado a la cuenta en Sage 50 son diferentes. Revise que el tipo de IVA esté configurado como No Sujeto o ajuste los datos de origen.";
            }
        }

        /// <summary>
        /// Appends a blank-coded entry built from the account. The repercutido surcharge account
        /// comes from the equivalence dictionary when the account's surcharge code is a key there,
        /// and otherwise from the base-class lookup like the other accounts. The description,
        /// services flag, implicit-IGIC flag, IVA/IGIC kind and group come from the helpers below.
        /// </summary>
        private void NewTipoIVA(ILineaCuenta toILineaCuenta)
        {
            string lcCuentaIVARec = "";

            if (!string.IsNullOrWhiteSpace(toILineaCuenta._CuentaRecargo) && _oEquivalenciaCuentas._dictCuentasEquivalentesImportacion.ContainsKey(toILineaCuenta._CuentaRecargo))
            {
                lcCuentaIVARec = _oEquivalenciaCuentas._dictCuentasEquivalentesImportacion[toILineaCuenta._CuentaRecargo];
            }
            else
            {
                lcCuentaIVARec = _ValorCuentaDiccionarioBusqueda("Cta_REC_Rep");
            }

            _lstTiposIVA.Add(
               new GestionTipoIVABase
               {
                   _Codigo = "",
                   _Nombre = TipoIVADescripcion(toILineaCuenta),
                   _IVA = toILineaCuenta._PorcenIVA,
                   _Recargo = toILineaCuenta._PorcenRec,
                   _Cta_IVA_Rep = _ValorCuentaDiccionarioBusqueda("Cta_IVA_Rep"),
                   _Cta_IVA_Sop = _ValorCuentaDiccionarioBusqueda("Cta_IVA_Sop"),
                   _Cta_REC_Rep = lcCuentaIVARec,
                   _Cta_REC_Sop = _ValorCuentaDiccionarioBusqueda("Cta_REC_Sop"),
                   _Pendevrep = _ValorCuentaDiccionarioBusqueda("Pendevrep"),
                   _Pendedsop = _ValorCuentaDiccionarioBusqueda("Pendedsop"),
                   _Recrepcdev = _ValorCuentaDiccionarioBusqueda("Recrepcdev"),
                   _Recsopcdev = _ValorCuentaDiccionarioBusqueda("Recsopcdev"),
                   _Cta_IVA_Sop_Nodeduc = _ValorCuentaDiccionarioBusqueda("ProrrataNodeduc"),
                   _Pendedsop_Nodeduc = _ValorCuentaDiccionarioBusqueda("PendSop_ProrrataNodeduc"),
                   _IVA_Servicios = TipoIVA_Servicios(toILineaCuenta),
                   _IGICImplicito = TipoIGIC_Implicito(toILineaCuenta),
                   _Tipo = TipoIVAIGIC(toILineaCuenta),
                   _Guid = GuidTipoIVA(toILineaCuenta),
                   _SujeCero = toILineaCuenta._SujeCero,
                   _Exento = toILineaCuenta._Exento
               }
           );
        }

        /// <summary>
        /// Adds a second entry for a P account and links it to the entry appended just before. The
        /// new entry's _GuidIVA_CEE gets the previous entry's _GuidEnlace, which TipoIVA_CEE later
        /// resolves to a code. This must follow NewTipoIVA, because UltimoTipoIVA reads the last
        /// entry in the list.
        /// </summary>
        private void NewTipoIVACEE(ILineaCuenta toILineaCuenta)
        {
            _ClearDiccionarioCuentas();
            string lcGuidIVA_CEE = ((GestionTipoIVABase)UltimoTipoIVA())._GuidEnlace;
            NewTipoIVA(toILineaCuenta);
            ((GestionTipoIVABase)UltimoTipoIVA())._GuidIVA_CEE = lcGuidIVA_CEE;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException on an empty list. Its only caller uses it right after
        /// NewTipoIVA has added an entry.
        /// </summary>
        private IGestionTipoIVA UltimoTipoIVA()
        {
            int lnPos = _lstTiposIVA.Count - 1;
            return _lstTiposIVA[lnPos];
        }

        private bool TipoIVACEE(ILineaCuenta toILineaCuenta)
        {
            return toILineaCuenta._TipoIVA == "P";
        }

        private bool TipoIVA_Servicios(ILineaCuenta toILineaCuenta)
        {
            return lstTiposIVA_Servicios.Contains(toILineaCuenta._TipoIVA);
        }

        /// <summary>
        /// Needs _lstTiposIGIC_Implicitos to be filled by ConsultarTiposImpositivos, because the
        /// list is null until then.
        /// </summary>
        private bool TipoIGIC_Implicito(ILineaCuenta toILineaCuenta)
        {
            return _lstTiposIGIC_Implicitos.Contains(toILineaCuenta._PorcenIVA);
        }

        private string GuidTipoIVA(ILineaCuenta toLineaCuenta)
        {
            string lcGuid = string.Empty;
            switch (toLineaCuenta._TipoIVA)
            {
                case "G":
                case "O":
                    lcGuid = "O_G";
                    break;
                case "V":
                case "Z":
                    lcGuid = "Z_V";
                    break;
                case "J":
                    lcGuid = "J_J";
                    break;
                case "C":
                case "N":
                    lcGuid = "C_N";
                    break;
                case "P":
                    lcGuid = "P_P";
                    break;
                default:
                    lcGuid = toLineaCuenta._TipoIVA;
                    break;
            }

            return lcGuid;
        }
        /// <summary>
        /// Busca las cuentas en el diccionario de cuentas para generar el tipos IVA repercutido
        /// </summary>
        /// <param name="toILineaCuenta"></param>
        /// <returns></returns>
        private IGestionTipoIVA TiposIVACuentasRepercutido(ILineaCuenta toILineaCuenta)
        {
            //Buscar en tipos de iva
            string lcDigitos = toILineaCuenta._Codigo.Substring(0, 3);
            // Only the first three characters of the account are compared with the prefixes, and
            // Substring above throws for a code shorter than three characters.
            IGestionTipoIVA loTipoIVA = null;
            //Repercutido
            if (lcDigitos == _cDigitosIvaRep)
            {
                // Buscar la cuenta IVA repercutido en los tipos de IVA
                loTipoIVA = BuscarCuenta_IVARepercutido(toILineaCuenta);
            }
            // The surcharge test comes after the VAT test and overwrites its result when both
            // apply. It needs a surcharge rate above zero and a surcharge account.
            if (lcDigitos == _cDigitosIvaRecRep && toILineaCuenta._PorcenRec > 0 && !string.IsNullOrWhiteSpace(toILineaCuenta._CuentaRecargo))
            {
                loTipoIVA = BuscarCuenta_IVARecargoRepercutido(toILineaCuenta);
            }
            return loTipoIVA;
        }

        /// <summary>
        /// busca los tipos de iva en los tipos de iva y recargo soportado
        /// </summary>
        /// <param name="toILineaCuenta"></param>
        /// <returns></returns>
        private IGestionTipoIVA TiposIVACuentasSoportado(ILineaCuenta toILineaCuenta)
        {
            //Buscar en tipos de iva
            string lcDigitos = toILineaCuenta._Codigo.Substring(0, 3);
            IGestionTipoIVA loTipoIVA = null;
            if (lcDigitos == _cDigitosIvaSop)
            {
                // Buscar la cuenta IVA soportado en los tipos de IVA
                loTipoIVA = BuscarCuenta_IVASoportado(toILineaCuenta);
            }
            // Same rule as on the repercutido side: the surcharge search replaces the VAT result
            // when both apply.
            if (lcDigitos == _cDigitosIvaRecSop && toILineaCuenta._PorcenRec > 0 && !string.IsNullOrWhiteSpace(toILineaCuenta._CuentaRecargo))
            {
                loTipoIVA = BuscarCuenta_IVARecargoSoportado(toILineaCuenta);
            }
            return loTipoIVA;
        }

        /// <summary>
        /// Builds the name of a new type from the IVA/IGIC kind, the rate text from _Porcentaje, an
        /// optional surcharge in brackets, a SUJETO or NO SUJETO tag and the operation text. A
        /// surcharge text that is blank or "0" drops the bracketed part. For example, an IVA line
        /// typed P with a surcharge gives the form "IVA r% (s%)" followed by the P operation text.
        /// </summary>
        private string TipoIVADescripcion(ILineaCuenta toLineaCuenta)
        {
            string lcPorcIva = string.Empty;
            string lcPorcRec = string.Empty;

            string lcOperacion = string.Empty;
            string lcImpuesto = string.Empty;
            string lcSujeAIVA = string.Empty;

            lcImpuesto = TipoIVAIGIC(toLineaCuenta) == 0 ? "IVA" : "IGIC";
            lcOperacion = TipoIVADescripcionOperacion(toLineaCuenta);
            lcPorcIva = _Porcentaje(toLineaCuenta._PorcenIVA);
            lcPorcRec = _Porcentaje(toLineaCuenta._PorcenRec);

            if (string.IsNullOrWhiteSpace(lcPorcRec) || lcPorcRec == "0")
            {
                lcPorcRec = string.Empty;
            }

            // Si el tipo de IVA es No sujeto o IVA 0% todo a la vez
            lcSujeAIVA = toLineaCuenta._SujeCero ? " SUJETO" : (toLineaCuenta._PorcenIVA == 0 && toLineaCuenta._TipoIVA == "I") ? " NO SUJETO" : "";

            StringBuilder lstrDescrip = new StringBuilder();

            if (string.IsNullOrWhiteSpace(lcPorcRec))
            {
                lstrDescrip.AppendFormat("{0} {1}%{2} {3}", lcImpuesto, lcPorcIva, lcSujeAIVA, lcOperacion);
            }
            else
            {
                lstrDescrip.AppendFormat("{0} {1}% ({2}%){3} {4}", lcImpuesto, lcPorcIva, lcPorcRec, lcSujeAIVA, lcOperacion);
            }

            return lstrDescrip.ToString();
        }

        /// <summary>
        /// Letters with no case here, such as G or O, give an empty operation text, so the name
        /// ends after the rate part.
        /// </summary>
        private string TipoIVADescripcionOperacion(ILineaCuenta toLineaCuenta)
        {
            string lcTipoIVA = string.Empty;

            switch (toLineaCuenta._TipoIVA)
            {
                case "V":
                case "Z":
                    lcTipoIVA = " INTRACOMUNITARIO SERVICIOS";
                    break;
                case "J":
                    lcTipoIVA = " NO SUJETO";
                    break;
                case "C":
                case "N":
                    lcTipoIVA = " INTRACOMUNITARIO BIENES";
                    break;
                case "P":
                    lcTipoIVA = " INV.SUJETO PASIVO";
                    break;
                case "X":
                    lcTipoIVA = " INTRACOMUNITARIO EX. BIENES";
                    break;
                case "Y":
                    lcTipoIVA = " INTRACOMUNITARIO EX. SERVICIOS";
                    break;
                case "E":
                    lcTipoIVA = " EXPORTACIONES";
                    break;
                case "M":
                    lcTipoIVA = " INTRACOMUNITARIO EX. IMP.IDEN.";
                    break;
                case "H":
                    lcTipoIVA = " INTRACOMUNITARIO EX. REP.LEGAL";
                    break;
                case "I":
                    lcTipoIVA = " IMPORTACIONES";
                    break;
                case "A":
                    lcTipoIVA = " COMPENSACIÓN REAGYP";
                    break;
                case "R":
                    lcTipoIVA = " REG.INVERSIONES";
                    break;
            }
            return lcTipoIVA;
        }

        /// <summary>
        /// 0 IVA 1 IGIC
        /// </summary>
        /// <param name="toLineaCuenta"></param>
        /// <returns></returns>
        private int TipoIVAIGIC(ILineaCuenta toLineaCuenta)
        {
            // Any rate not listed among the TIPOSIMP rows with tipo 0 counts as IGIC, including
            // rates that appear nowhere in the table. An empty table therefore makes every new
            // type IGIC.
            if (_lstTiposIVAPorcentajes.Contains(toLineaCuenta._PorcenIVA))
            {
                return 0; //Tipos IVA
            }
            else
            {
                return 1;// IGIC
            }
        }

        #endregion Auxiliares

    }
}
