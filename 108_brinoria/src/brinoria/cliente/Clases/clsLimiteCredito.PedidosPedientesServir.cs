/*
 * Computes the value of sales-order lines still to be served for a customer range inside
 * clsLimiteCredito. _Pedidos_Pedientes_Servir runs one SQL query that prices each line's unserved
 * quantity, then sums those lines per order in memory. It moves the sums into the table from
 * _Crear_DT_Limite_Credito and deducts the down payments from _Entregas_a_cuentas, which uses the
 * same customer and currency filters. It returns either one row per order or one total per final
 * customer, currency and tipo, depending on tcFormatoDatos.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.functions;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
        /// <summary>
        /// Returns a new table shaped like the one from _Crear_DT_Limite_Credito. tcFormatoDatos
        /// "A" gives totals per final customer, and any other value gives one row per order. In
        /// both cases the cliente column holds the final customer, not the ordering customer.
        /// </summary>
        public DataTable _Pedidos_Pedientes_Servir(string tcNombreCursor, string tcClienteIni, string tcClienteFin = "",
							                       string tcDivisa = "", string tcFormatoDatos = "A",
                                                   bool tlActivadoMultiDivisa = false)
		{
			string lcConClientes = "";
			string lcConDivisa = "";
			DataTable lodt = new DataTable();
			DataTable lodt_ee_aa = null;

			// An empty or blank upper bound turns the range into a single customer, tcClienteIni
			// to tcClienteIni.
			if (string.IsNullOrWhiteSpace(tcClienteFin)) { tcClienteFin = tcClienteIni; }

			// The two filter fragments are built once and appended both to the order query and to
			// the down-payment lookup, so both sets cover the same customers and currency.
			lcConClientes = _Control_para_ClienteFactura(tcClienteIni, tcClienteFin);
			lcConDivisa = _Control_para_Divisa(tcDivisa, tlActivadoMultiDivisa);
			lodt_ee_aa = _Entregas_a_cuentas("PEDIDO_VENTA", lcConClientes, lcConDivisa);
			
			// Gross unit price is the net price plus VAT, plus the equivalence surcharge only when
			// the customer's recargo flag is true. For example, precio 10, iva 21 and no surcharge
			// give 10 + 2.1 + 0 = 12.1.
			string lcImpor = "precio + ((precio * iva)/100) + "
					+ DB.SQLIif("recargo = " + DB.SQLTrue(), "((precio * i.recarg)/100)", "00000000.00000");
			string lcImpoDiv = "preciodiv + ((preciodiv * iva)/100) + "
					+ DB.SQLIif("recargo = " + DB.SQLTrue(), "((preciodiv * i.recarg) /100)", "00000000.00000");
			// The pending quantity depends on tipo_pvp. Type 4 uses unserved units divided by
			// 1000, type 2 uses unserved boxes, and any other type uses unserved units. This
			// quantity is multiplied by both line discounts.
			string lcConUni = "(1-a.dto1/100)*(1-a.dto2/100) * "
					+ DB.SQLIif("tipo_pvp=4", "(unidades-servidas)/1000",
						DB.SQLIif("tipo_pvp=2", "cajas-cajaserv",
							"unidades-servidas")) + " * ";
			// Per-unit weight is forced to 0 when unidades is 0, so the division a.peso/unidades
			// is never evaluated for such lines.
			string lcConPeso = DB.SQLIif("unidades=0", "000000000000.000000", "a.peso/unidades");
			// When weight pricing is on, a zero per-unit weight falls back to a factor of 1, so
			// the line is not valued at zero.
			if (this._lpeso)
				lcConUni = lcConUni + DB.SQLIif(lcConPeso + "<> 0", lcConPeso , "1") ;
			else
				lcConUni = lcConUni + "1";
			// The prompt-payment discount comes last. With dto1 10, dto2 0, 5 units, 2 served,
			// tipo_pvp 1, no weight and pronto 0, the factor is 0.9 × 1 × 3 × 1 × 1 = 2.7. At a
			// gross price of 12.1 this gives Importe 32.67.
			lcConUni = lcConUni + " * (1-b.pronto/100) ";
			
			
				// Lines of cancelled or transferred orders are excluded. Fecha takes the line
				// delivery date and falls back to the header one. Tipo_PVP defaults to 1 when the
				// article is missing from the left join. Every row carries tipo 1.
				DB.SQLExec(
					 "SELECT a.Cliente, b.Divisa, a.Empresa, a.Numero, a.Letra, "
					+ " " + DB.SQLNvl("a.Entrega", "b.Entrega") + " as Fecha, "
					+ DB.SQLNvl("c.Tipo_Pvp", 1) + " as Tipo_PVP, "
					+ "a.Unidades, a.Servidas, a.Cajas, a.CajaServ, a.Precio, a.PrecioDiv, a.PrecioIva, a.PreDivIva, a.Dto1, a.Dto2, b.Pronto, cl.Recargo, i.Iva, i.Recarg, "
					+ "m.Decimales, a.peso, " + DB.SQLIif("cl.CliFinal=''", "cl.Codigo", "cl.CliFinal") + " as CliFinal, "
					+ " 1 as tipo, "
					+ string.Format("{0} as PesoUnit, ", lcConPeso)
					+ string.Format("({0}) * ({1}) as Importe, ",lcImpor , lcConUni)
					+ string.Format("({0}) * ({1}) as ImporteIva, ",lcImpor , lcConUni)
					+ string.Format("({0}) * ({1}) as ImporteDiv, ",lcImpoDiv, lcConUni)
					+ string.Format("({0}) * ({1}) as ImpDivIva ",lcImpoDiv, lcConUni)
					+ "FROM (((((" + DB.SQLDatabase("Gestion", "D_Pedive") + " a Inner Join "
					+ DB.SQLDatabase("Gestion", "C_Pedive") + " b " 
					+ "ON a.Empresa=b.Empresa and a.Numero=b.Numero and a.Letra=b.Letra ) "
					+ "Inner Join " + DB.SQLDatabase("Gestion", "Clientes") + " cl ON a.Cliente = cl.Codigo) "
					+ "Inner Join " + DB.SQLDatabase("Gestion", "tipo_iva") + " i ON a.Tipo_Iva = i.Codigo) "
					+ "Inner Join " + DB.SQLDatabase("Gestion", "Moneda") + " m ON m.Codigo = b.Divisa) "
					+ "Left Join " + DB.SQLDatabase("Gestion", "Articulo") + " c ON a.Articulo = c.Codigo) "
					+ "WHERE " + _Empresa._Consolida("a.Empresa", false, false, "")
					+ "And b.Cancelado = " + DB.SQLFalse() +" And b.Traspasado = " + DB.SQLFalse() 				
					+ " " + lcConClientes + lcConDivisa, ref lodt);

			// Collapses order lines into one row per order and date, summing the four amounts.
			// Numero and letra are sorted first, so groups come out in that order.
			var qPedServ1 = from lorow in lodt.AsEnumerable()
							let lrCliente = lorow.Field<string>("cliente")
							let lrCliFinal = lorow.Field<string>("clifinal")
							let lrFecha = lorow.Field<DateTime>("fecha")
							let lrDivisa = lorow.Field<string>("divisa")
							let lrEmpresa = lorow.Field<string>("empresa")
							let lrNumero = lorow.Field<string>("numero")
							let lrLetra = lorow.Field<string>("Letra")
							let lrTipo = lorow.Field<int>("Tipo")
							orderby lrNumero, lrLetra
							group lorow by new
								{
									cliente		= lrCliente
									,clifinal	= lrCliFinal
									,divisa		= lrDivisa
									,empresa	= lrEmpresa
									,numero		= lrNumero
									,letra		= lrLetra
									,tipo		= lrTipo
									,fecha		= lrFecha
								} into logrp
							select new
							{
								 logrp.Key.cliente
								,logrp.Key.clifinal
								,logrp.Key.divisa
								,logrp.Key.empresa
								,logrp.Key.numero
								,logrp.Key.letra
								,logrp.Key.fecha
								,tipo = Convert.ToInt32(logrp.Key.tipo)
								,Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe"))
								,ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva"))
								,ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
								,ImpDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
							};

			// Clone copies only the columns of the raw query, so the per-order rows fit it without
			// defining a schema.
			DataTable lodt_PedServ1 = lodt.Clone();

			foreach (var lrPedServ1 in qPedServ1)
			{
				DataRow lrNew = lodt_PedServ1.NewRow();
				lrNew["cliente"]		= lrPedServ1.cliente;
				lrNew["clifinal"]		= lrPedServ1.clifinal;
				lrNew["divisa"]			= lrPedServ1.divisa;
				lrNew["empresa"]		= lrPedServ1.empresa;
				lrNew["numero"]			= lrPedServ1.numero;
				lrNew["letra"]			= lrPedServ1.letra;
				lrNew["fecha"]			= lrPedServ1.fecha;
				lrNew["tipo"]			= lrPedServ1.tipo;
				lrNew["Importe"]		= lrPedServ1.Importe;
				lrNew["ImporteIva"]		= lrPedServ1.ImporteIva;
				lrNew["ImporteDiv"]		= lrPedServ1.ImporteDiv;
				lrNew["ImpDivIva"]		= lrPedServ1.ImpDivIva;
				lodt_PedServ1.Rows.Add(lrNew);
			}

			// The raw line table is no longer needed once its per-order sums have been copied out.
			// The variable is reused below for the credit-limit table.
			lodt.Dispose();
			
				lodt = _Crear_DT_Limite_Credito();
				// Each pair maps a per-order column to the credit-limit table column of the same
				// name.
				object[,] lo_ColFrom = { { "cliente", "cliente" },{ "clifinal", "clifinal" }, { "divisa", "divisa" },
												{ "empresa", "empresa" }, { "numero", "numero" }, { "letra", "letra" }, { "fecha", "fecha" }, { "tipo", "tipo" }, 
												{ "Importe", "Importe" }, { "ImporteIva", "ImporteIva" }, { "ImporteDiv", "ImporteDiv" }, { "ImpDivIva", "ImpDivIva" }};
				_Copiar_Columnas_DataTable(lodt_PedServ1, ref lodt, lo_ColFrom);
			lodt_PedServ1.Dispose();

			// Down payments are deducted only when the lookup returned rows, which leaves order
			// amounts untouched otherwise.
			if (lodt_ee_aa.Rows.Count > 0)
				_Restar_Entregas_a_cuentas("PEDIDO_VENTA", lodt_ee_aa, ref lodt);
			
			// Clone gives the result the credit-limit table's columns and no rows, so both
			// branches below fill the same shape.
			var ldtPedServ = lodt.Clone();

			switch (tcFormatoDatos)
			{
				case "A":
					{
						// Summary format: one row per final customer, currency and tipo. Only
						// Total and TotalDiv are filled, from the summed Importe and ImporteDiv.
						// Order, date and the VAT-inclusive columns stay empty.
						var qPedServ = from lorow in lodt.AsEnumerable()
									   let lrCliFinal = lorow.Field<string>("clifinal")
									   let lrDivisa = lorow.Field<string>("divisa")
									   let lrTipo = lorow.Field<int>("Tipo")
									   group lorow by new
										{
											clifinal = lrCliFinal
											,divisa = lrDivisa
											,tipo = lrTipo
										} into logrp
									   select new
										{
											cliente = logrp.Key.clifinal
											,clifinal = logrp.Key.clifinal
											,logrp.Key.divisa
											,tipo = Convert.ToInt32(logrp.Key.tipo)
											,Total = logrp.Sum(rImp => rImp.Field<decimal>("Importe"))
											,TotalDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
										};
				
						foreach (var lrPedServ in qPedServ)
						{
							DataRow lrNew = ldtPedServ.NewRow();
							// The final customer fills both cliente and clifinal, so orders placed
							// by different customers with the same final customer merge into one
							// total.
							lrNew["cliente"] = lrPedServ.cliente;
							lrNew["clifinal"] = lrPedServ.cliente;
							lrNew["divisa"] = lrPedServ.divisa;
							lrNew["tipo"] = lrPedServ.tipo;
							lrNew["Total"] = lrPedServ.Total;
							lrNew["TotalDiv"] = lrPedServ.TotalDiv;
							ldtPedServ.Rows.Add(lrNew);
						}

					}
					break;

				default:
					{
						// Detail format: one row per order and date, keyed by final customer
						// instead of ordering customer. This repeats the earlier grouping on the
						// amounts left after the down-payment deduction. Sorting by numero, letra
						// and fecha sets the output order.
						var qPedServ = from lorow in lodt.AsEnumerable()
									   let lrCliente = lorow.Field<string>("cliente")
									   let lrCliFinal = lorow.Field<string>("clifinal")
									   let lrFecha = lorow.Field<DateTime>("fecha")
									   let lrDivisa = lorow.Field<string>("divisa")
									   let lrEmpresa = lorow.Field<string>("empresa")
									   let lrNumero = lorow.Field<string>("numero")
									   let lrLetra = lorow.Field<string>("Letra")
									   let lrTipo = lorow.Field<int>("Tipo")
									   orderby lrNumero, lrLetra, lrFecha
									   group lorow by new
										{
											clifinal	= lrCliFinal
											,divisa		= lrDivisa
											,empresa	= lrEmpresa
											,numero		= lrNumero
											,letra		= lrLetra
											,tipo		= lrTipo
											,fecha		= lrFecha
										} into logrp
									   select new
										{
											 cliente = logrp.Key.clifinal
											,clifinal = logrp.Key.clifinal
											,logrp.Key.divisa
											,logrp.Key.empresa
											,logrp.Key.numero
											,logrp.Key.letra
											,logrp.Key.fecha
											,tipo = Convert.ToInt32(logrp.Key.tipo)
											,Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe"))
											,ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva"))
											,ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv"))
											,ImpDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
										};

						foreach (var lrPedServ in qPedServ)
						{
							DataRow lrNew = ldtPedServ.NewRow();
							lrNew["cliente"]		= lrPedServ.cliente;
							lrNew["clifinal"]		= lrPedServ.cliente;
							lrNew["divisa"]			= lrPedServ.divisa;
							lrNew["empresa"]		= lrPedServ.empresa;
							lrNew["numero"]			= lrPedServ.numero;
							lrNew["letra"]			= lrPedServ.letra;
							lrNew["fecha"]			= lrPedServ.fecha;
							lrNew["tipo"]			= lrPedServ.tipo;
							lrNew["Importe"]		= lrPedServ.Importe;
							lrNew["ImporteIva"]		= lrPedServ.ImporteIva;
							lrNew["ImporteDiv"]		= lrPedServ.ImporteDiv;
							lrNew["ImpDivIva"]		= lrPedServ.ImpDivIva;
							ldtPedServ.Rows.Add(lrNew);
						}
					}
					break;
			}

			// The intermediate tables are released. Only ldtPedServ is handed back, and it belongs
			// to the caller.
			FUNCTIONS._DisposeDatatable(lodt_ee_aa);
			FUNCTIONS._DisposeDatatable(lodt);
			FUNCTIONS._DisposeDatatable(lodt_PedServ1);

			return ldtPedServ;
		}
    }
}
