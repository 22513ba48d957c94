/*
 * Works out how much each customer still owes on sales delivery notes that have not been invoiced.
 * It runs one SQL query over note headers, note lines, customers, VAT types, currencies, freight
 * charges and retention types, then collapses the rows in memory in two LINQ passes: first per
 * line, then per note and VAT rate. Each per-note row then gets early-payment discount, freight,
 * the Finan surcharge, retention, currency conversion and advance payments applied, and its
 * ImporteIva and ImpDivIva are overwritten with the net figures. A last LINQ pass groups the
 * result either per customer and currency or per note, depending on cFormatoDatos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.db;

namespace brinoria.cliente.Clases
{
    public partial class clsLimiteCredito : IDisposable
    {
		/// <summary>
		/// Returns a new DataTable owned by the caller. With cFormatoDatos "A" or empty it has one
		/// row per cliente, CliFinal and divisa, with extra Total and TotalDiv columns; with any
		/// other value it has one row per note and date. Relies on the instance state _lPVerde,
		/// _Empresa, _lcMoneda and the helpers CrearFiltroCliente, CrearFiltroDivisa and
		/// _Entregas_a_cuentas.
		/// </summary>
		public DataTable _AlbaranesPendientesFacturar(string cCliente, bool lIva_Inc, string cDivisa, string cFormatoDatos, string cClienteIni, string cClienteFinal, bool lActivadoMultiDivisa)
		{
			// cCliente is overwritten with a SQL filter fragment on alias "a", so the caller's
			// customer code is no longer available after this line. The same fragment is appended
			// to the WHERE clause and later passed to _Entregas_a_cuentas.
			cCliente = CrearFiltroCliente("a", cCliente, cClienteIni, cClienteFinal);

			// An empty or null format falls back to "A", the per-customer totals layout chosen
			// near the end.
			if (string.IsNullOrEmpty(cFormatoDatos))
			{
				cFormatoDatos = "A";
			}

			// Like the customer filter, this fragment is used both in the WHERE clause below and
			// in the advance-payment lookup.
			cDivisa = CrearFiltroDivisa("a", cDivisa, lActivadoMultiDivisa);

			// Later code reads these columns with Field<decimal>, Field<bool> and similar typed
			// accessors, which throw on DBNull. For that reason the freight and retention columns
			// taken from LEFT JOINs are wrapped with zero or 'False' literals. p_inc_pp is only
			// 'True' when the freight row has INC_PP set and a non-zero importe. CliFinal takes
			// the customer's own Codigo when its CliFinal is empty.
			string cConsulta = "Select a.Cliente, a.Divisa, a.Empresa, a.Numero, a.Letra, a.fecha, c.recargo, b.linia, " +
				"a.Cambio, a.Pronto, a.Finan, a.Iva_Inc , d.grantotal, d.decimales, " +
                  DB.SQLIif("c.retencion  = 'true' ", DB.SQLNvl("r.retencion", "0"), "0") + "as retencion, i.iva, i.recarg, " +
                  string.Concat(DB.SQLIif("c.CliFinal ='' ", "c.Codigo", "c.Clifinal"), " as CliFinal, c.modo_ret, ISNULL(e.inc_fra,0) as  inc_fra ") + ", " +
                  DB.SQLNvl(DB.SQLIif("e.INC_PP = 'true' AND e.importe <> 0", "'True'", "'False'"), "'False'") + "  as p_inc_pp " + ", " +
                  DB.SQLNvl("e.importe", "000000000000.000000") + " as p_importe " + ", " +
                  DB.SQLNvl(DB.SQLIif("e.iva_inc = 'true' ", "'True'", "'False'"), "'False'") + " as p_iva_inc" + ", " +
				  DB.SQLNvl("i2.iva", "000") + " as p_iva" + ", " +
				  DB.SQLNvl("i2.recarg", "000") + " as p_recarg ";

			// When _lPVerde is set, PVerde is also selected so the first grouping pass can add it
			// to each amount. Without it, Field<decimal>("PVerde") would fail.
			if (_lPVerde)
			{
				cConsulta += ", b.Importe, b.PVerde, b.ImporteIva, b.ImporteDiv, b.ImpDivIva";
			}
			else
			{
				cConsulta += ", b.Importe, b.ImporteIva, b.ImporteDiv, b.ImpDivIva ";
			}

			// The INNER JOINs keep only note lines that have a matching header, customer, line VAT
			// type and currency. The freight row (matched on Albaran = Numero), its VAT type and
			// the customer's retention type are optional LEFT JOINs.
			string cFrom = "FROM (((((((" + 
				DB.SQLDatabase("Gestion", "C_Albven") + " a INNER JOIN " +
				DB.SQLDatabase("Gestion", "D_Albven") + " b ON a.Empresa=b.Empresa and a.Numero=b.Numero and a.Letra=b.Letra) " + 
				"INNER JOIN " + DB.SQLDatabase("Gestion", "Clientes") + " c ON a.Cliente = c.Codigo) " + 
                "INNER JOIN " + DB.SQLDatabase("Gestion", "tipo_iva") + " i ON b.tipo_iva = i.Codigo) " +
				"INNER JOIN " + DB.SQLDatabase("Gestion", "moneda") + " d ON d.codigo=a.divisa) " + 
				"LEFT JOIN " + DB.SQLDatabase("Gestion", "portes") + " e ON a.Empresa = e.Empresa AND a.Numero = e.Albaran AND a.Letra = e.Letra) " +
				"LEFT JOIN " + DB.SQLDatabase("Gestion", "tipo_iva") + " i2 ON i2.codigo = e.tipo_iva) " +
                "LEFT JOIN " + DB.SQLDatabase("Gestion", "tipo_ret") + " r ON r.codigo = c.tipo_ret) ";


			// Restricts a.Empresa to whatever condition _Empresa._Consolida builds for that
			// column.
			string cWhere = string.Format(" Where {0} ", _Empresa._Consolida("a.Empresa"));
			// Keeps only notes whose Factura field is empty and only lines that carry a tipo_iva
			// code.
			cWhere += "AND a.Factura = '' AND b.tipo_iva <>'' ";
			cWhere += "AND a.Traspasado= 'false' ";

			cWhere += cCliente + cDivisa;

			// Ordering and grouping happen in memory in the LINQ queries below, so both strings
			// stay empty and add only spaces to cSQL.
			string cOrderBy = "";

			string cGroupBy = "";	

			string cSQL = cConsulta + " " + cFrom + " " + cWhere + " " + cOrderBy + " " + cGroupBy;
			string cFiltro;

			DataTable oDtbAlbPdtesFacturar = new DataTable();
			DataTable oReturn;
			DataTable odtbEntregasCuentas;
			decimal nEntrega;
			decimal nEntregaDiv;
			decimal nBaseIva;
			decimal nBaseIvaDiv;
			decimal nPpIva;
			decimal nPronto;
			decimal nIVA;
			decimal nTotalIva;
			decimal nRET;
			decimal nFinanciacion;
			short nDecimales;
			
			// oDtbAlbPdtesFacturar holds one row per note line, joined with the header, customer,
			// VAT, currency, freight and retention data.
			DB.SQLExec(cSQL, ref oDtbAlbPdtesFacturar);

			// The clone copies the query's schema without rows. In the _lPVerde case this includes
			// a PVerde column that the copy loop never fills, because PVerde has already been
			// added into the amounts.
			oReturn = oDtbAlbPdtesFacturar.Clone();

			if (_lPVerde)
			{
				// The group key holds every selected column plus linia, so rows only merge when
				// they agree on all of them. The main effect is that PVerde is added into each of
				// the four amounts. Example: Importe 50 with PVerde 0.50 gives Importe 50.50.
				// Ordering before GroupBy keeps the groups in numero, letra order.
				var query = from lorow in oDtbAlbPdtesFacturar.AsEnumerable()
							let lrCliente = lorow.Field<string>("cliente")
							let lrDivisa = lorow.Field<string>("divisa")
							let lrEmpresa = lorow.Field<string>("empresa")
							let lrNumero = lorow.Field<string>("numero")
							let lrLetra = lorow.Field<string>("Letra")
							let lrFecha = lorow.Field<DateTime>("fecha")
							let lrLinia = lorow.Field<int>("linia")
							let lrRcecargo = lorow.Field<bool>("recargo")
							let lrCambio = lorow.Field<decimal>("cambio")
							let lrPronto = lorow.Field<decimal>("Pronto")
							let lrFinan = lorow.Field<decimal>("Finan")
							let lrIva_Inc = lorow.Field<bool>("Iva_Inc")
							let lrGrantotal = lorow.Field<string>("grantotal")
							let lrDecimales = lorow.Field<int>("decimales")
							let lrRetencion = lorow.Field<decimal>("retencion")
							let lrIva = lorow.Field<decimal>("iva")
							let lrRecarg = lorow.Field<decimal>("recarg")
							let lrCliFinal = lorow.Field<string>("CliFinal")
							let lrModo_ret = lorow.Field<bool>("modo_ret")
							let lrInc_fra = lorow.Field<bool>("inc_fra")
							let lrP_inc_pp = lorow.Field<string>("p_inc_pp")
							let lrP_iva_inc = lorow.Field<string>("p_iva_inc")
							let lrP_iva = lorow.Field<decimal>("p_iva")
							let lrP_recarg = lorow.Field<decimal>("p_recarg")
							let lrP_importe = lorow.Field<decimal>("p_importe")
							orderby lrNumero, lrLetra
							group lorow by new
							{
								cliente = lrCliente,
								divisa = lrDivisa,
								empresa = lrEmpresa,
								numero = lrNumero,
								letra = lrLetra,
								fecha = lrFecha,
								linia = lrLinia,
								recargo = lrRcecargo,
								cambio = lrCambio,
								pronto = lrPronto,
								finan = lrFinan,
								iva_Inc = lrIva_Inc,
								grantotal = lrGrantotal,
								decimales = lrDecimales,
								retencion = lrRetencion,
								iva = lrIva,
								recarg = lrRecarg,
								cliFinal = lrCliFinal,
								modo_ret = lrModo_ret,
								inc_fra = lrInc_fra,
								p_inc_pp = lrP_inc_pp,
								p_iva_inc = lrP_iva_inc,
								p_iva = lrP_iva,
								p_recarg = lrP_recarg,
								p_importe = lrP_importe
							} into logrp
							select new
							{
								logrp.Key.cliente,
								logrp.Key.divisa,
								logrp.Key.empresa,
								logrp.Key.numero,
								logrp.Key.letra,
								logrp.Key.fecha,
								logrp.Key.linia,
								logrp.Key.recargo,
								logrp.Key.cambio,
								logrp.Key.pronto,
								logrp.Key.finan,
								logrp.Key.iva_Inc,
								logrp.Key.grantotal,
								logrp.Key.decimales,
								logrp.Key.retencion,
								logrp.Key.iva,
								logrp.Key.recarg,
								logrp.Key.cliFinal,
								logrp.Key.modo_ret,
								logrp.Key.inc_fra,
								logrp.Key.p_inc_pp,
								logrp.Key.p_iva_inc,
								logrp.Key.p_iva,
								logrp.Key.p_recarg,
								logrp.Key.p_importe,
								Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe") + rImp.Field<decimal>("PVerde")),
								ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva") + rImpIva.Field<decimal>("PVerde")),
								ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv") + rImpDiv.Field<decimal>("PVerde")),
								ImpDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva") + rImpDivIva.Field<decimal>("PVerde"))
							};

				// Copies each grouped line into the cloned table column by column. Every key field
				// must be set here, because the next pass reads them all again with typed
				// accessors.
				foreach (var lo in query)
				{
					DataRow dr = oReturn.NewRow();

					dr["cliente"] = lo.cliente;
					dr["divisa"] = lo.divisa;
					dr["empresa"] = lo.empresa;
					dr["numero"] = lo.numero;
					dr["letra"] = lo.letra;
					dr["fecha"] = lo.fecha;
					dr["linia"] = lo.linia;
					dr["recargo"] = lo.recargo;
					dr["cambio"] = lo.cambio;
					dr["pronto"] = lo.pronto;
					dr["finan"] = lo.finan;
					dr["iva_Inc"] = lo.iva_Inc;
					dr["grantotal"] = lo.grantotal;
					dr["decimales"] = lo.decimales;
					dr["retencion"] = lo.retencion;
					dr["iva"] = lo.iva;
					dr["recarg"] = lo.recarg;
					dr["cliFinal"] = lo.cliFinal;
					dr["inc_fra"] = lo.inc_fra;
					dr["modo_ret"] = lo.modo_ret;
					dr["p_inc_pp"] = lo.p_inc_pp;
					dr["p_iva_inc"] = lo.p_iva_inc;
					dr["p_iva"] = lo.p_iva;
					dr["p_recarg"] = lo.p_recarg;
					dr["p_importe"] = lo.p_importe;
					dr["Importe"] = lo.Importe;
					dr["ImporteIva"] = lo.ImporteIva;
					dr["ImporteDiv"] = lo.ImporteDiv;
					dr["ImpDivIva"] = lo.ImpDivIva;
					oReturn.Rows.Add(dr);
				};

				// The raw query table is disposed and replaced by the line-level table, so every
				// later step reads only grouped rows.
				FUNCTIONS._DisposeDatatable(oDtbAlbPdtesFacturar);
				oDtbAlbPdtesFacturar = oReturn;
			}
			else
			{
				// Same line-level grouping as above, except the amounts are summed without any
				// PVerde column, which this query does not select.
				var query2 = from lorow in oDtbAlbPdtesFacturar.AsEnumerable()
							 let lrCliente = lorow.Field<string>("cliente")
							 let lrDivisa = lorow.Field<string>("divisa")
							 let lrEmpresa = lorow.Field<string>("empresa")
							 let lrNumero = lorow.Field<string>("numero")
							 let lrLetra = lorow.Field<string>("Letra")
							 let lrFecha = lorow.Field<DateTime>("fecha")
							 let lrLinia = lorow.Field<int>("linia")
							 let lrRcecargo = lorow.Field<bool>("recargo")
							 let lrCambio = lorow.Field<decimal>("cambio")
							 let lrPronto = lorow.Field<decimal>("Pronto")
							 let lrFinan = lorow.Field<decimal>("Finan")
							 let lrIva_Inc = lorow.Field<bool>("Iva_Inc")
							 let lrGrantotal = lorow.Field<string>("grantotal")
							 let lrDecimales = lorow.Field<int>("decimales")
							 let lrRetencion = lorow.Field<decimal>("retencion")
							 let lrIva = lorow.Field<decimal>("iva")
							 let lrRecarg = lorow.Field<decimal>("recarg")
							 let lrCliFinal = lorow.Field<string>("CliFinal")
							 let lrModo_ret = lorow.Field<bool>("modo_ret")
							 let lrInc_fra = lorow.Field<bool>("inc_fra")
							 let lrP_inc_pp = lorow.Field<string>("p_inc_pp")
							 let lrP_iva_inc = lorow.Field<string>("p_iva_inc")
							 let lrP_iva = lorow.Field<decimal>("p_iva")
							 let lrP_recarg = lorow.Field<decimal>("p_recarg")
							 let lrP_importe = lorow.Field<decimal>("p_importe")
							 orderby lrNumero, lrLetra
							 group lorow by new
							 {
								 cliente = lrCliente,
								 divisa = lrDivisa,
								 empresa = lrEmpresa,
								 numero = lrNumero,
								 letra = lrLetra,
								 fecha = lrFecha,
								 linia = lrLinia,
								 recargo = lrRcecargo,
								 cambio = lrCambio,
								 pronto = lrPronto,
								 finan = lrFinan,
								 iva_Inc = lrIva_Inc,
								 grantotal = lrGrantotal,
								 decimales = lrDecimales,
								 retencion = lrRetencion,
								 iva = lrIva,
								 recarg = lrRecarg,
								 cliFinal = lrCliFinal,
								 modo_ret = lrModo_ret,
								 inc_fra = lrInc_fra,
								 p_inc_pp = lrP_inc_pp,
								 p_iva_inc = lrP_iva_inc,
								 p_iva = lrP_iva,
								 p_recarg = lrP_recarg,
								 p_importe = lrP_importe
							 } into logrp
							 select new
							 {
								 logrp.Key.cliente,
								 logrp.Key.divisa,
								 logrp.Key.empresa,
								 logrp.Key.numero,
								 logrp.Key.letra,
								 logrp.Key.fecha,
								 logrp.Key.linia,
								 logrp.Key.recargo,
								 logrp.Key.cambio,
								 logrp.Key.pronto,
								 logrp.Key.finan,
								 logrp.Key.iva_Inc,
								 logrp.Key.grantotal,
								 logrp.Key.decimales,
								 logrp.Key.retencion,
								 logrp.Key.iva,
								 logrp.Key.recarg,
								 logrp.Key.cliFinal,
								 logrp.Key.modo_ret,
								 logrp.Key.inc_fra,
								 logrp.Key.p_inc_pp,
								 logrp.Key.p_iva_inc,
								 logrp.Key.p_iva,
								 logrp.Key.p_recarg,
								 logrp.Key.p_importe,
								 Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
								 ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva")),
								 ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv")),
								 ImpDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
							 };

				foreach (var lo in query2)
				{
					DataRow dr = oReturn.NewRow();

					dr["cliente"] = lo.cliente;
					dr["divisa"] = lo.divisa;
					dr["empresa"] = lo.empresa;
					dr["numero"] = lo.numero;
					dr["letra"] = lo.letra;
					dr["fecha"] = lo.fecha;
					dr["linia"] = lo.linia;
					dr["recargo"] = lo.recargo;
					dr["cambio"] = lo.cambio;
					dr["pronto"] = lo.pronto;
					dr["finan"] = lo.finan;
					dr["iva_Inc"] = lo.iva_Inc;
					dr["grantotal"] = lo.grantotal;
					dr["decimales"] = lo.decimales;
					dr["retencion"] = lo.retencion;
					dr["iva"] = lo.iva;
					dr["recarg"] = lo.recarg;
					dr["cliFinal"] = lo.cliFinal;
					dr["inc_fra"] = lo.inc_fra;
					dr["modo_ret"] = lo.modo_ret;
					dr["p_inc_pp"] = lo.p_inc_pp;
					dr["p_iva_inc"] = lo.p_iva_inc;
					dr["p_iva"] = lo.p_iva;
					dr["p_recarg"] = lo.p_recarg;
					dr["p_importe"] = lo.p_importe;
					dr["Importe"] = lo.Importe;
					dr["ImporteIva"] = lo.ImporteIva;
					dr["ImporteDiv"] = lo.ImporteDiv;
					dr["ImpDivIva"] = lo.ImpDivIva;
					oReturn.Rows.Add(dr);
				};

				FUNCTIONS._DisposeDatatable(oDtbAlbPdtesFacturar);
				oDtbAlbPdtesFacturar = oReturn;
			}

			// This pass drops linia from the key, so the lines of one note merge whenever their
			// VAT rate, recargo and freight values match. Example: two lines at the same rate with
			// Importe 30 and 20 become one row with Importe 50, while a line at another rate stays
			// a separate row of the same note.
			var query3 = from lorow in oDtbAlbPdtesFacturar.AsEnumerable()
						 let lrCliente = lorow.Field<string>("cliente")
						 let lrDivisa = lorow.Field<string>("divisa")
						 let lrEmpresa = lorow.Field<string>("empresa")
						 let lrNumero = lorow.Field<string>("numero")
						 let lrLetra = lorow.Field<string>("Letra")
						 let lrFecha = lorow.Field<DateTime>("fecha")
						 let lrRcecargo = lorow.Field<bool>("recargo")
						 let lrCambio = lorow.Field<decimal>("cambio")
						 let lrPronto = lorow.Field<decimal>("Pronto")
						 let lrFinan = lorow.Field<decimal>("Finan")
						 let lrIva_Inc = lorow.Field<bool>("Iva_Inc")
						 let lrGrantotal = lorow.Field<string>("grantotal")
						 let lrDecimales = lorow.Field<int>("decimales")
						 let lrRetencion = lorow.Field<decimal>("retencion")
						 let lrIva = lorow.Field<decimal>("iva")
						 let lrRecarg = lorow.Field<decimal>("recarg")
						 let lrCliFinal = lorow.Field<string>("CliFinal")
						 let lrModo_ret = lorow.Field<bool>("modo_ret")
						 let lrInc_fra = lorow.Field<bool>("inc_fra")
						 let lrP_inc_pp = lorow.Field<string>("p_inc_pp")
						 let lrP_iva_inc = lorow.Field<string>("p_iva_inc")
						 let lrP_iva = lorow.Field<decimal>("p_iva")
						 let lrP_recarg = lorow.Field<decimal>("p_recarg")
						 let lrP_importe = lorow.Field<decimal>("p_importe")
						 orderby lrNumero, lrLetra
						 group lorow by new
						 {
							 cliente = lrCliente,
							 divisa = lrDivisa,
							 empresa = lrEmpresa,
							 numero = lrNumero,
							 letra = lrLetra,
							 fecha = lrFecha,
							 recargo = lrRcecargo,
							 cambio = lrCambio,
							 pronto = lrPronto,
							 finan = lrFinan,
							 iva_Inc = lrIva_Inc,
							 grantotal = lrGrantotal,
							 decimales = lrDecimales,
							 retencion = lrRetencion,
							 iva = lrIva,
							 recarg = lrRecarg,
							 cliFinal = lrCliFinal,
							 modo_ret = lrModo_ret,
							 inc_fra = lrInc_fra,
							 p_inc_pp = lrP_inc_pp,
							 p_iva_inc = lrP_iva_inc,
							 p_iva = lrP_iva,
							 p_recarg = lrP_recarg,
							 p_importe = lrP_importe
						 } into logrp
						 select new
						 {
							 logrp.Key.cliente,
							 logrp.Key.divisa,
							 logrp.Key.empresa,
							 logrp.Key.numero,
							 logrp.Key.letra,
							 logrp.Key.fecha,
							 logrp.Key.recargo,
							 logrp.Key.cambio,
							 logrp.Key.pronto,
							 logrp.Key.finan,
							 logrp.Key.iva_Inc,
							 logrp.Key.grantotal,
							 logrp.Key.decimales,
							 logrp.Key.retencion,
							 logrp.Key.iva,
							 logrp.Key.recarg,
							 logrp.Key.cliFinal,
							 logrp.Key.modo_ret,
							 logrp.Key.inc_fra,
							 logrp.Key.p_inc_pp,
							 logrp.Key.p_iva_inc,
							 logrp.Key.p_iva,
							 logrp.Key.p_recarg,
							 logrp.Key.p_importe,
							 Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
							 ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva")),
							 ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv")),
							 ImpDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
						 };

			// Each remaining row is one note and VAT-rate combination, so one note can still
			// produce several rows here.
			oReturn = oDtbAlbPdtesFacturar.Clone();


			foreach (var lo in query3)
			{
				DataRow dr = oReturn.NewRow();

				dr["cliente"] = lo.cliente;
				dr["divisa"] = lo.divisa;
				dr["empresa"] = lo.empresa;
				dr["numero"] = lo.numero;
				dr["letra"] = lo.letra;
				dr["fecha"] = lo.fecha;
				dr["recargo"] = lo.recargo;
				dr["cambio"] = lo.cambio;
				dr["pronto"] = lo.pronto;
				dr["finan"] = lo.finan;
				dr["iva_Inc"] = lo.iva_Inc;
				dr["grantotal"] = lo.grantotal;
				dr["decimales"] = lo.decimales;
				dr["retencion"] = lo.retencion;
				dr["iva"] = lo.iva;
				dr["recarg"] = lo.recarg;
				dr["cliFinal"] = lo.cliFinal;
				dr["inc_fra"] = lo.inc_fra;
				dr["modo_ret"] = lo.modo_ret;
				dr["p_inc_pp"] = lo.p_inc_pp;
				dr["p_iva_inc"] = lo.p_iva_inc;
				dr["p_iva"] = lo.p_iva;
				dr["p_recarg"] = lo.p_recarg;
				dr["p_importe"] = lo.p_importe;
				dr["Importe"] = lo.Importe;
				dr["ImporteIva"] = lo.ImporteIva;
				dr["ImporteDiv"] = lo.ImporteDiv;
				dr["ImpDivIva"] = lo.ImpDivIva;
				oReturn.Rows.Add(dr);
			};

			FUNCTIONS._DisposeDatatable(oDtbAlbPdtesFacturar);
			oDtbAlbPdtesFacturar = oReturn;

			// Advance payments are fetched with the same customer and currency SQL fragments used
			// in the main query.
			odtbEntregasCuentas = _Entregas_a_cuentas("ALBARAN_VENTA", cCliente, cDivisa);
			// Tracks notes whose freight has already been counted. Because a note can span several
			// VAT-rate rows, this makes sure freight is added only on the first of them.
			HashSet<string> oPortesAplicados = new HashSet<string>();

			// Comparar los Documentos y los Anticipos.	
			foreach (DataRow oRowAlbarn in oDtbAlbPdtesFacturar.Rows)
			{
				// This string serves two purposes: it is the DataTable.Select filter for advances
				// and the key stored in oPortesAplicados.
				cFiltro = string.Format("Empresa = '{0}' AND Numero = '{1}' AND Letra = '{2}'", oRowAlbarn["Empresa"], oRowAlbarn["Numero"], oRowAlbarn["Letra"]);

				DataRow[] oRowsEntregasCuentas = odtbEntregasCuentas.Select(cFiltro);

				// Only the first matching advance row is used. It is deleted at the end of this
				// iteration, and Select skips deleted rows, so later rows of the same note get no
				// advance.
				nEntrega = oRowsEntregasCuentas.Count() > 0 ? Convert.ToDecimal(oRowsEntregasCuentas[0]["Entrega"]) : 0;
				nEntregaDiv = oRowsEntregasCuentas.Count() > 0 ? Convert.ToDecimal(oRowsEntregasCuentas[0]["EntregaDiv"]) : 0;

				nBaseIva = 0;
				nTotalIva = 0;
				nIVA = 0;

				// The currency's decimal count drives every FUNCTIONS._Round call for this row.
				nDecimales = Convert.ToInt16(oRowAlbarn["decimales"]);

				// Converts the Pronto percentage to a fraction, for example 2 becomes 0.02.
				// Despite the variable's name, it scales the early-payment discount, not Finan.
				nFinanciacion = Convert.ToDecimal(oRowAlbarn["pronto"]) / 100;

				// This branch handles freight flagged INC_PP with a non-zero importe. The freight
				// base is reduced by the same Pronto fraction as the goods.
				if (Convert.ToBoolean(oRowAlbarn["p_inc_pp"]))
				{
					// When the freight importe already includes VAT, no freight is added and no
					// Pronto discount is taken. nIVA is simply the rounded IMPORTEIVA.
					if (Convert.ToBoolean(oRowAlbarn["p_iva_inc"]))
					{
						nPronto = 0;
						nPpIva = 0;
						nIVA = FUNCTIONS._Round(Convert.ToDecimal(oRowAlbarn["IMPORTEIVA"]), nDecimales);
					}
					else
					{
						// Add returns false when this note was already seen, so freight is
						// computed for only one VAT-rate row per note.
						if (Convert.ToDecimal(oRowAlbarn["p_importe"]) != 0 && oPortesAplicados.Add(cFiltro))
						{
							// Example: p_importe 10, Pronto 2 and p_iva 21 give nBaseIva = 10 -
							// 0.20 = 9.80, then nTotalIva = 9.80 + 2.06 = 11.86. Recargo adds
							// nBaseIva times p_recarg / 100 when the customer's recargo is set.
							nBaseIva = Convert.ToDecimal(oRowAlbarn["p_importe"]);
							nBaseIva = nBaseIva - FUNCTIONS._Round(Convert.ToDecimal(oRowAlbarn["p_importe"]) * nFinanciacion, nDecimales);
							nTotalIva = nBaseIva + FUNCTIONS._Round(nBaseIva * (Convert.ToDecimal(oRowAlbarn["p_iva"]) / 100), nDecimales);
							nTotalIva = nTotalIva + (Convert.ToBoolean(oRowAlbarn["recargo"]) == true ? FUNCTIONS._Round(nBaseIva * (Convert.ToDecimal(oRowAlbarn["p_recarg"]) / 100), nDecimales) : 0);
						}

						// The discount without VAT comes from IMPORTE; nPpIva adds the discount on
						// the VAT part. Example: IMPORTE 100, IMPORTEIVA 121 and Pronto 2 give
						// nPronto = 2.00 and nPpIva = 2.00 + 0.42 = 2.42.
						nPronto = FUNCTIONS._Round(Convert.ToDecimal(oRowAlbarn["IMPORTE"]) * nFinanciacion, nDecimales);
						nPpIva = nPronto + FUNCTIONS._Round((Convert.ToDecimal(oRowAlbarn["IMPORTEIVA"]) - Convert.ToDecimal(oRowAlbarn["IMPORTE"])) * nFinanciacion, nDecimales);
						nIVA = FUNCTIONS._Round(Convert.ToDecimal(oRowAlbarn["IMPORTEIVA"]), nDecimales);
					}

					// The Finan surcharge applies to the goods plus any freight base, minus the
					// discount. Example: 100 + 9.80 - 2.00 = 107.80 at Finan 1 gives 1.08.
					nRET = FUNCTIONS._Round((Convert.ToDecimal(oRowAlbarn["IMPORTE"]) + nBaseIva - nPronto) * (Convert.ToDecimal(oRowAlbarn["finan"]) / 100), nDecimales);
				}
				else
				{
					// Freight without INC_PP is only counted when the freight row's inc_fra flag
					// is set. The goods discount here never includes freight.
					if (Convert.ToBoolean(oRowAlbarn["p_iva_inc"]))
					{
						if (Convert.ToDecimal(oRowAlbarn["p_importe"]) != 0 && Convert.ToBoolean(oRowAlbarn["inc_fra"]) && oPortesAplicados.Add(cFiltro))
						{
							nTotalIva = Convert.ToDecimal(oRowAlbarn["p_importe"]);
							// Freight entered with VAT included is split back into a base.
							// Example: 12.10 at p_iva 21 gives a base of 10.00. The recargo is
							// then computed on that base and added to the 12.10.
							nBaseIva = FUNCTIONS._Round(nTotalIva / (1 + Convert.ToDecimal(oRowAlbarn["p_iva"]) / 100), nDecimales);
							nTotalIva = nTotalIva + (Convert.ToBoolean(oRowAlbarn["recargo"]) == true ? FUNCTIONS._Round(nBaseIva * (Convert.ToDecimal(oRowAlbarn["p_recarg"]) / 100), nDecimales) : 0);
						}
					}
					else
					{
						// Freight entered without VAT gets its VAT added here. In this branch
						// nBaseIva is never assigned and stays 0.
						if (Convert.ToDecimal(oRowAlbarn["p_importe"]) != 0 && Convert.ToBoolean(oRowAlbarn["inc_fra"]) && oPortesAplicados.Add(cFiltro))
						{
							nTotalIva = Convert.ToDecimal(oRowAlbarn["p_importe"]);
							nTotalIva = nTotalIva + FUNCTIONS._Round(nTotalIva * (Convert.ToDecimal(oRowAlbarn["p_iva"]) / 100), nDecimales);
							nTotalIva = nTotalIva + (Convert.ToBoolean(oRowAlbarn["recargo"]) == true ? FUNCTIONS._Round(nBaseIva * (Convert.ToDecimal(oRowAlbarn["p_recarg"]) / 100), nDecimales) : 0);
						}
					}

					nPronto = FUNCTIONS._Round(Convert.ToDecimal(oRowAlbarn["IMPORTE"]) * nFinanciacion, nDecimales);
					nPpIva = nPronto + FUNCTIONS._Round((Convert.ToDecimal(oRowAlbarn["IMPORTEIVA"]) - Convert.ToDecimal(oRowAlbarn["IMPORTE"])) * nFinanciacion, nDecimales);
					nIVA = FUNCTIONS._Round(Convert.ToDecimal(oRowAlbarn["IMPORTEIVA"]), nDecimales);
					// Unlike the INC_PP branch, the Finan surcharge here is computed on IMPORTE
					// minus the discount only, leaving freight out.
					nRET = FUNCTIONS._Round((Convert.ToDecimal(oRowAlbarn["IMPORTE"]) - nPronto) * (Convert.ToDecimal(oRowAlbarn["finan"]) / 100), nDecimales);
				}

				// Net total = goods with VAT + freight with VAT - discount with VAT. Example:
				// 121.00 + 0 - 2.42 = 118.58.
				nIVA = nIVA + nTotalIva - nPpIva;

				// The Finan surcharge is added after the discount has been taken off.
				nIVA += nRET;

				// A DBNull retencion turns into an empty string and skips this block. A zero rate
				// still enters it but subtracts 0. nBaseIva is reused to hold the retention
				// amount.
				if (!string.IsNullOrEmpty(oRowAlbarn["retencion"].ToString()))
				{
					// With modo_ret false, retention is taken from the running total including
					// VAT, freight and surcharge. With modo_ret true, it is taken from IMPORTE
					// alone.
					if (!Convert.ToBoolean(oRowAlbarn["modo_ret"]))
					{
						nBaseIva = FUNCTIONS._Round(nIVA * (Convert.ToDecimal(oRowAlbarn["retencion"]) / 100), nDecimales);
					}
					else
					{
						nBaseIva = FUNCTIONS._Round(Convert.ToDecimal(oRowAlbarn["IMPORTE"]) * (Convert.ToDecimal(oRowAlbarn["retencion"]) / 100), nDecimales);
					}

					nIVA = nIVA - nBaseIva;
				}

				// When the note's currency equals _lcMoneda, nIVA stays as it is and the
				// currency-side figure comes from Divisa._Conversion_En_Divisa using the row's
				// Cambio.
				if (Convert.ToString(oRowAlbarn["Divisa"]) == _lcMoneda)
				{
					nBaseIvaDiv = Divisa._Conversion_En_Divisa(nIVA, _lcMoneda, Convert.ToString(oRowAlbarn["Divisa"]), "", Convert.ToDecimal(oRowAlbarn["Cambio"]));
				}
				else
				{
					// For any other currency, the computed total is kept as the currency-side
					// figure, and nIVA is converted with Cambio from the note's Divisa to
					// _lcMoneda.
					nBaseIvaDiv = nIVA;
					nIVA = Divisa._Conversion_En_Divisa(nIVA, Convert.ToString(oRowAlbarn["Divisa"]), _lcMoneda, "", Convert.ToDecimal(oRowAlbarn["Cambio"]));
				}

				// The row is changed in place: ImporteIva and ImpDivIva now hold the net amount
				// owed after the advance, while Importe and ImporteDiv keep their summed values.
				// Example: 118.58 with an advance of 18.58 leaves 100.00.
				oRowAlbarn["ImporteIva"] = nIVA - nEntrega;
				oRowAlbarn["ImpDivIva"] = nBaseIvaDiv - nEntregaDiv;

				// Deleting the used advance is what stops it from being subtracted again from
				// another VAT-rate row of the same note.
				if (oRowsEntregasCuentas.Count() > 0)
				{
					oRowsEntregasCuentas[0].Delete();
				}

			} // FIN: Comparar los Documentos y Anticipos

			// The final table starts from the per-note schema. Columns that a layout does not set
			// are left empty.
			oReturn = oDtbAlbPdtesFacturar.Clone();

			// Per-customer layout: all notes are summed per cliente, CliFinal and divisa. Total
			// copies the summed ImporteIva, and TotalDiv copies the summed ImporteDiv.
			if (cFormatoDatos == "A")
			{
				var gqtotal = from lorow in oDtbAlbPdtesFacturar.AsEnumerable()
							  let lrCliente = lorow.Field<string>("cliente")
							  let lrCliFinal = lorow.Field<string>("clifinal")
							  let lrDivisa = lorow.Field<string>("divisa")
							  group lorow by new { cliente = lrCliente, clifinal = lrCliFinal, divisa = lrDivisa } into logrp
							  select new
							  {
								  logrp.Key.cliente,
								  logrp.Key.clifinal,
								  logrp.Key.divisa,
								  Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
								  ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva")),
								  ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv")),
								  ImpDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
							  };

				oReturn.Columns.Add(new DataColumn("Total", typeof(Decimal)));
				oReturn.Columns.Add(new DataColumn("TotalDiv", typeof(Decimal)));

				foreach (var gq in gqtotal)
				{                   
					DataRow dr = oReturn.NewRow();

					dr["cliente"] = gq.cliente;
					dr["clifinal"] = gq.clifinal;
					dr["divisa"] = gq.divisa;
					dr["Importe"] = gq.Importe;
					dr["ImporteIva"] = gq.ImporteIva;
					dr["Total"] = dr["ImporteIva"];
					dr["ImporteDiv"] = gq.ImporteDiv;
					dr["TotalDiv"] = dr["ImporteDiv"];
					dr["ImpDivIva"] = gq.ImpDivIva;
					oReturn.Rows.Add(dr);
				}
			}
			else
			{
				// Per-note layout: rows are summed per customer, CliFinal, currency, company,
				// numero, letra and fecha, which merges the VAT-rate rows of each note. Ordering
				// before grouping returns them sorted by numero, letra and fecha.
				var gqtotal = from lorow in oDtbAlbPdtesFacturar.AsEnumerable()
							  let lrCliente = lorow.Field<string>("cliente")
							  let lrCliFinal = lorow.Field<string>("clifinal")
							  let lrFecha = lorow.Field<DateTime>("fecha")
							  let lrDivisa = lorow.Field<string>("divisa")
							  let lrEmpresa = lorow.Field<string>("empresa")
							  let lrNumero = lorow.Field<string>("numero")
							  let lrLetra = lorow.Field<string>("Letra")
							  orderby lrNumero, lrLetra, lrFecha
							  group lorow by new
							  {
								  cliente = lrCliente,
								  clifinal = lrCliFinal,
								  divisa = lrDivisa,
								  empresa = lrEmpresa,
								  numero = lrNumero,
								  letra = lrLetra,
								  fecha = lrFecha
							  } into logrp
							  select new
							  {
								  logrp.Key.cliente,
								  logrp.Key.clifinal,
								  logrp.Key.divisa,
								  logrp.Key.empresa,
								  logrp.Key.numero,
								  logrp.Key.letra,
								  logrp.Key.fecha,
								  Importe = logrp.Sum(rImp => rImp.Field<decimal>("Importe")),
								  ImporteIva = logrp.Sum(rImpIva => rImpIva.Field<decimal>("ImporteIva")),
								  ImporteDiv = logrp.Sum(rImpDiv => rImpDiv.Field<decimal>("ImporteDiv")),
								  ImpDivIva = logrp.Sum(rImpDivIva => rImpDivIva.Field<decimal>("ImpDivIva"))
							  };

				foreach (var gq in gqtotal)
				{                
					DataRow dr = oReturn.NewRow();

					dr["cliente"] = gq.cliente;
					dr["clifinal"] = gq.clifinal;
					dr["divisa"] = gq.divisa;
					dr["empresa"] = gq.empresa;
					dr["numero"] = gq.numero;
					dr["letra"] = gq.letra;
					dr["fecha"] = gq.fecha;
					dr["Importe"] = gq.Importe;
					dr["ImporteIva"] = gq.ImporteIva;
					dr["ImporteDiv"] = gq.ImporteDiv;
					dr["ImpDivIva"] = gq.ImpDivIva;
					oReturn.Rows.Add(dr);
				}
			}
		    // The advance table and the working note table are released here. Only oReturn, which
		    // the caller receives, stays alive.
		    FUNCTIONS._DisposeDatatable(odtbEntregasCuentas);
			FUNCTIONS._DisposeDatatable(oDtbAlbPdtesFacturar);
			FUNCTIONS._DisposeDatatable(oDtbAlbPdtesFacturar);		
			return oReturn;
		}
	}
}
