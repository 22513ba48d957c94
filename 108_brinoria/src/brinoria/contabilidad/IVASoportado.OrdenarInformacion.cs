/*
 * Rebuilds the VAT register table as a sorted copy. Each row becomes a typed record, with null
 * columns replaced by defaults, and is then ordered by one of five key sequences before being
 * written back through the ref parameter. The official listing sorts by posting date and then
 * passes the table to OrdenarRegistrosRECC. Otherwise the _lOrdenFecha and lAgruparPorCuenta flags
 * choose the keys. The LINQ query is deferred, so the projection runs only when the sorted
 * sequence is enumerated.
 */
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
        /// Every branch ends by assigning the result of __CopyToDataTable to tdtResult, which is
        /// why the table is passed by ref instead of being sorted in place.
        /// </summary>
        protected internal override void OrdenarInformacion(ref DataTable tdtResult)
        {
            // Guarded columns fall back to defaults: missing dates become DateTime.MinValue and a
            // missing ORDEN becomes 0, so those rows sort first; TIPO defaults to "1", PERIODO_LIQ
            // to "0" and EJERCICIO_LIQ to _cEjercicio. Unguarded value-type columns such as
            // NUMERO, BIMPO or FECHARECC must hold values, because Field<T> throws on DBNull for
            // them. bimporec is BIMPO when RECARGO is nonzero, or when RECARGO is zero but
            // tercero_recargo and cero_sujeto are both true; for example BIMPO 100, RECARGO 0 and
            // both flags false give 0. imprecc is IMPRECC only when IVACJ is true.
            var lstOrdenado = from iva in tdtResult.AsEnumerable()
                              select new {empresa = iva.Field<string>("EMPRESA"), 
                              orden = iva.Field<object>("ORDEN") != null && iva.Field<object>("ORDEN") != DBNull.Value ? iva.Field<decimal>("ORDEN") : 0, 
                              numfra = iva.Field<string>("NUMFRA"), 
                              numero = iva.Field<int>("NUMERO"), 
                              fechaasi = iva.Field<object>("FECHAASI") != null && iva.Field<object>("FECHAASI") != DBNull.Value ? iva.Field<DateTime>("FECHAASI") : DateTime.MinValue,
                              fechafact = iva.Field<object>("FECHAFACT") != null && iva.Field<object>("FECHAFACT") != DBNull.Value ? iva.Field<DateTime>("FECHAFACT") : DateTime.MinValue,
                              fechaoper = iva.Field<object>("FECHAOPER") != null && iva.Field<object>("FECHAOPER") != DBNull.Value ? iva.Field<DateTime>("FECHAOPER") : DateTime.MinValue,
                              siifregis = iva.Field<object>("SIIFREGIS") != null && iva.Field<object>("SIIFREGIS") != DBNull.Value ? iva.Field<DateTime>("SIIFREGIS") : DateTime.MinValue,
                              cif = iva.Field<string>("CIF"), 
                              nombre = iva.Field<string>("NOMBRE"),
                              cif_cont = iva.Field<string>("CIF_CONT"), 
                              tipo_iva = iva.Field<string>("TIPO_IVA"),
                              bimpo = iva.Field<decimal>("BIMPO"), 
                              porcen_iva = iva.Field<object>("PORCEN_IVA") != null && iva.Field<object>("PORCEN_IVA") != DBNull.Value ? iva.Field<decimal>("PORCEN_IVA") : 0.0M, 
                              iva = iva.Field<decimal>("IVA"),
                              bimporec = iva.Field<decimal>("RECARGO") != 0 ? iva.Field<decimal>("BIMPO") : iva.Field<object>("tercero_recargo") != null && iva.Field<object>("cero_sujeto") != null && iva.Field<bool>("tercero_recargo") && iva.Field<bool>("cero_sujeto") ? iva.Field<decimal>("BIMPO") : 0, 
                              porcen_rec = iva.Field<object>("PORCEN_REC") != null && iva.Field<object>("PORCEN_REC") != DBNull.Value ? iva.Field<decimal>("PORCEN_REC") : 0.0M, 
                              recargo = iva.Field<decimal>("RECARGO"), 
                              imptotal = iva.Field<decimal>("IMPTOTAL"), nombre_iva = iva.Field<string>("NOMBRE_IVA"), 
                              no_deducible = iva.Field<bool>("NO_DEDUCIBLE"), 
                              nombre_cont = iva.Field<string>("NOMBRE_CONT"), 
                              recc = iva.Field<bool>("RECC"),
                              liquidacio = iva.Field<int>("LIQUIDACIO"), 
                              ivacj = iva.Field<bool>("IVACJ"), 
                              fecharecc = iva.Field<DateTime>("FECHARECC"), 
                              imprecc = iva.Field<bool>("IVACJ") ? iva.Field<decimal>("IMPRECC") : 0, 
                              medio = iva.Field<string>("MEDIO"), 
                              descripmed = iva.Field<string>("DESCRIPMED"), 
                              asi = iva.Field<string>("ASI"), 
                              cuenta = iva.Field<string>("CUENTA"),
                              referencia = iva.Field<string>("REFERENCIA"), 
                              tipo = iva.Field<object>("TIPO") != null && iva.Field<object>("TIPO") != DBNull.Value ? Convert.ToString(iva.Field<int>("TIPO")) : "1",
                              ejercicio = iva.Field<string>("EJERCICIO"), 
                              comunitari = iva.Field<object>("COMUNITARI") != null && iva.Field<object>("COMUNITARI") != DBNull.Value ? iva.Field<bool>("COMUNITARI") : false, 
                              asieoper = iva.Field<object>("ASIEOPER") != null && iva.Field<object>("ASIEOPER") != DBNull.Value ? iva.Field<int>("ASIEOPER") : 0, 
                              ejercicio_liq = iva.Field<object>("EJERCICIO_LIQ") != null && iva.Field<object>("EJERCICIO_LIQ") != DBNull.Value ? Convert.ToString(iva.Field<int>("EJERCICIO_LIQ")) : _cEjercicio, 
                              periodo_liq = iva.Field<object>("PERIODO_LIQ") != null && iva.Field<object>("PERIODO_LIQ") != DBNull.Value ? Convert.ToString(iva.Field<int>("PERIODO_LIQ")) : "0", 
                              tipo_factura = iva.Field<string>("TIPO_FACTURA"),
                              numrec = iva.Field<string>("NUMREC"),
                              numrecfinal = iva.Field<string>("NUMRECFINAL"), 
                              deducible_factura = iva.Field<bool>("DEDUCIBLE_FACTURA"),
                              id_fiscal = iva.Field<object>("ID_FISCAL") != null && iva.Field<object>("ID_FISCAL") != DBNull.Value ? iva.Field<int>("ID_FISCAL") : 0,
                              inmovil = iva.Field<object>("INMOVIL") != null && iva.Field<object>("INMOVIL") != DBNull.Value ? iva.Field<bool>("INMOVIL") : false,
                              situacion = iva.Field<object>("SITUACION") != null && iva.Field<object>("SITUACION") != DBNull.Value ? iva.Field<string>("SITUACION") : "",
                              referenciacatastral = iva.Field<object>("REFERENCIACATASTRAL") != null && iva.Field<object>("REFERENCIACATASTRAL") != DBNull.Value ? iva.Field<string>("REFERENCIACATASTRAL") : "",
                              cpostal = iva.Field<object>("CPOSTAL") != null && iva.Field<object>("CPOSTAL") != DBNull.Value ? iva.Field<string>("CPOSTAL") : "",
                              asiret = iva.Field<object>("ASIRET") != null && iva.Field<object>("ASIRET") != DBNull.Value ? iva.Field<string>("ASIRET") : "" };

            // The official listing ignores _lOrdenFecha and lAgruparPorCuenta entirely.
            if(TipoDeListadoOficial())
            {
                // Rows posted on the same date stay together by invoice number. Within an invoice,
                // rows with IVACJ false come before rows with IVACJ true, then sort by FECHARECC
                // and finally by EMPRESA.
                lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.fechaasi).ThenBy(ordenacion => ordenacion.numfra)
                    .ThenBy(ordenacion => ordenacion.ivacj).ThenBy(ordenacion => ordenacion.fecharecc).ThenBy(ordenacion => ordenacion.empresa);

                // The reassignment works because every OrderBy chain keeps the same anonymous
                // element type as the projection.
                tdtResult = lstOrdenado.__CopyToDataTable();

                // Called only after the copy because it takes the DataTable, not the query, so it
                // starts from the posting-date order above.
                OrdenarRegistrosRECC(ref tdtResult);

                // Returning here keeps the branches below from sorting and copying the table a
                // second time.
                return;
            }

            // With _lOrdenFecha set, FECHAFACT is the leading key; otherwise the stored ORDEN
            // value leads, with missing values treated as 0.
            if (_lOrdenFecha)
            {
                // Putting CUENTA first keeps all rows of one account together, with the date order
                // applying only inside each account.
                if (lAgruparPorCuenta)
                {
                    // Example: rows with CUENTA 472 and 473 never interleave, even when a 473
                    // invoice is older than a 472 one.
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.cuenta).ThenBy(ordenacion => ordenacion.fechafact).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }
                else
                {
                    // NUMFRA and then EMPRESA break ties on equal invoice dates. Because OrderBy
                    // is stable, rows equal on every key keep their query order.
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.fechafact).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }

                // Same write-back as the official branch, but with no RECC reordering afterwards.
                tdtResult = lstOrdenado.__CopyToDataTable();
            }
            else
            {
                // Same account grouping as the date branch, applied to the ORDEN key instead.
                if (lAgruparPorCuenta)
                {
                    // Rows with a null ORDEN get 0 and so lead each account group.
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.cuenta).ThenBy(ordenacion => ordenacion.orden).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }
                else
                {
                    // ORDEN is a decimal, so it is compared numerically, not as text; for example
                    // 2 sorts before 10.
                    lstOrdenado = lstOrdenado.OrderBy(ordenacion => ordenacion.orden).ThenBy(ordenacion => ordenacion.numfra)
                        .ThenBy(ordenacion => ordenacion.empresa);
                }

                // The table is written back without the RECC step the official listing applies.
                tdtResult = lstOrdenado.__CopyToDataTable();
            }
        }
    }
}
