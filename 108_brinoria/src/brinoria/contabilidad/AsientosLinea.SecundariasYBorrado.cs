/*
 * Supports an accounting entry line: it totals analytic amounts, classifies an account as VAT or
 * surcharge, keeps linked VAT, withholding and secondary data in step after edits, checks analytic
 * plans, and reverses linked records before a line is deleted. Account classification runs one or
 * two queries on the tipo_iva table and caches the result per account in the parent entry.
 * Deletion is meant to run ValidacionesBeforeDelete first and then BorrarDocumentosRelacionados,
 * which undoes forecasts, reconciliations, EOS data and RECC data. Most of these steps act only
 * when the parent entry's _Tipo is "0".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.cliente;

using brinoria.db;
using brinoria.docscompra;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;


namespace brinoria.contabilidad
{
	public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
	{
		#region Métodos

		/// <summary>
		/// Adds into tdDicTotal[plan] under keys 1 and 2, creating both keys at zero on the first
		/// call for a plan, so repeated calls keep adding. For each distinct _CuentaNA1 it adds the
		/// level-1 amount from the first line of that group only, but sums level-2 amounts over all
		/// lines of the group. Example: (A,100,60), (A,100,40), (B,50,50) gives [1]=150 and
		/// [2]=150. A plan with no analytic levels leaves the dictionary unchanged.
		/// </summary>
		private void TotalizarPlanContable(string tcPlanContable, ref Dictionary<string, Dictionary<int, decimal>> tdDicTotal)
		{
			if (!_ExisteNivelAnaliticoAsiento(tcPlanContable))
				return;

			var loGrupoNivel1 = _DatosNivelesAnaliticos[tcPlanContable].GroupBy(lin => lin._CuentaNA1).ToList();
			if (!tdDicTotal.ContainsKey(tcPlanContable))
			{
				tdDicTotal.Add(tcPlanContable, new Dictionary<int, decimal>());
				tdDicTotal[tcPlanContable].Add(1, 0);
				tdDicTotal[tcPlanContable].Add(2, 0);
			}
			foreach (var loNivel1 in loGrupoNivel1)
			{
				// Filters the plan's lines again instead of using the group; First gives the same
				// line as the group's first element.
				var loNI1 = _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loNivel1.Key).First();
				tdDicTotal[tcPlanContable][1] += loNI1._ImporteNA1;
				var ldImporteNA2 = _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loNivel1.Key).Sum(lin => lin._ImporteNA2);
				tdDicTotal[tcPlanContable][2] += ldImporteNA2;
			}
		}
		/// <summary>
		/// Same totalling as TotalizarPlanContable, but it uses the currency amounts _ImporteDivNA1
		/// and _ImporteDivNA2.
		/// </summary>
		private void TotalizarPlanContableDivisa(string tcPlanContable, ref Dictionary<string, Dictionary<int, decimal>> tdDicTotal)
		{
			if (!_ExisteNivelAnaliticoAsiento(tcPlanContable))
				return;
			var loGrupoNivel1 = _DatosNivelesAnaliticos[tcPlanContable].GroupBy(lin => lin._CuentaNA1).ToList();
			if (!tdDicTotal.ContainsKey(tcPlanContable))
			{
				tdDicTotal.Add(tcPlanContable, new Dictionary<int, decimal>());
				tdDicTotal[tcPlanContable].Add(1, 0);
				tdDicTotal[tcPlanContable].Add(2, 0);
			}
			foreach (var loNivel1 in loGrupoNivel1)
			{

				var loNI1 = _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loNivel1.Key).First();
				tdDicTotal[tcPlanContable][1] += loNI1._ImporteDivNA1;
				var ldImporteNA2 = _DatosNivelesAnaliticos[tcPlanContable].Where(lin => lin._CuentaNA1 == loNivel1.Key).Sum(lin => lin._ImporteDivNA2);
				tdDicTotal[tcPlanContable][2] += ldImporteNA2;
			}

		}


		/// <summary>
		/// Returns the cached type from _oAsiento._loTipoCuenta when present. The cache is keyed by
		/// account alone, so later calls for the same account get the first stored result whatever
		/// toTipoIva or exclusion flag they pass. With no parent entry it returns Defecto and
		/// queries nothing.
		/// </summary>
		private eTipoCuenta ExisteCuentaTipoIva(eTipoCuenta toTipoIva, string tcCuenta, bool tlExcluirIvaNoSujeto = true)
		{
			eTipoCuenta loEstado = eTipoCuenta.Defecto;
			if (_oAsiento != null)
			{
				if (_oAsiento._loTipoCuenta.ContainsKey(tcCuenta))
				{
					loEstado = _oAsiento._loTipoCuenta[tcCuenta];
				}
				else
				{
					string sqlExec = DB.SQLDatabase(DataBase(), "tipo_iva");
					string lcComando = "Select codigo, nombre from " + sqlExec + " where ";

					var ldtDatos = new DataTable();
					if (toTipoIva == eTipoCuenta.IVARepercutido)
					{
						// For output VAT, the account matches either the VAT column or the
						// pending-accrual column.
						lcComando = lcComando + " (cta_iv_rep = " + DB.SQLString(tcCuenta) + " or pendevrep= " + DB.SQLString(tcCuenta) + ") ";
					}
					else
					{
						// Incluir las cuentas generales PENDEDSOP (Pago / Devengo IVA) y PRTIVSNDPD (Pago anticipado cuenta No Deducible)
						lcComando += " (cta_iv_sop = " + DB.SQLString(tcCuenta) +
							" or pendedsop= "          + DB.SQLString(tcCuenta) +
							" or prtivsopnd= "          + DB.SQLString(tcCuenta) +
							" or prtivsndpd= "         + DB.SQLString(tcCuenta) + ") ";
					}
					//Excluir IVA No sujeto (y tiene preferencia la exclusion, en caso de que esté marcado el check y excluirIvaNoSujeto =falso --> primero comprobará el IVA y si no existe comprobará el recargo)
					if (tlExcluirIvaNoSujeto)
					{
						// Appended after the parenthesised OR group, so the exento filter applies
						// to all of the account columns.
						lcComando += " AND exento = " + DB.SQLFalse();
					}

					// The account is also treated as VAT when it equals one of the global accounts
					// wc_pendevrep, wc_pendedsop or wc_prtivsndpd, even if the query found no row.
					if ((((DB.SQLExec(lcComando, ref ldtDatos) && ldtDatos.Rows.Count > 0) ||
						(toTipoIva == eTipoCuenta.IVARepercutido && tcCuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_pendevrep"))))
						||
						(toTipoIva == eTipoCuenta.IVASoportado && tcCuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_pendedsop")))) ||
						(toTipoIva == eTipoCuenta.IVASoportado && tcCuenta == Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"))))
					{
						loEstado = toTipoIva;
					}
					// If the account is not a VAT account, it falls back to the surcharge columns
					// of the same table.
					if (loEstado == eTipoCuenta.Defecto)
					{
						loEstado = ExisteRecargoTipoIva(toTipoIva, tcCuenta, tlExcluirIvaNoSujeto);
					}
					// Defecto is cached too, so an account that is neither VAT nor surcharge is
					// not queried again for this entry.
					_oAsiento._loTipoCuenta.Add(tcCuenta, loEstado);
					FUNCTIONS._DisposeDatatable(ref ldtDatos);
				}

			}
			return loEstado;
		}
		/// <summary>
		/// Maps both output VAT and output surcharge to the output surcharge columns; any other
		/// type uses the input columns. A matching row gives RecargoRepercutido or
		/// RecargoSoportado.
		/// </summary>
		private eTipoCuenta ExisteRecargoTipoIva(eTipoCuenta toTipoIva, string tcCuenta, bool tlExcluirIvaNoSujeto = true)
		{
			eTipoCuenta loEstado = eTipoCuenta.Defecto;
			string sqlExec = DB.SQLDatabase(DataBase(), "tipo_iva");
			string lcComando = "Select codigo, nombre from " + sqlExec + " where ";
			var ldtDatos = new DataTable();
			if (toTipoIva == eTipoCuenta.IVARepercutido || toTipoIva == eTipoCuenta.RecargoRepercutido)
			{
				lcComando += " (cta_re_rep = " + DB.SQLString(tcCuenta) + " OR recrepcdev= " + DB.SQLString(tcCuenta) + ") ";
			}
			else
			{
				lcComando += " (cta_re_sop = " + DB.SQLString(tcCuenta) + " OR recsopcdev= " + DB.SQLString(tcCuenta) + ") ";
			}
			//Excluir IVA No sujeto
			if (tlExcluirIvaNoSujeto)
			{
				lcComando += " AND exento = " + DB.SQLFalse();
			}
			if (DB.SQLExec(lcComando, ref ldtDatos) && ldtDatos.Rows.Count > 0)
			{
				switch (toTipoIva)
				{
					case eTipoCuenta.IVARepercutido:
					case eTipoCuenta.RecargoRepercutido:
						loEstado = eTipoCuenta.RecargoRepercutido;
						break;
					default:
						loEstado = eTipoCuenta.RecargoSoportado;
						break;
				}
			}else
            {
				// If no row matches, a web-export line with a tax rule can still match by finding
				// a TaxClass whose account equals tcCuenta and whose type is the surcharge type
				// chosen here.
				eTipoCuenta eTipoTemporal = toTipoIva == eTipoCuenta.IVARepercutido || toTipoIva == eTipoCuenta.RecargoRepercutido ?
																			eTipoCuenta.RecargoRepercutido : eTipoCuenta.RecargoSoportado;
				if(this is AsientosLineaExportacionWeb)
                {
					if(((AsientosLineaExportacionWeb)this)._oTaxRulePrestashop!=null)
                    {
						List<TaxClass> lstTax = ((AsientosLineaExportacionWeb)this)._oTaxRulePrestashop._ListaImpuestos;
					
						if(lstTax.Exists(t => t._Cuenta == tcCuenta && t._Cuenta.Equals(tcCuenta) && t._Tipo == eTipoTemporal))
                        {
							
							loEstado = eTipoTemporal;
						}
					}
				}
            }
			FUNCTIONS._DisposeDatatable(ref ldtDatos);
			return loEstado;
		}
		
		/// <summary>
		/// In business entry mode, at most one of the three cases runs, because they are chained
		/// with else-if. Cases 1 and 2 delete the linked data when the flag was turned off and the
		/// stored amount no longer equals the absolute value of _Debe - _Haber. Both plans then
		/// follow one rule: (modif=false) redistributes only, (true,false) deletes only, and
		/// (true,true) deletes and then redistributes.
		/// </summary>
		private void ActualizarCambiosDocumentosRelacionados(bool tlModifSecundaria, bool tlRecalcularSecundarias)
		{
			if (_lEsTipoEntradaAsientosNegocio)
			{
				// Caso 1: El usuario cambia manualmente si es Iva o No, nosotros borramos la relación que existía.
				if (!_EsIva && _oDatosIVA != null && _oDatosIVA._eTipoIVA != eTipoCuenta.Defecto && Math.Abs(_oDatosIVA._IVA) != Math.Abs(_Debe - _Haber))
				{
					_DatosIva._Delete(false, false);
				}
				// Caso 2: El usuario cambia manualmente si es Retención o no, nosotros borramos la información que existía.
				else if (!_EsRetencion && _oDatosRetencion != null && _oDatosRetencion._eTipoRet != eTipoCuenta.Defecto && Math.Abs(_oDatosRetencion._Retencion) != Math.Abs(_Debe - _Haber))
				{
					_DatosRetencion._Delete(false);
				}
				// Caso 3: El usuario cambia manualmente el importe del documento, nosotros tenemos que modificar la información de la relación con el documento
				else if (_Multidivisa)
				{
					// The comparison uses absolute values, so the side does not matter. IVADiv -21
					// against HaberDiv 21 and DebeDiv 0 counts as equal and triggers no
					// recalculation.
					if (_EsIva && Math.Abs(_oDatosIVA._IVADiv) != Math.Abs(_DebeDiv - _HaberDiv))
					{
						((AsientosDatosIva)_oDatosIVA)._RecalcularImportesDivisa();
					}
					else if (_EsRetencion && Math.Abs(_oDatosRetencion._RetencionDiv) != Math.Abs(_DebeDiv - _HaberDiv))
					{
						((AsientosDatosRetencion)_oDatosRetencion)._RecalcularImportesDivisa();
					}
				}
			}


			if (!string.IsNullOrWhiteSpace(_PlanContable1))
			{
				if (tlModifSecundaria)
				{
					ActualizarSecundarias(_PlanContable1);
				}
				if (!tlModifSecundaria || tlRecalcularSecundarias)
				{
					_RepartirImporteSecundarias(_PlanContable1);
				}
			}
			if (!string.IsNullOrWhiteSpace(_PlanContable2))
			{
				if (tlModifSecundaria)
				{
					ActualizarSecundarias(_PlanContable2);
				}
				if (!tlModifSecundaria || tlRecalcularSecundarias)
				{
					_RepartirImporteSecundarias(_PlanContable2);
				}
			}
		}

		private void ActualizarSecundarias(string tcPlanContable)
		{
			// Caso 4: El usuario cambio manualmente el no de cuenta, de plan contable, nosotros borramos secundarias existentes del registro, ya que no se sabe a qué pertenecen
			if (_ExisteNivelAnaliticoAsiento(tcPlanContable) && _DatosNivelesAnaliticos[tcPlanContable].Count > 0)
			{
				// Loops over a ToList copy, so the loop does not enumerate the collection that the
				// deletions act on.
				_DatosNivelesAnaliticos[tcPlanContable].ToList().ForEach(lin => { lin._Delete(); });
			}
		}

		private void CalcularSecundariasCotizacion()
		{
			// Only lines flagged as secondary are recalculated for a change of exchange rate.
			if (!_Secundaria)
			{
				return;
			}
			if (!string.IsNullOrWhiteSpace(_PlanContable1))
			{
				RecalcularSecundarias(_PlanContable1);
			}
			if (!string.IsNullOrWhiteSpace(_PlanContable2))
			{
				RecalcularSecundarias(_PlanContable2);
			}
		}
		private void RecalcularSecundarias(string tcPlanContable)
		{
			// Work is done only when wl_secundar is off, or when neither wl_repasi nor wl_distsec
			// is on.
			bool llRepasi = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi"));
			bool llDistSec = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec"));
			bool llAnalitica = llRepasi || llDistSec;
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) || !llAnalitica)
			{
				if (_ExisteNivelAnaliticoAsiento(tcPlanContable))
				{
					// Removes lines with no level-1 account, and also lines that have a level-1
					// account but no level-2 account unless they are the first secondary. The
					// remaining lines then get their amounts recalculated at the current rate.
					_DatosNivelesAnaliticos[tcPlanContable].Where(lin => string.IsNullOrWhiteSpace(lin._CuentaNA1) || (!string.IsNullOrWhiteSpace(lin._CuentaNA1) && string.IsNullOrWhiteSpace(lin._CuentaNA2) && !lin._PrimeraSecundaria)).ToList().ForEach(lin => { lin._Delete(true); });
					_DatosNivelesAnaliticos[tcPlanContable].ToList().ForEach(lin => { ((AsientosDatosSecundarias)lin)._RecalcularImportesCotizacion(); });
				}
				
			}
		}


		/// <summary>
		/// A blank plan or plan number passes. Slot "1" is checked against _PlanContable2 and any
		/// other number against _PlanContable1, so one analytic plan cannot sit in both slots.
		/// Example: slot "1", plan "P01", _PlanContable2 "P01" gives the message about plan
		/// contable 2 and returns false.
		/// </summary>
		private bool ValidarPlanContable(string tcPlan, string tcNumeroPlan)
		{
			if (!string.IsNullOrWhiteSpace(tcPlan) && !string.IsNullOrWhiteSpace(tcNumeroPlan))
			{
				bool llPlancorrecto;
				string lcNumPlan = "";
				if (tcNumeroPlan == "1")
				{
					llPlancorrecto = tcPlan == _PlanContable2;
					lcNumPlan = "2";
				}
				else
				{
					llPlancorrecto = tcPlan == _PlanContable1;
					lcNumPlan = "1";
				}
				if (llPlancorrecto)
				{
					_MessageBox("El plan analítico " + tcPlan.Trim() + " está asignado al plan contable " + lcNumPlan.Trim() + ". ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
				if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("PLANS", "CODIGO", tcPlan, "NOMBRE", "GESTION"))))
				{
					_MessageBox("El plan analítico " + tcPlan.Trim() + " introducido no existe. ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					return false;
				}
				// When wl_todacuen is false, the plan must also be declared for this account in
				// OTRAS.
				if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen")) == false)
				{
					if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("OTRAS", new string[] { "CODIGO", "PLANCONT" }, new string[] { _Cuenta, tcPlan }, "CODIGO", "GESTION"))))
					{
						_MessageBox("El plan analítico " + tcNumeroPlan.Trim() + " introducido no figura en la lista de planes analíticos declarados en la cuenta " + _Cuenta + ". ", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
						return false;
					}
				}
			}
			return true;
		}



		/// <summary>
		/// Returns false unless the entry is type "0", the line has no invoice, and both the line
		/// account and wc_banco have at least two characters. If the first two characters match the
		/// bank's, it returns true; otherwise it returns true only for the lowest-numbered line.
		/// Example: bank "572…", account "4300001" is true only on the first line.
		/// </summary>
		private bool EsCobroPago()
		{
			bool llCobroPago = true;
			string lcBanco = EW_GLOBAL._GetVariable("wc_banco").ToString();
			if (_oAsiento._Tipo != "0" || !string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Cuenta) || (string.IsNullOrWhiteSpace(lcBanco) || lcBanco.Length < 2 || _Cuenta.Length < 2))//Si el campo _Cuenta vale null salta alguna excepción en el substring (StringB.substring..) puesto que el tamaño es 0 y en el if le obliga a coger 2 carácteres
				return false;
			if (lcBanco.Substring(0, 2) != _Cuenta.Substring(0, 2))
			{
				//El banco es la primera línea del asiento
				int lniLinmin = _oAsiento._Lineas.Min(lin => lin._Linea);
				return (_Linea == lniLinmin);
			}
			return llCobroPago;
		}
		/// <summary>
		/// Comprueba si es la línea de cobro/pago del asiento
		/// PROHIBIDO CALCULAR COBRO/PAGO cuando el asiento es desde un TPV/TPVDIVISA
		/// </summary>
		/// <param name="tcAsi"></param>
		/// <returns></returns>
		private bool EsCobroPago(ref string tcAsi)
		{
			// Unlike the parameterless overload, this checks the lowest-numbered line of the entry
			// rather than this line. When that line's prefix matches the bank, its _Asi is written
			// to tcAsi; otherwise tcAsi is left as passed.
			string lcBanco = EW_GLOBAL._GetVariable("wc_banco").ToString(); // Error comparar con null
			if (_oAsiento._Tipo != "0" || !string.IsNullOrWhiteSpace(_Factura) || string.IsNullOrWhiteSpace(_Cuenta) || (string.IsNullOrWhiteSpace(lcBanco) || lcBanco.Length < 2 || _Cuenta.Length < 2))//Si el campo _Cuenta vale null salta alguna excepción en el substring (StringB.substring..) puesto que el tamaño es 0 y en el if le obliga a coger 2 carácteres
				return false;
			IAsientosLinea oLinea = _oAsiento._Lineas.OrderBy(lin => lin._Linea).FirstOrDefault();
			bool llCobroPago = (oLinea != null && lcBanco.Substring(0, 2) == oLinea._Cuenta.Substring(0, 2));
			if (llCobroPago)
			{
				tcAsi = oLinea._Asi;
			}
			oLinea = null;
			return llCobroPago;
		}

		/// <summary>
		/// Intenta buscar la previsión de cobro/pago asociada a este movimiento (puede ser cuenta 570,572... que marca como realizado el movimiento)
		/// y revertirlo
		/// </summary>
		/// <returns></returns>
		private bool BorrarRelacionCobrosPagos()
		{
			// Always returns true. Customer forecasts in PREVI_CL linked to this entry are
			// reversed first, and supplier forecasts in PREVIS are searched only when no customer
			// forecast is found.
			string lcBanco = EW_GLOBAL._GetVariable("wc_banco").ToString(); // Error comparar con null
			if (!EsCobroPago())
			{
				return true;
			}
			if (!string.IsNullOrWhiteSpace(_Asi))
			{
				// The TPV forecast is removed through the parent entry before the forecast tables
				// are searched.
				_oAsiento._BorrarPrevisionCobroPagoTPV(_Asi);
			}
			

			DataTable tdtDatos = new DataTable();
			DB.SQLExec(" Select empresa, factura, periodo, orden, impagado, pendiente From " +
						DB.SQLDatabase("COMUNES", "PREVI_CL") + " WHERE EMPRESA = " + DB.SQLString(_Empresa) + "  AND ASI = " + DB.SQLString(_Asi), ref tdtDatos);
			if (tdtDatos.Rows.Count > 0)
			{
				foreach (DataRow loFila in tdtDatos.Rows)
				{
					var oPrevisionCobro = new PrevisionCobro(loFila);
					oPrevisionCobro._Desasentar();
				}
			}
			else
			{
				DB.SQLExec(" Select empresa, proveedor, factura, numereb, pendiente, periodo From " +
							DB.SQLDatabase("COMUNES", "PREVIS") + " WHERE EMPRESA = " + DB.SQLString(_Empresa) + "  AND ASI = " + DB.SQLString(_Asi), ref tdtDatos);
				if (tdtDatos.Rows.Count > 0)
				{
					foreach (DataRow loFila in tdtDatos.Rows)
					{
						var oPrevisionPago = new PrevisionPago(loFila);
						oPrevisionPago._Desasentar();
					}
				}
			}
			FUNCTIONS._DisposeDatatable(ref tdtDatos);
			return true;
		}

		private bool BorrarConciliados()
		{
			// Only type "0" lines that are ticked (_Punteo) and have an entry number are
			// processed; all other lines return true at once.
			if (_oAsiento._Tipo != "0")
				return true;

			if (!string.IsNullOrWhiteSpace(_Asi) && _Punteo)
			{
				DataTable dtConciasi = new DataTable();
				DataTable dtConciliacion = new DataTable();

				DB.SQLExec("Select linia From " + DB.SQLDatabase("gestion", "conciasi") +
						   " Where empresa = " + DB.SQLString(_Empresa) + " And asi = " + DB.SQLString(_Asi), ref dtConciasi);

				foreach (DataRow fila in dtConciasi.Rows)
				{
					// For each reconciliation line linked to this entry, it clears the concilia
					// flag and unticks every entry that shares that line, this one included.
					DB.SQLExec("Update " + DB.SQLDatabase("gestion", "concilia") + " Set conciliado = " + DB.SQLString(false) + ", MODIFIED = " + DB.SQLString(DateTime.Now) +
							   " Where empresa = " + DB.SQLString(_Empresa) + " And linia = " + DB.SQLString(fila["linia"]));

					// This read must come before the delete below, because those conciasi rows are
					// the only link to the other entries that have to be unticked.
					DB.SQLExec("Select asi From " + DB.SQLDatabase("gestion", "conciasi") +
							   " Where empresa = " + DB.SQLString(_Empresa) + " And linia = " + DB.SQLString(fila["linia"]), ref dtConciliacion);

					foreach (DataRow fila2 in dtConciliacion.Rows)
					{
						DB.SQLExec("Update " + DB.SQLDatabase("gestion", "asientos") + " Set punteo = " + DB.SQLString(false) + ", MODIFIED = " + DB.SQLString(DateTime.Now) +
								   " Where empresa = " + DB.SQLString(_Empresa) + " And asi = " + DB.SQLString(fila2["asi"]));
					}

					DB.SQLExec("Delete from " + DB.SQLDatabase("gestion", "conciasi") +
							   " Where empresa = " + DB.SQLString(_Empresa) + " And linia = " + DB.SQLString(fila["linia"]));

				}


				FUNCTIONS._DisposeDatatable(ref dtConciasi);
				FUNCTIONS._DisposeDatatable(ref dtConciliacion);
			}

			return true;


		}

		//Para la cuenta 554 Desglose Existencias metálicas (RD64/94)
		private void BorrarDesgloseMetalico(string tcAsi)
		{
			// Deletes the metallic breakdown rows (mod347m) for this company and the given entry
			// number.
			string lcComando;
			lcComando = "Delete from " + DB.SQLDatabase("gestion", "mod347m") + " Where empresa = " + DB.SQLString(_Empresa) + " And asi = " + DB.SQLString(tcAsi);
			DB.SQLExec(lcComando);
		}


		private void BorrarEOS()
		{
			if (_oAsiento._Tipo != "0")
				return;

			// Deletes from the last item to the first, working on a ToList copy of the EOS rows
			// that belong to this entry.
			var loLineasEOS = _oAsiento._DatosEOS.Where(lin => lin._Asi == _Asi).ToList();
			if (loLineasEOS != null && loLineasEOS.Count() > 0)
			{
				for (int contador = loLineasEOS.Count() - 1; contador >= 0; contador--)
				{
					loLineasEOS[contador]._Delete();
				}
			}
		}
		private void BorrarRECC()
		{
			// Only lines marked as cash-basis VAT (RECC) have data to remove, and it is removed
			// through CriterioCaja.
			if (_llEsIvaRECC)
			{
				var loRECC = new CriterioCaja();
				loRECC._Delete(this);
			}
		}

		/// <summary>
		/// Return values are ignored; each step decides for itself whether it applies.
		/// </summary>
		private void BorrarDocumentosRelacionados()
		{
			BorrarRelacionCobrosPagos();
			BorrarEntregasPagares();
			BorrarConciliados();
			BorrarEOS();
			BorrarRECC();
		}

		private bool EsPrimeraLineaFactura()
		{
			return EsPrimeraLinea() && !string.IsNullOrWhiteSpace(_Factura);
		}
		private bool EsPrimeraLinea()
		{
			// Compares against the item at index 0, not the lowest line number; an entry with no
			// lines gives false.
			return _oAsiento._Lineas.Count > 0 && _oAsiento._Lineas[0]._Linea == _Linea;
		}
		/// <summary>
		/// Entries that are not type "0" always pass. When tlDesdeBorrarAsiento is true every check
		/// is skipped and the method returns true. Otherwise the checks run in order and the first
		/// failure returns false; some failures show a message here.
		/// </summary>
		private bool ValidacionesBeforeDelete(bool tlDesdeBorrarAsiento = false)
		{
			bool rslt = true;
			if (_oAsiento._Tipo != "0")
			{
				return true;
			}
			if (!tlDesdeBorrarAsiento)
			{
				// Because && binds tighter than ||, this reads as (tax line and last tax record of
				// the invoice) or first invoice line. In the latter case cuenta may be empty.
				if ((_EsIva || _EsRetencion || _EsIvaExento) && _oAsiento._EsUltimoRegistroIva(_Linea, _Factura) || EsPrimeraLineaFactura())
				{
					string cuenta = (_EsIva ? _oDatosIVA._Cuenta : _EsRetencion ? _oDatosRetencion._Cuenta : _EsIvaExento ? _oDatosIvaExento._Cuenta : string.Empty);
					if (_oAsiento.ExisteFacturaCompraVenta(true, tlDesdeBorrarAsiento, _Factura, cuenta))
						return false;
					if (_oAsiento._ExistePrevisionCobradaPagada(cuenta))
					{
						_oAsiento._MessageBox(_oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
						return false;
					}
				}
			}
			if (!tlDesdeBorrarAsiento && ESFacturaDUA())
			{
				return false;
			}
			// Lines with an account but no invoice are blocked when the cash-basis VAT is settled
			// or when the forecast check fails.
			if (!tlDesdeBorrarAsiento && string.IsNullOrWhiteSpace(_Factura) && !string.IsNullOrWhiteSpace(_Cuenta))
			{
				if (_oAsiento._IvaCJLiquidados(_Asi))
				{
					return false;
				}
				if (!ComprobarPrevisionesCobroPago())
				{
					return false;
				}
			}
			if (!tlDesdeBorrarAsiento && _EsIva && _oAsiento._IvaLiquidado(_Factura, true))
			{
				return false;
			}
			if (!tlDesdeBorrarAsiento && !_EntradaMan && _oAsiento.ExisteRemesa(true, tlDesdeBorrarAsiento))
			{
				return false;
			}
			if (!tlDesdeBorrarAsiento && !_EntradaMan && _oAsiento._ExistePagare(true, tlDesdeBorrarAsiento))
			{
				return false;
			}
			return rslt;
		}
		private bool ESFacturaDUA()
		{
			// Blocks deletion of the first invoice line when the entry carries both a forwarder
			// account and a forwarder invoice. It shows the message and returns true.
			if (EsPrimeraLineaFactura() && !string.IsNullOrWhiteSpace(_oAsiento._CuentaTransitario) && !string.IsNullOrWhiteSpace(_oAsiento._FacturaTransitario))
			{//Es la primera línea de la factura de transitario-DUA
				_oAsiento._MessageBox("No se puede eliminar la primera línea ya que el asiento se ha generado a partir del documento Transitario - DUA.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return true;
			}
			return false;
		}
		#endregion

	}
}
