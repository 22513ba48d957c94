/*
 * Builds a risk table for a customer from two database reads: sales due lines from the
 * somVentasMenusFV2 table function and collection due dates from the somUnifVencimCliD stored
 * procedure. Both results are grouped in memory with LINQ by customer and currency, and sales
 * totals are left-joined to collection totals. Those totals rows are then appended again, each
 * copy tagged with the date of the latest sale. Last come receipt-review marker and detail rows
 * for every row whose customer matches a receipt group. Most queries are deferred, and two of them
 * read the result table while it is still being filled, so they see whatever rows it holds when
 * enumerated.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        /// <summary>
        /// Calcula el riesgo de un determinado cliente y cliente final usado por sincronizacionCRM 
        /// </summary>
        /// <param name="daBd">objeto para conectarse a la bd</param>
        /// <param name="nomServidor">string con el servidor</param>
        /// <param name="nomEmpresa">string con la empresa</param>
        /// <param name="cliente">string con el cliente</param>
        /// <param name="clifinal">string con el cliente final</param>
        /// <returns>DataTable con el riesgo</returns>
        public DataTable RiesgoCliente(clsBd daBd, string nomServidor, string nomEmpresa, string cliente, string clifinal)
        {

            String sqlVentas, sqlCobros;
            DataTable dtRiesgoClienteFinal, dtGral, dtVentas, dtCobros;

            #region consulta de los Vencimientos de Ventas (Albaranes)
            // Sales due lines come from a table-valued function. The filter on divisa drops rows
            // with an empty currency, and in SQL a NULL divisa also fails the <> test, so every
            // grouping by divisa below sees only non-empty currencies. Values are passed as
            // SqlParameters rather than pasted into the text.
            sqlVentas = " select * from dbo.somVentasMenusFV2(@servidor, @empresa, @cliente, @clifinal) c where c.divisa <> ''";
            SqlParameter[] prmVentas = new SqlParameter[] {
                new SqlParameter("@servidor", nomServidor),
                new SqlParameter("@empresa", nomEmpresa),
                new SqlParameter("@cliente", cliente),
                new SqlParameter("@clifinal", clifinal)
            };

            // dtVentas is the source for all the sales groupings below. Each of them reads columns
            // with Field<T>, so a DBNull in a non-nullable column such as Importe, fecha or Tipo
            // throws InvalidCastException when that query is enumerated, not here.
            dtVentas = daBd.DataTable(sqlVentas, CommandType.Text, prmVentas);

            var lsVentas = from lorow in dtVentas.AsEnumerable()
                                  let lrCliente = lorow.Field<string>("cliente")
                                  let lrCliFinal = lorow.Field<string>("clifinal")
                                  let lrFecha = lorow.Field<DateTime>("fecha")
                                  let lrDivisa = lorow.Field<string>("divisa")
                                  let lrEmpresa = lorow.Field<string>("empresa")
                                  let lrNumero = lorow.Field<string>("numero")
                                  let lrLetra = lorow.Field<string>("Letra")
                                  let lrTipo = lorow.Field<Int32>("Tipo")
                                  orderby lrNumero, lrLetra
                                  group lorow by new { cliente = lrCliente, clifinal = lrCliFinal, divisa = lrDivisa, empresa = lrEmpresa, numero = lrNumero, letra = lrLetra, tipo = lrTipo, fecha = lrFecha } into logrp
                                  select new
                                  {
                                      cliente = logrp.Key.cliente,
                                      clifinal = logrp.Key.clifinal,
                                      divisa = logrp.Key.divisa,
                                      empresa = logrp.Key.empresa,
                                      numero = logrp.Key.numero,
                                      letra = logrp.Key.letra,
                                      fecha = logrp.Key.fecha,
                                      tipo = Convert.ToInt32(logrp.Key.tipo),

                                      ImporteVenc = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                      ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva")),
                                      ImporteDivVenc = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv")),
                                      ImporteDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
                                  };

            #endregion

            #region consulta de los Vencimientos de Cobros

            // An empty final customer is replaced by the customer code only for the collections
            // call; the sales query above has already run with the original empty value. A null
            // clifinal is not equal to "" and passes through unchanged.
            if (clifinal == "")
                clifinal = cliente;

            // Collection due dates come from a stored procedure, so the name alone is the command
            // text and CommandType.StoredProcedure is used. The last three parameters are fixed to
            // the string "1".
            sqlCobros = "dbo.somUnifVencimCliD";
            SqlParameter[] prmParam = new SqlParameter[] {
                new SqlParameter("@servidor", nomServidor),
                new SqlParameter("@empresa", nomEmpresa),
                new SqlParameter("@cliente", cliente),
                new SqlParameter("@clifinal", clifinal),
                new SqlParameter("@estado", "1"),
                new SqlParameter("@Modo", "1"),
                new SqlParameter("@Modalidad", "1")
            };

            // dtCobros feeds only the collection groupings, which read cliente, divisa, Importe
            // and ImporteDiv from the procedure's result. A DBNull in either amount throws when
            // the group is summed.
            dtCobros = daBd.DataTable(sqlCobros, CommandType.StoredProcedure, prmParam);
            #endregion

            #region consulta de los clientes Finales

            // Sales totals per customer and currency: rows are grouped on the pair and Importe and
            // ImporteDiv are summed. For example, two C1/EUR lines of 100 and 50 give one group
            // with ImporteVenc 150. This is the driving side of the join that fills the result
            // table.
            var lsCliFinal = from lorow in dtVentas.AsEnumerable()
                                        let lrCliente = lorow.Field<string>("cliente")
                                        let lrDivisa = lorow.Field<string>("divisa")
                                        group lorow by new { cliente = lrCliente, divisa = lrDivisa } into logrp
                                        select new
                                        {
                                            cliente = logrp.Key.cliente,
                                            divisa = logrp.Key.divisa,

                                            ImporteVenc = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                            ImporteDivVenc = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                                        };

            #endregion

            #region consulta de los clientes Finales desde Vencimntos

            var lsCliFinalVenc = from lorow in dtVentas.AsEnumerable()
                            let lrCliFinal = lorow.Field<string>("clifinal")
                            let lrDivisa = lorow.Field<string>("divisa")
                            let lrTipo = lorow.Field<Int32>("Tipo")
                            group lorow by new { clifinal = lrCliFinal, divisa = lrDivisa, tipo = lrTipo } into logrp
                            select new
                            {
                                cliente = logrp.Key.clifinal,
                                clifinal = logrp.Key.clifinal,
                                divisa = logrp.Key.divisa,
                                tipo = Convert.ToInt32(logrp.Key.tipo),

                                ImporteVenc = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                ImporteDivVenc = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                            };

            var lsVentasCliFinal = from lorow in dtVentas.AsEnumerable()
                                  let lrCliente = lorow.Field<string>("cliente")
                                  let lrCliFinal = lorow.Field<string>("clifinal")
                                  let lrFecha = lorow.Field<DateTime>("fecha")
                                  let lrDivisa = lorow.Field<string>("divisa")
                                  let lrEmpresa = lorow.Field<string>("empresa")
                                  let lrNumero = lorow.Field<string>("numero")
                                  let lrLetra = lorow.Field<string>("Letra")
                                  let lrTipo = lorow.Field<Int32>("Tipo")
                                  orderby lrNumero, lrLetra, lrFecha
                                  group lorow by new { clifinal = lrCliFinal, divisa = lrDivisa, empresa = lrEmpresa, numero = lrNumero, letra = lrLetra, tipo = lrTipo, fecha = lrFecha } into logrp
                                  select new
                                  {
                                      cliente = logrp.Key.clifinal,
                                      clifinal = logrp.Key.clifinal,
                                      divisa = logrp.Key.divisa,
                                      empresa = logrp.Key.empresa,
                                      numero = logrp.Key.numero,
                                      letra = logrp.Key.letra,
                                      fecha = logrp.Key.fecha,
                                      tipo = Convert.ToInt32(logrp.Key.tipo),

                                      ImporteVenc = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                      ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva")),
                                      ImporteDivVenc = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv")),
                                      ImporteDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
                                  };

            #endregion

            #region consulta de los clientes Finales de Cobros

            // Collection totals per customer and currency, summed the same way as the sales totals
            // so the two can be joined on the same key pair.
            var lsCliFinalVentasCobros = (from lorow in dtCobros.AsEnumerable()
                                          let lrCliente = lorow.Field<string>("cliente")
                                          let lrDivisa = lorow.Field<string>("divisa")
                                          group lorow by new { cliente = lrCliente, divisa = lrDivisa } into logrp
                                          select new
                                          {
                                              cliente = logrp.Key.cliente,
                                              divisa = logrp.Key.divisa,
                                              ImporteCob = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                              ImporteDivCob = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                                          });

            var lsCliFinalVentas = from lorow in dtVentas.AsEnumerable()
                                   let lrCliente = lorow.Field<string>("cliente")
                                   let lrDivisa = lorow.Field<string>("divisa")
                                   group lorow by new { cliente = lrCliente, divisa = lrDivisa } into logrp
                                   select new
                                   {
                                       cliente = logrp.Key.cliente,
                                       divisa = logrp.Key.divisa,
                                       ImporteVenc = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                       ImporteDivVenc = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                                   };

            #endregion

            #region consulta Ultimas Ventas

            // For each customer and currency, lrFecha keeps the latest sale date (Max over fecha).
            // It supplies the date written into the tipo column of the copied rows further down.
            var lsCliFinalVentasMaxFecha = from lorow in dtVentas.AsEnumerable()
                                           let lrCliente = lorow.Field<string>("cliente")
                                           let lrDivisa = lorow.Field<string>("divisa")
                                           group lorow by new { cliente = lrCliente, divisa = lrDivisa } into logrp
                                           select new
                                           {
                                               cliente = logrp.Key.cliente,
                                               divisa = logrp.Key.divisa,

                                               lrFecha = logrp.Max(rFecha => rFecha.Field<DateTime>("fecha")),
                                               ImporteVenc = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                               ImporteDivVenc = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                                           };

            #endregion

            #region Cobros
            var lsClienteCobros = from lorow in dtCobros.AsEnumerable()
                                  let lrCliente = lorow.Field<string>("cliente")
                                  let lrDivisa = lorow.Field<string>("divisa")
                                  group lorow by new { cliente = lrCliente, divisa = lrDivisa } into logrp
                                  select new
                                  {
                                      cliente = logrp.Key.cliente,
                                      divisa = logrp.Key.divisa,

                                      ImporteCob = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
                                      ImporteDivCob = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
                                  };


            #endregion

            #region Recibos

            // Groups sales rows by the receipt columns (factura, orden, periodo, vencim, banco,
            // nombanc and the rest of the key) and keeps the group itself in lorow. Each result
            // therefore stands for one receipt together with all the sales rows behind it. Its
            // cliente is the join key for the receipt-review rows at the end.
            var lsRecibo = from lorow in dtVentas.AsEnumerable()
                           let lrCliente = lorow.Field<string>("cliente")
                           let lrDivisa = lorow.Field<string>("divisa")
                           let lrEmpresa = lorow.Field<string>("empresa")
                           let lrFecha = lorow.Field<DateTime>("fecha")
                           let lrFactura = lorow.Field<string>("factura")
                           let lrOrden = lorow.Field<Int32>("orden")
                           let lrPeriodo = lorow.Field<Int32>("periodo")
                           let lrVencim = lorow.Field<DateTime>("vencim")
                           let lrBanco = lorow.Field<string>("banco")
                           let lrNomBanco = lorow.Field<string>("nombanc")
                           group lorow by new { lrCliente, lrDivisa, lrEmpresa, lrFecha, lrFactura, lrOrden, lrPeriodo, lrVencim, lrBanco, lrNomBanco } into logrp
                           select new
                           {
                               cliente = logrp.Key.lrCliente,
                               divisa = logrp.Key.lrDivisa,
                               empresa = logrp.Key.lrEmpresa,
                               fecha = logrp.Key.lrFecha,
                               factura = logrp.Key.lrFactura,
                               orden = logrp.Key.lrOrden,
                               periodo = logrp.Key.lrPeriodo,
                               vencim = logrp.Key.lrVencim,
                               banco = logrp.Key.lrBanco,
                               nombanc = logrp.Key.lrNomBanco,
                               lorow = logrp
                           };
            #endregion

            #region Calcular totas Clientes Finales
            
            // Holds the returned table. Columns 4 to 9 are the amounts. tipo is a string column
            // and receives 1 for totals rows, a dd-MM-yyyy date for latest-sale copies, empty text
            // for receipt copies, and the receipt group for detail rows.
            dtRiesgoClienteFinal = new DataTable("ValoresClienteFinal");
            dtRiesgoClienteFinal.Columns.Add("cliente", typeof(string));
            dtRiesgoClienteFinal.Columns.Add("clifinal", typeof(string));
            dtRiesgoClienteFinal.Columns.Add("divisa", typeof(string));
            dtRiesgoClienteFinal.Columns.Add("tipo", typeof(string));
            dtRiesgoClienteFinal.Columns.Add("importe venc", typeof(decimal));
            dtRiesgoClienteFinal.Columns.Add("importe iva venc", typeof(decimal));
            dtRiesgoClienteFinal.Columns.Add("importe divisa venc", typeof(decimal));
            dtRiesgoClienteFinal.Columns.Add("importe Divisa iva venc", typeof(decimal));
            dtRiesgoClienteFinal.Columns.Add("importe cobros", typeof(decimal));
            dtRiesgoClienteFinal.Columns.Add("importe divisa cobro", typeof(decimal));

            

            #region Mezclamos los Vencimientos de Ventas y Vencimientos de Cobros
            // drCliFinal is reused for every row added to dtRiesgoClienteFinal; each loop takes a
            // fresh NewRow before filling it.
            DataRow drCliFinal;
            var matchingVentasCobros = from ven in lsCliFinalVenc.AsEnumerable()
                                join cob in lsClienteCobros.AsEnumerable() on ven.cliente equals cob.cliente
                                where ven.divisa == cob.divisa
                                select new
                                {
                                    cliente = ven.cliente,
                                    clifinal = ven.clifinal,
                                    divisa = ven.divisa,
                                    tipo = 1,
                                    importevenc = ven.ImporteVenc,
                                    importeivavenc = (decimal)0,
                                    importedivvenc = ven.ImporteDivVenc,
                                    importedivivavenc = (decimal)0,
                                    importecobro = cob.ImporteCob,
                                    importedivcobro = cob.ImporteDivCob,
                                    lrCliente = ven.cliente,
                                    lrCliFinal = ven.clifinal,
                                    lrDivisa = ven.divisa,
                                };


            // Left outer join of sales totals to collection totals on customer and currency.
            // DefaultIfEmpty yields null when a pair has no collections, and the null checks then
            // put 0 in both collection amounts: C2/USD with sales of 80 and no collections becomes
            // venc 80, cobros 0. A pair with collections but no sales does not appear, since the
            // sales side drives the join.
            var matchingVentasCobrosClienteFinal = from ven in lsCliFinal.AsEnumerable()
                                                   join cob in lsCliFinalVentasCobros.AsEnumerable()
                                                       on new { cli = ven.cliente, div = ven.divisa }
                                                       equals new { cli = cob.cliente, div = cob.divisa }
                                                       into j
                                                   from cob in j.DefaultIfEmpty()
                                                   select new
                                                   {
                                                       // clifinal is set to the customer code because
                                                       // lsCliFinal groups only by customer and currency
                                                       // and carries no final-customer value. Its IVA sums
                                                       // are not grouped either, so both IVA amounts are
                                                       // fixed at 0.
                                                       cliente = ven.cliente,
                                                       clifinal = ven.cliente,
                                                       divisa = ven.divisa,
                                                       tipo = 1,
                                                       importevenc = ven.ImporteVenc,
                                                       importeivavenc = (decimal)0,
                                                       importedivvenc = ven.ImporteDivVenc,
                                                       importedivivavenc = (decimal)0,
                                                       importecobro = (cob != null ? cob.ImporteCob : 0),
                                                       importedivcobro = (cob != null ? cob.ImporteDivCob : 0),
                                                       lrCliente = ven.cliente,
                                                       lrCliFinal = ven.cliente,
                                                       lrDivisa = ven.divisa
                                                   };

            // Runs the join and writes one totals row per customer/currency pair, with tipo 1.
            // These are the rows the later latest-sale and receipt joins read.
            foreach (var CodigoCliente in matchingVentasCobrosClienteFinal)
            {
                drCliFinal = dtRiesgoClienteFinal.NewRow();
                drCliFinal["cliente"] = CodigoCliente.lrCliente;
                drCliFinal["clifinal"] = CodigoCliente.lrCliente;
                drCliFinal["divisa"] = CodigoCliente.lrDivisa;
                drCliFinal["tipo"] = CodigoCliente.tipo;
                drCliFinal["importe venc"] = CodigoCliente.importevenc;
                drCliFinal["importe iva venc"] = CodigoCliente.importeivavenc;
                drCliFinal["importe divisa venc"] = CodigoCliente.importedivvenc;
                drCliFinal["importe Divisa iva venc"] = CodigoCliente.importedivivavenc;
                drCliFinal["importe cobros"] = CodigoCliente.importecobro;
                drCliFinal["importe divisa cobro"] = CodigoCliente.importedivcobro;

                dtRiesgoClienteFinal.Rows.Add(drCliFinal);

            }
            #endregion

            dtGral = new DataTable("ValoresGrales");
            dtGral.Columns.Add("cliente", typeof(string));
            dtGral.Columns.Add("divisa", typeof(string));
            dtGral.Columns.Add("ultimaventa", typeof(string));
            dtGral.Columns.Add("importe venc", typeof(decimal));
            dtGral.Columns.Add("importe iva venc", typeof(decimal));
            dtGral.Columns.Add("importe divisa venc", typeof(decimal));
            dtGral.Columns.Add("importe Divisa iva venc", typeof(decimal));
            dtGral.Columns.Add("importe cobros", typeof(decimal));
            dtGral.Columns.Add("importe divisa cobro", typeof(decimal));

            #region Mezclamos los Vencimientos de Ventas y Vencimientos de Cobros
            DataRow drGral;
            var matchingVentasCobrosGral = from ven in lsClienteCobros.AsEnumerable()
                                           join cob in lsClienteCobros.AsEnumerable() on ven.cliente equals cob.cliente
                                           where ven.divisa == cob.divisa
                                           select new
                                           {
                                               cliente = ven.cliente,
                                               divisa = ven.divisa,
                                               lrCliente = ven.cliente,
                                               lrDivisa = ven.divisa
                                           };


            foreach (var CodigoCliente in matchingVentasCobrosGral)
            {
                drGral = dtGral.NewRow();
                drGral["cliente"] = CodigoCliente.lrCliente;
                drGral["divisa"] = CodigoCliente.lrDivisa;

                DataRow[] rows = dtRiesgoClienteFinal.Select("cliente = '" + (CodigoCliente.cliente ?? "").Replace("'", "''") + "' and divisa = '" + (CodigoCliente.divisa ?? "").Replace("'", "''") + "'");

                decimal dImporteVenc = 0;
                decimal dImporteIvaVenc = 0;
                decimal dImporteDivVenc = 0;
                decimal dImporteDivIvaVenc = 0;
                decimal dImporteCob = 0;
                decimal dImporteDivCobro = 0;
                foreach (DataRow row in rows)
                {
                    dImporteVenc = dImporteVenc + UtilidadesWinForm.AsDecimal(row[4]);
                    dImporteIvaVenc = dImporteIvaVenc + UtilidadesWinForm.AsDecimal(row[5]);
                    dImporteDivVenc = dImporteDivVenc + UtilidadesWinForm.AsDecimal(row[6]);
                    dImporteDivIvaVenc = dImporteDivIvaVenc + UtilidadesWinForm.AsDecimal(row[7]);
                    dImporteCob = dImporteCob + UtilidadesWinForm.AsDecimal(row[8]);
                    dImporteDivCobro = dImporteDivCobro + UtilidadesWinForm.AsDecimal(row[9]);
                }

                drGral["importe venc"] = dImporteVenc;
                drGral["importe iva venc"] = dImporteIvaVenc;
                drGral["importe divisa venc"] = dImporteDivVenc;
                drGral["importe Divisa iva venc"] = dImporteDivIvaVenc;
                drGral["importe cobros"] = dImporteCob;
                drGral["importe divisa cobro"] = dImporteDivCobro;

                dtGral.Rows.Add(drGral);
            }
            #endregion

            #region Mezclamos Ventas Cobros y Ulimas Ventas
            var matchingGralUltimasVentas = from ven in lsCliFinal.AsEnumerable()
                                            join cob in lsCliFinalVentasMaxFecha.AsEnumerable() on ven.cliente equals cob.cliente
                                            where ven.divisa == cob.divisa
                                            select new
                                            {
                                                cliente = ven.cliente,
                                                divisa = ven.divisa,
                                                lrCliente = ven.cliente,
                                                lrDivisa = ven.divisa
                                            };
            // Joins every row currently in dtRiesgoClienteFinal with the latest-sale date of the
            // same customer and currency. The query is deferred, so it sees the rows present when
            // it is enumerated below, which at that point are the totals rows.
            var matchingGralUltimasVentasClienteFinal = from ven in dtRiesgoClienteFinal.AsEnumerable()
                                                        join cob in lsCliFinalVentasMaxFecha.AsEnumerable() on ven.Field<string>("cliente") equals cob.cliente
                                                        where ven.Field<string>("divisa") == cob.divisa
                                                        select new
                                                        {
                                                            // The latest sale date is formatted as text in
                                                            // dd-MM-yyyy form and ends up in the tipo column of
                                                            // the copied row.
                                                            cliente = ven.Field<string>("cliente"),
                                                            divisa = ven.Field<string>("divisa"),
                                                            ultimaventa = string.Format("{0:dd-MM-yyyy}",cob.lrFecha),
                                                            importevenc = ven.Field<decimal>("importe venc"),
                                                            importeivavenc = ven.Field<decimal>("importe iva venc"),
                                                            importedivvenc = ven.Field<decimal>("importe divisa venc"),
                                                            importedivivavenc = ven.Field<decimal>("importe Divisa iva venc"),
                                                            importecobro = ven.Field<decimal>("importe cobros"),
                                                            importedivcobro = ven.Field<decimal>("importe divisa cobro")
                                                        };

            foreach (var CodigoCliente in matchingGralUltimasVentas)
            {
                drGral = dtGral.NewRow();
                drGral["cliente"] = CodigoCliente.lrCliente;
                drGral["divisa"] = CodigoCliente.lrDivisa;
                dtGral.Rows.Add(drGral);
            }

            // ToList takes a snapshot of the join before any row is added, so rows appended in
            // this loop are not themselves joined. The table is also not changed while its rows
            // are being enumerated. Each matched totals row is appended again with the same
            // amounts and the latest-sale date in tipo, so such a pair appears twice in the
            // result.
            foreach (var CodigoCliente in matchingGralUltimasVentasClienteFinal.ToList())
            {
                drCliFinal = dtRiesgoClienteFinal.NewRow();
                drCliFinal["cliente"] = CodigoCliente.cliente;
                drCliFinal["clifinal"] = CodigoCliente.cliente;
                drCliFinal["divisa"] = CodigoCliente.divisa;
                drCliFinal["tipo"] = CodigoCliente.ultimaventa;
                drCliFinal["importe venc"] = CodigoCliente.importevenc;
                drCliFinal["importe iva venc"] = CodigoCliente.importeivavenc;
                drCliFinal["importe divisa venc"] = CodigoCliente.importedivvenc;
                drCliFinal["importe Divisa iva venc"] = CodigoCliente.importedivivavenc;
                drCliFinal["importe cobros"] = CodigoCliente.importecobro;
                drCliFinal["importe divisa cobro"] = CodigoCliente.importedivcobro;

                dtRiesgoClienteFinal.Rows.Add(drCliFinal);
            }

            #endregion

            #region Mezclamos Examenes Recibos con Riesgo
            // Pairs every current row of the result table with every receipt group of the same
            // customer; currency is not part of the key. The query is deferred and is enumerated
            // three times below (Any and two ToList calls), each time over the rows present at
            // that moment.
            var matchingVentasCobrosRecibos = from ven in dtRiesgoClienteFinal.AsEnumerable()
                                              join cob in lsRecibo.AsEnumerable()
                                                  on ven.Field<string>("cliente") equals cob.cliente
                                              select new
                                              {
                                                  // tipo carries the receipt group itself, the
                                                  // grouping of sales rows built in lsRecibo.
                                                  cliente = ven.Field<string>("cliente"),
                                                  clifinal = ven.Field<string>("clifinal"),
                                                  divisa = ven.Field<string>("divisa"),
                                                  tipo = cob.lorow
                                              };

            #endregion

            #region Introducimos Exemple
            DataRow dNuevaFila;
            // The marker row and the copies that follow are added only when at least one row
            // matched a receipt. The marker's other columns stay DBNull.
            if (matchingVentasCobrosRecibos.Any())
            {
                dNuevaFila = dtRiesgoClienteFinal.NewRow();
                dNuevaFila["cliente"] = "@@ EXAMEN RECIBOS @";
                dNuevaFila["divisa"] = "";
                dtRiesgoClienteFinal.Rows.Add(dNuevaFila);

                // ToList snapshots the matches before this loop adds rows. Each match adds a row
                // keeping customer, final customer and currency, with empty tipo and zero in every
                // amount.
                foreach (var CodigoCliente in matchingVentasCobrosRecibos.ToList())
                {
                    drCliFinal = dtRiesgoClienteFinal.NewRow();
                    drCliFinal["cliente"] = CodigoCliente.cliente;
                    drCliFinal["clifinal"] = CodigoCliente.clifinal;
                    drCliFinal["divisa"] = CodigoCliente.divisa;
                    drCliFinal["tipo"] = "";
                    drCliFinal["importe venc"] = 0;
                    drCliFinal["importe iva venc"] = 0;
                    drCliFinal["importe divisa venc"] = 0;
                    drCliFinal["importe Divisa iva venc"] = 0;
                    drCliFinal["importe cobros"] = 0;
                    drCliFinal["importe divisa cobro"] = 0;
                    dtRiesgoClienteFinal.Rows.Add(drCliFinal);
                }
            }
            // This ToList re-runs the join over the table as it now stands. The copies added just
            // above keep a matching customer code, so they are paired with the receipts again.
            // Example: with 3 rows of customer C1 and 2 C1 receipt groups, the first pass yields 6
            // pairs and adds 6 copies. Here the table then has 9 C1 rows, giving 18 pairs.
            foreach (var CodigoCliente in matchingVentasCobrosRecibos.ToList())
            {
                // Before each detail row a header row is added whose cliente is "@ " plus the
                // customer code and whose divisa is empty; its remaining columns stay DBNull.
                dNuevaFila = dtRiesgoClienteFinal.NewRow();
                dNuevaFila["cliente"] = "@ " + CodigoCliente.cliente;
                dNuevaFila["divisa"] = "";
                dtRiesgoClienteFinal.Rows.Add(dNuevaFila);

                // The detail row carries the receipt group in tipo and zero in every amount
                // column.
                drCliFinal = dtRiesgoClienteFinal.NewRow();
                drCliFinal["cliente"] = CodigoCliente.cliente;
                drCliFinal["clifinal"] = CodigoCliente.clifinal;
                drCliFinal["divisa"] = CodigoCliente.divisa;
                drCliFinal["tipo"] = CodigoCliente.tipo;
                drCliFinal["importe venc"] = 0;
                drCliFinal["importe iva venc"] = 0;
                drCliFinal["importe divisa venc"] = 0;
                drCliFinal["importe Divisa iva venc"] = 0;
                drCliFinal["importe cobros"] = 0;
                drCliFinal["importe divisa cobro"] = 0;
                dtRiesgoClienteFinal.Rows.Add(drCliFinal);
            }



            #endregion
            #endregion

            // Rows come back in the order they were added: totals, latest-sale copies, then the
            // receipt marker, receipt copies and header/detail pairs.
            return dtRiesgoClienteFinal;
        }

        #region IDisposable
        // Flag: Has Dispose already been called?
        bool disposed = false;

        // Protected implementation of Dispose pattern. 
        protected virtual void Dispose(bool disposing)
        {
            // Returns straight away when disposed is already true; no further work follows in this
            // body for either value of disposing.
            if (disposed)
                return;
        }
        #endregion
    }
}
