/*
 * Builds the rows of the output-VAT listing by left-joining each VAT record to the tickets of its
 * invoice and then sorting them by the listing options. Each VAT row matched by company, invoice
 * number and fiscal year to N tickets comes out N times, and an unmatched one comes out once
 * beside a blank ticket row. Every projected field is read from the VAT row except the start and
 * end of the series, which fall back to the ticket's letter and numbers. The sorted query is
 * copied into a new DataTable, and official listings get a further RECC reordering.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.listados;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Lògica del llistat de IVA Repercutit.
	/// </summary>
	public partial class IVARepercutido : IVA
	{
		#region Tickets/Facturas
		/// <summary>
		/// Método que agrupa los tickets cuya factura no tiene detalle del IVA con una fila vacía
		/// </summary>
		/// <param name="tdtResult">Registros de IVA repercutido</param>
		/// <param name="tdtTickets">Tickets asociados a las facturas</param>
		/// <returns>Registros ordenados según las opciones del listado</returns>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		private DataTable TicketsFacturasOrdenacionNormal(DataTable tdtResult, DataTable tdtTickets)
		{
			#region OrdenacionNormal
			// Blank row with the tickets table schema that is never added to the table;
			// DefaultIfEmpty hands it over when an invoice has no tickets, so its LETRA and NUM
			// fields read as null and the fallback series comes out empty.
			DataRow NouTicket = tdtTickets.NewRow();
			// Assigned in each of the three branches below, so the return always has a value.
			DataTable dtOrdenado;
			// The VAT NUMFRA is joined against the ticket FACTURA column. The LINQ query is
			// deferred, so TrabajaConSeriesDeFacturas and EsSerieFacturaTPV run once per row only
			// when the result is copied to a table. When SIINUMINI/SIINUMFIN is filled for a TPV
			// series and series are in use, the last two characters move to the front: "12345AB"
			// becomes "AB12345". recargo takes BIMPO when RECARGO is non-zero or when both
			// tercero_recargo and cero_sujeto are true, otherwise 0.
			var resultado = tdtResult.AsEnumerable().GroupJoin(tdtTickets.AsEnumerable(),
                iva => new
                {
                    EMPRESA = iva.Field<string>("EMPRESA"),
                    NUMFRA = iva.Field<string>("NUMFRA"),
                    EJERCICIO = iva.Field<string>("EJERCICIO")
                },
                tickets => new
                {
                    EMPRESA = tickets.Field<string>("EMPRESA"),
                    NUMFRA = tickets.Field<string>("FACTURA"),
                    EJERCICIO = tickets.Field<string>("EJERCICIO")
                },
                (iva, siva) => new
                {
                    iva,
                    siva
                })
                .SelectMany(a => a.siva.DefaultIfEmpty(NouTicket), (a, niva) => new
                {
                    a,
                    niva
                })
                .OrderBy(a => a.a.iva.Field<string>("NUMFRA"))
                .ThenBy(a => a.niva.Field<string>("EMPRESA"))
                .Select(a => new
                {
                    empresa = a.a.iva.Field<string>("EMPRESA"),
                    numfra = a.a.iva.Field<string>("NUMFRA"),
                    numero = a.a.iva.Field<int>("NUMERO"),
                    fechaasi = a.a.iva.Field<DateTime>("FECHAASI"),
                    fechafact = a.a.iva.Field<DateTime>("FECHAFACT"),
                    fechaoper = a.a.iva.Field<object>("FECHAOPER") != null && a.a.iva.Field<object>("FECHAOPER") != DBNull.Value ? a.a.iva.Field<DateTime>("FECHAOPER") : DateTime.MinValue,
                    cif = a.a.iva.Field<string>("CIF"),
                    nombre = a.a.iva.Field<string>("NOMBRE"),
                    cif_cont = a.a.iva.Field<string>("CIF_CONT"),
                    tipoiva = a.a.iva.Field<string>("TIPO_IVA"),
                    bimpo = a.a.iva.Field<decimal>("BIMPO"),
                    porceniva = a.a.iva.Field<decimal>("PORCEN_IVA"),
                    iva = a.a.iva.Field<decimal>("IVA"),
                    recargo = a.a.iva.Field<decimal>("RECARGO") != 0 ?
                        a.a.iva.Field<decimal>("BIMPO") :
                        (a.a.iva.Field<object>("tercero_recargo") != null && a.a.iva.Field<object>("cero_sujeto") != null && a.a.iva.Field<bool>("tercero_recargo") && a.a.iva.Field<bool>("cero_sujeto") ? a.a.iva.Field<decimal>("BIMPO") : 0),
                    porcenrec = a.a.iva.Field<decimal>("PORCEN_REC"),
                    impre = a.a.iva.Field<decimal>("RECARGO"),
                    imptotal = a.a.iva.Field<decimal>("IMPTOTAL"),
                    recc = a.a.iva.Field<bool>("RECC"),
                    liquidacio = a.a.iva.Field<int>("LIQUIDACIO"),
                    serie_i = !string.IsNullOrWhiteSpace(a.a.iva.Field<string>("SIINUMINI")) ?
                            TrabajaConSeriesDeFacturas() && EsSerieFacturaTPV(a.a.iva.Field<string>("NUMFRA"), a.a.iva.Field<string>("EMPRESA")) ?
                                a.a.iva.Field<string>("SIINUMINI").Trim().Substring(Math.Max(0, a.a.iva.Field<string>("SIINUMINI").Trim().Length - 2)) + a.a.iva.Field<string>("SIINUMINI").Trim().Substring(0, Math.Max(0, a.a.iva.Field<string>("SIINUMINI").Trim().Length - 2))
                                : a.a.iva.Field<string>("SIINUMINI").Trim()
                            : a.niva.Field<string>("LETRA") + a.niva.Field<string>("NUM_INI"),
                    serie_f = !string.IsNullOrWhiteSpace(a.a.iva.Field<string>("SIINUMFIN")) ?
                            TrabajaConSeriesDeFacturas() && EsSerieFacturaTPV(a.a.iva.Field<string>("NUMFRA"), a.a.iva.Field<string>("EMPRESA")) ?
                                a.a.iva.Field<string>("SIINUMFIN").Trim().Substring(Math.Max(0, a.a.iva.Field<string>("SIINUMFIN").Trim().Length - 2)) + a.a.iva.Field<string>("SIINUMFIN").Trim().Substring(0, Math.Max(0, a.a.iva.Field<string>("SIINUMFIN").Trim().Length - 2))
                                : a.a.iva.Field<string>("SIINUMFIN").Trim()
                            : a.niva.Field<string>("LETRA") + a.niva.Field<string>("NUM_FIN"),
                    ivacj = a.a.iva.Field<bool>("IVACJ"),
                    fecharecc = a.a.iva.Field<DateTime>("FECHARECC"),
                    impre_cj = a.a.iva.Field<bool>("IVACJ") ? a.a.iva.Field<decimal>("IMPRECC") : 0,
                    medio = a.a.iva.Field<string>("MEDIO"),
                    descripmed = a.a.iva.Field<string>("DESCRIPMED"),
                    ASI = a.a.iva.Field<string>("ASI"),
                    cuenta = a.a.iva.Field<string>("CUENTA"),
                    FECHAVW = a.a.iva.Field<string>("REFERENCIA"),
                    tiporeg = a.a.iva.Field<string>("TIPOREG"),
                    PORIVA = Convert.ToString(a.a.iva.Field<decimal>("TIPO")),
                    nombre_iva = a.a.iva.Field<string>("NOMBRE_IVA"),
                    no_deducible = a.a.iva.Field<bool>("NO_DEDUCIBLE"),
                    nombre_cont = a.a.iva.Field<string>("NOMBRE_CONT"),
                    ejercicio = a.a.iva.Field<string>("EJERCICIO"),
					comunitari = a.a.iva.Field<object>("COMUNITARI") != null ? a.a.iva.Field<bool>("COMUNITARI") : false,
                    ejercicioliq = a.a.iva.Field<object>("EJERCICIO_LIQ") != null && a.a.iva.Field<object>("EJERCICIO_LIQ") != DBNull.Value ? Convert.ToString(a.a.iva.Field<int>("EJERCICIO_LIQ")) : _cEjercicio,
                    periodoliq = a.a.iva.Field<object>("PERIODO_LIQ") != null && a.a.iva.Field<object>("PERIODO_LIQ") != DBNull.Value ? Convert.ToString(a.a.iva.Field<int>("PERIODO_LIQ")) : "0",
                    tipofra = a.a.iva.Field<string>("TIPO_FACTURA"),
                    operacionint = a.a.iva.Field<object>("OPERACION") != null && a.a.iva.Field<object>("OPERACION") != DBNull.Value ? a.a.iva.Field<int>("OPERACION") : 0,
                    id_fiscal = a.a.iva.Field<object>("id_fiscal") != null && a.a.iva.Field<object>("id_fiscal") != DBNull.Value ? a.a.iva.Field<int>("id_fiscal") : 0,
                    siiframod = a.a.iva.Field<string>("siiframod"),
                    servicio = a.a.iva.Field<object>("servicio") != null ? a.a.iva.Field<bool>("servicio") : false,
                    siiorifra = a.a.iva.Field<string>("siiorifra"),
                    siiorifec = a.a.iva.Field<object>("siiorifec") != null && a.a.iva.Field<object>("siiorifec") != DBNull.Value ? a.a.iva.Field<DateTime>("siiorifec") : DateTime.MinValue,
                    siiexenta = a.a.iva.Field<object>("siiexenta") != null && a.a.iva.Field<object>("siiexenta") != DBNull.Value ? a.a.iva.Field<string>("siiexenta") : "",
                    siicasuex = a.a.iva.Field<object>("siicasuex") != null && a.a.iva.Field<object>("siicasuex") != DBNull.Value ? a.a.iva.Field<int>("siicasuex") : 0,
                    retsopornumfra = a.a.iva.Field<object>("retsopornumfra") != null && a.a.iva.Field<object>("retsopornumfra") != DBNull.Value ? a.a.iva.Field<string>("retsopornumfra") : "",
                    situacion = a.a.iva.Field<object>("situacion") != null && a.a.iva.Field<object>("situacion") != DBNull.Value ? a.a.iva.Field<string>("situacion") : "",
                    referenciacatastral = a.a.iva.Field<object>("referenciacatastral") != null && a.a.iva.Field<object>("referenciacatastral") != DBNull.Value ? a.a.iva.Field<string>("referenciacatastral") : "",
                    cpostal = a.a.iva.Field<object>("cpostal") != null && a.a.iva.Field<object>("cpostal") != DBNull.Value ? a.a.iva.Field<string>("cpostal") : "",
                    asiret = a.a.iva.Field<object>("asiret") != null && a.a.iva.Field<object>("asiret") != DBNull.Value ? a.a.iva.Field<string>("asiret") : "",
                    tipoivamod303 = a.a.iva.Field<object>("tipoivamod303") != null && a.a.iva.Field<object>("tipoivamod303") != DBNull.Value ? a.a.iva.Field<string>("tipoivamod303") : "",
                    siicanosu = a.a.iva.Field<object>("siicanosu") != null && a.a.iva.Field<object>("siicanosu") != DBNull.Value ? a.a.iva.Field<int>("siicanosu") : 0,
                    ejercicioasiento = a.a.iva.Field<object>("ejercicioasiento") != null && a.a.iva.Field<object>("ejercicioasiento") != DBNull.Value ? a.a.iva.Field<string>("ejercicioasiento") : ""
                });

			// Every later OrderBy replaces the NUMFRA/ticket-company key of the query. LINQ
			// sorting is stable, though, so rows that tie on the new keys keep that earlier order.
			if (TipoDeListadoOficial())
			{
				// Official listings sort by entry date first. Cash-basis (ivacj) and RECC date
				// come before company, so the entries of one invoice stay grouped.
				resultado = resultado.OrderBy(ordenacion => ordenacion.fechaasi)
					.ThenBy(ordenacion => ordenacion.numfra)
					.ThenBy(ordenacion => ordenacion.ivacj)
					.ThenBy(ordenacion => ordenacion.fecharecc)
					.ThenBy(ordenacion => ordenacion.empresa);
				// The query is evaluated here, so errors from the Field casts or the series
				// helpers show up at this call and not where the query is built.
				dtOrdenado = resultado.__CopyToDataTable();
				// Works on the already sorted table through ref, so it needs the entry-date order
				// set just above.
				OrdenarRegistrosRECC(ref dtOrdenado);
			}
			else if (_lOrdenFecha)
			{
				// In date order the expedition-date option chooses FECHAFACT and otherwise the
				// operation date is used.
				if (_lFechaExpedicion)
				{
					// With grouping by account, the account is the outer key so each account's
					// invoices stay together, and within it they run by date, invoice number and
					// company.
					if (lAgruparPorCuenta)
						resultado = resultado.OrderBy(orden => orden.cuenta)
							.ThenBy(orden => orden.fechafact)
							.ThenBy(orden => orden.numfra)
							.ThenBy(orden => orden.empresa);
					else
						resultado = resultado.OrderBy(orden => orden.fechafact)
							.ThenBy(orden => orden.numfra)
							.ThenBy(orden => orden.empresa);
				}
				else if (lAgruparPorCuenta)
				{
					// Rows without FECHAOPER were projected as DateTime.MinValue, so in each
					// account they sort ahead of every dated operation.
					resultado = resultado.OrderBy(orden => orden.cuenta)
						.ThenBy(orden => orden.fechaoper)
						.ThenBy(orden => orden.numfra)
						.ThenBy(orden => orden.empresa);
				}
				else
				{
					// The same MinValue default puts undated operations at the start of the whole
					// listing.
					resultado = resultado.OrderBy(orden => orden.fechaoper)
						.ThenBy(orden => orden.numfra)
						.ThenBy(orden => orden.empresa);
				}
				// The table keeps the anonymous-type field names, such as fechaoper and numfra,
				// and not the source column names.
				dtOrdenado = resultado.__CopyToDataTable();
			}
			else
			{
				// Separating rectifying invoices or tickets both sort first by TIPOREG, so each
				// kind of record forms one block ordered by invoice number.
				if (lSepararFacturasRectificativas || lSepararFacturasDeTickets)
				{
					// The account, if grouped, goes ahead of the record type, so the blocks by
					// type repeat inside each account.
					if (lAgruparPorCuenta)
						resultado = resultado.OrderBy(orden => orden.cuenta)
							.ThenBy(orden => orden.tiporeg)
							.ThenBy(orden => orden.numfra)
							.ThenBy(orden => orden.empresa);
					else
						resultado = resultado.OrderBy(orden => orden.tiporeg)
							.ThenBy(orden => orden.numfra)
							.ThenBy(orden => orden.empresa);
				}
				else if (lAgruparPorCuenta)
				{
					// Only the account is re-sorted, and the stable sort keeps the invoice-number
					// and ticket-company order within each account.
					resultado = resultado.OrderBy(orden => orden.cuenta);
				}
				// When no option is set the query is copied with its first order, by invoice
				// number and then ticket company.
				dtOrdenado = resultado.__CopyToDataTable();
			}

			// The caller receives a new table, and neither tdtResult nor tdtTickets gains any
			// rows, the blank ticket row included.
			return dtOrdenado;
			#endregion OrdenacionNormal
		}
		#endregion Tickets/Facturas
	}
}
