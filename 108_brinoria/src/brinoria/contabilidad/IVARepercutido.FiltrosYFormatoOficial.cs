/*
 * Builds the SQL filter fragments and reshapes the result table for the output-VAT listing.
 * _InicializarPropiedadesFiltros reads the options that pick the date and settlement field names,
 * the listing mode (Normal or Oficial) and the date type. The filter methods return text that is
 * appended to the listing queries. After the data is loaded, the standard and official
 * post-processing methods each return early unless their own mode is active. The active one adds
 * columns, looks up per-account country letters and document types with batched queries, then
 * fills the per-row codes on rows that carry an invoice number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.S50.ValidationsAttribute;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.contabilidad
{
	public partial class IVARepercutido : IVA
	{
		/// <summary>
		/// Returns a fragment that begins with AND, so it can be appended to an existing WHERE
		/// clause. The type restriction is built only when at least one of the three scope flags is
		/// off. For example, national plus extracommunity gives "AND (i.tipo = 1 OR i.tipo = 0 OR
		/// i.tipo = 3 ) ". With all three flags on, or all off, no type condition is added.
		/// </summary>
		protected override string _FiltroTipoMovimiento(bool lTablaIvaExen)
		{
			base._FiltroTipoMovimiento(lTablaIvaExen);
			string filtro = string.Empty;
			// The exempt table keeps its movement type in tipoc, while the main VAT table uses
			// tipo.
			string campoTipo = lTablaIvaExen ? "i.tipoc" : "i.tipo";

			if (!_lIVANacional || !_lIVAComunitario || !_lIVAExtracomunitario)
			{
				if (_lIVANacional)
				{
					filtro = campoTipo + " = 1 OR " + campoTipo + " = 0 ";
				}
				if (_lIVAComunitario)
				{
					filtro = filtro + (string.IsNullOrWhiteSpace(filtro) ? "" : "OR ") + campoTipo + " = 2 ";
				}
				if (_lIVAExtracomunitario)
				{
					filtro = filtro + (string.IsNullOrWhiteSpace(filtro) ? "" : "OR ") + campoTipo + " = 3 ";
				}
				if (!string.IsNullOrWhiteSpace(filtro))
				{
					filtro = "AND (" + filtro + ") ";
				}
			}

			// When invoice VAT is not included, or the summary table is requested, community rows
			// are excluded. On the exempt table these are rows with tipoc = 2 and tipo = 1
			// together; elsewhere the comunitari flag must be false.
			if (!_Opcion_Logico("lIncluirIVAfacturas", false) || _lCuadroResumen)
			{
				if (lTablaIvaExen)
				{
					filtro += " AND (i.tipoc <> 2 OR i.tipo <> 1)";
				}
				else
				{
					filtro += " AND i.comunitari = cast(0 as bit) ";
				}
			}

			return filtro;
		}

		/// <summary>
		/// Rewrites a filter that uses the non-selected date field. It turns the filter into an OR
		/// of two branches, one for community rows using the replaced date and one for the
		/// remaining rows using the original text.
		/// </summary>
		protected override void _FiltroRevisar(ref string tcFiltro, bool tlIvaExen = false)
		{
			if ((tcFiltro.Contains("i.fechaoper") && !_lFechaExpedicion) || (tcFiltro.Contains("i.fecha") && _lFechaExpedicion))
			{
				// If the filter already forces comunitari = 0, no community row can match, so the
				// split is skipped.
				if (!tcFiltro.Contains("i.comunitari = cast(0 as bit)"))
				{
					string filtroOriginal = tcFiltro;
					// With operation date selected, a filter such as "i.fechaoper >= x" becomes
					// "i_sop.fecha_asi >= x". If i.fecha_asi is already present, the replacement
					// is i.fecha instead.
					tcFiltro = tcFiltro.Replace(!_lFechaExpedicion ? "i.fechaoper" : "i.fecha", !tcFiltro.Contains("i.fecha_asi") ? "i_sop.fecha_asi" : "i.fecha");
					// Only the non-exempt table gets the comunitari split. On the exempt table
					// both branches keep the same rows, and only the date expression differs.
					if (!tlIvaExen)
					{
						tcFiltro = tcFiltro + " AND i.comunitari = cast(1 as bit)";
						filtroOriginal += " AND i.comunitari = cast(0 as bit)";
					}
					tcFiltro = "((" + tcFiltro + ") OR (" + filtroOriginal + "))";
				}
			}
		}

		/// <summary>
		/// Base initialisation runs first because every option read below comes from _Opciones as
		/// filled by the base.
		/// </summary>
		protected override void _InicializarPropiedadesFiltros()
		{
			base._InicializarPropiedadesFiltros();

			// An nExpedicionOperaci value of 0 selects expedition-date fields. Any other value
			// switches to the operation-date columns.
			_lFechaExpedicion = _Opcion_Entero("nExpedicionOperaci", 0) == 0;
			// The key is checked first so that an absent option leaves the flag false, even if
			// _Opcion_Logico would return something else.
			lSepararFacturasRectificativas = _Opciones.ContainsKey("lSepararfacturasrec") && _Opcion_Logico("lSepararfacturasrec", false);
			lSepararFacturasDeTickets = _Opciones.ContainsKey("lSepararfacturasdet") && _Opcion_Logico("lSepararfacturasdet", false);
			_lOrdenFecha = _Opciones.ContainsKey("nFacturaFechacombo") && _Opcion_Entero("nFacturaFechacombo", 0) == 1;

			if (_lFechaExpedicion)
			{
				_cCampoFecha = "fecha";
				_cCampoLiquidacion = "liquidacio";
				_cCampoEjer_Liq = "ejer_liq";
			}
			else
			{
				_cCampoFecha = "fechaoper";
				_cCampoLiquidacion = "liq_op";
				_cCampoEjer_Liq = "ejerliq_op";
			}

			lIncluirExentos = _Opcion_Logico("lIncluirregistrosde", false);

			// These two calls set the mode and date type that later post-processing relies on.
			// TipoDeListadoOficial decides between the standard and official treatments.
			DeterminarModoFuncionamientoListado();
			DeterminarTipoFechaListado();
		}

		/// <summary>
		/// Restricts the listing by the client range in _Filtros, applied to the cuenta field of
		/// the given alias and joined with AND.
		/// </summary>
		protected override string _FiltroCliente(string tcAliasIva)
		{
			return _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cliente, tcAliasIva, "cuenta", Listados._Operador_Condicional.And, false);
		}

		private void DeterminarModoFuncionamientoListado()
		{
			if (_Opciones.ContainsKey("nEstandarOficialco") && _Opcion_Entero("nEstandarOficialco", 0) == 1)
			{
				_tipoListadoIva = eTipoListadoIva.Oficial;
				return;
			}
			_tipoListadoIva = eTipoListadoIva.Normal;
		}

		private void DeterminarTipoFechaListado()
		{
			if (_Opciones.ContainsKey("nExpedicionOperaci") && _Opcion_Entero("nExpedicionOperaci", 0) == 1)
			{
				_tipoFecha = eTipoFecha.Operacion;
				return;
			}
			_tipoFecha = eTipoFecha.Expedicion;
		}

		protected override string _CampoIVA()
		{
			return "reper";
		}

		/// <summary>
		/// Non-deductible VAT types are filtered out unless the option includes them. Cash-basis
		/// VAT (tlIVACJ) is never restricted here.
		/// </summary>
		protected override string _FiltroIVANoDeducible(string tcAliasIva, bool tlIVACJ)
		{
			string filtro = "";
			if (!_lIncluirNoDeducibles && !tlIVACJ)
			{
				filtro = " AND t.deduce = 1 ";
			}
			return filtro;
		}

		private bool TrabajaConSeriesDeFacturas()
		{
			return lFactSer && lSerFact;
		}

		/// <summary>
		/// Runs only for the Normal listing. It adds the country and operation-type columns, then
		/// fills them on invoice rows.
		/// </summary>
		private void TratamientosParaFormatoEstandard(ref DataTable ldtResult)
		{
			if (TipoDeListadoOficial())
				return;

			TratamientosParaFormatoEstandard_CrearColumnas(ref ldtResult);

			// Rows without an invoice number are left untouched; they receive neither a country
			// nor an operation type.
			List<DataRow> filasFactura = ldtResult.AsEnumerable()
				.Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("numfra")))
				.ToList();

			if (filasFactura.Any())
			{
				List<string> cuentas = filasFactura.Select(r => r.Field<string>("cuenta")).Distinct().ToList();
				if (cuentas.Any())
				{
					Dictionary<string, string> dicCuentaPais = TratamientosParaFormatoOficial_CrearDiccionarioPaises(cuentas);
					filasFactura.ForEach(fila =>
					{
						// Keys in the country dictionary are trimmed on the right, so the account
						// is trimmed the same way before the lookup.
						string cuenta = fila.Field<string>("cuenta").TrimEnd();
						try
						{
							// The indexer throws for accounts not in the dictionary, such as ones
							// that are neither client nor supplier. The catch then falls back to
							// "ES".
							fila.SetField<string>("codpais", dicCuentaPais[cuenta]);
						}
						catch (Exception)
						{
							fila.SetField<string>("codpais", "ES");
						}

						if (fila.Field<int>("operacion") != 0)
						{
							try
							{
								// The operation code is cast to the enum and its description is
								// shown. Any failure while getting the description leaves the
								// column empty.
								fila.SetField<string>("tipooper", FUNCTIONS._GetEnumDescription((eOperacionesAsientos)fila.Field<int>("operacion")));
							}
							catch (Exception)
							{
								fila.SetField<string>("tipooper", "");
							}
						}
						else
						{
							fila.SetField<string>("tipooper", "");
						}
					});
				}
			}

			// Subtotals are built after the codes are filled, so they see the final column layout.
			if (lAgruparPorCuenta)
			{
				SubtotalesPorCuenta(ref ldtResult);
			}
		}

		/// <summary>
		/// Runs only for the Oficial listing. It prepares the columns, then sets per-row country,
		/// document type, operation key, qualification, exempt code, property situation and ticket
		/// ranges.
		/// </summary>
		private void TratamientosParaFormatoOficial(ref DataTable ldtResult)
		{
			if (!TipoDeListadoOficial())
				return;

			// Columns must exist before any SetField below. Model data is loaded before the rows
			// are filtered by invoice number.
			ConvertirColumnaPeriodoLiq(ref ldtResult);
			TratamientosParaFormatoOficial_CrearColumnas(ref ldtResult);
			ObtenerDatosDeModelo(ref ldtResult);

			List<DataRow> filasFactura = ldtResult.AsEnumerable()
				.Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("numfra")))
				.ToList();

			if (!filasFactura.Any())
				return;

			if (TrabajaConSeriesDeFacturas())
			{
				// DataRow is a reference type, so the split written through the ref copy changes
				// the table row.
				filasFactura.ForEach(r => TratamientosParaFormatoOficial_SerieFactura(ref r));
			}

			List<string> cuentas = filasFactura.Select(r => r.Field<string>("cuenta")).Distinct().ToList();
			if (!cuentas.Any())
				return;

			Dictionary<string, string> dicCuentaPais = TratamientosParaFormatoOficial_CrearDiccionarioPaises(cuentas);
			Dictionary<string, string> dicCuentaTipoDocumento = TratamientosParaFormatoOficial_CrearDiccionarioTipoDocumentos(cuentas);

			filasFactura.ForEach(fila =>
			{
				string cuenta = fila.Field<string>("cuenta").TrimEnd();
				bool tieneCif = !string.IsNullOrWhiteSpace(fila.Field<string>("cif"));
				// A row counts as a ticket when its register type is T or it carries a starting
				// ticket number.
				bool esTicket = fila.Field<string>("tiporeg").Trim() == "T" || !string.IsNullOrWhiteSpace(fila.Field<string>("ticketini"));
				bool esRecc = fila.Field<bool>("recc");
				bool esIvaCaja = fila.Field<bool>("ivacj");
				eTipoOperacionEmitidasSII tipoOperacion = (eTipoOperacionEmitidasSII)fila.Field<int>("tipoOperacionModelosEntero");

				// The country is replaced only for rows with a tax id and a known account, and
				// only when id_fiscal is neither 1 nor 2. Otherwise the value stays as loaded.
				if (tieneCif && dicCuentaPais.ContainsKey(cuenta) && fila.Field<int>("id_fiscal") != 1 && fila.Field<int>("id_fiscal") != 2)
				{
					fila.SetField<string>("codpais", dicCuentaPais[cuenta]);
				}

				if (tieneCif)
				{
					if (dicCuentaTipoDocumento.ContainsKey(cuenta) && fila.Field<int>("id_fiscal") != 1)
					{
						fila.SetField<string>("tipocif", dicCuentaTipoDocumento[cuenta]);
					}
				}
				else if (esTicket)
				{
					// Ticket rows without a tax id get a generic customer name instead of a party
					// name.
					fila.SetField<string>("nombre", "VENTA POR CAJA");
				}

				// An operation date equal to the invoice date is cleared, so it only appears when
				// it differs.
				if (fila.Field<DateTime>("fechaoper") == fila.Field<DateTime>("fechafact"))
				{
					fila.SetField<DBNull>("fechaoper", DBNull.Value);
				}

				// Special-regime (RECC) and cash-basis rows get key 07 whatever their operation
				// type.
				if (esRecc | esIvaCaja)
				{
					fila.SetField<string>("claveop", "07");
				}
				else
				{
					string claveOperacion = "";
					string cif = fila.Field<string>("cif");
					decimal porcentajeIva = fila.Field<decimal>("porcen_iva");
					string tipo = fila.Field<string>("tipo");
					// The row is special when the tax id starts with N, or when type 2 or 3
					// carries a positive VAT rate. For example, type 3 at a 21 rate is special and
					// falls through to the switch instead of taking key 02.
					bool esOperacionEspecial = (cif != null && cif.StartsWith("N")) || ((tipo == "2" || tipo == "3") && porcentajeIva > decimal.Zero);

					if (EsUnaFacturaExtracomunitaria(tipoOperacion) && !esOperacionEspecial)
					{
						claveOperacion = "02";
					}
					else
					{
						switch ((eOperacionesAsientos)fila.Field<int>("operacion"))
						{
							case eOperacionesAsientos.Arrendamientos:
								// For leases, a non-empty retsopornumfra selects key 11; otherwise
								// the key is 12.
								claveOperacion = !string.IsNullOrWhiteSpace(fila.Field<string>("retsopornumfra")) ? "11" : "12";
								break;
							case eOperacionesAsientos.CobroTerceros:
								claveOperacion = "10";
								break;
							case eOperacionesAsientos.IPSI_IGIC:
								claveOperacion = !tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaExenta) ? "08" : "02";
								break;
							case eOperacionesAsientos.REBU:
								claveOperacion = "03";
								break;
							case eOperacionesAsientos.IVAPendienteAAPP:
							case eOperacionesAsientos.ModificacionFraInicialAAPP:
								claveOperacion = "14";
								break;
							case eOperacionesAsientos.DUALiquidacionComplementaria:
								claveOperacion = "15";
								break;
							case eOperacionesAsientos.RegimenViajeros:
								claveOperacion = "02";
								break;
							case eOperacionesAsientos.RDDA:
								claveOperacion = "01";
								break;
							default:
								claveOperacion = "01";
								break;
						}
					}

					fila.SetField<string>("claveop", claveOperacion);
				}

				// Rows with operation type Ninguna get no qualification or exempt code. Exempt
				// types are handled in the else branch. Because of that, among the types
				// EsUnaFacturaSujeta accepts, only NacionalSujetaNoExenta reaches the S1/S2
				// choice.
				if (!tipoOperacion.Equals(eTipoOperacionEmitidasSII.Ninguna))
				{
					if (!EsUnaFacturaExenta(tipoOperacion))
					{
						if (EsUnaFacturaSujeta(tipoOperacion))
						{
							eOperacionesAsientos operacion = (eOperacionesAsientos)fila.Field<int>("operacion");
							bool noHabitual = EsUnaOperacionNoHabitual(operacion);
							// A DEV_IS model-303 type gives S2 unless the operation is one of the
							// three non-habitual deliveries.
							if (fila.Field<string>("tipoivamod303").Trim().Equals("DEV_IS") && !noHabitual)
							{
								fila.SetField<string>("calificacionoperacion", "S2");
							}
							else
							{
								fila.SetField<string>("calificacionoperacion", "S1");
							}
						}
						else
						{
							// Non-subject rows get N2 when siicanosu is 2; any other value gives
							// N1.
							fila.SetField<string>("calificacionoperacion", fila.Field<int>("siicanosu").Equals(2) ? "N2" : "N1");
						}
					}
					else
					{
						eOperacionesAsientos operacion = (eOperacionesAsientos)fila.Field<int>("operacion");
						string siiExenta = fila.Field<string>("siiexenta").Trim();
						int causaExencion = fila.Field<int>("siicasuex");
						string operacionExenta = ConsultarOperacionExenta(siiExenta, causaExencion, operacion);
						fila.SetField<string>("operacionexenta", operacionExenta);
					}
				}

				fila.SetField<string>("registroacuerdo", GetCodigoAcuerdoFacturacion());

				// Only lease keys 11 and 12 keep a property situation. When it is recoded to 4 or
				// 5, the cadastral reference is blanked.
				if (fila.Field<string>("claveop").Equals("12") || fila.Field<string>("claveop").Equals("11"))
				{
					string situacion = RecodificarSituacionInmueble(fila.Field<string>("situacion"), fila.Field<string>("cpostal"));
					fila.SetField<string>("situacion", situacion);
					if (situacion.Equals("4") || situacion.Equals("5"))
					{
						fila.SetField<string>("referenciacatastral", "");
					}
				}
				else
				{
					fila.SetField<string>("situacion", "");
					fila.SetField<string>("referenciacatastral", "");
				}

				// Ticket ranges are applied last, so they overwrite the series and number set
				// earlier for this row.
				if (esTicket)
				{
					TratamientoParaRowsDeTickets(ref fila);
				}
			});
		}

		private bool EsUnaOperacionNoHabitual(eOperacionesAsientos operacion)
		{
			return operacion.Equals(eOperacionesAsientos.EntregasBienesInmueblesNoHabituales)
				|| operacion.Equals(eOperacionesAsientos.EntregasNoHabitualesOroInversion)
				|| operacion.Equals(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales);
		}

		private bool EsUnaFacturaSujeta(eTipoOperacionEmitidasSII tipoOperacion)
		{
			return tipoOperacion.Equals(eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
				|| tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta)
				|| tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaExenta)
				|| tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaNoExenta);
		}

		private bool EsUnaFacturaExenta(eTipoOperacionEmitidasSII tipoOperacion)
		{
			return tipoOperacion.Equals(eTipoOperacionEmitidasSII.ComunitariaSujetaExenta)
				|| tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta)
				|| tipoOperacion.Equals(eTipoOperacionEmitidasSII.NacionalSujetaExenta);
		}

		private bool EsUnaFacturaExtracomunitaria(eTipoOperacionEmitidasSII tipoOperacion)
		{
			return tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta)
				|| tipoOperacion.Equals(eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta);
		}

		/// <summary>
		/// The exempt code is resolved in order of precedence. First comes the causa of the first
		/// row in the serialized siiexenta table, then the siicasuex value, then a fallback for two
		/// non-habitual operations. An empty result means no source matched.
		/// </summary>
		private string ConsultarOperacionExenta(string siiexenta, int siicasuex, eOperacionesAsientos operacion)
		{
			string codigo = string.Empty;

			if (!string.IsNullOrWhiteSpace(siiexenta))
			{
				DataTable dtExenta = FUNCTIONS.DeserializeStringToTable(siiexenta);
				if (dtExenta.Rows.Count > 0)
				{
					short causa = Convert.ToInt16(dtExenta.Rows[0]["causa"]);
					codigo = CodificarOperacionExenta(causa);
				}
				FUNCTIONS._DisposeDatatable(ref dtExenta);
			}

			if (string.IsNullOrWhiteSpace(codigo))
			{
				codigo = CodificarOperacionExenta(siicasuex);
			}

			if (string.IsNullOrWhiteSpace(codigo))
			{
				if (operacion.Equals(eOperacionesAsientos.EntregasNoHabitualesOroInversion))
				{
					codigo = "E6";
				}
				if (operacion.Equals(eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales))
				{
					codigo = "E1";
				}
			}

			return codigo;
		}

		/// <summary>
		/// Causes 1 to 3 map to the same E number; 4 and 5 both give E4; 6 gives E5 and 7 gives E6.
		/// Any other value gives an empty string.
		/// </summary>
		private string CodificarOperacionExenta(int causa)
		{
			string codigo = "";
			switch (causa)
			{
				case 1:
					codigo = "E1";
					break;
				case 2:
					codigo = "E2";
					break;
				case 3:
					codigo = "E3";
					break;
				case 4:
				case 5:
					codigo = "E4";
					break;
				case 6:
					codigo = "E5";
					break;
				case 7:
					codigo = "E6";
					break;
			}
			return codigo;
		}

		/// <summary>
		/// Rewrites a ticket range row so that numfra and numfinal hold the first and last ticket.
		/// It acts only when the start is set and differs from the end.
		/// </summary>
		private void TratamientoParaRowsDeTickets(ref DataRow row)
		{
			string ticketInicial = row.Field<string>("ticketini").TrimEnd();
			string ticketFinal = row.Field<string>("ticketfin").TrimEnd();

			if (!string.IsNullOrWhiteSpace(ticketInicial) && ticketInicial != ticketFinal)
			{
				if (TrabajaConSeriesDeFacturas() && EsSerieFacturaTPV(Convert.ToString(row["seriefra"]).Trim(), wcEmpresa))
				{
					// For a TPV series, the first two characters are the series. For example,
					// "AB0001" to "AB0009" gives seriefra "AB", numfra "0001" and numfinal "0009".
					string serie = ticketInicial.Length >= 2 ? ticketInicial.Substring(0, 2) : "";
					ticketInicial = ticketInicial.Length >= 2 ? ticketInicial.Substring(2) : ticketInicial;
					ticketFinal = ticketFinal.Length >= 2 ? ticketFinal.Substring(2) : ticketFinal;
					row.SetField<string>("seriefra", serie);
				}
				else
				{
					// Without a TPV series, the series is cleared and the full ticket numbers are
					// kept.
					row.SetField<string>("seriefra", "");
				}
				row.SetField<string>("numfra", ticketInicial);
				row.SetField<string>("numfinal", ticketFinal);
			}
		}

		private void TratamientosParaFormatoEstandard_CrearColumnas(ref DataTable ldtResult)
		{
			DataColumn colCodPais = new DataColumn("codpais", typeof(string));
			DataColumn colTipoOper = new DataColumn("tipooper", typeof(string));
			ldtResult.Columns.AddRange(new DataColumn[] { colCodPais, colTipoOper });

			int posicion = ldtResult.Columns.IndexOf("cif");
			// SetOrdinal at the position of cif shifts cif right, so codpais ends up just before
			// cif, and tipooper just before recc.
			ldtResult.Columns["codpais"].SetOrdinal(posicion);
			posicion = ldtResult.Columns.IndexOf("recc");
			ldtResult.Columns["tipooper"].SetOrdinal(posicion);
		}

		/// <summary>
		/// Adds the official-format columns and orders them by repeated SetOrdinal on the same
		/// index. Each later call inserts ahead of the earlier one. The final order is tipocif,
		/// codpais, cif, then frasust, claveop, nombre, then calificacionoperacion,
		/// operacionexenta, imptotal.
		/// </summary>
		private void TratamientosParaFormatoOficial_CrearColumnas(ref DataTable ldtResult)
		{
			DataColumn colSerieFra = new DataColumn("seriefra", typeof(string));
			DataColumn colTipoCif = new DataColumn("tipocif", typeof(string));
			DataColumn colCodPais = new DataColumn("codpais", typeof(string));
			DataColumn colFraSust = new DataColumn("frasust", typeof(string));
			DataColumn colClaveOp = new DataColumn("claveop", typeof(string));
			DataColumn colNumFinal = new DataColumn("numfinal", typeof(string));
			ldtResult.Columns.AddRange(new DataColumn[] { colSerieFra, colTipoCif, colCodPais, colFraSust, colClaveOp, colNumFinal });

			// The activity, activity-type and epigraph columns are added only when wl_igic is
			// false. Their default values come from the model 390 query.
			if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_igic")))
			{
				string codigoActividad, tipoActividad, epigrafe;
				ConsultarModa390(out codigoActividad, out tipoActividad, out epigrafe);
				DataColumn colCodigoActividad = new DataColumn("codigoactividad", typeof(string)) { DefaultValue = codigoActividad };
				DataColumn colTipoActividad = new DataColumn("tipoactividad", typeof(string)) { DefaultValue = tipoActividad };
				DataColumn colEpigrafe = new DataColumn("epigrafe", typeof(string)) { DefaultValue = epigrafe };
				ldtResult.Columns.AddRange(new DataColumn[] { colCodigoActividad, colTipoActividad, colEpigrafe });
			}

			int posicion = ldtResult.Columns.IndexOf("numfra");
			ldtResult.Columns["seriefra"].SetOrdinal(posicion);
			posicion = ldtResult.Columns.IndexOf("cif");
			ldtResult.Columns["codpais"].SetOrdinal(posicion);
			ldtResult.Columns["tipocif"].SetOrdinal(posicion);
			posicion = ldtResult.Columns.IndexOf("nombre");
			ldtResult.Columns["claveop"].SetOrdinal(posicion);
			ldtResult.Columns["frasust"].SetOrdinal(posicion);

			DataColumn colCalificacion = new DataColumn("calificacionoperacion", typeof(string));
			DataColumn colOperacionExenta = new DataColumn("operacionexenta", typeof(string));
			ldtResult.Columns.AddRange(new DataColumn[] { colCalificacion, colOperacionExenta });
			posicion = ldtResult.Columns.IndexOf("imptotal");
			ldtResult.Columns["operacionexenta"].SetOrdinal(posicion);
			ldtResult.Columns["calificacionoperacion"].SetOrdinal(posicion);

			DataColumn colRegistroAcuerdo = new DataColumn("registroacuerdo", typeof(string));
			ldtResult.Columns.Add(colRegistroAcuerdo);
			DataColumn colReferenciaExterna = new DataColumn("referenciaexterna", typeof(string));
			ldtResult.Columns.Add(colReferenciaExterna);

			// Each description is added only if missing, so a second call does not fail on a
			// duplicate key.
			if (!_ListDescripcionColumnas.ContainsKey("operacionexenta"))
			{
				_ListDescripcionColumnas.Add("operacionexenta", "Operación exenta");
			}
			if (!_ListDescripcionColumnas.ContainsKey("calificacionoperacion"))
			{
				_ListDescripcionColumnas.Add("calificacionoperacion", "Calificación de la operación");
			}
			if (!_ListDescripcionColumnas.ContainsKey("registroacuerdo"))
			{
				_ListDescripcionColumnas.Add("registroacuerdo", "Registro acuerdo facturación");
			}
			if (!_ListDescripcionColumnas.ContainsKey("referenciaexterna"))
			{
				_ListDescripcionColumnas.Add("referenciaexterna", "Referencia externa");
			}
		}

		/// <summary>
		/// Maps each trimmed account to a country letter, querying clients and suppliers
		/// separately. An account that passes neither check does not appear in the result.
		/// </summary>
		private Dictionary<string, string> TratamientosParaFormatoOficial_CrearDiccionarioPaises(List<string> cuentasSinDuplicados)
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>();
			List<string> cuentasClientes = cuentasSinDuplicados.Where(c => CONTABILIDAD._EsCliente(c)).ToList();
			List<string> cuentasProveedores = cuentasSinDuplicados.Where(c => CONTABILIDAD._EsProveedor(c)).ToList();

			string paisPorDefecto = TratamientosParaFormatoOficial_PaisPorDefecto();
			// This subquery returns the letter of the company's default country. It serves as the
			// fallback in the COALESCE when the account has no country.
			string defaultQuery = "(SELECT X.LETRA FROM " + DB.SQLDatabase("COMUNES", "PAISES") + " X WHERE CODIGO = " + DB.SQLString(paisPorDefecto, 0, ' ', false) + ") ";

			if (cuentasClientes.Any())
			{
				string inClause = string.Join(", ", cuentasClientes.Select(loEle => DB.SQLString(loEle, 0, ' ', false)));
				CrearDiccionarioPaisesDeLaTabla("CLIENTES", defaultQuery, inClause, ref dictionary);
			}

			if (cuentasProveedores.Any())
			{
				string inClause = string.Join(", ", cuentasProveedores.Select(loEle => DB.SQLString(loEle, 0, ' ', false)));
				CrearDiccionarioPaisesDeLaTabla("PROVEED", defaultQuery, inClause, ref dictionary);
			}

			return dictionary;
		}

		private void CrearDiccionarioPaisesDeLaTabla(string tabla, string defaultQuery, string inClause, ref Dictionary<string, string> diccResult)
		{
			DataTable dataTable = new DataTable();
			// The LEFT JOINs keep every requested account, even without a detail row or a country,
			// so each returned account gets a letter or the default.
			string sql = "SELECT C.CODIGO, COALESCE(P.LETRA, " + defaultQuery + ") AS LETRA FROM " + DB.SQLDatabase("GESTION", "CUENTAS") +
				" C LEFT JOIN " + DB.SQLDatabase("GESTION", tabla) + " D ON C.CODIGO = D.CODIGO LEFT JOIN " +
				DB.SQLDatabase("COMUNES", "PAISES") + " P ON D.PAIS = P.CODIGO WHERE C.CODIGO IN (" + inClause + ") ";

			if (DB.SQLExec(sql, ref dataTable, 0, false) && dataTable.Rows.Count > 0)
			{
				foreach (DataRow row in dataTable.Rows)
				{
					string codigo = Convert.ToString(row["CODIGO"]).TrimEnd();
					string letra = Convert.ToString(row["LETRA"]).TrimEnd();
					// If an account is returned more than once, the first letter read is kept.
					if (!diccResult.ContainsKey(codigo))
					{
						diccResult.Add(codigo, letra);
					}
				}
			}
		}

		/// <summary>
		/// Maps each account in MODIDFIS to a two-digit document type code. Callers pass a
		/// non-empty list, so the IN clause is never empty.
		/// </summary>
		private Dictionary<string, string> TratamientosParaFormatoOficial_CrearDiccionarioTipoDocumentos(List<string> cuentasSinDuplicados)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			DataTable dataTable = new DataTable();
			string inClause = string.Join(", ", cuentasSinDuplicados.Select(loEle => DB.SQLString(loEle, 0, ' ', false)));

			if (DB.SQLExec("SELECT CUENTA, ID_FISCAL FROM " + DB.SQLDatabase("GESTION", "MODIDFIS") + " WHERE CUENTA IN (" + inClause + ") ", ref dataTable, 0, false) && dataTable.Rows.Count > 0)
			{
				foreach (DataRow row in dataTable.Rows)
				{
					string cuenta = Convert.ToString(row["CUENTA"]).TrimEnd();
					int idFiscal = Convert.ToInt32(row["ID_FISCAL"]);
					result.Add(cuenta, TipoDocumento(idFiscal));
				}
			}

			return result;
		}

		/// <summary>
		/// Values 3 to 6 become their two-digit code. Value 1, and any value not listed, gives
		/// "02".
		/// </summary>
		private string TipoDocumento(int tnTipo)
		{
			string tipo = string.Empty;
			switch (tnTipo)
			{
				case 6:
					tipo = "06";
					break;
				case 5:
					tipo = "05";
					break;
				case 4:
					tipo = "04";
					break;
				case 3:
					tipo = "03";
					break;
				case 1:
				default:
					tipo = "02";
					break;
			}
			return tipo;
		}

		/// <summary>
		/// The first two characters become the series, and the remainder is trimmed and left-padded
		/// to width 8. For example, "AB 123" gives "AB" and "     123". The number must have at
		/// least two characters.
		/// </summary>
		private void TratamientosParaFormatoOficial_SerieFactura(ref DataRow row)
		{
			string value = Convert.ToString(row.Field<string>("numfra"));
			row.SetField<string>("seriefra", value.Substring(0, 2));
			row.SetField<string>("numfra", value.Substring(2).Trim().PadLeft(8));
		}

		/// <summary>
		/// The company country code is used when set; otherwise "034" is the default.
		/// </summary>
		private string TratamientosParaFormatoOficial_PaisPorDefecto()
		{
			string pais = EW_GLOBAL._Empresa._Pais;
			if (string.IsNullOrWhiteSpace(pais))
			{
				pais = "034";
			}
			return pais;
		}

		public override bool _ExportarXLSX(ref string tcNombreFichero)
		{
			return base._ExportarXLSX(ref tcNombreFichero);
		}
	}
}
