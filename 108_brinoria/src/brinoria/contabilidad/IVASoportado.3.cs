using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;

namespace brinoria.contabilidad
{
    public partial class IVASoportado : IVA
    {
        /// <summary>
        /// Turns the raw VAT rows into typed records, fills defaults for missing values and
        /// replaces tdtResult with a sorted copy. The sort depends on the official listing type,
        /// then on _lOrdenFecha and lAgruparPorCuenta. Columns read without a null check (BIMPO,
        /// IVA, RECARGO, NO_DEDUCIBLE, RECC, IVACJ, FECHARECC and others) must be non-null in every
        /// row, or Field&lt;T&gt; throws.
        /// </summary>
        protected internal override void OrdenarInformacion(ref DataTable tdtResult)
        {
            // The query is deferred, so rows are only read when __CopyToDataTable runs after the
            // ordering is chosen. Missing dates become DateTime.MinValue and sort first. A missing
            // ORDEN becomes 0, a missing TIPO becomes "1" and a missing PERIODO_LIQ becomes "0". A
            // missing EJERCICIO_LIQ falls back to _cEjercicio. The surcharge base takes BIMPO
            // whenever RECARGO is non-zero. With a zero surcharge it still takes BIMPO when
            // tercero_recargo and cero_sujeto are both true, and otherwise it is 0. IMPRECC is
            // kept only for IVACJ rows, so other rows carry 0.
            var lstOrdenado = from iva in tdtResult.AsEnumerable()
                              select new pg<string, decimal, string, int, DateTime, DateTime, DateTime, DateTime, string, string, string, string,
                                  decimal, decimal, decimal, decimal, decimal, decimal, decimal, string, bool, string, bool, int, bool, DateTime,
                                  decimal, string, string, string, string, string, string, string, bool, int,string, string, string, string, string, bool, int,bool,string, string, string, string>
                              (iva.Field<string>("EMPRESA"), 
                              iva.Field<object>("ORDEN") != null && iva.Field<object>("ORDEN") != DBNull.Value ? iva.Field<decimal>("ORDEN") : 0, 
                              iva.Field<string>("NUMFRA"), 
                              iva.Field<int>("NUMERO"), 
                              iva.Field<object>("FECHAASI") != null && iva.Field<object>("FECHAASI") != DBNull.Value ? iva.Field<DateTime>("FECHAASI") : DateTime.MinValue,
                              iva.Field<object>("FECHAFACT") != null && iva.Field<object>("FECHAFACT") != DBNull.Value ? iva.Field<DateTime>("FECHAFACT") : DateTime.MinValue,
                              iva.Field<object>("FECHAOPER") != null && iva.Field<object>("FECHAOPER") != DBNull.Value ? iva.Field<DateTime>("FECHAOPER") : DateTime.MinValue,
                              iva.Field<object>("SIIFREGIS") != null && iva.Field<object>("SIIFREGIS") != DBNull.Value ? iva.Field<DateTime>("SIIFREGIS") : DateTime.MinValue,
                              iva.Field<string>("CIF"), 
                              iva.Field<string>("NOMBRE"),
                              iva.Field<string>("CIF_CONT"), 
                              iva.Field<string>("TIPO_IVA"),
                              iva.Field<decimal>("BIMPO"), 
                              iva.Field<object>("PORCEN_IVA") != null && iva.Field<object>("PORCEN_IVA") != DBNull.Value ? iva.Field<decimal>("PORCEN_IVA") : 0.0M, 
                              iva.Field<decimal>("IVA"),
                              iva.Field<decimal>("RECARGO") != 0 ? iva.Field<decimal>("BIMPO") : iva.Field<object>("tercero_recargo") != null && iva.Field<object>("cero_sujeto") != null && iva.Field<bool>("tercero_recargo") && iva.Field<bool>("cero_sujeto") ? iva.Field<decimal>("BIMPO") : 0, 
                              iva.Field<object>("PORCEN_REC") != null && iva.Field<object>("PORCEN_REC") != DBNull.Value ? iva.Field<decimal>("PORCEN_REC") : 0.0M, 
                              iva.Field<decimal>("RECARGO"), 
                              iva.Field<decimal>("IMPTOTAL"), iva.Field<string>("NOMBRE_IVA"), 
                              iva.Field<bool>("NO_DEDUCIBLE"), 
                              iva.Field<string>("NOMBRE_CONT"), 
                              iva.Field<bool>("RECC"),
                              iva.Field<int>("LIQUIDACIO"), 
                              iva.Field<bool>("IVACJ"), 
                              iva.Field<DateTime>("FECHARECC"), 
                              iva.Field<bool>("IVACJ") ? iva.Field<decimal>("IMPRECC") : 0, 
                              iva.Field<string>("MEDIO"), 
                              iva.Field<string>("DESCRIPMED"), 
                              iva.Field<string>("ASI"), 
                              iva.Field<string>("CUENTA"),
                              iva.Field<string>("REFERENCIA"), 
                              iva.Field<object>("TIPO") != null && iva.Field<object>("TIPO") != DBNull.Value ? Convert.ToString(iva.Field<int>("TIPO")) : "1",
                              iva.Field<string>("EJERCICIO"), 
                              iva.Field<object>("COMUNITARI") != null && iva.Field<object>("COMUNITARI") != DBNull.Value ? iva.Field<bool>("COMUNITARI") : false, 
                              iva.Field<object>("ASIEOPER") != null && iva.Field<object>("ASIEOPER") != DBNull.Value ? iva.Field<int>("ASIEOPER") : 0, 
                              iva.Field<object>("EJERCICIO_LIQ") != null && iva.Field<object>("EJERCICIO_LIQ") != DBNull.Value ? Convert.ToString(iva.Field<int>("EJERCICIO_LIQ")) : _cEjercicio, 
                              iva.Field<object>("PERIODO_LIQ") != null && iva.Field<object>("PERIODO_LIQ") != DBNull.Value ? Convert.ToString(iva.Field<int>("PERIODO_LIQ")) : "0", 
                              iva.Field<string>("TIPO_FACTURA"),
                              iva.Field<string>("NUMREC"),
                              iva.Field<string>("NUMRECFINAL"), 
                              iva.Field<bool>("DEDUCIBLE_FACTURA"),
                              iva.Field<object>("ID_FISCAL") != null && iva.Field<object>("ID_FISCAL") != DBNull.Value ? iva.Field<int>("ID_FISCAL") : 0,
                              iva.Field<object>("INMOVIL") != null && iva.Field<object>("INMOVIL") != DBNull.Value ? iva.Field<bool>("INMOVIL") : false,
                              iva.Field<object>("SITUACION") != null && iva.Field<object>("SITUACION") != DBNull.Value ? iva.Field<string>("SITUACION") : "",
                              iva.Field<object>("REFERENCIACATASTRAL") != null && iva.Field<object>("REFERENCIACATASTRAL") != DBNull.Value ? iva.Field<string>("REFERENCIACATASTRAL") : "",
                              iva.Field<object>("CPOSTAL") != null && iva.Field<object>("CPOSTAL") != DBNull.Value ? iva.Field<string>("CPOSTAL") : "",
                              iva.Field<object>("ASIRET") != null && iva.Field<object>("ASIRET") != DBNull.Value ? iva.Field<string>("ASIRET") : "");

            // The official listing ignores the date or order choice and the account grouping.
            if(TipoDeListadoOficial())
            {
                // Orders by posting date, then invoice number, then IVACJ. Rows without IVACJ
                // (false) come before IVACJ rows of the same invoice, and IVACJ rows are then
                // ordered by FECHARECC. EMPRESA is the last tie-breaker.
                lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.fechaasi).ThenBy(ordenacion => ordenacion.numfra)
                    .ThenBy(ordenacion => ordenacion.ivacj).ThenBy(ordenacion => ordenacion.fecharecc).ThenBy(ordenacion => ordenacion.empresa);

                tdtResult = lstOrdenado.__CopyToDataTable();

                // OrdenarRegistrosRECC runs on the already sorted table. Its result builds on this
                // ordering.
                OrdenarRegistrosRECC(ref tdtResult);

                // Returning here keeps the date or order sorts below from replacing the official
                // order.
                return;
            }

            // Date mode sorts by invoice date (FECHAFACT), not by posting date as the official
            // listing does.
            if (_lOrdenFecha)
            {
                if (lAgruparPorCuenta)
                {
                    // Grouping by account puts CUENTA first, so every account's rows stay together
                    // and the date order applies within each account.
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.cuenta).ThenBy(ordenacion => ordenacion.fechafact).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }
                else
                {
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.fechafact).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }

                tdtResult = lstOrdenado.__CopyToDataTable();
            }
            else
            {
                // Otherwise rows follow the ORDEN value. Rows whose ORDEN was missing sort as 0,
                // ahead of all positive values.
                if (lAgruparPorCuenta)
                {
                    // Grouping by account puts CUENTA first, so the ORDEN sort applies within each
                    // account.
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.cuenta).ThenBy(ordenacion => ordenacion.orden).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }
                else
                {
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.orden).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }

                tdtResult = lstOrdenado.__CopyToDataTable();
            }
        }
    }
}
