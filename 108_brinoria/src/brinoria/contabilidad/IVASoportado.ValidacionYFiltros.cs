/*
 * Refines the supported-VAT listing on top of its IVA base class in three ways: it post-processes
 * the result table, checks listing options before a run, and extends the SQL filter fragments the
 * base builds. _RevisarInformacion runs after the base review and acts only when the summary box
 * is on. It either zeroes non-deductible VAT or, with pro-rata, collapses rows per invoice key,
 * then drops zero-VAT rows of non-deductible invoices. _Valid and OnExecuteStart both call
 * DeterminarModoFuncionamientoListado, and _Valid reads lContadoresOrdenSoportado only after that
 * call. The filter methods return SQL text that starts with AND, so it can be appended to an
 * existing condition.
 */
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Linq;

namespace brinoria.contabilidad
{
    public partial class IVASoportado : IVA
    {
        #region Métodos _(Base)
        /// <summary>
        /// tdtResult is passed by ref because the pro-rata branch replaces it with a newly built
        /// table, and the caller must receive that new table.
        /// </summary>
        protected override void _RevisarInformacion(ref DataTable tdtResult)
        {
            base._RevisarInformacion(ref tdtResult);

            // Without the summary box, or with a null or empty table, the table is left exactly as
            // the base review returned it.
            if (this != null && _lCuadroResumen && tdtResult != null && tdtResult.Rows.Count > 0)
            {
                if (!_lProrrataAplicar)
                {
                    // Without pro-rata, non-deductible rows are kept but their VAT is zeroed, so
                    // they add no deductible amount to the summary.
                    foreach (DataRow iva in tdtResult.Select("no_deducible = 1"))
                    {
                        iva["IVA"] = 0.0m;
                    }
                    tdtResult.AcceptChanges();
                }
                else
                {
                    // Groups rows by year, company, account, invoice number, VAT type and RECC
                    // flag. BIMPO is summed, and IVA is summed while skipping non-deductible rows.
                    // For example, two rows with the same key, BIMPO 100 and 50, IVA 21 and 10.5,
                    // where the second is non-deductible, give BIMPO 150 and IVA 21.
                    var resultado = from iva in tdtResult.AsEnumerable()
                                    group iva by new { ejercicio = iva.Field<string>("EJERCICIO"), empresa = iva.Field<string>("empresa"), cuenta = iva.Field<string>("CUENTA"), numfra = iva.Field<string>("numfra"), tipo_iva = iva.Field<string>("TIPO_IVA"), recc = iva.Field<bool>("RECC") } into giva
                                    select new
                                    {
                                        // Most other fields come from the first row of the group.
                                        // RECARGO sums the base of rows that carry a surcharge,
                                        // not the surcharge amount, while RECARGO2 keeps the first
                                        // row's surcharge. PAIS and NOMBRE_PAIS become empty
                                        // strings when the table lacks those columns. Nullable
                                        // flags default to false, TIPO defaults to 1, and IMPRECC
                                        // is 0 unless the first row is IVACJ.
                                        empresa = giva.Key.empresa,
                                        ORDEN = giva.Select(r => r.Field<decimal?>("ORDEN") ?? 0).First(),
                                        numfra = giva.Key.numfra,
                                        NUMERO = giva.Select(r => r.Field<int>("NUMERO")).First(),

                                        FECHAASI = giva.Select(r => r.Field<DateTime>("FECHAASI")).First(),
                                        FECHAFACT = giva.Select(r => r.Field<DateTime>("FECHAFACT")).First(),
                                        FECHAOPER = giva.Select(r => r.Field<DateTime>("FECHAOPER")).First(),
                                        SIIFREGIS = giva.Select(r => r.Field<DateTime>("SIIFREGIS")).First(),
                                        CIF = giva.Select(r => r.Field<string>("CIF")).First(),
                                        NOMBRE = giva.Select(r => r.Field<string>("NOMBRE")).First(),
                                        CIF_CONT = giva.Select(r => r.Field<string>("CIF_CONT")).First(),
                                        TIPO_IVA = giva.Key.tipo_iva,

                                        BIMPO = giva.Sum(r => r.Field<decimal>("BIMPO")),
                                        PORCEN_IVA = giva.Select(r => r.Field<decimal>("PORCEN_IVA")).First(),
                                        IVA = giva.Sum(r => ((r.Field<bool>("no_deducible")) ? 0.0m : r.Field<decimal>("IVA"))),
                                        RECARGO = giva.Sum(r => ((r.Field<decimal>("RECARGO") != 0) ? r.Field<decimal>("BIMPO") : 0)),
                                        PORCEN_REC = giva.Select(r => r.Field<decimal>("PORCEN_REC")).First(),
                                        RECARGO2 = giva.Select(r => r.Field<decimal>("RECARGO")).First(),
                                        IMPTOTAL = giva.Select(r => r.Field<decimal>("IMPTOTAL")).First(),
                                        NOMBRE_IVA = giva.Select(r => r.Field<string>("NOMBRE_IVA")).First(),

                                        NO_DEDUCIBLE = ((giva.Where(r => !r.Field<bool>("no_deducible")).Count()) > 0) ? giva.Where(r => !r.Field<bool>("no_deducible")).Select(r => r.Field<bool>("NO_DEDUCIBLE")).First() : false,
                                        NOMBRE_CONT = giva.Select(r => r.Field<string>("NOMBRE_CONT")).First(),
                                        recc = giva.Key.recc,
                                        LIQUIDACION = giva.Select(r => r.Field<int>("LIQUIDACIO")).DefaultIfEmpty(0).First(),

                                        IVACJ = giva.Select(r => r.Field<bool>("IVACJ")).First(),
                                        FECHARECC = giva.Select(r => r.Field<DateTime>("FECHARECC")).First(),
                                        IMPRECC = giva.Select(r => r.Field<bool>("IVACJ") ? r.Field<decimal>("IMPRECC") : 0).First(),

                                        MEDIO = giva.Select(r => r.Field<string>("MEDIO")).First(),
                                        DESCRIPMED = giva.Select(r => r.Field<string>("DESCRIPMED")).First(),
                                        ASI = giva.Select(r => r.Field<string>("ASI")).First(),

                                        CUENTA = giva.Key.cuenta,
                                        REFERENCIA = giva.Select(r => r.Field<string>("REFERENCIA")).First(),
                                        TIPO = giva.Select(r => r.Field<int?>("TIPO") ?? 1).First(),

                                        PAIS = (giva.Any(r => r.Table.Columns.Contains("PAIS")) ? giva.Select(r => r.Field<string>("PAIS")).First() : string.Empty),
                                        NOMBRE_PAIS = (giva.Any(r => r.Table.Columns.Contains("NOMBRE_PAIS")) ? giva.Select(r => r.Field<string>("NOMBRE_PAIS")).First() : string.Empty),
                                        EJERCICIO = giva.Key.ejercicio,
                                        COMUNITARI = giva.Select(r => r.Field<bool?>("COMUNITARI") ?? false).First(),
                                        TERCERO_RECARGO = giva.Select(r => r.Field<bool?>("TERCERO_RECARGO") ?? false).First(),
                                        CERO_SUJETO = giva.Select(r => r.Field<bool?>("CERO_SUJETO") ?? false).First(),
                                        INMOVIL = giva.Select(r => r.Field<bool?>("INMOVIL") ?? false).First(),
                                        ASIEOPER = giva.Select(r => (r.Field<dynamic>("ASIEOPER") != null && r.Field<dynamic>("ASIEOPER") != DBNull.Value) ? r.Field<Int32>("ASIEOPER") : 0).DefaultIfEmpty(0).First(),
                                        EJERCICIO_LIQ = giva.Select(r => (r.Field<dynamic>("EJERCICIO_LIQ") != null && r.Field<dynamic>("EJERCICIO_LIQ") != DBNull.Value) ? r.Field<Int32>("EJERCICIO_LIQ") : 0).DefaultIfEmpty(Convert.ToInt32(_cEjercicio)).First(),
                                        PERIODO_LIQ = giva.Select(r => (r.Field<dynamic>("PERIODO_LIQ") != null && r.Field<dynamic>("PERIODO_LIQ") != DBNull.Value) ? r.Field<Int32>("PERIODO_LIQ") : 0).DefaultIfEmpty(0).First(),
                                        TIPO_FACTURA = giva.Select(r => r.Field<String>("TIPO_FACTURA")).First(),
                                        NUMREC = giva.Select(x => x.Field<String>("NUMREC")).DefaultIfEmpty().First(),
                                        NUMRECFINAL = giva.Select(x => x.Field<String>("NUMRECFINAL")).DefaultIfEmpty().First(),
                                        DEDUCIBLE_FACTURA = giva.Select(x => x.Field<Boolean>("DEDUCIBLE_FACTURA")).First(),
                                        ID_FISCAL = giva.Select(x => (x.Field<dynamic>("ID_FISCAL") != null && x.Field<dynamic>("ID_FISCAL") != DBNull.Value) ? x.Field<Int32>("ID_FISCAL") : 0).DefaultIfEmpty(0).First(),
                                        SITUACION = giva.Select(x => (x.Field<dynamic>("SITUACION") != null && x.Field<dynamic>("SITUACION") != DBNull.Value) ? x.Field<string>("SITUACION") : "").First(),
                                        REFERENCIACATASTRAL = giva.Select(x => (x.Field<dynamic>("REFERENCIACATASTRAL") != null && x.Field<dynamic>("REFERENCIACATASTRAL") != DBNull.Value) ? x.Field<string>("REFERENCIACATASTRAL") : "").First(),
                                        CPOSTAL = giva.Select(x => (x.Field<dynamic>("CPOSTAL") != null && x.Field<dynamic>("CPOSTAL") != DBNull.Value) ? x.Field<string>("CPOSTAL") : "").First(),
                                        ASIRET = giva.Select(x => (x.Field<dynamic>("ASIRET") != null && x.Field<dynamic>("ASIRET") != DBNull.Value) ? x.Field<string>("ASIRET") : "").First(),
                                    };

                    // The new table's columns are taken from the projection's property names, and
                    // the deletion filter below depends on IVA and DEDUCIBLE_FACTURA being among
                    // them.
                    tdtResult = ExtensionesListados.__CopyToDataTable(resultado);
                }

                // Runs after either branch. A row whose VAT is zero and whose invoice is not
                // deductible is removed. A row zeroed in the non-pro-rata branch therefore
                // disappears when DEDUCIBLE_FACTURA is false and stays when it is true.
                foreach (DataRow iva in tdtResult.Select("iva = 0 AND deducible_factura = 0"))
                {
                    // Select returns an array, so marking rows deleted inside the loop does not
                    // disturb the iteration.
                    iva.Delete();
                }
                // Commits the deletions so the marked rows are physically removed from the table.
                tdtResult.AcceptChanges();
            }
        }
        /// <summary>
        /// Checks rules in order and stops at the first failure, setting _Error_Message and
        /// returning false. The base validation must pass before any of these rules is checked.
        /// </summary>
        public override bool _Valid()
        {
            if (!base._Valid())
            {
                return false;
            }

            // Must run before lContadoresOrdenSoportado is read on the next line.
            DeterminarModoFuncionamientoListado();

            // Applies only in counter mode when the filter key is present. A null, empty or
            // whitespace value becomes a string through the concatenation and is rejected.
            if (lContadoresOrdenSoportado && _Filtros.TryGetValue("ContadorOrdenSoportadoUnico", out var lContadorOrdenSoportadoUnico))
            {
                if (string.IsNullOrWhiteSpace(string.Empty + lContadorOrdenSoportadoUnico))
                {
                    _Error_Message = "Debe seleccionar al menos un contador de orden soportado.";
                    return false;
                }
            }

            // The official format (value 1) combined with the order combo at 0 is rejected,
            // because the official listing may only be ordered by entry date.
            if (_Opciones.TryGetValue("nEstandarOficialco", out var nEstandarOficialCo) && Convert.ToInt32(nEstandarOficialCo) == 1
                && _Opciones.TryGetValue("nOrdenFechacombo", out var nOrdenFechacombo) && Convert.ToInt32(nOrdenFechacombo) == 0)
            {
                _Error_Message = "El listado oficial únicamente se puede ordenar por fecha de asiento. Debe seleccionar Fecha en el desplegable de Ordenar por.";
                return false;
            }

            // Vertical printing stays false unless the option key exists and its logical value is
            // true.
            _lImprimirVertical = _Opciones.ContainsKey("lImprimirenvertical") && _Opcion_Logico("lImprimirenvertical", false);

            if (_lImprimirVertical && Convert.ToInt32(nEstandarOficialCo) == 1)
            {
                _Error_Message = "Únicamente se permite imprimir en vertical el formato estándar.";
                return false;
            }

            // The official format cannot be combined with grouping by account.
            if (_Opciones.TryGetValue("nEstandarOficialco", out var nEstandarOficial) && Convert.ToInt32(nEstandarOficial) == 1
                && _Opciones.TryGetValue("lAgruparporcuenta", out var lAgruparporCuenta) && Convert.ToBoolean(lAgruparporCuenta))
            {
                _Error_Message = "La opción de agrupar por cuenta no se puede utilizar si está seleccionado tipo de listado oficial.";
                return false;
            }
            return true;
        }
        /// <summary>
        /// Recomputes the listing mode at execution start, so the flags used by the filters are set
        /// even if _Valid was not called.
        /// </summary>
        protected override void OnExecuteStart()
        {
            base.OnExecuteStart();
            DeterminarModoFuncionamientoListado();
        }
        /// <summary>
        /// In counter mode, queries that are not IVACJ get the counter-order filter appended to the
        /// base filter. IVACJ queries keep only the base filter.
        /// </summary>
        protected override string _FiltroIVA(string tcAliasIVA, bool tlIVACJ)
        {
            string lcFiltroRX = base._FiltroIVA(tcAliasIVA, tlIVACJ);

            if (lContadoresOrdenSoportado && !tlIVACJ)
            {
                lcFiltroRX += FiltroContadorOrden(tcAliasIVA);
            }

            return lcFiltroRX;
        }
        /// <summary>
        /// The base call's return value is not used, and the fragment is built here starting from
        /// empty.
        /// </summary>
        protected override string _FiltroTipoMovimiento(bool lTablaIvaExen)
        {
            base._FiltroTipoMovimiento(lTablaIvaExen);
            string lcFiltroRX = string.Empty;

            // Si el usuario selecciono alguno de las opciones no hace falta recuperar informacion
            string lcTipoC = lTablaIvaExen ? "i.tipoc" : "p.comunitari";
            // A restriction is added only when not all three origins are selected, and the
            // selected origins are combined with OR. With national and extra-community selected,
            // the result is "AND (<SQLNvl> <= 1 OR col = 3 ) ". With none selected the fragment
            // stays empty, so origin is not restricted.
            if (!_lIVANacional || !_lIVAComunitario || !_lIVAExtracomunitario)
            {
                if (_lIVANacional)
                {
                    // The type column is i.tipoc for the exempt-table source and p.comunitari for
                    // the other source.
                    lcFiltroRX = DB.SQLNvl(lcTipoC, 0) + " <= 1 ";
                }
                if (_lIVAComunitario)
                {
                    lcFiltroRX += (string.IsNullOrWhiteSpace(lcFiltroRX) ? "" : "OR ") + lcTipoC + " = 2 ";
                }
                if (_lIVAExtracomunitario)
                {
                    lcFiltroRX += (string.IsNullOrWhiteSpace(lcFiltroRX) ? "" : "OR ") + lcTipoC + " = 3 ";
                }
                if (!string.IsNullOrWhiteSpace(lcFiltroRX))
                {
                    lcFiltroRX = "AND (" + lcFiltroRX + ") ";
                }
            }

            // The summary box excludes community operations. The column used depends on the
            // source, because only the exempt source already handles residence.
            if (_lCuadroResumen)
            {
                // El origen tmpIvaExen es el que controla ya la residencia
                if (lTablaIvaExen)
                {
                    lcFiltroRX += "AND i.tipoc <> 2 ";
                }
                //El origen 1(IVA soportado) no controla la residencia (hay que hacerlo aqui)
                else
                {
                    lcFiltroRX += "AND i.comunitari = cast(0 as bit) ";
                }
            }

            if (!lTablaIvaExen && _tiposIvaIncluir != IVA.TiposIvaIncluidos.Todos)
            {
                lcFiltroRX += " AND i.pronodeduc = " + (_tiposIvaIncluir == IVA.TiposIvaIncluidos.NoDeducible ? "1" : "0");
            }

            return lcFiltroRX;
        }
        /// <summary>
        /// The supplier filter restricts the cuenta column under the given alias and is joined with
        /// And.
        /// </summary>
        protected override string _FiltroProveedor(string tcAliasIva)
        {
            return _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Proveedor, tcAliasIva, "cuenta", Listados._Operador_Condicional.And, false);
        }
        #endregion
    }
}
