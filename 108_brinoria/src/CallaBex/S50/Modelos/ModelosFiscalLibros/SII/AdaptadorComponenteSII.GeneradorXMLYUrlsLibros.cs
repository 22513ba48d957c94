/*
 * Generates the SII XML for one ledger through AdaptadorComponenteSII and gathers the per-invoice
 * responses that run yields, and it supplies endpoint addresses for each ledger kind in each
 * territory. GenerarXMLSII._GenerarXML resets its state and then calls GenerarEnviarXML. That
 * method loads the ledger into a fresh adapter, generates the XML, shows any error message, and
 * copies the adapter's responses into a private list. ProcesarResultados then filters those
 * responses into the inherited _Resultado and sorts them. URLLibrosSII chooses one of twelve fixed
 * address sets in its constructor from a territory and an environment flag, and _GetUrl maps a
 * ledger name to one of its eight properties.
 */
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using brinoria.functions;
using System;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
	public partial class AdaptadorComponenteSII
	{
	}

	/// <summary>
	/// Keeps state from the last run on the instance itself (the ledger, the success flag and the
	/// response list), so every call on the same object reuses and overwrites these fields.
	/// </summary>
	public class GenerarXMLSII : GenerarXMLBase
	{
		private IModeloFiscalLibros _ModeloFiscal;

		private ILibro _Libro;

		protected TipoEnvioModelos tipoEnvioModelos;

		/// <summary>
		/// Holds the outcome of the last generation. GenerarEnviarXML sets it to false before doing
		/// any work and sets it true only when the adapter both loads the ledger and generates the
		/// XML.
		/// </summary>
		private bool generadoXML = true;

		/// <summary>
		/// Holds the responses copied from the adapter. It is cleared at the start of each
		/// _GenerarXML and by _DescargarDatos, and ProcesarResultados filters it into _Resultado.
		/// </summary>
		private List<RespuestaFacturaBase> respuestas = new List<RespuestaFacturaBase>();

		public GenerarXMLSII(IModeloFiscalLibros modelo)
		{
			_ModeloFiscal = modelo;
		}

		/// <summary>
		/// A null ledger returns false at once and leaves the responses and _Resultado untouched.
		/// GenerarEnviarXML must run before ProcesarResultados because it is what fills respuestas.
		/// _Resultado is not cleared here, so entries from an earlier run stay and are re-sorted
		/// together with the new ones unless _DescargarDatos runs first.
		/// </summary>
		public override bool _GenerarXML(ILibro libro, bool isSend, Dictionary<string, object> parametros)
		{
			_Libro = libro;
			if (_Libro == null)
			{
				return false;
			}
			tipoEnvioModelos = TipoEnvioModelos.Nada;
			respuestas.Clear();
			GenerarEnviarXML(isSend, _Libro);
			ProcesarResultados(isSend);
			return generadoXML;
		}

		/// <summary>
		/// Empties both the public results and the private response list, so the next _GenerarXML
		/// starts with nothing left over from earlier runs.
		/// </summary>
		public override void _DescargarDatos()
		{
			_Resultado.Clear();
			respuestas.Clear();
		}

		/// <summary>
		/// Each call builds a new adapter, so no adapter state carries from one run to the next.
		/// The adapter's _GenerarXML is reached only when _Load returns true.
		/// </summary>
		private void GenerarEnviarXML(bool isSend, ILibro toLibro)
		{
			generadoXML = false;
			AdaptadorComponenteSII adaptadorComponenteSII = new AdaptadorComponenteSII();
			if (adaptadorComponenteSII._Load(toLibro))
			{
				generadoXML = adaptadorComponenteSII._GenerarXML();
			}
			// The message box appears whenever the result is false, including when the load step
			// failed. Its icon is Asterisk when the adapter's text contains "correctamente" and
			// Hand otherwise; for example, a message ending "generado correctamente" gets the
			// information icon.
			if (!generadoXML)
			{
				FUNCTIONS._MessageBox(adaptadorComponenteSII._ErrorMessage, "Generación XML SII", System.Windows.Forms.MessageBoxButtons.OK, adaptadorComponenteSII._ErrorMessage.Contains("correctamente") ? System.Windows.Forms.MessageBoxIcon.Asterisk : System.Windows.Forms.MessageBoxIcon.Hand, null);
			}
			// The responses are copied even when generation failed, so per-invoice replies still
			// reach the results. A null list copies nothing and leaves respuestas empty.
			List<RespuestaFacturaBase> respuestasModelos = adaptadorComponenteSII._RespuestasModelos;
			if (respuestasModelos == null)
			{
				return;
			}
			foreach (RespuestaFacturaBase item in respuestasModelos)
			{
				respuestas.Add(item);
			}
		}

		private void ProcesarResultados(bool isSend)
		{
			foreach (RespuestaFacturaBase respuesta in respuestas)
			{
				// A response is kept when at least one of invoice, invoice identification or NIF
				// has non-blank text. A response whose three fields are all null, empty or
				// whitespace is dropped.
				if (!string.IsNullOrWhiteSpace(respuesta._Factura) || !string.IsNullOrWhiteSpace(respuesta._IdentificacionFactura) || !string.IsNullOrWhiteSpace(respuesta._NIF))
				{
					_Resultado.Add(respuesta);
				}
			}
			// The sort is skipped when no response survived the filter.
			if (_Resultado.Count > 0)
			{
				// Builds a new list ordered by the ledger's text and then by invoice, and replaces
				// _Resultado with it. LINQ ordering is stable, so entries with equal keys keep
				// their insertion order. For example, (Recibidas, F2), (Emitidas, F9), (Emitidas,
				// F1) becomes (Emitidas, F1), (Emitidas, F9), (Recibidas, F2).
				_Resultado = System.Linq.Enumerable.ToList(System.Linq.Enumerable.ThenBy(System.Linq.Enumerable.OrderBy(_Resultado, (IRespuestaFactura r) => r._Libro.ToString()), (IRespuestaFactura r) => r._Factura));
			}
		}
	}
	/// <summary>
	/// Holds one endpoint per ledger kind for a single territory and environment. The constructor
	/// fills all eight properties in one pass.
	/// </summary>
	public class URLLibrosSII
	{
		public string _Emitidas
		{
			get;
			set;
		}

		public string _Recibidas
		{
			get;
			set;
		}

		public string _Cobros
		{
			get;
			set;
		}

		public string _Pagos
		{
			get;
			set;
		}

		public string _Intracom
		{
			get;
			set;
		}

		public string _Trascend
		{
			get;
			set;
		}

		public string _Bienes
		{
			get;
			set;
		}

		public string _Inmuebles
		{
			get;
			set;
		}

		/// <summary>
		/// Records the territory the constructor was given; it is not used again once the addresses
		/// are set.
		/// </summary>
		public TipoTerritorio _Territorio;

		/// <summary>
		/// Records the environment flag the constructor was given alongside the territory.
		/// </summary>
		public eTipoURLSII _TipoURL;

		/// <summary>
		/// Any teTipoURL other than PRE selects the production set. A territory outside the six
		/// handled cases leaves all eight properties null, so _GetUrl then returns null for a known
		/// ledger name.
		/// </summary>
		public URLLibrosSII(TipoTerritorio teTerritorio, eTipoURLSII teTipoURL)
		{
			_Territorio = teTerritorio;
			_TipoURL = teTipoURL;
			switch (teTerritorio)
			{
			case TipoTerritorio.TerritorioComun:
				if (teTipoURL == eTipoURLSII.PRE)
				{
					UrlsTerritorioComunPRE();
				}
				else
				{
					UrlsTerritorioComunPRO();
				}
				break;
			case TipoTerritorio.Araba:
				if (teTipoURL == eTipoURLSII.PRE)
				{
					UrlsAlavaPRE();
				}
				else
				{
					UrlsAlavaPRO();
				}
				break;
			case TipoTerritorio.Guipuzkoa:
				if (teTipoURL == eTipoURLSII.PRE)
				{
					UrlsGuipuzcoaPRE();
				}
				else
				{
					UrlsGuipuzcoaPRO();
				}
				break;
			case TipoTerritorio.Bizkaia:
				if (teTipoURL == eTipoURLSII.PRE)
				{
					UrlsVizcayaPRE();
				}
				else
				{
					UrlsVizcayaPRO();
				}
				break;
			case TipoTerritorio.Navarra:
				if (teTipoURL == eTipoURLSII.PRE)
				{
					UrlsNavarraPRE();
				}
				else
				{
					UrlsNavarraPRO();
				}
				break;
			case TipoTerritorio.Canarias:
				if (teTipoURL == eTipoURLSII.PRE)
				{
					UrlsCanariasPRE();
				}
				else
				{
					UrlsCanariasPRO();
				}
				break;
			}
		}

		/// <summary>
		/// tcLibro must not be null, because Trim is called on it. Matching ignores surrounding
		/// spaces and letter case, so " cobros " returns _Cobros. An unrecognised name returns an
		/// empty string, the same value Canarias stores for _Intracom, so a caller cannot tell the
		/// two cases apart.
		/// </summary>
		public string _GetUrl(string tcLibro)
		{
			if (tcLibro.Trim().ToUpper() == "EMITIDAS")
			{
				return _Emitidas;
			}
			if (tcLibro.Trim().ToUpper() == "RECIBIDAS")
			{
				return _Recibidas;
			}
			if (tcLibro.Trim().ToUpper() == "COBROS")
			{
				return _Cobros;
			}
			if (tcLibro.Trim().ToUpper() == "PAGOS")
			{
				return _Pagos;
			}
			if (tcLibro.Trim().ToUpper() == "INTRACOM")
			{
				return _Intracom;
			}
			if (tcLibro.Trim().ToUpper() == "BIENES")
			{
				return _Bienes;
			}
			if (tcLibro.Trim().ToUpper() == "TRASCEND")
			{
				return _Trascend;
			}
			if (tcLibro.Trim().ToUpper() == "INMUEBLES")
			{
				return _Inmuebles;
			}
			return "";
		}

		/// <summary>
		/// The common-territory test set and production set use the same path layout and differ
		/// only in host. The cobros and inmuebles services sit beside the issued-invoice service,
		/// and the pagos service sits beside the received-invoice service.
		/// </summary>
		private void UrlsTerritorioComunPRE()
		{
			_Emitidas = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://prewww1.aeat.es/wlpl/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		private void UrlsTerritorioComunPRO()
		{
			_Emitidas = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://www1.agenciatributaria.gob.es/wlpl/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		private void UrlsAlavaPRE()
		{
			_Emitidas = "https://pruebas-sii.araba.eus/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://pruebas-sii.araba.eus/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://pruebas-sii.araba.eus/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://pruebas-sii.araba.eus/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://pruebas-sii.araba.eus/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://pruebas-sii.araba.eus/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://pruebas-sii.araba.eus/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://pruebas-sii.araba.eus/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		private void UrlsAlavaPRO()
		{
			_Emitidas = "https://sii.araba.eus/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://sii.araba.eus/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://sii.araba.eus/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://sii.araba.eus/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://sii.araba.eus/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://sii.araba.eus/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://sii.araba.eus/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://sii.araba.eus/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		/// <summary>
		/// The Gipuzkoa addresses add an extra path prefix in front of the same service layout the
		/// other territories use.
		/// </summary>
		private void UrlsGuipuzcoaPRE()
		{
			_Emitidas = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://sii-prep.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		private void UrlsGuipuzcoaPRO()
		{
			_Emitidas = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://sii.egoitza.gipuzkoa.eus/JBS/HACI/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		private void UrlsVizcayaPRE()
		{
			_Emitidas = "https://pruapps.bizkaia.eus/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://pruapps.bizkaia.eus/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://pruapps.bizkaia.eus/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://pruapps.bizkaia.eus/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://pruapps.bizkaia.eus/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://pruapps.bizkaia.eus/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://pruapps.bizkaia.eus/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://pruapps.bizkaia.eus/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		private void UrlsVizcayaPRO()
		{
			_Emitidas = "https://sii.bizkaia.eus/SSII-FACT/ws/fe/SiiFactFEV1SOAP";
			_Recibidas = "https://sii.bizkaia.eus/SSII-FACT/ws/fr/SiiFactFRV1SOAP";
			_Cobros = "https://sii.bizkaia.eus/SSII-FACT/ws/fe/SiiFactCOBV1SOAP";
			_Pagos = "https://sii.bizkaia.eus/SSII-FACT/ws/fr/SiiFactPAGV1SOAP";
			_Intracom = "https://sii.bizkaia.eus/SSII-FACT/ws/oi/SiiFactOIV1SOAP";
			_Trascend = "https://sii.bizkaia.eus/SSII-FACT/ws/pm/SiiFactCMV1SOAP";
			_Bienes = "https://sii.bizkaia.eus/SSII-FACT/ws/bi/SiiFactBIV1SOAP";
			_Inmuebles = "https://sii.bizkaia.eus/SSII-FACT/ws/fe/SiiFactINMV1SOAP";
		}

		/// <summary>
		/// All eight properties get the same handler address, so _GetUrl returns one endpoint
		/// whichever ledger is asked for.
		/// </summary>
		private void UrlsNavarraPRE()
		{
			_Emitidas = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
			_Recibidas = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
			_Cobros = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
			_Pagos = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
			_Intracom = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
			_Trascend = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
			_Bienes = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
			_Inmuebles = "https://siihacienda.navarra.es/SII_PRUEBAS.proxy/SiiMensajesXsdHandlet.ashx";
		}

		private void UrlsNavarraPRO()
		{
			_Emitidas = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
			_Recibidas = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
			_Cobros = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
			_Pagos = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
			_Intracom = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
			_Trascend = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
			_Bienes = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
			_Inmuebles = "https://siihacienda.navarra.es/SII_PRODUCCION.proxy/SiiMensajesXsdHandlet.ashx";
		}

		/// <summary>
		/// _Intracom is left empty in both Canarias sets, so _GetUrl("INTRACOM") returns an empty
		/// string for this territory.
		/// </summary>
		private void UrlsCanariasPRE()
		{
			_Emitidas = "https://sede.gobiernodecanarias.org/tributos/middlewarecaut/services/sii/SiiFactFEV1SOAP";
			_Recibidas = "https://sede.gobiernodecanarias.org/tributos/middlewarecaut/services/sii/SiiFactFRV1SOAP";
			_Cobros = "https://sede.gobiernodecanarias.org/tributos/middlewarecaut/services/sii/SiiFactCOBV1SOAP";
			_Pagos = "https://sede.gobiernodecanarias.org/tributos/middlewarecaut/services/sii/SiiFactPAGV1SOAP";
			_Intracom = "";
			_Trascend = "https://sede.gobiernodecanarias.org/tributos/middlewarecaut/services/sii/SiiFactCMV1SOAP";
			_Bienes = "https://sede.gobiernodecanarias.org/tributos/middlewarecaut/services/sii/SiiFactBIV1SOAP";
			_Inmuebles = "https://sede.gobiernodecanarias.org/tributos/middlewarecaut/services/sii/SiiFactINMV1SOAP";
		}

		/// <summary>
		/// The production set differs from the test set only in one path segment.
		/// </summary>
		private void UrlsCanariasPRO()
		{
			_Emitidas = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactFEV1SOAP";
			_Recibidas = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactFRV1SOAP";
			_Cobros = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactCOBV1SOAP";
			_Pagos = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactPAGV1SOAP";
			_Intracom = "";
			_Trascend = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactCMV1SOAP";
			_Bienes = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactBIV1SOAP";
			_Inmuebles = "https://sede.gobiernodecanarias.org/tributos/middleware/services/sii/SiiFactINMV1SOAP";
		}
	}
}
