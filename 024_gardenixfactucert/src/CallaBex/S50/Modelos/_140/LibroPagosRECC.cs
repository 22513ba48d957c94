/*
 * Builds the cash-basis payments book records for model 140 by overriding the model 240 version:
 * header objects for registrations and annulments, and one payment entry per book row. Before the
 * base class loads rows, _AddPagosRECC rewrites each row's "concepto" column from its account
 * code, and the filas methods later read that code through DatosIVAFactucert._Concepto. For each
 * row the filas methods fill invoice, date, amount and payment data, then add the issuer's tax
 * identifier and, for movements at or after a fixed cutoff, an expense concept mapped to
 * ConceptoEnum. Each filas method expects the envelope built by its matching cabecera method and
 * returns false for any other object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.ComModel._140.Invoice;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;
using gardenix.factucert.Negocio.Clases.ModelosFiscalLibros;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using ConceptoEnum = CallaBex.Batuz.Interfaces.Entities.ConceptoEnum;
using OperacionEnum = CallaBex.Batuz.Interfaces.Entities.OperacionEnum;
using CapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.CapituloModelo140Enum;
using SubcapituloModelo140Enum = CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.SubcapituloModelo140Enum;

namespace CallaBex.S50.Modelos._140
{
	public class LibroPagosRECC : _240.LibroPagosRECC
	{
		/// <summary>
		/// Account prefixes whose concept code is not simply the first three digits.
		/// RevisarConcepto checks a five-character and then a two-character prefix against these
		/// keys before falling back to three characters.
		/// </summary>
		private Dictionary<string, string> _dictConceptos = new Dictionary<string, string>() { { "64201", "SEGURIDAD SOCIAL A CARGO DE LA EMPRESA: AUTÓNOMOS" }, { "64202", "SEGURIDAD SOCIAL A CARGO DE LA EMPRESA: EMPLEADOS" }, { "65", "OTROS GASTOS DE GESTIÓN" }, { "66", "GASTOS FINANCIEROS" }, { "67", "GASTOS EXCEPCIONALES" }, { "69", "PÉRDIDAS POR DETERIORO Y OTRAS DOTACIONES" } };

		#region CONSTRUCTOR
		public LibroPagosRECC() { }

		public LibroPagosRECC(IModeloFiscalLibros toModeloFiscalLibros) : base(toModeloFiscalLibros) { }
		#endregion

		#region METODOS PRIVADOS
		/// <summary>
		/// Sets the invoice issuer's identifier on a new payment, but rows flagged _SII1FNoid get
		/// none. IdentificadorFiscalFactucert fills oOtro through its ref parameter. A non-blank
		/// NIF result puts the row's _NIF in Item_NIF; otherwise a foreign identifier goes in
		/// Item_IDOtro. The issuer object from _DatosXMLFilasAltas keeps its name either way.
		/// </summary>
		private void IdentificadorFiscal(ref ICriterioCajaPagoPFCom toDatosCriterioCaja_Pagos,
										ILibroFila toLibroFila)
		{
			if (((IDatosIVA)toLibroFila)._SII1FNoid)
				return;

			IIDOtroCom oOtro = new CallaBex.Batuz.Entities.ComModel._140.Common.IDOtroCom();
			using (IdentificadorFiscalFactucert objIDFiscal = new IdentificadorFiscalFactucert(this, toLibroFila, ref oOtro))
			{
				if (!string.IsNullOrWhiteSpace(objIDFiscal._Item_Nif))
				{
					toDatosCriterioCaja_Pagos.OperacionOriginal.ConFactura.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
				}
				else if (objIDFiscal._IDOtroCom != null)
				{
					toDatosCriterioCaja_Pagos.OperacionOriginal.ConFactura.EmisorFacturaRecibida.Item_IDOtro = oOtro;
				}
			}
		}

		/// <summary>
		/// Annulment counterpart of IdentificadorFiscal. It first gives ConFactura a fresh
		/// DocumentoCom issuer, because the initializer in _DatosXMLFilasBajas sets none. Rows
		/// flagged _SII1FNoid return before that and keep no issuer.
		/// </summary>
		private void IdentificadorFiscalBaja(ref IAnulacionCriterioCajaPagoPFCom toDatosCriterioCaja_Pagos,
											 ILibroFila toLibroFila)
		{
			if (((IDatosIVA)toLibroFila)._SII1FNoid)
				return;

			IIDOtroCom oOtro = new CallaBex.Batuz.Entities.ComModel._140.Common.IDOtroCom();
			using (IdentificadorFiscalFactucert objIDFiscal = new IdentificadorFiscalFactucert(this, toLibroFila, ref oOtro))
			{
				toDatosCriterioCaja_Pagos.IDPago.OperacionOriginal.ConFactura.EmisorFacturaRecibida = new CallaBex.Batuz.Entities.ComModel._140.Common.DocumentoCom();
				if (!string.IsNullOrWhiteSpace(objIDFiscal._Item_Nif))
				{
					toDatosCriterioCaja_Pagos.IDPago.OperacionOriginal.ConFactura.EmisorFacturaRecibida.Item_NIF = toLibroFila._NIF;
				}
				else if (oOtro != null)
				{
					toDatosCriterioCaja_Pagos.IDPago.OperacionOriginal.ConFactura.EmisorFacturaRecibida.Item_IDOtro = oOtro;
				}
			}
		}

		/// <summary>
		/// True for a movement on or after the cutoff. Both concept methods and RevisarConcepto
		/// gate all concept handling on it.
		/// </summary>
		private bool EsMovimiento2024OPosterior(DateTime tdDateTime) => tdDateTime >= new DateTime(2024, 1, 1);

		/// <summary>
		/// Adds the concept to a registration payment only for movements at or after the cutoff
		/// whose code Concepto recognises. A blank or unknown code leaves ConceptoSpecified unset.
		/// For earlier movements it clears the row's _Concepto instead.
		/// </summary>
		private void ConceptoPago(ref ICriterioCajaPagoPFCom toICriterioCajaPagoPJCom, ILibroFila toILibroFila)
		{
			if (EsMovimiento2024OPosterior(Convert.ToDateTime(toILibroFila._FechaRECC)))
			{
				string sConcepto = ((DatosIVAFactucert)toILibroFila)._Concepto;
				if (!string.IsNullOrWhiteSpace(sConcepto))
				{
					ConceptoEnum oConcepto;
					bool lConceptoSpecified;
					oConcepto = Concepto(sConcepto, out lConceptoSpecified);
					if (lConceptoSpecified)
					{
						toICriterioCajaPagoPJCom.OperacionOriginal.ConFactura.ConceptoSpecified = true;
						toICriterioCajaPagoPJCom.OperacionOriginal.ConFactura.Concepto = oConcepto;
					}
				}
			}
			else
			{
				((DatosIVAFactucert)toILibroFila)._Concepto = string.Empty;
			}
		}

		/// <summary>
		/// Annulment counterpart of ConceptoPago. It has no blank check because Concepto already
		/// reports a blank code as unmatched. For earlier movements it leaves the row's _Concepto
		/// as it is.
		/// </summary>
		private void ConceptoBajaPago(ref IAnulacionCriterioCajaPagoPFCom toDatosCriterioCaja_Pagos, ILibroFila toILibroFila)
		{
			if (EsMovimiento2024OPosterior(Convert.ToDateTime(toILibroFila._FechaRECC)))
			{
				string conceptoRecc = ((DatosIVAFactucert)toILibroFila)._Concepto;
				bool conceptoSpecified;
				ConceptoEnum concepto = Concepto(conceptoRecc, out conceptoSpecified);
				if (conceptoSpecified)
				{
					toDatosCriterioCaja_Pagos.IDPago.OperacionOriginal.ConFactura.ConceptoSpecified = true;
					toDatosCriterioCaja_Pagos.IDPago.OperacionOriginal.ConFactura.Concepto = concepto;
				}
			}
		}

		/// <summary>
		/// Maps a concept code to ConceptoEnum. The out flag tells callers whether the code
		/// matched. On no match the flag is false and Item600 is returned only so the method has a
		/// value, so callers must test the flag before using the result.
		/// </summary>
		private ConceptoEnum Concepto(string tcConcepto, out bool tlConceptoSpecified)
		{
			tlConceptoSpecified = true;

			// Matching is exact, so a code with surrounding spaces, or an unlisted code such as
			// "630", falls through to the unmatched path.
			switch (tcConcepto)
			{
				case "600":
					return ConceptoEnum.Item600;
				case "601":
					return ConceptoEnum.Item601;
				case "602":
					return ConceptoEnum.Item602;
				case "606":
					return ConceptoEnum.Item606;
				case "607":
					return ConceptoEnum.Item607;
				case "608":
					return ConceptoEnum.Item608;
				case "609":
					return ConceptoEnum.Item609;
				case "620":
					return ConceptoEnum.Item620;
				case "621":
					return ConceptoEnum.Item621;
				case "622":
					return ConceptoEnum.Item622;
				case "623":
					return ConceptoEnum.Item623;
				case "624":
					return ConceptoEnum.Item624;
				case "625":
					return ConceptoEnum.Item625;
				case "626":
					return ConceptoEnum.Item626;
				case "627":
					return ConceptoEnum.Item627;
				case "628":
					return ConceptoEnum.Item628;
				case "629":
					return ConceptoEnum.Item629;
				case "631":
					return ConceptoEnum.Item631;
				case "634":
					return ConceptoEnum.Item634;
				case "639":
					return ConceptoEnum.Item639;
				case "640":
					return ConceptoEnum.Item640;
				case "641":
					return ConceptoEnum.Item641;
				case "64201":
					return ConceptoEnum.Item64201;
				case "64202":
					return ConceptoEnum.Item64202;
				case "643":
					return ConceptoEnum.Item643;
				case "644":
					return ConceptoEnum.Item644;
				case "649":
					return ConceptoEnum.Item649;
				case "65":
					return ConceptoEnum.Item65;
				case "66":
					return ConceptoEnum.Item66;
				case "67":
					return ConceptoEnum.Item67;
				case "680":
					return ConceptoEnum.Item680;
				case "681":
					return ConceptoEnum.Item681;
				case "682":
					return ConceptoEnum.Item682;
				case "69":
					return ConceptoEnum.Item69;
			}
			tlConceptoSpecified = false;
			return ConceptoEnum.Item600;
		}

		/// <summary>
		/// Derives the concept code for one payment row. Abono rows keep their own concepto,
		/// trimmed. Other rows dated before the cutoff, or whose account has fewer than five
		/// characters, get an empty code. Otherwise the account prefix decides: "6420100001"
		/// matches "64201"; "6650000" misses "66500" but matches "66"; "6290001" matches neither
		/// and yields "629".
		/// </summary>
		private string RevisarConcepto(DataRow tdrPagoRecc)
		{
			if (Convert.ToBoolean(tdrPagoRecc["abono"]))
			{
				return Convert.ToString(tdrPagoRecc["concepto"]).Trim();
			}

			if (!EsMovimiento2024OPosterior(Convert.ToDateTime(tdrPagoRecc["fecharecc"])))
			{
				return "";
			}
			string cuentaeos = Convert.ToString(tdrPagoRecc["cuentaeos"]).Trim();
			if (string.IsNullOrWhiteSpace(cuentaeos) || cuentaeos.Length < 5)
			{
				return "";
			}
			string sConcepto5 = cuentaeos.Substring(0, 5);
			if (_dictConceptos.ContainsKey(sConcepto5))
			{
				return sConcepto5;
			}
			string sConcepto2 = cuentaeos.Substring(0, 2);
			if (_dictConceptos.ContainsKey(sConcepto2))
			{
				return sConcepto2;
			}
			// The length check above guarantees at least five characters, so this substring cannot
			// run past the end.
			return cuentaeos.Substring(0, 3);
		}
		#endregion

		#region METODOS PROTEGIDOS DE ALTAS
		/// <summary>
		/// Creates the registration envelope and its 140 header, using chapter Item5 and subchapter
		/// Item12 and the operation type mapped from toTipoOperacionLibro. _DatosXMLFilasAltas
		/// later fills its Pagos.
		/// </summary>
		protected override object _DatosXMLCabeceraAltas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
		{
			CriterioCajaCriterioCobrosYPagos_PagosCom toDatosCriterioCaja_Pagos = new CriterioCajaCriterioCobrosYPagos_PagosCom();
			OperacionEnum oOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

			toDatosCriterioCaja_Pagos.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CapituloModelo140Enum.Item5, SubcapituloModelo140Enum.Item12, oOperacion, tnEjercicio);

			return toDatosCriterioCaja_Pagos;
		}

		/// <summary>
		/// Normalises the concepto column of every loaded payment row before the base class
		/// processes the rows. The concept read later therefore comes from the account code, except
		/// for abono rows. The step is skipped when there is no table, no concepto column or no
		/// rows.
		/// </summary>
		protected override void _AddPagosRECC()
		{
			ModeloFiscalLibrosBase objLibros = _oModeloFiscalLibros as ModeloFiscalLibrosBase;
			if ((objLibros._DatosPagosRECC != null)
				&& objLibros._DatosPagosRECC.Columns.Contains("concepto")
				&& (objLibros._DatosPagosRECC.Rows.Count > 0))
			{
				// ToList materialises the rows before writing, and every row's concepto is
				// overwritten, including abono rows whose value is only trimmed.
				objLibros._DatosPagosRECC.AsEnumerable().ToList().ForEach(r => r["concepto"] = RevisarConcepto(r));
			}
			base._AddPagosRECC();
		}

		protected override bool _DatosXMLFilasAltas(ref object toDatosCriterioCaja_Pagos, List<ILibroFila> tstFilas)
		{
			// Returns false without changes when given anything other than the registration
			// envelope.
			if (!(toDatosCriterioCaja_Pagos is ICriterioCajaCriterioCobrosYPagos_PagosCom _datosCriterioCaja_Pagos))
				return false;

			ICriterioCajaPagoPFCom[] aObjCriterioCajaPagoPF = null;

			int lnCount = tstFilas.Count;
			int lnI = 0;
			// One entry per row in list order. An empty list yields an empty Pagos array and still
			// returns true.
			aObjCriterioCajaPagoPF = new CriterioCajaPagoPFCom[lnCount];
			// Meter los pagos correspondientres
			foreach (ILibroFila objRowDatos in tstFilas)
			{
				string sNumFacturaComprsa;
				// Gets the purchase invoice number and, through the out parameter, its series.
				sNumFacturaComprsa = _oLibroFactuCert._ToXML._FacturaCompraSII(objRowDatos, out string sSerieFacturaSII);

				// Amounts are formatted with two decimals and dates through _Fecha. The issuer
				// starts with only its name; the identifier and concept are added by the two calls
				// below.
				ICriterioCajaPagoPFCom oCriterioCajaPagoPF = new CriterioCajaPagoPFCom
				{
					Epigrafe = ((DatosIVAFactucert)objRowDatos)._Epigrafe,
					OperacionOriginal = new OperacionOriginalPagoCom
					{
						ConFactura = new PagoConFacturaCom
						{
							SerieFactura = sSerieFacturaSII,
							NumFactura = sNumFacturaComprsa,
							FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(objRowDatos._FechaExpedicion)),
							EmisorFacturaRecibida = new DocumentoPersonaCom { ApellidosNombreRazonSocial = objRowDatos._NombreRazonSocial }
						}
					},
					FechaPago = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(objRowDatos._FechaRECC)),
					ImportePagado = _oLibroFactuCert._ToXML._Importe(objRowDatos._ImporteRECC, 2),
					CuotaIVASoportada = _oLibroFactuCert._ToXML._Importe(objRowDatos._IVA, 2),
					CuotaIVADeducible = _oLibroFactuCert._ToXML._Importe(objRowDatos._IVADeducible, 2),
					MedioDePagoSpecified = true,
					MedioDePago = _oLibroFactuCert._ToXML._MedioCobroPagoRECC(objRowDatos._MedioRECC),
					DescripcionMedio = objRowDatos._CuentaODescripcionMedioRECC.Trim()
				};


				IdentificadorFiscal(ref oCriterioCajaPagoPF, objRowDatos);

				ConceptoPago(ref oCriterioCajaPagoPF, objRowDatos);

				aObjCriterioCajaPagoPF[lnI] = oCriterioCajaPagoPF;

				lnI++;
			}

			_datosCriterioCaja_Pagos.Pagos = aObjCriterioCajaPagoPF;

			return true;
		}
		#endregion

		#region METODOS PROTEGIDOS DE BAJAS
		/// <summary>
		/// Same header as for registrations, but on the annulment envelope type.
		/// </summary>
		protected override object _DatosXMLCabeceraBajas(TipoOperacionLibro toTipoOperacionLibro, int tnEjercicio)
		{
			CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom toDatosCriterioCaja_Pagos = new CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom();
			OperacionEnum oOperacion = _oLibroFactuCert._TipoOperacion(toTipoOperacionLibro);

			//Cabecera
			toDatosCriterioCaja_Pagos.Cabecera = _oLibroFactuCert._ToXML._DatosCabecera140(_oLibroFactuCert._ModeloLibroXML, CapituloModelo140Enum.Item5, SubcapituloModelo140Enum.Item12, oOperacion, tnEjercicio);

			return toDatosCriterioCaja_Pagos;
		}

		protected override bool _DatosXMLFilasBajas(ref object toDatosCriterioCaja_Pagos, List<ILibroFila> tlstFilas)
		{
			// Returns false without changes unless given the annulment envelope.
			if (!(toDatosCriterioCaja_Pagos is ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom _datosCriterioCaja_Pagos))
				return false;

			IAnulacionCriterioCajaPagoPFCom[] aObjCriterioCajaPagoPF = null;

			int lnCount = tlstFilas.Count;
			int lnI = 0;
			// Sized to the row count and filled in list order, as for registrations.
			aObjCriterioCajaPagoPF = new CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation.IAnulacionCriterioCajaPagoPFCom[lnCount];
			// Meter los pagos correspondientres
			foreach (ILibroFila objRowDatos in tlstFilas)
			{
				string sNumFacturaComprsa,
					   sSerieFacturaSII;
				sNumFacturaComprsa = _oLibroFactuCert._ToXML._FacturaCompraSII(objRowDatos, out sSerieFacturaSII);

				// An annulment carries only the fields that identify the original payment:
				// epigraph, payment date, and invoice series, number and issue date. It has no
				// amounts or payment medium.
				IAnulacionCriterioCajaPagoPFCom oCriterioCajaPagoPF = new CallaBex.Batuz.Entities.ComModel._140.Annulation.AnulacionCriterioCajaPagoPFCom
				{
					IDPago = new CallaBex.Batuz.Entities.ComModel._140.Annulation.IDCriterioCajaPagoPFCom
					{
						Epigrafe = ((DatosIVAFactucert)objRowDatos)._Epigrafe,
						FechaPago = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(objRowDatos._FechaRECC)),
						OperacionOriginal = new CallaBex.Batuz.Entities.ComModel._140.Annulation.IDOperacionOriginalPagoCom
						{
							ConFactura = new CallaBex.Batuz.Entities.ComModel._140.Annulation.IDPagoConFacturaCom
							{
								SerieFactura = sSerieFacturaSII,
								NumFactura = sNumFacturaComprsa,
								FechaExpedicionFactura = _oLibroFactuCert._ToXML._Fecha(Convert.ToDateTime(objRowDatos._FechaExpedicion)),
							}
						}
					}
				};

				// Issuer and concept are added after construction, in the same order as for
				// registrations.
				IdentificadorFiscalBaja(ref oCriterioCajaPagoPF, objRowDatos);

				ConceptoBajaPago(ref oCriterioCajaPagoPF, objRowDatos);

				aObjCriterioCajaPagoPF[lnI] = oCriterioCajaPagoPF;

				lnI++;
			}

			// Assigns the array built from these rows as the envelope's Pagos.
			_datosCriterioCaja_Pagos.Pagos = aObjCriterioCajaPagoPF;

			return true;
		}
		#endregion

	}
}
