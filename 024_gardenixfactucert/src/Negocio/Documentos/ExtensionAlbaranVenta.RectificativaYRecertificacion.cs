/*
 * Adds certification behaviour to the delivery-note extension. When an invoice is generated, it
 * copies two authorization values onto the invoice, but only if VeriFactu certification is on. It
 * re-certifies a ticket in a fixed order: validate the configuration, validate the document, sign,
 * then finalize. It reads the company's excluded model types from the database, hands the
 * rectification VAT data to a shared helper, and always reports the document to rectify as
 * uncertified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Interficies;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global;

namespace gardenix.factucert.Negocio.Documentos
{
	public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
	{
		#region _Atributos


		#endregion

		#region _Propiedades

		#endregion

		#region _Metodos

		public override bool _PropagarOtrosDatosDeAlbaranaAFactura(obveVanFRA toFactura)
		{
			// Copying happens only in the After phase; in every other phase the method just
			// returns true.
			if (_eBeforeAfter == TipoExecute.After)
			{
				// With no configuration loaded, or with VeriFactu switched off, nothing is copied.
				if (!(FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu))
				{
					return true;
				}

				// Both values come from this note's own FACTUCERT add-on data and are written into
				// the invoice's FACTUCERT add-on data.
				string cModAutoriz = ((DatosAdicionalesFacturarAlbaran)((ExtensionAlbaranVenta)_Documento._Addons["FACTUCERT"])._DatosAdicionalesFactura)._ModAutoriz;
				string cModAutorif = ((DatosAdicionalesFacturarAlbaran)((ExtensionAlbaranVenta)_Documento._Addons["FACTUCERT"])._DatosAdicionalesFactura)._ModAutorif;

				(((ExtensionFacturaVenta)toFactura._Addons["FACTUCERT"])._DatosAdicionales as DatosAdicionalesFacturarAlbaran)._ModAutoriz = cModAutoriz;
				(((ExtensionFacturaVenta)toFactura._Addons["FACTUCERT"])._DatosAdicionales as DatosAdicionalesFacturarAlbaran)._ModAutorif = cModAutorif;
			}

			return true;
		}

		public override bool _ReCertificarTicket(out string tcMensajeError)
		{
			// A false value in this flag means a step failed, and each later step checks it before
			// running.
			bool lWarnings = true;
			string tcMensajeInformativo = "";

			tcMensajeError = "";
			TipoRegistroCertif eTipoRegistroCertif = TipoRegistroCertif.CertificacionOk;

			//Valida la configuración.
			lWarnings = FunctionsFactuCert._MessageboxIncidenciasErrores(FunctionsFactuCert._ValidarConfiguracionCertificacion(), ref tcMensajeInformativo);

			//Validar el documento
			if (lWarnings)
			{
				// The document is validated only if the configuration check passed.
				lWarnings = FunctionsFactuCert._MessageboxIncidenciasErrores(FunctionsFactuCert._ValidarReCertificacionTicket(_Documento), ref tcMensajeInformativo);
			}
			if(!lWarnings)
			{
				// Marking a validation failure keeps its collected text out of tcMensajeError
				// further down.
				eTipoRegistroCertif = TipoRegistroCertif.ErrorValidacion;
			}

			//Firmar
			lWarnings = lWarnings == false ? lWarnings : Firmar(_BorradorTicket, _Documento._Numero, ref tcMensajeInformativo, ref eTipoRegistroCertif, true);

			//Finaliza el borrador o la factura
			lWarnings = FinalizarReCertificacion(lWarnings, _Documento, ref tcMensajeInformativo, ref eTipoRegistroCertif);
			
			//Informa adecuadamente el mensaje resultante
			if (!lWarnings && eTipoRegistroCertif != TipoRegistroCertif.ErrorValidacion)
			{
				// Only failures in signing or finalizing surface the accumulated message; a
				// validation failure leaves the error empty.
				tcMensajeError = tcMensajeInformativo;
			}

			if (!lWarnings && !String.IsNullOrWhiteSpace(tcMensajeError))
			{
				// The heading is added only when there is message text, so an empty error stays
				// empty.
				tcMensajeError = "Documento no certificado." + Environment.NewLine + Environment.NewLine + tcMensajeError;
			}

			return lWarnings;
		}

		public override void _DatosRectificativaAbono(ref DatosIvaRectificativa stDatos, DataTable dtDatos)
		{
			// The static helper fills stDatos from dtDatos, scoped to this extension's company
			// code.
			ExtensionRectificativaAbono.DatosRectificativaAbono(ref stDatos, dtDatos, _cEmpresa);
		}

		/// <summary>
		/// Añade los tipos que no se han de incluir de los modelos SII
		/// </summary>
		/// <returns></returns>

		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		public override List<string> GetTiposExcluidos()
		{
			// Without a company code there is nothing to scope the query, so an empty list is
			// returned without querying.
			if (String.IsNullOrWhiteSpace(_cEmpresa))
			{
				return new List<string>();
			}

			var lista = new List<string>();
			var lstQuery = new List<DB.QueryParams>
			{
				new DB.QueryParams("@empresa", _cEmpresa,SqlDbType.Char),
				new DB.QueryParams("@tipo", "EXCLUI",SqlDbType.Char),
				new DB.QueryParams("@mod347", "347",SqlDbType.Char),
				new DB.QueryParams("@mod349", "349",SqlDbType.Char)
			};

			// Selects the distinct models of type EXCLUI for the company, always leaving out 347
			// and 349.
			var query = @"SELECT DISTINCT modelo
                              FROM " + DB.SQLDatabase("GESTION", "MODTIPO") + @"
                              WHERE empresa = @empresa AND tipo = @tipo AND modelo != @mod347 and modelo != @mod349";

			DataTable dtDatos = new DataTable();
			// If the query fails or returns no rows, the result is an empty list.
			if (DB.SQLExecParams(query, ref dtDatos, lstQuery) && dtDatos.Rows.Count > 0)
			{
				foreach (DataRow dr in dtDatos.Rows)
				{
					// Null values become empty strings and are skipped, and duplicate models are
					// added only once.
					string cModelo = dr["modelo"] != DBNull.Value ? Convert.ToString(dr["modelo"]).Trim() : string.Empty;
					if (!string.IsNullOrWhiteSpace(cModelo) && !lista.Contains(cModelo))
					{
						// Model 303 is excluded from the list only when the current company has
						// the SII flag set.
						if (cModelo == "303")
						{
							// Tiene metodología SII no se incluye
							if (EW_GLOBAL._Empresa._SII)
							{
								continue;
							}
						}
						lista.Add(cModelo);
					}
				}
			}

			// The table is disposed on every path once it has been created.
			FUNCTIONS._DisposeDatatable(ref dtDatos);
			return lista;
		}

		public override bool EsDocumentoARectificarCertificado()
		{

			return false;
		}

		#endregion
	}
}
