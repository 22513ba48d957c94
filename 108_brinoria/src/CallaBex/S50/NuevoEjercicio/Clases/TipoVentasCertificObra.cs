/*
 * Finds sales budgets whose certifications and delivery notes cover only part of the budget
 * amount, and copies their certified units into the destination database. _ObtenerDatos loads
 * delivery notes, budgets and certifications from the origin database and matches them in memory.
 * It yields one selected detail for each budget that still has an uncovered amount. _TraspasarDato
 * takes one such detail and keeps it in _oDocDetalle for the private helpers, then validates it
 * and writes a c_certif header plus d_certif lines. When any line is written it also transfers the
 * budget itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.listados.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;


namespace CallaBex.S50.NuevoEjercicio.Clases

{
	public class TipoVentasCertificObra : TipoBaseVentas, IDatos
	{
		/// <summary>
		/// Holds the detail being transferred. _TraspasarDato sets it first, and
		/// ValidarCertificacion, TraspasarCertificacion and TraspasarPresupuesto all read it, so
		/// those helpers must not run before it is assigned.
		/// </summary>
		private IDocDetalle _oDocDetalle;


		/// <summary>
		/// Fills the base-class fields: the registry table name, the type key that is copied into
		/// each detail's _clave, and the tables this type handles.
		/// </summary>
		public TipoVentasCertificObra()
		{
			_TablaRegistro = "C_CERTIFIC";
			_clave = Config.eTipoDato.CertificObra;
			_lstTablas = new List<string> { "c_certific", "d_certific" };
		}

		#region Metodos IDatos


		/// <summary>
		/// Builds the candidate list by querying three origin sources once and then filtering the
		/// cached tables in memory for each budget, so the database is not queried again per row.
		/// </summary>
		public override void _ObtenerDatos(ref System.Data.DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
		{
			tdtDatos = new DataTable();
			DataTable ldtPresuv = new DataTable();
			DataTable ldtCertif = new DataTable();
			DataTable ldtTempAlb = new DataTable();

			List<IDocDetalle> _lstDocumentos = new List<IDocDetalle>();


			// tdtDatos must be filled first because its distinct rows drive the loop below.
			// ldtTempAlb holds delivery-note amounts already summed per budget and work.
			ObtenerDatosAlbaran(ref tdtDatos, ref ldtTempAlb);
			ObtenerDatosPresupuestos(ref ldtPresuv);
			ObtenerDatosCertificaciones(ref ldtCertif);

			if (tdtDatos != null)
			{
				DataView dvData = new DataView(tdtDatos);
				// Reduces the delivery notes to one row per empresa, serie, cliente, obra and
				// presup. Three notes of the same budget and work therefore give a single
				// iteration.
				DataTable dtDocs = dvData.ToTable(true, new string[] { "empresa", "serie", "cliente", "obra", "presup" });

				foreach (DataRow ldrDoc in dtDocs.Rows)
				{
					string lcEmpresa = Convert.ToString(ldrDoc["empresa"]);
					string lcSerie = Convert.ToString(ldrDoc["serie"]);
					string lcCliente = Convert.ToString(ldrDoc["cliente"]);
					string lcObra = Convert.ToString(ldrDoc["obra"]);
					string lcPresup = Convert.ToString(ldrDoc["presup"]);


					// The certification filter compares the certification's numero column (its
					// presuven) with the budget number. The delivery-note filter also requires the
					// same work.
					DataTable ldtAlbaran = ldtTempAlb.Select("empresa = " + DB.SQLString(lcEmpresa) + " and serie = " + DB.SQLString(lcSerie) + " and obra =" + DB.SQLString(lcObra) + " and presup =" + DB.SQLString(lcPresup)).__CopyToDataTable();
					DataTable ldtPresup = ldtPresuv.Select("empresa = " + DB.SQLString(lcEmpresa) + " and serie = " + DB.SQLString(lcSerie) + " and  documento =" + DB.SQLString(lcPresup)).__CopyToDataTable();
					DataTable ldtCertNue = ldtCertif.Select("empresa = " + DB.SQLString(lcEmpresa) + " and serie = " + DB.SQLString(lcSerie) + " and obra =" + DB.SQLString(lcObra) + " and numero =" + DB.SQLString(lcPresup)).__CopyToDataTable();

					// In transfer mode ldtPresuv holds only budgets that are not yet in the
					// destination, so this check also skips budgets that were already transferred.
					if (ldtPresup != null && ldtPresup.Rows.Count > 0)
					{
						decimal ldImpAlbaran = (ldtAlbaran != null && ldtAlbaran.Rows.Count > 0) ? Convert.ToDecimal(ldtAlbaran.Rows[0]["importe"]) : 0;
						decimal ldImpPresup = (ldtPresup != null && ldtPresup.Rows.Count > 0) ? Convert.ToDecimal(ldtPresup.Rows[0]["importe"]) : 0;
						decimal ldImpCertif = (ldtCertNue != null && ldtCertNue.Rows.Count > 0) ? Convert.ToDecimal(ldtCertNue.Rows[0]["importe"]) : 0;

						// Keeps a budget only when something was delivered or certified and it
						// still exceeds both together. Example: budget 1000, notes 300, certified
						// 200 gives 1000 > 500, so it is kept. Budget 500 with the same figures
						// gives 500 > 500, which is false, so it is skipped.
						if ((ldImpPresup > ldImpAlbaran + ldImpCertif) && (ldImpAlbaran > 0 || ldImpCertif > 0))
						{
							DocDetalle oDoc = new DocDetalle();
							oDoc._clave = _clave;
							// The key is empresa, serie and budget number joined with "|", for
							// example "01|A|P123".
							oDoc._clavedoc = lcEmpresa + "|" + lcSerie + "|" + lcPresup;
							oDoc._sel = true;
							oDoc._empresa = lcEmpresa;
							oDoc._serie = lcSerie;
							oDoc._documento = lcPresup;
							oDoc._obra = lcObra;

							_lstDocumentos.Add(oDoc);
						}
					}
				}
			}



			// The caller always gets a list, which is empty when tdtDatos is null or nothing
			// qualifies.
			tLstDetalle = _lstDocumentos;
		}






		/// <summary>
		/// Returns false only when an insert or the budget transfer fails. A detail that does not
		/// pass validation counts as done.
		/// </summary>
		public override bool _TraspasarDato(IDocDetalle toDetalle)
		{
			bool tlTrapAlbaranesProvisionales = false;

			_oDocDetalle = toDetalle;

			// Validation failure returns true, so the detail is skipped quietly rather than
			// reported as an error.
			if (!ValidarCertificacion())
			{
				return true;
			}

			if (!TraspasarCertificacion(ref tlTrapAlbaranesProvisionales))
			{
				return false;
			}

			// The budget is copied only when at least one certification line was inserted.
			if (tlTrapAlbaranesProvisionales)
			{
				if (!TraspasarPresupuesto())
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Builds a WHERE clause for a detail on the certification tables, matching empresa,
		/// presuven against the budget number, and letra against the serie. Any other table name
		/// gets an empty condition.
		/// </summary>
		private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
		{
			string lcCondicion = string.Empty;

			switch (tcTabla.ToLower().Trim())
			{
				case "c_certific":
				case "d_certific":
					lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) +
								   " AND presuven  = " + DB.SQLString(toDetalle._documento) +
								   " AND letra   = " + DB.SQLString(toDetalle._serie) + " ";

					break;
			}

			// When a debugger is attached, an unknown table shows a message, and the clause
			// becomes " 1 = 0 " so that it matches no rows.
			if (System.Diagnostics.Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
			{
				Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
				lcCondicion = " 1 = 0 ";
			}

			return lcCondicion;

		}
		#endregion Metodos IDatos

		#region ObtenerDatos

		/// <summary>
		/// Fills two tables from origin delivery notes dated inside the configured range, including
		/// both end dates. It always returns true.
		/// </summary>
		private bool ObtenerDatosAlbaran(ref DataTable tdtDatos, ref DataTable tdtAlbaran)
		{

			DateTime fechaini = Config._oDatos._FechaIniOrigen;

			DateTime fechafin = Config._oDatos._FechaFinOrigen;

			string lcCondiciónFechaOr = " AND c.fecha >= " + DB.SQLString(fechaini) + " AND c.fecha <= " + DB.SQLString(fechafin);


			// Gives one row per delivery note with certific not 0. The inner joins drop notes that
			// have no lines or whose work is missing from the common OBRA table. totaldoc is used
			// as the amount, with null read as 0.
			DB.SQLExec("SELECT c.empresa, c.letra as serie, c.numero as documento, max(c.fecha) as fecha , max(c.cliente) as cliente, " + Environment.NewLine +
				" " + DB.SQLNvl("max(c.totaldoc)", "0") + " as importe, max(c.CERTIFIC) as certific, max(c.PRESUP) as presup, " + Environment.NewLine +
				" max(c.factura) as factura, max(c.obra) as obra " + Environment.NewLine +
				" from " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBVEN") + " c " + Environment.NewLine +
				" inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_ALBVEN") + " d ON c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " + Environment.NewLine +
				" left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CLIENTES") + " cli ON c.cliente = cli.codigo " + Environment.NewLine +
				" inner join " + Config.BaseDatos(DB.DbComunes, "OBRA") + " o ON c.obra = o.codigo " + Environment.NewLine +
				" WHERE c.empresa != '' and c.numero != '' and c.cliente != '' and c.CERTIFIC != 0 " + lcCondiciónFechaOr +
				" group by c.empresa, c.numero,  c.letra", ref tdtDatos);

			// Sums the line amount (unidades × precio) per empresa, budget, serie and work,
			// counting only notes that have a budget number.
			DB.SQLExec("SELECT c.empresa, c.letra as serie, c.presup as presup, c.obra, " + DB.SQLNvl("sum(d.unidades * d.precio)", "0") + " as importe " + Environment.NewLine +
						" from " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBVEN") + " c " + Environment.NewLine +
						" inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_ALBVEN") + " d ON c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " + Environment.NewLine +
						" inner join " + Config.BaseDatos(DB.DbComunes, "OBRA") + " o ON c.obra = o.codigo " + Environment.NewLine +
						" WHERE c.empresa != '' and c.numero != '' and c.cliente != '' and c.CERTIFIC != 0 and c.presup != '' " + lcCondiciónFechaOr +
						" group by c.empresa, c.presup,  c.letra, c.obra", ref tdtAlbaran);



			return true;
		}

		/// <summary>
		/// Sums each origin budget's line amounts and keeps only budgets that have a company,
		/// number, client and work.
		/// </summary>
		private bool ObtenerDatosPresupuestos(ref DataTable tdtPresuv)
		{
			string lcSelectPresDestino = string.Empty;
			string lcLeftJoinPresDestino = string.Empty;
			string lcWherePresDestino = string.Empty;

			string lcSelectCertDestino = string.Empty;
			string lcLeftJoinCertDestino = string.Empty;
			string lcWhereCertDestino = string.Empty;

			// In transfer mode with a destination database, left joins the destination budgets and
			// certifications. The is-null conditions then keep only budgets found in neither.
			if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
			{
				lcSelectPresDestino = " , max(dest.numero) as _dest_numero_aper ";
				lcLeftJoinPresDestino = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_PRESUV") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero and c.letra = dest.letra ";
				lcWherePresDestino = " AND " + DB._DBIsnull("dest.numero") + " ";

				lcSelectCertDestino = " , max(cert.presuven) as _dest_presuven_aper ";
				lcLeftJoinCertDestino = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_CERTIF") + " cert ON c.empresa = cert.empresa and c.numero = cert.presuven and c.letra = cert.letra ";
				lcWhereCertDestino = " AND " + DB._DBIsnull("cert.presuven") + " ";
			}


			DB.SQLExec("SELECT c.empresa, c.letra as serie, c.numero as documento, max(c.cliente) as cliente, max(c.obra) as obra, sum(" + DB.SQLNvl("d.importe", "0") + " ) as importe " + lcSelectPresDestino + lcSelectCertDestino + Environment.NewLine +
						"from " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_PRESUV") + " c inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_PRESUV") + " d ON c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " + Environment.NewLine +
						"inner join " + Config.BaseDatos(DB.DbComunes, "OBRA") + " o ON c.obra = o.codigo " + Environment.NewLine +
						lcLeftJoinPresDestino + lcLeftJoinCertDestino +
						"WHERE c.empresa != '' and c.numero != '' and c.cliente != '' and c.obra != '' " + lcWherePresDestino + lcWhereCertDestino +
						"group by c.empresa, c.numero,  c.letra", ref tdtPresuv);

			return true;
		}

		/// <summary>
		/// Values the certified units at the budget line price, pairing each certification line
		/// with the budget line of the same article where IDE equals ASI. No date filter applies
		/// here.
		/// </summary>
		private bool ObtenerDatosCertificaciones(ref DataTable tdtCertif)
		{
			DB.SQLExec("SELECT c_certif.empresa, c_certif.letra as serie, c_certif.presuven as numero, c_certif.obra, " + DB.SQLNvl("sum(d_certif.UNIDADES * presuv.PRECIO)", "0") + " as importe  " + Environment.NewLine +
						"from " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_CERTIF") + " c_certif " + Environment.NewLine +
						"inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_CERTIF") + " d_certif ON c_certif.empresa = d_certif.empresa and c_certif.presuven = d_certif.presuven and c_certif.letra = d_certif.letra " + Environment.NewLine +
						"inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_PRESUV") + " presuv " + Environment.NewLine +
						"   on d_certif.empresa = presuv.EMPRESA and d_certif.letra = presuv.LETRA and d_certif.PRESUVEN = presuv.NUMERO and d_certif.ARTICULO = presuv.ARTICULO and d_certif.IDE = presuv.ASI " + Environment.NewLine +
						"group by c_certif.empresa, c_certif.letra, c_certif.presuven, c_certif.obra", ref tdtCertif);


			return true;
		}

		#endregion ObtenerDatos

		#region TraspasarPresupuesto
		/// <summary>
		/// Returns true only when the budget exists in origin and the destination has no
		/// certification for it. A budget flagged traspejer must also be selected in the loaded
		/// budget list.
		/// </summary>
		private bool ValidarCertificacion()
		{
			string lcCondicion = string.Empty;
			string lcSql = string.Empty;
			DataTable ldtCertif = new DataTable();
			bool tlTraspejer = false;




			if (!PresupuestoExiste(Config._oDatos._BdOrigen, ref tlTraspejer))
			{
				return false;
			}


			bool tlPresupuestoLista = PresupuestoLista();
			// When traspejer is set and the budget is not selected for transfer, the certification
			// is not transferred either.
			if (tlTraspejer && !tlPresupuestoLista)
			{
				return false;
			}



			lcCondicion = " empresa = " + DB.SQLString(_oDocDetalle._empresa) +
								   " AND presuven = " + DB.SQLString(_oDocDetalle._documento) +
								   " AND letra    = " + DB.SQLString(_oDocDetalle._serie) + " ";

			// An existing destination header for the same budget means it was already transferred,
			// so the method returns false.
			lcSql = "select * from " + Config.BaseDatos(Config._oDatos._BdDestino, "c_certif") + " WHERE " + lcCondicion;
			ldtCertif = new DataTable();
			DB.SQLExec(lcSql, ref ldtCertif);
			if (ldtCertif != null && ldtCertif.Rows.Count > 0)
			{
				ldtCertif._DisposeDatatable();
				return false;
			}
			ldtCertif._DisposeDatatable();
			return true;
		}

		/// <summary>
		/// Looks in the loaded PresupuestoVenta details for a selected entry with the same empresa,
		/// documento and serie. It returns false when that type has no list.
		/// </summary>
		private bool PresupuestoLista()
		{
			Config.eTipoDato ltPresuv = Config.eTipoDato.PresupuestoVenta;
			List<IDocDetalle> ltDetalle = new List<IDocDetalle>();


			bool tlPresSel = false;

			if (Config._dicDocumentos.TryGetValue(ltPresuv, out ltDetalle))
			{
				ltDetalle = Config._dicDocumentos[ltPresuv];// Comprobamos que el presupuesto ya esta cargado
				tlPresSel = ltDetalle.AsEnumerable().Where(x => x._empresa == _oDocDetalle._empresa && x._documento == _oDocDetalle._documento && x._serie == _oDocDetalle._serie && x._sel).ToList().Count() > 0;
			}

			return tlPresSel;


		}

		/// <summary>
		/// Checks tcBd for the budget header. When found, traspejer is read from the first row;
		/// otherwise the ref flag is left as passed.
		/// </summary>
		private bool PresupuestoExiste(string tcBd, ref bool tlTraspejer)
		{
			string lcCondicion = string.Empty;
			string lcSql = string.Empty;

			lcCondicion = " empresa = " + DB.SQLString(_oDocDetalle._empresa) +
				   " AND numero = " + DB.SQLString(_oDocDetalle._documento) +
					   " AND letra    = " + DB.SQLString(_oDocDetalle._serie) + " ";

			lcSql = @"select numero, traspejer from " + Config.BaseDatos(tcBd, "c_presuv") + @"
                     WHERE " + lcCondicion;

			DataTable ldtPresup = new DataTable();
			DB.SQLExec(lcSql, ref ldtPresup);
			bool _ret = ldtPresup != null && ldtPresup.Rows.Count > 0;

			if (_ret)
			{
				tlTraspejer = Convert.ToBoolean(ldtPresup.Rows[0]["traspejer"]);
			}

			ldtPresup._DisposeDatatable();

			return _ret;

		}

		/// <summary>
		/// Does nothing when the destination already holds the budget. Otherwise it transfers the
		/// budget through the budget type using the same detail.
		/// </summary>
		private bool TraspasarPresupuesto()
		{
			string lcCondicionPr = string.Empty;
			string lcIdePresup = string.Empty;
			bool tlTraspejer = false;

			if (PresupuestoExiste(Config._oDatos._BdDestino, ref tlTraspejer))
			{
				return true;
			}

			bool tlTrapPresupuesto = new TipoVentasPresupuesto()._TraspasarDato(_oDocDetalle);

			lcCondicionPr = " empresa = " + DB.SQLString(_oDocDetalle._empresa) +
			   " AND numero = " + DB.SQLString(_oDocDetalle._documento) +
				   " AND letra    = " + DB.SQLString(_oDocDetalle._serie) + " ";


			// Runs whether or not the transfer succeeded, clearing traspasado and traspejer on the
			// destination budget. Only the transfer result is returned.
			Functions._SQLExec("UPDATE " + Config.BaseDatos(Config._oDatos._BdDestino, "c_presuv") + " SET traspasado = " + DB.SQLFalse() + ", traspejer = " + DB.SQLFalse() + " WHERE " + lcCondicionPr);

			return tlTrapPresupuesto;

		}

		/// <summary>
		/// tlTraspasar ends true only if at least one d_certif line was inserted. An insert failure
		/// returns false at once.
		/// </summary>
		private bool TraspasarCertificacion(ref bool tlTraspasar)
		{
			string lcCondicionPr = string.Empty;
			string lcIdePresup = string.Empty;
			DataTable ldtTemp = new DataTable();
			int lnCertific = 0;

			tlTraspasar = false;


			ObtenerUnidadesCertificadas(ref ldtTemp, ref lnCertific);

			// When there are no unit rows, the method reports success with tlTraspasar false, so
			// no budget is transferred.
			if (ldtTemp == null || ldtTemp.Rows.Count == 0)
			{
				return true;
			}
			bool lPrimer = true;

			foreach (DataRow ldrCert in ldtTemp.Rows)
			{
				string lcAsi = Convert.ToString(ldrCert["asi"]);
				string lcArticulo = Convert.ToString(ldrCert["articulo"]);
				string lcTipoIva = Convert.ToString(ldrCert["tipo_iva"]);
				decimal ldUnidades = Convert.ToDecimal(ldrCert["unidades"]);
				decimal ldPrecio = Convert.ToDecimal(ldrCert["precio"]);
				decimal ldDto1 = Convert.ToDecimal(ldrCert["dto1"]);
				decimal ldDto2 = Convert.ToDecimal(ldrCert["dto2"]);


				// Rows with zero or negative units are skipped. If all rows are skipped, no header
				// is written either.
				if (ldUnidades > 0)
				{
					// The header goes in once, just before the first line with units, and carries
					// the certific number found in origin.
					if (lPrimer)
					{
						//INSERTAMOS C_CERTIF
						if (!DB.SQLExec("INSERT INTO " + Config.BaseDatos(Config._oDatos._BdDestino, "c_certif") + " ([CERTIFIC], EMPRESA, LETRA, OBRA, PRESUVEN) VALUES " +
							"(" + DB.SQLString(lnCertific) +
							", " + DB.SQLString(_oDocDetalle._empresa) +
							", " + DB.SQLString(_oDocDetalle._serie) +
							", " + DB.SQLString(_oDocDetalle._obra) +
							", " + DB.SQLString(_oDocDetalle._documento) + " )"))
						{
							return false;
						}

						lPrimer = false;
					}


					//INSERTAMOS D_CERTIF

					if (!DB.SQLExec("INSERT INTO " + Config.BaseDatos(Config._oDatos._BdDestino, "d_certif") + " (ARTICULO, EMPRESA, IDE, LETRA, PRESUVEN, TIPO_IVA, UNIDADES, PRECIO, DTO1, DTO2) VALUES " +
						"(" + DB.SQLString(lcArticulo) +
						", " + DB.SQLString(_oDocDetalle._empresa) +
						", " + DB.SQLString(lcAsi) +
						", " + DB.SQLString(_oDocDetalle._serie) +
						", " + DB.SQLString(_oDocDetalle._documento) +
						", " + DB.SQLString(lcTipoIva) +
						", " + DB.SQLString(ldUnidades) +
						", " + DB.SQLString(ldPrecio) +
						", " + DB.SQLString(ldDto1) +
						", " + DB.SQLString(ldDto2) + " )"))
					{
						return false;
					}

					tlTraspasar = true;
				}
			}



			return true;
		}
		/// <summary>
		/// Returns the highest certific number for this budget through tnCertific. ldTemp returns
		/// the combined unit lines and never the number query.
		/// </summary>
		private void ObtenerUnidadesCertificadas(ref DataTable ldTemp, ref int tnCertific)
		{
			tnCertific = 0;
			DateTime fechaini = Config._oDatos._FechaIniOrigen;

			DateTime fechafin = Config._oDatos._FechaFinOrigen;

			string lcCondicionCertif = " c.empresa = " + DB.SQLString(_oDocDetalle._empresa) +
						   " AND  c.presuven = " + DB.SQLString(_oDocDetalle._documento) +
						   " AND  c.letra    = " + DB.SQLString(_oDocDetalle._serie) + " ";

			string lcCondicionAlbar = " c.empresa = " + DB.SQLString(_oDocDetalle._empresa) +
							   " AND  c.presup = " + DB.SQLString(_oDocDetalle._documento) +
							   " AND  c.letra    = " + DB.SQLString(_oDocDetalle._serie) +
							   " AND  c.fecha >= " + DB.SQLString(fechaini) + " AND c.fecha <= " + DB.SQLString(fechafin);


			// Takes the larger of the maximum certific in origin certifications and the maximum in
			// dated delivery notes for this budget. When neither has one, the result is 0.
			string lcSqlCertif = "Select " + DB.SQLNvl("max(A.certific)", "0") + " as certific from ( " + Environment.NewLine +
			"SELECT max(c.certific) as certific " + Environment.NewLine +
			"FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_certif") + " C " + Environment.NewLine +
			"WHERE " + lcCondicionCertif + " " + Environment.NewLine +
			"UNION ALL " + Environment.NewLine +
			"select max(c.certific) as certific " + Environment.NewLine +
			"FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_albven") + " C " + Environment.NewLine +
			"WHERE " + lcCondicionAlbar + " " + Environment.NewLine +
			") as A";

			ldTemp = new DataTable();
			DB.SQLExec(lcSqlCertif, ref ldTemp);

			if (ldTemp != null && ldTemp.Rows.Count > 0)
			{
				tnCertific = Convert.ToInt32(ldTemp.Rows[0]["certific"]);
			}

			// Combines certification lines grouped by ide with dated delivery-note lines grouped
			// by the first 10 characters of asi. A note line with no article uses its definicion
			// instead. The outer grouping adds up units that share asi, article, price and
			// discounts, for example 3 certified plus 2 delivered gives 5.
			string lcSql = "Select A.asi, A.articulo, max(A.tipo_iva) as tipo_iva, A.precio, A.dto1, A.dto2, " + DB.SQLNvl("sum(A.unidades)", "0") + " as unidades from ( " + Environment.NewLine +
			"SELECT d.ide as asi, d.articulo, d.precio, d.dto1, d.dto2, max(d.tipo_iva) as tipo_iva,  sum(" + DB.SQLNvl("d.unidades", "0") + ") as unidades " + Environment.NewLine +
			" FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_certif") + " C " + Environment.NewLine +
			" INNER JOIN " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_certif") + " D        ON C.EMPRESA = D.EMPRESA And C.PRESUVEN = D.PRESUVEN And C.LETRA = D.LETRA " + Environment.NewLine +
			"WHERE " + lcCondicionCertif + " " + Environment.NewLine +
			"GROUP BY d.ide, d.articulo, d.precio, d.dto1, d.dto2 " + Environment.NewLine +
			"UNION ALL " + Environment.NewLine +
			"SELECT left(d.asi,10) as asi , (case when d.articulo <> '' then d.articulo else d.definicion end) as articulo, d.precio, d.dto1, d.dto2 , max(d.tipo_iva) as tipo_iva,  sum(" + DB.SQLNvl("d.unidades", "0") + ") as unidades " + Environment.NewLine +
			" FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_albven") + " C " + Environment.NewLine +
			" INNER JOIN " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_albven") + " D      ON C.EMPRESA = D.EMPRESA And C.NUMERO = D.NUMERO And C.LETRA = D.LETRA " + Environment.NewLine +
			"WHERE " + lcCondicionAlbar + " " + Environment.NewLine +
			"GROUP BY left(d.asi,10), case when d.articulo <> '' then d.articulo else d.definicion end, d.precio, d.dto1, d.dto2 " + Environment.NewLine +
			") as A" + Environment.NewLine +
			" GROUP BY A.asi, A.articulo, A.precio, A.dto1, A.dto2";
			// The table is recreated so that the certific query's result is dropped before the
			// lines query fills it.
			ldTemp = new DataTable();
			DB.SQLExec(lcSql, ref ldTemp);
		}

		#endregion TraspasarPresupuesto

	}
}
