/*
 * Builds the SII breakdown of an issued invoice (IFacturaEmitida) from the IVA book rows that
 * belong to one invoice. GenerarEmitidasDetalleTipoDesgloseFactura walks those rows and sorts each
 * by its lowercased operation type. Non-exempt rows are written straight into the IVA breakdown.
 * Exempt and non-subject rows are summed into local flag, amount and cause values that the helpers
 * update by reference, and the two Totales methods turn those sums into tags once the loop ends.
 * The instance field _lFacturaIVAEuropeo is reset for each invoice and raised during the loop, and
 * both the per-row helpers and the totals read it. The remaining method picks the special-regime
 * key and its first additional key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Enum;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
	public partial class AdaptadorComponenteSII
	{

		#region " FACTURAS EMITIDAS SUJETAS EXENTAS, SUJETAS NO NO EXENTAS Y NO SUJETAS "

		/// <summary>
		/// Always sets the main key to OtrosSupuestos, then fills Adicional1 only when the
		/// 1.1-or-later flag is on. Operations 10 and 11 give EmitidaConInversionComprador and 15
		/// gives OperacionRecargoEquivalencia. For any other operation, an IVA303 type of "DEV_IS"
		/// takes precedence over operation key "R", which yields the business-premises key with or
		/// without withholding. Example: operation 12 with IVA303 type "DEV_IS" and key "R" ends up
		/// with OperacionSegúnCriterioCaja. When no branch matches, Adicional1Specified stays as
		/// the caller left it.
		/// </summary>
		private void GenerarEmitidasDetalleClaveRegimenEspecialTrascendenciaCriterioCaja(ref IFacturaEmitida toFE, List<Modelos.Interficies.ILibroFila> toFilas, DatosIVABase toFactura, string tcClaveOperacion)
		{
			// Asigna los valores en IdOperacionesTrascendenciaTributaria tag y AdicionalN según sea preciso en la Versión 1.1
			string lcTipoiva303 = ObtenerTipoIva303(toFilas, toFactura);		// Obtiene el tipo Iva303 de las facturas 417
			int lnOperacion = toFactura._Operacion;		// Operación FIVA

			// Setting this before the version check means invoices below version 1.1 also get
			// OtrosSupuestos, with no additional key.
			toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.OtrosSupuestos;	// POR DEFECTO. ClaveRegimenEspecialOTrascendencia = Otros Supuestos

			if (_lVersion11oSuperior)
			{
				switch (lnOperacion)
				{
					case 10:
					case 11:

						toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = true;
						toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = IdOperacionesTrascendenciaTributariaType.EmitidaConInversionComprador;
						break;
					case 15:

						toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = true;
						toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = IdOperacionesTrascendenciaTributariaType.OperacionRecargoEquivalencia;
						break;

					default:

						// The IVA303 type is only checked when the operation matches neither case
						// above, so it cannot override the 10, 11 or 15 keys.
						if (lcTipoiva303 == "DEV_IS")
						{
							toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = true;
							toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = IdOperacionesTrascendenciaTributariaType.OperacionSegúnCriterioCaja;
						}
						else if (tcClaveOperacion == "R")
						{
							// For key "R" the Specified flag is raised before the variant is
							// chosen, because both branches below fill Adicional1.
							toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = true;

							// The without-withholding variant applies when the invoice is marked
							// _SIIRetArr or when the territory is 5, whatever the invoice says
							// about withholding.
							if (toFactura._SIIRetArr || this._nTerritorio == 5)
							{
								toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = IdOperacionesTrascendenciaTributariaType.OperaciónLocalNegocioSinRetención;
							}
							else
							{
								// Adicional = Operación de arrendamiento de local de negocio
								toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1 = IdOperacionesTrascendenciaTributariaType.OperaciónLocalNegocioConRetención;
							}
						}

						break;
				}
			}
		}

		/// <summary>
		/// Processes each IVA line of the invoice in turn and advances the caller's row cursor
		/// tnIndex once per line. After the first-half-year branch or the operation-type switch,
		/// the exempt and non-subject sums are emitted through the Totales methods. Non-exempt
		/// lines each add one DesgloseIVA entry as they are read. A line whose operation type
		/// matches none of the constants adds nothing to the breakdown but still moves the cursor.
		/// </summary>
		private void GenerarEmitidasDetalleTipoDesgloseFactura(ref IFacturaEmitida toFE, ref int tnIndex, List<Modelos.Interficies.ILibroFila> toFilas, DatosIVABase toFactura, string tcClaveOperacion, bool tlPrimerSemestre)
		{
			// These are compared with _TipoOperacion after ToLower().Trim(), so they must stay
			// lowercase with no surrounding spaces to ever match.
			const string K_OPERACION_NACIONAL_SUJETA_NO_EXENTA = "nacional sujeta no exenta";
			const string K_OPERACION_NACIONAL_SUJETA_EXENTA = "nacional sujeta exenta";
			const string K_OPERACION_COMUNITARIA_SUJETA_EXENTA = "comunitaria sujeta exenta";
			const string K_OPERACION_EXTRACOMUNITARIA_SUJETA_EXENTA = "extracomunitaria sujeta exenta";
			const string K_OPERACION_NACIONAL_NO_SUJETA = "nacional no sujeta";
			const string K_OPERACION_COMUNITARIA_NO_SUJETA = "comunitaria no sujeta";
			const string K_OPERACION_EXTRACOMUNITARIA_NO_SUJETA = "extracomunitaria no sujeta";

			string lcTipoOperacionIVA = "";
			string lcTipoNoExenta = "";

			// Sujeta Exenta
			bool llImporteSujetaExentaServicios = false;
			// Each group uses a flag, a running amount and a cause. The flag tells the totals step
			// whether to write the group at all, so a group whose lines add up to zero is still
			// written once a line has touched it.
			decimal lnImporteSujetaExentaServicios = 0;
			// Every helper that raises a flag also overwrites the matching cause. This starting
			// value therefore never reaches the output, and the cause emitted is the one from the
			// last line that hit the group.
			CausaExencionType lnCausaSujetaExentaServicios = CausaExencionType.OtrosInversionSujetoPasivo;
			bool llImporteSujetaExentaEntregas = false;
			decimal lnImporteSujetaExentaEntregas = 0;
			CausaExencionType lnCausaSujetaExentaEntregas = CausaExencionType.OtrosInversionSujetoPasivo;
			bool llImporteSujetaExentaNormal = false;
			decimal lnImporteSujetaExentaNormal = 0;
			CausaExencionType lnCausaSujetaExentaNormal = CausaExencionType.OtrosInversionSujetoPasivo;

			// No sujeta
			bool llImporteNoSujetaServicios = false;
			decimal lnImporteNoSujetaServicios = 0;
			bool llImporteNoSujetaEntregas = false;
			decimal lnImporteNoSujetaEntregas = 0;
			// National non-subject amounts are split into two groups: the TAI group (cause 2 or
			// key "W") and the group written under the article 7/14 or article 9 tag.
			bool llImporteNoSujetaNormalTAI = false;
			decimal lnImporteNoSujetaNormalTAI = 0;
			bool llImporteNoSujetaNormal7 = false;
			decimal lnImporteNoSujetaNormal7 = 0;

			// This flag is passed by reference through the non-exempt path and can be raised
			// there. Once it is true, the remaining lines only advance tnIndex and are otherwise
			// skipped.
			bool llFacturasRecapitulativasCabecera = false;

			// The flag is reset for each invoice because it is an instance field that the helpers
			// and the totals methods read.
			_lFacturaIVAEuropeo = false;

			List<Modelos.Interficies.ILibroFila> laFilasFacturaIVA = ObtenerLineasFactura(toFilas, toFactura);

			foreach (Modelos.Interficies.ILibroFila laFila in laFilasFacturaIVA)
			{
				// The continue jumps past the tnIndex increment at the bottom of the loop, so the
				// cursor is advanced here as well to keep one step per line.
				if (llFacturasRecapitulativasCabecera) { tnIndex += 1; continue; }		// omite el resto de líneas

				DatosIVABase laIVA = (DatosIVABase) laFila;

				// Assumes _TipoOperacion is not null, since ToLower is called on it directly.
				lcTipoOperacionIVA = laIVA._TipoOperacion.ToLower().Trim();

				bool llTipoOperacionNacionalSujetaExentaConTratamientoNacional = OperacionConTratamientoNacional(laIVA);

				// The OR makes the flag sticky. A line processed before any European line sees
				// false, while every later line and the totals see true.
				_lFacturaIVAEuropeo = _lFacturaIVAEuropeo || OperacionIVAEuropeo(laIVA._Operacion);		// En cuanto TRUE, se queda TRUE

				// Operation 11 lines fill the original-invoice modification data in addition to
				// their normal breakdown handling below.
				if (laIVA._Operacion == 11)
				{
					RellenarEmitidasDetalleDesgloseFacturaModificacionFacturaInicial(ref toFE, laIVA);
				}

				// In the first-half-year branch nothing is added to the sums, so every flag stays
				// false and the totals calls at the end write nothing.
				if (tlPrimerSemestre)
				{
					GenerarEmitidasDetalleDesgloseFacturaPrimerSemestre(ref toFE, laIVA);
				}
				else
				{
					switch (lcTipoOperacionIVA)
					{

						case K_OPERACION_NACIONAL_SUJETA_NO_EXENTA:

							// OperacionConTratamientoNacional decides between the two non-exempt
							// builders. Both share lcTipoNoExenta, which carries the previous
							// line's S1/S2/S3 choice forward.
							if (llTipoOperacionNacionalSujetaExentaConTratamientoNacional)
							{
								GenerarEmitidasDetalleDesgloseTipoOperacionNacionalSujetaNoExentaTratamientoNacional(ref toFE, ref lcTipoNoExenta, laIVA);
							}
							else
							{
								GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormal(ref toFE, ref lcTipoNoExenta, ref llFacturasRecapitulativasCabecera, laFilasFacturaIVA, laIVA);
							}
							break;

						case K_OPERACION_NACIONAL_SUJETA_EXENTA:

							// National and EU/non-EU exempt lines update the same nine variables,
							// so their amounts add into the same Normal, Servicios or Entregas
							// sums.
							GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaExenta(laIVA, ref llImporteSujetaExentaServicios, ref lnImporteSujetaExentaServicios, ref lnCausaSujetaExentaServicios, ref llImporteSujetaExentaEntregas, ref lnImporteSujetaExentaEntregas, ref lnCausaSujetaExentaEntregas, ref llImporteSujetaExentaNormal, ref lnImporteSujetaExentaNormal, ref lnCausaSujetaExentaNormal);
							break;

						case K_OPERACION_COMUNITARIA_SUJETA_EXENTA:
						case K_OPERACION_EXTRACOMUNITARIA_SUJETA_EXENTA:

							GenerarEmitidasDetalleDesgloseFacturaComunitariaSujetaExenta(laIVA, ref llImporteSujetaExentaServicios, ref lnImporteSujetaExentaServicios, ref lnCausaSujetaExentaServicios, ref llImporteSujetaExentaEntregas, ref lnImporteSujetaExentaEntregas, ref lnCausaSujetaExentaEntregas, ref llImporteSujetaExentaNormal, ref lnImporteSujetaExentaNormal, ref lnCausaSujetaExentaNormal);
							break;

						case K_OPERACION_NACIONAL_NO_SUJETA:

							GenerarEmitidasDetalleDesgloseFacturaNacionalNoSujeta(laIVA, tcClaveOperacion, ref llImporteNoSujetaNormalTAI, ref lnImporteNoSujetaNormalTAI, ref llImporteNoSujetaNormal7, ref lnImporteNoSujetaNormal7);
							break;

						case K_OPERACION_COMUNITARIA_NO_SUJETA:

							GenerarEmitidasDetalleDesgloseFacturaComunitariaNoSujeta(laIVA, ref llImporteNoSujetaServicios, ref lnImporteNoSujetaServicios, ref llImporteNoSujetaEntregas, ref lnImporteNoSujetaEntregas);
							break;

						case K_OPERACION_EXTRACOMUNITARIA_NO_SUJETA:

							GenerarEmitidasDetalleDesgloseFacturaExtraComunitariaNoSujeta(laIVA, ref llImporteNoSujetaServicios, ref lnImporteNoSujetaServicios);
							break;
					}
				}

				// Example: the caller passes tnIndex 10 and the invoice has 3 lines. The index
				// reaches 13 inside the loop and 12 after the decrement below, which leaves the
				// cursor on the invoice's last row.
				tnIndex += 1;
			}

			tnIndex -= 1;

			// Exempt totals are written before non-subject totals. Both run after the loop, so
			// they see the final value of _lFacturaIVAEuropeo.
			GenerarEmitidasDetalleTipoDesgloseFacturaSujetaExentaTotales(ref toFE, toFactura, llImporteSujetaExentaServicios, lnImporteSujetaExentaServicios, lnCausaSujetaExentaServicios, llImporteSujetaExentaEntregas, lnImporteSujetaExentaEntregas, lnCausaSujetaExentaEntregas, llImporteSujetaExentaNormal, lnImporteSujetaExentaNormal, lnCausaSujetaExentaNormal);

			GenerarEmitidasDetalleTipoDesgloseFacturaNoSujetaTotales(ref toFE, llImporteNoSujetaServicios, lnImporteNoSujetaServicios, llImporteNoSujetaEntregas, lnImporteNoSujetaEntregas, llImporteNoSujetaNormalTAI, lnImporteNoSujetaNormalTAI, llImporteNoSujetaNormal7, lnImporteNoSujetaNormal7);
		}

		/// <summary>
		/// Passes every argument unchanged to
		/// GenerarEmitidasDetalleTipoDesgloseFacturaNoSujetaTotales.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseFacturaNoSujetaTotales(ref IFacturaEmitida toFE, bool tlImporteNoSujetaServicios, decimal tnImporteNoSujetaServicios, bool tlImporteNoSujetaEntregas, decimal tnImporteNoSujetaEntregas, bool tlImporteNoSujetaNormalTAI, decimal tnImporteNoSujetaNormalTAI, bool tlImporteNoSujetaNormal7, decimal tnImporteNoSujetaNormal7)
		{
			GenerarEmitidasDetalleTipoDesgloseFacturaNoSujetaTotales(ref toFE, tlImporteNoSujetaServicios, tnImporteNoSujetaServicios, tlImporteNoSujetaEntregas, tnImporteNoSujetaEntregas, tlImporteNoSujetaNormalTAI, tnImporteNoSujetaNormalTAI, tlImporteNoSujetaNormal7, tnImporteNoSujetaNormal7);

		}

		/// <summary>
		/// Writes each non-subject group whose flag is set, choosing between the invoice-level
		/// DesgloseFactura and the per-operation DesgloseTipoOperacion according to the European
		/// flag and the invoice type. Groups are written in a fixed order, and a later group that
		/// targets the same tag overwrites an earlier one. For example, the TAI group replaces a
		/// services or goods value already placed in
		/// DesgloseFactura.NoSujeta.ImporteTAIReglasLocalizacion.
		/// </summary>
		private void GenerarEmitidasDetalleTipoDesgloseFacturaNoSujetaTotales(ref IFacturaEmitida toFE, bool tlImporteNoSujetaServicios, decimal tnImporteNoSujetaServicios, bool tlImporteNoSujetaEntregas, decimal tnImporteNoSujetaEntregas, bool tlImporteNoSujetaNormalTAI, decimal tnImporteNoSujetaNormalTAI, bool tlImporteNoSujetaNormal7, decimal tnImporteNoSujetaNormal7)
		{
			if (tlImporteNoSujetaServicios)
			{
				// Services go to the invoice-level breakdown only for European F1 invoices. Goods,
				// further down, also accept F6.
				if (_lFacturaIVAEuropeo && toFE.FacturaEmitidaDetalle.TipoFactura == ClaveTipoFacturaType.F1)
				{
					// Factura Normal de IVA Europeo
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta.ImporteTAIReglasLocalizacion = FormatoDecimalSii(tnImporteNoSujetaServicios);
				}
				else
				{
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.NoSujeta.ImporteTAIReglasLocalizacion = FormatoDecimalSii(tnImporteNoSujetaServicios);
				}

				// ImporteTotal is taken from the services sum only for European invoices.
				if (_lFacturaIVAEuropeo) 
				{
					toFE.FacturaEmitidaDetalle.ImporteTotal = FormatoDecimalSii(tnImporteNoSujetaServicios);
				}
			}

			if (tlImporteNoSujetaEntregas)
			{
				if (_lFacturaIVAEuropeo && (toFE.FacturaEmitidaDetalle.TipoFactura == ClaveTipoFacturaType.F1 || toFE.FacturaEmitidaDetalle.TipoFactura == ClaveTipoFacturaType.F6))
				{
					// Factura Normal o Factura recapitulativa de IVA Europeo
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta.ImporteTAIReglasLocalizacion = FormatoDecimalSii(tnImporteNoSujetaEntregas);
				}
				else
				{
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.NoSujeta.ImporteTAIReglasLocalizacion = FormatoDecimalSii(tnImporteNoSujetaEntregas);
				}

				// This is set for goods whatever the European flag is. Because it runs after the
				// services block, it replaces a services total when both groups exist.
				toFE.FacturaEmitidaDetalle.ImporteTotal = FormatoDecimalSii(tnImporteNoSujetaEntregas);
			}

			if (tlImporteNoSujetaNormalTAI)
			{
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta.ImporteTAIReglasLocalizacion = FormatoDecimalSii(tnImporteNoSujetaNormalTAI);
			}

			if (tlImporteNoSujetaNormal7)
			{
				// With territory 5 the amount goes to the article 9 tag; in any other territory it
				// goes to the articles 7/14 tag.
				if (_nTerritorio == 5)
				{
					// Canarias artículo 9 y otros
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta.ImportePorArticulos9_Otros = FormatoDecimalSii(tnImporteNoSujetaNormal7);
				}
				else
				{
					// artículos 7,14 y otros
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.NoSujeta.ImportePorArticulos7_14_Otros = FormatoDecimalSii(tnImporteNoSujetaNormal7);
				}
			}
		}

		/// <summary>
		/// The header's _SIIExenta text is only used on version 1.1 or later; otherwise an empty
		/// string is passed. The same text goes to the Normal, Servicios and Entregas writers, so
		/// when several groups are flagged, each one lists the same XML rows.
		/// </summary>
		private void GenerarEmitidasDetalleTipoDesgloseFacturaSujetaExentaTotales(ref IFacturaEmitida toFE, DatosIVABase toFactura,
			bool tlImporteSujetaExentaServicios, decimal tnImporteSujetaExentaServicios, CausaExencionType toCausaSujetaExentaServicios,
			bool tlImporteSujetaExentaEntregas, decimal tnImporteSujetaExentaEntregas, CausaExencionType toCausaSujetaExentaEntregas,
			bool tlImporteSujetaExentaNormal, decimal tnImporteSujetaExentaNormal, CausaExencionType toCausaSujetaExentaNormal)
		{
			string lcXmlExenta = _lVersion11oSuperior ? toFactura._SIIExenta.Trim() : "";

			if (tlImporteSujetaExentaNormal)
			{
				GenerarEmitidasDetalleDesgloseFacturaSujetaExentaTotalesNormal(ref toFE, lcXmlExenta, tnImporteSujetaExentaNormal, toCausaSujetaExentaNormal);
			}

			if (tlImporteSujetaExentaServicios)
			{
				GenerarEmitidasDetalleDesgloseTipoOperacionSujetaExentaTotalesServicios(ref toFE, lcXmlExenta, tnImporteSujetaExentaServicios, toCausaSujetaExentaServicios);
			}

			if (tlImporteSujetaExentaEntregas)
			{
				GenerarEmitidasDetalleDesgloseTipoOperacionSujetaExentaTotalesEntregas(ref toFE, lcXmlExenta, tnImporteSujetaExentaEntregas, toCausaSujetaExentaEntregas);
			}
		}

		/// <summary>
		/// With no XML, writes a single Exenta node holding the summed amount and the last cause.
		/// With XML, it builds one ExentaList entry per row from the "causa" and "base" columns,
		/// and the summed amount and cause passed in are not used.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseTipoOperacionSujetaExentaTotalesEntregas(ref IFacturaEmitida toFE, string tcXmlExenta, decimal tnImporteSujetaExentaEntregas, CausaExencionType toCausaSujetaExentaEntregas)
		{
			if (string.IsNullOrWhiteSpace(tcXmlExenta))
			{
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.Exenta.CausaExencionSpecified = true;
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.Exenta.CausaExencion = toCausaSujetaExentaEntregas;
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.Exenta.BaseImponible = FormatoDecimalSii(tnImporteSujetaExentaEntregas);       
			}
			else
			{
				// The list is flagged as instantiated before Create and Add are called on
				// ExentaList.
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaListInstantiated = true;
				// If the table has no rows, the list stays flagged but empty.
				DataTable laExenta = XmlToDatatable(tcXmlExenta);

				foreach (DataRow laFilaExenta in laExenta.Rows)
				{
					// Create produces an entry, but the entry only becomes part of the list when
					// Add is called at the end of the loop body.
					ISujetaExenta laExentaServicios = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.Create();

					laExentaServicios.CausaExencionSpecified = true;
					laExentaServicios.CausaExencion = ObtenerCausaSujetaExenta(laFilaExenta["causa"]);
					laExentaServicios.BaseImponible = FormatoDecimalSii(laFilaExenta["base"]);

					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.Entrega.Sujeta.ExentaList.Add(laExentaServicios);
				}
			}
		}

		/// <summary>
		/// Same logic as the goods writer, targeting PrestacionServicios.Sujeta instead of
		/// Entrega.Sujeta.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseTipoOperacionSujetaExentaTotalesServicios(ref IFacturaEmitida toFE, string tcXmlExenta, decimal tnImporteSujetaExentaServicios, CausaExencionType toCausaSujetaExentaServicios)
		{
			if (string.IsNullOrWhiteSpace(tcXmlExenta))
			{
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.Exenta.CausaExencionSpecified = true;
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.Exenta.CausaExencion = toCausaSujetaExentaServicios;
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.Exenta.BaseImponible = FormatoDecimalSii(tnImporteSujetaExentaServicios);
			}
			else
			{
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaListInstantiated = true;
				DataTable laExenta = XmlToDatatable(tcXmlExenta);

				foreach (DataRow laFilaExenta in laExenta.Rows)
				{
					ISujetaExenta laExentaServicios = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.Create();

					laExentaServicios.CausaExencionSpecified = true;
					laExentaServicios.CausaExencion = ObtenerCausaSujetaExenta(laFilaExenta["causa"]);
					laExentaServicios.BaseImponible = FormatoDecimalSii(laFilaExenta["base"]);

					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseTipoOperacion.PrestacionServicios.Sujeta.ExentaList.Add(laExentaServicios);
				}
			}
		}

		/// <summary>
		/// Same logic as the goods writer, targeting the invoice-level DesgloseFactura.Sujeta. The
		/// totals method calls this one first.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseFacturaSujetaExentaTotalesNormal(ref IFacturaEmitida toFE, string tcXmlExenta, decimal tnImporteSujetaExentaNormal, CausaExencionType toCausaSujetaExentaNormal)
		{
			if (string.IsNullOrWhiteSpace(tcXmlExenta))
			{
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.Exenta.CausaExencionSpecified = true;
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.Exenta.CausaExencion = toCausaSujetaExentaNormal;
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.Exenta.BaseImponible = FormatoDecimalSii(tnImporteSujetaExentaNormal);
			}
			else
			{
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaListInstantiated = true;
				DataTable laExenta = XmlToDatatable(tcXmlExenta);

				foreach (DataRow laFilaExenta in laExenta.Rows)
				{
					ISujetaExenta laExentaNormal = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.Create();

					laExentaNormal.CausaExencionSpecified = true;
					laExentaNormal.CausaExencion = ObtenerCausaSujetaExenta(laFilaExenta["causa"]);
					laExentaNormal.BaseImponible = FormatoDecimalSii(laFilaExenta["base"]);

					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.ExentaList.Add(laExentaNormal);
				}
			}
		}

		/// <summary>
		/// EU and non-EU non-subject lines both go into the services sum here, using the line's
		/// _Importe.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseFacturaExtraComunitariaNoSujeta(DatosIVABase toIVA, ref bool tlImporteNoSujetaServicios, ref decimal tnImporteNoSujetaServicios)
		{
			tlImporteNoSujetaServicios = true;
			tnImporteNoSujetaServicios += toIVA._Importe;
		}

		private void GenerarEmitidasDetalleDesgloseFacturaComunitariaNoSujeta(DatosIVABase toIVA, ref bool tlImporteNoSujetaServicios, ref decimal tnImporteNoSujetaServicios, ref bool tlImporteNoSujetaEntregas, ref decimal tnImporteNoSujetaEntregas)
		{
			// A line of IVA303 type "DEV_IN" counts as a service even when _IVAServ is false.
			bool llDevengoInversionSP = toIVA._SII_IVA303_417 == "DEV_IN";

			if (toIVA._IVAServ || llDevengoInversionSP)
			{
				tlImporteNoSujetaServicios = true;

				// Depends on the European flag as it stands when this line is read. Example: an
				// earlier service line adds _Importe, and this line, once the flag is true, adds
				// _Base to the same sum.
				if (_lFacturaIVAEuropeo)
				{
					// El programa, imprime en los campos importe la base de la factura porque el IVA viene a 0. Para mostrar el dato ImporteTotal se hace esto:
					tnImporteNoSujetaServicios += toIVA._Base;
				}
				else
				{
					// El programa ajusta el IVA a 0 por tanto debemos forzar la visualización en el campo importe
					tnImporteNoSujetaServicios += toIVA._Importe;
				}
			}  
			else
			{
				// Goods always add _Base, with or without the European flag.
				tlImporteNoSujetaEntregas = true;
				tnImporteNoSujetaEntregas += toIVA._Base;
			}
		}

		private void GenerarEmitidasDetalleDesgloseFacturaNacionalNoSujeta(DatosIVABase toIVA, string tcClaveOperacion, ref bool tlImporteNoSujetaNormalTAI, ref decimal tnImporteNoSujetaNormalTAI, ref bool tlImporteNoSujetaNormal7, ref decimal tnImporteNoSujetaNormal7)
		{
			decimal lnImporteSIIOperacionNoSujeta = toIVA._Importe;

			// Cause 2 or operation key "W" sends the amount to the TAI group. Every other cause,
			// including unset values, goes to the article 7/14 (or article 9 in territory 5)
			// group.
			if (toIVA._CausaOperacionNoSujeta == 2 || tcClaveOperacion == "W")
			{
				tlImporteNoSujetaNormalTAI = true;
				tnImporteNoSujetaNormalTAI += lnImporteSIIOperacionNoSujeta;
			}
			else
			{
				tlImporteNoSujetaNormal7 = true;
				tnImporteNoSujetaNormal7 += lnImporteSIIOperacionNoSujeta;
			}
		}

		/// <summary>
		/// Sends an EU or non-EU exempt line either to the invoice-level Normal group or to the
		/// goods group. The services variables are accepted but never changed here.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseFacturaComunitariaSujetaExenta(DatosIVABase toIVA,
			ref bool tlImporteSujetaExentaServicios, ref decimal tnImporteSujetaExentaServicios, ref CausaExencionType toCausaSujetaExentaServicios,
			ref bool tlImporteSujetaExentaEntregas, ref decimal tnImporteSujetaExentaEntregas, ref CausaExencionType toCausaSujetaExentaEntregas,
			ref bool tlImporteSujetaExentaNormal, ref decimal tnImporteSujetaExentaNormal, ref CausaExencionType toCausaSujetaExentaNormal)
		{
			decimal lnImporteSIISujetaExenta = toIVA._Importe;
			// In territory 5 the exemption cause is read from the Canarias field; otherwise the
			// general field is used. ObtenerCausaSujetaExenta maps it to the enum.
			object lnCausaSIISujetaExenta = _nTerritorio == 5 ? toIVA._CausaOperacionSujetaCanarias : toIVA._CausaOperacionSujeta;
			bool llSIIDevengoOperacionesPorCuentaPropia = toIVA._SII_IVA303_417 == "DEV_OP";   // OpCuentaPropiaConLugarEnTAIEuropeo | ProvCanariasAlResto | CanariasAPenin | CanariasOtrProv
			string lcNIF = toIVA._NIF.Trim();
			int lnComunitarioCliente = toIVA._ComunitarioCliente;
			// The counterpart counts as European only when the trimmed NIF does not start with "N"
			// and _ComunitarioCliente is neither 2 nor 3.
			bool llClienteOproveedorEuropeoEuropeo = !lcNIF.StartsWith("N") && lnComunitarioCliente != 2 && lnComunitarioCliente != 3;

			// Both conditions are needed for the Normal group. Example: a "DEV_OP" line whose
			// _ComunitarioCliente is 2 goes to Entregas.
			if (llSIIDevengoOperacionesPorCuentaPropia && llClienteOproveedorEuropeoEuropeo)
			{
				tlImporteSujetaExentaNormal = true;
				tnImporteSujetaExentaNormal += lnImporteSIISujetaExenta;
				toCausaSujetaExentaNormal = ObtenerCausaSujetaExenta(lnCausaSIISujetaExenta);
			}
			else
			{
				tlImporteSujetaExentaEntregas = true;
				tnImporteSujetaExentaEntregas += lnImporteSIISujetaExenta;
				toCausaSujetaExentaEntregas = ObtenerCausaSujetaExenta(lnCausaSIISujetaExenta);
			}
		}

		/// <summary>
		/// The checks are applied in order. A "DEV_OP" line with a NIF not starting with "N" goes
		/// to Normal. Otherwise, a line with national treatment that is not "NSECDD" is split by
		/// _IVAServ into Servicios or Entregas. Everything else falls back to Normal.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaExenta(DatosIVABase toIVA,
			ref bool tlImporteSujetaExentaServicios, ref decimal tnImporteSujetaExentaServicios, ref CausaExencionType toCausaSujetaExentaServicios,
			ref bool tlImporteSujetaExentaEntregas, ref decimal tnImporteSujetaExentaEntregas, ref CausaExencionType toCausaSujetaExentaEntregas,
			ref bool tlImporteSujetaExentaNormal, ref decimal tnImporteSujetaExentaNormal, ref CausaExencionType toCausaSujetaExentaNormal)
		{
			string lcSIIDetalleIva = toIVA._SII_IVA303_417;
			bool llIVAServicios = toIVA._IVAServ;
			bool llOperacionNacionalAfectoTAIEU = OperacionConTratamientoNacional(toIVA);
			bool llRectificativaOperacionesEnCeuta = lcSIIDetalleIva == "NSECDD";
			decimal lnImporteSIISujetaExenta = toIVA._Importe;
			object lnCausaSIISujetaExenta = _nTerritorio == 5 ? toIVA._CausaOperacionSujetaCanarias : toIVA._CausaOperacionSujeta;
			bool llSIIDevengoOperacionesPorCuentaPropia = lcSIIDetalleIva == "DEV_OP";   // OpCPConTAIEu | ProvCtaPropiaDePenAConCan | ProvCtaPropiaDeCanAPen_Ceuta | ProvCtaPropiaDeCandeAProvCan_Melilla
			string lcNIF = toIVA._NIF.Trim();

			// Estamos seguros de que es un factura de exenta (por eso estamos aquí)
			if (llSIIDevengoOperacionesPorCuentaPropia && !lcNIF.StartsWith("N"))
			{
				// This branch is tested first, so a "DEV_OP" line goes to Normal even when it also
				// has national treatment.
				tlImporteSujetaExentaNormal = true;
				tnImporteSujetaExentaNormal += lnImporteSIISujetaExenta;
				toCausaSujetaExentaNormal = ObtenerCausaSujetaExenta(lnCausaSIISujetaExenta);
			}
			else if (llOperacionNacionalAfectoTAIEU && !llRectificativaOperacionesEnCeuta)
			{
				// Only in this branch does the services flag choose the group; in the other two
				// branches _IVAServ has no effect.
				if (llIVAServicios)
				{
					tlImporteSujetaExentaServicios = true;
					tnImporteSujetaExentaServicios += lnImporteSIISujetaExenta;
					toCausaSujetaExentaServicios = ObtenerCausaSujetaExenta(lnCausaSIISujetaExenta);
				}
				else
				{
					tlImporteSujetaExentaEntregas = true;
					tnImporteSujetaExentaEntregas += lnImporteSIISujetaExenta;
					toCausaSujetaExentaEntregas = ObtenerCausaSujetaExenta(lnCausaSIISujetaExenta);
				}
			}
			else
			{
				tlImporteSujetaExentaNormal = true;
				tnImporteSujetaExentaNormal += lnImporteSIISujetaExenta;
				toCausaSujetaExentaNormal = ObtenerCausaSujetaExenta(lnCausaSIISujetaExenta);
			}
		}

		/// <summary>
		/// Sets the invoice-wide TipoNoExenta and adds one DesgloseIVA entry for this line.
		/// TipoNoExenta is a single field, so each line overwrites it, and the value left in
		/// tcTipoNoExenta lets the next line detect a mix. Example: the first line is not DEV_IS
		/// and gets S1, so tcTipoNoExenta becomes "S1". A second line with DEV_IS finds "S1", which
		/// is neither empty nor "S2", so the invoice becomes S3.
		/// </summary>
		private void GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormal(ref IFacturaEmitida toFE, ref string tcTipoNoExenta, ref bool tlSaltarLineas, List<Modelos.Interficies.ILibroFila> toLineas, DatosIVABase toIVA)
		{
			// True when the counterpart carries the surcharge flag and the line is IVA-subject at
			// zero. Such lines still get the surcharge fields below even when _PorcenRec is 0.
			bool llIvaCeroConRecargoCortoPalo = toIVA._RecargoCliPro && toIVA._IVASujetoCero;      // Administración o particular con recargo con IVA 0, no corresponde con equivalencia de bienes, Hay que declararla dentro del Op. Inter. por el concepto "entregas con IVA o sin inversión destino", "NO" dentro de Exentas...
			bool llOperacion38 = toIVA._Operacion == 38;

			// A European invoice, or operation 38, forces S1 without looking at earlier lines. It
			// still updates tcTipoNoExenta, which affects the lines that follow.
			if (_lFacturaIVAEuropeo || llOperacion38)
			{
				toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S1;
			}
			else if (toIVA._SII_IVA303_417 == "DEV_IS")
			{
				// SII_SETIVA304 = "DEV_IS"
				if (!string.IsNullOrWhiteSpace(tcTipoNoExenta) && tcTipoNoExenta != "S2")
				{
					// An earlier non-DEV_IS line left "S1" (or an earlier mix left "S3"), so
					// adding a DEV_IS line makes the invoice S3.
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S3;
				}
				else
				{
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S2;
				}
			}
			else
			{
				// Mirror of the DEV_IS case: a line after an "S2" or "S3" gives S3, and a first
				// line or one after "S1" stays S1.
				if (!string.IsNullOrWhiteSpace(tcTipoNoExenta) && tcTipoNoExenta != "S1")
				{
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S3;
				}
				else
				{
					toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta = TipoOperacionSujetaNoExentaType.S1;
				}
			}

			// The enum name is stored in uppercase and trimmed so the "S1"/"S2" comparisons above
			// match on the next line.
			tcTipoNoExenta = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.TipoNoExenta.ToString().Trim().ToUpper();

			// The entry is only created here; it joins the list at the end of the method, after
			// whichever branch fills it.
			IDetalleIvaEmitida laTipoImpositivo304 = toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Create();

			// Operation 15 lines that are not DEV_IS are filled by the REBU helper. That helper
			// receives the row list and the skip flag, which lets it stop the caller from
			// processing the remaining lines.
			if (toIVA._Operacion == 15 && toIVA._SII_IVA303_417 != "DEV_IS")
			{
				GenerarEmitidasDetalleDesgloseFacturaNacionalSujetaNoExentaNormalREBU(ref toFE, ref laTipoImpositivo304, ref tlSaltarLineas, toLineas);
			}
			else
			{
				laTipoImpositivo304.TipoImpositivo = FormatoDecimalSii(toIVA._PorcenIVA, 3, 2);
				laTipoImpositivo304.BaseImponible = FormatoDecimalSii(toIVA._Base);
				laTipoImpositivo304.CuotaRepercutida = FormatoDecimalSii(toIVA._IVA, 3, 2);

				// Surcharge fields are written only outside territory 5, and only when the
				// surcharge rate is positive or the zero-IVA surcharge case above applies.
				if ((toIVA._PorcenRec > 0 | llIvaCeroConRecargoCortoPalo) && this._nTerritorio != 5)
				{
					laTipoImpositivo304.TipoRecargoEquivalencia = FormatoDecimalSii(toIVA._PorcenRec, 3, 2);
					laTipoImpositivo304.CuotaRecargoEquivalencia = FormatoDecimalSii(toIVA._Recargo);
				}
			}

			// Each non-exempt line adds its own entry, so an invoice with several rates ends up
			// with one DesgloseIVA entry per line.
			toFE.FacturaEmitidaDetalle.TipoDesglose.DesgloseFactura.Sujeta.NoExenta.DesgloseIVA.Add(laTipoImpositivo304);
		}
		#endregion

	}
}
